using System;
using SlimDX;
using Dranefen.Showroom;
using Frame = Notifications.Frame;

namespace App.Showroom.Tweens
{
	/// <summary>
	/// Where an item stands at the time of a frame; a step with a next step moves the item towards it.
	/// </summary>
	public sealed class TweenStep
	{
		public enum TweenPhase
		{
			Shortest,
			End,
			Reverse
		}

		/// <summary>
		/// The position, rotation (offset), scale and alpha of an item at a keyframe.
		/// </summary>
		public struct Keyframe
		{
			public Vector3 Position;
			public Vector3 Offset;
			public Vector3 Scale;
			public short Alpha;

			public Keyframe(Vector3 position, Vector3 rotation)
				: this(position, rotation, new Vector3(1f, 1f, 1f), 255)
			{
			}

			public Keyframe(Vector3 position, Vector3 rotation, short alpha)
				: this(position, rotation, new Vector3(1f, 1f, 1f), alpha)
			{
			}

			public Keyframe(Vector3 position, Vector3 rotation, Vector3 scale, short alpha)
			{
				Position = position;
				Offset = rotation;
				Scale = scale;
				Alpha = alpha;
			}
		}

		public TweenStep Next;
		public Item ShowroomItem;
		public Keyframe Location;
		public Tween.TweenType Easing;
		public int Delay;
		public TweenPhase Phase;
		internal Frame frame;

		public TweenStep(Item item, Keyframe location)
			: this(item, location, null)
		{
		}

		public TweenStep(Item item, Keyframe location, TweenStep next)
		{
			ShowroomItem = item;
			Location = location;
			Next = next;
		}

		/// <summary>
		/// Gets the frame that holds the step.
		/// </summary>
		public Frame GetFrame()
		{
			return frame;
		}
	}
}
