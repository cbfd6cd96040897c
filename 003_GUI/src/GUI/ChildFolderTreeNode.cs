 namespace Dranefen.GUI
{
	using System;
	using System.Drawing.Imaging;
	using System.Threading;
	using System.Windows.Forms;

    public sealed class ChildFolderTreeNode : BaseFolderTreeNode
	{
		private RootFolderTreeNode m_rootNode;

		private BaseFolderTreeNode m_parentNode;

		private Thread m_childrenLoadingThread;

		public ChildFolderTreeNode() : base()
		{
		}

		public ChildFolderTreeNode(RootFolderTreeNode parent, BaseFolderTreeNode parentNode, string path, string[] patterns)
			: base(path, patterns)
		{
			m_rootNode = parent;
			m_parentNode = parentNode;
		}

		#region get

		/// <summary>Returns the root Node.
		/// </summary>
		internal RootFolderTreeNode RootNode
		{
			get { return m_rootNode; }
		}

		/// <summary>Returns the parent Node.
		/// </summary>
		internal BaseFolderTreeNode ParentNode
		{
			get { return m_parentNode; }
		}

		/// <summary>Returns the root Node.
		/// </summary>
		public RootFolderTreeNode ParentRoot
		{
			get { return m_rootNode; }
		}

		/// <summary>Loads the children of a node whose closest children only are loaded.
		/// </summary>
		public void Refresh()
		{
			assureChildrenAtDepthOne();
		}

		/// <summary>Stops the loading threads of the node and its children.
		/// </summary>
		public void Abort()
		{
			Finalize_All_Threads();
		}


		#endregion

		#region OverrideMethods

		/// <summary>Loads the content of all nodes up to depth 1.
		/// </summary>
		/// <param name="e">An object, that was passed to the event handler.
		/// </param>
		private void LoadChildrenContentToDepthOne(Object e)
		{
			Object[] args = e as Object[];
			
			CreateChildren(args[0] as ChildFolderTreeNode, (Int32)args[1]);
		} // LoadChildrenContentToDepthOne

		#endregion

		#region ownMethods

		/// <summary>Ensures that the children of direct depth one are loaded.
        /// </summary>
        internal void assureChildrenAtDepthOne()
		{
			var lockTaken = false;

			Monitor.Enter(this);

			try
			{
				// State is checked and changed under one lock, so among concurrent callers only
				// the one that sees ClosestChildrenLoaded claims the load; the rest start no
				// thread.
				if(LoadingState == NodeLoadingState.ClosestChildrenLoaded)
				{
					LoadingState = NodeLoadingState.StartedLoadingChildren;

					lockTaken = true;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}

			// The thread starts outside the lock; lockTaken means this call claimed the load, not
			// that the monitor is held.
			if(lockTaken)
			{
				// Stops earlier loaders of this node and its descendants before the field is
				// replaced.
				Finalize_All_Threads();

				m_childrenLoadingThread = new Thread(LoadChildrenContentToDepthOne);

				m_childrenLoadingThread.Priority = m_rootNode.LoadingPriority;
				// Order must match LoadChildrenContentToDepthOne: node at index 0, boxed Int32
				// depth at index 1.
				m_childrenLoadingThread.Start(new Object[] { this, Depth });
			}
		} // assureChildrenAtDepthOne

		/// <summary>Finalizes all created threads.
		/// </summary>
		internal void Finalize_All_Threads()
		{
			if(m_childrenLoadingThread != null)
			{
				m_childrenLoadingThread.Abort();
				// Waits at most 3000 ms; the field is cleared even if the thread is still running.
				m_childrenLoadingThread.Join(3000);

				m_childrenLoadingThread = null;
			}

			Monitor.Enter(this);

			try
			{
				// This node's lock stays held while each child takes its own in turn.
				if(ChildNodes != null)
				{
					foreach(var child in ChildNodes)
					{
						child.Finalize_All_Threads();
					} // foreach
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		} // Finalize_All_Threads

		#endregion

	} // ChildFolderTreeNode
} // Dranefen.GUI
