using System;

namespace App.Showroom.Tweens
{
	/// <summary>
	/// The easing curves that move the showroom's items from one keyframe to the next.
	/// </summary>
	public static class Tween
	{
		public enum TweenType
		{
			None,
			Default,
			Linear,
			Quadratic,
			Cubic,
			Quartic,
			Quintic,
			Sine
		}

		/// <summary>
		/// Eases a rate of 0 to 1 into the part of the way covered: the power curves slow down towards the end,
		/// with the power given by speed (or by the curve's own degree when speed is 0).
		/// </summary>
		public static float Ease(TweenType type, float rate, int speed)
		{
			if (rate <= 0f)
			{
				return 0f;
			}

			if (rate >= 1f)
			{
				return 1f;
			}

			switch (type)
			{
				case TweenType.Linear:
					return rate;

				case TweenType.Sine:
					return (float)Math.Sin(rate * Math.PI / 2);

				case TweenType.Quadratic:
				case TweenType.Cubic:
				case TweenType.Quartic:
				case TweenType.Quintic:
					int power = (speed > 0) ? speed : (int)type - (int)TweenType.Quadratic + 2;
					return 1f - (float)Math.Pow(1f - rate, power);

				default:
					return rate;
			}
		}
	}
}
