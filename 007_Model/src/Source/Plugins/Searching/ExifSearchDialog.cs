/*
 * Collects manufacturer, model, artist and comment text plus an optional date range from its
 * controls and turns them into SearchParameters. Every text box and picker edit, and the
 * date-known radio button, raises the base class's setting-changed event through the small
 * handlers. SaveState and LoadState copy each control to and from a DialogState. The keys they use
 * are the same expressions the controls get as Name. ResetSettings and LoadState bracket their
 * writes with the base class's suspend and resume calls. The internal static helpers at the end
 * each cast an object argument and read or write one member.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Labels;
using Parameters;
using Support;
using Timing;
using Dranefen.General.Controls;
using Dranefen.Plugins.Searching.Resources;
using Dranefen.PluginsInterface;
using BaseControl = Dranefen.GUI.BaseControl;
using GroupBox = Dranefen.GUI.GroupBox;
using RadioButton = Dranefen.GUI.RadioButton;

namespace Dranefen.Plugins.Searching
{
	/// <summary>
	/// ToolboxItem(false) keeps the WinForms designer from listing this control in its toolbox.
	/// </summary>
	[ToolboxItem(false)]
	public sealed class ExifSearchDialog : PluginSettingsEditor
	{
		public ExifSearchDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds a new SearchParameters on every read. The time range is null whenever the
		/// date-known button is unchecked, so the picker values only count when it is checked.
		/// </summary>
		public override PluginParameters Parameters
		{
			get
			{
				// The end bound is the To picker's midnight plus 86399 seconds. A To value of
				// 14:30 on any day becomes 23:59:59 of that day, so the whole last day is
				// included.
				return new SearchParameters(new TextValues(manufacturerTextBox.Text, (string)GetControlText(modelTextBox)), new LabelPair(artistTextBox.Text, commentTextBox.Text),
					dateKnownRadioButton.Checked ? new TimeRange(dateFromPicker.Value.Date, GetPickerValue(dateToPicker).Date.AddSeconds(86399)) : null);
			}
		}

		/// <summary>
		/// True only when all four text boxes are null or empty and the date-unknown button is
		/// checked. Any typed character or a known date makes it false.
		/// </summary>
		public override bool IsSettingsNeutral
		{
			get
			{
				if (string.IsNullOrEmpty((string)GetControlText(manufacturerTextBox)))
				{
					if (string.IsNullOrEmpty((string)GetControlText(modelTextBox)))
					{
						if (string.IsNullOrEmpty((string)GetControlText(artistTextBox)))
						{
							if (string.IsNullOrEmpty(commentTextBox.Text))
							{
								return dateUnknownRadioButton.Checked;
							}
						}
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Handles manufacturer text. The model, artist, comment and picker handlers below do
		/// exactly the same, so each edit raises one setting-changed event.
		/// </summary>
		private void OnSettingChanged(object sender, EventArgs e)
		{
			InitiateSettingChangedEvent();
		}

		private void OnModelChanged(object sender, EventArgs e)
		{
			InitiateSettingChangedEvent();
		}

		private void OnArtistChanged(object sender, EventArgs e)
		{
			InitiateSettingChangedEvent();
		}

		private void OnCommentChanged(object sender, EventArgs e)
		{
			InitiateSettingChangedEvent();
		}

		public override void ResetSettings()
		{
			base.ResetSettings();
			// Suspends before writing, so the five control changes below happen between suspend
			// and the ResumeEvents call.
			SuspendSettingEvents(this);
			SetControlText(artistTextBox, null);
			SetControlText(commentTextBox, null);
			manufacturerTextBox.Text = null;
			modelTextBox.Text = null;
			dateUnknownRadioButton.Checked = true;
			// Both pickers get the current time. Through Parameters that range then covers today
			// from midnight to 23:59:59.
			SetPickerValue(dateFromPicker, GetNow());
			SetPickerValue(dateToPicker, DateTime.Now);

			ResumeEvents();
		}

		/// <summary>
		/// Booleans are stored as bool.ToString text ("True"/"False"). Dates are stored as
		/// long-date strings, so their time of day is dropped.
		/// </summary>
		public override DialogState SaveState()
		{
			DialogState state = new DialogState();

			state.AddControlState(Utilities.DecodeBase64Text("dAB4AHQATQBhAG4AdQBmAGEAYwB0AHUAcgBlAHIA"), manufacturerTextBox.Text);
			state.AddControlState(Utilities.DecodeBase64Text("dAB4AHQATQBvAGQAZQBsAA=="), (string)GetControlText(modelTextBox));
			AddStateEntry(state, Utilities.DecodeBase64Text("dAB4AHQAQQByAHQAaQBzAHQA"), artistTextBox.Text);
			AddStateEntry(state, Utilities.DecodeBase64Text("dAB4AHQAQwBvAG0AbQBlAG4AdAA="), commentTextBox.Text);
			AddStateEntry(state, Strings.tbNptrhwH3g4X(334), IsChecked(dateUnknownRadioButton).ToString());
			state.AddControlState(Utilities.DecodeBase64Text("cgBiAEQAYQB0AGUASwBuAG8AdwBuAA=="), dateKnownRadioButton.Checked.ToString());
			state.AddControlState(Utilities.DecodeBase64Text("ZABhAHQAZQBGAHIAbwBtAA=="), dateFromPicker.Value.ToLongDateString());
			state.AddControlState(Utilities.DecodeBase64Text("ZABhAHQAZQBUAG8A"), GetPickerValue(dateToPicker).ToLongDateString());

			return state;
		}

		public override void LoadState(DialogState state)
		{
			// Missing keys fall back to null text, date-unknown "True", date-known "False" and the
			// current time for both pickers.
			SuspendEvents();
			SetControlText(manufacturerTextBox, state.GetControlState(Utilities.DecodeBase64Text("dAB4AHQATQBhAG4AdQBmAGEAYwB0AHUAcgBlAHIA"), null));
			SetControlText(modelTextBox, state.GetControlState(Utilities.DecodeBase64Text("dAB4AHQATQBvAGQAZQBsAA=="), null));
			artistTextBox.Text = state.GetControlState(Utilities.DecodeBase64Text("dAB4AHQAQQByAHQAaQBzAHQA"), null);
			commentTextBox.Text = (string)GetStateValue(state, Utilities.DecodeBase64Text("dAB4AHQAQwBvAG0AbQBlAG4AdAA="), null);
			// Both radio buttons are set explicitly from their own keys.
			SetChecked(dateUnknownRadioButton, ParseBool(GetStateValue(state, Strings.tbNptrhwH3g4X(334), bool.TrueString)));
			SetChecked(dateKnownRadioButton, ParseBool(state.GetControlState(Utilities.DecodeBase64Text("cgBiAEQAYQB0AGUASwBuAG8AdwBuAA=="), bool.FalseString)));
			// The stored long-date text is parsed with the current culture. The loaded From and To
			// values land on midnight. Text DateTime.Parse cannot read throws FormatException.
			SetPickerValue(dateFromPicker, DateTime.Parse((string)GetStateValue(state, Utilities.DecodeBase64Text("ZABhAHQAZQBGAHIAbwBtAA=="), DateTime.Now.ToString())));
			dateToPicker.Value = ParseDate(state.GetControlState(Utilities.DecodeBase64Text("ZABhAHQAZQBUAG8A"), GetNow().ToString()));

			ResumeSettingEvents(this);
		}

		private void OnDateToChanged(object sender, EventArgs e)
		{
			InitiateSettingChangedEvent();
		}

		private void OnDateFromChanged(object sender, EventArgs e)
		{
			InitiateSettingChangedEvent();
		}

		/// <summary>
		/// The date panel holding both pickers is enabled only while a known date is chosen. At
		/// start it is disabled, matching the initially checked date-unknown button.
		/// </summary>
		private void OnDateKnownCheckedChanged(object sender, EventArgs e)
		{
			datePanel.Enabled = dateKnownRadioButton.Checked;
			NotifySettingChanged(this);
		}

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit Dispose (disposing true),
			// never from a finalizer.
			if (disposing && components != null)
			{
				DisposeObject(components);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended on the panel, the three group boxes and the form before any property
		/// is set. It is resumed at the end, so sizing runs once. The three group boxes dock to the
		/// top at y 0, 74 and 147, with heights 74, 73 and 112, filling 259 of the form's 260
		/// pixels. They are added to the form in reverse order, dates first and camera last, which
		/// makes the camera box dock topmost.
		/// </summary>
		private void InitializeComponent()
		{
			this.manufacturerLabel = new Label();
			this.modelLabel = new Label();
			this.manufacturerTextBox = new TextBox();
			this.modelTextBox = new TextBox();
			this.artistLabel = new Label();
			this.commentLabel = new Label();
			this.artistTextBox = new TextBox();
			this.commentTextBox = new TextBox();
			this.datePanel = new Panel();
			this.dateToPicker = new DateTimePicker();
			this.dateFromPicker = new DateTimePicker();
			this.toLabel = new Label();
			this.fromLabel = new Label();
			this.dateKnownRadioButton = new RadioButton();
			this.dateUnknownRadioButton = new RadioButton();
			this.cameraGroupBox = new GroupBox();
			this.artistGroupBox = new GroupBox();
			this.datesGroupBox = new GroupBox();
			SuspendControlLayout(this.datePanel);
			SuspendControlLayout(this.cameraGroupBox);
			SuspendControlLayout(this.artistGroupBox);
			((Control)this.datesGroupBox).SuspendLayout();
			((Control)this).SuspendLayout();
			manufacturerLabel.AutoSize = true;
			SetLocation(manufacturerLabel, new Point(19, 19));
			manufacturerLabel.Name = Strings.tbn39Q8yPrLQ3(286);
			manufacturerLabel.Size = new Size(76, 13);
			SetTabIndex(manufacturerLabel, 0);
			SetControlText(manufacturerLabel, Utilities.DecodeBase64Text("TQBhAG4AdQBmAGEAYwB0AHUAcgBlAHIAOgA="));
			SetAutoSize(modelLabel, true);
			SetLocation(modelLabel, new Point(19, 43));
			modelLabel.Name = Strings.tbn39Q8yPrLQ3(283);
			SetSize(modelLabel, new Size(39, 13));
			SetTabIndex(modelLabel, 2);
			modelLabel.Text = Strings.tbn39Q8yPrLQ3(308);
			SetAnchor(manufacturerTextBox, (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
			manufacturerTextBox.Location = new Point(95, 16);
			manufacturerTextBox.Name = Utilities.DecodeBase64Text("dAB4AHQATQBhAG4AdQBmAGEAYwB0AHUAcgBlAHIA");
			manufacturerTextBox.Size = new Size(293, 21);
			SetTabIndex(manufacturerTextBox, 1);
			AddTextChangedHandler(manufacturerTextBox, new EventHandler(OnSettingChanged));
			modelTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			SetLocation(modelTextBox, new Point(95, 40));
			SetName(modelTextBox, Utilities.DecodeBase64Text("dAB4AHQATQBvAGQAZQBsAA=="));
			SetSize(modelTextBox, new Size(293, 21));
			modelTextBox.TabIndex = 3;
			AddTextChangedHandler(modelTextBox, new EventHandler(OnModelChanged));
			SetAutoSize(artistLabel, true);
			artistLabel.Location = new Point(19, 19);
			SetName(artistLabel, Strings.tbn39Q8yPrLQ3(283));
			artistLabel.Size = new Size(38, 13);
			artistLabel.TabIndex = 0;
			artistLabel.Text = Utilities.DecodeBase64Text("TgBhAG0AZQA6AA==");
			artistLabel.TextAlign = ContentAlignment.MiddleLeft;
			SetAutoSize(commentLabel, true);
			commentLabel.Location = new Point(19, 43);
			commentLabel.Name = Strings.tbn39Q8yPrLQ3(317);
			commentLabel.Size = new Size(61, 13);
			commentLabel.TabIndex = 2;
			SetControlText(commentLabel, Strings.tbn39Q8yPrLQ3(386));
			SetLabelTextAlign(commentLabel, ContentAlignment.MiddleLeft);
			SetAnchor(artistTextBox, (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
			artistTextBox.Location = new Point(86, 16);
			artistTextBox.Name = Utilities.DecodeBase64Text("dAB4AHQAQQByAHQAaQBzAHQA");
			artistTextBox.Size = new Size(302, 21);
			artistTextBox.TabIndex = 1;
			artistTextBox.TextChanged += new EventHandler(OnArtistChanged);
			commentTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			commentTextBox.Location = new Point(86, 40);
			commentTextBox.Name = Utilities.DecodeBase64Text("dAB4AHQAQwBvAG0AbQBlAG4AdAA=");
			SetSize(commentTextBox, new Size(302, 21));
			SetTabIndex(commentTextBox, 3);
			commentTextBox.TextChanged += new EventHandler(OnCommentChanged);
			datePanel.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			AddControlTo(datePanel.Controls, dateToPicker);
			AddControlTo(datePanel.Controls, dateFromPicker);
			((Control.ControlCollection)GetControlsOf(datePanel)).Add(toLabel);
			datePanel.Controls.Add(fromLabel);
			datePanel.Enabled = false;
			datePanel.Location = new Point(42, 54);
			datePanel.Name = Strings.tbn39Q8yPrLQ3(346);
			datePanel.Size = new Size(349, 52);
			datePanel.TabIndex = 2;
			dateToPicker.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			dateToPicker.BackColor = Color.FromArgb(255, 255, 255);
			dateToPicker.Checked = false;
			SetPickerFormat(dateToPicker, DateTimePickerFormat.Short);
			SetLocation(dateToPicker, new Point(53, 27));
			dateToPicker.Name = Utilities.DecodeBase64Text("ZABhAHQAZQBUAG8A");
			SetSize(dateToPicker, new Size(293, 21));
			dateToPicker.TabIndex = 3;
			dateToPicker.ValueChanged += new EventHandler(OnDateToChanged);
			SetAnchor(dateFromPicker, (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
			dateFromPicker.BackColor = MakeColor(255, 255, 255);
			dateFromPicker.Format = DateTimePickerFormat.Short;
			SetLocation(dateFromPicker, new Point(53, 3));
			SetName(dateFromPicker, Utilities.DecodeBase64Text("ZABhAHQAZQBGAHIAbwBtAA=="));
			dateFromPicker.Size = new Size(293, 21);
			SetTabIndex(dateFromPicker, 1);
			AddValueChangedHandler(dateFromPicker, new EventHandler(OnDateFromChanged));
			SetAutoSize(toLabel, true);
			SetLocation(toLabel, new Point(16, 31));
			toLabel.Name = Strings.tbn39Q8yPrLQ3(283);
			SetSize(toLabel, new Size(23, 13));
			SetTabIndex(toLabel, 2);
			SetControlText(toLabel, Utilities.DecodeBase64Text("VABvADoA"));
			SetAutoSize(fromLabel, true);
			fromLabel.Location = new Point(16, 7);
			fromLabel.Name = Strings.tbn39Q8yPrLQ3(283);
			SetSize(fromLabel, new Size(35, 13));
			SetTabIndex(fromLabel, 0);
			fromLabel.Text = Utilities.DecodeBase64Text("RgByAG8AbQA6AA==");
			SetChecked(dateKnownRadioButton, false);
			((Control)dateKnownRadioButton).Location = new Point(20, 37);
			SetName(dateKnownRadioButton, Utilities.DecodeBase64Text("cgBiAEQAYQB0AGUASwBuAG8AdwBuAA=="));
			((BaseControl)dateKnownRadioButton).Pushed = false;
			((Control)dateKnownRadioButton).Size = new Size(114, 16);
			((BaseControl)dateKnownRadioButton).SkinPath = Strings.tbn39Q8yPrLQ3(349);
			SetTabIndex(dateKnownRadioButton, 1);
			SetControlText(dateKnownRadioButton, Strings.tbNptrhwH3g4X(333));
			SetButtonTextAlign(dateKnownRadioButton, ContentAlignment.MiddleLeft);
			dateKnownRadioButton.CheckedChanged += new RadioButton.CheckedChangedHandler(OnDateKnownCheckedChanged);
			SetChecked(dateUnknownRadioButton, true);
			((Control)dateUnknownRadioButton).Location = new Point(20, 18);
			((Control)dateUnknownRadioButton).Name = Strings.tbNptrhwH3g4X(334);
			SetPushed(dateUnknownRadioButton, false);
			((Control)dateUnknownRadioButton).Size = new Size(101, 16);
			((BaseControl)dateUnknownRadioButton).SkinPath = Strings.tbn39Q8yPrLQ3(349);
			((Control)dateUnknownRadioButton).TabIndex = 0;
			SetControlText(dateUnknownRadioButton, Utilities.DecodeBase64Text("RABvAG4AJwB0ACAAcgBlAG0AZQBtAGIAZQByAA=="));
			SetButtonTextAlign(dateUnknownRadioButton, ContentAlignment.MiddleLeft);
			this.cameraGroupBox.CaptionColor = GetBlackColor();
			((Control.ControlCollection)GetControlsOf(this.cameraGroupBox)).Add(this.manufacturerLabel);
			((Control)this.cameraGroupBox).Controls.Add(this.modelLabel);
			AddControlTo(GetControlsOf(this.cameraGroupBox), this.modelTextBox);
			((Control)this.cameraGroupBox).Controls.Add(this.manufacturerTextBox);
			((Control)this.cameraGroupBox).Dock = DockStyle.Top;
			SetLocation(this.cameraGroupBox, new Point(0, 0));
			((Control)this.cameraGroupBox).Name = Utilities.DecodeBase64Text("ZwBiAEMAYQBtAGUAcgBhAA==");
			SetSize(this.cameraGroupBox, new Size(400, 74));
			((Control)this.cameraGroupBox).TabIndex = 0;
			((Control)this.cameraGroupBox).Text = Strings.tbNptrhwH3g4X(314);
			this.artistGroupBox.CaptionColor = Color.Black;
			((Control.ControlCollection)GetControlsOf(this.artistGroupBox)).Add(this.artistLabel);
			((Control)this.artistGroupBox).Controls.Add(this.commentLabel);
			AddControlTo(((Control)this.artistGroupBox).Controls, this.commentTextBox);
			((Control)this.artistGroupBox).Controls.Add(this.artistTextBox);
			((Control)this.artistGroupBox).Dock = DockStyle.Top;
			((Control)this.artistGroupBox).Location = new Point(0, 74);
			((Control)this.artistGroupBox).Name = Strings.tbn39Q8yPrLQ3(349);
			((Control)this.artistGroupBox).Size = new Size(400, 73);
			((Control)this.artistGroupBox).TabIndex = 1;
			((Control)this.artistGroupBox).Text = Utilities.DecodeBase64Text("VwBoAG8AIABpAHMAIAB0AGgAZQAgAGEAcgB0AGkAcwB0AD8A");
			this.datesGroupBox.CaptionColor = Color.Black;
			AddControlTo(((Control)this.datesGroupBox).Controls, this.datePanel);
			((Control)this.datesGroupBox).Controls.Add(this.dateUnknownRadioButton);
			((Control.ControlCollection)GetControlsOf(this.datesGroupBox)).Add(this.dateKnownRadioButton);
			SetDock(this.datesGroupBox, DockStyle.Top);
			((Control)this.datesGroupBox).Location = new Point(0, 147);
			SetName(this.datesGroupBox, Utilities.DecodeBase64Text("ZwBiAEQAYQB0AGUAcwA="));
			((Control)this.datesGroupBox).Size = new Size(400, 112);
			SetTabIndex(this.datesGroupBox, 2);
			((Control)this.datesGroupBox).Text = Utilities.DecodeBase64Text("VwBoAGUAbgAgAHcAYQBzACAAdABoAGUAIABwAGgAbwB0AG8AIAB0AGEAawBlAG4APwA=");
			((ContainerControl)this).AutoScaleDimensions = new SizeF(6f, 13f);
			SetAutoScaleMode(this, AutoScaleMode.Font);
			((Control)this).Controls.Add(this.datesGroupBox);
			AddControlTo(GetControlsCollection(this), this.artistGroupBox);
			((Control.ControlCollection)GetControlsCollection(this)).Add(this.cameraGroupBox);
			((Control)this).Font = new Font(Strings.tbNptrhwH3g4X(378), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 177);
			((Control)this).Name = Strings.tbn39Q8yPrLQ3(295);
			SetFormSize(this, new Size(400, 260));
			this.datePanel.ResumeLayout(false);
			this.datePanel.PerformLayout();
			((Control)this.cameraGroupBox).ResumeLayout(false);
			((Control)this.cameraGroupBox).PerformLayout();
			ResumeLayoutWith(this.artistGroupBox, false);
			PerformControlLayout(this.artistGroupBox);
			((Control)this.datesGroupBox).ResumeLayout(false);
			((Control)this.datesGroupBox).PerformLayout();
			((Control)this).ResumeLayout(false);
		}

		private IContainer components;
		private TextBox commentTextBox;
		private RadioButton dateUnknownRadioButton;
		private TextBox manufacturerTextBox;
		private Label modelLabel;
		private TextBox modelTextBox;
		private Label artistLabel;
		private DateTimePicker dateToPicker;
		private Label commentLabel;
		private RadioButton dateKnownRadioButton;
		private Label manufacturerLabel;
		private DateTimePicker dateFromPicker;
		private TextBox artistTextBox;
		/// <summary>
		/// Contains both date pickers and their labels. Only this panel's Enabled flag is toggled,
		/// never the pickers' own.
		/// </summary>
		private Panel datePanel;
		private Label toLabel;
		private Label fromLabel;
		private GroupBox artistGroupBox;
		private GroupBox cameraGroupBox;
		private GroupBox datesGroupBox;

		/// <summary>
		/// The helpers from here down take object arguments and cast them. Passing the wrong type
		/// throws InvalidCastException at the cast.
		/// </summary>
		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}

		internal static DateTime GetPickerValue(object picker)
		{
			return ((DateTimePicker)picker).Value;
		}

		internal static void NotifySettingChanged(object settingsControl)
		{
			((SynchronizedSettingsControl)settingsControl).InitiateSettingChangedEvent();
		}

		internal static void SuspendSettingEvents(object settingsControl)
		{
			((SynchronizedSettingsControl)settingsControl).SuspendEvents();
		}

		/// <summary>
		/// A null text clears the control, since the Text setter treats null as empty.
		/// </summary>
		internal static void SetControlText(object control, object text)
		{
			((Control)control).Text = (string)text;
		}

		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		internal static void SetPickerValue(object picker, DateTime value)
		{
			((DateTimePicker)picker).Value = value;
		}

		/// <summary>
		/// Wraps DialogState.AddControlState. Key and value must be strings or null.
		/// </summary>
		internal static void AddStateEntry(object state, object key, object value)
		{
			((DialogState)state).AddControlState((string)key, (string)value);
		}

		internal static bool IsChecked(object radioButton)
		{
			return ((RadioButton)radioButton).Checked;
		}

		/// <summary>
		/// Returns the stored text for the key, or defaultValue when DialogState has none.
		/// </summary>
		internal static object GetStateValue(object state, object key, object defaultValue)
		{
			return ((DialogState)state).GetControlState((string)key, (string)defaultValue);
		}

		/// <summary>
		/// bool.Parse accepts "True" or "False" in any letter case and throws on anything else,
		/// including null.
		/// </summary>
		internal static bool ParseBool(object text)
		{
			return bool.Parse((string)text);
		}

		internal static void SetChecked(object radioButton, bool value)
		{
			((RadioButton)radioButton).Checked = value;
		}

		/// <summary>
		/// Uses the current culture, matching the culture-formatted strings that SaveState writes.
		/// </summary>
		internal static DateTime ParseDate(object text)
		{
			return DateTime.Parse((string)text);
		}

		internal static void ResumeSettingEvents(object settingsControl)
		{
			((SynchronizedSettingsControl)settingsControl).ResumeEvents();
		}

		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		internal static void SetLocation(object control, Point location)
		{
			((Control)control).Location = location;
		}

		internal static void SetTabIndex(object control, int tabIndex)
		{
			((Control)control).TabIndex = tabIndex;
		}

		internal static void SetAutoSize(object control, bool autoSize)
		{
			((Control)control).AutoSize = autoSize;
		}

		internal static void SetSize(object control, Size size)
		{
			((Control)control).Size = size;
		}

		internal static void SetAnchor(object control, AnchorStyles anchor)
		{
			((Control)control).Anchor = anchor;
		}

		internal static void AddTextChangedHandler(object control, object handler)
		{
			((Control)control).TextChanged += (EventHandler)handler;
		}

		internal static void SetName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}

		internal static void SetLabelTextAlign(object label, ContentAlignment alignment)
		{
			((Label)label).TextAlign = alignment;
		}

		internal static void AddControlTo(object controls, object control)
		{
			((Control.ControlCollection)controls).Add((Control)control);
		}

		internal static object GetControlsOf(object control)
		{
			return ((Control)control).Controls;
		}

		internal static void SetPickerFormat(object picker, DateTimePickerFormat format)
		{
			((DateTimePicker)picker).Format = format;
		}

		internal static Color MakeColor(int red, int green, int blue)
		{
			return Color.FromArgb(red, green, blue);
		}

		internal static void AddValueChangedHandler(object picker, object handler)
		{
			((DateTimePicker)picker).ValueChanged += (EventHandler)handler;
		}

		internal static void SetButtonTextAlign(object control, ContentAlignment alignment)
		{
			((BaseControl)control).TextAlign = alignment;
		}

		internal static void SetPushed(object control, bool pushed)
		{
			((BaseControl)control).Pushed = pushed;
		}

		internal static Color GetBlackColor()
		{
			return Color.Black;
		}

		internal static void SetDock(object control, DockStyle dock)
		{
			((Control)control).Dock = dock;
		}

		internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
		{
			((ContainerControl)container).AutoScaleMode = mode;
		}

		internal static object GetControlsCollection(object control)
		{
			return ((Control)control).Controls;
		}

		internal static void SetFormSize(object control, Size size)
		{
			((Control)control).Size = size;
		}

		/// <summary>
		/// Called with false and followed by PerformControlLayout, so each container lays out once
		/// at the end of InitializeComponent.
		/// </summary>
		internal static void ResumeLayoutWith(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}

		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}
	}
}
