namespace AspectRatios
{
    internal partial class AspectRatio
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AspectRatio"/> class.
        /// </summary>
        /// <param name="width">The width of the aspect ratio.</param>
        /// <param name="height">The height of the aspect ratio.</param>
        public AspectRatio(float width, float height)
        {
            this.width = width;
            this.height = height;
            this.ratio = width / height;
        }
    }
}
