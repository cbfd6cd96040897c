/*
 * Shows a fixed-size skinned dialog whose only content is an AccountChooser filling its container
 * panel. When the chooser raises NewPicture with a FlickrUserEventArgs, the dialog marks its
 * result OK and closes itself, so a caller using ShowDialog learns an account was picked.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Dranefen.GUI;
using Dranefen.FlickrServices;

namespace Dranefen.Flickr
{
    /// <summary>
    /// A skinned account chooser dialog
    /// </summary>
    public sealed class AccountChooseDialog : SkinnedForm
    {

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent, where its NewPicture event is wired to OnAccountChosen.
        /// </summary>
        private AccountChooser accountChooser;

        #region Constructor and disposer

        /// <summary>
        /// Constructor. Initializes the dialog
        /// </summary>
        public AccountChooseDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the resources used by the dialog
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the form's own cleanup always happens.
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer boilerplate

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.accountChooser = new Dranefen.Flickr.AccountChooser();
            this.ContainerPanel.SuspendLayout();
            this.SuspendLayout();
            this.ContainerPanel.Controls.Add(this.accountChooser);
            this.ContainerPanel.Size = new System.Drawing.Size(249, 356);
            this.accountChooser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountChooser.Location = new System.Drawing.Point(0, 0);
            this.accountChooser.MinimumSize = new System.Drawing.Size(250, 355);
            this.accountChooser.Name = global::n.am("YQBjAGMAbwB1AG4AdABDAGgAbwBvAHMAZQByAA==");
            this.accountChooser.Size = new System.Drawing.Size(250, 356);
            this.accountChooser.TabIndex = 0;
            this.accountChooser.NewPicture += new EventHandler<FlickrUserEventArgs>(this.OnAccountChosen);
            this.CanSize = false;
            this.ClientSize = new System.Drawing.Size(259, 388);
            this.MaximumSize = new System.Drawing.Size(1290, 1001);
            this.Name = global::n.am("QQBjAGMAbwB1AG4AdABDAGgAbwBvAHMAZQBEAGkAYQBsAG8AZwA=");
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = global::n.am("QwBoAG8AbwBzAGUAIABhACAAUwBoAGEAcgBpAG4AZwAgAEEAYwBjAG8AdQBuAHQA");
            this.ContainerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Event handler

        /// <summary>
        /// An account was chosen
        /// </summary>
        private void OnAccountChosen(object sender, FlickrUserEventArgs e)
        {
            // Set before Close so ShowDialog returns OK to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            base.Close();
        }

        #endregion
    }
}
