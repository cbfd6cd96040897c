using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dranefen.BoxNetServices;
using Dranefen.GUI;
using Exceptions;
using FolderSync;

namespace Dranefen.Global
{
    /// <summary>
    /// Uploads files to the Box.net account of <see cref="BoxNetConfiguration"/>: each folder of the files gets a folder
    /// of its name under the backup folder, and each file goes into its folder. Shows the file and the progress; the
    /// upload can be aborted.
    /// </summary>
    public sealed class BackupDialog : SkinnedForm
    {
        private readonly string[] files;
        private volatile bool abort;
        private int shownValue;

        private System.Windows.Forms.Label folderCaptionLabel;
        private System.Windows.Forms.Label folderLabel;
        private System.Windows.Forms.Label fileCaptionLabel;
        private System.Windows.Forms.Label fileLabel;
        private System.Windows.Forms.ProgressBar overallProgress;
        private Dranefen.GUI.Button abortButton;

        public BackupDialog(string[] files)
        {
            this.files = files;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.folderCaptionLabel = new System.Windows.Forms.Label();
            this.folderLabel = new System.Windows.Forms.Label();
            this.fileCaptionLabel = new System.Windows.Forms.Label();
            this.fileLabel = new System.Windows.Forms.Label();
            this.overallProgress = new System.Windows.Forms.ProgressBar();
            this.abortButton = new Dranefen.GUI.Button();
            this.ContainerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContainerPanel
            // 
            this.ContainerPanel.Controls.Add(this.folderCaptionLabel);
            this.ContainerPanel.Controls.Add(this.folderLabel);
            this.ContainerPanel.Controls.Add(this.fileCaptionLabel);
            this.ContainerPanel.Controls.Add(this.fileLabel);
            this.ContainerPanel.Controls.Add(this.overallProgress);
            this.ContainerPanel.Controls.Add(this.abortButton);
            // 
            // folderCaptionLabel
            // 
            this.folderCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.folderCaptionLabel.Location = new System.Drawing.Point(3, 4);
            this.folderCaptionLabel.Size = new System.Drawing.Size(46, 16);
            this.folderCaptionLabel.Text = "Folder:";
            this.folderCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // folderLabel
            // 
            this.folderLabel.AutoEllipsis = true;
            this.folderLabel.Location = new System.Drawing.Point(49, 4);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(335, 16);
            // 
            // fileCaptionLabel
            // 
            this.fileCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.fileCaptionLabel.Location = new System.Drawing.Point(3, 22);
            this.fileCaptionLabel.Size = new System.Drawing.Size(46, 16);
            this.fileCaptionLabel.Text = "File:";
            this.fileCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fileLabel
            // 
            this.fileLabel.AutoEllipsis = true;
            this.fileLabel.Location = new System.Drawing.Point(49, 22);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(335, 16);
            this.fileLabel.Text = "Creating the folders";
            // 
            // overallProgress
            // 
            this.overallProgress.Location = new System.Drawing.Point(6, 44);
            this.overallProgress.Name = "overallProgress";
            this.overallProgress.Size = new System.Drawing.Size(378, 14);
            // 
            // abortButton
            // 
            this.abortButton.Location = new System.Drawing.Point(304, 64);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(80, 22);
            this.abortButton.Text = "&ABORT";
            this.abortButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.abortButton.Click += new System.EventHandler(this.OnAbortClick);
            // 
            // BackupDialog
            // 
            this.CanClose = false;
            this.CanSize = false;
            this.ClientSize = new System.Drawing.Size(400, 124);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Backup to Box.net";
            this.ContainerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Thread worker = new Thread(Work);
            worker.IsBackground = true;
            worker.Start();
        }

        private void Work()
        {
            BoxNetConfiguration configuration = BoxNetConfiguration.Instance;
            DialogResult result = DialogResult.OK;
            try
            {
                BoxNetConnector connector = new BoxNetConnector(configuration.ApiKey, configuration.AuthToken);
                Dictionary<string, SoapFolder> folders = new FolderMapper(connector, configuration.BackupFolderId).CreateFolders(files);
                for (int i = 0; i < files.Length; i++)
                {
                    if (abort)
                        throw new ProcessException();
                    SetProgress(files[i], i * 100 / files.Length);
                    int done = i;
                    BoxNetFileUploader uploader = new BoxNetFileUploader(connector, File.OpenRead(files[i]), Path.GetFileName(files[i]), folders[Path.GetDirectoryName(files[i])].FolderId, UploadMode.Upload, false);
                    uploader.UploadProgress += delegate(object sender, TransferProgressEventArgs e)
                    {
                        if (abort)
                            throw new ProcessException();
                        int value = (int)((done + e.ProgressPercents / 100) * 100 / files.Length);
                        if (value != shownValue)
                            SetProgress(files[done], value);
                    };
                    uploader.UploadFailed += delegate(object sender, UploadFinishedEventArgs e)
                    {
                        if (e.UploadResult == null)
                            throw new IOException("The upload did not reach Box.net.");
                        throw new BoxNetException(e.UploadResult.Status);
                    };
                    uploader.UploadPhotoAndWait();
                }
            }
            catch (ProcessException)
            {
                result = DialogResult.Abort;
            }
            catch (Exception e)
            {
                result = DialogResult.Abort;
                MsgBox.Show(string.Format("The files could not be backed up to Box.net.\n\n{0}", e.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Error, this);
            }
            BeginInvoke(new Action(() =>
            {
                DialogResult = result;
                Close();
            }));
        }

        private void SetProgress(string file, int value)
        {
            shownValue = value;
            BeginInvoke(new Action(() =>
            {
                folderLabel.Text = Path.GetDirectoryName(file);
                fileLabel.Text = Path.GetFileName(file);
                overallProgress.Value = value;
            }));
        }

        private void OnAbortClick(object sender, EventArgs e)
        {
            abortButton.Enabled = false;
            abort = true;
        }
    }
}
