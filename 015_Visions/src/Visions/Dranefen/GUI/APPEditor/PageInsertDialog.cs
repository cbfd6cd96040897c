using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.PluginsInterface.AutoDesigner;

/// <summary>
/// Asks how many pages to add to a template project, whether they are new pages of a kind or copies of a page, and
/// whether they go above or below the selected page.
/// </summary>
public sealed class PageInsertDialog : SkinnedForm {

    /// <summary>What the added pages are made from.</summary>
    public enum PageSourceKind { Customizable, Copy }

    /// <summary>Where the added pages go, relative to the selected page.</summary>
    public enum InsertPosition { Above, Below }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label countLabel;
    private System.Windows.Forms.NumericUpDown countUpDown;
    private System.Windows.Forms.Panel sourcePanel;
    private Dranefen.GUI.RadioButton newPageRadio;
    private System.Windows.Forms.ComboBox pageTypeCombo;
    private Dranefen.GUI.RadioButton copyPageRadio;
    private System.Windows.Forms.ComboBox pageCombo;
    private System.Windows.Forms.Panel positionPanel;
    private Dranefen.GUI.RadioButton aboveRadio;
    private Dranefen.GUI.RadioButton belowRadio;
    private Dranefen.GUI.Button okButton;
    private Dranefen.GUI.Button cancelButton;

    private PagesContainer pages;

    /// <summary>
    /// Initializes new instance of the <see cref="PageInsertDialog"/> class.
    /// </summary>
    /// <param name="pageTypes">The kinds of page the template makes.</param>
    /// <param name="pages">The pages of the project, which can be copied.</param>
    public PageInsertDialog(PageType[] pageTypes, PagesContainer pages) {
        this.InitializeComponent();
        this.pages = pages;

        this.pageTypeCombo.Items.AddRange(pageTypes);
        if (this.pageTypeCombo.Items.Count > 0)
            this.pageTypeCombo.SelectedIndex = 0;

        for (int index = 0; index < pages.Count; index++) {
            if (!(pages[index] is CopyPage))
                this.pageCombo.Items.Add(new PageEntry(index + 1, pages[index]));
        }

        if (this.pageCombo.Items.Count > 0)
            this.pageCombo.SelectedIndex = 0;
        else
            this.copyPageRadio.Enabled = false;

        this.newPageRadio.Enabled = this.pageTypeCombo.Items.Count > 0;
        this.newPageRadio.Checked = this.newPageRadio.Enabled;
        this.copyPageRadio.Checked = !this.newPageRadio.Enabled && this.copyPageRadio.Enabled;
        this.belowRadio.Checked = true;
        OnSourceChanged(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.countLabel = new System.Windows.Forms.Label();
        this.countUpDown = new System.Windows.Forms.NumericUpDown();
        this.sourcePanel = new System.Windows.Forms.Panel();
        this.newPageRadio = new Dranefen.GUI.RadioButton();
        this.pageTypeCombo = new System.Windows.Forms.ComboBox();
        this.copyPageRadio = new Dranefen.GUI.RadioButton();
        this.pageCombo = new System.Windows.Forms.ComboBox();
        this.positionPanel = new System.Windows.Forms.Panel();
        this.aboveRadio = new Dranefen.GUI.RadioButton();
        this.belowRadio = new Dranefen.GUI.RadioButton();
        this.okButton = new Dranefen.GUI.Button();
        this.cancelButton = new Dranefen.GUI.Button();
        ((System.ComponentModel.ISupportInitialize)(this.countUpDown)).BeginInit();
        this.sourcePanel.SuspendLayout();
        this.positionPanel.SuspendLayout();
        this.ContainerPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // ContainerPanel
        // 
        this.ContainerPanel.Controls.Add(this.cancelButton);
        this.ContainerPanel.Controls.Add(this.okButton);
        this.ContainerPanel.Controls.Add(this.positionPanel);
        this.ContainerPanel.Controls.Add(this.sourcePanel);
        this.ContainerPanel.Controls.Add(this.countUpDown);
        this.ContainerPanel.Controls.Add(this.countLabel);
        this.ContainerPanel.Size = new System.Drawing.Size(313, 150);
        // 
        // countLabel
        // 
        this.countLabel.AutoSize = true;
        this.countLabel.Location = new System.Drawing.Point(3, 7);
        this.countLabel.Name = "countLabel";
        this.countLabel.TabIndex = 0;
        this.countLabel.Text = "Pages to add:";
        // 
        // countUpDown
        // 
        this.countUpDown.Location = new System.Drawing.Point(90, 4);
        this.countUpDown.Minimum = 1;
        this.countUpDown.Maximum = 100;
        this.countUpDown.Name = "countUpDown";
        this.countUpDown.Size = new System.Drawing.Size(50, 20);
        this.countUpDown.TabIndex = 1;
        this.countUpDown.Value = 1;
        // 
        // sourcePanel
        // 
        this.sourcePanel.Controls.Add(this.pageCombo);
        this.sourcePanel.Controls.Add(this.copyPageRadio);
        this.sourcePanel.Controls.Add(this.pageTypeCombo);
        this.sourcePanel.Controls.Add(this.newPageRadio);
        this.sourcePanel.Location = new System.Drawing.Point(3, 30);
        this.sourcePanel.Name = "sourcePanel";
        this.sourcePanel.Size = new System.Drawing.Size(307, 52);
        this.sourcePanel.TabIndex = 2;
        // 
        // newPageRadio
        // 
        this.newPageRadio.Location = new System.Drawing.Point(0, 3);
        this.newPageRadio.Name = "newPageRadio";
        this.newPageRadio.Size = new System.Drawing.Size(85, 17);
        this.newPageRadio.TabIndex = 0;
        this.newPageRadio.Text = "New page:";
        this.newPageRadio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.newPageRadio.CheckedChanged += new Dranefen.GUI.RadioButton.CheckedChangedHandler(this.OnSourceChanged);
        // 
        // pageTypeCombo
        // 
        this.pageTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.pageTypeCombo.Location = new System.Drawing.Point(87, 1);
        this.pageTypeCombo.Name = "pageTypeCombo";
        this.pageTypeCombo.Size = new System.Drawing.Size(220, 21);
        this.pageTypeCombo.TabIndex = 1;
        // 
        // copyPageRadio
        // 
        this.copyPageRadio.Location = new System.Drawing.Point(0, 30);
        this.copyPageRadio.Name = "copyPageRadio";
        this.copyPageRadio.Size = new System.Drawing.Size(85, 17);
        this.copyPageRadio.TabIndex = 2;
        this.copyPageRadio.Text = "Copy of:";
        this.copyPageRadio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.copyPageRadio.CheckedChanged += new Dranefen.GUI.RadioButton.CheckedChangedHandler(this.OnSourceChanged);
        // 
        // pageCombo
        // 
        this.pageCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.pageCombo.Location = new System.Drawing.Point(87, 28);
        this.pageCombo.Name = "pageCombo";
        this.pageCombo.Size = new System.Drawing.Size(220, 21);
        this.pageCombo.TabIndex = 3;
        // 
        // positionPanel
        // 
        this.positionPanel.Controls.Add(this.belowRadio);
        this.positionPanel.Controls.Add(this.aboveRadio);
        this.positionPanel.Location = new System.Drawing.Point(3, 88);
        this.positionPanel.Name = "positionPanel";
        this.positionPanel.Size = new System.Drawing.Size(307, 22);
        this.positionPanel.TabIndex = 3;
        // 
        // aboveRadio
        // 
        this.aboveRadio.Location = new System.Drawing.Point(0, 3);
        this.aboveRadio.Name = "aboveRadio";
        this.aboveRadio.Size = new System.Drawing.Size(140, 17);
        this.aboveRadio.TabIndex = 0;
        this.aboveRadio.Text = "Above the selected page";
        this.aboveRadio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // belowRadio
        // 
        this.belowRadio.Location = new System.Drawing.Point(150, 3);
        this.belowRadio.Name = "belowRadio";
        this.belowRadio.Size = new System.Drawing.Size(140, 17);
        this.belowRadio.TabIndex = 1;
        this.belowRadio.Text = "Below the selected page";
        this.belowRadio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // okButton
        // 
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.okButton.Image = null;
        this.okButton.Location = new System.Drawing.Point(230, 124);
        this.okButton.Name = "okButton";
        this.okButton.Size = new System.Drawing.Size(80, 22);
        this.okButton.TabIndex = 4;
        this.okButton.Text = "&OK";
        this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.okButton.Click += new System.EventHandler(this.OnOK);
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Image = null;
        this.cancelButton.Location = new System.Drawing.Point(147, 124);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new System.Drawing.Size(80, 22);
        this.cancelButton.TabIndex = 5;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.cancelButton.Click += new System.EventHandler(this.OnCancel);
        // 
        // PageInsertDialog
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cancelButton;
        this.CanSize = false;
        this.ClientSize = new System.Drawing.Size(323, 182);
        this.Name = "PageInsertDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Add pages";
        ((System.ComponentModel.ISupportInitialize)(this.countUpDown)).EndInit();
        this.sourcePanel.ResumeLayout(false);
        this.positionPanel.ResumeLayout(false);
        this.ContainerPanel.ResumeLayout(false);
        this.ContainerPanel.PerformLayout();
        this.ResumeLayout(false);
    }

    private void OnSourceChanged(object sender, EventArgs e) {
        this.pageTypeCombo.Enabled = this.newPageRadio.Checked;
        this.pageCombo.Enabled = this.copyPageRadio.Checked;
        this.okButton.Enabled = this.newPageRadio.Checked || this.copyPageRadio.Checked;
    }

    private void OnOK(Object sender, EventArgs e) {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void OnCancel(Object sender, EventArgs e) {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    /// <summary>
    /// Returns how many pages to add.
    /// </summary>
    public int GetAddCount() {
        return (int)this.countUpDown.Value;
    }

    /// <summary>
    /// Returns whether the pages are new pages of a kind or copies of a page.
    /// </summary>
    public PageSourceKind GetSourceKind() {
        return this.copyPageRadio.Checked ? PageSourceKind.Copy : PageSourceKind.Customizable;
    }

    /// <summary>
    /// Returns the kind of the new pages.
    /// </summary>
    public PageType GetSelectedPageType() {
        return this.pageTypeCombo.SelectedItem as PageType;
    }

    /// <summary>
    /// Returns the page the added pages copy.
    /// </summary>
    public Page GetSelectedPage() {
        PageEntry entry = this.pageCombo.SelectedItem as PageEntry;
        return entry != null ? entry.Page : null;
    }

    /// <summary>
    /// Returns where the pages go, relative to the selected page.
    /// </summary>
    public InsertPosition GetInsertPosition() {
        return this.aboveRadio.Checked ? InsertPosition.Above : InsertPosition.Below;
    }

    private sealed class PageEntry {
        public readonly int Number;
        public readonly Page Page;

        public PageEntry(int number, Page page) {
            Number = number;
            Page = page;
        }

        public override string ToString() {
            return String.Format(CultureInfo.CurrentCulture, "{0}. {1}", Number, Page.Title);
        }
    }
}
