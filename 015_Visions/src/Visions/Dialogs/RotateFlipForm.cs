/*
 * A skinned dialog for choosing a rotation in 90-degree steps, with horizontal and vertical flip
 * check boxes, that turns the choice into a RotateFlipType when OK is clicked. The angle
 * selector's AngleChanged handler keeps the angle field current. The OK handler combines it with
 * both check boxes, and callers read the results through GetAngle and GetRotateFlipType after the
 * dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.Global;
using Dranefen.GUI;
using Dranefen.Languages;

internal sealed class RotateFlipForm : SkinnedForm
{
	/// <summary>
	/// Set only in okButton_Click, so it stays RotateNoneFlipNone until OK has been clicked.
	/// </summary>
	RotateFlipType	orientation = RotateFlipType.RotateNoneFlipNone;
	/// <summary>
	/// Mirrors the selector's angle; a value other than 0, 90, 180 or 270 matches no switch case
	/// and leaves orientation as it was.
	/// </summary>
	int				angle = 0;

	System.ComponentModel.IContainer	components = null;
	Dranefen.GUI.Button					okButton;
	Dranefen.GUI.Button					cancelButton;
	Dranefen.GUI.CheckBox					checkBoxHorz;
	Dranefen.GUI.CheckBox					checkBoxVert;
	System.Windows.Forms.Label			labelTop;
	System.Windows.Forms.Label			labelRight;
	System.Windows.Forms.Label			labelLeft;
	System.Windows.Forms.Label			labelBottom;
	Dranefen.GUI.AngleSelector				angleSelector;

	//-----------------------------------------------------------

	// Constructor
	public RotateFlipForm()
	{
		InitializeComponent();
	}

	// Get the angle
	public int GetAngle()
	{
		return angle;
	}

	// Get the orientation
	public RotateFlipType GetRotateFlipType()
	{
		return orientation;
	}

	// Called when user press OK button
	private void okButton_Click(object sender, EventArgs e)
	{
		// Update orientation
		switch (angle)
		{
			case 0:
				// Both boxes checked is a flip in X and in Y, which equals a 180-degree turn. A
				// vertical-only flip equals a 180-degree turn plus a horizontal flip, so 0 with
				// vertical only gives Rotate180FlipX.
				if (!checkBoxHorz.Checked && !checkBoxVert.Checked)
					orientation = RotateFlipType.RotateNoneFlipNone;
				else if (checkBoxHorz.Checked && checkBoxVert.Checked)
					orientation = RotateFlipType.Rotate180FlipNone;
				else if (checkBoxHorz.Checked)
					orientation = RotateFlipType.RotateNoneFlipX;
				else
					orientation = RotateFlipType.Rotate180FlipX;
				break;
			case 90:
				if (!checkBoxHorz.Checked && !checkBoxVert.Checked)
					orientation = RotateFlipType.Rotate90FlipNone;
				else if (checkBoxHorz.Checked && checkBoxVert.Checked)
					orientation = RotateFlipType.Rotate270FlipNone;
				else if (checkBoxHorz.Checked)
					orientation = RotateFlipType.Rotate90FlipX;
				else
					orientation = RotateFlipType.Rotate270FlipX;
				break;
			case 180:
				if (!checkBoxHorz.Checked && !checkBoxVert.Checked)
					orientation = RotateFlipType.Rotate180FlipNone;
				else if (checkBoxHorz.Checked && checkBoxVert.Checked)
					orientation = RotateFlipType.RotateNoneFlipNone;
				else if (checkBoxHorz.Checked)
					orientation = RotateFlipType.Rotate180FlipX;
				else
					orientation = RotateFlipType.RotateNoneFlipX;
				break;
			case 270:
				// For example, 270 with vertical only becomes 270+180=450, which wraps to 90, plus
				// a horizontal flip: Rotate90FlipX.
				if (!checkBoxHorz.Checked && !checkBoxVert.Checked)
					orientation = RotateFlipType.Rotate270FlipNone;
				else if (checkBoxHorz.Checked && checkBoxVert.Checked)
					orientation = RotateFlipType.Rotate90FlipNone;
				else if (checkBoxHorz.Checked)
					orientation = RotateFlipType.Rotate270FlipX;
				else
					orientation = RotateFlipType.Rotate90FlipX;
				break;
		}
	}

	// Called when user changes angle
	private void rotationAngleSelector_AngleChanged(object sender, EventArgs e)
	{
		angle = angleSelector.Angle;
	}

	// Called when Cancel was clicked
	private void cancelButton_Click(object sender, EventArgs e)
	{
		// Resets only the angle, so GetAngle returns 0 after Cancel, while orientation keeps its
		// last value.
		angle = 0;
	}

	// Called on HelpRequested event
	private void RotateFlipForm_HelpRequested(object sender, HelpEventArgs e)
	{
		MainApplication.ShowHelp(this, ApplicationHelpTopics.RGBRotationAngle);
	}

	// Called when form closed
	protected override void Dispose(bool disposing)
	{
		// Managed components are released only on an explicit dispose, not from a finalizer.
		if (disposing)
		{
			if (components != null)
			{
				// Dispose main components
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	// Create form controls
	private void InitializeComponent()
	{
		this.okButton = new Dranefen.GUI.Button();
		this.cancelButton = new Dranefen.GUI.Button();
		this.checkBoxHorz = new Dranefen.GUI.CheckBox();
		this.checkBoxVert = new Dranefen.GUI.CheckBox();
		this.labelTop = new System.Windows.Forms.Label();
		this.labelBottom = new System.Windows.Forms.Label();
		this.labelLeft = new System.Windows.Forms.Label();
		this.labelRight = new System.Windows.Forms.Label();
		this.angleSelector = new Dranefen.GUI.AngleSelector();
		this.ContainerPanel.SuspendLayout();
		this.SuspendLayout();
		// ContainerPanel
		this.ContainerPanel.Controls.Add(this.angleSelector);
		this.ContainerPanel.Controls.Add(this.labelRight);
		this.ContainerPanel.Controls.Add(this.labelLeft);
		this.ContainerPanel.Controls.Add(this.labelBottom);
		this.ContainerPanel.Controls.Add(this.labelTop);
		this.ContainerPanel.Controls.Add(this.checkBoxVert);
		this.ContainerPanel.Controls.Add(this.checkBoxHorz);
		this.ContainerPanel.Controls.Add(this.cancelButton);
		this.ContainerPanel.Controls.Add(this.okButton);
		this.ContainerPanel.Size = new System.Drawing.Size(241, 122);
		// okButton
		this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.okButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Image = ImageResources2.GetBitmap02();
		this.okButton.Location = new System.Drawing.Point(167, 95);
		this.okButton.Name = StringDecryptor.DecryptString(-949646025);
		this.okButton.Size = new System.Drawing.Size(70, 24);
		this.okButton.SkinPath = StringDecryptor.DecryptString(-949639332);
		this.okButton.TabIndex = 3;
		this.okButton.Text = StringDecryptor.DecryptString(-949646044);
		this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		// cancelButton
		this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.cancelButton.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Image = ImageResources2.GetBitmap08();
		this.cancelButton.Location = new System.Drawing.Point(94, 95);
		this.cancelButton.Name = StringDecryptor.DecryptString(-949646034);
		this.cancelButton.Size = new System.Drawing.Size(70, 24);
		this.cancelButton.SkinPath = StringDecryptor.DecryptString(-949639332);
		this.cancelButton.TabIndex = 4;
		this.cancelButton.Text = StringDecryptor.DecryptString(-949633276);
		this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
		// checkBoxHorz
		this.checkBoxHorz.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
		this.checkBoxHorz.Checked = false;
		this.checkBoxHorz.CheckState = System.Windows.Forms.CheckState.Unchecked;
		this.checkBoxHorz.Location = new System.Drawing.Point(125, 31);
		this.checkBoxHorz.Name = StringDecryptor.DecryptString(-949619575);
		this.checkBoxHorz.Pushed = false;
		this.checkBoxHorz.Size = new System.Drawing.Size(100, 17);
		this.checkBoxHorz.SkinPath = StringDecryptor.DecryptString(-949639883);
		this.checkBoxHorz.TabIndex = 1;
		this.checkBoxHorz.Text = StringDecryptor.DecryptString(-949634270);
		this.checkBoxHorz.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.checkBoxHorz.ThreeState = false;
		// checkBoxVert
		this.checkBoxVert.BaseColor = System.Drawing.Color.FromArgb(20, 20, 20);
		this.checkBoxVert.Checked = false;
		this.checkBoxVert.CheckState = System.Windows.Forms.CheckState.Unchecked;
		this.checkBoxVert.Location = new System.Drawing.Point(125, 51);
		this.checkBoxVert.Name = StringDecryptor.DecryptString(-949619360);
		this.checkBoxVert.Pushed = false;
		this.checkBoxVert.Size = new System.Drawing.Size(87, 17);
		this.checkBoxVert.SkinPath = StringDecryptor.DecryptString(-949639883);
		this.checkBoxVert.TabIndex = 2;
		this.checkBoxVert.Text = StringDecryptor.DecryptString(-949634062);
		this.checkBoxVert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.checkBoxVert.ThreeState = false;
		// labelTop
		this.labelTop.AutoSize = true;
		this.labelTop.Location = new System.Drawing.Point(55, 7);
		this.labelTop.Name = StringDecryptor.DecryptString(-949640384);
		this.labelTop.Size = new System.Drawing.Size(19, 13);
		this.labelTop.TabIndex = 5;
		this.labelTop.Text = StringDecryptor.DecryptString(-949619370);
		// labelBottom
		this.labelBottom.AutoSize = true;
		this.labelBottom.Location = new System.Drawing.Point(48, 82);
		this.labelBottom.Name = StringDecryptor.DecryptString(-949639637);
		this.labelBottom.Size = new System.Drawing.Size(31, 13);
		this.labelBottom.TabIndex = 5;
		this.labelBottom.Text = StringDecryptor.DecryptString(-949619389);
		// labelLeft
		this.labelLeft.AutoSize = true;
		this.labelLeft.Location = new System.Drawing.Point(3, 44);
		this.labelLeft.Name = StringDecryptor.DecryptString(-949640511);
		this.labelLeft.Size = new System.Drawing.Size(31, 13);
		this.labelLeft.TabIndex = 5;
		this.labelLeft.Text = StringDecryptor.DecryptString(-949619408);
		// labelRight
		this.labelRight.AutoSize = true;
		this.labelRight.Location = new System.Drawing.Point(92, 44);
		this.labelRight.Name = StringDecryptor.DecryptString(-949639307);
		this.labelRight.Size = new System.Drawing.Size(25, 13);
		this.labelRight.TabIndex = 5;
		this.labelRight.Text = StringDecryptor.DecryptString(-949619423);
		// angleSelector
		this.angleSelector.AngleSteps = 90;
		this.angleSelector.Location = new System.Drawing.Point(32, 22);
		this.angleSelector.Name = StringDecryptor.DecryptString(-949619412);
		this.angleSelector.Size = new System.Drawing.Size(58, 58);
		this.angleSelector.TabIndex = 0;
		this.angleSelector.AngleChanged += new System.EventHandler(this.rotationAngleSelector_AngleChanged);
		// RotateFlipForm
		this.AcceptButton = this.okButton;
		this.CancelButton = this.cancelButton;
		this.CanSize = false;
		this.ClientSize = new System.Drawing.Size(251, 154);
		this.MaximumSize = new System.Drawing.Size(1290, 1001);
		this.Name = StringDecryptor.DecryptString(-949619427);
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringDecryptor.DecryptString(-949643063);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RotateFlipForm_HelpRequested);
		this.ContainerPanel.ResumeLayout(false);
		this.ContainerPanel.PerformLayout();
		this.ResumeLayout(false);
	}
}
