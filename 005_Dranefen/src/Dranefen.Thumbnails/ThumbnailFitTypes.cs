namespace Dranefen.Thumbnails
{
    /// <summary>
    /// How a picture is fitted to the size of a thumbnail.
    /// </summary>
    public enum ThumbnailFitTypes
    {
        /// <summary>Keeps the aspect ratio and fits inside the size.</summary>
        Fit,
        /// <summary>As <see cref="Fit"/>.</summary>
        FitInside,
        /// <summary>As <see cref="Fit"/>.</summary>
        Uniform,
        /// <summary>As <see cref="Fit"/>.</summary>
        Ratio,
        /// <summary>As <see cref="Fit"/>.</summary>
        PreserveAspectRation,
        /// <summary>As <see cref="Fit"/>.</summary>
        AspectBleed,
        /// <summary>As <see cref="Fit"/>.</summary>
        LetterboxToSize,
        /// <summary>As <see cref="Fit"/>, but a picture smaller than the size is not enlarged.</summary>
        Shrink,
        /// <summary>Keeps the aspect ratio and covers the size; what overflows is cut off.</summary>
        Crop,
        /// <summary>As <see cref="Crop"/>: the short side fills the size.</summary>
        FillShort,
        /// <summary>As <see cref="Crop"/>.</summary>
        Zoom,
        /// <summary>Keeps the aspect ratio and covers the size; nothing is cut off, so the thumbnail is larger than the size.</summary>
        Overflow,
        /// <summary>Stretches the picture to the size, ignoring its aspect ratio.</summary>
        Exact,
        /// <summary>As <see cref="Exact"/>.</summary>
        Stretch,
        /// <summary>As <see cref="Exact"/>.</summary>
        Size,
        /// <summary>As <see cref="Exact"/>.</summary>
        Fill,
        /// <summary>As <see cref="Exact"/>.</summary>
        Bleed
    }
}
