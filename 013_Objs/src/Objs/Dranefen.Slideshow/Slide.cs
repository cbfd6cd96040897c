using System;
using System.Collections;
using System.Drawing;

namespace Dranefen.Slideshow
{
	/// <summary>
	/// A slide: an image shown for a time, with a caption, and the transitions that bring them in.
	/// </summary>
	public sealed class Slide
	{
		/// <summary>How long the slide is shown, in milliseconds (after its transition).</summary>
		public int Time = 4000;
		/// <summary>How long the transition into the slide lasts, in milliseconds.</summary>
		public int TransitionTime = 1000;
		public string ImagePath;
		public string Text;
		public Font Font;
		public Color FontColor = Color.White;
		/// <summary>Where the caption stands, as parts of the stage's width and height.</summary>
		public PointF TextRelativePosition;

		private TransitionType imageTransition = TransitionType.Fade;
		private TransitionType textTransition = TransitionType.Fade;

		public TransitionType ImageTransition
		{
			get { return imageTransition; }
		}

		public TransitionType TextTransition
		{
			get { return textTransition; }
		}

		public void SetImageTransitionType(TransitionType transition)
		{
			imageTransition = transition;
		}

		public void SetTextTransitionType(TransitionType transition)
		{
			textTransition = transition;
		}
	}

	/// <summary>
	/// The slides of a slideshow.
	/// </summary>
	public sealed class SlideCollection : CollectionBase
	{
		public event EventHandler Changed;

		public Slide this[int index]
		{
			get { return (Slide)List[index]; }
		}

		public void Add(Slide slide)
		{
			List.Add(slide);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			OnChanged();
		}

		protected override void OnClearComplete()
		{
			OnChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// The point where the stage's context menu is asked for.
	/// </summary>
	public sealed class ContextEventArgs : EventArgs
	{
		private Point location;

		public ContextEventArgs(Point location)
		{
			this.location = location;
		}

		public Point Location
		{
			get { return location; }
		}
	}
}
