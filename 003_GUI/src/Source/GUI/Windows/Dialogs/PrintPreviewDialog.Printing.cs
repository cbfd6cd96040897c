using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using Dranefen.General;

namespace Dranefen.GUI.Dialogs
{
    /// <summary>
    /// The preview of the pages, one picture (or frame) a page, with the buttons that set up the page and print.
    /// </summary>
    public sealed partial class PrintPreviewDialog
    {
        /// <summary>Asks the caller for the picture of a page.</summary>
        public delegate void ImageRequestHandler(object sender, ImageRequestEventArgs e);

        private readonly PrintDocument document = new PrintDocument();
        private readonly PrintPreviewControl previewControl = new PrintPreviewControl();
        private readonly NumericUpDown pageUpDown = new NumericUpDown();
        private readonly List<PreviewImage> pages = new List<PreviewImage>();
        private readonly List<object> imageKeys = new List<object>();
        private ImageRequestHandler imageRequestHandler;
        private bool isPreviewing;
        private int printPageIndex;

        public PrintPreviewDialog()
        {
            Text = "Print";
            ClientSize = new Size(640, 600);
            StartPosition = FormStartPosition.CenterParent;

            previewControl.Dock = DockStyle.Fill;
            previewControl.AutoZoom = true;
            previewControl.Document = document;

            System.Windows.Forms.Button printButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Button pageSetupButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Button closeButton = new System.Windows.Forms.Button();
            printButton.Text = "Print";
            pageSetupButton.Text = "Page setup";
            closeButton.Text = "Close";
            closeButton.DialogResult = DialogResult.Cancel;
            printButton.Click += OnPrintClick;
            pageSetupButton.Click += OnPageSetupClick;
            pageUpDown.Minimum = 1;
            pageUpDown.Width = 60;
            pageUpDown.ValueChanged += delegate { previewControl.StartPage = (int)pageUpDown.Value - 1; };

            FlowLayoutPanel buttonsPanel = new FlowLayoutPanel();
            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonsPanel.Height = 34;
            buttonsPanel.Controls.AddRange(new Control[] { closeButton, printButton, pageSetupButton, pageUpDown });
            CancelButton = closeButton;

            ContainerPanel.Controls.Add(previewControl);
            ContainerPanel.Controls.Add(buttonsPanel);

            document.BeginPrint += delegate { printPageIndex = 0; isPreviewing = document.PrintController.IsPreview; };
            document.PrintPage += OnPrintPage;
        }

        /// <summary>The settings of the page printed on.</summary>
        public PageSettings PageSettings
        {
            get { return document.DefaultPageSettings; }
            set { document.DefaultPageSettings = value; }
        }

        /// <summary>The printer printed on.</summary>
        public PrinterSettings PrinterSettings
        {
            get { return document.PrinterSettings; }
            set { document.PrinterSettings = value; }
        }

        /// <summary>The name of the print job, shown in the title.</summary>
        public string DocumentName
        {
            get { return document.DocumentName; }
            set
            {
                document.DocumentName = value;
                Text = "Print - " + value;
            }
        }

        /// <summary>Prints the pictures, each frame of each on its own page.</summary>
        public void SetImage(List<Image> images)
        {
            Clear();
            foreach (Image image in images)
                if (image != null)
                    for (int frame = 0; frame < GetFrameCount(image); frame++)
                        AddPage(new PreviewImage(image, frame, null), null);
        }

        /// <summary>Prints the picture files, each frame of each on its own page.</summary>
        public void SetImage(List<string> paths)
        {
            Clear();
            foreach (string path in paths)
                using (Image image = Image.FromFile(path))
                    for (int frame = 0; frame < GetFrameCount(image); frame++)
                        AddPage(new PreviewImage(null, frame, path), null);
        }

        /// <summary>Prints one page for each key; the handler gives the picture of a key when its page is drawn.</summary>
        public void SetImage(List<object> keys, ImageRequestHandler handler)
        {
            Clear();
            imageRequestHandler = handler;
            foreach (object key in keys)
                AddPage(new PreviewImage(null, 0, null), key);
        }

        /// <summary>Fits every picture into the margins of its page, or prints it at its own size, and redraws the preview.</summary>
        public void ApplySettings(bool fitToPage)
        {
            foreach (PreviewImage page in pages)
                page.FitToPage = fitToPage;
            pageUpDown.Maximum = Math.Max(1, pages.Count);
            previewControl.InvalidatePreview();
        }

        private void Clear()
        {
            pages.Clear();
            imageKeys.Clear();
            imageRequestHandler = null;
        }

        private void AddPage(PreviewImage page, object key)
        {
            page.FitToPage = true;
            pages.Add(page);
            imageKeys.Add(key);
        }

        private static int GetFrameCount(Image image)
        {
            return image.GetFrameCount(new FrameDimension(image.FrameDimensionsList[0]));
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            try
            {
                document.Print();
            }
            catch (Exception error)
            {
                MsgBox.Show(error.Message, Text, MessageBoxIcon.Error);
            }
        }

        private void OnPageSetupClick(object sender, EventArgs e)
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = document;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    previewControl.InvalidatePreview();
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            if (pages.Count == 0)
                return;

            PreviewImage page = pages[printPageIndex];
            ImageRequestEventArgs request = null;
            Image image = null;
            bool disposeImage = false;

            if (imageRequestHandler != null)
            {
                request = new ImageRequestEventArgs(imageKeys[printPageIndex], page.Index, printPageIndex, isPreviewing);
                imageRequestHandler(this, request);
                image = request.Image;
            }
            else if (page.Image != null)
                image = page.Image;
            else if (page.Caption != null)
            {
                image = Image.FromFile(page.Caption);
                disposeImage = true;
            }

            if (image != null)
            {
                if (page.Index > 0)
                    image.SelectActiveFrame(new FrameDimension(image.FrameDimensionsList[0]), page.Index);
                if (!page.IsSizeSet)
                {
                    // Mono reads pictures without a resolution as 0 dpi; such pictures are taken as 96 dpi.
                    float dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96f;
                    float dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96f;
                    page.SetSize(image.Width / dpiX, image.Height / dpiY, dpiX, dpiY);
                }
                e.Graphics.DrawImage(image, GetImageBounds(page, e.MarginBounds));
            }

            printPageIndex++;
            e.HasMorePages = printPageIndex < pages.Count;

            if (disposeImage)
                image.Dispose();
            if (request != null && request.DisposeOnFinish)
                Memory.DisposeObject(request.Image);
        }

        /// <summary>
        /// Where a picture goes on the page, in hundredths of an inch: fitted into the margins and centred, or at its
        /// own size (inches) centred in them.
        /// </summary>
        private static Rectangle GetImageBounds(PreviewImage page, Rectangle margins)
        {
            Size size;
            if (page.FitToPage)
            {
                float scale = Math.Min(margins.Width / page.Width, margins.Height / page.Height);
                size = new Size((int)Math.Round(page.Width * scale), (int)Math.Round(page.Height * scale));
            }
            else
                size = new Size((int)Math.Round(page.Width * 100f), (int)Math.Round(page.Height * 100f));

            return new Rectangle(margins.Left + (margins.Width - size.Width) / 2, margins.Top + (margins.Height - size.Height) / 2, size.Width, size.Height);
        }
    }
}
