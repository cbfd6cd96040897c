/*
 * Wraps a folder's logical node as a drawable tree node and keeps cached small, medium and large
 * bitmaps for it. Handlers that may run off the UI thread marshal themselves through
 * TreeView.Invoke before touching the node collection. Loaded folder data fills the image caches,
 * restores the saved expanded state and redraws the node, while loadImages resets the load flags
 * and drops the images. Expand and Collapse write the expanded state back into the folder data,
 * and GetFilesList walks the currently loaded child nodes to gather file paths.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.General;

namespace Dranefen.GUI
{
	/// <summary>
	/// A node that represent a folder.
	/// </summary>
	public sealed partial class FolderTreeNode : GraphicTreeNode, IDisposable
	{
		#region Fields
		/// <summary>
		/// Source of the path, patterns and folder data that every handler, property and file
		/// listing here reads.
		/// </summary>
		private BaseFolderTreeNode logicalNode;
		internal bool _nodesLoaded, nodesLoading, childNodesChecked, childNodesNeeded, folderDataLoaded;
        internal Bitmap _smallImage, cachedMediumImage;
        internal Bitmap cachedLargeImage;
		#endregion

		#region Event handlers
		[MethodImpl( MethodImplOptions.NoInlining )]		
        private void OnNodesLoaded( object sender, TreeNodeEventArgs e ) {
            // Re-enters this same handler on the UI thread and returns, so Nodes is only cleared
            // on the thread that owns the control.
            if( TreeView.InvokeRequired )
            {
                TreeView.Invoke( new EventHandler<TreeNodeEventArgs>( OnNodesLoaded ), new object[] {sender, e} );
                return;
            }
            if( Nodes != null )
                Nodes.Clear();
        }		
        [MethodImpl( MethodImplOptions.NoInlining )]        
        private void OnLoadFolderData( object sender, FolderDataEventArgs e ) {
			FolderTreeView tree = TreeView as FolderTreeView;
			// Both the folder path and the file patterns are passed, so the data returned can vary
			// with the patterns as well as the folder.
			e.FolderData = tree.GetDranefenSyncRoot().GetFolderData( e.Node.Path, e.Node.Patterns );
		}		
        [MethodImpl( MethodImplOptions.NoInlining )]        
        private void OnLoadImages( object sender, TreeNodeEventArgs e ) {
			ExtendedFolderData data = e.Node.FolderData as ExtendedFolderData;
			// Each image is copied only when present, so a null image in the data keeps whatever
			// bitmap is already cached.
			if( data.SmallImage != null )
				_smallImage = (Bitmap)data.SmallImage;
			if( data.MediumImage != null )
				cachedMediumImage = data.MediumImage;
			if( data.LargeImage != null ) {
				cachedLargeImage = data.LargeImage;
			}
			// Restores the expanded state stored by Expand before the node is redrawn.
			if( data.IsExpanded )
				Expand();
			folderDataLoaded = true;
			UpdateNode( false );
		}
        [MethodImpl( MethodImplOptions.NoInlining )]        
        private void OnNodesLoading( object sender, TreeNodeEventArgs e )		{}		
        [MethodImpl( MethodImplOptions.NoInlining )]        
        private void OnChildNodesNeeded( object sender, TreeNodeEventArgs e ) {
            if( TreeView.InvokeRequired )
            {
                // Marshals to the UI thread as in OnNodesLoaded, so the new child is only added
                // there.
                TreeView.Invoke( new EventHandler<TreeNodeEventArgs>( OnChildNodesNeeded ), new object[] {sender, e} );
                return;
            }
            // Each logical child raised by the event gets its own wrapping node appended after the
            // existing ones.
            FolderTreeNode node = new FolderTreeNode( e.Node );
            Nodes.Add( node );
        }		
        [MethodImpl( MethodImplOptions.NoInlining )]        
        private void OnChildNodesChecked( object sender, TreeNodeEventArgs e ) {}		
        [MethodImpl( MethodImplOptions.NoInlining )]        
        private void OnParentDataUpdated( object sender, TreeNodeEventArgs e ) {
			// A node with no parent is left where it is.
			if( Parent != null )
				((GraphicTreeNode)Parent).Nodes.Remove( this );
		}
        [MethodImpl( MethodImplOptions.NoInlining )]        
        private void OnFolderDataChanged( object sender, TreeNodeEventArgs e ) {
			loadImages( false );
		}
		#endregion
		#region Functions
        [MethodImpl( MethodImplOptions.NoInlining )]
		private void loadImages( bool force ) {
			// With force true the logical node reloads its folder data before the caches are
			// cleared; with false only this node's state is reset.
			if( force )
				logicalNode.LoadFolderData();
			_nodesLoaded = false;
			nodesLoading = false;
			childNodesChecked = false;
			_smallImage = null;
			// References are set to null here without calling Dispose on the bitmaps.
			cachedLargeImage = cachedMediumImage = null;
			UpdateNode( false );
		}
        [MethodImpl( MethodImplOptions.NoInlining )]
		private void InvalidateTree() {
			if( TreeView != null )
				TreeView.Invalidate();
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets the BaseFolderTreeNode relative to this FolderTreeNode.
		/// </summary>
		public BaseFolderTreeNode LogicalNode {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { 
				return logicalNode; 
			}
		}
		#endregion
		#region Constructors
		static FolderTreeNode() {
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Forces a reload of the folder data for that node.
		/// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
		public void RefreshNode() {
			loadImages( true );
		}
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public override void Expand() {
			base.Expand();
            // Stores the expanded state only when the folder data is an ExtendedFolderData;
            // otherwise the state is not kept.
            ExtendedFolderData data = GetFolderData( this );
			if( data != null )
			    data.IsExpanded = true;
		}
		
		[MethodImpl( MethodImplOptions.NoInlining )]
		public override void Collapse( bool ignoreChildren ) {
			base.Collapse( ignoreChildren );
			ExtendedFolderData data = GetFolderData( this );
            if( data != null )
                data.IsExpanded = false;
        }
        [MethodImpl( MethodImplOptions.NoInlining )]
        private ExtendedFolderData GetFolderData( FolderTreeNode node ) {
            return node.LogicalNode.FolderData as ExtendedFolderData;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]		
        public void Dispose() {
			if( _smallImage != null )
				_smallImage.Dispose();
			// Each field is set to null after disposal, so a second Dispose call skips the bitmaps
			// already released.
			_smallImage = null;
			if( cachedMediumImage != null )
				cachedMediumImage.Dispose();
			cachedMediumImage = null;
			if( cachedLargeImage != null )
				cachedLargeImage.Dispose();
			cachedLargeImage = null;
		}
		#endregion

		/// <summary>
		/// Gets the files in the node (actually not the node, but its virtual counterpart).
		/// </summary>
		/// <param name="includeChildren">true to include children recursively, false not to.</param>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public List<string> GetFilesList( bool includeChildren ) {
			List<string> list;
			// Lists only the top folder of this node, filtered by its patterns; children are added
			// by the recursion below.
			list = Files.ListFilesRaw( LogicalNode.Path, LogicalNode.Patterns, SearchOption.TopDirectoryOnly );
			if( includeChildren ) {
				// Only child nodes already present in Nodes are visited, so with a folder holding
				// 2 matching files and one loaded child holding 3, the list has 5 entries.
				foreach( FolderTreeNode node in Nodes )
					list.AddRange( node.GetFilesList( true ) );
			}
			return list;
		}
		internal ExtendedFolderData fData {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { 
				// Yields null when the folder data is not an ExtendedFolderData.
				return logicalNode.FolderData as ExtendedFolderData; 
			}
		}
	}
}
