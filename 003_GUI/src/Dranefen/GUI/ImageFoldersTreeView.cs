/*
 * Tree-node behaviour for a folder view: filling a node's children from the file system, drawing
 * its connector lines, selection, keyboard-style next and previous navigation, mouse handling and
 * layout. Children live in the rvt06iomsc list, and each child keeps a back-reference in uw, set
 * through CreateTag when AddFolder or InsertFolder adds it. Use must run from the root to place
 * every visible node before drawing or hit-testing, because the mouse tests read Location. GetNext
 * and GetPrevious walk the same expanded order that Use lays out.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Collections.Generic;

namespace Dranefen.GUI
{
	public sealed partial class ImageFoldersTreeView : Control
	{
		public partial class ImagesFolderNode: IDisposable
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private void EnsureBuildChildren(DirectoryInfo parentInfo, ImagesFolderNode node)
			{
				// Returns at once for a node that is no longer in its parent's list. jsn0PAY0Ya
				// makes the build run only once per node, and HvV0Js4cJF is true only while the
				// build runs.
				if(node.Parent.SubFolders.IndexOf(node)==-1)
					return ;
				if(jsn0PAY0Ya)
					return ;
				HvV0Js4cJF = true;
				// A failure such as a directory that cannot be read ends the loop. The catch
				// swallows it, so the node is still marked built with whatever children were added
				// before the failure.
				try {
					DirectoryInfo[] subDirectories = parentInfo.GetDirectories();
					for (int i = 0; i < subDirectories.Length; i++)
					{
						DirectoryInfo subFolderInfo = subDirectories[i];
						ImagesFolderNode folder = new ImagesFolderNode(Host, node);
						// In deferred mode each subfolder is added without being scanned.
						// Otherwise it is cached first and only added directly when its cache
						// records at least one image.
						if(Host.IndexGettingMode == IndexGettingMode.Deffered)
						{
							InsertFolder(node, folder);
							folder.Info = subFolderInfo;
						}
						else
						{	
							SaveFolderToCache(folder, subFolderInfo);
							if(folder.X860876w99.imagesCount > 0)
								InsertFolder(node, folder);
							else
								FillFolderNode(folder, subFolderInfo, node);
						}
					}
				}
				catch(Exception)
				{
				}
				HvV0Js4cJF = false;
				jsn0PAY0Ya = true;
				Host.EnsurePointerPoints();
				Host.Invalidate();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private void DrawGuides(PaintEventArgs e, ImagesFolderNode node, int y, Size glyphSize, Point glyphLocation)
			{
				// Walks up through the ancestors, stopping below the root. For each level whose
				// node is not the last child of its parent, it draws a vertical line at the
				// parent's X plus the glyph offset, so a line continues past siblings that follow.
				if(node.Parent == null)
					return ;
				if(node.Parent.IsRoot)
					return ;
				if(node.Parent.IndexOfFolder(node) != (node.Parent.SubFolders).Count - 1)
					e.Graphics.DrawLine(
						Host.StylePreferences.GuidesPen, 
						new Point(node.Parent.Location.X + glyphLocation.X, y + Host.GuidesHeight), 
						new Point(node.Parent.Location.X + glyphLocation.X, y + Host.VerticalOffset + glyphSize.Height));
				
				DrawGuides(e, node.Parent, y, glyphSize, glyphLocation);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void Select()
			{
				Select(false);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void Select(bool includeSubfolders)
			{
				// Each Select call invalidates the host, so selecting a subtree repaints once per
				// node.
				selectedFolders.Add(this);
				if(includeSubfolders)
					SelectSubfolders(this, true, includeSubfolders);
				Host.Invalidate();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void Deselect()
			{
				Deselect(false);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void Deselect(bool includeSubfolders)
			{
				selectedFolders.Remove(this);
				if(includeSubfolders)
					SelectSubfolders(this, false, includeSubfolders);
				Host.Invalidate();
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ImagesFolderNode GetNextSibling()
			{
				if(!IsRoot)
				{
					int pos = Index;
					if(pos + 1 < Parent.SubFolders.Count)
						return Parent.SubFolders[pos+1];
				}
				return null;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ImagesFolderNode GetNext()
			{
				return GetNext(this);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private ImagesFolderNode GetNext(ImagesFolderNode selectedObject)
			{
				// Gives a pre-order walk over the shown nodes. For example, if A has children A1
				// and A2, GetNext on A returns A1. On A2 it finds no sibling, so it asks A with A2
				// as the start node, which skips A's children and returns A's next sibling.
				if(this == selectedObject && IsHavingChildren && !uii0vDIJrA)
					return SubFolders[0];
				ImagesFolderNode result = GetNextSibling();
				if(result != null)
					return result;
				if(Parent == null)
					return null;
				return Parent.GetNext(this);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ImagesFolderNode GetPreviousSibling()
			{
				if(!IsRoot)
				{
					int pos = Index;
					if(pos - 1 > -1)
						return Parent.SubFolders[pos-1];
				}
				return null;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ImagesFolderNode GetPrevious()
			{
				return GetPrevious(this);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private ImagesFolderNode GetPrevious(ImagesFolderNode selectedObject)
			{
				if(IsRoot) return null;
				if(this == selectedObject)
				{
					// With no previous sibling, the result is the node held in uw, unless that
					// node is the root, in which case the result is null.
					ImagesFolderNode prevSibling = GetPreviousSibling();
					if(prevSibling == null)
						return uw.IsRoot ? null : uw;
					// Descends into the previous sibling: any node that has children and is not
					// flagged by uii0vDIJrA recurses into its last child. The result is the
					// deepest last shown descendant, or the sibling itself.
					return prevSibling.GetPrevious(selectedObject);
				}
				if(IsHavingChildren && !uii0vDIJrA)
					return rvt06iomsc[rvt06iomsc.Count-1].GetPrevious(selectedObject);
				return this;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private void SelectSubfolders(ImagesFolderNode folderNode, bool select, bool includeSubfolders)
			{
				// Select and Deselect are called here without subfolders; the recursion through
				// this method is what covers deeper levels.
				foreach(ImagesFolderNode subNode in folderNode.SubFolders)
				{
					if(select)
						subNode.Select();
					else
						subNode.Deselect();
					if(includeSubfolders)
						SelectSubfolders(subNode, select, includeSubfolders);
				}
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool ProcessMouseDown(MouseEventArgs e)
			{
				// The hit band is exclusive at both ends and adjusted for horizontal scrolling.
				// With Location.X at 40, GuidesWidth at 16 and no offset, only X from 41 to 55
				// toggles the node. A true result means the click was handled.
				if(e.X + Host.HorizontallOffset > Location.X && e.X + Host.HorizontallOffset < Location.X + Host.StylePreferences.GuidesWidth)
				{
					Collapsed = !Collapsed;
					return true;
				}
				return false;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void ProcessMouseMove(MouseEventArgs e)
			{
				if(e.X + Host.HorizontallOffset > Location.X && e.X + Host.HorizontallOffset < Location.X + Host.StylePreferences.GuidesWidth)
					O9G0NjU6He = true;
				else
					O9G0NjU6He = false;
				// Repaints on every move, even when the flag does not change.
				Host.Invalidate();
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void ProcessMouseDoubleClick(MouseEventArgs e)
			{
				if(e.Button==MouseButtons.Left)
				{
					Collapsed = !Collapsed;
				}
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void Use(ref Point point)
			{
				if(IsRoot==false)
				{
					// Stores the point before advancing it, so a node sits at the parent's indent
					// and its children sit one LevelIndent deeper. With LevelIndent 20 and
					// GuidesHeight 18, child A goes to (0,0), its shown child A1 to (20,18), and
					// A's next sibling to (0,36).
					jVq0Zuq9LL = point;
					point.Y += Host.StylePreferences.GuidesHeight;
					point.X += Host.LevelIndent;
					ux = true;
				}
				// Children of a collapsed or unbuilt node get no new position and take up no
				// vertical space.
				if(IsRoot || (!Collapsed && IsSubFoldersBuilded))
				{
					foreach(ImagesFolderNode subFolder in rvt06iomsc)
					{
						subFolder.Use(ref point);
					}
				}
				if(IsRoot)
				{
					Host.Invalidate();
					return ;
				}
				// Undoes this node's indent, so later siblings return to this node's X. The root
				// never indented, so it returns before this step.
				point.X -= Host.LevelIndent;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void CreateTag(ImagesFolderNode b)
			{
				uw = b;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void AddFolder(ImagesFolderNode imagesFolderNode)
			{
				// Duplicates are matched by full path, not by reference. A node whose Info is null
				// never counts as contained, so it is always added.
				if (!this.Contains(imagesFolderNode))
				{
					imagesFolderNode.CreateTag(this);
					this.rvt06iomsc.Add(imagesFolderNode);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void InsertFolder(int index, ImagesFolderNode imagesFolderNode)
			{
				if (!this.Contains(imagesFolderNode))
				{
					imagesFolderNode.CreateTag(this);
					// The index must lie between 0 and the list's count, or List.Insert throws.
					this.rvt06iomsc.Insert(index, imagesFolderNode);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public bool Contains(ImagesFolderNode imagesFolderNode)
			{
				bool result = false;
				if (imagesFolderNode.Info == null)
					return result;
				for (int i=0; i < this.SubFolders.Count; i++)
				{
					ImagesFolderNode imageFolderNode1 = this.SubFolders[i];
					// The loop does not stop at the first match; the result is true if any child
					// has the same path.
					if (imageFolderNode1.Info.FullName == imagesFolderNode.Info.FullName)
						result = true;
				}
				return result;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void RemoveFolder(ImagesFolderNode imagesFolderNode)
			{
				// Removes by reference. Nothing happens if the node is not in the list.
				rvt06iomsc.Remove(imagesFolderNode);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public int IndexOfFolder(ImagesFolderNode imagesFolderNode)
			{
				return rvt06iomsc.IndexOf(imagesFolderNode);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ImagesFolderNode GetSubFolder(int index)
			{
				return rvt06iomsc[index];
			}
		}
	}
}
