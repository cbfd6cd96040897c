/*
 * Lets the user choose a new image size, either in pixels or as a percentage of the original,
 * optionally locked to an aspect ratio. The width and height NumericUpDowns, the two unit combo
 * boxes and the aspect-ratio check box all update the shared targetSize. The isUpdating flag stops
 * one handler's own Value changes from re-entering the other handlers. Once the dialog closes,
 * callers read GetTargetSize and GetSizeChanged, and the Cancel handler puts the target back to
 * originalSize first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ImageResize
{
	internal sealed class ImageResizeDialog : Dranefen.GUI.SkinnedForm
	{
		private System.ComponentModel.IContainer components;
		private Dranefen.GUI.Button okButton;
		private Label heightLabel;
		private Label widthLabel;
		private NumericUpDown heightUpDown;
		private NumericUpDown widthUpDown;
		private Dranefen.GUI.CheckBox maintainAspectRatio;
		private Dranefen.GUI.Button cancelButton;
		private ComboBox widthUnitComboBox;
		private ComboBox heightUnitComboBox;
		private PictureBox aspectRatioPictureBox;

		/// <summary>
		/// Re-entrancy guard: true while a handler is setting control values itself, so the
		/// ValueChanged and SelectedIndexChanged handlers that those writes raise return at once
		/// instead of recomputing.
		/// </summary>
		private bool isUpdating;
		/// <summary>
		/// Size the dialog measures against: percent mode scales it, and UpdateSizeChanged compares
		/// targetSize to it.
		/// </summary>
		private Size originalSize;
		/// <summary>
		/// Pixel size the user has chosen so far, kept in pixels in both unit modes.
		/// </summary>
		private Size targetSize;
		private bool sizeChanged;
		/// <summary>
		/// True when the unit combo boxes have index 0 selected, meaning both up-downs show
		/// percentages of originalSize.
		/// </summary>
		private bool usePercent;

		private Size percentMaximum;
		private Size pixelMaximum;
		/// <summary>
		/// Width divided by height as the handlers use it: height = width / aspectRatio and width =
		/// height * aspectRatio.
		/// </summary>
		private float aspectRatio;

		/// <summary>
		/// Disposes the designer container only on an explicit Dispose, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls. Both up-downs start at Minimum 1 and Value 100, and
		/// the check box starts checked. Every Suspend/BeginInit call at the top is paired with a
		/// Resume/EndInit at the end so layout runs once.
		/// </summary>
		private void InitializeComponent()
		{
			okButton = new Dranefen.GUI.Button();
			heightLabel = new Label();
			widthLabel = new Label();
			heightUpDown = new NumericUpDown();
			widthUpDown = new NumericUpDown();
			maintainAspectRatio = new Dranefen.GUI.CheckBox();
			cancelButton = new Dranefen.GUI.Button();
			widthUnitComboBox = new ComboBox();
			heightUnitComboBox = new ComboBox();
			aspectRatioPictureBox = new PictureBox();
			SuspendControlLayout(ContainerPanel);
			((System.ComponentModel.ISupportInitialize)heightUpDown).BeginInit();
			((System.ComponentModel.ISupportInitialize)widthUpDown).BeginInit();
			BeginInitializeControl(aspectRatioPictureBox);
			SuspendFormLayout(this);
			// 
			// ContainerPanel
			// 
			ContainerPanel.Controls.Add(aspectRatioPictureBox);
			ContainerPanel.Controls.Add(heightUnitComboBox);
			ContainerPanel.Controls.Add(widthUnitComboBox);
			((Control.ControlCollection)GetControls(ContainerPanel)).Add(cancelButton);
			ContainerPanel.Controls.Add(okButton);
			AddControl(ContainerPanel.Controls, heightLabel);
			AddControl(ContainerPanel.Controls, widthLabel);
			((Control.ControlCollection)GetControls(ContainerPanel)).Add(heightUpDown);
			ContainerPanel.Controls.Add(widthUpDown);
			AddControl(ContainerPanel.Controls, maintainAspectRatio);
			SetSize(ContainerPanel, new Size(254, 113));
			// 
			// okButton
			// 
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.DialogResult = DialogResult.OK;
			okButton.Image = (Image)GetOkImage();
			SetLocation(okButton, new Point(180, 86));
			SetName(okButton, StringDecoder.aj(""));
			SetSize(okButton, new Size(70, 24));
			okButton.SkinPath = StringDecoder.aj("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
			okButton.TabIndex = 30;
			okButton.Text = StringDecoder.aj("TwBLAA==");
			okButton.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// heightLabel
			// 
			SetAutoSize(heightLabel, true);
			heightLabel.Location = new Point(8, 37);
			SetName(heightLabel, StringDecoder.aj(""));
			SetSize(heightLabel, new Size(41, 13));
			heightLabel.TabIndex = 25;
			heightLabel.Text = StringDecoder.aj("");
			// 
			// widthLabel
			// 
			widthLabel.AutoSize = true;
			widthLabel.Location = new Point(8, 15);
			SetName(widthLabel, StringDecoder.aj(""));
			SetSize(widthLabel, new Size(38, 13));
			SetTabIndex(widthLabel, 26);
			widthLabel.Text = StringDecoder.aj("");
			// 
			// heightUpDown
			// 
			heightUpDown.Location = new Point(50, 35);
			heightUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			heightUpDown.Name = StringDecoder.aj("");
			SetSize(heightUpDown, new Size(79, 20));
			SetTabIndex(heightUpDown, 24);
			heightUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
			AddValueChanged(heightUpDown, new EventHandler(HeightUpDown_ValueChanged));
			heightUpDown.Scroll += new ScrollEventHandler(HeightUpDown_Scroll);
			// 
			// widthUpDown
			// 
			widthUpDown.Location = new Point(50, 11);
			SetMinimum(widthUpDown, new decimal(new int[] { 1, 0, 0, 0 }));
			SetName(widthUpDown, StringDecoder.aj("dQBwAGQAbwB3AG4AUgBlAHMAaQB6AGUAVwBpAGQAdABoAA=="));
			SetSize(widthUpDown, new Size(79, 20));
			widthUpDown.TabIndex = 23;
			widthUpDown.ThousandsSeparator = true;
			SetValue(widthUpDown, new decimal(new int[] { 100, 0, 0, 0 }));
			widthUpDown.ValueChanged += new EventHandler(WidthUpDown_ValueChanged);
			widthUpDown.Scroll += new ScrollEventHandler(WidthUpDown_Scroll);
			// 
			// maintainAspectRatio
			// 
			maintainAspectRatio.Checked = true;
			maintainAspectRatio.CheckState = CheckState.Checked;
			maintainAspectRatio.Location = new Point(50, 62);
			maintainAspectRatio.Name = StringDecoder.aj("YwBiAE0AYQBpAG4AdABhAGkAbgBBAHMAcABlAGMAdABSAGEAdABpAG8A");
			SetPushed(maintainAspectRatio, false);
			maintainAspectRatio.Size = new Size(135, 17);
			SetSkinPath(maintainAspectRatio, StringDecoder.aj(""));
			SetTabIndex(maintainAspectRatio, 22);
			SetText(maintainAspectRatio, StringDecoder.aj("TQBhAGkAbgB0AGEAaQBuACAAYQBzAHAAZQBjAHQAIAByAGEAdABpAG8A"));
			maintainAspectRatio.TextAlign = ContentAlignment.MiddleLeft;
			maintainAspectRatio.ThreeState = false;
			maintainAspectRatio.CheckedChanged += new Dranefen.GUI.CheckBox.CheckedChangedHandler(MaintainAspectRatio_CheckedChanged);
			// 
			// cancelButton
			// 
			SetAnchor(cancelButton, AnchorStyles.Bottom | AnchorStyles.Right);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Image = (Image)GetCancelImage();
			SetLocation(cancelButton, new Point(107, 86));
			SetName(cancelButton, StringDecoder.aj(""));
			cancelButton.Size = new Size(70, 24);
			cancelButton.SkinPath = StringDecoder.aj("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
			cancelButton.TabIndex = 30;
			SetText(cancelButton, StringDecoder.aj(""));
			SetTextAlign(cancelButton, ContentAlignment.MiddleCenter);
			AddClick(cancelButton, new EventHandler(CancelButton_Click));
			// 
			// widthUnitComboBox
			// 
			SetDropDownStyle(widthUnitComboBox, ComboBoxStyle.DropDownList);
			widthUnitComboBox.FormattingEnabled = true;
			((ComboBox.ObjectCollection)GetItems(widthUnitComboBox)).AddRange(new object[] { StringDecoder.aj(""), StringDecoder.aj("") });
			SetLocation(widthUnitComboBox, new Point(135, 11));
			widthUnitComboBox.MaxDropDownItems = 2;
			widthUnitComboBox.Name = StringDecoder.aj("");
			SetSize(widthUnitComboBox, new Size(91, 21));
			widthUnitComboBox.TabIndex = 31;
			widthUnitComboBox.SelectedIndexChanged += new EventHandler(UnitComboBox_SelectedIndexChanged);
			// 
			// heightUnitComboBox
			// 
			heightUnitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			heightUnitComboBox.FormattingEnabled = true;
			AddItems(GetItems(heightUnitComboBox), new object[] { StringDecoder.aj(""), StringDecoder.aj("") });
			heightUnitComboBox.Location = new Point(135, 35);
			SetMaxDropDownItems(heightUnitComboBox, 2);
			heightUnitComboBox.Name = StringDecoder.aj("");
			heightUnitComboBox.Size = new Size(91, 21);
			SetTabIndex(heightUnitComboBox, 31);
			AddSelectedIndexChanged(heightUnitComboBox, new EventHandler(UnitComboBox_SelectedIndexChanged));
			// 
			// aspectRatioPictureBox
			// 
			aspectRatioPictureBox.BackgroundImage = (Image)GetPreviewImage();
			aspectRatioPictureBox.BackgroundImageLayout = ImageLayout.None;
			aspectRatioPictureBox.Location = new Point(228, 15);
			aspectRatioPictureBox.Name = StringDecoder.aj("");
			SetSize(aspectRatioPictureBox, new Size(19, 43));
			aspectRatioPictureBox.TabIndex = 32;
			SetTabStop(aspectRatioPictureBox, false);
			// 
			// ImageResizeDialog
			// 
			base.AcceptButton = okButton;
			SetCancelButton(this, cancelButton);
			base.CanSize = false;
			SetClientSize(this, new Size(264, 145));
			this.MaximumSize = new Size(1290, 1001);
			base.Name = StringDecoder.aj("");
			SetStartPosition(this, FormStartPosition.CenterParent);
			SetText(this, StringDecoder.aj("UgBlAHMAaQB6AGUAIABJAG0AYQBnAGUA"));
			ContainerPanel.ResumeLayout(false);
			PerformLayout2(ContainerPanel);
			((System.ComponentModel.ISupportInitialize)heightUpDown).EndInit();
			EndInitializeControl(widthUpDown);
			((System.ComponentModel.ISupportInitialize)aspectRatioPictureBox).EndInit();
			ResumeFormLayout(this, false);
		}

		/// <summary>
		/// Unchecking only hides the link picture and keeps the current values. Checking snaps both
		/// fields back to the original size (100/100 in percent mode) so width and height agree
		/// with the ratio again.
		/// </summary>
		private void MaintainAspectRatio_CheckedChanged(object sender, EventArgs e)
		{
			if (!IsChecked(maintainAspectRatio))
			{
				SetVisible(aspectRatioPictureBox, false);
				return;
			}
			// Set before writing Value so the two ValueChanged handlers return without overwriting
			// targetSize, which is set directly below.
			isUpdating = true;
			if (usePercent)
			{
				widthUpDown.Value = new decimal(100);
				heightUpDown.Value = new decimal(100);
			}
			else
			{
				widthUpDown.Value = ToDecimal(originalSize.Width);
				heightUpDown.Value = ToDecimal(originalSize.Height);
			}
			targetSize = originalSize;
			aspectRatioPictureBox.Visible = true;
			isUpdating = false;
			UpdateSizeChanged();
		}

		private void WidthUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (isUpdating)
			{
				return;
			}
			isUpdating = true;
			// In percent mode the value scales the original. For example, a width of 800 at 50
			// gives Math.Round(400) = 400. Math.Round rounds midpoints to even.
			if (usePercent)
			{
				targetSize.Width = (int)System.Math.Round((double)(originalSize.Width * ((float)(float)widthUpDown.Value / 100f)));
			}
			else
			{
				targetSize.Width = (int)GetNumericValue(widthUpDown);
			}
			if (maintainAspectRatio.Checked)
			{
				if (usePercent)
				{
					// Percent mode keeps the ratio by giving both axes the same percentage.
					heightUpDown.Value = widthUpDown.Value;
					targetSize.Height = (int)RoundToDouble(originalSize.Height * ((float)ToFloat(widthUpDown.Value) / 100f));
				}
				else
				{
					// Pixel mode truncates width/aspectRatio and clamps it to [1, Maximum] so the
					// Value setter cannot throw. For example, a width of 301 with a ratio of 1.5
					// gives (int)200.67 = 200.
					targetSize.Height = System.Math.Max(1, System.Math.Min((int)heightUpDown.Maximum, (int)(targetSize.Width / aspectRatio)));
					heightUpDown.Value = ToDecimal(targetSize.Height);
				}
			}
			// Cleared before UpdateSizeChanged so later user edits are handled again.
			isUpdating = false;
			UpdateSizeChanged();
		}

		/// <summary>
		/// Mirror of WidthUpDown_ValueChanged with the axes swapped. Here the pixel-mode width is
		/// height times aspectRatio, truncated and clamped to [1, Maximum].
		/// </summary>
		private void HeightUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (isUpdating)
			{
				return;
			}
			isUpdating = true;
			if (usePercent)
			{
				targetSize.Height = (int)System.Math.Round((double)(originalSize.Height * ((float)(float)heightUpDown.Value / 100f)));
			}
			else
			{
				targetSize.Height = (int)heightUpDown.Value;
			}
			if (maintainAspectRatio.Checked)
			{
				if (usePercent)
				{
					widthUpDown.Value = heightUpDown.Value;
					targetSize.Width = (int)System.Math.Round((double)(originalSize.Width * ((float)ToFloat(heightUpDown.Value) / 100f)));
				}
				else
				{
					targetSize.Width = System.Math.Max(1, System.Math.Min((int)widthUpDown.Maximum, (int)(targetSize.Height * aspectRatio)));
					widthUpDown.Value = (decimal)targetSize.Width;
				}
			}
			isUpdating = false;
			UpdateSizeChanged();
		}

		/// <summary>
		/// True when either axis differs from the original. Callers use it to skip resizing when
		/// nothing changed.
		/// </summary>
		private void UpdateSizeChanged()
		{
			sizeChanged =
			targetSize.Width != originalSize.Width || !(targetSize.Height == originalSize.Height);
		}

		/// <summary>
		/// Resets the target so a caller that reads GetTargetSize after Cancel gets the original
		/// size.
		/// </summary>
		private void CancelButton_Click(object sender, EventArgs e) { targetSize = originalSize; }

		public Size GetTargetSize() { return targetSize; }
		public bool GetSizeChanged() { return sizeChanged; }

		/// <summary>
		/// Keeps both unit boxes on the same index, then re-expresses targetSize in the new unit.
		/// Setting the other box's SelectedIndex re-enters this handler, which returns because
		/// isUpdating is set.
		/// </summary>
		private void UnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (isUpdating)
			{
				return;
			}
			isUpdating = true;
			ComboBox comboBox = sender as ComboBox;
			if (comboBox == widthUnitComboBox)
			{
				heightUnitComboBox.SelectedIndex = GetSelectedIndex(widthUnitComboBox);
			}
			else
			{
				widthUnitComboBox.SelectedIndex = heightUnitComboBox.SelectedIndex;
			}
			usePercent = GetSelectedIndex(comboBox) == 0;
			if (usePercent)
			{
				SetMaximum(widthUpDown, (decimal)percentMaximum.Width);
				heightUpDown.Maximum = (decimal)percentMaximum.Height;
				// Converts pixels to a whole percentage clamped to the up-down range. For example,
				// a target of 400 with an original of 800 gives 50. Maximum is changed before
				// Value so the new Value is checked against the new limits.
				widthUpDown.Value = System.Math.Max(widthUpDown.Minimum, System.Math.Min(widthUpDown.Maximum,
				(decimal)(int)System.Math.Round((double)((float)targetSize.Width / (float)originalSize.Width * 100f))));
				heightUpDown.Value = System.Math.Max(heightUpDown.Minimum, System.Math.Min(heightUpDown.Maximum,
				(decimal)(int)System.Math.Round((double)((float)targetSize.Height / (float)originalSize.Height * 100f))));
			}
			else
			{
				// Pixel mode shows targetSize directly, clamped because pixelMaximum may be
				// smaller than the current target.
				widthUpDown.Maximum = ToDecimal(pixelMaximum.Width);
				SetMaximum(heightUpDown, ToDecimal(pixelMaximum.Height));
				widthUpDown.Value = System.Math.Max(widthUpDown.Minimum, System.Math.Min(widthUpDown.Maximum, (decimal)targetSize.Width));
				SetValue(heightUpDown, System.Math.Max(heightUpDown.Minimum, System.Math.Min(heightUpDown.Maximum, (decimal)targetSize.Height)));
			}
			isUpdating = false;
		}

		/// <summary>
		/// Scroll positions become values through the Value setter, so they raise ValueChanged and
		/// go through the same recompute path.
		/// </summary>
		private void WidthUpDown_Scroll(object sender, ScrollEventArgs e) { widthUpDown.Value = (decimal)e.NewValue; }
		private void HeightUpDown_Scroll(object sender, ScrollEventArgs e)
		{ SetValue(heightUpDown, ToDecimal(e.NewValue)); }
		/// <summary>
		/// Static wrappers from here down each cast the object argument to the control type they
		/// need and then set or read one member. A wrong type throws InvalidCastException.
		/// </summary>
		internal static void SuspendControlLayout(object control) { ((Control)control).SuspendLayout(); }
		internal static void BeginInitializeControl(object control) { ((System.ComponentModel.ISupportInitialize)control).BeginInit(); }
		internal static void SuspendFormLayout(object control) { ((Control)control).SuspendLayout(); }
		internal static object GetControls(object control) { return ((Control)control).Controls; }
		internal static void AddControl(object collection, object control)
		{ ((Control.ControlCollection)collection).Add((Control)control); }
		internal static void
		SetSize(object control, Size value) { ((Control)control).Size = value; }
		/// <summary>
		/// Returns the button image resource. InitializeComponent casts the result to Image.
		/// </summary>
		internal static object GetOkImage() { return Dranefen.Editor.Properties.Resources.ved32U9tg(); }
		internal static void
		SetLocation(object control, Point value) { ((Control)control).Location = value; }
		internal static void
		SetName(object control, object value) { ((Control)control).Name = (string)value; }
		internal static void
		SetAutoSize(object control, bool value) { ((Control)control).AutoSize = value; }
		internal static void
		SetTabIndex(object control, int value) { ((Control)control).TabIndex = value; }
		internal static void AddValueChanged
		(object control, object handler) { ((NumericUpDown)control).ValueChanged += (EventHandler)handler; }
		internal static void SetMinimum
		(object control, decimal value) { ((NumericUpDown)control).Minimum = value; }
		internal static void SetValue
		(object control, decimal value) { ((NumericUpDown)control).Value = value; }
		internal static void SetPushed
		(object control, bool value) { ((Dranefen.GUI.BaseControl)control).Pushed = value; }
		internal static void SetSkinPath
		(object control, object value) { ((Dranefen.GUI.BaseControl)control).SkinPath = (string)value; }
		internal static void
		SetText(object control, object value) { ((Control)control).Text = (string)value; }
		internal static void SetAnchor
		(object control, AnchorStyles value) { ((Control)control).Anchor = value; }
		internal static object GetCancelImage() { return Dranefen.Editor.Properties.Resources.q0bwDe6a9(); }
		internal static void SetTextAlign
		(object control, ContentAlignment value) { ((Dranefen.GUI.BaseControl)control).TextAlign = value; }
		internal static void
		AddClick(object control, object handler) { ((Control)control).Click += (EventHandler)handler; }
		internal static void SetDropDownStyle
		(object control, ComboBoxStyle value) { ((ComboBox)control).DropDownStyle = value; }
		internal static object
		GetItems(object control) { return ((ComboBox)control).Items; }
		internal static void
		AddItems(object items, object values)
		{ ((ComboBox.ObjectCollection)items).AddRange((object[])values); }
		internal static void SetMaxDropDownItems
		(object control, int value) { ((ComboBox)control).MaxDropDownItems = value; }
		internal static void AddSelectedIndexChanged
		(object control, object handler) { ((ComboBox)control).SelectedIndexChanged += (EventHandler)handler; }
		internal static object GetPreviewImage()
		{ return Dranefen.Editor.Properties.Resources.bvTMpR0ps(); }
		internal static void SetTabStop
		(object control, bool value) { ((PictureBox)control).TabStop = value; }
		internal static void
		SetCancelButton(object form, object button) { ((Form)form).CancelButton = (IButtonControl)button; }
		internal static void SetClientSize
		(object form, Size value) { ((Form)form).ClientSize = value; }
		internal static void SetStartPosition
		(object form, FormStartPosition value) { ((Form)form).StartPosition = value; }
		internal static void PerformLayout2(object control) { ((Control)control).PerformLayout(); }
		internal static void EndInitializeControl(object control) { ((System.ComponentModel.ISupportInitialize)control).EndInit(); }
		internal static void ResumeFormLayout
		(object control, bool performLayout) { ((Control)control).ResumeLayout(performLayout); }
		/// <summary>
		/// Reads the skinned check box's Checked state. MaintainAspectRatio_CheckedChanged uses it
		/// to choose between hiding the picture and resetting the sizes.
		/// </summary>
		internal static bool IsChecked ( object control ) { return ((Dranefen.GUI.CheckBox)control).Checked; }
		internal static decimal ToDecimal ( int value ) { return (decimal)value; }
		internal static void SetVisible ( object control, bool value ) { ( ( Control) control ).Visible = value; }
		internal static decimal GetNumericValue ( object control )
		{
			return ((NumericUpDown)control).Value;
		}
		internal static float ToFloat
		( decimal value ) { return (float)value; }
		/// <summary>
		/// Rounds without a MidpointRounding argument, so a value of 2.5 becomes 2 and 3.5 becomes
		/// 4.
		/// </summary>
		internal static double RoundToDouble ( double value ) { return System.Math.Round(value); }
		/// <summary>
		/// Read through ListControl, so it works for any list-based control. The unit handler
		/// treats index 0 as percent.
		/// </summary>
		internal static int GetSelectedIndex(object control)
		{
			return ((ListControl)control).SelectedIndex;
		}
		internal static void SetMaximum ( object control, decimal value ) {
			( ( NumericUpDown)control ).Maximum = value;
		}
	}
}
