using System.Collections;
using Dranefen.Showroom;
using App.Showroom.Tweens;
using Frame = Notifications.Frame;

namespace App.Showroom.Inventory
{
	/// <summary>
	/// A scene of the showroom: its cameras, its items and the keyframes of its animation.
	/// </summary>
	public sealed class ItemRegistry
	{
		/// <summary>The easing of steps that name none.</summary>
		public Tween.TweenType activeTween = Tween.TweenType.Quartic;
		/// <summary>The ease speed of steps that name none.</summary>
		public int counter;
		/// <summary>The current time of the animation, in frames.</summary>
		public int version;
		/// <summary>The time of the last keyframe; -1 when nothing is animated.</summary>
		public int selectedIndex = -1;

		private CameraCollection cameras = new CameraCollection();
		private ItemCollection items;
		private FrameCollection layout;

		public ItemRegistry()
		{
			items = new ItemCollection(this);
			layout = new FrameCollection(this);
		}

		public CameraCollection Cameras
		{
			get { return cameras; }
		}

		public ItemCollection Items
		{
			get { return items; }
		}

		public FrameCollection Layout
		{
			get { return layout; }
		}

		/// <summary>
		/// Ends the animation: the keyframes are dropped and the time starts again at 0.
		/// </summary>
		public void Complete()
		{
			layout.Clear();
			version = 0;
			selectedIndex = -1;
		}

		/// <summary>
		/// Removes every item but the cameras' from the scene.
		/// </summary>
		public void ClearItems()
		{
			for (int i = items.Count - 1; i >= 0; i--)
			{
				if (items[i].Type != ItemTypes.Camera)
				{
					items.Remove(items[i]);
				}
			}
		}

		/// <summary>
		/// Removes the steps of the item from the keyframes.
		/// </summary>
		public void RemoveItemFromCollections(Item item)
		{
			for (int i = 0; i < layout.Count; i++)
			{
				layout[i].RemoveMatchingItems(item);
			}
		}

		/// <summary>
		/// The keyframes of a scene.
		/// </summary>
		public sealed class FrameCollection : CollectionBase
		{
			private ItemRegistry registry;

			internal FrameCollection(ItemRegistry registry)
			{
				this.registry = registry;
			}

			[System.Runtime.CompilerServices.IndexerName("Frames")]
			public Frame this[int index]
			{
				get { return (Frame)List[index]; }
			}

			public Frame Item(int index)
			{
				return this[index];
			}

			public void AddFrame(Frame frame)
			{
				List.Add(frame);
				Extend(frame);
			}

			/// <summary>
			/// Adds the frame after the frames of the same or an earlier time.
			/// </summary>
			public void InsertSorted(Frame frame)
			{
				int index = 0;

				while (index < Count && this[index].Time <= frame.Time)
				{
					index++;
				}

				List.Insert(index, frame);
				Extend(frame);
			}

			private void Extend(Frame frame)
			{
				if (frame.Time > registry.selectedIndex)
				{
					registry.selectedIndex = frame.Time;
				}
			}
		}
	}
}
