namespace Dranefen.General.Tween
{
    /// <summary>
    /// The easing function of <see cref="TweenEngine"/> under its other name.
    /// </summary>
    public static class Tween
    {
        /// <summary>
        /// The same as <see cref="TweenEngine.Ease"/>.
        /// </summary>
        public static float DoTween(TweenType type, float position, int force)
        {
            return TweenEngine.Ease(type, position, force);
        }
    }
}
