using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dranefen.Thumbnails
{
    /// <summary>
    /// Size, fitting and background of a thumbnail.
    /// </summary>
    public class ThumbnailAttributes
    {
        private Size m_Size;
        private ThumbnailFitTypes m_FitType = ThumbnailFitTypes.Fit;
        private Brush m_BackgroundBrush;
        private bool m_LeaveEmptyRegions = true;
        private InterpolationMode m_InterpolationMode = InterpolationMode.Invalid;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThumbnailAttributes"/> class.
        /// </summary>
        public ThumbnailAttributes()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThumbnailAttributes"/> class.
        /// </summary>
        /// <param name="size">Size of the thumbnail.</param>
        /// <param name="fitType">How the picture is fitted to the size.</param>
        public ThumbnailAttributes(Size size, ThumbnailFitTypes fitType)
        {
            m_Size = size;
            m_FitType = fitType;
        }

        /// <summary>
        /// Gets or sets the size of the thumbnail.
        /// </summary>
        public Size Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        /// <summary>
        /// Gets or sets how the picture is fitted to the size.
        /// </summary>
        public ThumbnailFitTypes FitType
        {
            get { return m_FitType; }
            set { m_FitType = value; }
        }

        /// <summary>
        /// Gets or sets the brush the empty regions are painted with; <see langword="null"/> leaves them transparent.
        /// </summary>
        public Brush BackgroundBrush
        {
            get { return m_BackgroundBrush; }
            set { m_BackgroundBrush = value; }
        }

        /// <summary>
        /// Gets or sets whether a picture fitted inside the size keeps the whole size, with empty regions around it;
        /// otherwise the thumbnail is only as large as the fitted picture.
        /// </summary>
        public bool LeaveEmptyRegions
        {
            get { return m_LeaveEmptyRegions; }
            set { m_LeaveEmptyRegions = value; }
        }

        /// <summary>
        /// Gets or sets how the picture is resampled; <see cref="System.Drawing.Drawing2D.InterpolationMode.Invalid"/>
        /// takes the quality of <see cref="ThumbnailsManager.ThumbnailsQuality"/>.
        /// </summary>
        public InterpolationMode InterpolationMode
        {
            get { return m_InterpolationMode; }
            set { m_InterpolationMode = value; }
        }
    }
}
