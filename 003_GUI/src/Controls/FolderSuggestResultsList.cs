/*
 * Shows a dropdown of folder suggestions under a FolderSuggestControl and updates it from that
 * control's search events. SearchStarted clears the list and shows a waiting state, each
 * FolderFound adds a result control, and SearchFinished sets the status text; SearchStopped hides
 * and empties the list. Started, found and finished handlers called off the UI thread are
 * re-posted with BeginInvoke before they touch controls. Clicking a result removes it and raises
 * FolderClicked; the close button does this for every remaining result. Height is recomputed after
 * each change so the list shows between MinItems and MaxItems rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.GUI.Components;
using Dranefen.GUI.Properties;
using Dranefen.IO;

using Timer = System.Threading.Timer;

namespace Dranefen.GUI.Controls
{
	/// <summary>
	/// This control is a dynamic folder suggester. Add a new folder to sugest or enter a partial foldername
	/// and it will automatically populate the list to see the best matches for your folder
	/// </summary>
	public class FolderSuggestResultsList : UserControl
	{
		public event EventHandler<FolderSuggestEventArgs> FolderClicked;

		/// <summary>
		/// True from OnSearchStarted until OnSearchFinished; closeBtn_Click reads it to decide
		/// whether to hide the whole list or only the close button.
		/// </summary>
		private bool mIsSearching = false;
		/// <summary>
		/// Created only when a debugger is attached; it refreshes label4 with cache statistics once
		/// per second.
		/// </summary>
		private Timer mTimer;
		private FolderSuggestControl mFolderSuggestControl;
		private System.ComponentModel.IContainer components;
		private ControlsList controlsList;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label noResultLbl;
		private System.Windows.Forms.Panel closeBtnPanel;
		private Dranefen.GUI.Components.ToolTip toolTip;
		private System.Windows.Forms.Panel statusPanel;
		private System.Windows.Forms.Panel separatorPanel;
		private IconButton closeBtn;
		private SimplePanel borderPanel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox picWaiting;
		/// <summary>
		/// Row-count bounds used by RecalculateFormSize; the list is sized for at least mMinItems
		/// and at most mMaxItems rows.
		/// </summary>
		private int mMaxItems = 10;
		private int mMinItems = 5;

		public FolderSuggestResultsList(FolderSuggestControl suggestControl)
		{
			InitializeComponent();

			Disposed += FolderSuggestResultsList_Disposed;

			// Store the reference to the search control to determin proper location for the list
			mFolderSuggestControl = suggestControl;
			mFolderSuggestControl.LocationChanged += new EventHandler(searchControl_LocationChanged);

			mFolderSuggestControl.SearchStarted += new EventHandler<FolderSearchStartedEventArgs>(folderSuggestControl_SearchStarted);
			mFolderSuggestControl.FolderFound += new EventHandler<FolderSuggestEventArgs>(folderSuggestControl_FolderFound);
			mFolderSuggestControl.SearchFinished += new EventHandler<FolderSearchFinishedEventArgs>(folderSuggestControl_SearchFinished);
			mFolderSuggestControl.SearchStopped += (s, e) =>
			{
				Visible = false;
				// Always takes index 0 because each Dispose removes that child, so a forward index
				// would skip every second item.
				while (controlsList.Controls.Count > 0)
					controlsList.Controls[0].Dispose();	// disposing removes it from the list
				controlsList.Controls.Clear();
			};

			// Positioning needs a Parent; while there is none this does nothing, and a later
			// LocationChanged on the suggest control moves the list.
			RefreshLocation();

			RecalculateFormSize();

			Visible = false;

			if (Debugger.IsAttached)
			{
				mTimer = new Timer(TimerTick, null, 0, 1000);
				label4.Visible = true;
			}
		}

		protected void OnFolderClicked(object sender, FolderSuggestEventArgs e)
		{
			if (FolderClicked != null)
			{
				FolderClicked(sender, e);
			}
		}

		private void FolderSuggestResultsList_Disposed(object sender, EventArgs e)
		{
			DisposeTimer();
		}

		private void DisposeTimer()
		{
			// Matches the condition under which the timer was created.
			if (Debugger.IsAttached && mTimer != null)
			{
				mTimer.Dispose();
				mTimer = null;
			}
		}

		public void RefreshLocation()
		{
			if (Parent != null)
			{
				const int offsetX = 0;

				// Converts the suggest control's top-left corner to screen coordinates, then to
				// the parent's client coordinates, placing the list just below it; at screen (300,
				// 200) with height 22 the list goes to screen (300, 222).
				Point renpoint = mFolderSuggestControl.PointToScreen(Point.Empty);
				Location = Parent.PointToClient(new Point(renpoint.X - offsetX, renpoint.Y + mFolderSuggestControl.Height));
			}
		}

		private void searchControl_LocationChanged(object sender, EventArgs e)
		{
			RefreshLocation();
		}

		private void folderSuggestControl_SearchFinished(object sender, FolderSearchFinishedEventArgs e)
		{
			// Search events can arrive on a worker thread, so the same handler is queued on the UI
			// thread with the same arguments and this call returns at once.
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<FolderSearchFinishedEventArgs>(folderSuggestControl_SearchFinished), new object[] { sender, e });
				return;
			}

			OnSearchFinished(e.TotalFound);
		}

		private void folderSuggestControl_SearchStarted(object sender, FolderSearchStartedEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<FolderSearchStartedEventArgs>(folderSuggestControl_SearchStarted), new object[] { sender, e });
				return;
			}

			OnSearchStarted();
		}

		private void folderSuggestControl_FolderFound(object sender, FolderSuggestEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<FolderSuggestEventArgs>(folderSuggestControl_FolderFound), new object[] { sender, e });
				return;
			}

			OnFolderFound(e.Folder);
		}

		private void RecalculateFormSize()
		{
			// Used only when the list is empty, to size the empty rows.
			int itemHeight = 20; // Default height

			if (0 < controlsList.Controls.Count)
			{
				itemHeight = controlsList.Controls[0].Height; // Height of our custom controls
			}

			Width = mFolderSuggestControl.Width;

			int heightOfSeparatorAndButtonPanel = panel6.Height + Margin.Bottom;
			// With panel6 at 25 and Margin.Bottom at 3, two results give max(2, 5) = 5 rows,
			// capped at 10, so 28 + 5 * 20 = 128; fourteen results give 10 rows. If MinItems
			// exceeds MaxItems, MaxItems wins.
			Height = heightOfSeparatorAndButtonPanel + Math.Min(Math.Max(controlsList.Controls.Count, mMinItems), mMaxItems) * itemHeight;
		}

		protected virtual void OnSearchFinished(int totalFound)
		{
			SuspendLayout();

			mIsSearching = false;

			int contLenght = ListCount();

			closeBtnPanel.Visible = contLenght > 0;
			picWaiting.Visible = false;

			if (contLenght == 0)
			{
				// Results were found but none remain in the list, for example after they were
				// clicked, so the dropdown closes.
				if (totalFound > 0)
				{
					Hide();
				}
				else
				{
					noResultLbl.Text = Resources.NoResultsFoundLabel;
				}
			}
			else
			{
				// The plural suffix is added only when more than one result is listed.
				noResultLbl.Text = string.Format(Resources.FoundCountLabel, contLenght, contLenght > 1 ? Resources.PluralSuffix : string.Empty);
			}

			RecalculateFormSize();

			ResumeLayout(true);
		}

		private int ListCount()
		{
			return controlsList.Controls.Count;
		}

		protected virtual void OnSearchStarted()
		{
			SuspendLayout();

			mIsSearching = true;

			while (controlsList.Controls.Count > 0)
				controlsList.Controls[0].Dispose();	// disposing removes it from the list
			controlsList.Controls.Clear();

			closeBtnPanel.Visible = false;

			picWaiting.Visible = true;

			noResultLbl.Text = Resources.SearchingLabel;

			Visible = true;

			RecalculateFormSize();

			ResumeLayout(true);
		}

		/// <summary>
		/// Event generated when a folder was found
		/// </summary>
		/// <param name="folder">The folder found</param>
		protected virtual void OnFolderFound(string folder)
		{
			SuspendLayout();

			FolderSuggestResultControl ctrl = GetFolderResultControl(folder);
			ctrl.Name = folder;


			closeBtnPanel.Visible = true;

			// A clicked result goes through FolderSuggestResultClicked, which removes it and
			// re-raises FolderClicked with the result control as sender.
			ctrl.FolderClicked += (s, e) => FolderSuggestResultClicked(e.Folder, s as FolderSuggestResultControl);

			controlsList.Controls.Add(ctrl);

			RecalculateFormSize();

			OnFolderAdded(ctrl);

			ResumeLayout(true);
		}

		private void TimerTick(object sender)
		{
			// The callback runs on a thread-pool thread and may fire after disposal, when the
			// controls can no longer be used.
			if (Disposing || IsDisposed)
				return;

			if (InvokeRequired)
			{
				Invoke(new SetTextDelegate(TimerTick), sender);
				return;
			}

			int total = FolderCacheCollectionPart.HitCount + FolderCacheCollectionPart.MissCount;
			// Hit rate as a percentage: 30 hits and 10 misses give 75.
			label4.Text = total <= 0 ? Resources.InitializingLabel : string.Format(Resources.FolderLabel, FolderCacheCollectionPart.HitCount * 100f / total);
		}

		/// <summary>
		/// Hook for derived classes, called after the control is added and the list resized.
		/// </summary>
		protected virtual void OnFolderAdded(FolderSuggestResultControl control) { }

		/// <summary>
		/// This method supplies the folder control. Can be overriden by derived classes to supply their
		/// own FolderSuggestResultControl derived control (with extra properties like icons etc.)
		/// </summary>
		/// <returns>A new result control with the desired properties</returns>
		protected virtual FolderSuggestResultControl GetFolderResultControl(string folder)
		{
			return new FolderSuggestResultControl(folder);
		}

		#region Dispose & Designer Specific

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderSuggestResultsList));
			this.borderPanel = new SimplePanel();
			this.separatorPanel = new System.Windows.Forms.Panel();
			this.controlsList = new ControlsList();
			this.panel6 = new System.Windows.Forms.Panel();
			this.statusPanel = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.noResultLbl = new System.Windows.Forms.Label();
			this.picWaiting = new System.Windows.Forms.PictureBox();
			this.closeBtnPanel = new System.Windows.Forms.Panel();
			this.closeBtn = new IconButton();
			this.toolTip = new Dranefen.GUI.Components.ToolTip();
			this.borderPanel.SuspendLayout();
			this.panel6.SuspendLayout();
			this.statusPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picWaiting)).BeginInit();
			this.closeBtnPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// borderPanel
			// 
			this.borderPanel.BottomBorderColor = System.Drawing.Color.LightGray;
			this.borderPanel.Controls.Add(this.separatorPanel);
			this.borderPanel.Controls.Add(this.controlsList);
			this.borderPanel.Controls.Add(this.panel6);
			this.borderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.borderPanel.LeftBorderColor = System.Drawing.Color.LightGray;
			this.borderPanel.Location = new System.Drawing.Point(0, 0);
			this.borderPanel.Name = "borderPanel";
			this.borderPanel.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
			this.borderPanel.RightBorderColor = System.Drawing.Color.LightGray;
			this.borderPanel.Size = new System.Drawing.Size(302, 202);
			this.borderPanel.TabIndex = 0;
			this.toolTip.SetToolTip(this.borderPanel, string.Empty);
			this.borderPanel.TopBorderColor = System.Drawing.Color.LightGray;
			// 
			// separatorPanel
			// 
			this.separatorPanel.BackColor = System.Drawing.Color.LightGray;
			this.separatorPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.separatorPanel.Location = new System.Drawing.Point(1, 175);
			this.separatorPanel.Name = "separatorPanel";
			this.separatorPanel.Size = new System.Drawing.Size(300, 1);
			this.separatorPanel.TabIndex = 2;
			this.toolTip.SetToolTip(this.separatorPanel, string.Empty);
			// 
			// controlsList
			// 
			this.controlsList.AutoScroll = true;
			this.controlsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlsList.Location = new System.Drawing.Point(1, 0);
			this.controlsList.MouseWheelOn = true;
			this.controlsList.Name = "controlsList";
			this.controlsList.Size = new System.Drawing.Size(300, 176);
			this.controlsList.TabIndex = 0;
			this.toolTip.SetToolTip(this.controlsList, string.Empty);
			this.controlsList.VerticalSpacing = 0;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.statusPanel);
			this.panel6.Controls.Add(this.picWaiting);
			this.panel6.Controls.Add(this.closeBtnPanel);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel6.Location = new System.Drawing.Point(1, 176);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(300, 25);
			this.panel6.TabIndex = 0;
			this.toolTip.SetToolTip(this.panel6, string.Empty);
			// 
			// statusPanel
			// 
			this.statusPanel.Controls.Add(this.label4);
			this.statusPanel.Controls.Add(this.noResultLbl);
			this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusPanel.Location = new System.Drawing.Point(46, 0);
			this.statusPanel.Name = "statusPanel";
			this.statusPanel.Size = new System.Drawing.Size(254, 25);
			this.statusPanel.TabIndex = 5;
			this.toolTip.SetToolTip(this.statusPanel, string.Empty);
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Right;
			this.label4.Location = new System.Drawing.Point(210, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(44, 25);
			this.label4.TabIndex = 1;
			this.label4.Text = "label4";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTip(this.label4, string.Empty);
			this.label4.Visible = false;
			// 
			// noResultLbl
			// 
			this.noResultLbl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.noResultLbl.ForeColor = System.Drawing.Color.Gray;
			this.noResultLbl.Location = new System.Drawing.Point(0, 0);
			this.noResultLbl.Name = "noResultLbl";
			this.noResultLbl.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.noResultLbl.Size = new System.Drawing.Size(254, 25);
			this.noResultLbl.TabIndex = 0;
			this.noResultLbl.Text = Resources.SearchingLabel;
			this.noResultLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.noResultLbl, string.Empty);
			// 
			// picWaiting
			// 
			this.picWaiting.Dock = System.Windows.Forms.DockStyle.Left;
			this.picWaiting.Image = ((System.Drawing.Image)(resources.GetObject("picWaiting.Image")));
			this.picWaiting.Location = new System.Drawing.Point(25, 0);
			this.picWaiting.Name = "picWaiting";
			this.picWaiting.Padding = new System.Windows.Forms.Padding(4, 6, 3, 6);
			this.picWaiting.Size = new System.Drawing.Size(21, 25);
			this.picWaiting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picWaiting.TabIndex = 0;
			this.picWaiting.TabStop = false;
			this.toolTip.SetToolTip(this.picWaiting, string.Empty);
			this.picWaiting.Visible = false;
			// 
			// closeBtnPanel
			// 
			this.closeBtnPanel.Controls.Add(this.closeBtn);
			this.closeBtnPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.closeBtnPanel.Location = new System.Drawing.Point(0, 0);
			this.closeBtnPanel.Name = "closeBtnPanel";
			this.closeBtnPanel.Size = new System.Drawing.Size(25, 25);
			this.closeBtnPanel.TabIndex = 4;
			this.toolTip.SetToolTip(this.closeBtnPanel, string.Empty);
			// 
			// closeBtn
			// 
			this.closeBtn.BaseColor = System.Drawing.Color.Empty;
			this.closeBtn.Image = Resources.CloseIcon;
			this.closeBtn.Location = new System.Drawing.Point(1, 1);
			this.closeBtn.Name = "closeBtn";
			this.closeBtn.Size = new System.Drawing.Size(24, 24);
			this.closeBtn.SkinPath = "CloseButton";
			this.closeBtn.TabIndex = 2;
			this.closeBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.closeBtn, string.Empty);
			this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
			// 
			// FolderSuggestResultsList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.borderPanel);
			this.Name = "FolderSuggestResultsList";
			this.Size = new System.Drawing.Size(302, 202);
			this.toolTip.SetToolTip(this, string.Empty);
			this.borderPanel.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.statusPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picWaiting)).EndInit();
			this.closeBtnPanel.ResumeLayout(false);
			this.closeBtnPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Private Methods

		private delegate void SetTextDelegate(object value);

		private void closeBtn_Click(object sender, EventArgs e)
		{
			if (mIsSearching)
			{
				// During a search only the button is hidden, so the list stays open for results
				// still arriving.
				closeBtnPanel.Visible = false;
			}
			else
			{
				Hide();
			}

			// Copied first because FolderSuggestResultClicked removes controls from controlsList,
			// which would break enumeration of the live collection.
			var l = new List<FolderSuggestResultControl>();
			foreach (FolderSuggestResultControl ctrl in controlsList.Controls)
				l.Add(ctrl);
			foreach (FolderSuggestResultControl ctrl in l)
				FolderSuggestResultClicked(ctrl.Folder, ctrl);
		}

		private void FolderSuggestResultClicked(string folder, FolderSuggestResultControl ctrl)
		{
			SuspendLayout();
			// The list is resized before the event is raised, so handlers see the updated layout.
			controlsList.Controls.Remove(ctrl);
			RecalculateFormSize();
			ResumeLayout(true);
			OnFolderClicked(ctrl, new FolderSuggestEventArgs(folder));
		}

		#endregion

		#region Public Properties

		public int MaxItems
		{
			get { return mMaxItems; }
			// Setting either bound resizes the list immediately.
			set
			{
				mMaxItems = value;
				RecalculateFormSize();
			}
		}

		public int MinItems
		{
			get { return mMinItems; }
			set
			{
				mMinItems = value;
				RecalculateFormSize();
			}
		}

		#endregion
	}
}
