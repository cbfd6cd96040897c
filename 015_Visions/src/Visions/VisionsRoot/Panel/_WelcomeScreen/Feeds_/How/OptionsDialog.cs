/*
 * Shows a modal dialog that hosts a PrintScaleControl, filled with template parameters, slideshow
 * and thumbnail flags and a display-option choice, with OK and Cancel buttons that set
 * DialogResult and close. The form's height follows the panel. The constructor records the base
 * heights, and after that each panel Resize adds the panel's height above 246 to the form's
 * height.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Dranefen.GUI;
using Dranefen.PluginsInterface.AutoDesigner;
using Button = Dranefen.GUI.Button;

public sealed class OptionsDialog : SkinnedForm
{
	#region *** Private Members ***

	private int
		controlBaseHeight,
		formBaseHeight;

	private IContainer components;

	public PrintScaleControl previewPanel;
	private Button cancelButton;
	private Button okButton;
	#endregion

	#region *** Constructors ***

	public OptionsDialog(TemplateGlobalParameters parameters, bool slideshow, bool useThumbnails, DisplayOptions stock)
	{
		this.InitializeComponent();
		previewPanel.SetTemplate(parameters);
		previewPanel.SetRightButtonEnabled(slideshow);
		previewPanel.SetMiddleButtonEnabled(useThumbnails);
		previewPanel.SetScaleChoice(stock);

		// This is recorded after the panel setup calls, so it holds the form's height after setup.
		formBaseHeight = Height;
		controlBaseHeight = 246;
	}

	#endregion

	#region *** Events ***
	private void OkButtonClick(object sender, EventArgs e)
	{
		DialogResult = DialogResult.OK;
		Close();
	}

	private void CancelButtonClick(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
		Close();
	}

	private void TemplateEditorControlSizeChanged(object sender, EventArgs e)
	{
		// formBaseHeight stays 0 until the constructor sets it, so any Resize raised earlier is
		// ignored. For example, a panel 296 high gives formBaseHeight + 50.
		if (formBaseHeight > 0) // just to be safe 
			Height = formBaseHeight + previewPanel.Height - controlBaseHeight;
	}

	#endregion

	#region *** Methods ***

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) components.Dispose();

		base.Dispose(disposing);
	}

	#endregion

	#region Component Designer generated code

	private void InitializeComponent()
	{
		okButton = new Button();
		cancelButton = new Button();
		previewPanel = new PrintScaleControl();
		this.ContainerPanel.SuspendLayout();
		SuspendLayout();

		this.ContainerPanel.Controls.Add(previewPanel);
		this.ContainerPanel.Controls.Add(cancelButton);
		this.ContainerPanel.Controls.Add(okButton);
		ContainerPanel.Size = new Size(221, 318);
		okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		okButton.BaseColor = Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
		okButton.Image = null;
		okButton.Location = new Point(138, 293);
		okButton.Name = StringDecryptor.DecryptString(-949639344);
		okButton.Size = new Size(80, 22);
		okButton.SkinPath = StringDecryptor.DecryptString(-949639332);
		okButton.TabIndex = 0;
		okButton.Text = StringDecryptor.DecryptString(-949639371);
		okButton.TextAlign = ContentAlignment.MiddleCenter;
		okButton.Click += new EventHandler(this.OkButtonClick);
		// 
		// cancelButton
		// 
		cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		cancelButton.BaseColor = Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Image = null;
		cancelButton.Location = new Point(56, 293);
		cancelButton.Name = StringDecryptor.DecryptString(-949639364);
		cancelButton.Size = new Size(80, 22);
		cancelButton.SkinPath = StringDecryptor.DecryptString(-949639332);
		cancelButton.TabIndex = 2;
		cancelButton.Text = StringDecryptor.DecryptString(-949639380);
		cancelButton.TextAlign = ContentAlignment.MiddleCenter;
		cancelButton.Click += new EventHandler(this.CancelButtonClick);
		previewPanel.Dock = DockStyle.Top;
		previewPanel.SetTemplate((TemplateGlobalParameters)null);

		previewPanel.Location = new Point(0, 0);
		previewPanel.Name = StringDecryptor.DecryptString(-949637003);
		previewPanel.Size = new Size(221, 292);
		previewPanel.TabIndex = 1;
		previewPanel.Resize += new EventHandler(this.TemplateEditorControlSizeChanged);
		AcceptButton = okButton;
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = cancelButton;
		CanSize = false;
		ClientSize = new Size(231, 350);
		Name = StringDecryptor.DecryptString(-949637015);
		StartPosition = FormStartPosition.CenterParent;
		Text = StringDecryptor.DecryptString(-949637056);
		this.ContainerPanel.ResumeLayout(false);
		this.ContainerPanel.PerformLayout();
		ResumeLayout(false);

	}

	#endregion
}
