/*
 * Makes suggestions for folders that the showroom already has open stand out: they are drawn bold
 * when added and moved to the top when found. Both overrides ask the showroom whether the folder
 * is open, then look up controls by name with Controls.Find.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI.Controls;

internal sealed class HighlightingFolderSuggestResults : FolderSuggestResultsList
{
	private ShowroomControl showroom;
	private IContainer components;

	public HighlightingFolderSuggestResults(ShowroomControl showroom, FolderSuggestControl suggestControl)
		: base(suggestControl)
	{
		this.showroom = showroom;
		InitializeComponent();
	}

	// Shows folders that are already opened in bold
	protected override void OnFolderAdded(FolderSuggestResultControl result)
	{
		base.OnFolderAdded(result);
		bool highlight = false;
		string folder = result.Folder;
		if (!string.IsNullOrEmpty(folder))
		{
			if (showroom.IsFolderOpened(folder))
			{
				// Controls.Find matches control names, so the result turns bold only if some child
				// control is named exactly after the folder path.
				Control[] found = Controls.Find(folder, true);
				if (found.Length > 0)
				{
					highlight = true;
				}
			}
		}
		if (highlight)
		{
			Font linkFont = result.LinkFont;
			result.Font = new Font(linkFont, FontStyle.Bold);
		}
	}

	// Moves folders that are already opened to the top
	protected override void OnFolderFound(string folder)
	{
		base.OnFolderFound(folder);
		if (!string.IsNullOrEmpty(folder) && showroom.IsFolderOpened(folder))
		{
			Control[] found = Controls.Find(folder, true);
			if (found.Length > 0)
			{
				if (found[0].Parent != null)
				{
					// Index 0 puts the first matching control first in its parent's collection.
					found[0].Parent.Controls.SetChildIndex(found[0], 0);
				}
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
	}
}
