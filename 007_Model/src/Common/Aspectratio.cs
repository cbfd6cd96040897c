namespace AspectRatios
{
    internal partial class AspectRatio
    {
        public static AspectRatio Widescreen;
        public static AspectRatio Standard;
        public static AspectRatio Square;
    
        /// <summary>
        /// The aspect ratio.
        /// </summary>
        private float ratio;
    
        /// <summary>
        /// The width of the aspect ratio.
        /// </summary>
        private float width;
    
        /// <summary>
        /// The height of the aspect ratio.
        /// </summary>
        private float height;
    
        static AspectRatio()
        {
            Square = new AspectRatio(1f, 1f);
            Standard = new AspectRatio(4f, 3f);
            Widescreen = new AspectRatio(16f, 9f);
        }

        public float Width => this.width;
        public float Height => this.height;
        public float Ratio => this.ratio;
    }
}
