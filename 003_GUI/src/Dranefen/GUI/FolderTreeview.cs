/*
 * Shows folder roots in a graphic tree whose node images are grids of file thumbnails. Each root
 * is loaded in the background by a RootFolderTreeNode kept in m_LoadingThreads until it is
 * removed, cleared or aborted. When a node is drawn and its logical node is fully loaded,
 * LoadImagesForNode shows the cached image for the current ItemHeight tier, or shows an empty
 * placeholder and queues ThreadedLoadFolderThumbnails, which composes the image and calls
 * LoadImagesForNode again. Nodes drawn before loading finishes go to an idle list that refreshes
 * them later. CacheFolder must be set to a non-empty path before the cache methods are used.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using Dranefen.General;
using System.IO;
using Dranefen.General.Threading;
using System.Collections;
using Dranefen.Thumbnails;
using System.Drawing;
using Dranefen.Skin;

namespace Dranefen.GUI
{
	/// <summary>
	/// Represents FileSystem TreeView control
	/// </summary>
	public sealed class FolderTreeView : GraphicTreeView
	{
		#region Private members

		#region Properties

		/// <summary>
		/// Created only by the CacheFolder setter, so it stays null until a non-empty cache path is
		/// assigned.
		/// </summary>
		private ExtendedCachedFoldersCollection m_FoldersCollection;

		#endregion

		/// <summary>
		/// Root logical nodes whose background loading Abort stops; AddRoot adds to it, and
		/// RemoveRoot and ClearRoots drop from it.
		/// </summary>
		private List<RootFolderTreeNode>		m_LoadingThreads;

		//Multithread thumbnails loading
		private ThreadQueueManager				m_InterfaceThreadManager;

		//Idle images loader
		private OnIdleUpdateList<FolderTreeNode> m_NodesToDraw;

		/// <summary>
		/// Stored as given, even when null or empty.
		/// </summary>
		private string							m_CacheFolder;

		#region FocusedFont and PathFont

		/// <summary>
		/// Created lazily on the first top-level text draw; GetNodeTextBoxSize uses the two-line
		/// measure only once both fonts exist.
		/// </summary>
		private Font							m_FocusedFont;

		private Font							m_PathFont;

		#endregion

		#region Multithread processing

		/// <summary>
		/// Handles the OnIdle event of the m_NodesToDraw control.
		/// </summary>
		private void m_NodesToDraw_OnIdle(object sender, EventArgs e)
		{
			// Only visible child nodes that are still not fully loaded are refreshed; root nodes
			// in the list are skipped.
			foreach (FolderTreeNode node in m_NodesToDraw)
				if (node.IsVisible && node.LogicalNode.LoadingState != NodeLoadingState.Full)
				{
					if (node.LogicalNode is ChildFolderTreeNode)
					{
						ChildFolderTreeNode childNode = node.LogicalNode as ChildFolderTreeNode;
						childNode.Refresh();
					}
				}
		}

		/// <summary>
		/// Builds the single-cell tier; the flag makes the work run once per node even when no
		/// image results.
		/// </summary>
		private void node_LoadingFirst9Images(FolderTreeNode node)
		{
			if (node.FilesThumbnailsLoaded)
				return;

			Bitmap image = new Bitmap(SmallImagesSize, SmallImagesSize);
			// Count 1 gives at most one thumbnail filling the 32-pixel image inside a 3-pixel
			// margin.
			GetFolderThumbnails(node.LogicalNode.FolderData.Files, ref image, 1);

			// GetFolderThumbnails sets image to null when the folder has no files, so the empty
			// skin image is used instead.
			if (image != null)
			{
				node.ImageWith9Files = image;
				// Also stored on the folder data so the image can be kept with the cached folder
				// entry.
				GetExtendedFolderData(node).SmallImage = node.ImageWith9Files;
			}
			else
				node.ImageWith9Files = Skin.Skin.Skin_FolderTreeViewImageBackground_SmallEmpty;

			node.FilesThumbnailsLoaded = true;

			//Update GUI
			LoadImagesForNode(node);
		}
		
		/// <summary>
		/// Same steps as the small tier, for the 2x2 medium tier.
		/// </summary>
		private void node_LoadingMedium(FolderTreeNode node)
		{
			if (node.FilesThumbnailsLoaded1)
				return;

			Bitmap image = new Bitmap(MediumImagesSize, MediumImagesSize);
			GetFolderThumbnails((node.LogicalNode as BaseFolderTreeNode).FolderData.Files, ref image, 4);

			if (image != null)
			{
				node.MediumImage = image;
				GetExtendedFolderData(node).MediumImage = node.MediumImage;
			}
			else
				node.MediumImage = Skin.Skin.Skin_FolderTreeViewImageBackground_MediumEmpty;

			node.FilesThumbnailsLoaded1 = true;

			//Update GUI
			LoadImagesForNode(node);
		}

		/// <summary>
		/// Same steps as the small tier, for the 3x3 large tier.
		/// </summary>
		private void node_LoadingLarge(FolderTreeNode node)
		{
			if (node.FilesThumbnailsLoaded2)
				return;

			Bitmap image = new Bitmap(LargeImagesSize, LargeImagesSize);
			GetFolderThumbnails((node.LogicalNode as BaseFolderTreeNode).FolderData.Files, ref image, 9);

			if (image != null)
			{
				node.LargeImage = image;
				GetExtendedFolderData(node).LargeImage = node.LargeImage;
			}
			else
				node.LargeImage = Skin.Skin.Skin_FolderTreeViewImageBackground_LargeEmpty;

			node.FilesThumbnailsLoaded2 = true;

			//Update GUI
			LoadImagesForNode(node);
		}

		private ExtendedFolderData GetExtendedFolderData(FolderTreeNode node)
		{
			return node.LogicalNode.FolderData as ExtendedFolderData;
		}

		/// <summary>
		/// Gets the thumbnails and converts to one image for specified folder
		/// </summary>
		/// <param name="filesList">The files of the folder.</param>
		/// <param name="bmp"></param>
		/// <param name="count">Require files number</param>
		private void GetFolderThumbnails(List<string> filesList, ref Bitmap bmp, int count)
		{
			// Builds a square grid of thumbnails on the skin background for the size tier chosen
			// by bmp's width.
			Size resultImageSize = bmp.Size;
			int resultFilesCount = filesList.Count;
			Size smallImageSize;
			int margin = 0;
			Bitmap backgroundBitmap = null;

			if (resultImageSize.Width <= SmallImagesSize)
			{
				margin = 3;
				backgroundBitmap = Skin.Skin.Skin_FolderTreeViewImageBackground_Small;
			}
			else if (resultImageSize.Width <= MediumImagesSize)
			{
				margin = 6;
				backgroundBitmap = Skin.Skin.Skin_FolderTreeViewImageBackground_Medium;
			}
			else
			{
				margin = 10;
				backgroundBitmap = Skin.Skin.Skin_FolderTreeViewImageBackground_Large;
			}

			// The grid fits inside the margin; for example 128 - 2*10 leaves 108 pixels, so a 3x3
			// grid gives 36-pixel cells.
			resultImageSize.Width -= margin * 2;
			resultImageSize.Height -= margin * 2;

			resultFilesCount = resultFilesCount > count ? count : resultFilesCount;

			// Together with the next check this yields floor(sqrt(n)) cells per side for n of 1 or
			// more: n=1 gives 1, n=4 gives 2, n=5 gives 2, n=9 gives 3. Because side*side never
			// exceeds n, filesList[i] stays in range.
			int oneImageSize = (int)Math.Sqrt(resultFilesCount) - 1;
			if (resultFilesCount != (int)Math.Sqrt(resultFilesCount) || oneImageSize <= 0)
				oneImageSize++;

			// No files: bmp is replaced by null so the caller falls back to the empty skin image.
			if (resultFilesCount <= 0)
			{
				bmp = null;
				return;
			}
			
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.DrawImageUnscaled(backgroundBitmap, new Point());

				for (int i = 0; i < oneImageSize * oneImageSize; i++)
				{
					smallImageSize = new Size(resultImageSize.Width / oneImageSize, resultImageSize.Height / oneImageSize);
					// The thumbnail is requested at the large size and then cropped to the cell
					// size below.
					string SmallImagePath = ThumbnailsManager.GetThumbnail(filesList[i], new System.Drawing.Size(LargeImagesSize, LargeImagesSize)).ThumbnailPath;
					// Cells fill row by row; with side 2 and 52-pixel inner area, cell 3 sits at
					// (26+6, 26+6).
					Point positionOfSmallImage = new Point((i % oneImageSize) * smallImageSize.Width + margin, (i / oneImageSize) * smallImageSize.Height + margin);

					try
					{
						// A thumbnail that fails to load or draw is skipped, leaving the
						// background visible in that cell.
						Bitmap image = ThumbnailCreator.FromFile(SmallImagePath, new ThumbnailAttributes(smallImageSize, ThumbnailFitTypes.Crop), true);
						g.DrawImage(image, new Rectangle(positionOfSmallImage, smallImageSize));

                        image.Dispose();
                        image = null;
					}
					catch (Exception e) { }
				}
			}
		}

		/// <summary>
		/// Process Interface thread
		/// </summary>
		/// <param name="thrState"></param>
		private void ThreadedLoadFolderThumbnails(QueuedThreadState thrState)
		{
			// Runs on a queue thread. Only visible nodes are loaded; the first tier whose
			// ItemHeight condition holds and whose image is still missing is built.
			FolderTreeNode node = thrState.Parameters[0] as FolderTreeNode;

			if (node.IsVisible)
			{
				if (ItemHeight <= SmallImagesSize && node.ImageWith9Files == null)
					node_LoadingFirst9Images(node);
				else if (ItemHeight <= MediumImagesSize && node.MediumImage == null)
					node_LoadingMedium(node);
				else if (node.LargeImage == null)
					node_LoadingLarge(node);
			}

			// Cleared in every case so a later draw can queue loading again, and the node is
			// repainted to drop the processing indicator.
			node.IsLoadingThumbnails = false;
			node.Invalidate(false);
		}

		/// <summary>
		/// Loads the images depends on image size
		/// </summary>
		private void LoadImagesForNode(FolderTreeNode node)
		{
			// Collapsed nodes keep their current image and queue nothing.
			if (!node.IsExpanded)
				return;

			Bitmap image = null;

			// Tiers follow ItemHeight: up to 32 small, up to 64 medium, above that large.
			int size = ItemHeight;
			if (size <= SmallImagesSize)
				image = node.ImageWith9Files;
			else if (size <= MediumImagesSize)
				image = node.MediumImage;
			else
				image = node.LargeImage;

			if (image != null)
			{
				node.Image = image;
				return;
			}

			if (size <= SmallImagesSize)
				node.Image = Skin.Skin.Skin_FolderTreeViewImageBackground_SmallEmpty;
			else if (size <= MediumImagesSize)
				node.Image = Skin.Skin.Skin_FolderTreeViewImageBackground_MediumEmpty;
			else
				node.Image = Skin.Skin.Skin_FolderTreeViewImageBackground_LargeEmpty;

			//Queue thumbnails loading
			if (!node.IsLoadingThumbnails)
			{
				node.IsLoadingThumbnails = true;
				m_InterfaceThreadManager.EnqueueThread(new QueuedThreadStart(ThreadedLoadFolderThumbnails), new object[] { node });
			}
		}

		#endregion

		#endregion

		#region Constants

		/// <summary>
		/// The default size of thumbnails
		/// </summary>
		internal const int SmallImagesSize = 32;

		/// <summary>
		/// Medium image size
		/// </summary>
		internal const int MediumImagesSize = 64;

		/// <summary>
		/// Large image size
		/// </summary>
		internal const int LargeImagesSize = 128;

		#endregion

		#region Constructors

		public FolderTreeView()
		{
			m_LoadingThreads = new List<RootFolderTreeNode>();
			m_InterfaceThreadManager = new ThreadQueueManager(2);
			m_NodesToDraw = new OnIdleUpdateList<FolderTreeNode>();
			m_NodesToDraw.Update += m_NodesToDraw_OnIdle;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the cache folder full path.
		/// </summary>
		/// <value>The cache folder.</value>
		public string CacheFolder
		{
			get
			{
				return m_CacheFolder;
			}
			set
			{
				m_CacheFolder = value;
				if (String.IsNullOrEmpty(value))
					return;
				else
				{
					if (!Directory.Exists(m_CacheFolder))
						Directory.CreateDirectory(m_CacheFolder);
					m_FoldersCollection = new ExtendedCachedFoldersCollection (value);
				}
			}
		}

		#endregion

		internal ExtendedCachedFoldersCollection FoldersCollection
		{
			get { return m_FoldersCollection; }            
		}

		internal ExtendedCachedFoldersCollection GetDranefenSyncRoot()
		{
			return m_FoldersCollection;
		}

		#region Helper methods

		#endregion

		#region Protected

		/// <summary>
		/// Stops root loading, the thumbnail queue and the idle list before the control's handles
		/// are released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			//Abort all threads to prevent data loss
			Abort();
			m_InterfaceThreadManager.Abort(AbortMethods.Abort, true);
			m_NodesToDraw.Cancel();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Fully loaded nodes get their images; others are stored once in the idle list to be
		/// refreshed later.
		/// </summary>
		protected override void OnDrawNode(GraphicTreeDrawNodeEventArgs e)
		{
			FolderTreeNode node = e.Node as FolderTreeNode;
			if (node.LogicalNode.LoadingState == NodeLoadingState.Full)
				LoadImagesForNode(node);
			else if (!m_NodesToDraw.Contains(node))
			{
				//Store node for idle if needed
				m_NodesToDraw.Add(node);
			}

			// Draws a square processing indicator, as wide as the row is high, at the node's left
			// edge.
			if (node.LogicalNode.LoadingState != NodeLoadingState.Full || node.IsLoadingThumbnails)
			{
				e.Graphics.DrawImage(Skin.Skin.Skin_ImagesFolderTreeView_ProcessingSubFolders,
					new System.Drawing.Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Height,
												 e.Bounds.Height));
			}

		    base.OnDrawNode(e);
		}

		protected override void OnShowNodeToolTip(GraphicTreeNode node)
		{
			var folderNode = node as FolderTreeNode;
			// The tooltip shows the folder's full path.
			NodesToolTip.SetToolTip(this, (folderNode.LogicalNode as BaseFolderTreeNode).Path);
		}

		protected override void OnDrawNodeText(GraphicTreeNode node, PaintEventArgs e, Color foreColor, Rectangle textBox)
		{
			// Only top-level nodes are drawn in two lines; deeper nodes use the base drawing.
			if (!node.Parent.IsRoot)
			{
				base.OnDrawNodeText(node, e, foreColor, textBox);
				return;
			}

			if (m_FocusedFont == null)
				m_FocusedFont = new Font(Font.FontFamily, Font.Size * 1.1f);
			
			// The path font takes its family from the first node drawn, or from the control font
			// if that node has none, and is then reused for every node.
			if (m_PathFont == null)
				m_PathFont = new Font((node.Font == null ? Font.FontFamily : node.Font.FontFamily),
				                      Font.Size * 0.8f);

			var folderNode = node as FolderTreeNode;

			TextFormatFlags flags = TextFormatFlags.Bottom | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;

			// The name takes the upper half, bottom-aligned; both lines reach the control's right
			// edge minus the scrollbar width.
			Rectangle rect1 = new Rectangle(
				textBox.X,
				textBox.Y,
				Width - textBox.X - SystemInformation.VerticalScrollBarWidth,
				textBox.Height / 2);

			Rectangle rect2 = new Rectangle(
				textBox.X,
				textBox.Y + textBox.Height / 2,
				Width - textBox.X - SystemInformation.VerticalScrollBarWidth,
				textBox.Height / 2);

			TextRenderer.DrawText(e.Graphics, node.Text, m_FocusedFont, rect1, foreColor, flags);

			// Without the Bottom flag the path line is top-aligned, so the two lines sit next to
			// the middle of the row.
			flags &= ~TextFormatFlags.Bottom;

			TextRenderer.DrawText(e.Graphics, (folderNode.LogicalNode as BaseFolderTreeNode).Path, m_PathFont, rect2, foreColor, flags);
		}

		protected override Size GetNodeTextBoxSize(GraphicTreeNode node, Graphics g)
		{
			// Width is the wider of the two lines; height stays ItemHeight.
			if (node.Parent.IsRoot && m_FocusedFont != null && m_PathFont != null)
			{
				FolderTreeNode folderNode = node as FolderTreeNode;
				Size size1 = TextRenderer.MeasureText(g, node.Text, m_FocusedFont);
				int width = size1.Width;
				Size size2 = TextRenderer.MeasureText(g, (folderNode.LogicalNode as BaseFolderTreeNode).Path, m_PathFont);
				int width2 = size2.Width;
				
				return new Size(Math.Max(width, width2), ItemHeight);
			}

			return base.GetNodeTextBoxSize(node, g);
		}

		#endregion

		#region Methods

		/// <summary>
		/// All steps run under the control lock shared with RemoveRoot, ClearRoots and Abort.
		/// </summary>
		public void AddRoot(string root, string[] patterns, int maxLoadingDepth, bool loadAll)
		{
			lock (this)
			{
				RootFolderTreeNode node = null;
				FolderTreeNode newNode;

				// Root loading runs at below-normal priority; loadAll sets whether empty folders
				// are loaded.
				node = new RootFolderTreeNode(root, patterns, ThreadPriority.BelowNormal);
				node.NodeLoadingFailed += new EventHandler<TreeNodeFailureEventArgs>(NodeLoadingFailed);
				node.MaxLoadingDepth = maxLoadingDepth;
				node.LoadEmptyFolders = loadAll;
				m_LoadingThreads.Add(node);

				newNode = new FolderTreeNode(node);
				Nodes.Add(newNode);

				//Node expanded
				newNode.IsExpanded = true;

				// Loading starts last, after the failure handler is attached and the node is in
				// the tree.
				node.BeginLoading();
			}
		}

		/// <summary>
		/// A root that fails to load is removed from the tree before RootsFailedToLoad is raised.
		/// </summary>
		private void NodeLoadingFailed(object sender, TreeNodeFailureEventArgs e)
		{
			RootFolderTreeNode node = e.Node as RootFolderTreeNode;
			RemoveRoot(node.Path);

			OnRootsFailedToLoad(this, new RootNodeLoadingFailedEventArgs(node, e.Error));
		}

		/// <summary>
		/// Removes the root.
		/// </summary>
		/// <param name="root">The root.</param>
		public void RemoveRoot(string root)
		{
			lock (this)
			{
				FolderTreeNode node;
				// Paths are compared by DirectoryInfo.FullName, so differently written forms of
				// the same folder match.
				DirectoryInfo rootInfo = new DirectoryInfo(root);

				//Find root node
				IEnumerator e = Nodes.GetEnumerator();
				while (e.MoveNext())
				{
					node = (FolderTreeNode)e.Current;

					// Only the first match is removed; the loop stops right away so the enumerator
					// is not advanced after the collection changes.
					if (new DirectoryInfo(node.LogicalNode.Path).FullName == rootInfo.FullName)
					{
						//Remove it
						Nodes.Remove(node);
						m_LoadingThreads.Remove(node.LogicalNode as RootFolderTreeNode);
						break;
					}
				}

				if (e is IDisposable) (e as IDisposable).Dispose();
			}
		}

		public void ClearRoots()
		{
			lock (this)
			{
				m_LoadingThreads.Clear();
				//Clear all nodes
				Nodes.Clear();
			}
		}

		public void Abort()
		{
			lock (this)
			{
				foreach (RootFolderTreeNode node in m_LoadingThreads)
					node.AbortLoading();

				m_InterfaceThreadManager.Abort(AbortMethods.Abort, true);
				m_NodesToDraw.Cancel();
			}
		}

		public List<string> GetRoots()
		{
			List<string> list = new List<string>();

			// Returns the paths of the top-level nodes in tree order.
			foreach (FolderTreeNode node in Nodes)
				list.Add(node.LogicalNode.Path);

			return list;
		}

		public List<string> GetFilesList()
		{
			List<string> list = new List<string>();

			foreach (FolderTreeNode node in Nodes)
				list.AddRange(node.GetFilesList(true));
			
			return list;
		}

		public List<string> GetSelectionFilesList()
		{
			List<string> list = new List<string>();

			foreach (FolderTreeNode node in Selection)
				list.AddRange(node.GetFilesList(true));

			return list;
		}

		/// <summary>
		/// Requires CacheFolder to have been set to a non-empty path first.
		/// </summary>
		public void FlushCacheChanges()
		{
			m_FoldersCollection.FlushChanges();
		}

		public void CompactCacheFolder()
		{
			m_FoldersCollection.Compact();
		}

		#endregion

		#region Events

		#region RootsFailedToLoad

		public event EventHandler<RootNodeLoadingFailedEventArgs> RootsFailedToLoad;
		protected void OnRootsFailedToLoad(object sender, RootNodeLoadingFailedEventArgs e)
		{
			if (RootsFailedToLoad != null)
				RootsFailedToLoad(sender, e);
		}           

		#endregion

		#endregion
	}
}
