/*
 * Builds and maintains a tree of folder nodes from FolderData snapshots. CreateChildren walks
 * FolderData.SubFolders, makes a ChildFolderTreeNode for each, and gets its data through
 * RequestAndValidateFolderData. It then recurses until the root's MaxLoadingDepth, measured from
 * the node where loading began, is reached. RefreshNode compares each folder's on-disk
 * LastWriteTime with the stored FolderData and rebuilds the children when they differ. Otherwise
 * it descends into the existing children. ChildNodes is guarded by locking on the owning node, and
 * progress and failures are reported through events raised on the nodes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Dranefen.GUI
{
	// Serves as a base class for RootFolderTreeNode & ChildFolderTreeNode providing common properties between the two
	public abstract class BaseFolderTreeNode
	{
		/// <summary>
		/// Both arguments may be null. Depth starts at 0, LoadingState at the enum's default value,
		/// and FolderData stays null until RequestAndValidateFolderData assigns it.
		/// </summary>
		protected BaseFolderTreeNode(string path = null, string[] patterns = null)
		{
			this.path = path;
			this.patterns = patterns;
			this.childNodes = new List<ChildFolderTreeNode>();
		}

		// Reads the folder again and recreates the children when it changed
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LoadFolderData() {
			// Because RefreshNode ignores nodes without FolderData, this does nothing until folder
			// data has been requested for this node.
			RefreshNode(this);
		}

		/// <summary>
		/// Detaches this node from its parent, optionally removes all descendants depth-first, and
		/// raises NodeRemoved on this node after the lock is released.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void Remove(bool removedChildren) {
			
			// Each child's Remove deletes itself from this node's ChildNodes, so the loop below
			// walks a ToArray snapshot rather than the live list. The lock is reentrant, so this
			// thread can take the child locks while still holding this one.
			lock (this) {
				// Remove Reference to Node in Parent
				if (this is ChildFolderTreeNode) {
					((ChildFolderTreeNode) this).ParentNode.ChildNodes.Remove(this as ChildFolderTreeNode);
				}
				
				// Remove Children of Node
				if (removedChildren ) {
					// Loop Each Child Node
					foreach (ChildFolderTreeNode childNode in ChildNodes.ToArray()) {
						// Remove Child
						childNode.Remove(true);
					}
				}
			}
			
			// Remove From Tree
			OnNodeRemoved(this, new TreeNodeEventArgs(this));
		}
		
		/// <summary>
		/// When the directory no longer exists, systemFolder stays null and the else branch runs,
		/// so the stored data is kept and only the children are refreshed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RefreshNode(BaseFolderTreeNode startNode) {
			DirectoryInfo systemFolder = null;
			
			if (Directory.Exists(startNode.Path)) {
				systemFolder = new DirectoryInfo(startNode.Path);
			}
			
			if (startNode.FolderData != null) {
				// Folder System Write Does Not Match Folder Data Write
				if (systemFolder != null && systemFolder.LastWriteTime != startNode.FolderData.LastSavedWriteTime) {
					// Replace Folder Data
					if (startNode.RequestAndValidateFolderData(startNode)) {
						// Passing the node's own Depth as baseDepth makes MaxLoadingDepth count
						// from this node, not from the root.
						startNode.CreateChildren(startNode, startNode.Depth);
						startNode.OnContentChanged(this, new TreeNodeEventArgs(startNode));
					}
				} else {
					// Holding this lock means CreateChildren or Remove on another thread cannot
					// alter the list while it is enumerated.
					lock (this) {
						// Refresh Each Child
						foreach (BaseFolderTreeNode child in startNode.ChildNodes) {
							child.RefreshNode(child);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Requires FolderData to be set, since SubFolders is read directly. When called on a
		/// skipped empty folder, `this` is that folder but currentParent is the node above it. The
		/// new nodes then attach to currentParent at depth currentParent.Depth + 1, the same depth
		/// the skipped folder would have had.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void CreateChildren(BaseFolderTreeNode currentParent, int baseDepth) {
			
			ChildFolderTreeNode childNode = null;
			RootFolderTreeNode rootNode;
			string childNodePath;
			string[] subPaths;
			
			// Raised on `this`, which during empty-folder skipping is the skipped node rather than
			// currentParent.
			this.OnStartedLoadingChildren(this, new TreeNodeEventArgs(this));
			
			lock (this) {
				// Only this node's list is cleared. When skipping, currentParent keeps the
				// children it already gained earlier in its own loop.
				ChildNodes.Clear();
			}
				
			subPaths = this.FolderData.SubFolders;
			
			for (int i = 0; i < subPaths.Length; i++) {
				childNodePath = subPaths[i];

				// The root supplies LoadEmptyFolders and MaxLoadingDepth for every level.
				rootNode = currentParent is RootFolderTreeNode ? currentParent as RootFolderTreeNode : (currentParent as ChildFolderTreeNode).ParentRoot;
				childNode = new ChildFolderTreeNode(
					parent: rootNode,
					parentNode: currentParent,
					path: (string) childNodePath,
					patterns: Patterns
				);
			
				// Depth
				childNode.Depth = currentParent.Depth + 1;
			
				// Read Meta Details
				if (currentParent.RequestAndValidateFolderData(childNode) && childNode.FolderData != null) {
				
					// The non-short-circuit `|` still evaluates to true when the folder has files
					// or the root allows empty folders. Otherwise the folder is not added, and its
					// subfolders are created as children of currentParent instead.
					if (childNode.FolderData.Files.Count > 0 | rootNode.LoadEmptyFolders) {
					
						// Add Node to Child Collection
						lock (currentParent) {
							currentParent.ChildNodes.Add(childNode);
						}
					
						// Report Read Success
						currentParent.OnNodeSubFolderAdded(this, new TreeNodeEventArgs(childNode));
					
						// Check Depth
						if (childNode.Depth - baseDepth < rootNode.MaxLoadingDepth) {
							// Example: baseDepth 0 and MaxLoadingDepth 2. A child at depth 1 gives
							// 1 < 2 and is loaded fully. A grandchild at depth 2 gives 2 < 2,
							// which is false, so it stops here.
							childNode.LoadingState = NodeLoadingState.Full;
							childNode.CreateChildren(childNode, baseDepth);
					
						} else {
							// At the limit the node has its FolderData read but no child nodes
							// created for its subfolders.
							childNode.LoadingState = NodeLoadingState.ClosestChildrenLoaded;
							childNode.OnNodeLoadedClosestChildren(this, new TreeNodeEventArgs(childNode));
						}

					} else {
						// Skip Empty Folder, Adding Its Sub Folders to Current Parent
						childNode.CreateChildren(currentParent, baseDepth);
					}
				}
				
				childNode = null;
			}
			
			// Marked Full once the loop ends, even if some subfolders failed to load.
			LoadingState = NodeLoadingState.Full;
			OnNodeCompletedLoadingChildren(this, new TreeNodeEventArgs(this));
		}
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RefreshNode() {
			RefreshNode(this);
		}
		
		/// <summary>
		/// Raises RequestingChildNodeDetails on `this`, the requesting parent, so a handler can
		/// supply FolderData through the args. Otherwise the data is read from disk using
		/// node.Patterns. If neither source yields data but the node already had FolderData, the
		/// old value is kept and the call still returns true. Failures are reported on `node`, not
		/// on `this`.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool RequestAndValidateFolderData(BaseFolderTreeNode node) {
			
			try {
				FolderDataEventArgs folderDataEventArgs = new FolderDataEventArgs(node);
				
				// Request node details
				this.OnRequestingChildNodeDetails(this, folderDataEventArgs);
				
				// Custom Folder Data Not Provided
				if (folderDataEventArgs.FolderData == null) {
					
					// Determine if Need to Get Folder Data
					if (Directory.Exists((string) node.Path)) {
						node.FolderData = new FolderData((string) node.Path, node.Patterns);
					}

				// Folder Custom Data Requested
				} else {
					node.FolderData = folderDataEventArgs.FolderData;
				}
					
				// Valid
				if (node.FolderData != null) {
					// Only a state below MetaOnly is raised, so a node already at MetaOnly or
					// higher keeps its state and the event does not fire again.
					if (node.LoadingState < NodeLoadingState.MetaOnly) {
						node.LoadingState = NodeLoadingState.MetaOnly;
						this.OnChildNodeMetaDetailsLoaded(this, new TreeNodeEventArgs(node));
					}
				}
				else {
					// Unable to Retrieve Meta Details
					throw new Exception("Unable to retrieve meta details");
				}
				
				// Validation Completed Successfully
				return true;
				
			} catch (ThreadAbortException) {
				// A thread abort is not reported through NodeLoadingFailed.
				return false;
			
			} catch (Exception exc) {
				// Report Read Failure
				node.OnNodeLoadingFailed(this, new TreeNodeFailureEventArgs(node, exc));
				// The false result makes CreateChildren skip this subfolder and RefreshNode keep
				// the existing children.
				return false;
			}
		}
		
		/// <summary>
		/// Each raiser invokes the handlers subscribed on this node and passes the given sender
		/// through unchanged, so sender can differ from e's node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnNodeRemoved(Object sender, TreeNodeEventArgs e) {
			if (this.nodeRemoved != null) this.nodeRemoved(sender, e);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnContentChanged(Object sender, TreeNodeEventArgs e) {
			if (this.contentChanged != null) this.contentChanged(sender, e);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnStartedLoadingChildren(Object sender, TreeNodeEventArgs e) {
			if (this.startedLoadingChildren != null) this.startedLoadingChildren(sender, e);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnChildNodeMetaDetailsLoaded(Object sender, TreeNodeEventArgs e) {
			if (this.childNodeMetaDetailsLoaded != null) this.childNodeMetaDetailsLoaded(sender, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnNodeLoadedClosestChildren(Object sender, TreeNodeEventArgs e) {
			if (this.nodeLoadedClosestChildren != null) this.nodeLoadedClosestChildren(sender, e);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnNodeCompletedLoadingChildren(Object sender, TreeNodeEventArgs e) {
			if (this.nodeCompletedLoadingChildren != null) this.nodeCompletedLoadingChildren(sender, e);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnNodeSubFolderAdded(Object sender, TreeNodeEventArgs e) {
			if (this.nodeSubFolderAdded != null) this.nodeSubFolderAdded(sender, e);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnRequestingChildNodeDetails(Object sender, FolderDataEventArgs e) {
			if (this.requestingChildNodeDetails != null) this.requestingChildNodeDetails(sender, e);
		}

		/// <summary>
		/// Private, unlike the other raisers, so subclasses cannot override how failures are
		/// reported.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNodeLoadingFailed(Object e, TreeNodeFailureEventArgs g) {
			if (this.nodeLoadingFailed != null) this.nodeLoadingFailed(e, g);
		}
		
		/// <summary>
		/// The same array is passed unchanged to every child node and to each FolderData read from
		/// disk.
		/// </summary>
		private string[] patterns;
		public string[] Patterns {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return patterns;
			}
		}
		private string path;
		public string Path {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return path;
			}
		}
		/// <summary>
		/// Set by CreateChildren and RequestAndValidateFolderData as loading progresses.
		/// </summary>
		private NodeLoadingState loadingState;
		public NodeLoadingState LoadingState {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return loadingState;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set {
				loadingState = value;
			}
		}
		/// <summary>
		/// Callers get the live list. Other code changing it should lock the owning node, as the
		/// methods here do.
		/// </summary>
		private List<ChildFolderTreeNode> childNodes;
		public List<ChildFolderTreeNode> ChildNodes {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return childNodes;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set {
				childNodes = value;
			}
		}
		/// <summary>
		/// Set by CreateChildren to the parent's Depth plus one. Its difference from baseDepth
		/// decides how far loading recurses.
		/// </summary>
		private int depth;
		public int Depth {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return depth;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set {
				depth = value;
			}
		}
		/// <summary>
		/// The snapshot compared by RefreshNode against the directory's LastWriteTime.
		/// </summary>
		private FolderData folderData;
		public FolderData FolderData {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return folderData;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set {
				folderData = value;
			}
		}
		/// <summary>
		/// Synchronized accessors lock on this instance, the same monitor taken by the lock(this)
		/// blocks above.
		/// </summary>
		private EventHandler<TreeNodeEventArgs> nodeRemoved;
		public event EventHandler<TreeNodeEventArgs> NodeRemoved {
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add {
				nodeRemoved += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove {
				nodeRemoved -= value;
			}
		}
		private EventHandler<TreeNodeEventArgs> contentChanged;
		public event EventHandler<TreeNodeEventArgs> ContentChanged {
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add {
				contentChanged += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove {
				contentChanged -= value;
			}
		}
		private EventHandler<TreeNodeEventArgs> startedLoadingChildren;
		public event EventHandler<TreeNodeEventArgs> StartedLoadingChildren {
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add {
				startedLoadingChildren += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove {
				startedLoadingChildren -= value;
			}
		}
		private EventHandler<TreeNodeEventArgs> childNodeMetaDetailsLoaded;
		public event EventHandler<TreeNodeEventArgs> ChildNodeMetaDetailsLoaded {
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add {
				childNodeMetaDetailsLoaded += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove {
				childNodeMetaDetailsLoaded -= value;
			}
		}
		private EventHandler<TreeNodeEventArgs> nodeLoadedClosestChildren;
		public event EventHandler<TreeNodeEventArgs> NodeLoadedClosestChildren {
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add {
				nodeLoadedClosestChildren += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove {
				nodeLoadedClosestChildren -= value;
			}
		}
		private EventHandler<TreeNodeEventArgs> nodeCompletedLoadingChildren;
		public event EventHandler<TreeNodeEventArgs> NodeCompletedLoadingChildren {
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add {
				nodeCompletedLoadingChildren += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove {
				nodeCompletedLoadingChildren -= value;
			}
		}
		private EventHandler<TreeNodeEventArgs> nodeSubFolderAdded;
		public event EventHandler<TreeNodeEventArgs> NodeSubFolderAdded {
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add {
				nodeSubFolderAdded += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove {
				nodeSubFolderAdded -= value;
			}
		}
		private EventHandler<FolderDataEventArgs> requestingChildNodeDetails;
		public event EventHandler<FolderDataEventArgs> RequestingChildNodeDetails {
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add {
				requestingChildNodeDetails += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove {
				requestingChildNodeDetails -= value;
			}
		}
		/// <summary>
		/// Raised on the node whose folder data could not be obtained, carrying the caught
		/// exception.
		/// </summary>
		private EventHandler<TreeNodeFailureEventArgs> nodeLoadingFailed;
		public event EventHandler<TreeNodeFailureEventArgs> NodeLoadingFailed {
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			add {
				nodeLoadingFailed += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			remove {
				nodeLoadingFailed -= value;
			}
		}
	}
}
