/*
 * Turns showroom commands into actions on the boards and their thumbnails, and supplies an icon
 * for each command. ProcessShowroomCommand is the dispatcher: it casts iRnmeuxr4h to ShowroomBase
 * to reach the boards, then acts on all boards, on the given board or on the selection. Zoom
 * commands either step dqUmrrl2w5 or resize one board's thumbnails. The event handlers gather
 * thumbnail full names from all boards, from one board or from the selection, and pass them to the
 * print dialog, OpenFiles or ShowFiles.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.GUI;
using Dranefen.Global;

#endregion

namespace Dranefen.Showroom
{
	public partial class ShowroomEnviroment : UserControl
	{
		/// <summary>
		/// Returns true only for Lassoing, and every other command returns false even after it
		/// acts. Commands that need a board do nothing when board is null.
		/// </summary>
		private bool ProcessShowroomCommand(ShowroomCommands command, Board board, int step, ItemEventArgs args)
		{

			bool handled = false;

			float zoomInSize;
			float zoomOutSize;

			// A step of zero or less returns before the switch, so no command runs, not even the
			// ones that ignore step.
			if (step <= 0)
			{
				return handled;
			}

			switch (command)
			{
				case ShowroomCommands.MoveThumbnailsForward:
					// step moves the thumbnails on all boards, and the backward case passes it
					// negated.
					MoveThumbnails(((ShowroomBase)iRnmeuxr4h).Boards, step);

					break;

				case ShowroomCommands.MoveThumbnailsBackward:
					MoveThumbnails(((ShowroomBase)iRnmeuxr4h).Boards, -step);

					break;

				case ShowroomCommands.NextThumbnailSize:
					if (board != null)
					{
						board.NextThumbnailLevel();
					}

					break;

				case ShowroomCommands.PrintFocusedItem:
					if (board != null)
					{
						Print(board);
					}

					break;

				case ShowroomCommands.Lassoing:
					// Lassoing is the only case marked handled, and it starts from iRnmeuxr4h's
					// MouseDownStartPosition.
					handled = true;

					((ShowroomBase)iRnmeuxr4h).StartLassoing(iRnmeuxr4h.MouseDownStartPosition);

					break;

				case ShowroomCommands.ZoomOut:
					// With no board, or when the boards collection itself has focus,
					// dqUmrrl2w5.Value is stepped by LargeChange. Otherwise only this board's
					// thumbnails are resized.
					if (board == null || ((ShowroomBase)iRnmeuxr4h).Boards.Focused)
					{
						dqUmrrl2w5.Value = dqUmrrl2w5.Value + dqUmrrl2w5.LargeChange;
					}
					else
					{
						// Scales the board size into dqUmrrl2w5's units, adds LargeChange, clamps
						// to Minimum..Maximum and scales back. For example, with JZeYZVyXhT 100,
						// size 0.5, LargeChange 10, Minimum 10 and Maximum 200: 50+10=60 stays in
						// range and gives 0.6.
						zoomOutSize = JZeYZVyXhT * board.ThumbnailsSize + dqUmrrl2w5.LargeChange;
						zoomOutSize = Math.Min(Math.Max(zoomOutSize, dqUmrrl2w5.Minimum), dqUmrrl2w5.Maximum) / JZeYZVyXhT;

						// Both size arguments get the same value, the third is that value times
						// atd, and animation follows the AnimateThumbnailsSizeChange setting.
						board.SetThumbnailsSize(zoomOutSize, zoomOutSize, zoomOutSize * atd, Dranefen.Showroom.Properties.Settings.Default.AnimateThumbnailsSizeChange);
					}

					break;

				case ShowroomCommands.ZoomIn:
					if (board == null || ((ShowroomBase)iRnmeuxr4h).Boards.Focused)
					{
						// Mirrors ZoomOut but subtracts LargeChange.
						dqUmrrl2w5.Value = dqUmrrl2w5.Value - dqUmrrl2w5.LargeChange;
					}
					else
					{
						// Uses the same clamp as ZoomOut, subtracting instead. A result below
						// Minimum is raised to it: 15-10=5 becomes 10, which gives 0.1 with
						// JZeYZVyXhT 100.
						zoomInSize = JZeYZVyXhT * board.ThumbnailsSize - dqUmrrl2w5.LargeChange;
						zoomInSize = Math.Min(Math.Max(zoomInSize, dqUmrrl2w5.Minimum), dqUmrrl2w5.Maximum) / JZeYZVyXhT;

						board.SetThumbnailsSize(zoomInSize, zoomInSize, zoomInSize * atd, Dranefen.Showroom.Properties.Settings.Default.AnimateThumbnailsSizeChange);
					}

					break;

				case ShowroomCommands.CopyItem:
					if (board != null)
					{
						CopyToClipboard(board);
					}

					break;

				case ShowroomCommands.DeleteAll:
					DeleteAll();

					break;

				case ShowroomCommands.RemoveSelectedItem:
					RemoveSelectedThumbnails();

					break;

				case ShowroomCommands.OpenInFileManager:
					ShowSelectedInFileManager();

					break;

				case ShowroomCommands.SelectAll:
					((ShowroomBase)iRnmeuxr4h).Boards.SelectAll();

					break;

				default:
					break;
			}

			return handled;
		}

		/// <summary>
		/// Maps each command to its bitmap. Some come from Resources with a cast, others from
		/// Properties.Resources, and unlisted commands give null.
		/// </summary>
		private Bitmap GetImageFromStyle(ShowroomCommands command)
		{

			switch (command)
			{
				case ShowroomCommands.MoveThumbnailsForward:
					return (Bitmap)Resources.ArrowRight;

				case ShowroomCommands.MoveThumbnailsBackward:
					return Properties.Resources.ArrowLeft;

				case ShowroomCommands.NextThumbnailSize:
					return Properties.Resources.ThumbnailSize;

				case ShowroomCommands.PrintFocusedItem:
					return Properties.Resources.PrintBoard;

				case ShowroomCommands.Lassoing:
					return (Bitmap)Resources.Selection;

				case ShowroomCommands.ZoomOut:
					return Properties.Resources.ZoomOut;

				case ShowroomCommands.ZoomIn:
					return Properties.Resources.ZoomIn;

				case ShowroomCommands.CopyItem:
					return (Bitmap)Resources.copy16;

				case ShowroomCommands.DeleteAll:
					return (Bitmap)Resources.DeleteStart;

				case ShowroomCommands.RemoveSelectedItem:
					return Properties.Resources.RemoveSelected;

				case ShowroomCommands.SelectAll:
					return Properties.Resources.SelectAll;

				case ShowroomCommands.OpenInFileManager:
					return Properties.Resources.FileManager;

				default:
					return null;
			}
		}

		/// <summary>
		/// Collects the full path of every thumbnail on every board, in board order, and hands them
		/// to the order prints dialog.
		/// </summary>
		private void PrintAllThumbnails(object sender, EventArgs e)
		{
            List<string> files = new List<string>();

			foreach (Board board in ((ShowroomBase)iRnmeuxr4h).Boards)
            {
				foreach (Thumbnail thumbnail in board.Thumbnails)
                {
					files.Add(thumbnail.Info.FullName);
                }
            }

			MainApplication.ShowOrderPrintsDialog(this, files);
		}

		/// <summary>
		/// Gathers files the same way as PrintAllThumbnails, but passes them to OpenFiles as an
		/// array.
		/// </summary>
		private void OpenAllThumbnails(object sender, EventArgs e)
		{
            List<string> files = new List<string>();

			foreach (Board board in ((ShowroomBase)iRnmeuxr4h).Boards)
            {
				foreach (Thumbnail thumbnail in board.Thumbnails)
                {
					files.Add(thumbnail.Info.FullName);
                }
            }

			OpenFiles(files.ToArray());
		}

		private void OpenBoardThumbnails(object sender, EventArgs e)
		{
			// The board comes from GetBoard(sender). The array is sized to its thumbnail count and
			// filled in collection order before ShowFiles.
			Board board = GetBoard(sender);
			ThumbnailCollection thumbnails = board.Thumbnails;
			string[] files = new string[thumbnails.Count];

			int index = 0;

			foreach (Thumbnail thumbnail in thumbnails)
			{
				files[index++] = thumbnail.Info.FullName;
			}

			ShowFiles(this, files);
		}

		private void PrintSelectedThumbnails(object sender, EventArgs e)
		{
			// Sized from the selection's Count and filled from that same collection, so only
			// selected thumbnails reach the dialog.
			string[] files = new string[((ShowroomBase)iRnmeuxr4h).SelectedThumbnails.Count];

			int index = 0;

			foreach (Thumbnail thumbnail in ((ShowroomBase)iRnmeuxr4h).SelectedThumbnails)
			{ 
				files[index++] = thumbnail.Info.FullName;
			}

			MainApplication.ShowOrderPrintsDialog(this, files);
		}
	}
}
