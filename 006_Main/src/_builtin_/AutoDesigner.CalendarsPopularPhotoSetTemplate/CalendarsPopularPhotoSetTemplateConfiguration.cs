/*
 * A settings editor control that lets the user pick a specific culture and a range of start and
 * end years and months, and writes each choice into the parameters object returned by Parameters.
 * The constructor creates that object, builds the controls and then fills them. Picking a culture
 * refills both month lists with that culture's month names. Every year or month change first calls
 * ValidateRange, which keeps the end from falling before the start, and then stores the new value.
 * The static helpers each cast an object argument to a control or culture type and read or set one
 * property.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Dranefen.GUI;
using Dranefen.PluginsInterface;

namespace Dranefen.Plugins.AutoDesigner {
	public class CalendarsPopularPhotoSetTemplateConfiguration: PluginSettingsEditor {

		private NumericUpDown numStartYear;
		private Label lblStart;
		private NumericUpDown numEndYear;
		private Label lblEnd;
		private ComboBox cmbStartMonth;
		private ComboBox cmbEndMonth;
		private ListBox lstCultures;
		private Dranefen.GUI.GroupBox grpCulture;
		private Dranefen.GUI.GroupBox grpDates;

		private CalendarsPopularPhotoSetTemplateParameters parameters;

		private bool updating;

		/// <summary>
		/// The parameters object must exist before InitializeValues runs, because the values it
		/// sets raise change events whose handlers write into it.
		/// </summary>
		public CalendarsPopularPhotoSetTemplateConfiguration() {
			this.parameters = new CalendarsPopularPhotoSetTemplateParameters();
			InitializeComponent();
			InitializeValues();
		}

		public override PluginParameters Parameters {
			get { return this.parameters; }
		}

		/// <summary>
		/// FillCultures runs first so that FillMonths can read month names from a selected culture.
		/// The defaults are the current year for both years and month indexes 0 and 11, which the
		/// handlers store as months 1 and 12.
		/// </summary>
		private void InitializeValues() {
			FillCultures();
			FillMonths(cmbStartMonth);
			FillMonths(cmbEndMonth);
			numStartYear.Value = DateTime.Today.Year;
			SetNumericValue(numEndYear, DateTime.Today.Year);
			SetSelectedIndex(cmbStartMonth, 0);
			SetSelectedIndex(cmbEndMonth, 11);
		}

		/// <summary>
		/// The selected index is saved before the items are cleared and restored after the twelve
		/// names are added. A user on month index 2 stays on index 2, now shown in the new
		/// culture's language. GetMonthName accepts 13, but the loop stops at 12.
		/// </summary>
		private void FillMonths(ComboBox comboBox) {
			int selectedIndex = GetSelectedIndex(comboBox);
			((ComboBox.ObjectCollection)GetComboItems(comboBox)).Clear();
			for (int month = 1; month < 13; month++) {
				AddItem(comboBox.Items, GetMonthName2(GetDateTimeFormat(SelectedCulture), month));
			}
			SetSelectedIndex(comboBox, selectedIndex);
		}

		private CultureInfo SelectedCulture {
			get { return GetListSelectedItem(lstCultures) as CultureInfo; }
		}

		/// <summary>
		/// The default selection is the culture whose LCID matches the current UI culture. If
		/// several match, the last one wins. If none match, index 0 is used. Setting SelectedIndex
		/// raises OnCultureSelectedIndexChanged, which stores that LCID.
		/// </summary>
		private void FillCultures() {
			lstCultures.Items.Clear();
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
			if (cultures == null || cultures.Length == 0) {
				return;
			}
			int index = 0;
			int selectedIndex = 0;
			foreach (CultureInfo culture in cultures) {
				lstCultures.Items.Add(culture);
				if (GetLcid(culture) == GetLcid(GetCurrentUICulture())) {
					selectedIndex = index;
				}
				index = index + 1;
			}
			lstCultures.SelectedIndex = selectedIndex;
		}

		/// <summary>
		/// Both year spinners are limited to 1900–2500. The culture list fills its group, and the
		/// dates group is docked to the right. Initialization and layout are suspended around the
		/// property setup and resumed at the end.
		/// </summary>
		private void InitializeComponent() {
			this.numStartYear = new System.Windows.Forms.NumericUpDown();
			this.lblStart = new System.Windows.Forms.Label();
			this.numEndYear = new System.Windows.Forms.NumericUpDown();
			this.lblEnd = new System.Windows.Forms.Label();
			this.cmbStartMonth = new System.Windows.Forms.ComboBox();
			this.cmbEndMonth = new System.Windows.Forms.ComboBox();
			this.lstCultures = new System.Windows.Forms.ListBox();
			this.grpCulture = new Dranefen.GUI.GroupBox();
			this.grpDates = new Dranefen.GUI.GroupBox();
			BeginInitialize(this.numStartYear);
			BeginInitialize(this.numEndYear);
			SuspendControlLayout(this.grpCulture);
			((Control)this.grpDates).SuspendLayout();
			SuspendFormLayout(this);

			SetLocation(this.numStartYear, new System.Drawing.Point(44, 21));
			this.numStartYear.Maximum = new decimal(new int[] { 2500, 0, 0, 0 });
			this.numStartYear.Minimum = new decimal(new int[] { 1900, 0, 0, 0 });
			SetName(this.numStartYear, "wJEvf8000003");
			this.numStartYear.Size = new System.Drawing.Size(46, 20);
			SetTabIndex(this.numStartYear, 0);
			this.numStartYear.Value = new decimal(new int[] { 1900, 0, 0, 0 });
			this.numStartYear.ValueChanged += new System.EventHandler(this.OnStartYearValueChanged);

			this.lblStart.AutoSize = true;
			SetLocation(this.lblStart, new System.Drawing.Point(9, 23));
			this.lblStart.Name = "";
			this.lblStart.Size = new System.Drawing.Size(29, 13);
			this.lblStart.TabIndex = 1;
			this.lblStart.Text = global::Utilities.DecodeBase64Unicode("UwB0AGEAcgB0AA==");

			SetLocation(this.numEndYear, new System.Drawing.Point(44, 48));
			SetMaximum(this.numEndYear, new decimal(new int[] { 2500, 0, 0, 0 }));
			this.numEndYear.Minimum = new decimal(new int[] { 1900, 0, 0, 0 });
			SetName(this.numEndYear, global::Utilities.DecodeBase64Unicode("bgB1AGQARQBuAGQAWQBlAGEAcgA="));
			this.numEndYear.Size = new System.Drawing.Size(46, 20);
			this.numEndYear.TabIndex = 2;
			this.numEndYear.Value = new decimal(new int[] { 1900, 0, 0, 0 });
			this.numEndYear.ValueChanged += new System.EventHandler(this.OnEndYearValueChanged);

			this.lblEnd.AutoSize = true;
			SetLocation(this.lblEnd, new System.Drawing.Point(9, 50));
			this.lblEnd.Name = "wJEvf8000004";
			this.lblEnd.Size = new System.Drawing.Size(26, 13);
			this.lblEnd.TabIndex = 1;
			this.lblEnd.Text = global::Utilities.DecodeBase64Unicode("RQBuAGQA");

			SetAnchor(this.cmbStartMonth, System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right);
			SetFormattingEnabled(this.cmbStartMonth, true);
			SetLocation(this.cmbStartMonth, new System.Drawing.Point(96, 20));
			SetName(this.cmbStartMonth, global::Utilities.DecodeBase64Unicode("YwBtAGIAUwB0AGEAcgB0AE0AbwBuAHQAaAA="));
			this.cmbStartMonth.Size = new System.Drawing.Size(87, 21);
			SetTabIndex(this.cmbStartMonth, 1);
			AddComboSelectionHandler(this.cmbStartMonth, new System.EventHandler(this.OnStartMonthSelectedIndexChanged));

			this.cmbEndMonth.Anchor = System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right;
			SetFormattingEnabled(this.cmbEndMonth, true);
			this.cmbEndMonth.Location = new System.Drawing.Point(96, 47);
			this.cmbEndMonth.Name = global::Utilities.DecodeBase64Unicode("YwBtAGIARQBuAGQATQBvAG4AdABoAA==");
			this.cmbEndMonth.Size = new System.Drawing.Size(87, 21);
			this.cmbEndMonth.TabIndex = 3;
			AddComboSelectionHandler(this.cmbEndMonth, new System.EventHandler(this.OnEndMonthSelectedIndexChanged));

			SetAnchor(this.lstCultures, System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left
				| System.Windows.Forms.AnchorStyles.Right);
			this.lstCultures.FormattingEnabled = true;
			SetLocation(this.lstCultures, new System.Drawing.Point(12, 20));
			SetName(this.lstCultures, "wJEvf8000012");
			this.lstCultures.Size = new System.Drawing.Size(194, 290);
			SetTabIndex(this.lstCultures, 0);
			AddListSelectionHandler(this.lstCultures, new System.EventHandler(this.OnCultureSelectedIndexChanged));

			this.grpCulture.CaptionColor = System.Drawing.Color.Black;
			((Control)this.grpCulture).Controls.Add(this.lstCultures);
			((Control)this.grpCulture).Dock = System.Windows.Forms.DockStyle.Fill;
			((Control)this.grpCulture).Location = new System.Drawing.Point(0, 0);
			((Control)this.grpCulture).Name = "wJEvf8000006";
			((Control)this.grpCulture).Size = new System.Drawing.Size(219, 327);
			((Control)this.grpCulture).TabIndex = 0;
			((Control)this.grpCulture).Text = "";

			this.grpDates.CaptionColor = GetDefaultCaptionColor();
			((Control)this.grpDates).Controls.Add(this.lblStart);
			((Control.ControlCollection)GetControlCollection(this.grpDates)).Add(this.numStartYear);
			AddControl(((Control)this.grpDates).Controls, this.cmbEndMonth);
			((Control)this.grpDates).Controls.Add(this.cmbStartMonth);
			((Control)this.grpDates).Controls.Add(this.numEndYear);
			((Control.ControlCollection)GetControlCollection(this.grpDates)).Add(this.lblEnd);
			((Control)this.grpDates).Dock = System.Windows.Forms.DockStyle.Right;
			((Control)this.grpDates).Location = new System.Drawing.Point(219, 0);
			SetName(this.grpDates, global::Utilities.DecodeBase64Unicode("ZwBiAEQAYQB0AGUAcwA="));
			SetControlSize(this.grpDates, new System.Drawing.Size(195, 327));
			SetTabIndex(this.grpDates, 1);
			SetText(this.grpDates, global::Utilities.DecodeBase64Unicode("RABhAHQAZQBzAA=="));

			SetAutoScaleDimensions(this, new System.Drawing.SizeF(6F, 13F));
			((Control.ControlCollection)GetControls(this)).Add(this.grpCulture);
			((Control.ControlCollection)GetControls(this)).Add(this.grpDates);
			base.Name = global::Utilities.DecodeBase64Unicode("QwBhAGwAZQBuAGQAYQByAHMAUABvAHAAdQBsAGEAcgBQAGgAbwB0AG8AUwBlAHQAVABlAG0AcABsAGEAdABlAEMAbwBuAGYAaQBnAHUAcgBhAHQAaQBvAG4A");
			SetFormSize(this, new System.Drawing.Size(414, 327));
			((System.ComponentModel.ISupportInitialize)(this.numStartYear)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEndYear)).EndInit();
			((Control)this.grpCulture).ResumeLayout(false);
			((Control)this.grpDates).ResumeLayout(false);
			((Control)this.grpDates).PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The month lists are refilled before the LCID is stored, and each keeps its selected
		/// position.
		/// </summary>
		private void OnCultureSelectedIndexChanged(object sender, System.EventArgs e) {
			FillMonths(cmbStartMonth);
			FillMonths(cmbEndMonth);
			parameters.CultureLCID
				= (lstCultures.SelectedItem as CultureInfo).LCID;
		}

		private void OnStartYearValueChanged(object sender, EventArgs e) {
			ValidateRange();
			parameters.StartYear = (int)numStartYear.Value;
		}

		/// <summary>
		/// Years are whole numbers because the spinners show no decimals, so the cast to int loses
		/// nothing.
		/// </summary>
		private void OnEndYearValueChanged(object sender, EventArgs e) {
			ValidateRange();
			parameters.EndYear = ToYear(numEndYear.Value);
		}

		/// <summary>
		/// Combo indexes are zero-based and months are one-based, so index 0 is stored as month 1.
		/// </summary>
		private void OnStartMonthSelectedIndexChanged(object sender, EventArgs e) {
			ValidateRange();
			parameters.StartMonth = GetSelectedIndex(cmbStartMonth) + 1;
		}

		private void OnEndMonthSelectedIndexChanged(object sender, EventArgs e) {
			ValidateRange();
			SetEndMonth(parameters,
				cmbEndMonth.SelectedIndex + 1);
		}

		/// <summary>
		/// Only the end is ever moved. For example, with a start of 2025 and index 5 and an end of
		/// 2024 and index 2, the end year becomes 2025 and then the end month becomes index 5. Each
		/// change raises the end handlers, which run this check again, find nothing to change and
		/// store the adjusted end.
		/// </summary>
		private void ValidateRange() {
			if (IsLessThan(numEndYear.Value,
					numStartYear.Value)) {
				SetNumericValue(numEndYear, numStartYear.Value);
			}
			if (IsEqualTo(numEndYear.Value,
					GetNumericValue(numStartYear))
				&& cmbEndMonth.SelectedIndex
				< GetSelectedIndex(cmbStartMonth)) {
				SetSelectedIndex(cmbEndMonth,
					GetSelectedIndex(cmbStartMonth));
			}
		}

		/// <summary>
		/// Passing the wrong control type to any of these helpers throws InvalidCastException.
		/// </summary>
		static internal void SetNumericValue(object control, Decimal value) {
			((NumericUpDown)control).Value = value;
		}
		static internal void SetSelectedIndex(object control, int index) {
			((ListControl)control).SelectedIndex = index;
		}
		static internal int GetSelectedIndex(object control) {
			return ((ListControl)control).SelectedIndex;
		}
		static internal object GetComboItems(object comboBox) {
			return ((ComboBox)comboBox).Items;
		}
		static internal object GetDateTimeFormat(object culture) {
			return ((System.Globalization.CultureInfo)culture).DateTimeFormat;
		}
		static internal object GetMonthName2(object format, int month) {
			return ((System.Globalization.DateTimeFormatInfo)format).GetMonthName(month);
		}
		static internal int AddItem(object items, object item) {
			return ((ComboBox.ObjectCollection)items).Add(item);
		}
		static internal object GetListSelectedItem(object listBox) {
			return ((ListBox)listBox).SelectedItem;
		}
		static internal int GetLcid(object culture) {
			return ((System.Globalization.CultureInfo)culture).LCID;
		}
		/// <summary>
		/// The UI culture is used here, not CurrentCulture, so the default list selection follows
		/// the interface language.
		/// </summary>
		static internal object GetCurrentUICulture() { return System.Globalization.CultureInfo.CurrentUICulture; }
		static internal void BeginInitialize(object component) {
			((System.ComponentModel.ISupportInitialize)component).BeginInit();
		}
		static internal void SuspendControlLayout(object control) {
			((Control)control).SuspendLayout();
		}
		static internal void SuspendFormLayout(object control) {
			((Control)control).SuspendLayout();
		}
		static internal void SetLocation(object control, Point location) {
			((Control)control).Location = location;
		}
		static internal void SetName(object control, object name) {
			((Control)control).Name = (string)name;
		}
		static internal void SetTabIndex(object control, int tabIndex) {
			((Control)control).TabIndex = tabIndex;
		}
		static internal void SetMaximum(object control, Decimal maximum) {
			((NumericUpDown)control).Maximum = maximum;
		}
		static internal void SetAnchor(object control,
			System.Windows.Forms.AnchorStyles anchor) {
			((Control)control).Anchor = anchor;
		}
		static internal void SetFormattingEnabled(object control, bool enabled) {
			((ListControl)control).FormattingEnabled = enabled;
		}
		static internal void AddComboSelectionHandler(object comboBox, object handler) {
			((ComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;
		}
		static internal void AddListSelectionHandler(object listBox, object handler) {
			((ListBox)listBox).SelectedIndexChanged += (EventHandler)
				handler;
		}
		static internal Color GetDefaultCaptionColor() { return Color.Black; }
		static internal object GetControlCollection(object control) {
			return ((Control)control).Controls;
		}
		static internal void AddControl(object controls, object control) {
			((Control.ControlCollection)controls).Add((Control)control);
		}
		static internal void SetControlSize(object control, Size size) {
			((Control)control).Size = size;
		}
		static internal void SetText(object control, object text) {
			((Control)control).Text = (string)text;
		}
		static internal void SetAutoScaleDimensions(object control,
			System.Drawing.SizeF dimensions) {
			((ContainerControl)control).AutoScaleDimensions = dimensions;
		}
		static internal object GetControls(object control) {
			return ((Control)control).Controls;
		}
		static internal void SetFormSize(object control, Size size) {
			((Control)control).Size = size;
		}
		static internal int ToYear(decimal value) {
			return (Int32)value;
		}
		static internal void SetEndMonth(object parameters, int month) {
			((CalendarsPopularPhotoSetTemplateParameters)parameters).EndMonth
				= month;
		}
		static internal bool IsLessThan(decimal left, decimal right) {
			return left < right;
		}
		static internal decimal GetNumericValue(object control) {
			return ((NumericUpDown)control).Value;
		}
		static internal bool IsEqualTo(decimal left, decimal right) {
			return left == right;
		}
	}
}
