/*
 * Searches folder trees on a background thread for folders holding more image files than a
 * threshold, and shows progress meanwhile. OnLoad starts one thread that runs ScanTree on each
 * base path, with CountImageFiles filling each DirectoryNode. Qualifying nodes go into
 * foundFolders, ordered by DirectorySizeComparer. The worker reaches the UI only through Invoke or
 * BeginInvoke, and GetResultPaths later returns at most maxFolders paths from the front of that
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.General.Imaging;
using Dranefen.General.Imaging.Utilities;
using Dranefen.GlobalConfiguration.Core;
using Dranefen.GUI;

public sealed partial class FolderScanDialog : SkinnedForm
{
	/// <summary>
	/// Built lazily from Files.SystemFolders by GetExcludedFolders. Only the keys are used, as full
	/// paths whose subfolders ScanTree does not search.
	/// </summary>
	private static Dictionary<string,bool> excludedFolders = null; 
	public sealed class DirectoryNode
	{
		/// <summary>
		/// Set by CountImageFiles, so a node counted once as a child is not counted again when it
		/// is popped from the stack.
		/// </summary>
		public bool isScanned=false;
		public string path;
		public int  fileCount = 0;
		public long totalSizeKb = 0L;
		public FolderScanDialog.DirectoryNode[] children=null;
		public FolderScanDialog.DirectoryNode parent=null;
		public DirectoryNode(string path)
		{
			this.path = path;
		}
		public DirectoryNode(FolderScanDialog.DirectoryNode parent,string path)
		{
			this.path = path;
			this.parent = parent;
		}
	}

	private int minFileCount=1;
	private string[] basePaths;
	private int maxFolders = 10;
	private SortedList<FolderScanDialog.DirectoryNode, string> foundFolders = new SortedList<DirectoryNode, string>(new FolderScanDialog.DirectorySizeComparer());
	private Thread scanThread;
	private bool resultsChanged=false;
	public FolderScanDialog(int minCount, string[] basePaths, int maxFolders)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		this.basePaths = basePaths;
		this.maxFolders = maxFolders;
		this.minFileCount = minCount;
	}

	private static string[] imageExtensions = Extensions.CommonFormatExtensions;

	static Dictionary<string, bool> GetExcludedFolders()
	{
		// находит все папки, которые не подходят
		if (excludedFolders == null)
		{
			excludedFolders = new Dictionary<string, bool>(13);
			foreach (string folder in Dranefen.General.Files.SystemFolders)
			{
				excludedFolders.Add(folder, false);
			}
		}
		return excludedFolders;
	}

	protected override void OnFormClosing(FormClosingEventArgs e)
	{
		// Cancel asks for confirmation, and any answer but Yes sets e.Cancel, so the dialog stays
		// open and the scan keeps running. FinishScan sets OK first, so a completed scan closes
		// without the prompt.
		if (this.DialogResult == DialogResult.Cancel)
		{
			string message = "fbapo";
			string title = " fbapp ";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			MessageBoxIcon icon = MessageBoxIcon.Exclamation;
			MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2;

			if (MsgBox.Show(message, title, buttons, icon, defaultButton,this)!=DialogResultType.Yes)
			{
				// отменяем выход
				e.Cancel = true;
			}
			else
				this.StopScanThread();
		}
		else
			this.StopScanThread();

		base.OnFormClosing(e);
	}

	private void StopScanThread()
	{
		if (this.scanThread != null)
		{
			this.scanThread.Abort();
			this.scanThread.Join(3000);
		}
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		this.StopScanThread();
		this.SetBusyCursor();
		// The base paths are scanned in sequence on this one thread, then FinishScan marshals back
		// to the UI thread to close the dialog.
		this.scanThread = new Thread(delegate()
			{
				foreach(string basePath in this.basePaths)
					this.ScanTree(basePath, this.minFileCount);
				this.FinishScan();
			}
			);

		this.scanThread.Start();
	}

	void SetBusyCursor()
	{
		if (this.InvokeRequired)
			Invoke(new RefreshCallback(this.SetBusyCursor));
		else
			this.ContainerPanel.Cursor = Cursors.AppStarting;
	}


	private void FinishScan()
	{
		if (this.InvokeRequired)
		{
			Invoke(new RefreshCallback(this.FinishScan));
			return;
		}
		this.ContainerPanel.Cursor = Cursors.Default;

		DialogResult = DialogResult.OK;
		this.Close();
	}

	private void ScanTree(string path,int minCount)
	{
		var pending = new Stack<FolderScanDialog.DirectoryNode>();
		var root = new FolderScanDialog.DirectoryNode(path);
		pending.Push(root);
		while (pending.Count>0)
		{
			FolderScanDialog.DirectoryNode current = pending.Pop();

			this.CountImageFiles(current);

			int now = Environment.TickCount;
			// Progress is pushed at most about every 250 ms of Environment.TickCount, so the UI
			// thread is not flooded with BeginInvoke calls.
			if (now > lastViewUpdatePeriod + 250)
			{
				lastViewUpdatePeriod = now;
				this.UpdateStatus(current.path);
			}
			// The comparison is strict: with minFileCount 1 a folder needs at least 2 images. A
			// qualifying folder is not descended into, so image folders nested beneath it are
			// never reported separately.
			if (current.fileCount > this.minFileCount)
			{
				foundFolders.Add(current, current.path);
				resultsChanged = true;
			}
			else
			{
				try
				{
					// This is checked only for folders that did not qualify, so an excluded folder
					// can still be reported itself; only its subfolders are skipped.
					if (GetExcludedFolders().ContainsKey(current.path))
						continue;

					string[] entries = Directory.GetDirectories(current.path);
					FolderScanDialog.DirectoryNode[] dirs;
					dirs = new FolderScanDialog.DirectoryNode[entries.Length];
					current.children = dirs;

					for (int article=0;article<entries.Length;article++)
					{
						dirs[article]= new FolderScanDialog.DirectoryNode(current, entries[article]);
					}

					// Children are counted right away. Those that qualify are recorded here, and
					// the rest are pushed for a deeper search.
					for (int article=0;article<entries.Length; article++)
					{
						this.CountImageFiles(dirs[article]);
						if (dirs[article]!=root)
						{
							if (dirs[article].fileCount>this.minFileCount)
							{
								foundFolders.Add(dirs[article],dirs[article].path);
								resultsChanged = true;
							}
							else
								pending.Push(dirs[article]);
						}
					}
				}
				catch {}
			}
		}
	}

	private int lastViewUpdatePeriod = Environment.TickCount;

	private void CountImageFiles(FolderScanDialog.DirectoryNode dir)
	{
		if (dir.isScanned)
			return;
		int num = 0;
		long size = 0L;

		foreach (string filter in FolderScanDialog.imageExtensions)
		{
			try
			{
				string[] files = Directory.GetFiles(dir.path, filter, SearchOption.TopDirectoryOnly);
				num += files.Length;
				// Sizes are summed only for the batch in which the running count passes
				// minFileCount and for the batches after it. Earlier extension batches add to the
				// count but not to the size.
				if (num>this.minFileCount)
				{
					foreach (string f in files)
					{
						var fi = new FileInfo(f);
						// This is integer division per file: three files of 1500 bytes add 1 each,
						// 3 in total, and files under 1000 bytes add nothing.
						size += fi.Length/1000L;
					}
				}
				files = null;
			}
			catch{}
		}
		dir.fileCount = num;
		dir.totalSizeKb = size;
		dir.isScanned = true;
	}

	private void UpdateStatus(string path)
	{
		if (this.InvokeRequired)
		{
			BeginInvoke(new StatusCallback(this.UpdateStatus), new object[] { path });
			return;
		}
		this.currentPathLabel.Text = path;
		this.foundCountLabel.Text = this.foundFolders.Count.ToString();
		if (this.foundFolders.Count > this.maxFolders)
		{
			this.warningLabel.Text = string.Format("Found too many folders. Showing only >> {0}", this.maxFolders);
			this.warningLabel.Visible = true;
		}

	}

	private List<string> resultPaths;
	public List<string> GetResultPaths()
	{
		// The list is rebuilt only when new folders were found since the last call. Otherwise the
		// same list instance is returned.
		if (this.resultPaths==null || resultsChanged)
		{
			this.resultPaths = new List<string>(this.maxFolders);
			for (int i=0;i<this.foundFolders.Values.Count && i<this.maxFolders;i++)
				this.resultPaths.Add(this.foundFolders.Values[i]);
			resultsChanged = false;
		}
		return this.resultPaths;
	}

	public sealed class DirectorySizeComparer : IComparer<FolderScanDialog.DirectoryNode>
	{
		public int Compare(FolderScanDialog.DirectoryNode x, FolderScanDialog.DirectoryNode y)
		{
			// The sort key is image count times total KB, so 10 files totalling 500 KB (5000) come
			// before 20 files totalling 100 KB (2000). Negating the comparison puts larger keys
			// first, and the ordinal path breaks ties.
			long xx = x.fileCount*x.totalSizeKb;
			long yy = y.fileCount*y.totalSizeKb;
			int result = -xx.CompareTo(yy);
			return result != 0 ? result : string.CompareOrdinal(x.path, y.path);
		}
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	private delegate void StatusCallback(string p0);
	private delegate void RefreshCallback();
}
