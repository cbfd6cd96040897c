/*
 * Declares two nested types of the print preview dialog: an event-args type that carries an image
 * request and carries back the answer, and a mutable record for one image placed on a preview
 * page. The request's identity values are fixed by the constructor and read-only outside it, while
 * Image and DisposeOnFinish stay writable for whoever handles the request. A PreviewImage starts
 * with only its image, index and caption, and its size fields stay zero until SetSize runs and
 * sets IsSizeSet.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dranefen.GUI.Dialogs
{
    /// <summary>
    /// Dialog allowing user to select printer and adjust printing options.
    /// </summary>
    public sealed partial class PrintPreviewDialog : SkinnedForm
    {

        /// <summary>
        /// Display updating args. Used for displaying current image.
        /// </summary>
        public class ImageRequestEventArgs : EventArgs
        {
            private bool disposeOnFinish;

            /// <summary>
            /// All four request values are fixed here; their setters are private, so a handler can
            /// read what was asked for but not change it.
            /// </summary>
            public ImageRequestEventArgs(object imageKey, int frame, int imageIndex, bool isPreview)
            {
                ImageKey = imageKey;
                Frame = frame;
                ImageIndex = imageIndex;
                IsPreview = isPreview;
            }

            public object ImageKey { get; private set; }
            public int Frame { get; private set; }
            public int ImageIndex { get; private set; }
            public bool IsPreview { get; private set; }

            /// <summary>
            /// Starts null and has a public setter, so the answer goes back to the requester in the
            /// same object that carried the request.
            /// </summary>
            public Bitmap Image { get; set; }
            /// <summary>
            /// Backed by the disposeOnFinish field with no extra logic; it is false until something
            /// sets it.
            /// </summary>
            public bool DisposeOnFinish
            {
                get { return disposeOnFinish; }
                set { disposeOnFinish = value; }
            }
        }

        /// <summary>
        /// Image placed on a preview page, with its displayed and original sizes.
        /// </summary>
        private sealed class PreviewImage
        {
            /// <summary>
            /// False until SetSize runs; the width and height fields cannot show this on their own,
            /// because zero is also their default.
            /// </summary>
            private bool isSizeSet;
            private Image image;
            private int index;
            private string caption;
            private bool selected;
            private bool rotated;
            private bool fitToPage;
            /// <summary>
            /// Width and Height are the displayed size and can be changed freely after SetSize,
            /// unlike the Original values.
            /// </summary>
            private float width;
            private float height;
            private float left;
            private float top;
            private float originalWidth;
            private float originalHeight;
            private float horizontalResolution;
            private float verticalResolution;

            public PreviewImage(Image image, int index, string caption)
            {
                this.image = image;
                this.index = index;
                this.caption = caption;
            }

            public Image Image
            {
                get { return image; }
            }

            public int Index
            {
                get { return index; }
            }

            public string Caption
            {
                get { return caption; }
            }

            public bool IsSizeSet
            {
                get { return isSizeSet; }
            }

            public float Width
            {
                get { return width; }
                set { width = value; }
            }

            public float Height
            {
                get { return height; }
                set { height = value; }
            }

            public bool Selected
            {
                get { return selected; }
                set { selected = value; }
            }

            public float Left
            {
                get { return left; }
                set { left = value; }
            }

            public float Top
            {
                get { return top; }
                set { top = value; }
            }

            public bool Rotated
            {
                get { return rotated; }
                set { rotated = value; }
            }

            public bool FitToPage
            {
                get { return fitToPage; }
                set { fitToPage = value; }
            }

            /// <summary>
            /// Only SetSize writes this, so it keeps the first size after Width changes; for
            /// example, SetSize(200, 100, 96, 96) followed by Width = 50 leaves OriginalWidth at
            /// 200.
            /// </summary>
            public float OriginalWidth
            {
                get { return originalWidth; }
                private set { originalWidth = value; }
            }

            public float OriginalHeight
            {
                get { return originalHeight; }
                private set { originalHeight = value; }
            }

            public float HorizontalResolution
            {
                get { return horizontalResolution; }
                private set { horizontalResolution = value; }
            }

            public float VerticalResolution
            {
                get { return verticalResolution; }
                private set { verticalResolution = value; }
            }

            /// <summary>
            /// Forwards to the float overload, so both overloads set the same fields.
            /// </summary>
            public void SetSize(SizeF size, float resolutionX, float resolutionY)
            {
                SetSize(size.Width, size.Height, resolutionX, resolutionY);
            }

            /// <summary>
            /// Sets the displayed size and records it as the original, so a repeated call discards
            /// any earlier Width or Height change.
            /// </summary>
            public void SetSize(float newWidth, float newHeight, float resolutionX, float resolutionY)
            {
                Width = newWidth;
                OriginalWidth = newWidth;
                Height = newHeight;
                OriginalHeight = newHeight;
                HorizontalResolution = resolutionX;
                VerticalResolution = resolutionY;
                isSizeSet = true;
            }
        }

    }
}
