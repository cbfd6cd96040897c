namespace Dranefen.GUI
{
    public struct FadeTime
    {
        public int Interval;
        public int In;
        public int Out;

        public FadeTime(int fadeIn, int fadeOut)
        {
            In = fadeIn;
            Out = fadeOut;
            Interval = 0;
        }

        // Percentage of the fade covered on each timer tick while fading in
        public float InStep
        {
            get
            {
                if (Interval == 0)
                    return 0f;
                return 100f / ((float)In / (float)Interval);
            }
        }

        // Percentage of the fade covered on each timer tick while fading out
        public float OutStep
        {
            get
            {
                if (Interval == 0)
                    return 0f;
                return 100f / ((float)Out / (float)Interval);
            }
        }
    }
}
