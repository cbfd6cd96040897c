/*
 * Owner-draws menu items, adds folders from a tree selection to iRnmeuxr4h, and runs a timed
 * "tour" through the boards of iRnmeuxr4h. The folder commands walk the selected FolderTreeNodes
 * and optionally their descendants, passing each path to iRnmeuxr4h.bdf. The tour relies on fields
 * shared between StartTour and the timer tick: ate is the current board index, ubluHckLmD the
 * current thumbnails level and UFvuAr1NFB the tick count of the last step. Item actions, scrolling
 * and the stop command all end the tour through StopTour.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using Dranefen.General;
using Dranefen.General.Imaging;
using Dranefen.Plugins.PluginServices;
using Dranefen.Plugins.PluginsInterface;
using Dranefen.Plugins.PluginServices.FlickrServices;
using Dranefen.Plugins.PluginServices.BoxNetServices;
using Dranefen.GUI;
using No7fGMVQjx84yS8NSVb;
using vW8aFmrrmMSip9Me4aD;

namespace Dranefen.Showroom
{
	public partial class ShowroomEnviroment : UserControl
	{
		private void OnMenuItemPaint(object sender, PaintEventArgs e)
		{
			// The caller's hint is saved here and restored at the end, so the ClearType setting
			// does not leak into later painting on the same Graphics.
			TextRenderingHint textRenderingHint = e.Graphics.TextRenderingHint;
			e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			SkinnedForm skinnedForm = FindForm() as SkinnedForm;
			Font font = new Font(Font.FontFamily, 11f, FontStyle.Bold);
			ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
			Rectangle rectangle = toolStripMenuItem.ContentRectangle;
			// Growing the rectangle by 2 and moving it back by 1 covers one extra pixel on every
			// side; for example, content (2,2,100,20) becomes (1,1,102,22).
			rectangle.Width += 2;
			rectangle.Height += 2;
			rectangle.Y--;
			rectangle.X--;
			e.Graphics.FillRectangle(new SolidBrush(Color.White), rectangle);
			e.Graphics.DrawLine(new Pen(Color.FromArgb(127, 157, 185)), rectangle.Left, rectangle.Bottom - 1, rectangle.Right, rectangle.Bottom - 1);
			// Text is inset 5 pixels and then nudged one pixel up and left, so the X value in the
			// example goes 1, then 6, then 5.
			int num = 5;
			rectangle.Width -= num;
			rectangle.X += num;
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Trimming = StringTrimming.EllipsisCharacter;
			rectangle.X--;
			rectangle.Y--;
			// Text is drawn only inside a SkinnedForm; anywhere else the item shows just the white
			// fill and the bottom line.
			if (skinnedForm != null)
			{
				e.Graphics.DrawString(toolStripMenuItem.Text, font, new SolidBrush(skinnedForm.SkinDesign.BasicBaseColor), new RectangleF(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height), stringFormat);
			}
			e.Graphics.TextRenderingHint = textRenderingHint;
		}

		private void InitializeTextFormat()
		{
			// Shared centered format and 7pt bold font, built once for later drawing.
			oA7YLNIPiV = new StringFormat();
			oA7YLNIPiV.LineAlignment = StringAlignment.Center;
			oA7YLNIPiV.Alignment = StringAlignment.Center;
			WWRY3HY1bT = new Font(Font.Name, 7f, FontStyle.Bold);
		}

		private string ShortenText(string text)
		{
			return ShortenText(text, MxyY7e719r, XAuYK1noK8);
		}

		/// <summary>
		/// Example: maxLength 10 with ellipsis gives a limit of 7, so "Photographs" (11 characters)
		/// becomes "Photogr...", which is 10 characters. Without ellipsis it is cut at 10 with no
		/// suffix, and text at or under the limit is returned unchanged.
		/// </summary>
		private string ShortenText(string text, int maxLength, bool ellipsis)
		{
			if (text == null)
			{
				return null;
			}
			int num = (ellipsis ? (maxLength - 3) : maxLength);
			if (text.Length > num)
			{
				string shortened = text.Substring(0, num) + (ellipsis ? "..." : "");
				return shortened;
			}
			return text;
		}

		private void OnAddFolderClick(object sender, EventArgs e)
		{
			AddFolders(At5YbRcDVP, folder: true, subFolders: false, vc0RIiP3sg().IncludeEmptyFolders);
		}

		private void OnAddFolderWithSubFoldersClick(object sender, EventArgs e)
		{
			AddFolders(At5YbRcDVP, folder: true, subFolders: true, vc0RIiP3sg().IncludeEmptyFolders);
		}

		private void OnAddSubFoldersClick(object sender, EventArgs e)
		{
			AddFolders(At5YbRcDVP, folder: false, subFolders: true, vc0RIiP3sg().IncludeEmptyFolders);
		}

		internal void RefreshView()
		{
			hyAG3LFHyo(DTNYgHSZXc);
			tH1G7r7nKl(iRnmeuxr4h);
		}

		/// <summary>
		/// folder decides whether each selected node itself is added, and subFolders whether its
		/// descendants are. The "sub folders only" command passes folder false.
		/// </summary>
		public void AddFolders(GraphicTreeNodeSelectionCollection collection, bool folder, bool subFolders, bool includeEmptyFolders)
		{
			foreach (GraphicTreeNode item in collection)
			{
				FolderTreeNode folderTreeNode = item as FolderTreeNode;
				// ContainsImages only checks the folder's top level, so a folder whose images all
				// sit in subfolders counts as empty unless includeEmptyFolders is set.
				if (folder && (includeEmptyFolders || ContainsImages(folderTreeNode.Path)))
				{
					iRnmeuxr4h.bdf(folderTreeNode.Path);
				}
				if (subFolders)
				{
					AddSubFolders(folderTreeNode.Nodes, includeEmptyFolders);
				}
			}
		}

		private void AddSubFolders(GraphicTreeNodeCollection nodes, bool includeEmptyFolders)
		{
			foreach (GraphicTreeNode item in nodes)
			{
				FolderTreeNode folderTreeNode = item as FolderTreeNode;
				if (includeEmptyFolders || ContainsImages(folderTreeNode.Path))
				{
					// The value added comes from YvoG1RJCCk on LogicalNode, while the emptiness
					// test uses Path.
					iRnmeuxr4h.bdf((string)YvoG1RJCCk(folderTreeNode.LogicalNode));
				}
				// Depth-first recursion, so each parent is added before its children.
				if (folderTreeNode.Nodes.Count > 0)
				{
					AddSubFolders(folderTreeNode.Nodes, includeEmptyFolders);
				}
			}
		}

		private bool ContainsImages(string path)
		{
			return Files.ListFilesRawToArray(path, Extensions.GetSupportedImageFilesExtensions(), SearchOption.TopDirectoryOnly).Length != 0;
		}

		private void OnBoardActionClick(object sender, EventArgs e)
		{
			// When A46Zb5nYg accepts the board, the path from X4kRJc4iF goes to uuLGwWkctL.
			// Otherwise, if NiasG0P41 accepts it, a modal dialog is shown and disposed after it
			// closes.
			Board board = NAVARSubnb(sender);
			if (iRnmeuxr4h.A46Zb5nYg(board))
			{
				uuLGwWkctL(iRnmeuxr4h.X4kRJc4iF(board));
				return;
			}
			if (iRnmeuxr4h.NiasG0P41(board))
			{
				CbTnLoVeXQM6DmRtFgh dialog = new CbTnLoVeXQM6DmRtFgh(iRnmeuxr4h.th4pwDrSb(board));
				dialog.ShowDialog(this);
				dialog.Dispose();
			}
		}

		private void OnPropertiesClick(object sender, EventArgs e)
		{
			Thumbnail thumbnail = v7eAmEqMu0(sender);
			ShowroomPanel.DisplayFileProperties(thumbnail.Info.FullName);
		}

		private void OnTourClick(object sender, EventArgs e)
		{
			ToggleTour();
		}

		public bool IsTouring
		{
			get
			{
				// Before the first StartTour no timer exists, so this reports not touring.
				if (rp7Yw50nsD == null)
				{
					return false;
				}
				return rp7Yw50nsD.Enabled;
			}
		}

		private void StartTour()
		{
			// The timer is created only once, so the Tick handler is attached a single time.
			if (rp7Yw50nsD == null)
			{
				rp7Yw50nsD = new Timer();
				rp7Yw50nsD.Interval = 100;
				rp7Yw50nsD.Tick += OnTourTimerTick;
			}
			// With no boards the timer is never started and IsTouring stays false.
			if (iRnmeuxr4h.Boards.Count == 0)
			{
				return;
			}
			ate = iRnmeuxr4h.Boards.Focused ? awp(iRnmeuxr4h.Boards.FocusedBoard) : 0;
			ubluHckLmD = nvwGUGcIQG(iRnmeuxr4h.Boards) ? iRnmeuxr4h.Boards.FocusedBoard.ThumbnailsLevel : awd(iRnmeuxr4h.Boards[0]);
			iRnmeuxr4h.Boards[ate].Focus();
			ruTRHPRc2o(iRnmeuxr4h.Boards[ate], ubluHckLmD);
			// Stamps the last step; the tick measures every interval from this value.
			UFvuAr1NFB = Environment.TickCount;
			rp7Yw50nsD.Start();
		}

		public void StopTour()
		{
			if (rp7Yw50nsD != null)
			{
				FmZRA1mh4H(iRnmeuxr4h);
				rp7Yw50nsD.Stop();
			}
		}

		public void ToggleTour()
		{
			if (IsTouring)
			{
				StopTour();
			}
			else
			{
				StartTour();
			}
		}

		private void OnTourTimerTick(object sender, EventArgs e)
		{
			// Every 500 ms ET0Y1cCqZi flips and FmZRA1mh4H runs, even while stepping is held back
			// below.
			if (Environment.TickCount - gpLYOQV3x0 > 500)
			{
				gpLYOQV3x0 = Environment.TickCount;
				ET0Y1cCqZi = !ET0Y1cCqZi;
				FmZRA1mh4H(iRnmeuxr4h);
			}
			// While the step is held, the stamp keeps being reset, so the interval restarts once
			// the condition clears.
			if (itFYndFp9m != 100 || CGjRqWyZTv(iRnmeuxr4h))
			{
				UFvuAr1NFB = Environment.TickCount;
				return;
			}
			Board board = iRnmeuxr4h.Boards[ate];
			if (vc0RIiP3sg().TourChangeThumbnailsSize)
			{
				int num = (int)(dqUmrrl2w5.Value * JNJRhvAshG(vc0RIiP3sg()));
				if (board.ThumbnailsSize * JZeYZVyXhT != num)
				{
					// Auto-refresh is forced on only while the new size is assigned, then set back
					// to the user's value.
					bool thumbnailsAutoRefresh = vc0RIiP3sg().ThumbnailsAutoRefresh;
					vc0RIiP3sg().ThumbnailsAutoRefresh = true;
					dqUmrrl2w5.Value = num;
					vc0RIiP3sg().ThumbnailsAutoRefresh = thumbnailsAutoRefresh;
				}
			}
			// A level above MaxThumbnailsLevel means this board is done; after
			// TourThumbnailsSizeInterval the tour moves on.
			if (ubluHckLmD > board.MaxThumbnailsLevel)
			{
				if (Environment.TickCount - UFvuAr1NFB <= vc0RIiP3sg().TourThumbnailsSizeInterval)
				{
					return;
				}
				// When nvwGUGcIQG holds, WMXRYUFATm runs and the tour stays on the same board.
				if (nvwGUGcIQG(iRnmeuxr4h.Boards))
				{
					WMXRYUFATm(iRnmeuxr4h.Boards);
					UFvuAr1NFB = Environment.TickCount;
					return;
				}
				if (awg(phoGWXe7VX(iRnmeuxr4h.Boards)))
				{
					sr7h2qasRm(iRnmeuxr4h.Boards, 1);
				}
				else if (ate + 1 < iRnmeuxr4h.Boards.Count)
				{
					ate++;
				}
				else
				{
					ate = 0;
				}
				board = iRnmeuxr4h.Boards[ate];
				awr(board);
				ubluHckLmD = 0;
				ruTRHPRc2o(board, ubluHckLmD);
				UFvuAr1NFB = Environment.TickCount;
				return;
			}
			if (Environment.TickCount - UFvuAr1NFB <= vc0RIiP3sg().TourThumbnailsInterval)
			{
				return;
			}
			// Only levels up to CustomThumbnailsLevel are applied, but the counter still climbs.
			// With Custom 2 and Max 4, levels 3 and 4 each spend an interval unchanged, and at 5
			// the board switches.
			if (ubluHckLmD + 1 <= board.CustomThumbnailsLevel)
			{
				board.Focus();
				board.SetThumbnailsLevel(ubluHckLmD + 1);
			}
			ubluHckLmD++;
			UFvuAr1NFB = Environment.TickCount;
		}

		private void OnItemAction(object sender, ItemEventArgs e)
		{
			StopTour();
		}

		private void OnScroll(object sender, ScrollEventArgs e)
		{
			StopTour();
		}

		private void OnStopTourClick(object sender, EventArgs e)
		{
			StopTour();
			// The stop button also calls WMXRYUFATm, which scrolling and item actions do not.
			WMXRYUFATm(iRnmeuxr4h.Boards);
		}

		private void OnMenuButtonClick(object sender, EventArgs e)
		{
			UJlRuWupRO(asr, pKKmzGq9v5, 0f, 0f, 0f, -1f);
		}

		private void OnBoardCommandClick(object sender, EventArgs e)
		{
			Board board = NAVARSubnb(sender);
			if (board != null && iRnmeuxr4h.A46Zb5nYg(board))
			{
				HulRl2mECp(iRnmeuxr4h, board);
			}
		}

		private void OnOpenFolderClick(object sender, EventArgs e)
		{
			Board board = NAVARSubnb(sender);
			if (iRnmeuxr4h.A46Zb5nYg(board))
			{
				string text = iRnmeuxr4h.X4kRJc4iF(board);
				try
				{
					// Any exception from opening the path is caught and ignored, so the click then
					// does nothing.
					Process.Start(text);
				}
				catch
				{
				}
			}
		}

		private void OnToggleOptionClick(object sender, EventArgs e)
		{
			dZQuV6dmEo = !dZQuV6dmEo;
		}

		private void OnThumbnailCommandClick(object sender, EventArgs e)
		{
			Thumbnail thumbnail = v7eAmEqMu0(sender);
			if (thumbnail != null)
			{
				LnTRU56LF1(smkhQDJVZ3(thumbnail).FullName, this);
			}
		}

		private void OnMouseGesturesClick(object sender, EventArgs e)
		{
			ToggleMouseGestures();
		}

		private void ToggleMouseGestures()
		{
			var settings = vc0RIiP3sg();
			// The flag is pushed to both the settings and iRnmeuxr4h, and the button state is read
			// back from the settings.
			bool flag = !tyZR4AU5m1(settings);
			settings.MouseGesturesEnabled = flag;
			iRnmeuxr4h.MouseGesturesEnabled = flag;
			asz.Pushed = tyZR4AU5m1(vc0RIiP3sg());
		}
	}
}
