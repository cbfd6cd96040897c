/*
 * Edits a page's title and its horizontal and vertical mirror flags in a dialog. The constructor
 * seeds the controls from the page, and OnOK writes them back into that same page object.
 * IsModified afterwards reports whether either flip flag changed; a cancel leaves the page
 * untouched and IsModified false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.PluginsInterface.AutoDesigner;

/// <summary>
/// Provides the edit page dialog box used by Visions application.
/// </summary>
public sealed class PageEditForm : SkinnedForm {
    private System.ComponentModel.IContainer components;
    private Dranefen.GUI.Button okButton;
    private System.Windows.Forms.TextBox pageName;
    private System.Windows.Forms.Label label1;
    private Dranefen.GUI.Button cancelButton;
    private Dranefen.GUI.CheckBox mirrorVertically;
    private Dranefen.GUI.CheckBox mirrorHorizontally;

    private Page originalPage;
    private Boolean pageChanged;

    /// <summary>
    /// Initializes new instance of the <see cref="PageEditForm"/> class.
    /// </summary>
    /// 
    /// <param name="page">Page which is edited.</param>
    public PageEditForm(Page page) {
        this.InitializeComponent();

        this.pageChanged = false;
        this.originalPage = page;

        this.pageName.Text = page.Title;
        this.mirrorVertically.Checked = page.FlipVertically;
        this.mirrorHorizontally.Checked = page.FlipHorizontally;
    }

    /// <summary>
    /// Release acquired resources.
    /// </summary>
    /// 
    /// <param name="disposing">Indicates if managed or unamanged resources are disposing.</param>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Component Designer generated code
    /// </summary>
    private void InitializeComponent() {
        this.label1 = new System.Windows.Forms.Label();
        this.pageName = new System.Windows.Forms.TextBox();
        this.okButton = new Dranefen.GUI.Button();
        this.cancelButton = new Dranefen.GUI.Button();
        this.mirrorHorizontally = new Dranefen.GUI.CheckBox();
        this.mirrorVertically = new Dranefen.GUI.CheckBox();
        this.ContainerPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // ContainerPanel
        // 
        this.ContainerPanel.Controls.Add(this.mirrorVertically);
        this.ContainerPanel.Controls.Add(this.mirrorHorizontally);
        this.ContainerPanel.Controls.Add(this.cancelButton);
        this.ContainerPanel.Controls.Add(this.okButton);
        this.ContainerPanel.Controls.Add(this.pageName);
        this.ContainerPanel.Controls.Add(this.label1);
        this.ContainerPanel.Size = new System.Drawing.Size(353, 74);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(3, 7);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(31, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Title:";
        // 
        // pageName
        // 
        this.pageName.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right) )));
        this.pageName.Location = new System.Drawing.Point(33, 4);
        this.pageName.Name = "pageName";
        this.pageName.Size = new System.Drawing.Size(317, 20);
        this.pageName.TabIndex = 0;
        this.pageName.TextChanged += new System.EventHandler(this.OnNameChanged);
        // 
        // okButton
        // 
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.okButton.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte) (20)))), ((int) (((byte) (20)))), ((int) (((byte) (20)))));
        this.okButton.Image = null;
        this.okButton.Location = new System.Drawing.Point(270, 48);
        this.okButton.Name = "okButton";
        this.okButton.Size = new System.Drawing.Size(80, 22);
        this.okButton.SkinPath = "buttonD.png";
        this.okButton.TabIndex = 3;
        this.okButton.Text = "&OK";
        this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.okButton.Click += new System.EventHandler(this.OnOK);
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancelButton.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte) (20)))), ((int) (((byte) (20)))), ((int) (((byte) (20)))));
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Image = null;
        this.cancelButton.Location = new System.Drawing.Point(187, 48);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new System.Drawing.Size(80, 22);
        this.cancelButton.SkinPath = "buttonD.png";
        this.cancelButton.TabIndex = 4;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.cancelButton.Click += new System.EventHandler(this.OnCancel);
        // 
        // mirrorHorizontally
        // 
        this.mirrorHorizontally.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte) (20)))), ((int) (((byte) (20)))), ((int) (((byte) (20)))));
        this.mirrorHorizontally.Checked = false;
        this.mirrorHorizontally.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.mirrorHorizontally.Location = new System.Drawing.Point(33, 26);
        this.mirrorHorizontally.Name = "mirrorHorizontally";
        this.mirrorHorizontally.Pushed = false;
        this.mirrorHorizontally.Size = new System.Drawing.Size(100, 17);
        this.mirrorHorizontally.SkinPath = "checkBoxB.png";
        this.mirrorHorizontally.TabIndex = 1;
        this.mirrorHorizontally.Text = "Mirror horizontal";
        this.mirrorHorizontally.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.mirrorHorizontally.ThreeState = false;
        // 
        // mirrorVertically
        // 
        this.mirrorVertically.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte) (20)))), ((int) (((byte) (20)))), ((int) (((byte) (20)))));
        this.mirrorVertically.Checked = false;
        this.mirrorVertically.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.mirrorVertically.Location = new System.Drawing.Point(33, 43);
        this.mirrorVertically.Name = "mirrorVertically";
        this.mirrorVertically.Pushed = false;
        this.mirrorVertically.Size = new System.Drawing.Size(87, 17);
        this.mirrorVertically.SkinPath = "checkBoxB.png";
        this.mirrorVertically.TabIndex = 2;
        this.mirrorVertically.Text = "Mirror vertical";
        this.mirrorVertically.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.mirrorVertically.ThreeState = false;
        // 
        // PageEditForm
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cancelButton;
        this.CanClose = false;
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(363, 106);
        this.MaximumSize = new System.Drawing.Size(1290, 745);
        this.Name = "EditPageForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Edit page";
        this.ContainerPanel.ResumeLayout(false);
        this.ContainerPanel.PerformLayout();
        this.ResumeLayout(false);

    }

    private void OnOK(Object sender, EventArgs e) {
        // Only the flip flags count as a change. Renaming a page alone leaves this false, while
        // turning a horizontal flip from true to false makes it true.
        pageChanged = originalPage.FlipHorizontally != mirrorHorizontally.Checked || originalPage.FlipVertically != mirrorVertically.Checked;

        // The edits are written straight into the caller's page, so the caller sees them without
        // copying anything back.
        originalPage.Title = pageName.Text;
        originalPage.FlipHorizontally = this.mirrorHorizontally.Checked;
        originalPage.FlipVertically = this.mirrorVertically.Checked;

        DialogResult = DialogResult.OK;
        Close();
    }

    private void OnCancel(Object sender, EventArgs e) {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void OnNameChanged(Object sender, EventArgs e) {
        // Disables OK whenever the title box is emptied and enables it again as soon as text is
        // typed, so after any edit OnOK runs only with a non-empty title.
        okButton.Enabled = !string.IsNullOrEmpty(pageName.Text);
    }

    /// <summary>
    /// Indicates if page's settings has been changed by editing.
    /// </summary>
    public Boolean IsModified() {
        // False until OnOK runs, so it stays false when the dialog is cancelled.
        return pageChanged;
    }
}
