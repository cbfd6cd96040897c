using System;

namespace Dranefen.General.Tween
{
    /// <summary>
    /// Easing functions for animations.
    /// </summary>
    public static class TweenEngine
    {
        /// <summary>
        /// Gives the part of the way from the start value to the end value that an animation has covered.
        /// </summary>
        /// <param name="type">The shape of the animation.</param>
        /// <param name="position">The part of the animation's time that passed, from 0 to 1.</param>
        /// <param name="force">The strength of the effect, 1 or more; only some shapes use it.</param>
        /// <returns>0 at position 0 and 1 at position 1; in between mostly from 0 to 1, but <see cref="TweenType.Outer"/>
        /// and <see cref="TweenType.Animated"/> go past 1.</returns>
        public static float Ease(TweenType type, float position, int force)
        {
            if (position <= 0f)
                return 0f;
            if (position >= 1f)
                return 1f;
            if (force < 1)
                force = 1;

            double p = position;
            switch (type)
            {
                case TweenType.EaseOut:
                    return (float)(1.0 - Math.Pow(1.0 - p, force));

                case TweenType.Cubic:
                    return (float)(p < 0.5 ? 4.0 * p * p * p : 1.0 - Math.Pow(2.0 - 2.0 * p, 3.0) / 2.0);

                case TweenType.Sinusoidal:
                    return (float)((1.0 - Math.Cos(Math.PI * p)) / 2.0);

                case TweenType.BounceOut:
                    return (float)BounceOut(p);

                case TweenType.Outer:
                    {
                        double overshoot = 1.70158 * force / 4.0;
                        double q = p - 1.0;
                        return (float)(1.0 + (overshoot + 1.0) * q * q * q + overshoot * q * q);
                    }

                case TweenType.Animated:
                    return (float)(1.0 - Math.Pow(2.0, -10.0 * p) * Math.Cos(p * Math.PI * (force + 0.5)));

                case TweenType.UpDown:
                    return (float)(p < 0.5 ? Math.Pow(2.0 * p, force) / 2.0 : 1.0 - Math.Pow(2.0 - 2.0 * p, force) / 2.0);

                default:
                    return position;
            }
        }

        private static double BounceOut(double p)
        {
            const double n = 7.5625;
            const double d = 2.75;
            if (p < 1.0 / d)
                return n * p * p;
            if (p < 2.0 / d)
            {
                p -= 1.5 / d;
                return n * p * p + 0.75;
            }
            if (p < 2.5 / d)
            {
                p -= 2.25 / d;
                return n * p * p + 0.9375;
            }
            p -= 2.625 / d;
            return n * p * p + 0.984375;
        }
    }
}
