/*
 * Provides a compact font picker made of a face combo box, a size spinner, four push-state style
 * buttons and a color swatch that opens a color dialog. Edits in the face, size and style controls
 * go through ApplyFont, which builds a new Font and assigns it to SelectedFont. That setter
 * mirrors the font back into the controls via UpdateControls and raises SelectedFontChanged. The
 * color is kept apart in selectedFontColor and shown as the swatch's back color. While no font is
 * selected, CurrentFont falls back to the control's own Font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI.UserControls
{
	public sealed class FontSelector : UserControl
	{
		/// <summary>
		/// Shared by every instance; it is filled with family names only by the first
		/// LoadFontFamilies call and reused afterwards.
		/// </summary>
		private static AutoCompleteStringCollection fontNamesAutoComplete;
		private Font selectedFont;
		private Color selectedFontColor;
		private IContainer components;
		private Button underlineButton;
		private Button strikeoutButton;
		private Button italicButton;
		private Button boldButton;
		private ComboBox fontFaceComboBox;
		private NumericUpDown fontSizeNumericUpDown;
		private Panel colorFramePanel;
		private System.Windows.Forms.Panel colorPanel;
		private Dranefen.GUI.Components.ToolTip toolTip;

		public event EventHandler SelectedFontChanged;

		public event EventHandler SelectedFontColorChanged;

		[DefaultValue(typeof(Color), "Black")]
		public Color SelectedFontColor
		{
			get
			{
				return this.selectedFontColor;
			}
			set
			{
				if (this.selectedFontColor == value)
				{
					return;
				}
				this.selectedFontColor = value;
				this.colorPanel.BackColor = value;
				this.OnSelectedFontColorChanged();
			}
		}

		[DefaultValue(null)]
		public Font SelectedFont
		{
			get
			{
				return this.selectedFont;
			}
			set
			{
				// Reference comparison, so an equal but distinct Font still counts as a change;
				// ApplyFont always creates a new Font, so each edit raises the event.
				if ((object)this.selectedFont == (object)value)
				{
					return;
				}
				this.selectedFont = value;
				this.UpdateControls();
				this.OnSelectedFontChanged();
			}
		}

		/// <summary>The selected font, or the control's own while none is selected.</summary>
		private Font CurrentFont
		{
			get
			{
				return this.selectedFont ?? this.Font;
			}
		}

		private void UpdateControls()
		{
			// With no font selected, the buttons, spinner and combo box keep their current state.
			if (this.selectedFont == null)
			{
				return;
			}
			this.boldButton.Enabled = this.selectedFont.FontFamily.IsStyleAvailable(FontStyle.Bold);
			this.italicButton.Enabled = this.selectedFont.FontFamily.IsStyleAvailable(FontStyle.Italic);
			this.strikeoutButton.Enabled = this.selectedFont.FontFamily.IsStyleAvailable(FontStyle.Strikeout);
			this.underlineButton.Enabled = this.selectedFont.FontFamily.IsStyleAvailable(FontStyle.Underline);
			this.boldButton.Pushed = this.selectedFont.Bold;
			this.italicButton.Pushed = this.selectedFont.Italic;
			this.strikeoutButton.Pushed = this.selectedFont.Strikeout;
			this.underlineButton.Pushed = this.selectedFont.Underline;
			// The spinner accepts 1 to 500 as set in InitializeComponent, so a size outside that
			// range makes this assignment throw. Changing Value raises ValueChanged, which calls
			// ApplyFont again with the spinner's new size.
			this.fontSizeNumericUpDown.Value = (decimal)this.selectedFont.Size;
			this.fontFaceComboBox.Text = this.selectedFont.Name;
		}

		private FontStyle GetDefaultStyle()
		{
			return this.GetAvailableStyle(this.CurrentFont.FontFamily);
		}

		/// <summary>
		/// Returns the first style the family supports, tried in the order Regular, Bold, Italic,
		/// Strikeout, Underline; throws when none is supported.
		/// </summary>
		private FontStyle GetAvailableStyle(FontFamily family)
		{
			if (family.IsStyleAvailable(FontStyle.Regular))
			{
				return FontStyle.Regular;
			}
			if (family.IsStyleAvailable(FontStyle.Bold))
			{
				return FontStyle.Bold;
			}
			if (family.IsStyleAvailable(FontStyle.Italic))
			{
				return FontStyle.Italic;
			}
			if (family.IsStyleAvailable(FontStyle.Strikeout))
			{
				return FontStyle.Strikeout;
			}
			if (family.IsStyleAvailable(FontStyle.Underline))
			{
				return FontStyle.Underline;
			}
			throw new Exception(c.v("RgBvAG4AdAAgAGQAbwBlAHMAIABuAG8AdAAgAHMAdQBwAHAAbwByAHQAIABhAG4AeQAgAGsAbgBvAHcAbgAgAHMAdAB5AGwAZQBzAA=="));
		}

		private FontStyle GetSelectedStyle()
		{
			// Starts from the family's first available style; a pushed bold button replaces it,
			// and the other pushed buttons are OR-ed on. For example, Regular with italic and
			// underline pushed gives Italic | Underline.
			FontStyle fontStyle = this.GetDefaultStyle();
			if (this.boldButton.Pushed)
			{
				fontStyle = FontStyle.Bold;
			}
			if (this.italicButton.Pushed)
			{
				fontStyle |= FontStyle.Italic;
			}
			if (this.strikeoutButton.Pushed)
			{
				fontStyle |= FontStyle.Strikeout;
			}
			if (this.underlineButton.Pushed)
			{
				fontStyle |= FontStyle.Underline;
			}
			return fontStyle;
		}

		private void LoadFontFamilies()
		{
			bool alreadyLoaded = fontNamesAutoComplete != null;
			if (!alreadyLoaded)
			{
				fontNamesAutoComplete = new AutoCompleteStringCollection();
			}
			// Combo box items are rebuilt on each call, while the autocomplete list is built once
			// and shared.
			this.fontFaceComboBox.Items.Clear();
			FontFamily[] families = FontFamily.Families;
			for (int i = 0; i < families.Length; i++)
			{
				FontFamily family = families[i];
				this.fontFaceComboBox.Items.Add(new FontFamilyItem(family));
				if (!alreadyLoaded)
				{
					fontNamesAutoComplete.Add(family.Name);
				}
			}
			this.fontFaceComboBox.AutoCompleteCustomSource = fontNamesAutoComplete;
		}

		private void ApplyFont(FontFamily family, float size, FontStyle style)
		{
			// If the requested combination is not available, the whole style falls back to the
			// family's first available single style, dropping the other flags.
			if (!family.IsStyleAvailable(style))
			{
				style = this.GetAvailableStyle(family);
			}
			this.SetSelectedFont(new Font(family, size, style));
		}

		private void SetSelectedFont(Font font)
		{
			this.SelectedFont = font;
		}

		private void fontFaceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Keeps the current size and style and swaps only the family.
			this.ApplyFont(((FontFamilyItem)this.fontFaceComboBox.SelectedItem).Family, this.CurrentFont.Size, this.CurrentFont.Style);
		}

		private void fontSizeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			this.ApplyFont(this.CurrentFont.FontFamily, (float)this.fontSizeNumericUpDown.Value, this.CurrentFont.Style);
		}

		private void colorPanel_Click(object sender, EventArgs e)
		{
			Dranefen.GUI.Dialogs.ColorDialog colorDialog = new Dranefen.GUI.Dialogs.ColorDialog();
			colorDialog.Color = this.colorPanel.BackColor;
			colorDialog.UseGlobalCustomColors();
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				// Assigning through the property updates the swatch and raises
				// SelectedFontColorChanged only when the color differs.
				this.SelectedFontColor = colorDialog.Color;
			}
			colorDialog.Dispose();
		}

		private void styleButton_Click(object sender, EventArgs e)
		{
			// Takes the size from the spinner and the style from the button states, not from the
			// current font.
			this.ApplyFont(this.CurrentFont.FontFamily, (float)this.fontSizeNumericUpDown.Value, this.GetSelectedStyle());
		}

		private void OnSelectedFontChanged()
		{
			if (this.SelectedFontChanged != null)
			{
				this.SelectedFontChanged(this, EventArgs.Empty);
			}
		}

		private void OnSelectedFontColorChanged()
		{
			if (this.SelectedFontColorChanged != null)
			{
				this.SelectedFontColorChanged(this, EventArgs.Empty);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.fontFaceComboBox = new ComboBox();
			this.fontSizeNumericUpDown = new NumericUpDown();
			this.underlineButton = new Button();
			this.strikeoutButton = new Button();
			this.italicButton = new Button();
			this.boldButton = new Button();
			this.colorFramePanel = new Panel();
			this.colorPanel = new System.Windows.Forms.Panel();
			this.toolTip = new Dranefen.GUI.Components.ToolTip();
			((ISupportInitialize)this.fontSizeNumericUpDown).BeginInit();
			this.colorFramePanel.SuspendLayout();
			this.SuspendLayout();
			//
			// fontFaceComboBox
			//
			this.fontFaceComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.fontFaceComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.fontFaceComboBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
			this.fontFaceComboBox.DropDownWidth = 300;
			this.fontFaceComboBox.FormattingEnabled = true;
			this.fontFaceComboBox.Location = new Point(2, 3);
			this.fontFaceComboBox.Name = c.v("");
			this.fontFaceComboBox.Size = new Size(105, 21);
			this.fontFaceComboBox.TabIndex = 0;
			this.toolTip.SetToolTip(this.fontFaceComboBox, c.v("RgBvAG4AdAAgAEYAYQBjAGUA"));
			this.fontFaceComboBox.SelectedIndexChanged += new EventHandler(this.fontFaceComboBox_SelectedIndexChanged);
			//
			// fontSizeNumericUpDown
			//
			this.fontSizeNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.fontSizeNumericUpDown.Location = new Point(239, 4);
			this.fontSizeNumericUpDown.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
			this.fontSizeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.fontSizeNumericUpDown.Name = c.v("");
			this.fontSizeNumericUpDown.Size = new Size(40, 20);
			this.fontSizeNumericUpDown.TabIndex = 5;
			this.toolTip.SetToolTip(this.fontSizeNumericUpDown, c.v("RgBvAG4AdAAgAFMAaQB6AGUA"));
			this.fontSizeNumericUpDown.Value = new decimal(new int[] { 500, 0, 0, 0 });
			this.fontSizeNumericUpDown.ValueChanged += new EventHandler(this.fontSizeNumericUpDown_ValueChanged);
			//
			// underlineButton
			//
			this.underlineButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.underlineButton.EnablePushState = true;
			this.underlineButton.Font = new Font(c.v(""), 8.25f, FontStyle.Underline, GraphicsUnit.Point, (byte)0);
			this.underlineButton.Image = null;
			this.underlineButton.Location = new Point(187, 3);
			this.underlineButton.Name = c.v("");
			this.underlineButton.Size = new Size(24, 22);
			this.underlineButton.SkinPath = c.v("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
			this.underlineButton.TabIndex = 4;
			this.underlineButton.Text = c.v("VQA=");
			this.underlineButton.TextAlign = ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.underlineButton, c.v("VQBuAGQAZQByAGwAaQBuAGUA"));
			this.underlineButton.Click += new EventHandler(this.styleButton_Click);
			//
			// strikeoutButton
			//
			this.strikeoutButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.strikeoutButton.EnablePushState = true;
			this.strikeoutButton.Font = new Font(c.v(""), 8.25f, FontStyle.Strikeout, GraphicsUnit.Point, (byte)0);
			this.strikeoutButton.Image = null;
			this.strikeoutButton.Location = new Point(161, 3);
			this.strikeoutButton.Name = c.v("");
			this.strikeoutButton.Size = new Size(24, 22);
			this.strikeoutButton.SkinPath = c.v("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
			this.strikeoutButton.TabIndex = 3;
			this.strikeoutButton.Text = c.v("UwA=");
			this.strikeoutButton.TextAlign = ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.strikeoutButton, c.v("UwB0AHIAaQBrAGUAbwB1AHQA"));
			this.strikeoutButton.Click += new EventHandler(this.styleButton_Click);
			//
			// italicButton
			//
			this.italicButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.italicButton.EnablePushState = true;
			this.italicButton.Font = new Font(c.v(""), 8.25f, FontStyle.Italic, GraphicsUnit.Point, (byte)0);
			this.italicButton.Image = null;
			this.italicButton.Location = new Point(135, 3);
			this.italicButton.Name = c.v("");
			this.italicButton.Size = new Size(24, 22);
			this.italicButton.SkinPath = c.v("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
			this.italicButton.TabIndex = 2;
			this.italicButton.Text = c.v("SQA=");
			this.italicButton.TextAlign = ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.italicButton, c.v("SQB0AGEAbABpAGMA"));
			this.italicButton.Click += new EventHandler(this.styleButton_Click);
			//
			// boldButton
			//
			this.boldButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.boldButton.EnablePushState = true;
			this.boldButton.Image = null;
			this.boldButton.Location = new Point(109, 3);
			this.boldButton.Name = c.v("");
			this.boldButton.Size = new Size(24, 22);
			this.boldButton.SkinPath = c.v("UwBrAGkAbgBfAEQAYQB0AGEAXwBCAHUAdAB0AG8AbgA=");
			this.boldButton.TabIndex = 1;
			this.boldButton.Text = c.v("QgA=");
			this.boldButton.TextAlign = ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.boldButton, c.v(""));
			this.boldButton.Click += new EventHandler(this.styleButton_Click);
			//
			// colorFramePanel
			//
			this.colorFramePanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.colorFramePanel.BaseColor = Color.White;
			this.colorFramePanel.BaseColorType = SkinType.Custom;
			this.colorFramePanel.Controls.Add(this.colorPanel);
			this.colorFramePanel.Location = new Point(211, 0);
			this.colorFramePanel.Name = c.v("");
			this.colorFramePanel.Size = new Size(28, 28);
			this.colorFramePanel.TabIndex = 25;
			this.colorFramePanel.TabStop = false;
			this.colorFramePanel.Text = c.v("");
			this.colorFramePanel.TextAlign = ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.colorFramePanel, "");
			//
			// colorPanel
			//
			this.colorPanel.BackColor = Color.White;
			this.colorPanel.Dock = DockStyle.Fill;
			this.colorPanel.Location = new Point(0, 0);
			this.colorPanel.Name = c.v("");
			this.colorPanel.Size = new Size(18, 18);
			this.colorPanel.TabIndex = 0;
			this.toolTip.SetToolTip(this.colorPanel, c.v("RgBvAG4AdAAgAEMAbwBsAG8AcgA="));
			this.colorPanel.Click += new EventHandler(this.colorPanel_Click);
			//
			// FontSelector
			//
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.underlineButton);
			this.Controls.Add(this.strikeoutButton);
			this.Controls.Add(this.italicButton);
			this.Controls.Add(this.boldButton);
			this.Controls.Add(this.fontFaceComboBox);
			this.Controls.Add(this.fontSizeNumericUpDown);
			this.Controls.Add(this.colorFramePanel);
			this.Name = c.v("");
			this.Size = new Size(281, 27);
			this.toolTip.SetToolTip(this, "");
			((ISupportInitialize)this.fontSizeNumericUpDown).EndInit();
			this.colorFramePanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Wraps a family so the combo box lists it by its Name via ToString.
		/// </summary>
		private class FontFamilyItem
		{
			public FontFamilyItem(FontFamily family)
			{
				this.Family = family;
			}

			public FontFamily Family { get; private set; }

			public override string ToString()
			{
				return this.Family.Name;
			}
		}
	}
}
