using System.Collections;
using App.Showroom.Tweens;
using Dranefen.Showroom;

namespace Notifications
{
	/// <summary>
	/// A keyframe of the showroom's animation: the steps of the items at one time (in animation frames).
	/// </summary>
	public sealed class Frame
	{
		public int Time;
		private StepCollection items;

		public Frame()
			: this(0)
		{
		}

		public Frame(int time)
		{
			Time = time;
			items = new StepCollection(this);
		}

		public StepCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// Removes the steps of the item.
		/// </summary>
		public void RemoveMatchingItems(Item item)
		{
			for (int i = items.Count - 1; i >= 0; i--)
			{
				if (items[i].ShowroomItem == item)
				{
					items.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// The steps of a frame.
		/// </summary>
		public sealed class StepCollection : CollectionBase
		{
			private Frame frame;

			internal StepCollection(Frame frame)
			{
				this.frame = frame;
			}

			public TweenStep this[int index]
			{
				get { return (TweenStep)List[index]; }
			}

			public void Add(TweenStep step)
			{
				step.frame = frame;
				List.Add(step);
			}

			public void AddStep(TweenStep step)
			{
				Add(step);
			}
		}
	}
}
