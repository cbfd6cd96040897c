/*
 * Hosts a showroom view in a WinForms panel and keeps its boards in step with the folder settings
 * and the file system. The constructor subscribes to configuration changes and to a shared
 * file-system watcher event. Created and deleted paths from the watcher go into two idle update
 * lists, which the handlers set up in SetupIdleUpdates flush in batches; renames go straight to
 * the showroom. LoadPanelState must run before the showroom is usable, because it initializes,
 * restores and starts the showroom before checking folders. SavePanelState writes the session and
 * the option flag back to settings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using SlimDX.Direct3D9;

using Dranefen.General;
using Dranefen.Global;
using Dranefen.GUI;
using Dranefen.Showroom;
using Dranefen.Slideshow;
using Dranefen.Global.UsageStatistics;
using Imaging = Dranefen.General.Imaging;

using File = System.IO.File;

public sealed class ImageBrowserPanel : BaseApplicationPanel
{

	#region ** Private Members **

	private string[] supportedExtensions;
	/// <summary>
	/// Flipped by ToggleOption, read from a bool setting in LoadPanelState and written back in
	/// SavePanelState.
	/// </summary>
	private bool optionEnabled;
	/// <summary>
	/// Set around CheckFolders so that a change notification raised again while the check runs is
	/// ignored.
	/// </summary>
	private bool isUpdatingFolders;
	/// <summary>
	/// Parent directories of created or deleted files, refocused in the showroom when the batch is
	/// flushed.
	/// </summary>
	private OnIdleUpdateList<string> changedFolders = new OnIdleUpdateList<string>();
	/// <summary>
	/// Full paths of deleted entries that have no extension; they are treated as folders and
	/// removed from the showroom when flushed.
	/// </summary>
	private OnIdleUpdateList<string> deletedFolders = new OnIdleUpdateList<string>();
	/// <summary>
	/// Static, so setting it makes the watcher handler of every panel instance drop events instead
	/// of queuing them.
	/// </summary>
	internal static bool isWatcherSuspended;
	#endregion

	#region ** Constructors **

	/// <summary>
	/// Init
	/// </summary>
	/// <param name="host">Host</param>
	public ImageBrowserPanel(IApplicationHost host)
		 : base(host)
	{
		this.InitializeComponent();

		supportedExtensions = Imaging.Extensions.GetSupportedImageFilesExtensions(StringDecryptor.DecryptString(-949648652), string.Empty);
		MainApplication.Configuration.ParameterChanged += this.OnSettingsParameterChanged;

		// A created path is queued only if it is an existing file, so a new directory is not
		// queued. A deleted path can no longer be checked on disk, so its extension decides:
		// "a.jpg" queues its parent folder, while "Photos" is queued as a removed folder.
		FileSystemWatchers.FileSystemContentChanged += delegate(object sender, ContentChangedEventArgs e)
		{
			if (isWatcherSuspended) return;
			switch (e.EventArgs.ChangeType)
			{
				case (WatcherChangeTypes.Created):
					if (File.Exists(e.EventArgs.FullPath))
					{
						FileInfo info = new FileInfo(e.EventArgs.FullPath);
						changedFolders.Add(info.Directory.FullName);
					}
					break;

				case (WatcherChangeTypes.Deleted):
					FileInfo info2 = new FileInfo(e.EventArgs.FullPath);
					if (!String.IsNullOrEmpty(info2.Extension))
						changedFolders.Add(info2.Directory.FullName);
					else
						deletedFolders.Add(info2.FullName);

					break;

				case (WatcherChangeTypes.Renamed):
					RenamedEventArgs renamed = (RenamedEventArgs)e.EventArgs;
					// Renames are applied at once rather than batched, from the old path to the
					// new one.
					showroomView.Showroom.RenameFolder(renamed.OldFullPath, renamed.FullPath); break;
			}
		};

		this.SetupIdleUpdates();

		if (Host != null)
			Host.ActivePanelChanged += delegate(object sender, ApplicationPanelEventArgs e)
			{
				// Open menus are closed whenever the host switches panels.
				showroomView.CloseMenus();
			};

		folderSettings.ParameterChanged
			+= this.OnSettingsParameterChanged;
	}

	#endregion

	#region ** Public Members **

	/// <summary>
	/// Shared by all instances; each constructor adds the same handler here and to the main
	/// configuration, so a change raised on either source runs the same checks.
	/// </summary>
	public static ViewerConfiguration folderSettings = ViewerConfiguration.Settings;

	private void OnSettingsParameterChanged(object sender, ParameterChangedEventArgs e)
	{
		// Two named parameters trigger a check of the configured directories. A third triggers
		// ReloadFolders, but only when the pending folder array is non-empty.
		if (e.Name == StringDecryptor.DecryptString(-949650882) || e.Name == StringDecryptor.DecryptString(-949650824))
		{
			if (!isUpdatingFolders) // to prevent singnalling twice
			{
				isUpdatingFolders = true;
				this.CheckFolders(folderSettings.GetExistingDirectories());
				isUpdatingFolders = false;
			}
		}
		else if (e.Name == StringDecryptor.DecryptString(-949653135) && folderSettings.GetStringArraySetting26() != null && folderSettings.GetStringArraySetting26().Length > 0)
		{
			this.ReloadFolders();
		}
	}

	public void ReloadFolders()
	{
		// The lock serializes reloads. The pending array is emptied afterwards so the same folders
		// are not loaded twice; if that raises a parameter change, the length check above stops a
		// second reload.
		lock (this)
		{
			this.GetShowroom().ClearAllBoards();
			if (folderSettings.GetStringArraySetting26() != null)
			{
				string[] folders = folderSettings.GetStringArraySetting26();
				for (int i = 0; i < folders.Length; i++)
				{
					string fp = folders[i];
					this.GetShowroom().LoadFolder(fp, true);
				}
			}
			folderSettings.SetStringArraySetting26(new string[0]);
		}
	}

	private ShowroomControl GetShowroom()
	{
		return showroomView.Showroom;
	}

	/// <summary>
	/// Loads the panel state
	/// </summary>
	public override void LoadPanelState()
	{
		try
		{
			// Order matters: initialize, restore the session, then start. On a Direct3D failure
			// the showroom is disposed, a warning with the exception message is shown, usage is
			// reported and the exception is rethrown, so base.LoadPanelState is skipped.
			showroomView.Showroom.Initialize();
			showroomView.RestoreSession();
			showroomView.Showroom.Start();
			optionEnabled = folderSettings.GetBoolSetting41();
			CheckFolders(folderSettings.GetExistingDirectories());
		}
		catch (Direct3D9Exception ex)
		{
			GetShowroom().Dispose();
			string s = StringDecryptor.DecryptString(-949705111);
			s += StringDecryptor.DecryptString(-949705180);
			s += StringDecryptor.DecryptString(-949705209);
			s += StringDecryptor.DecryptString(-949705024);
			s += StringDecryptor.DecryptString(-949705026);
			s = s + StringDecryptor.DecryptString(-949704869) + ex.Message + StringDecryptor.DecryptString(-949704912);
			MsgBox.Show(s, StringDecryptor.DecryptString(-949704902), MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
			UsageStatisticsManager.AddUsageInformation(0, 0, 5, new UsageParameter[] { new UsageParameter(StringDecryptor.DecryptString(-949704955), ex.Message) });
			UsageStatisticsManager.SendUsageInformation(true);
			throw;
		}
		base.LoadPanelState();
	}

	public void AddFolder(string fp)
	{
		// Already-listed paths return at once. List.Contains compares exact strings, so "C:\Pics"
		// and "C:\Pics\" count as different folders.
		List<string> folders = folderSettings.GetExistingDirectories();
		if (!folders.Contains(fp)) folders.Add(fp);
		else return;

		this.CheckFolders(folderSettings.GetExistingDirectories());
	}

	public void RemoveFolder(string fp)
	{
		List<string> folders = folderSettings.GetExistingDirectories();
		if (folders.Contains(fp)) folders.Remove(fp);
		else return;

		this.CheckFolders(folderSettings.GetExistingDirectories());

	}

	public void RemoveMissingBoards()
	{
		// Folder boards keep their directory path in Subtitle. After a removal, i is decremented
		// so the board that shifts into slot i is not skipped.
		for (int i = 0; i < GetShowroom().Boards.Count; i++)
		{
			Board board = GetShowroom().Boards[i];
			if (GetShowroom().IsFolderBoard(board))
			{
				if (!Directory.Exists(board.Subtitle))
				{
					GetShowroom().Boards.Remove(board);
					i--;
				}
			}
		}
	}
	/// <summary>
	/// Only reports problems: one message box per missing directory. Missing entries are not
	/// removed from settings.
	/// </summary>
	private void CheckFolders(List<string> folders)
	{
		foreach (string item in folders)
		{
			if (!Directory.Exists(item))
			{
				string text = string.Format(StringDecryptor.DecryptString(-949704715), item);

				MsgBox.Show(text, StringDecryptor.DecryptString(-949666950), MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
			}
		}
	}

	/// <summary>
	/// Saves the panel state.
	/// </summary>
	public override void SavePanelState()
	{
		// Skips saving the session when the showroom was disposed, for example after a Direct3D
		// failure in LoadPanelState.
		if (!this.GetShowroom().IsDisposed())
			showroomView.SaveSession();

		folderSettings.SetBoolSetting41(optionEnabled);
		base.SavePanelState();
	}

	public void ApplyFolderItems(string fp, List<string> files)
	{
		showroomView.ShowFolderImages(fp, files);
	}

	public void OpenImages(string[] fileList, string title)
	{
		// Takes the engine type from settings and always turns thumbnails on.
		OpenImagesWithEngine(fileList, title, folderSettings.GetEngineTypeSetting50(), true);
	}

	public void OpenImagesWithEngine(string[] fileList, string title, EngineType slideshowType, bool useThumbnails)
	{
		showroomView.ShowSlideshow(fileList, title,
			 slideshowType, useThumbnails);
	}

	public static void ShowFileProperties(string path)
	{
		try
		{
			Files.DisplayFilePropertiesWindow(path);
		}
		catch (Exception e)
		{
			// Failures are shown in a message box instead of propagating.
			MsgBox.Show(StringDecryptor.DecryptString(-949704764) + e.Message, StringDecryptor.DecryptString(-949666950), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	#endregion

	#region Events

	public override void OnKeyDownPreview(KeyEventArgs e)
	{
		// The showroom sees the key before the base panel.
		showroomView.OnKeyDownPreview(e);
		base.OnKeyDownPreview(e);
	}

	public override void OnKeyUpPreview(KeyEventArgs e)
	{
		showroomView.OnKeyUpPreview(e);
		base.OnKeyUpPreview(e);
	}

	#endregion

	public override void AbortAllOperations()
	{
		base.AbortAllOperations();
		showroomView.StopLoading();
	}
	#region Idle management

	private void ToggleOption(object send, EventArgs e)
	{
		optionEnabled = !optionEnabled;
	}

	private void SetupIdleUpdates()
	{
		deletedFolders.Interval = 500;
		changedFolders.Interval = 500;
		// Errors while focusing one path are swallowed, so the remaining paths in the batch are
		// still processed.
		this.changedFolders.Update += delegate
		{
			foreach (string path in changedFolders)
			{
				try
				{
					showroomView.Showroom.FocusFolder(path);
				}
				catch {}
			}
		};

		this.deletedFolders.Update += delegate
		{
			foreach (string path in deletedFolders)
			{
				// Paths that are not currently open in the showroom are skipped.
				if (!showroomView.Showroom.IsFolderOpened(path)) continue;
				showroomView.Showroom.RemoveFolderByPath(path);
			}
		};
	}

	#endregion Idle management

	#region Help
	private void ShowStartPageHelp(object sender, HelpEventArgs hlpevent)
	{
		MainApplication.ShowHelp(this, ApplicationHelpTopics.StartPage);
	}

	private void ShowExportHelp(object sender, HelpEventArgs hlpevent)
	{
		MainApplication.ShowHelp(this, ApplicationHelpTopics.Export);
	}

	private void ShowInstaboardHelp(object sender, HelpEventArgs hlpevent)
	{
		MainApplication.ShowHelp(this, ApplicationHelpTopics.Instaboard);
	}

	private void ShowDashboardHelp(object sender, HelpEventArgs hlpevent)
	{
		MainApplication.ShowHelp(this, ApplicationHelpTopics.Dashbaord);
	}

	#endregion

	#region

	public void RebuildBoards()
	{
		GetShowroom().Boards.Clear();
		List<string> scanFolders = folderSettings.GetExistingDirectories();
		// Opens at most 10 folders across all scan folders. Each call gets the remaining budget,
		// and its count is subtracted: 4 folders from the first leaves 6, and 6 from the second
		// stops the loop.
		for (int remaining = 10, nf = 0; nf < scanFolders.Count && remaining > 0; remaining -= this.AddImageFolders(scanFolders[nf], remaining), nf++)
		{	}
	}

	private int AddImageFolders(string directory, int max)
	{
		int folderCount = 0;
		// Searches recursively but returns only subdirectories, so image files lying directly in
		// the given directory do not open a board.
		string[] allDirectories = Directory.GetDirectories(directory, StringDecryptor.DecryptString(-949659161), SearchOption.AllDirectories);
		foreach (string subDirectory in allDirectories)
		{
			List<string> fileList = Files.ListFilesRaw(subDirectory, Imaging.Extensions.GetSupportedImageFilesExtensions(), SearchOption.TopDirectoryOnly);
			if (fileList.Count > 0)
			{
				GetShowroom().OpenFolder(subDirectory);
				folderCount++;
			}
			// Checked after each subdirectory, so for a max of 1 or more the count never exceeds
			// max.
			if (folderCount >= max) return folderCount;
		}
		return folderCount;
	}
	#endregion
	#region *** Private Members ***

	private IContainer components;
	private ShowroomView showroomView;
	private Dranefen.GUI.Components.ToolTip toolTip;
	#endregion

	#region Component Designer generated code
	protected override void Dispose(bool disposing)
	{
		// Disposes the designer component container before the base cleanup.
		if (disposing && components != null) components.Dispose();

		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the showroom view docked to fill the panel and links it back through SetBrowserPanel.
	/// Help requested on the view opens the dashboard topic, while help on the panel itself opens
	/// the settings topic.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
		toolTip = new Dranefen.GUI.Components.ToolTip();
		showroomView = new ShowroomView();
		SuspendLayout();

		showroomView.SetBrowserPanel(this);
		showroomView.Dock = System.Windows.Forms.DockStyle.Fill;
		showroomView.Location = new System.Drawing.Point(0, 0);
		showroomView.Name = StringDecryptor.DecryptString(-949658863);
		showroomView.Size = new System.Drawing.Size(819, 494);
		showroomView.TabIndex = 0;
		toolTip.SetToolTip(showroomView, "");
		showroomView.HelpRequested += new HelpEventHandler(this.ShowDashboardHelp);
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(showroomView);
		Name = StringDecryptor.DecryptString(-949704816);
		Size = new System.Drawing.Size(819, 494);
		toolTip.SetToolTip(this, "");
		this.HelpRequested += delegate(object sender, HelpEventArgs hlpevent)
		{
			MainApplication.ShowHelp(this,
				ApplicationHelpTopics.SettingsPanel);
		};
		ResumeLayout(false);

	}
	#endregion
}
