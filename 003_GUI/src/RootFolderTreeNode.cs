using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using Dranefen.General;

namespace Dranefen.GUI
{
	/// <summary>
	/// Represents a file system folder editable in a <see cref="T:Dranefen.GUI.FolderTreeView"></see>.
	/// </summary>
	public sealed partial class RootFolderTreeNode : BaseFolderTreeNode
	{
		private bool stopWhileLoading;
		private System.Threading.ThreadPriority loadingPriority;
		private System.Threading.Thread loadingThread;
		private int maxLoadingDepth;
		private bool loadEmptyFolders;
		private System.Threading.Timer refreshTimer;
		private static int refreshDelay = 1000;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:Dranefen.GUI.RootFolderTreeNode"></see> class.
		/// </summary>
		/// <param name="path">Path of the folder.</param>
		/// <param name="patterns">Search patterns of the files.</param>
		public RootFolderTreeNode(string path, string[] patterns)
			: this(path, patterns, System.Threading.ThreadPriority.Normal)
		{
			FileSystemWatchers.FileSystemContentChanged += FileSystemContentChanged;
		}

		/// <summary>
		/// Gets or sets the thread priority used to load the sub-directories.
		/// </summary>
		/// <value>A <see cref="T:System.Threading.ThreadPriority"></see> that defines the priority of the loading thread.</value>
		public System.Threading.ThreadPriority LoadingPriority
		{
			get { return loadingPriority; }
			set { loadingPriority = value; }
		}

		/// <summary>
		/// Begins the creation of the child nodes.
		/// </summary>
		public void BeginLoading()
		{
			BeginLoading(false);
		}

		/// <summary>
		/// Begins the creation of the child nodes.
		/// </summary>
		/// <param name="force"><b>true</b> to force restart loading; otherwise, <b>false</b>.</param>
		public void BeginLoading(bool force)
		{
			bool startLoading = false;

			lock (this)
			{
				if (LoadingState == NodeLoadingState.Unloaded || force)
				{
					LoadingState = NodeLoadingState.StartedLoadingChildren;
					startLoading = true;
				}
			}

			if (startLoading)
			{
				if (loadingThread != null)
				{
					loadingThread.Abort();
					loadingThread.Join(3000);
					loadingThread = null;
				}

				loadingThread =
				 new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(OnLoadChildren));
				loadingThread.Priority = loadingPriority;
				loadingThread.Start();
			}
		}

		/// <summary>
		/// Aborts the creation of the child nodes.
		/// </summary>
		public void AbortLoading()
		{
			lock (this)
			{
				if (stopWhileLoading)
				{
					return;
				}

				stopWhileLoading = true;
			}

			if (loadingThread != null)
			{
				loadingThread.Abort();
				loadingThread.Join(3000);
				loadingThread = null;

				lock (this)
				{
					if (ChildNodes != null)
					{
						foreach (ChildFolderTreeNode childNode in ChildNodes)
						{
							if (childNode != null)
							{
								childNode.Abort();
							}
						}
					}
				}
			}

			stopWhileLoading = false;
		}

		private void OnLoadChildren(object e)
		{
			if (!stopWhileLoading && RequestAndValidateFolderData(this))
			{
				CreateChildren(this, 0);
			}
			return;
		}

		/// <summary>
		/// Gets or sets the maximum depth to load initially.
		/// </summary>
		/// <value>The maximum depth to load initially.</value>
		public int MaxLoadingDepth
		{
			get { return maxLoadingDepth; }
			set { maxLoadingDepth = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to load empty folders.
		/// </summary>
		/// <value>
		/// <b>True</b> if to always load empty folders by default; otherwise, <b>false</b>.
		/// </value>
		public bool LoadEmptyFolders
		{
			get { return loadEmptyFolders; }
			set { loadEmptyFolders = value; }
		}

		#region File System Content Changed
		private void FileSystemContentChanged(object sender, ContentChangedEventArgs e)
		{
			if (e.Path == Path)
			{
				OnFileSystemContentChanged(e.EventArgs);
			}
		}

		private void OnFileSystemContentChanged(FileSystemEventArgs e)
		{
			if (refreshTimer != null)
			{
				refreshTimer.Dispose();
			}

			refreshTimer =
				new System.Threading.Timer(new System.Threading.TimerCallback(refreshTimer_Tick), e, refreshDelay, -1);
		}

		private void refreshTimer_Tick(object o)
		{
			if (refreshTimer != null)
			{
				refreshTimer.Dispose();

				refreshTimer = null;
			}

			RefreshNode(this);
		}
		#endregion File System Content Changed
	}
}
