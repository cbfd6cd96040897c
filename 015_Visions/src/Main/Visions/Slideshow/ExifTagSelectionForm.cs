/*
 * A skinned dialog lists the available EXIF tags with checkboxes so the user can choose which tags
 * to permanently remove from the selected photos. FillTagList adds one row per tag, skipping tags
 * whose edit mode is EmptyTag. Each check change rebuilds selectedTags from the checked rows and
 * enables OK only when at least one row is checked. OK asks for confirmation before closing with
 * DialogResult.OK, and the caller then reads the choice through GetSelectedTags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Dranefen.GUI;
using Dranefen.Imaging;

sealed class ExifTagSelectionForm : SkinnedForm
{
  IContainer components;
  Dranefen.GUI.Button cancelButton;
  Dranefen.GUI.Button okButton;
  Label exifLabel;
  ListView exifListView;
  ColumnHeader titleColumn;
  ColumnHeader tagIdColumn;
  ColumnHeader descriptionColumn;
  /// <summary>
  /// Stays null until the first check event, so GetSelectedTags can return null.
  /// </summary>
  private ExifTag[] selectedTags;

  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
      components.Dispose();
    base.Dispose(disposing);
  }
  #region Designer
  private void InitializeComponent()
  {
    this.okButton = new Dranefen.GUI.Button();
    this.cancelButton = new Dranefen.GUI.Button();
    this.exifLabel = new System.Windows.Forms.Label();
    this.exifListView = new System.Windows.Forms.ListView();
    this.titleColumn = new System.Windows.Forms.ColumnHeader();
    this.descriptionColumn = new System.Windows.Forms.ColumnHeader();
    this.tagIdColumn = new System.Windows.Forms.ColumnHeader();
    this.ContainerPanel.SuspendLayout();
    this.SuspendLayout();
    // 
    // ContainerPanel
    // 
    this.ContainerPanel.Controls.Add(this.exifListView);
    this.ContainerPanel.Controls.Add(this.exifLabel);
    this.ContainerPanel.Controls.Add(this.cancelButton);
    this.ContainerPanel.Controls.Add(this.okButton);
    this.ContainerPanel.Font = new System.Drawing.Font("Tahoma", 8.25F);
    this.ContainerPanel.Size = new System.Drawing.Size(390, 268);
    // 
    // bkOK
    // 
    this.okButton.Anchor = ((AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | AnchorStyles.Right));
    this.okButton.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
    this.okButton.Image = ImageResources2.GetBitmap02();
    this.okButton.Location = new System.Drawing.Point(315, 239);
    this.okButton.Name = "bkOK";
    this.okButton.Size = new System.Drawing.Size(68, 24);
    this.okButton.SkinPath = "Resources/Skin/Button";
    this.okButton.TabIndex = 1;
    this.okButton.Text = "OK";
    this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.okButton.Click += new System.EventHandler(this.OkButton_Click);
    // 
    // bkCancel
    // 
    this.cancelButton.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
    this.cancelButton.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
    this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.cancelButton.Image = ImageResources2.GetBitmap08();
    this.cancelButton.Location = new System.Drawing.Point(244, 239);
    this.cancelButton.Name = "bkCancel";
    this.cancelButton.Size = new System.Drawing.Size(68, 24);
    this.cancelButton.SkinPath = "Resources/Skin/Button";
    this.cancelButton.TabIndex = 2;
    this.cancelButton.Text = "Cancel";
    this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.cancelButton.Click += new System.EventHandler
    (
      delegate
      {
        DialogResult = System.Windows.Forms.DialogResult.Cancel;
        Close();
      }
    );
    // 
    // labEXIF
    // 
    this.exifLabel.AutoSize = true;
    this.exifLabel.Location = new System.Drawing.Point(3, 9);
    this.exifLabel.Name = "labEXIF";
    this.exifLabel.Size = new System.Drawing.Size(130, 13);
    this.exifLabel.TabIndex = 2;
    this.exifLabel.Text = "Visible EXIF informations:";
    // 
    // lvExifData
    // 
    this.exifListView.Anchor = ((AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
    this.exifListView.CheckBoxes = true;
    this.exifListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.titleColumn,
            this.descriptionColumn,
            this.tagIdColumn});
    this.exifListView.FullRowSelect = true;
    this.exifListView.HideSelection = false;
    this.exifListView.Location = new System.Drawing.Point(6, 25);
    this.exifListView.MultiSelect = false;
    this.exifListView.Name = "lvExifData";
    this.exifListView.Size = new System.Drawing.Size(377, 209);
    this.exifListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
    this.exifListView.TabIndex = 0;
    this.exifListView.UseCompatibleStateImageBehavior = false;
    this.exifListView.View = System.Windows.Forms.View.Details;
    this.exifListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.TagList_ItemChecked);
    this.exifListView.Layout += new System.Windows.Forms.LayoutEventHandler
    (
      delegate(object sender, System.Windows.Forms.LayoutEventArgs e)
      {
        int width = exifListView.Width;
        titleColumn.Width = (int)(0.3 * width);
        descriptionColumn.Width = (int)(0.5 * width);
        tagIdColumn.Width = -2;
      }
    );
    // 
    // Title
    // 
    this.titleColumn.Text = "Title";
    this.titleColumn.Width = 120;
    // 
    // Description
    // 
    this.descriptionColumn.Text = "Description";
    this.descriptionColumn.Width = 160;
    // 
    // TagID
    // 
    this.tagIdColumn.Text = "TagID";
    this.tagIdColumn.Width = 93;
    // 
    // Form
    // 
    this.AcceptButton = this.okButton;
    this.CancelButton = this.cancelButton;
    this.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F);
    this.ClientSize = new System.Drawing.Size(400, 300);
    this.MaximizeBox = false;
    this.MaximumSize = new System.Drawing.Size(800, 600);
    this.MinimizeBox = false;
    this.MinimumSize = new System.Drawing.Size(300, 300);
    this.Name = "ExifVisibility";
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    this.Text = "Visible EXIF informations";
    this.ContainerPanel.ResumeLayout(false);
    this.ContainerPanel.PerformLayout();
    this.ResumeLayout(false);

  }
  #endregion

  #region Construction
  void FillTagList()
  {
    if (ExifEditor.AvailableTags != null)
    {
      foreach (ExifTag exif in ExifEditor.AvailableTags)
      {
        if (exif.EditMode == ExifEditModes.EmptyTag)
          continue;
        ListViewItem item = new ListViewItem(exif.Title);
        item.SubItems.Add(exif.Description);
        item.SubItems.Add(exif.ID.ToString());
        item.Tag = exif;
        exifListView.Items.Add(item);
      }
      if (exifListView.Items.Count > 0)
        exifListView.Items[0].Selected = true;
    }
  }
  #endregion
  #region Events
  void OkButton_Click(object obj, EventArgs ev)
  {
    DialogResultType dialog = MsgBox.Show("Do you really want to permanently remove the EXIF data from all selected photos?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, this);
    // Answering No leaves the dialog open with the current selection unchanged.
    if (dialog == DialogResultType.Yes)
    {
      DialogResult = System.Windows.Forms.DialogResult.OK;
      Close();
    }
  }
  public ExifTag[] GetSelectedTags()
  {
    return selectedTags;
  }

  void TagList_ItemChecked(object sender, ItemCheckedEventArgs e)
  {
    // Rebuilt on every check event, so the array follows the list's current item order.
    selectedTags = new ExifTag[exifListView.CheckedItems.Count];
    for (int i = 0; i < exifListView.CheckedItems.Count; i++)
    {
      selectedTags[i] = exifListView.CheckedItems[i].Tag as ExifTag;
    }
    okButton.Enabled = (selectedTags != null && selectedTags.Length > 0);
  }
  #endregion
}
