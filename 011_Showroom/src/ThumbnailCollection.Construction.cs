using System;
using System.Runtime.CompilerServices;

using Frame = Notifications.Frame;

namespace Dranefen.Showroom
{
	/// <summary>
	/// Specialized Collection for Thumbnails: its board and the animated repositioning
	/// </summary>
	public sealed partial class ThumbnailCollection :
		System.Collections.CollectionBase,
		IDisposable
	{
		/// <summary>
		/// Initializes the thumbnails of a board.
		/// </summary>
		public ThumbnailCollection(Board board)
		{
			this.board = board;
		}

		/// <summary>
		/// Moves the thumbnails from startIndex to endIndex (excluded) to their places on the board, animated unless
		/// the animation is suspended.
		/// </summary>
		/// <param name="threeSteps">if set to <c>true</c>, the thumbnails pass by a faded middle step.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reposition(bool threeSteps, int startIndex, int endIndex)
		{
			if (repositionSuspended)
			{
				return;
			}

			lock (Showroom.dataContext)
			{
				endIndex = Math.Min(endIndex, Count);

				if (animationSuspended || (Showroom.Scene == null))
				{
					for (int i = startIndex; i < endIndex; i++)
					{
						this[i].Reposition(false);
					}
				}
				else
				{
					int time = GetBoardItems().version;
					int duration = BoardCollection.AnimationDuration;
					Frame startFrame = new Frame(time);
					Frame fadeFrame = threeSteps ? new Frame(time + duration / 2) : null;
					Frame endFrame = new Frame(time + duration);

					for (int i = startIndex; i < endIndex; i++)
					{
						this[i].AnimateTo(ref startFrame, ref fadeFrame, ref endFrame);
					}

					GetBoardItems().Layout.InsertSorted(startFrame);
					if (fadeFrame != null)
					{
						GetBoardItems().Layout.InsertSorted(fadeFrame);
					}
					GetBoardItems().Layout.InsertSorted(endFrame);
				}
			}

			Showroom.UpdateScene();
		}
	}
}
