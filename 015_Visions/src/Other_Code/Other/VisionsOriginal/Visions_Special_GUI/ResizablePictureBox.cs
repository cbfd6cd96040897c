/// <summary>
/// Shows a 64x64 thumbnail of one local picture with a status caption and an Abort/OK button, and
/// uploads that picture to Flickr on a background thread through a FlickrPhotoUploader. One
/// constructor prepares an upload keyed by a pin id, which needs a pro account; the other prepares
/// a new photo with a title and description. StartUpload cancels any running upload, then starts a
/// worker thread whose uploader events are marshalled to the UI thread, where they update the
/// caption and are passed on to handlers registered through the Add/Remove methods. Each run ends
/// in CompletedPinning, HandleError or HandleAbort, and each of these resets the cursor and raises
/// one event. The worker-thread reference is shared with CancelUpload under the SomeObject lock.
/// </summary>
[System.ComponentModel.ToolboxItem(false)]
internal sealed class PhotoUploadControl : System.Windows.Forms.UserControl
{
	#region Constructors

	/// <summary>
	/// Pin-id constructor: the id is stored both as the upload key and as m_Title2, which
	/// StartUpload passes to the uploader as its title. m_Title and m_Description stay null here,
	/// so GetTitle and GetDescription return null for this kind of control.
	/// </summary>
	public
	PhotoUploadControl
	(
		Dranefen.FlickrServices.FlickrConnector connector, string picturepath, string pinid
	)
	{
		InitializeComponent( );
		m_Connector = connector;
		m_UploadKey = m_Title2 = pinid;
		m_ExistingPin = true;
		m_PicturePath = picturepath;
		// Must follow InitializeComponent, which creates m_PictureBox and sets its Image to null;
		// the thumbnail is scaled to fit within 64x64.
		this.m_PictureBox.Image = Dranefen.Thumbnails.ThumbnailCreator.FromFile(picturepath, new Dranefen.Thumbnails.ThumbnailAttributes(new System.Drawing.Size(64, 64), Dranefen.Thumbnails.ThumbnailFitTypes.Size));
		m_FlickrData = m_Title2;
	}

	/// <summary>
	/// New-photo constructor: m_ExistingPin is false, so StartUpload sends the title and
	/// description, and the upload key is a fresh 10-character random string.
	/// </summary>
	public
	PhotoUploadControl
	(
		Dranefen.FlickrServices.FlickrConnector connector, string picturepath, string pintitle, string pindesc
	)
	{
		InitializeComponent( );
		m_Connector = connector;
		m_UploadKey = Dranefen.General.ValueGenerator.GenerateRandomString(10);
		m_ExistingPin = false;
		m_PicturePath = picturepath;
		this.m_PictureBox.Image = Dranefen.Thumbnails.ThumbnailCreator.FromFile(picturepath, new Dranefen.Thumbnails.ThumbnailAttributes(new System.Drawing.Size(64, 64), Dranefen.Thumbnails.ThumbnailFitTypes.Size));
		m_FlickrData = m_Title = pintitle;
		m_Description = pindesc;
		
	}

	#endregion

	#region Methods

	/// <summary>
	/// The component container is disposed only on an explicit Dispose(true); base.Dispose handles
	/// the child controls.
	/// </summary>
	protected override void
	Dispose(bool disposing)
	{
		if(disposing)
		{
			if(this.m_Components1 != null)
			{
				this.m_Components1.Dispose( );
			}
		}

		base.Dispose(disposing);
	}

	
	/// <summary>
	/// Lays out an 80x98 picture box at the top with a 74x20 button just below it at y=98, inside
	/// an 81x121 control. The button's Tag starts as "Abort", and StartAbort reads that Tag to
	/// decide what a click does.
	/// </summary>
	private void
	InitializeComponent( )
	{
		this.m_PictureBox = new Dranefen.GUI.PictureBox( );
		this.m_RemoveButton = new Dranefen.GUI.Button( );
		this.SuspendLayout( );
		
		//
		// m_PictureBox
		//
		this.m_PictureBox.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.m_PictureBox.Image = null;
		this.m_PictureBox.Location = new System.Drawing.Point(0, 0);
		this.m_PictureBox.Name = "m_PictureBox";
		this.m_PictureBox.PictureHorizontalAlignment = Dranefen.Thumbnails.HorizontalAlignmentTypes.Center;
		this.m_PictureBox.PictureVerticalAlignment = Dranefen.Thumbnails.VerticalAlignmentTypes.Center;
		this.m_PictureBox.PictureWrap = Dranefen.GUI.PictureBox.ImageFitTypes.KeepAspectRatio;
		this.m_PictureBox.Pushed = false;
		this.m_PictureBox.SeparatorHeight = 5;
		this.m_PictureBox.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.m_PictureBox.Size = new System.Drawing.Size(80, 98);
		this.m_PictureBox.TabIndex = 1;
		this.m_PictureBox.Text = "Ready";
		this.m_PictureBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.m_PictureBox.TextBoxSize = new System.Drawing.Size(64, 13);
		//
		// m_RemoveButton
		//
		this.m_RemoveButton.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.m_RemoveButton.Image = null;
		this.m_RemoveButton.Location = new System.Drawing.Point(3, 98);
		this.m_RemoveButton.Name = "m_RemoveButton";
		this.m_RemoveButton.Size = new System.Drawing.Size(74, 20);
		this.m_RemoveButton.SkinPath = "~/Visions_Body/SkinningCTRLs/Button.ascx";
		this.m_RemoveButton.TabIndex = 0;
		this.m_RemoveButton.Tag = "Abort";
		this.m_RemoveButton.Text = "Abort";
		this.m_RemoveButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.m_RemoveButton.Click += new System.EventHandler(this.StartAbort);
		//
		// ResizablePictureBox
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.m_RemoveButton);
		this.Controls.Add(this.m_PictureBox);
		this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
		this.Name = "ResizablePictureBox";
		this.Size = new System.Drawing.Size(81, 121);

		this.ResumeLayout(false);
		this.PerformLayout( );

	}

	/// <summary>
	/// Adds without a lock: it combines the handler with a snapshot of the field, and
	/// CompareExchange stores the result only if the field still holds that snapshot. If another
	/// thread changed the field in between, the loop retries with the newer value, so concurrent
	/// adds and removes are not lost.
	/// </summary>
	public void
	AddUploadedHandler
	(
		System.EventHandler<PhotoUploadedEventArgs> value
	)
	{
		System.EventHandler<PhotoUploadedEventArgs> eventHandler = this.m_EventHandlerTaskFinished;
		System.EventHandler<PhotoUploadedEventArgs> eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			System.EventHandler<PhotoUploadedEventArgs> value2 = (System.EventHandler<PhotoUploadedEventArgs>)System.Delegate.Combine(eventHandler2, value);
			eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<PhotoUploadedEventArgs>>(ref this.m_EventHandlerTaskFinished, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	/// <summary>
	/// Same retry loop using Delegate.Remove. Removing a handler that is not in the list leaves it
	/// unchanged, and removing the last one sets the field to null.
	/// </summary>
	public void
	RemoveUploadedHandler
	(
		System.EventHandler<PhotoUploadedEventArgs> value
	)
	{
		System.EventHandler<PhotoUploadedEventArgs> eventHandler = this.m_EventHandlerTaskFinished;
		System.EventHandler<PhotoUploadedEventArgs> eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			System.EventHandler<PhotoUploadedEventArgs> value2 = (System.EventHandler<PhotoUploadedEventArgs>)System.Delegate.Remove(eventHandler2, value);
			eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<PhotoUploadedEventArgs>>(ref this.m_EventHandlerTaskFinished, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	/// <summary>
	/// Same compare-and-swap add, for the cancelled event.
	/// </summary>
	public void
	AddAbortedHandler
	(
		System.EventHandler<MessageEventArgs> value
	)
	{
		System.EventHandler<MessageEventArgs> eventHandler = this.m_EventHandlerTaskCancelled;
		System.EventHandler<MessageEventArgs> eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			System.EventHandler<MessageEventArgs> value2 = (System.EventHandler<MessageEventArgs>)System.Delegate.Combine(eventHandler2, value);
			eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<MessageEventArgs>>(ref this.m_EventHandlerTaskCancelled, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	/// <summary>
	/// Same compare-and-swap remove, for the cancelled event.
	/// </summary>
	public void
	RemoveAbortedHandler
	(
		System.EventHandler<MessageEventArgs> value
	)
	{
		System.EventHandler<MessageEventArgs> eventHandler = this.m_EventHandlerTaskCancelled;
		System.EventHandler<MessageEventArgs> eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			System.EventHandler<MessageEventArgs> value2 = (System.EventHandler<MessageEventArgs>)System.Delegate.Remove(eventHandler2, value);
			eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<MessageEventArgs>>(ref this.m_EventHandlerTaskCancelled, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	/// <summary>
	/// Same compare-and-swap add, for the progress event.
	/// </summary>
	public void
	AddProgressHandler
	(
		System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs> value
	)
	{
		System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs> eventHandler = this.m_EventHandlerFileTransferProgress;
		System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs> eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs> value2 = (System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs>)System.Delegate.Combine(eventHandler2, value);
			eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs>>(ref this.m_EventHandlerFileTransferProgress, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	/// <summary>
	/// Same compare-and-swap remove, for the progress event.
	/// </summary>
	public void
	RemoveProgressHandler
	(
		System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs> value
	)
	{
		System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs> eventHandler = this.m_EventHandlerFileTransferProgress;
		System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs> eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs> value2 = (System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs>)System.Delegate.Remove(eventHandler2, value);
			eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs>>(ref this.m_EventHandlerFileTransferProgress, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	/// <summary>
	/// Same compare-and-swap add, for the failure event.
	/// </summary>
	public void
	AddFailedHandler
	(
		System.EventHandler<PluginLoadException> value
	)
	{
		System.EventHandler<PluginLoadException> eventHandler = this.m_EventHandlerFileTransferFailed;
		System.EventHandler<PluginLoadException> eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			System.EventHandler<PluginLoadException> value2 = (System.EventHandler<PluginLoadException>)System.Delegate.Combine(eventHandler2, value);
			eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<PluginLoadException>>(ref this.m_EventHandlerFileTransferFailed, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	/// <summary>
	/// Same compare-and-swap remove, for the failure event.
	/// </summary>
	public void
	RemoveFailedHandler
	(
		System.EventHandler<PluginLoadException> value
	)
	{
		System.EventHandler<PluginLoadException> eventHandler = this.m_EventHandlerFileTransferFailed;
		System.EventHandler<PluginLoadException> eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			System.EventHandler<PluginLoadException> value2 = (System.EventHandler<PluginLoadException>)System.Delegate.Remove(eventHandler2, value);
			eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler<PluginLoadException>>(ref this.m_EventHandlerFileTransferFailed, value2, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	private void
	JustFinishedPinning
	(
		object sender, PhotoUploadedEventArgs e
	)
	{
		// The field is copied to a local first, so a handler removed on another thread between the
		// null check and the call cannot turn the call into a null invocation.
		System.EventHandler<PhotoUploadedEventArgs> eventHandlerPinFinished = this.m_EventHandlerTaskFinished;
		if(eventHandlerPinFinished != null)
		{
			eventHandlerPinFinished(sender, e);
		}
	}

	private void
	CancellingItemPinning
	(
		object sender, MessageEventArgs e
	)
	{
		// Same copy-then-check pattern as JustFinishedPinning.
		System.EventHandler<MessageEventArgs> eventHandlerCancelledItemPinning = this.m_EventHandlerTaskCancelled;
		if(eventHandlerCancelledItemPinning != null)
		{
			eventHandlerCancelledItemPinning(sender, e);
		}
	}

	private void
	ReportingPinningProgress
	(
		object sender, Dranefen.FlickrServices.TransferProgressEventArgs e
	)
	{
		// Same copy-then-check pattern as JustFinishedPinning.
		System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs> eventHandlerPinningProgress = this.m_EventHandlerFileTransferProgress;
		if(eventHandlerPinningProgress != null)
		{
			eventHandlerPinningProgress(sender, e);
		}
	}

	private void
	FailingItemPinning
	(
		object sender, PluginLoadException e
	)
	{
		// Same copy-then-check pattern as JustFinishedPinning.
		System.EventHandler<PluginLoadException> eventHandlerFailedItemPinning = this.m_EventHandlerFileTransferFailed;
		if(eventHandlerFailedItemPinning != null)
		{
			eventHandlerFailedItemPinning(sender, e);
		}
	}

	private void
	Uploader_UploadProgress
	(
		object sender, Dranefen.FlickrServices.TransferProgressEventArgs e
	)
	{
		// Raised on the upload thread: the method re-posts itself to the UI thread and returns, so
		// the controls are touched only there.
		if(this.InvokeRequired)
		{
			System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs> value = new System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs>(this.Uploader_UploadProgress);
			this.BeginInvoke(value, new object[]
			{
				sender, 
				e
			});
			return;
		}
		// Progress that arrives after an abort or error is dropped. Otherwise the cast truncates,
		// so 42.7 percent becomes 42 and the caption reads "42%".
		if(!this.m_IsAborted)
		{
			this.m_Progress = (int)e.ProgressPercents;
			this.m_PictureBox.Text = string.Format("{0}%", this.m_Progress);
			this.ReportingPinningProgress(this, e);
		}
	}

	private void
	Uploader_UploadStarted
	(
		object sender, Dranefen.FlickrServices.FlickrPhotoEventArgs e
	)
	{
		if(this.InvokeRequired)
		{
			System.EventHandler<Dranefen.FlickrServices.FlickrPhotoEventArgs> value = new System.EventHandler<Dranefen.FlickrServices.FlickrPhotoEventArgs>(this.Uploader_UploadStarted);
			this.BeginInvoke(value, new object[]
			{
				sender, 
				e
			});
			return;
		}
		this.m_PictureBox.Text = "Waiting for Flickr";
		// Once Flickr has started the transfer, the button is enabled so the user can abort.
		this.m_RemoveButton.Enabled = true;
	}

	public void
	StartUpload
	(
		)
	{
		// Any previous upload is stopped before a new thread is created, so at most one worker per
		// control is tracked in m_PinningThread.
		this.CancelUpload( );
		lock(this.SomeObject)
		{
			this.m_PinningThread = new System.Threading.Thread(new System.Threading.ThreadStart(delegate( )
			{
				this.m_Progress = 0;
				this.m_IsAborted = false;
				// HandlePinningStatusChange uses a synchronous Invoke, so the worker waits until
				// the busy cursor is shown.
				this.HandlePinningStatusChange(true);
				try
				{
					if(this.m_ExistingPin)
					{
						// Only a value of exactly 1 counts as pro. Any other value throws
						// NotAProAccountException, which the general catch below turns into
						// HandleError.
						if(this.m_Connector.AccountDetails.IsPro == 1)
						{
							this.m_FlickrPhotoUploader = new Dranefen.FlickrServices.FlickrPhotoUploader(this.m_Connector, this.m_PicturePath, this.m_Title2);
							this.SubscribeFlickrEvents( );
							// UploadPhotoAndWait blocks until the transfer ends, so
							// ReturnedPhotoId is read only after the upload has finished.
							this.m_FlickrPhotoUploader.UploadPhotoAndWait( );
							this.m_PhotoId = this.m_FlickrPhotoUploader.ReturnedPhotoId;
						}
						else
						{
							throw new Dranefen.Flickr.NotAProAccountException( );
						}
					}
					else
					{
						this.m_FlickrPhotoUploader = new Dranefen.FlickrServices.FlickrPhotoUploader(this.m_Connector, this.m_PicturePath, this.m_Title, this.m_Description, string.Empty, 1, 1, 1);
						this.SubscribeFlickrEvents( );
						this.m_FlickrPhotoUploader.UploadPhotoAndWait( );
						this.m_PhotoId = this.m_FlickrPhotoUploader.ReturnedPhotoId;
					}
					// A null photo id counts as a failure. The message comes from the UploadFailed
					// handler if it stored one, otherwise from generic text.
					if(this.m_PhotoId == null)
					{
						this.HandleError(new System.Exception(string.IsNullOrEmpty(this.m_ServerError) ? "Error in Flickr upload. Dont know what." : this.m_ServerError));
					}
					else
					{
						this.CompletedPinning(this, new PhotoUploadedEventArgs(this.m_PhotoId, this.m_PicturePath));
					}
					// Clears the reference once the upload has ended normally, so a later
					// CancelUpload finds no thread to abort. The exception paths below leave it
					// set.
					lock(this.SomeObject)
					{
						this.m_PinningThread = null;
					}
				}
				catch(System.Threading.ThreadAbortException)
				{
					this.HandleAbort( );
				}
				catch(System.Exception ex)
				{
					this.HandleError(ex);
				}
			}));
			this.m_PinningThread.Start( );
		}
	}

	public void
	CancelUpload
	(
		)
	{
		// Asks the uploader to stop, then aborts the worker thread and waits up to 3000 ms for it
		// to end, all under the lock shared with StartUpload.
		lock(this.SomeObject)
		{
			if(this.m_PinningThread != null)
			{
				if(this.m_FlickrPhotoUploader != null)
				{
					this.m_FlickrPhotoUploader.Abort( );
				}
				this.m_PinningThread.Abort( );
				this.m_PinningThread.Join(3000);
			}
		}
	}

	private void
	SubscribeFlickrEvents
	(
		)
	{
		// Must run after each new uploader is created and before UploadPhotoAndWait, or progress,
		// start and failure from that transfer would not reach this control.
		this.m_FlickrPhotoUploader.UploadProgress += new Dranefen.FlickrServices.FlickrPhotoUploader.TransferProgressHandler(this.Uploader_UploadProgress);
		this.m_FlickrPhotoUploader.UploadStarted += new Dranefen.FlickrServices.FlickrPhotoUploader.TransferStartedHandler(this.Uploader_UploadStarted);
		this.m_FlickrPhotoUploader.UploadFailed += new System.EventHandler<Dranefen.FlickrServices.FlickrPhotoTransferFailed>(delegate(object sender, Dranefen.FlickrServices.FlickrPhotoTransferFailed ex)
		{
			// Keeps the server's failure message for the null-photo-id check in StartUpload.
			this.m_ServerError = ex.Error.Message;
		});
	}

	private void
	HandleAbort
	(
		)
	{
		if(this.InvokeRequired)
		{
			this.BeginInvoke(new AbortHandler(this.HandleAbort));
		}
		else
		{
			// Setting m_IsAborted makes Uploader_UploadProgress ignore any progress still queued.
			this.m_IsAborted = true;
			this.m_PictureBox.Text = "Aborted";
			this.m_RemoveButton.Enabled = false;
			this.HandlePinningStatusChange(false);
			// The cancelled event carries the picture path so subscribers can tell which upload
			// stopped.
			this.CancellingItemPinning(this, new MessageEventArgs(this.m_PicturePath));
		}
	}

	private void
	HandleError
	(
		System.Exception ex
	)
	{
		if(this.InvokeRequired)
		{
			this.BeginInvoke(new ErrorHandler(this.HandleError), new object[]
			{
				ex
			});
		}
		else
		{
			// Marks the control as finished: progress is forced to 100, and the button becomes
			// "OK", so the next click disposes the control through StartAbort instead of
			// cancelling.
			this.m_IsAborted = true;
			this.m_PictureBox.Text = "Error!";
			this.m_Progress = 100;
			this.m_RemoveButton.Tag = "OK";
			this.m_RemoveButton.Text = "OK";
			this.HandlePinningStatusChange(false);
			// The failure event wraps the picture path together with the original exception.
			this.FailingItemPinning(this, new PluginLoadException(this.m_PicturePath, ex));
		}
	}

	private void
	CompletedPinning
	(
		object sender, PhotoUploadedEventArgs e
	)
	{
		if(this.InvokeRequired)
		{
			System.EventHandler<PhotoUploadedEventArgs> value = new System.EventHandler<PhotoUploadedEventArgs>(this.CompletedPinning);
			this.BeginInvoke(value, new object[]
			{
				sender, 
				e
			});
		}
		else
		{
			// Progress is set to 100 and the button disabled, since nothing is left to abort.
			// Subscribers then receive the photo id and path.
			this.m_Progress = 100;
			this.m_PictureBox.Text = "Complete";
			this.m_RemoveButton.Enabled = false;
			this.HandlePinningStatusChange(false);
			this.JustFinishedPinning(sender, e);
		}
	}

	private void
	HandlePinningStatusChange
	(
		bool busy
	)
	{
		object[] array = new object[1];
		// Unlike the other marshalling methods this uses Invoke, not BeginInvoke, so a
		// worker-thread caller blocks until the UI thread has changed the cursor.
		if(this.InvokeRequired)
		{
			SetBusyHandler value = new SetBusyHandler(this.HandlePinningStatusChange);
			array[0] = busy;
			this.Invoke(value, array);
		}
		else
		{
			if(busy)
			{
				this.Cursor = System.Windows.Forms.Cursors.AppStarting;
			}
			else
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
	}

	public string
	GetFilePath
	(
		)
	{
		return this.m_PicturePath;
	}

	public string
	GetTitle
	(
		)
	{
		return this.m_Title;
	}

	public string
	GetDescription
	(
		)
	{
		return this.m_Description;
	}

	public string
	GetPhotoId
	(
		)
	{
		return this.m_PhotoId;
	}

	/// <summary>
	/// True only for controls built with the pin-id constructor.
	/// </summary>
	public bool
	IsLocalFile
	(
		)
	{
		return this.m_ExistingPin;
	}

	public int
	GetPercentDone
	(
		)
	{
		// 0 at the start of each run; 100 after completion or error; otherwise the last truncated
		// percentage.
		return this.m_Progress;
	}

	private void
	StartAbort
	(
		object sender, System.EventArgs e
	)
	{
		if(this.InvokeRequired)
		{
			System.EventHandler value = new System.EventHandler(this.StartAbort);
			this.BeginInvoke(value, new object[]
			{
				sender, 
				e
			});
		}
		else
		{
			// "Abort" while an upload can run, and "OK" after an error. The string == compares by
			// value, and any other Tag, including null, disposes the control.
			if(this.m_RemoveButton.Tag as string == "Abort")
			{
				this.CancelUpload( );
			}
			else
			{
				base.Dispose( );
			}
		}
	}

	#endregion

	#region Member Variables

	/// <summary>
	/// Lock that guards m_PinningThread between StartUpload, the worker thread and CancelUpload.
	/// </summary>
	private object						SomeObject = new object( );
	private string						m_Title;
	private string						m_UploadKey;
	private string						m_PicturePath;
	private string						m_Description;
	/// <summary>
	/// Null before the first start and after a normal finish; set while a worker may be running.
	/// </summary>
	private System.Threading.Thread		m_PinningThread;
	private	Dranefen.FlickrServices.FlickrConnector		m_Connector;
	private bool						m_ExistingPin;
	/// <summary>
	/// Cleared at the start of each run; set by HandleAbort and HandleError to stop progress
	/// updates.
	/// </summary>
	private bool						m_IsAborted;
	private string						m_FlickrData;
	private	string						m_PhotoId;
	private Dranefen.FlickrServices.FlickrPhotoUploader	m_FlickrPhotoUploader;
	private int							m_Progress;
	/// <summary>
	/// Last failure message reported by the uploader's UploadFailed event.
	/// </summary>
	private string						m_ServerError;
	private string						m_Title2;
	
	private System.ComponentModel.IContainer m_Components1 = null;
    private System.EventHandler<PhotoUploadedEventArgs> m_EventHandlerTaskFinished;
    private System.EventHandler<MessageEventArgs> m_EventHandlerTaskCancelled;
    private System.EventHandler<Dranefen.FlickrServices.TransferProgressEventArgs> m_EventHandlerFileTransferProgress;
    private System.EventHandler<PluginLoadException> m_EventHandlerFileTransferFailed;
    private Dranefen.GUI.PictureBox m_PictureBox;
    private Dranefen.GUI.Button m_RemoveButton;
    #endregion

    #region Nested Types

    /// <summary>
    /// Delegate types used to re-post the busy, error and abort handlers to the UI thread.
    /// </summary>
    private delegate void SetBusyHandler(bool busy);

    private delegate void ErrorHandler(System.Exception ex);

    private delegate void AbortHandler( );

    #endregion
}
