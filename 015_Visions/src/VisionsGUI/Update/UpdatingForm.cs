/*
 * A skinned progress dialog that stays on top, cannot be closed or resized, and shows a status
 * line, a percentage bar and a Cancel button. SetStatus and SetProgress store their value so
 * GetStatus and GetProgress can read it back, and they push the change to the controls through
 * InvokeManager. Cancel subscribers are added and removed lock-free with AddCancelled and
 * RemoveCancelled, and are raised by a click on Cancel.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.General;

internal sealed class ProgressForm : Dranefen.GUI.SkinnedForm
{
    #region Fields (8) 

    private IContainer components;
    private Dranefen.GUI.Button BtnCancel;
    private Dranefen.GUI.ProgressBar ProgStatus;
    private System.Windows.Forms.Label LblText;
    private System.Windows.Forms.Panel panelForm;
    private float percentage;
    private string text;
    private EventHandler m_cancelEvent;

    #endregion Fields 

    #region Methods (13) 

    // Protected Methods (1) 

    protected override void Dispose(bool disposing) 
	{
        if (disposing) 
		{
            if (components != null)
                components.Dispose();
        }
        base.Dispose(disposing);
	}

    // Private Methods (1) 

    private void InitializeComponent() 
	{
        this.BtnCancel = new Dranefen.GUI.Button();
        this.ProgStatus = new Dranefen.GUI.ProgressBar();
        this.LblText = new System.Windows.Forms.Label();
        this.panelForm = new System.Windows.Forms.Panel();
        this.ContainerPanel.SuspendLayout();
        this.panelForm.SuspendLayout();
        this.SuspendLayout();
		// 
		// ContainerPanel
		// 
		this.ContainerPanel.Controls.Add(this.panelForm);
		this.ContainerPanel.Size = new System.Drawing.Size(390, 61);
		// 
		// BtnCancel
		// 
		this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.BtnCancel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
		this.BtnCancel.Image = null;
        this.BtnCancel.Location = new System.Drawing.Point(306, 36);
		this.BtnCancel.Name = "BtnCancel";
        this.BtnCancel.Size = new System.Drawing.Size(80, 22);
        this.BtnCancel.SkinPath = "Controls/Main/Button";
		this.BtnCancel.TabIndex = 0;
		this.BtnCancel.Text = "Cancel";
        this.BtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.BtnCancel.Click += new System.EventHandler(this.BtnCancelClick);
		// 
		// ProgStatus
		// 
		this.ProgStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
        this.ProgStatus.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
		this.ProgStatus.Location = new System.Drawing.Point(3, 19);
        this.ProgStatus.Name = "ProgStatus";
        this.ProgStatus.ProgressWrap = Dranefen.GUI.TextureWrapMode.Tile;
		this.ProgStatus.Pushed = false;
		this.ProgStatus.Size = new System.Drawing.Size(384, 14);
		this.ProgStatus.TabIndex = 1;
		this.ProgStatus.TabStop = false;
        this.ProgStatus.Text = "Downloading Update";
        this.ProgStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.ProgStatus.TweenType = Dranefen.General.Tween.TweenType.Outer;
        this.ProgStatus.Value = 0;
		this.ProgStatus.ValueFormat = "{0}%";
		// 
		// LblText
		// 
		this.LblText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.LblText.Location = new System.Drawing.Point(2, 3);
		this.LblText.Name = "LblText";
		this.LblText.Size = new System.Drawing.Size(381, 16);
		this.LblText.TabIndex = 2;
		this.LblText.Text = "Checking for Updates";
		// 
		// panelForm
		// 
		this.panelForm.Controls.Add(this.LblText);
		this.panelForm.Controls.Add(this.BtnCancel);
		this.panelForm.Controls.Add(this.ProgStatus);
        this.panelForm.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panelForm.Location = new System.Drawing.Point(0, 0);
		this.panelForm.Name = "panelForm";
		this.panelForm.Size = new System.Drawing.Size(390, 61);
		this.panelForm.TabIndex = 0;
		// 
		// UpdatingForm
		// 
        this.CanClose = false;
        this.CanSize = false;
		this.ClientSize = new System.Drawing.Size(400, 93);
        this.Name = "UpdatingForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.TopMost = true;
        this.ContainerPanel.ResumeLayout(false);
        this.panelForm.ResumeLayout(false);
        this.panelForm.PerformLayout();
        this.ResumeLayout(false);

	}

    // Public Methods (8) 

    public void AddCancelled(EventHandler handler)
    {
        // This is a compare-and-swap loop. If another thread changes m_cancelEvent between this
        // read and the exchange, the exchange fails and the loop retries with the fresh list, so
        // no concurrent subscription is lost.
        EventHandler cancelEvent = m_cancelEvent;
        EventHandler newEvent;
        do
        {
            newEvent = cancelEvent;
            EventHandler tempEvent = (EventHandler)Delegate.Combine(newEvent, handler);
            cancelEvent = System.Threading.Interlocked.CompareExchange(ref m_cancelEvent, tempEvent, newEvent);
        } while (cancelEvent != newEvent);
    }

    /// <summary>
    /// Gets the last text that was set
    /// </summary>
    public string GetStatus()
    {
        return text;
    }

    /// <summary>
    /// Gets the last progress value that was set
    /// </summary>
    /// <returns>The value</returns>
    public float GetProgress()
    {
        return percentage;
    }

    public void RemoveCancelled(EventHandler handler)
    {
        EventHandler cancelEvent = m_cancelEvent;
        EventHandler newEvent;
        do
        {
            newEvent = cancelEvent;
            // Removing a handler that was never added leaves the list unchanged.
            EventHandler tempEvent = (EventHandler)Delegate.Remove(newEvent, handler);
            cancelEvent = System.Threading.Interlocked.CompareExchange(ref m_cancelEvent, tempEvent, newEvent);
        } while (cancelEvent != newEvent);
    }

    public void EnableCancel() 
	{
        InvokeManager.SetEnabled(BtnCancel, true); 
	}

    public void DisableCancel() 
	{
        InvokeManager.SetEnabled(BtnCancel, false);
	}

    /// <summary>
    /// Sets the text
    /// </summary>
    /// <param name="text">The text</param>
    public void SetStatus(string text) {
        this.text = text;
        InvokeManager.SetText(LblText, text);
    }

    /// <summary>
    /// Sets the progress
    /// </summary>
    /// <param name="percentage">The precentage</param>
    public void SetProgress(float percentage) 
	{
        this.percentage = percentage;
		// The value is taken as a fraction, scaled by 100 and truncated. For example, 0.456
		// becomes 45.
		InvokeManager.Generic.InvokeMethod(this, new ParameterizedInvokeHandler(InvokeSetProgressbarValue), new object[] { ProgStatus, (int)(percentage * 100) });
	}

    // Private Methods (3) 

    private void BtnCancelClick(object sender, EventArgs e) {
        // Disabling the button first means later clicks raise nothing until EnableCancel runs.
        BtnCancel.Enabled = false;
        OnCancel(EventArgs.Empty);
    }

    private void InvokeSetProgressbarValue(object[] args)
    {
        Dranefen.GUI.ProgressBar prog = (Dranefen.GUI.ProgressBar)args[0];
        // The argument order must match the array built in SetProgress, with the bar first and the
        // boxed int second.
        prog.Value = (int)args[1];
    }

    /// <summary>
    /// Raises the cancel event
    /// </summary>
    /// <param name="args">The args</param>
    private void OnCancel(EventArgs args)
    {
        // Clicking Cancel with no subscribers only disables the button.
        if (m_cancelEvent != null)
            m_cancelEvent(this, args);
    }

    #endregion Methods 
}
