/*
 * A user control that edits two dates of one photo: the taken date and the posted date. The taken
 * date is entered either as an exact date and time on two pickers or, with the checkbox cleared,
 * as a month and year or a year alone. LoadDates fills the controls, remembers the photo id and
 * enables editing only for the owner with write permission. SaveDates merges the inputs and sends
 * them through the session connector, then raises DatesSaved on success. The granularityFrom field
 * is shared state that the checkbox handler, the month combo handler, LoadDates and SaveDates all
 * keep in step with the visible panel, and LoadDates must run before saving or reading the date
 * from the photo.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using Dranefen.FlickrServices;
using Dranefen.GUI;
using Dranefen.GUI.Components;
using Dranefen.Imaging;

#endregion

/// <summary>
/// Hidden from the designer toolbox; it is built in code and driven through LoadDates and
/// SaveDates.
/// </summary>
[ToolboxItem (false)]
internal sealed class DateRangePicker : UserControl
{
	#region Events

	/// <summary>
	/// Handler signature for DatesSaved, raised once after the dates have been sent without error.
	/// </summary>
	public delegate void DatesSavedHandler (object sender, EventArgs e);
	/// <summary>
	/// Adds a handler without a lock: it snapshots the current delegate, builds the combined list
	/// and publishes it with CompareExchange.
	/// </summary>
	public void AddDatesSavedHandler (DatesSavedHandler value)
	{
		 DatesSavedHandler saveHandler = this.DatesSaved;

		DatesSavedHandler saveHandler2;
		DatesSavedHandler value2;
		do
		{
			saveHandler2 = saveHandler;
			value2 = (DatesSavedHandler)System.Delegate.Combine (saveHandler2, value);
			// CompareExchange returns the field's value before the swap; if another thread changed
			// the field since the snapshot, that value differs from saveHandler2 and the loop
			// retries on the newer list, so no concurrent add or remove is lost.
			saveHandler = System.Threading.Interlocked.CompareExchange<DatesSavedHandler> (ref this.DatesSaved, value2, saveHandler2);
		}
		while (saveHandler != saveHandler2);
	}
	/// <summary>
	/// Mirror of AddDatesSavedHandler using Delegate.Remove; removing a handler that is not
	/// subscribed leaves the list as it was, and the loop then ends after one exchange.
	/// </summary>
	public void RemoveDatesSavedHandler (DatesSavedHandler value)
	{
		 DatesSavedHandler saveHandler = this.DatesSaved;

		DatesSavedHandler saveHandler2;
		DatesSavedHandler value2;
		do 
		{
		   saveHandler2 = saveHandler;
		   value2 = (DatesSavedHandler)System.Delegate.Remove (saveHandler2, value);
		   saveHandler = System.Threading.Interlocked.CompareExchange<DatesSavedHandler> (ref this.DatesSaved, value2, saveHandler2);
		}
		while (saveHandler != saveHandler2);
	}

	/// <summary>
	/// Handler signature for SelectionChanged, which has the same add and remove pattern as
	/// DatesSaved.
	/// </summary>
	public delegate void SelectionChangedHandler (object sender, EventArgs e);
	public void AddSelectionChangedHandler (SelectionChangedHandler value)
	{
	    SelectionChangedHandler selectionHandler = this.SelectionChanged;

		SelectionChangedHandler selectionHandler2;
		SelectionChangedHandler value2;
		do 
		{
			selectionHandler2 = selectionHandler;
			value2 = (SelectionChangedHandler)System.Delegate.Combine (selectionHandler2, value);
			selectionHandler = System.Threading.Interlocked.CompareExchange<SelectionChangedHandler> (ref this.SelectionChanged, value2, selectionHandler2);
		}
		while (selectionHandler != selectionHandler2);
	}
	public void RemoveSelectionChangedHandler (SelectionChangedHandler value)
	{
		 SelectionChangedHandler selectionHandler = this.SelectionChanged;

		SelectionChangedHandler selectionHandler2;
		SelectionChangedHandler value2;
		do 
		{
		   selectionHandler2 = selectionHandler;
		   value2 = (SelectionChangedHandler)System.Delegate.Remove (selectionHandler2, value);
		   selectionHandler = System.Threading.Interlocked.CompareExchange<SelectionChangedHandler> (ref this.SelectionChanged, value2, selectionHandler2);
		}
		while (selectionHandler != selectionHandler2);
	}

	/// <summary>
	/// With no subscribers the field is null and nothing is invoked.
	/// </summary>
	private void OnDatesSaved (object sender, EventArgs e)
	{
		if (this.DatesSaved != null)
		{
			this.DatesSaved (sender, e);
		}
	}

	private void OnSelectionChanged (object sender, EventArgs e)
	{
		if (this.SelectionChanged != null)
		{
			this.SelectionChanged (sender, e);
		}
	}
	#endregion

	#region Save

	public void SaveDates ()
	{
		// Set only after the connector call returns, so the finally block raises DatesSaved only
		// for a completed save.
		bool successfull = false;
		try
		{
			this.Cursor = Cursors.WaitCursor;

			// Minute is the default; only the month and year branch below overrides it.
			this.granularityFrom = Granularity.Minute;
			DateTime dateFrom;
			if (this.pnlFrom.Checked)
			{
				dateFrom = this.dtpFrom.Value;
				// Takes the day from dtpFrom and the time of day from dtpTimeFrom: a date of 14
				// Mar 2005 with a time of 18:45:30 becomes 2005-03-14 18:45:30. This constructor
				// gives an Unspecified kind, unlike the UTC values below.
				dateFrom = new DateTime (dateFrom.Year, dateFrom.Month, dateFrom.Day, this.dtpTimeFrom.Value.Hour, this.dtpTimeFrom.Value.Minute, this.dtpTimeFrom.Value.Second);
			}
			else // Else use the month & year
			{
				// Index 12 is the thirteenth combo item, the "Year" entry after the twelve months.
				if (this.cbMonthFrom.SelectedIndex == 12) // user chose "Year"
				{
					// int.Parse throws on text that is not a whole number; the catch below turns
					// that into the save error message.
					dateFrom = new DateTime (int.Parse (this.tbYearFrom.Text), 1, 1, 0 , 0, 0, DateTimeKind.Utc);
					this.granularityFrom = Granularity.Year;
				}
				else
				{
					// Indexes 0 to 11 map to months 1 to 12: index 2 with year text "2005" gives 1
					// Mar 2005 00:00 UTC with Month granularity.
					dateFrom = new DateTime (int.Parse (this.tbYearFrom.Text), cbMonthFrom.SelectedIndex+1, 1, 0 , 0, 0, DateTimeKind.Utc);
					this.granularityFrom = Granularity.Month;
				}
			}

			DateTime dateTo = dtpTo.Value;
			// The posted date is always built from both pickers, whatever the checkbox state, and
			// marked Local.
			dateTo = new DateTime (dateTo.Year, dateTo.Month, dateTo.Day, dtpTimeTo.Value.Hour, dtpTimeTo.Value.Minute, dtpTimeTo.Value.Second, DateTimeKind.Local);

			// Sends the photo id, the posted date, the taken date and its granularity in that
			// order; any exception skips the success flag.
			PhotoBrowserPanel.Session.GetConnector().Photos_SetDates (this.photoId, dateTo, dateFrom, this.granularityFrom);

			successfull = true;
		}
		catch (Exception exc)
		{
			string message = null;
			if (exc is FlickrException)
			{
				FlickrException errorCode = (FlickrException)exc;

				switch (errorCode.Code)
				{
					// Error code 1 shows the no-permission message; every other code appends the
					// exception's message to the could-not-save text.
					case 1:
						message = Translations.Strings.No_permission_to_delete; 
						break;
					default:
						message = Translations.Strings.Could_not_save + errorCode.Message;
						break;
				}
			}
			else
				message = Translations.Strings.Could_not_save + exc.Message;

			// Shown with this control as owner; DatesSaved is not raised on this path.
			MsgBox.Show (message, Translations.Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
		}
		finally
		{
			// Runs on both paths, so the wait cursor never outlives the call, and the event fires
			// only after it is reset.
			this.Cursor = Cursors.Default;
			if (successfull)
				this.OnDatesSaved (this, EventArgs.Empty);
		}
	}
	#endregion

	/// <summary>
	/// Must be called before SaveDates or the read-from-photo link, because both use the photo id
	/// stored here.
	/// </summary>
	public void LoadDates (string owner, string photoId, DateTime takenDate, Granularity taken_granularity, DateTime postedDate)
	{
		this.photoId = photoId;
		// The chained assignment gives both pickers the same value; one shows its date part and
		// the other its time part.
		this.dtpFrom.Value = this.dtpTimeFrom.Value = takenDate;
		this.dtpTo.Value = this.dtpTimeTo.Value = postedDate;
		this.granularityFrom = taken_granularity;

		// Year and Month granularities fill the month and year inputs: Month with takenDate in
		// March 2005 selects index 2 and year text "2005".
		switch (taken_granularity)
		{
			case Granularity.Year:
				this.cbMonthFrom.SelectedIndex = 12;
				this.tbYearFrom.Text = takenDate.Year.ToString ();
				this.tcMain.SelectedPanel = this.pnlDate;
				break;
			case Granularity.Month:
				this.cbMonthFrom.SelectedIndex = takenDate.Month-1;
				this.tbYearFrom.Text = takenDate.Year.ToString ();
				this.tcMain.SelectedPanel = this.pnlDate;
				break;
			default:
				// Every other granularity shows the date and time panel.
				this.tcMain.SelectedPanel = this.pnlDateTime;
				break;
		}
		// Any CheckedChanged handler run by this assignment re-derives granularityFrom and the
		// visible panel from the checkbox and the combo index set above.
		this.pnlFrom.Checked = (taken_granularity == Granularity.Minute);

		// Only the owner of the photo with write permission may change the dates.
		bool canEdit = (owner == PhotoBrowserPanel.Session.GetConnector().Caller.ID && PhotoBrowserPanel.Session.GetConnector().ApplicationPermissoions >= PermissionLevels.Write);
		// One flag enables or disables the posted date row, the taken date inputs, the checkbox
		// and the save button, and shows or hides the read link; SaveDates itself stays public and
		// callable.
		this.panelBack.Enabled = this.tcMain.Enabled = this.pnlFrom.Enabled = this.btnOK.Enabled = this.lnkReadTakenDate.Visible = canEdit;
	}

	/// <summary>
	/// Returns the date picker's value as is, without the time from dtpTimeFrom that SaveDates
	/// merges in.
	/// </summary>
	public DateTime GetStartDate ()
	{
		return this.dtpFrom.Value;
	}

	/// <summary>
	/// Reflects the last change made by LoadDates, the checkbox, the month combo or SaveDates.
	/// </summary>
	public Granularity GetGranularity ()
	{
		return this.granularityFrom;
	}

	/// <summary>
	/// Like GetStartDate, returns dtpTo alone without dtpTimeTo's time.
	/// </summary>
	public DateTime GetEndDate ()
	{
		return this.dtpTo.Value;
	}

	#region Events

	private void lnkChangeAllDates_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
	{
	}

	/// <summary>
	/// Validates the year text box; setting e.Cancel keeps focus in the box until the input is
	/// accepted.
	/// </summary>
	private void tbYear_Validating (object sender, CancelEventArgs e)
	{
		int year;
		try
		{
			year = int.Parse (this.tbYearFrom.Text);
			// Accepted years run from 1824 to the current year inclusive; a year after the current
			// one is rejected.
			if (year < 1824 || year > DateTime.Now.Year)
				e.Cancel = true;
		}
		catch
		{
			// Non-numeric or overflowing text makes int.Parse throw and is rejected the same way
			// as an out-of-range year.
			e.Cancel = true;
		}
		finally
		{

			// One warning covers both failure kinds; the current year is formatted into the
			// message.
			if (e.Cancel)
			{
				string message = Translations.Strings.Year_should_not_be_bigger_than_0;
				MsgBox.Show (string.Format (message, DateTime.Now.Year), Translations.Strings.Invalid_data, MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
			}
		}
	}

	/// <summary>
	/// Fetches the photo's EXIF data and copies the first usable value of the property with tag
	/// 36867 into the taken date pickers.
	/// </summary>
	private void lnkReadTakenDate_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
	{
		this.Cursor = Cursors.WaitCursor;

		ExifProperties exif = null;
		try
		{
			exif = PhotoBrowserPanel.Session.GetConnector().Photos_GetExif (this.photoId);
		}
		catch (Exception)
		{
			// Any failure of the fetch is treated like a photo without EXIF data, leading to the
			// warning below.
			exif = null;
		}
		bool found = false;

		if (exif != null)
		{
			if (exif.Properties != null)
			{
				// The !found test stops the scan at the first property that yields a date.
				for (int i = 0; i < exif.Properties.Length && !found; ++i)
				{
					if (exif.Properties[i].Tag == 36867)
					{
						DateTime takenDate = ExifEditor.ConvertToDateTime (exif.Properties[i].Raw);
						// A DateTime.MinValue result counts as unreadable and the scan goes on to
						// later properties.
						if (takenDate != DateTime.MinValue)
						{
							this.dtpFrom.Value = this.dtpTimeFrom.Value = takenDate;
							// Checking the box switches to the date and time panel and sets Minute
							// granularity through the CheckedChanged handler.
							this.pnlFrom.Checked = true;
							found = true;
						}
					}
				}
			}
		}
		
		if (!found)
		{
			MsgBox.Show (Translations.Strings.Could_not_read_date_taken, Translations.Strings.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
		}

		this.Cursor = Cursors.Default;
	}

	/// <summary>
	/// The only button path to SaveDates.
	/// </summary>
	private void btnOK_Click (object sender, EventArgs e)
	{
		this.SaveDates ();
	}
	#endregion

	#region Dispose
	/// <summary>
	/// Disposes the component container only when called from Dispose, not from the finalizer, and
	/// only when it exists.
	/// </summary>
	protected override void Dispose (bool disposing)
	{
		if(disposing)
		{
			if (components != null)
			{
				components.Dispose ();
			}
		}
		base.Dispose (disposing);
	}
	#endregion

	#region Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	void InitializeComponent ()
	{
		this.lblTitle = new System.Windows.Forms.Label ();
		this.dtpTimeTo = new System.Windows.Forms.DateTimePicker ();
		this.label1 = new System.Windows.Forms.Label ();
		this.dtpTo = new System.Windows.Forms.DateTimePicker ();
		this.toUpperLabel = new System.Windows.Forms.Label ();
		this.dtpTimeFrom = new System.Windows.Forms.DateTimePicker ();
		this.lblFrom = new System.Windows.Forms.Label ();
		this.pnlFrom = new Dranefen.GUI.CheckBox ();
		this.dtpFrom = new System.Windows.Forms.DateTimePicker ();
		this.pnlTitle = new System.Windows.Forms.Panel ();
		this.btnOK = new Dranefen.GUI.IconButton ();
		this.tcMain = new Dranefen.GUI.PanelsHost ();
		this.pnlDateTime = new Dranefen.GUI.HostedPanel ();
		this.pnlDate = new Dranefen.GUI.HostedPanel ();
		this.tbYearFrom = new System.Windows.Forms.TextBox ();
		this.label6 = new System.Windows.Forms.Label ();
		this.cbMonthFrom = new System.Windows.Forms.ComboBox ();
		this.label2 = new System.Windows.Forms.Label ();
		this.lnkReadTakenDate = new System.Windows.Forms.LinkLabel ();
		this.panelBack = new System.Windows.Forms.Panel ();
		this.lblInstructions = new System.Windows.Forms.Label ();
		this.lblSubtitle = new System.Windows.Forms.Label ();
		this.toolTip = new Dranefen.GUI.Components.ToolTip ();
		// Layout is suspended on each container while children are added and resumed at the end in
		// matching calls.
		this.pnlTitle.SuspendLayout ();
		this.tcMain.SuspendLayout ();
		this.pnlDateTime.SuspendLayout ();
		this.pnlDate.SuspendLayout ();
		this.panelBack.SuspendLayout ();
		this.SuspendLayout ();
		// 
		// lblTitle
		// 
		this.lblTitle.AutoSize = true;
		this.lblTitle.Location = new System.Drawing.Point (169, 7);
		this.lblTitle.Name = "lblTitle";
		this.lblTitle.Size = new System.Drawing.Size (33, 13);
		this.lblTitle.TabIndex = 22;
		this.lblTitle.Text = "Time:";
		this.toolTip.SetToolTip (this.lblTitle, string.Empty);
		// 
		// dtpTimeTo
		// 
		this.dtpTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
		this.dtpTimeTo.Location = new System.Drawing.Point (207, 3);
		this.dtpTimeTo.Name = "dtpFrom";
		this.dtpTimeTo.ShowUpDown = true;
		this.dtpTimeTo.Size = new System.Drawing.Size (104, 21);
		this.dtpTimeTo.TabIndex = 1;
		this.toolTip.SetToolTip (this.dtpTimeTo, string.Empty);
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point (3, 7);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size (34, 13);
		this.label1.TabIndex = 20;
		this.label1.Text = "Date:";
		this.toolTip.SetToolTip (this.label1, string.Empty);
		// 
		// dtpTo
		// 
		this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		this.dtpTo.Location = new System.Drawing.Point (43, 3);
		this.dtpTo.Name = "dtpTo";
		this.dtpTo.Size = new System.Drawing.Size (113, 21);
		this.dtpTo.TabIndex = 0;
		this.toolTip.SetToolTip (this.dtpTo, string.Empty);
		// 
		// toUpperLabel
		// 
		this.toUpperLabel.AutoSize = true;
		this.toUpperLabel.Location = new System.Drawing.Point (169, 7);
		this.toUpperLabel.Name = "toUpperLabel";
		this.toUpperLabel.Size = new System.Drawing.Size (33, 13);
		this.toUpperLabel.TabIndex = 18;
		this.toUpperLabel.Text = "Time:";
		this.toolTip.SetToolTip (this.toUpperLabel, string.Empty);
		// 
		// dtpTimeFrom
		// 
		this.dtpTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Time;
		this.dtpTimeFrom.Location = new System.Drawing.Point (207, 3);
		this.dtpTimeFrom.Name = "dtpTimeTo";
		this.dtpTimeFrom.ShowUpDown = true;
		this.dtpTimeFrom.Size = new System.Drawing.Size (104, 21);
		this.dtpTimeFrom.TabIndex = 1;
		this.toolTip.SetToolTip (this.dtpTimeFrom, string.Empty);
		// 
		// lblFrom
		// 
		this.lblFrom.AutoSize = true;
		this.lblFrom.Location = new System.Drawing.Point (3, 7);
		this.lblFrom.Name = "label1";
		this.lblFrom.Size = new System.Drawing.Size (34, 13);
		this.lblFrom.TabIndex = 16;
		this.lblFrom.Text = "Date:";
		this.toolTip.SetToolTip (this.lblFrom, string.Empty);
		// 
		// pnlFrom
		// 
		this.pnlFrom.Checked = true;
		this.pnlFrom.CheckState = System.Windows.Forms.CheckState.Checked;
		this.pnlFrom.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.pnlFrom.Location = new System.Drawing.Point (5, 50);
		this.pnlFrom.Name = "pnlTo";
		this.pnlFrom.Pushed = false;
		this.pnlFrom.Size = new System.Drawing.Size (128, 17);
		this.pnlFrom.SkinPath = "CheckBox";
		this.pnlFrom.TabIndex = 1;
		this.pnlFrom.Text = "Set to specific date";
		this.pnlFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.pnlFrom.ThreeState = false;
		this.toolTip.SetToolTip (this.pnlFrom, string.Empty);
		// Switches between exact date and time mode and month or year mode, and sets
		// granularityFrom to match.
		this.pnlFrom.CheckedChanged += delegate (object noname, EventArgs noevent) {
			if (this.pnlFrom.Checked)
			{
				this.tcMain.SelectedPanel = this.pnlDateTime;
				this.granularityFrom = Granularity.Minute;
			}
			else
			{
				// A cleared combo has index -1; forcing index 0 also runs the combo's
				// SelectedIndexChanged handler, which sets Month.
				if (this.cbMonthFrom.SelectedIndex < 0 || this.cbMonthFrom.SelectedIndex >= this.cbMonthFrom.Items.Count)
				{
					this.cbMonthFrom.SelectedIndex = 0;
				}
				this.tcMain.SelectedPanel = this.pnlDate;

				// Repeats the combo handler's rule, since the index may not change here and its
				// handler then does not run.
				if (this.cbMonthFrom.SelectedIndex == 12)
				{
					this.granularityFrom = Granularity.Year;
				}
				else
				{
					this.granularityFrom = Granularity.Month;
				}
			}
		};
		// 
		// dtpFrom
		// 
		this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		this.dtpFrom.Location = new System.Drawing.Point (43, 3);
		this.dtpFrom.Name = "nrmdpDateTo";
		this.dtpFrom.Size = new System.Drawing.Size (113, 21);
		this.dtpFrom.TabIndex = 0;
		this.toolTip.SetToolTip (this.dtpFrom, string.Empty);
		// 
		// pnlTitle
		// 
		this.pnlTitle.Controls.Add (this.btnOK);
		this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.pnlTitle.Location = new System.Drawing.Point (0, 125);
		this.pnlTitle.Name = "pnlTitle";
		this.pnlTitle.Size = new System.Drawing.Size (317, 36);
		this.pnlTitle.TabIndex = 23;
		this.toolTip.SetToolTip (this.pnlTitle, string.Empty);
		// 
		// lblInstructions
		// 
		this.lblInstructions.AutoSize = true;
		this.lblInstructions.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
		this.lblInstructions.Location = new System.Drawing.Point (0, 7);
		this.lblInstructions.Name = "lblInstructions";
		this.lblInstructions.Size = new System.Drawing.Size (72, 13);
		this.lblInstructions.TabIndex = 27;
		this.lblInstructions.Text = "Photo taken:";
		this.toolTip.SetToolTip (this.lblInstructions, string.Empty);
		// 
		// btnOK
		// 
		this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.btnOK.BaseColor = System.Drawing.Color.Empty;
		this.btnOK.Image = ImageResources3.GetBitmap35 ();
		this.btnOK.Location = new System.Drawing.Point (283, 2);
		this.btnOK.Name = "btnOK";
		this.btnOK.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.btnOK.Size = new System.Drawing.Size (32, 32);
		this.btnOK.SkinPath = "Fullscreen_Button";
		this.btnOK.TabIndex = 0;
		this.btnOK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		this.toolTip.SetToolTip (this.btnOK, Translations.Strings.Save);
		// The save button runs SaveDates.
		this.btnOK.Click += new System.EventHandler (this.btnOK_Click);
		// 
		// tcMain
		// 
		this.tcMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		// Holds the two taken date panels; assigning SelectedPanel elsewhere in the class switches
		// between them.
		this.tcMain.Controls.Add (this.pnlDateTime);
		this.tcMain.Controls.Add (this.pnlDate);
		this.tcMain.Location = new System.Drawing.Point (0, 23);
		this.tcMain.Name = "tcMain";
		this.tcMain.SelectedIndex = 0;
		this.tcMain.SelectedPanel = this.pnlDateTime;
		this.tcMain.Size = new System.Drawing.Size (314, 28);
		this.tcMain.TabIndex = 1;
		this.toolTip.SetToolTip (this.tcMain, string.Empty);
		// 
		// pnlDateTime
		// 
		this.pnlDateTime.Controls.Add (this.lblFrom);
		this.pnlDateTime.Controls.Add (this.dtpFrom);
		this.pnlDateTime.Controls.Add (this.dtpTimeFrom);
		this.pnlDateTime.Controls.Add (this.toUpperLabel);
		this.pnlDateTime.Image = null;
		this.pnlDateTime.Location = new System.Drawing.Point (0, 0);
		this.pnlDateTime.Name = "pnlDateTime";
		this.pnlDateTime.Size = new System.Drawing.Size (314, 28);
		this.pnlDateTime.TabFontColor = System.Drawing.Color.Empty;
		this.toolTip.SetToolTip (this.pnlDateTime, string.Empty);
		// 
		// pnlDate
		// 
		this.pnlDate.Controls.Add (this.tbYearFrom);
		this.pnlDate.Controls.Add (this.label6);
		this.pnlDate.Controls.Add (this.cbMonthFrom);
		this.pnlDate.Controls.Add (this.label2);
		this.pnlDate.Image = null;
		this.pnlDate.Location = new System.Drawing.Point (0, 0);
		this.pnlDate.Name = "pnlDate";
		this.pnlDate.Size = new System.Drawing.Size (314, 28);
		this.pnlDate.TabFontColor = System.Drawing.Color.Empty;
		this.toolTip.SetToolTip (this.pnlDate, string.Empty);
		// 
		// tbYearFrom
		// 
		this.tbYearFrom.Location = new System.Drawing.Point (207, 3);
		this.tbYearFrom.Name = "tbYearFrom";
		this.tbYearFrom.Size = new System.Drawing.Size (40, 21);
		this.tbYearFrom.TabIndex = 3;
		// Placeholder year shown until LoadDates writes the photo's year.
		this.tbYearFrom.Text = "1984";
		this.tbYearFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		this.toolTip.SetToolTip (this.tbYearFrom, string.Empty);
		// Year text is checked on Validating, when focus leaves the box.
		this.tbYearFrom.Validating += new System.ComponentModel.CancelEventHandler (this.tbYear_Validating);
		// 
		// label6
		// 
		this.label6.AutoSize = true;
		this.label6.Location = new System.Drawing.Point (169, 7);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size (33, 13);
		this.label6.TabIndex = 2;
		this.label6.Text = "Year:";
		this.toolTip.SetToolTip (this.label6, string.Empty);
		// 
		// cbMonthFrom
		// 
		this.cbMonthFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cbMonthFrom.FormattingEnabled = true;
		// Thirteen entries: indexes 0 to 11 are the months and index 12 is "Year", the value
		// SaveDates, LoadDates and both handlers test for.
		this.cbMonthFrom.Items.AddRange (new object[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December", "Year" });
		this.cbMonthFrom.Location = new System.Drawing.Point (43, 3);
		this.cbMonthFrom.Name = "cbMonthFrom";
		this.cbMonthFrom.Size = new System.Drawing.Size (113, 21);
		this.cbMonthFrom.TabIndex = 0;
		this.toolTip.SetToolTip (this.cbMonthFrom, string.Empty);
		// Keeps granularityFrom in step with the combo: index 12 gives Year and any other index
		// gives Month.
		this.cbMonthFrom.SelectedIndexChanged += new System.EventHandler (delegate (object noname, EventArgs noevent) {
		 if (this.cbMonthFrom.SelectedIndex == 12)
		 {
			this.granularityFrom = Granularity.Year;
		 }
		 else
		 {
			this.granularityFrom = Granularity.Month;
		 }
		});
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point (3, 7);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size (41, 13);
		this.label2.TabIndex = 1;
		this.label2.Text = "Month:";
		this.toolTip.SetToolTip (this.label2, string.Empty);
		// 
		// lblSubtitle
		// 
		this.lblSubtitle.AutoSize = true;
		this.lblSubtitle.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
		this.lblSubtitle.Location = new System.Drawing.Point (0, 78);
		this.lblSubtitle.Name = "lblSubtitle";
		this.lblSubtitle.Size = new System.Drawing.Size (90, 13);
		this.lblSubtitle.TabIndex = 27;
		this.lblSubtitle.Text = "Set date automatically:";
		this.toolTip.SetToolTip (this.lblSubtitle, string.Empty);
		// 
		// lnkReadTakenDate
		// 
		this.lnkReadTakenDate.AutoSize = true;
		this.lnkReadTakenDate.Location = new System.Drawing.Point (75, 7);
		this.lnkReadTakenDate.Name = "lnkReadTakenDate";
		this.lnkReadTakenDate.Size = new System.Drawing.Size (88, 13);
		this.lnkReadTakenDate.TabIndex = 0;
		this.lnkReadTakenDate.TabStop = true;
		this.lnkReadTakenDate.Text = "Read from photo";
		this.toolTip.SetToolTip (this.lnkReadTakenDate, string.Empty);
		this.lnkReadTakenDate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler (this.lnkReadTakenDate_LinkClicked);
		// 
		// panelBack
		// 
		this.panelBack.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		// panelBack holds the posted date row, dtpTo and dtpTimeTo, which LoadDates fills from
		// postedDate.
		this.panelBack.Controls.Add (this.label1);
		this.panelBack.Controls.Add (this.dtpTo);
		this.panelBack.Controls.Add (this.dtpTimeTo);
		this.panelBack.Controls.Add (this.lblTitle);
		this.panelBack.Location = new System.Drawing.Point (0, 94);
		this.panelBack.Name = "pnlFrom";
		this.panelBack.Size = new System.Drawing.Size (314, 28);
		this.panelBack.TabIndex = 2;
		this.toolTip.SetToolTip (this.panelBack, string.Empty);
		// 
		// DateRangePicker
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add (this.pnlFrom);
		this.Controls.Add (this.lblSubtitle);
		this.Controls.Add (this.lblInstructions);
		this.Controls.Add (this.panelBack);
		this.Controls.Add (this.tcMain);
		this.Controls.Add (this.pnlTitle);
		this.Controls.Add (this.lnkReadTakenDate);
		this.Font = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
		this.Name = "DateRangePicker";
		this.Size = new System.Drawing.Size (317, 161);
		this.toolTip.SetToolTip (this, string.Empty);
		this.pnlTitle.ResumeLayout (false);
		this.pnlTitle.PerformLayout ();
		this.tcMain.ResumeLayout (false);
		this.pnlDateTime.ResumeLayout (false);
		this.pnlDateTime.PerformLayout ();
		this.pnlDate.ResumeLayout (false);
		this.pnlDate.PerformLayout ();
		this.panelBack.ResumeLayout (false);
		this.panelBack.PerformLayout ();
		this.ResumeLayout (false);
		this.PerformLayout ();
	}
	#endregion

	#region Instance fields

	/// <summary>
	/// Set by LoadDates and passed to both connector calls.
	/// </summary>
	private string photoId;
	/// <summary>
	/// Granularity of the taken date: Minute in exact mode, Month or Year in month and year mode.
	/// </summary>
	private Granularity granularityFrom;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label lblTitle;
	private System.Windows.Forms.DateTimePicker dtpTimeTo;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.DateTimePicker dtpTo;
	private System.Windows.Forms.Label toUpperLabel;
	private System.Windows.Forms.DateTimePicker dtpTimeFrom;
	private System.Windows.Forms.Label lblFrom;
	private Dranefen.GUI.CheckBox pnlFrom;
	private System.Windows.Forms.DateTimePicker dtpFrom;
	private System.Windows.Forms.Panel pnlTitle;
	private Dranefen.GUI.PanelsHost tcMain;
	private Dranefen.GUI.HostedPanel pnlDateTime;
	private Dranefen.GUI.HostedPanel pnlDate;
	private System.Windows.Forms.ComboBox cbMonthFrom;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.TextBox tbYearFrom;
	private System.Windows.Forms.LinkLabel lnkReadTakenDate;
	private System.Windows.Forms.Panel panelBack;
	private Dranefen.GUI.IconButton btnOK;
	private System.Windows.Forms.Label lblInstructions;
	private System.Windows.Forms.Label lblSubtitle;
	private Dranefen.GUI.Components.ToolTip toolTip;

	#endregion

	#region Events published

	/// <summary>
	/// Delegate fields behind the Add and Remove methods above; null while no handler is
	/// subscribed.
	/// </summary>
	private DatesSavedHandler DatesSaved;
	private SelectionChangedHandler SelectionChanged;
	#endregion
}
