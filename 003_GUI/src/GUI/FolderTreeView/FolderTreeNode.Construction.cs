using System.Drawing;
using System.IO;

namespace Dranefen.GUI
{
	public sealed partial class FolderTreeNode
	{
		/// <summary>
		/// Creates the node of a folder and follows the loading of its logical node.
		/// </summary>
		public FolderTreeNode(BaseFolderTreeNode node)
		{
			logicalNode = node;
			Text = new DirectoryInfo(node.Path).Name;
			node.RequestingChildNodeDetails += OnLoadFolderData;
			node.StartedLoadingChildren += OnNodesLoaded;
			node.NodeSubFolderAdded += OnChildNodesNeeded;
			node.NodeLoadedClosestChildren += OnNodesLoading;
			node.NodeCompletedLoadingChildren += OnChildNodesChecked;
			node.NodeRemoved += OnParentDataUpdated;
			node.ContentChanged += OnFolderDataChanged;
			if (node.FolderData is ExtendedFolderData)
				OnLoadImages(this, new TreeNodeEventArgs(node));
		}

		/// <summary>
		/// Gets the path of the folder.
		/// </summary>
		public string Path
		{
			get { return logicalNode.Path; }
		}

		// The previews of 1 (small), 4 (medium) and 9 (large) pictures of the folder, and whether each was made
		internal Bitmap ImageWith9Files
		{
			get { return _smallImage; }
			set { _smallImage = value; }
		}

		internal Bitmap MediumImage
		{
			get { return cachedMediumImage; }
			set { cachedMediumImage = value; }
		}

		internal Bitmap LargeImage
		{
			get { return cachedLargeImage; }
			set { cachedLargeImage = value; }
		}

		internal bool FilesThumbnailsLoaded
		{
			get { return _nodesLoaded; }
			set { _nodesLoaded = value; }
		}

		internal bool FilesThumbnailsLoaded1
		{
			get { return nodesLoading; }
			set { nodesLoading = value; }
		}

		internal bool FilesThumbnailsLoaded2
		{
			get { return childNodesChecked; }
			set { childNodesChecked = value; }
		}

		internal bool IsLoadingThumbnails
		{
			get { return childNodesNeeded; }
			set { childNodesNeeded = value; }
		}
	}
}
