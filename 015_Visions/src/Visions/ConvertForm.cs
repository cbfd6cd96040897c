using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.GUI;
using Dranefen.Imaging;
using Dranefen.Global;

public sealed class ConversionProgressForm : SkinnedForm
{
	string[] files;
	IPhotoSource[] tasks;
	Thread workThread = null;
	bool cancel = false;
	bool showWarnings;

	object lockable= new Object();

	#region Designer Code
	private System.ComponentModel.IContainer components;
    private Dranefen.GUI.ProgressBar overallProgress;
    private System.Windows.Forms.Label labelDir;
    private Dranefen.GUI.Button buttonCancel;
    private System.Windows.Forms.Label overallProgressLabel;
    private System.Windows.Forms.Label fileProgressLabel;
    private System.Windows.Forms.Label statusLabel;
    private System.Windows.Forms.Label statusHintLabel;
    private System.Windows.Forms.Label labelFile;
	#endregion

    public ConversionProgressForm(String[] files, IPhotoSource[] tasks)
        : this(files, tasks, true)
    {
    }

    public ConversionProgressForm(String[] files,IPhotoSource[] tasks, bool showWarnings)
	{
		InitializeComponent();

        this.files = files;
        this.tasks = tasks;
        this.cancel = false;
        this.showWarnings = showWarnings;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
				components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConversionProgressForm));
        this.overallProgress = new Dranefen.GUI.ProgressBar();
        this.buttonCancel = new Dranefen.GUI.Button();
        this.labelDir = new System.Windows.Forms.Label();
        this.overallProgressLabel = new System.Windows.Forms.Label();
        this.fileProgressLabel = new System.Windows.Forms.Label();
        this.statusLabel = new System.Windows.Forms.Label();
        this.statusHintLabel = new System.Windows.Forms.Label();
        this.labelFile = new System.Windows.Forms.Label();
        this.ContainerPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // ContainerPanel
        // 
        this.ContainerPanel.Controls.Add(this.labelFile);
        this.ContainerPanel.Controls.Add(this.statusHintLabel);
        this.ContainerPanel.Controls.Add(this.fileProgressLabel);
        this.ContainerPanel.Controls.Add(this.statusLabel);
        this.ContainerPanel.Controls.Add(this.overallProgressLabel);
        this.ContainerPanel.Controls.Add(this.labelDir);
        this.ContainerPanel.Controls.Add(this.buttonCancel);
        this.ContainerPanel.Controls.Add(this.overallProgress);
        this.ContainerPanel.Size = new System.Drawing.Size(390, 103);
        // 
        // overallProgress
        // 
        this.overallProgress.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.overallProgress.Location = new System.Drawing.Point(49, 54);
        this.overallProgress.Name = "overallProgress";
        this.overallProgress.ProgressWrap = Dranefen.GUI.TextureWrapMode.Stretch;
        this.overallProgress.Pushed = false;
        this.overallProgress.Size = new System.Drawing.Size(334, 14);
        this.overallProgress.TabIndex = 1;
        this.overallProgress.TabStop = false;
        this.overallProgress.Text = "???";
        this.overallProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.overallProgress.TweenType = Dranefen.General.Tween.TweenType.Cubic;
        this.overallProgress.Value = 0;
        this.overallProgress.ValueFormat = "0";
        // 
        // buttonCancel
        // 
        this.buttonCancel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
        this.buttonCancel.Image = null;
        this.buttonCancel.Location = new System.Drawing.Point(303, 74);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new System.Drawing.Size(80, 22);
        this.buttonCancel.SkinPath = "Button";
        this.buttonCancel.TabIndex = 0;
        this.buttonCancel.Text = "&ABORT";
        this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // labelDir
        // 
        this.labelDir.AutoEllipsis = true;
        this.labelDir.Location = new System.Drawing.Point(49, 4);
        this.labelDir.Name = "labelDir";
        this.labelDir.Size = new System.Drawing.Size(335, 13);
        this.labelDir.TabIndex = 2;
        this.labelDir.Text = "???";
        // 
        // overallProgressLabel
        // 
        this.overallProgressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.overallProgressLabel.Location = new System.Drawing.Point(13, 4);
        this.overallProgressLabel.Name = "overallProgressLabel";
        this.overallProgressLabel.Size = new System.Drawing.Size(36, 13);
        this.overallProgressLabel.TabIndex = 3;
        this.overallProgressLabel.Text = "Folder:";
        this.overallProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // fileProgressLabel
        // 
        this.fileProgressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.fileProgressLabel.Location = new System.Drawing.Point(3, 38);
        this.fileProgressLabel.Name = "fileProgressLabel";
        this.fileProgressLabel.Size = new System.Drawing.Size(46, 13);
        this.fileProgressLabel.TabIndex = 3;
        this.fileProgressLabel.Text = "Overall:";
        this.fileProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // statusLabel
        // 
        this.statusLabel.AutoEllipsis = true;
        this.statusLabel.Location = new System.Drawing.Point(49, 38);
        this.statusLabel.Name = "statusLabel";
        this.statusLabel.Size = new System.Drawing.Size(338, 13);
        this.statusLabel.TabIndex = 2;
        this.statusLabel.Text = "Init";
        // 
        // statusHintLabel
        // 
        this.statusHintLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.statusHintLabel.Location = new System.Drawing.Point(20, 21);
        this.statusHintLabel.Name = "statusHintLabel";
        this.statusHintLabel.Size = new System.Drawing.Size(29, 13);
        this.statusHintLabel.TabIndex = 4;
        this.statusHintLabel.Text = "Step:";
        this.statusHintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // labelFile
        // 
        this.labelFile.AutoEllipsis = true;
        this.labelFile.Location = new System.Drawing.Point(49, 21);
        this.labelFile.Name = "labelFile";
        this.labelFile.Size = new System.Drawing.Size(335, 13);
        this.labelFile.TabIndex = 5;
        this.labelFile.Text = "???";
        // 
        // ConversionProgressForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CanClose = false;
        this.CanSize = false;
        this.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.ClientSize = new System.Drawing.Size(400, 135);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ConvertForm";
        this.ShowIcon = true;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Working...";
        this.ContainerPanel.ResumeLayout(false);
        this.ContainerPanel.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion


    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        Text= String.Format("{0} - Converting images", Application.ProductName);

        // With no files or no tasks, the form closes at once with DialogResult.OK.
        if(files!=null && files.Length>0 && tasks!=null && tasks.Length>0)
        {
            String filesString;
            if(files.Length>1)
                filesString= files.Length+"Files";
            else
                filesString= "TheFile"+new FileInfo(files[0]).Name+"TheFile";

            // Every view binder is bound before the user confirms. If any stays unbound, the form
            // closes without starting work.
            for(int i=0; i<tasks.Length && !cancel; i++)
            {
                if(tasks[i] is IViewBinder)
                {
                    IViewBinder viewBinder= tasks[i] as IViewBinder;
                    if(!viewBinder.IsBound())
                    {
                        viewBinder.BindTo(this);
                    }
                    if(!viewBinder.IsBound())
                    {
                        CloseInvoked();
                        return;
                    }
                }
            }
            if(showWarnings)
            {
                DialogResultType dr= MsgBox.Show(
                    String.Format("These images will be changed:\n{0}\nDo you want to go on?", filesString), 
                    "Change images", 
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Warning, 
                    MessageBoxDefaultButton.Button2, 
                    this);
                // Button2 (No) is the default, so pressing Enter declines the change.
                cancel= dr==DialogResultType.No;
            }

            if(!cancel)
            {
                StartWork();
            }
            else
            {
                CloseInvoked();
            }
        }
        else
        {
            CloseInvoked();
        }
    }

	/// <summary>
	/// Called from worker thread to initiate form closing.
	/// </summary>
	delegate void CompleteCallback();
	
	void CloseInvoked()
	{
		// Ensure the method is executed in GUI thread, and restart from start.
        if(this.InvokeRequired)
        {
            CompleteCallback cb= new CompleteCallback(this.CloseInvoked);
			// Invoke waits until the form has set its result and closed.
			Invoke(cb);
            return;
        }
        // A cancelled run ends with Abort, a completed one with OK.
        DialogResult= cancel?DialogResult.Abort:DialogResult.OK;
        Close();
    }

	/// <summary>
	/// Called from worker thread to update progress overall progress indications.
	/// </summary>
	delegate void ProgressCallback(String statusText, String fileText, int value);
	
	void SetProgress(String directoryText, String statusText, int value)
	{
		// Ensure the method is executed in GUI thread, restart if needed.
		if(this.InvokeRequired)
		{
			ProgressCallback cb= new ProgressCallback(this.SetProgress);
            // BeginInvoke queues the update without waiting, so progress reports never stall the
            // worker.
            BeginInvoke(cb, new object[]{directoryText, statusText, value});
            return;
        }

        // Ok, we can set something.
        this.labelDir.Text= Path.GetDirectoryName(directoryText);
        this.labelFile.Text= Path.GetFileName(directoryText);
        this.statusLabel.Text= statusText;
        this.overallProgress.Value= value;
    }

    void StartWork()
	{
		workThread= new Thread(new ThreadStart(Work));
		workThread.Start();
	}

	/// <summary>
	/// Performs the actual work, via worker thread; determines whether form's had a Cancel request, etc.
	/// </summary>
	void Work()
	{
		// This resets any cancel left over from OnLoad. Both loops check cancel, so a cancel stops
		// work before the next task.
		cancel= false;
		bool replaceAll= false;
		bool replaceAllValue= true;

		// Set status as "actual work begins here".
        SetProgress("Init", "Directory", 0);

		for(int i=0; i<files.Length && !cancel; i++)
		{
            for(int j=0; j<tasks.Length && !cancel; j++)
            {
                // Update overall progress indication.
                SetProgress(files[i], tasks[j].GetTitle(), (int) (((float)i/(float)files.Length)*100.0f));

                // Execute fields.
                FileStream fileStream= null;
                Bitmap loadedBitmap = null;
                Bitmap[] animationFrames= null; //Animation-related
                Bitmap loadedBitmapFrame0=null; //AnimFramesPossible-related
                bool bitmapLoaded=false;
                bool modified=false;
                String tempFilename= null;
                try
                {
	                fileStream= File.Open(files[i], FileMode.Open);
	                loadedBitmap = Image.FromStream(fileStream, true, false) as Bitmap;
	                if (loadedBitmap.FrameDimensionsList.Length>0)
	                {
		                //It's a *possibly* multi-frame image
						FrameDimension frameDim = new FrameDimension(loadedBitmap.FrameDimensionsList[0]);
		                int frameCount = loadedBitmap.GetFrameCount(frameDim);
		                //Get all frames and op them
		                if(frameCount>1)
		                {
							// Frame 0 is kept apart in loadedBitmapFrame0, so this array holds
							// only frames 1 to frameCount-1. For example, a 4-frame image gives an
							// array of 3 holding frames 1, 2 and 3.
							animationFrames= new Bitmap[frameCount-1];
			                for(int animFrame=1; animFrame<frameCount; animFrame++)
			                {
								//Set active, copy component
								loadedBitmap.SelectActiveFrame(frameDim,animFrame);
								animationFrames[animFrame-1]= ImagingHelpers.FastImageCopy(loadedBitmap);
			                }
							// Reselect frame 0 before copying it, or the base copy would be the
							// last frame selected by the loop above.
							loadedBitmap.SelectActiveFrame(frameDim,0);
							loadedBitmapFrame0= ImagingHelpers.FastImageCopy(loadedBitmap);
							// The first frame sets modified and the others OR into it, so one
							// changed frame is enough to save the whole image.
							modified= tasks[j].TryGetThumbnail(files[i], ref loadedBitmapFrame0);
							for(int animFrame=0; animFrame<frameCount-1; animFrame++)
							{
								modified|= tasks[j].TryGetThumbnail(files[i], ref animationFrames[animFrame]);
							}
		                    bitmapLoaded= true;
		                }
	                }
	                // This path handles images with no frame dimension or only one frame.
	                if(!bitmapLoaded)
    	            {
						//Not an animation
						loadedBitmapFrame0= ImagingHelpers.FastImageCopy(loadedBitmap);
						modified|= tasks[j].TryGetThumbnail(files[i], ref loadedBitmapFrame0);
	                    bitmapLoaded= true;
	                }

	                if(bitmapLoaded && modified)
	                {
                        // Create image
                        bool saved= false;

                        // Metadata is copied from the source onto the edited first frame. Items
                        // the bitmap rejects are skipped so that metadata never fails the step.
                        if(loadedBitmap.PropertyItems!=null && loadedBitmap.PropertyItems.Length>0)
                        {
                            foreach(System.Drawing.Imaging.PropertyItem pkvp in loadedBitmap.PropertyItems)
                            {
                                try { loadedBitmapFrame0.SetPropertyItem(pkvp); } catch (NotSupportedException) { }
                            }
                        }

						ImageEditor imageEditor= new ImageEditor(loadedBitmapFrame0);
						// The result is written to a temp file first, so the source is only
						// replaced once encoding has succeeded.
						tempFilename= MainApplication.GetTempFileName(files[i]);

						// We're finally write out!
						String newName= tasks[j].ResolveUrl(files[i]);
						ImageCodecInfo imageCodecInfo= ImagingHelpers.GetCodecFromFilename(newName);
						if(imageCodecInfo==null)
						{
							// An unknown output format goes to the general catch below, which
							// offers Abort, Retry or Ignore.
							throw new Exception("StepExecute_NotSupported");
						}

						bool saveRegular= true;

						//Special case - animation, but format doesn't support it.
						if(animationFrames!=null)
						{
							Guid g= imageCodecInfo.FormatID;
							// Only TIFF keeps the extra frames. For any other codec the user is
							// asked: Cancel stops the run, and No leaves saved false so nothing is
							// written. Yes switches to TIFF.
							if(!g.Equals(ImageFormat.Tiff.Guid))
							{
								saveRegular= false;

								//No animations - but warn box
								DialogResultType dr= MsgBox.Show
									("AnimationsNoSupport_Saving",
									"AnimationsNoSupport_SavingTitle",
									MessageBoxButtons.YesNoCancel,
									MessageBoxIcon.Question,
									this);
								switch(dr)
								{
									case DialogResultType.Cancel:
										cancel= true;
										break;
									case DialogResultType.Yes:
										imageCodecInfo= ImagingHelpers.GetCodecFromFormat(ImageFormat.Tiff);
										//Update filename with new extension.
										String newExtension= imageCodecInfo.FilenameExtension.Split(';')[0];
										newExtension= newExtension.Replace("*","").ToLower();
										EncoderParameters encoderParameters;
										if(!MainApplication.FillFormatParameters(imageCodecInfo, this, out encoderParameters))
										{
											// A false result from FillFormatParameters ends the
											// whole run quietly through the ServiceException
											// catch.
											throw new ServiceException();
										}
										imageEditor.SaveImage(tempFilename, animationFrames,
											imageCodecInfo, false, encoderParameters);
										newName= Path.ChangeExtension(newName, newExtension);
										saved= true;
										break;
								}
							}
							//TIFF continues with the regular save loop.
						}

						if(saveRegular)
						{
							//Ok, save image.
							EncoderParameters ep;
							if(!MainApplication.FillFormatParameters(imageCodecInfo, this, out ep))
							{
								throw new ServiceException();
							}
							imageEditor.SaveImage(tempFilename, animationFrames, 
								imageCodecInfo, false, ep);
							saved= true;
						}

						//Clean up
						imageEditor.Dispose();
						imageEditor= null;
						loadedBitmap.Dispose();
						loadedBitmap= null;
						loadedBitmapFrame0.Dispose();
						loadedBitmapFrame0= null;
						fileStream.Close();
						fileStream= null;

						//Does it exist? Is it the same file as loaded? 
						//Overwrite prompt, if user so chooses.
						if(saved)
						{
							bool skipSave= false;

							// The user is only asked when the destination exists and differs from
							// the source path.
							if(File.Exists(newName) && newName!=files[i])
							{
								// Once "to all" is answered, replaceAllValue stays false and
								// replaceAll keeps that answer for every later conflict in this
								// run.
								if(replaceAllValue)
								{
									DialogResultType dr= MsgBox.Show(
										String.Format("{0} already exists. Do you want to replace it?", newName),
										"File exists",
										MessageBoxButtons.YesNo,
										"DestinationExistsYesToAll",
										false,
										true,
										null,
										MessageBoxIcon.Question,
										this);
									switch(dr)
									{
										case DialogResultType.Yes:
											replaceAll= true;
											break;
										case DialogResultType.YesToAll:
											replaceAll= true;
											replaceAllValue= false;
											break;
										case DialogResultType.No:
											replaceAll= false;
											break;
										case DialogResultType.NoToAll:
											replaceAll= false;
											replaceAllValue= false;
											break;
									}
								}

								if(!replaceAll)
								{
									//Overwrite prohibited by user.
									skipSave= true;
								}
								else
								{
									File.Delete(newName);
								}
							}
							if(!skipSave)
							{
								// The source file is removed before the move only when the task
								// reports HasMore().
								if(tasks[j].HasMore() && File.Exists(files[i]))
								{
									File.Delete(files[i]);
								}
								File.Move(tempFilename, newName);
							}
						}
					}
                }
                catch(ThreadAbortException)
                {
                    // Do nothing.
                }
                catch(ServiceException)
                {
                    // Do nothing.
                    cancel= true;
                }
                catch(Exception x)
                {
                    String act= tasks[j].GetTitle();
                    String fn= files[i];
                    DialogResultType dr= MsgBox.Show(
                        String.Format("{0} failed on {1}:\n{2}", act, fn, x.Message), 
                        "Conversion error", 
                        MessageBoxButtons.AbortRetryIgnore, 
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button2,
                        this);

                    switch(dr)
                    {
                        case DialogResultType.Abort:
                            cancel = true;
                            break;
                        case DialogResultType.Retry:
                            // This undoes the loop's j++, so the same task runs again on the same
                            // file.
                            j--;
                            break;
                        case DialogResultType.Ignore:
                            break;
                    }
                }
                finally
                {
                    //From bottom part of loop.
                    if(loadedBitmapFrame0!=null)
                    {
                        loadedBitmapFrame0.Dispose();
                        loadedBitmapFrame0= null;
                    }
                    if(loadedBitmap!=null)
                    {
                        loadedBitmap.Dispose();
                        loadedBitmap= null;
                    }

                    if(animationFrames!=null)
                    {
                        for(int i2=0; i2<animationFrames.Length; i2++)
                        {
                            animationFrames[i2].Dispose();
                        }
                    }
                    animationFrames= null;

                    //Abort and error cleanup
                    if(fileStream!=null)
                    {
                        fileStream.Close();
                        fileStream= null;
                    }
                    //Delete old temp, if it exists.
                    if(File.Exists(tempFilename))
                    {
                        File.Delete(tempFilename);
                    }
                }
            }
        }

        // Task complete or canceled. Inform user.

        if(!cancel)
        {
            SetProgress("Finished!", "Directory", 100);
        }
        else
        {
            SetProgress("Cancelled!", "Directory", 100);
        }

        CloseInvoked();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        lock(lockable)
        {
            DialogResultType dr= MsgBox.Show(
                "ConvertClose", 
                "ConvertCloseTitle", 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2,
                this);
            // Setting cancel stops the worker's loops before its next task. The button is disabled
            // so the request cannot be repeated.
            if(dr==DialogResultType.Yes)
            {
                CanClose= false;
                buttonCancel.Enabled= false;
                cancel= true;
                CloseInvoked();
            }
        }
    }
}
