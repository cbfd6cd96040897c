namespace Dranefen.General.Tween
{
    /// <summary>
    /// The shape of an animation from a start value to an end value; see <see cref="TweenEngine.Ease"/>.
    /// </summary>
    public enum TweenType
    {
        /// <summary>At a constant speed.</summary>
        Linear,

        /// <summary>Fast at first, slowing down to the end; the force is the power of the curve.</summary>
        EaseOut,

        /// <summary>Slow at both ends, along a cubic curve.</summary>
        Cubic,

        /// <summary>Slow at both ends, along a half cosine wave.</summary>
        Sinusoidal,

        /// <summary>Reaches the end and bounces back on it a few times, each bounce smaller.</summary>
        BounceOut,

        /// <summary>Goes past the end and comes back to it; the force sets how far past.</summary>
        Outer,

        /// <summary>Swings around the end like a spring, settling on it; the force sets the number of swings.</summary>
        Animated,

        /// <summary>Slow at both ends; the force is the power of the curve.</summary>
        UpDown
    }
}
