/*
 * A user control that shows a photo's title and description, lets the photo's owner edit them, and
 * saves them through the session connector's Photos_SetMeta. LoadPhoto must run first: it stores
 * the photo id and records the loaded values as a baseline. It also marks the caller as owner when
 * the owner ID matches the caller's ID, then locks the fields and hides the buttons for anyone
 * else. The Apply button runs SaveMetadata, which on success makes the current text the new
 * baseline and raises the saved handlers. The Cancel button restores the baseline and raises the
 * reverted handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Dranefen.GUI;
using Dranefen.FlickrServices;
using Properties = Dranefen.Visions.Properties;

[ToolboxItem(false)]
internal sealed class PhotoMetaPanel: UserControl
{
    #region Events

    public delegate void SavedEventHandler(Object sender, EventArgs args);
    public delegate void RevertedEventHandler(Object sender, EventArgs args);

    #endregion

    #region Attributes
    /// <summary>
    /// Combined handler lists for the saved and reverted notifications; each stays null while no
    /// handler is registered.
    /// </summary>
    private SavedEventHandler applyDel;
    private RevertedEventHandler cancelDel;

    private String id;
    /// <summary>
    /// Baseline values that RevertChanges restores; LoadPhoto sets them and a successful save
    /// replaces them.
    /// </summary>
    private String origin_title;
    private String origin_description;
    private Boolean owner;
    #endregion

    #region Visual
    private System.ComponentModel.IContainer components;
    private TextBox tagsTextBox;
    private Label tagsLabel;
    private Label titleLabel;
    private TextBox titleTextBox;
    private System.Windows.Forms.Panel panelControls;
    private IconButton btnCancel;
    private IconButton btnApply;
    private Dranefen.GUI.Components.ToolTip toolTip;
    #endregion

    #region Events registration

    /// <summary>
    /// Lock-free add: it reads the current list, combines it with h, and CompareExchange swaps the
    /// result in only if the field still holds what was read. If another thread changed the field
    /// in between, the loop retries, so no concurrent registration is lost.
    /// </summary>
    public void AddSavedHandler(SavedEventHandler h)
    {
        SavedEventHandler localh;
        SavedEventHandler oldh;
        do
        {
            localh = applyDel;
            SavedEventHandler newh = (SavedEventHandler)Delegate.Combine(localh, h);
            oldh = System.Threading.Interlocked.CompareExchange(ref applyDel, newh, localh);
        }
        while ((Object)oldh != (Object)localh);
    }

    public void AddRevertedHandler(RevertedEventHandler h)
    {
        RevertedEventHandler localh;
        RevertedEventHandler oldh;
        do
        {
            localh = cancelDel;
            RevertedEventHandler newh = (RevertedEventHandler)Delegate.Combine(localh, h);
            oldh = System.Threading.Interlocked.CompareExchange(ref cancelDel, newh, localh);
        }
        while ((Object)oldh != (Object)localh);
    }


    /// <summary>
    /// Same retry loop built on Delegate.Remove; removing the last handler leaves the field null,
    /// and removing a handler that was never added leaves the list as it was.
    /// </summary>
    public void RemoveSavedHandler(SavedEventHandler h)
    {
        SavedEventHandler localh;
        SavedEventHandler oldh;
        do
        {
            localh = applyDel;
            SavedEventHandler newh = (SavedEventHandler)Delegate.Remove(localh, h);
            oldh = System.Threading.Interlocked.CompareExchange(ref applyDel, newh, localh);
        }
        while ((Object)oldh != (Object)localh);
    }

    public void RemoveRevertedHandler(RevertedEventHandler h)
    {
        RevertedEventHandler localh;
        RevertedEventHandler oldh;
        do
        {
            localh = cancelDel;
            RevertedEventHandler newh = (RevertedEventHandler)Delegate.Remove(localh, h);
            oldh = System.Threading.Interlocked.CompareExchange(ref cancelDel, newh, localh);
        }
        while ((Object)oldh != (Object)localh);
    }

    #endregion

    #region Event raising

    /// <summary>
    /// With no registered handlers nothing is called.
    /// </summary>
    private void OnApplyEvent(Object sender, EventArgs args)
    {
        if (applyDel != null) applyDel(sender, args);
    }

    private void OnCancelEvent(Object sender, EventArgs args)
    {
        if (cancelDel != null) cancelDel(sender, args);
    }
    #endregion

    #region Methods

    public String GetPhotoId()
    {
        return id;
    }

    public String GetTitle()
    {
        return titleTextBox.Text;
    }

    /// <summary>
    /// Returns the tags text box, which LoadPhoto fills from its description argument.
    /// </summary>
    public String GetDescription()
    {
        return tagsTextBox.Text;
    }

    /// <summary>
    /// When id is null the remote call is skipped, yet the baseline still moves to the current text
    /// and the saved handlers still run.
    /// </summary>
    public void SaveMetadata()
    {
        Boolean saved = false;

        try
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            if (id != null) PhotoBrowserPanel.Session.GetConnector().Photos_SetMeta(id, titleTextBox.Text, tagsTextBox.Text);

            String new_title = null;
            String new_description = null;

            new_title = titleTextBox.Text;
            new_description = tagsTextBox.Text;

            origin_title = new_title;
            origin_description = new_description;

            saved = true;

        }
        catch (Exception e)
        {
            String msg = null;

            if (e is FlickrException)
            {
                FlickrException fe = (FlickrException)e;

                // Error code 1 gets its own resource message; any other failure shows the generic
                // message followed by the exception text.
                if (fe.Code == 1)
                {
                    msg = Properties.Resources.error_DescTagsNotUpdated;
                }
                else
                {
                    msg = Properties.Resources.error_OperationFail + fe.Message;
                }
            }
            else
            {
                msg = Properties.Resources.error_OperationFail + e.Message;
            }

            MsgBox.Show(msg,
                Properties.Resources.error_DescTagsChange,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error,
                this);
        }
        finally
        {
            // Runs after success or failure, so the wait cursor is always cleared; handlers fire
            // only when the try block reached its end.
            Cursor = System.Windows.Forms.Cursors.Default;

            if (saved) OnApplyEvent(this, EventArgs.Empty);
        }

    }

    /// <summary>
    /// Touches only the text boxes and handlers; nothing is sent to the connector.
    /// </summary>
    public void RevertChanges()
    {
        titleTextBox.Text = origin_title;
        tagsTextBox.Text = origin_description;

        OnCancelEvent(this, EventArgs.Empty);

    }

    public void LoadPhoto(String ownerID, String ID, String title, String description)
    {
        id = ID;

        // The tags box is enabled only for the Flickr provider, but it is still filled below so
        // its text is kept.
        tagsTextBox.Enabled = PhotoBrowserPanel.Session.GetConnector().Provider == TargetProvider.Flickr;

        titleTextBox.Text = origin_title = title;

        tagsTextBox.Text = origin_description = description;

        owner = ownerID == PhotoBrowserPanel.Session.GetConnector().Caller.ID;

        readOnlyMode();
    }

    private void readOnlyMode()
    {
       // io_status is the negation of owner: for a non-owner both boxes become read-only and both
       // buttons are hidden, and for the owner the reverse holds.
       Boolean io_status = owner == true ? false : true;

        titleTextBox.ReadOnly = io_status;
        tagsTextBox.ReadOnly = io_status;

        btnApply.Visible = owner;
        btnCancel.Visible = owner;

    }

    #endregion


    #region disposer
    protected override void Dispose(bool disposing)
    {
        if (disposing) 
        {
            if (components != null) 
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Component Designer before

    /// <summary>
    /// Builds the child controls and wires the Apply button's Click to SaveMetadata and the Cancel
    /// button's Click to RevertChanges.
    /// </summary>
    private void InitializeComponent()
    {
        this.tagsLabel = new System.Windows.Forms.Label();
        this.tagsTextBox = new System.Windows.Forms.TextBox();
        this.titleTextBox = new System.Windows.Forms.TextBox();
        this.titleLabel = new System.Windows.Forms.Label();
        this.panelControls = new System.Windows.Forms.Panel();
        this.btnCancel = new Dranefen.GUI.IconButton();
        this.btnApply = new Dranefen.GUI.IconButton();
        this.toolTip = new Dranefen.GUI.Components.ToolTip();
        this.panelControls.SuspendLayout();
        this.SuspendLayout();
        // 
        // tagsLabel
        // 
        this.tagsLabel.AutoSize = true;
        this.tagsLabel.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.tagsLabel.Location = new System.Drawing.Point(0, 7);
        this.tagsLabel.Name = "tagsLabel";
        this.tagsLabel.Size = new System.Drawing.Size(35, 13);
        this.tagsLabel.TabIndex = 3;
        this.tagsLabel.Text = "Tags";
        this.tagsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.tagsLabel, string.Empty);
        // 
        // tagsTextBox
        // 
        this.tagsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.tagsTextBox.Location = new System.Drawing.Point(3, 66);
        this.tagsTextBox.Name = "tagsTextBox";
        this.tagsTextBox.Size = new System.Drawing.Size(311, 21);
        this.tagsTextBox.TabIndex = 1;
        this.toolTip.SetToolTip(this.tagsTextBox, string.Empty);
        // 
        // titleTextBox
        // 
        this.titleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.titleTextBox.Location = new System.Drawing.Point(3, 23);
        this.titleTextBox.Name = "titleTextBox";
        this.titleTextBox.Size = new System.Drawing.Size(311, 21);
        this.titleTextBox.TabIndex = 0;
        this.toolTip.SetToolTip(this.titleTextBox, string.Empty);
        // 
        // titleLabel
        // 
        this.titleLabel.AutoSize = true;
        this.titleLabel.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.titleLabel.Location = new System.Drawing.Point(0, 50);
        this.titleLabel.Name = "titleLabel";
        this.titleLabel.Size = new System.Drawing.Size(74, 13);
        this.titleLabel.TabIndex = 3;
        this.titleLabel.Text = "Descripción";
        this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.toolTip.SetToolTip(this.titleLabel, string.Empty);
        // 
        // panelControls
        // 
        this.panelControls.Controls.Add(this.btnCancel);
        this.panelControls.Controls.Add(this.btnApply);
        this.panelControls.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelControls.Location = new System.Drawing.Point(0, 92);
        this.panelControls.Name = "panelControls";
        this.panelControls.Size = new System.Drawing.Size(317, 36);
        this.panelControls.TabIndex = 8;
        this.toolTip.SetToolTip(this.panelControls, string.Empty);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.BaseColor = System.Drawing.Color.Empty;
        this.btnCancel.Image = (System.Drawing.Image)ImageResources3.GetBitmap33();
        this.btnCancel.Location = new System.Drawing.Point(250, 2);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.False;
        this.btnCancel.Size = new System.Drawing.Size(32, 32);
        this.btnCancel.SkinPath = "alphaDetailsTextButton";
        this.btnCancel.TabIndex = 1;
        this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.btnCancel, Properties.Resources.ttip_Cancel);
        this.btnCancel.Click += delegate(object sender, EventArgs args) { RevertChanges(); };
        // 
        // btnApply
        // 
        this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnApply.BaseColor = System.Drawing.Color.Empty;
        this.btnApply.Image = (System.Drawing.Image)ImageResources3.GetBitmap35();
        this.btnApply.Location = new System.Drawing.Point(283, 2);
        this.btnApply.Name = "btnApply";
        this.btnApply.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.False;
        this.btnApply.Size = new System.Drawing.Size(32, 32);
        this.btnApply.SkinPath = "alphaDetailsTextButton";
        this.btnApply.TabIndex = 0;
        this.btnApply.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.toolTip.SetToolTip(this.btnApply, Properties.Resources.ttip_Apply);
        this.btnApply.Click += delegate(object sender, EventArgs args) { SaveMetadata(); };
        // 
        // TagsControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tagsLabel);
        this.Controls.Add(this.tagsTextBox);
        this.Controls.Add(this.titleLabel);
        this.Controls.Add(this.titleTextBox);
        this.Controls.Add(this.panelControls);
        this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.Name = "TagsControl";
        this.Size = new System.Drawing.Size(317, 128);
        this.toolTip.SetToolTip(this, string.Empty);
        this.panelControls.ResumeLayout(false);
        this.panelControls.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

}

/// <summary>
/// Plain holder that groups a provider, an item id, a title and a description; the constructor
/// copies its arguments into the public fields.
/// </summary>
public sealed class PhotoMetaData
{
    public TargetProvider Provider;
    public String Description;
    public String PhotoId;
    public String Title;

    public PhotoMetaData(TargetProvider provider, String itemID, String title, String description)
    {
        this.Provider = provider;
        this.Description = description;
        this.PhotoId = itemID;
        this.Title = title;
    }
}
