/*
 * Event handlers for a folder tree in the panel, each reading the current selection of axa,
 * casting every node to FolderTreeNode and acting on its LogicalNode.Path. Depending on the
 * handler, the path goes to the file system, to awu or ayn, to a dialog, or into the
 * PicturesFolders list held by MainApplication.Configuration. Several handlers act only when
 * exactly one node is selected and otherwise return without any message. Actions that create,
 * delete or unregister folders first ask through MsgBox and stop unless the expected answer comes
 * back.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using Dranefen;
using Dranefen.General;
using Dranefen.GlobalConfiguration;
using Dranefen.GUI;
using Dranefen.Global;
namespace Dranefen.Showroom
{
	public partial class ShowroomPanel : BaseApplicationPanel
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnAddFolders(System.Object sender, System.EventArgs e)
		{
			// OnAddFolders and OnAddFoldersAsTree both hand the whole selection to awu with the
			// panel-wide static IncludeEmptyFolders setting; they differ in the awu method called
			// and in the second argument, true here and false there.
			awu.AddFolders(axa.Selection, true, true, Dranefen.Showroom.ShowroomPanel.Configuration.IncludeEmptyFolders);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnAddFoldersAsTree(System.Object sender, System.EventArgs e)
		{
			awu.AddFolderAsTree(axa.Selection, false, true, Dranefen.Showroom.ShowroomPanel.Configuration.IncludeEmptyFolders);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnNewFolder(System.Object sender, System.EventArgs e)
		{
			// With ShowFoldersWithImagesOnly on, no folder is created: the dialog decides only
			// whether axc becomes checked (any answer but Cancel), and the method returns either
			// way.
			if (Dranefen.Global.MainApplication.Configuration.ShowFoldersWithImagesOnly)
			{
				if (Dranefen.GUI.MsgBox.Show(n.am(""), n.am(""), System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, (System.Windows.Forms.Control)this) != Dranefen.GUI.DialogResultType.Cancel)
				{
					this.axc.Checked = true;
				}
				return;
			}

			// The new folder is created under one parent, so anything other than a single selected
			// node does nothing.
			if (this.axa.Selection.Count != 1)
			{
				return;
			}

			Dranefen.GUI.FolderTreeNode folderNode = this.axa.Selection[0] as Dranefen.GUI.FolderTreeNode;
			System.IO.DirectoryInfo parent = new System.IO.DirectoryInfo(folderNode.LogicalNode.Path);

			if (Dranefen.GUI.MsgBox.Show(n.am("QQBkAGQAIABuAGUAdwAgAGYAbwBsAGQAZQByAD8A"), n.am("QQBkAGQA"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, this) != Dranefen.GUI.DialogResultType.Yes)
			{
				return;
			}

			try
			{
				System.String baseName = n.am("");
				System.String folderName = baseName;
				System.Int32 counter = 0;
				// Candidate names are probed until one is free: first baseName itself, then
				// baseName formatted with counter, which starts at 0 and rises by one per taken
				// name. For example, if baseName and the counter-0 name both exist, the third
				// probe uses counter 1 and that name is created.
				while (System.IO.Directory.Exists(System.IO.Path.Combine(parent.FullName, folderName)))
				{
					folderName = String.Format(n.am("ewAwAH0AIAAoAHsAMQB9ACkA"), baseName, counter);
					counter++;
				}
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(parent.FullName, folderName));
			}
			catch(Exception exc)
			{
				// Any exception from probing or creating is shown with its message appended and
				// goes no further.
				Dranefen.GUI.MsgBox.Show(global::n.am("VQBuAGEAYgBsAGUAIAB0AG8AIABhAGQAZAAgAGYAbwBsAGQAZQByADoADQAKAA0ACgA=") + exc.Message, n.am("RQByAHIAbwByAA=="), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, (System.Windows.Forms.Control)this);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnEditFolder(System.Object sender, System.EventArgs e)
		{
			this.EditSelectedFolder();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnShowProperties(System.Object sender, System.EventArgs e)
		{
			// Properties are shown for one folder only; multi-selection or no selection is
			// ignored.
			if (this.axa.Selection.Count != 1)
			{
				return;
			}
			Dranefen.GUI.FolderTreeNode folderNode = this.axa.Selection[0] as Dranefen.GUI.FolderTreeNode;
			DisplayFileProperties((folderNode.LogicalNode as Dranefen.GUI.BaseFolderTreeNode).Path);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnDeleteFolders(System.Object sender, System.EventArgs e)
		{
			// The confirmation text places the selection count between two strings; any answer but
			// Yes cancels the whole deletion.
			if (MsgBox.Show(global::n.am("RABlAGwAZQB0AGUAIAA=") + this.axa.Selection.Count + global::n.am("IABmAG8AbABkAGUAcgAoAHMAKQAgAGEAbgBkACAAaQB0AHMAIABjAG8AbgB0AGUAbgB0AD8A"), n.am(""), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, (System.Windows.Forms.Control)this) != Dranefen.GUI.DialogResultType.Yes)
			{
				return;
			}

			// The full selection is walked before any directory is deleted; root nodes are
			// reported through ShowRootFolderMessage and kept out of the list rather than deleted.
			System.Collections.Generic.List<System.String> paths = new System.Collections.Generic.List<System.String>();
			foreach (Dranefen.GUI.GraphicTreeNode current in this.axa.Selection)
			{
				Dranefen.GUI.FolderTreeNode folderNode = current as Dranefen.GUI.FolderTreeNode;
				if (folderNode.LogicalNode is Dranefen.GUI.RootFolderTreeNode)
				{
					this.ShowRootFolderMessage(folderNode);
				}
				else
				{
					paths.Add(folderNode.LogicalNode.Path);
				}
			}

			foreach (System.String path in paths)
			{
				// Paths that no longer exist on disk are skipped silently.
				if (System.IO.Directory.Exists(path))
				{
					// Each failure gets its own error box, and the loop carries on with the
					// remaining paths.
					try
					{
						ayn(path, true);
					}
					catch (Exception exc)
					{
						Dranefen.GUI.MsgBox.Show(String.Concat(global::n.am("VQBuAGEAYgBsAGUAIAB0AG8AIABkAGUAbABlAHQAZQAgAGYAbwBsAGQAZQByADoADQAKAA0ACgA="), exc.Message), n.am("RQByAHIAbwByAA=="), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, (System.Windows.Forms.Control)this);
					}
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnOpenFolders(System.Object sender, System.EventArgs e)
		{
			// The array has one slot per selected node and is filled in selection order before
			// being passed with awu.SupportedExtensions to ayn.
			System.String[] paths = new string[this.axa.Selection.Count];
			System.Int32 index = 0;
			foreach (Dranefen.GUI.GraphicTreeNode current in this.axa.Selection)
			{
				paths[index++] = (current as Dranefen.GUI.FolderTreeNode).LogicalNode.Path;
			}
			ayn(paths, awu.SupportedExtensions, true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnRemoveFolders(System.Object sender, System.EventArgs e)
		{
			foreach (Dranefen.GUI.GraphicTreeNode current in this.axa.Selection)
			{
				Dranefen.GUI.FolderTreeNode folderNode = current as Dranefen.GUI.FolderTreeNode;
				// Unlike OnDeleteFolders, this asks no confirmation and does not treat root nodes
				// separately.
				Dranefen.Global.Utils.RemoveFolder(folderNode);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnExpandSelected(System.Object sender, System.EventArgs e)
		{
			foreach (Dranefen.GUI.GraphicTreeNode current in this.axa.Selection)
			{
				current.ExpandAll();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnCollapseSelected(System.Object sender, System.EventArgs e)
		{
			foreach (Dranefen.GUI.GraphicTreeNode current in this.axa.Selection)
			{
				current.Collapse(false);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnRemovePicturesFolder(System.Object sender, System.EventArgs e)
		{
			// Only the first selected node is used here; the selection count is not checked.
			Dranefen.GUI.FolderTreeNode folderNode = (this.axa.Selection[0] as Dranefen.GUI.FolderTreeNode);
			// Only an explicit No cancels; any other dialog result continues.
			if (Dranefen.GUI.MsgBox.Show(String.Format(n.am("UgBlAG0AbwB2AGUAIAAiAHsAMAB9ACIAPwA="), Dranefen.Global.Utils.FolderDisplayPath(folderNode.LogicalNode)), n.am("UgBlAG0AbwB2AGUA"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, this) == Dranefen.GUI.DialogResultType.No)
			{
				return;
			}

			// A path not registered in PicturesFolders ends the method without any message.
			if (!Dranefen.Global.MainApplication.Configuration.PicturesFolders.Contains((folderNode.LogicalNode as Dranefen.GUI.BaseFolderTreeNode).Path))
			{
				return;
			}

			// The list is read, edited and assigned back to the property, then SaveConfiguration
			// writes the configuration out.
			System.Collections.Generic.List<System.String> folders = Dranefen.Global.MainApplication.Configuration.PicturesFolders;
			folders.Remove(folderNode.LogicalNode.Path);
			Dranefen.Global.MainApplication.Configuration.PicturesFolders = folders;
			Dranefen.Global.MainApplication.SaveConfiguration();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnAddPicturesFolder(System.Object sender, System.EventArgs e)
		{
			System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				System.String path = dialog.SelectedPath;
				AddPicturesFolder(path);
			}
			// The dialog is disposed whether or not the user confirmed.
			dialog.Dispose();
			dialog = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddPicturesFolder(System.String path)
		{
			// List.Contains compares strings exactly and case-sensitively, so "C:\Pics" and
			// "c:\pics" count as different entries and both can be added.
			if (Dranefen.Global.MainApplication.Configuration.PicturesFolders.Contains(path))
			{
				Dranefen.GUI.MsgBox.Show(n.am(""), n.am(""), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, (System.Windows.Forms.Control)this);
				return;
			}

			// As in OnRemovePicturesFolder, the list is read, changed and assigned back through
			// the property; this method does not call SaveConfiguration.
			System.Collections.Generic.List<System.String> folders = Dranefen.Global.MainApplication.Configuration.PicturesFolders;
			folders.Add(path);
			Dranefen.Global.MainApplication.Configuration.PicturesFolders
					= folders;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnCollapseAll(System.Object sender, System.EventArgs e)
		{
			this.axa.CollapseAll();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnReloadTree(System.Object sender, System.EventArgs e)
		{
			this.axa.Ksmh38Qqcm();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void EditSelectedFolder()
		{
			// Editing needs exactly one selected node, and root nodes are refused silently, unlike
			// OnDeleteFolders, which explains the refusal.
			if (this.axa.Selection.Count != 1)
			{
				return;
			}

			Dranefen.GUI.FolderTreeNode folderNode = (this.axa.Selection[0] as Dranefen.GUI.FolderTreeNode);
			if (folderNode.LogicalNode is Dranefen.GUI.RootFolderTreeNode)
			{
				return;
			}

			// The dialog gets the node itself, opens at the current mouse position in screen
			// coordinates, runs modally with this panel as owner, and is disposed once it closes.
			CLlmrnVFKxhfrIQ3l5l.v1VqfuVU6rXWupM4Iqc dialog = new CLlmrnVFKxhfrIQ3l5l.v1VqfuVU6rXWupM4Iqc(folderNode);
			dialog.Location = System.Windows.Forms.Control.MousePosition;
			dialog.ShowDialog((System.Windows.Forms.IWin32Window)this);
			dialog.Dispose();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowRootFolderMessage(Dranefen.GUI.FolderTreeNode folderNode)
		{
			// The caption is built from the node's FolderData passed through ayo and then
			// fp9qgjaFIO.
			Dranefen.GUI.MsgBox.Show(String.Format(global::n.am("UgBvAG8AdAAgAGYAbwBsAGQAZQByACAAbgBvAGQAZQBzACAAYwBhAG4AbgBvAHQAIABiAGUAIABtAG8AZABpAGYAaQBlAGQALgA=")), String.Format(global::n.am(""), fp9qgjaFIO(ayo(folderNode.LogicalNode.FolderData))), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, (System.Windows.Forms.Control)this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnCreateFoldersAsTreeViewChanged(System.Object sender, System.EventArgs e)
		{
			// The checkbox state is copied into the static panel configuration on each change, so
			// it stays equal to axi.Checked.
			Dranefen.Showroom.ShowroomPanel.Configuration.CreateFoldersAsTreeView = this.axi.Checked;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnMailImages(System.Object sender, System.EventArgs e)
		{
			// Mailing uses a single folder; other selection counts do nothing.
			if (this.axa.Selection.Count != 1)
			{
				return;
			}

			Dranefen.GUI.FolderTreeNode folderNode = (this.axa.Selection[0] as Dranefen.GUI.FolderTreeNode);
			System.String path = folderNode.LogicalNode.Path;
			// Only files directly in the folder that match awu.SupportedExtensions are collected;
			// subfolders are not searched.
			System.String[] files = Dranefen.General.Files.ListFilesRawToArray(path, awu.SupportedExtensions, System.IO.SearchOption.TopDirectoryOnly);
			Dranefen.Global.Mail.ImageMailer.SendImages(files, (System.Windows.Forms.Control)this);
		}
	}
}
