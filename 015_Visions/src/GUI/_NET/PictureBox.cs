/*
 * Downloads one photo's thumbnail through a Flickr connector on a background thread, caches it as
 * a JPEG in a download folder, and shows it in a picture box with a caption and one button.
 * StartLoading stops any running load and then starts Thread_InitDownloadPhoto. That worker
 * fetches details and sizes, reuses the cached file unless the photo was updated after the file
 * was written, and otherwise downloads a preview and then the first available of four size labels.
 * Downloader callbacks and the completion, cancel and failure paths switch to the UI thread before
 * touching controls, then raise the matching private events. Callers subscribe to those events
 * through the Add and Remove methods. The worker writes outPutPath, objImage and percentDone, and
 * the getters read them back.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Dranefen.FlickrServices;

[ ToolboxItem ( false ) ]

internal sealed class PhotoThumbnailControl : UserControl
{
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// The events are private, so callers can subscribe only through the Add and Remove method
	/// pairs below.
	/// </summary>
	private event EventHandler<DownloadCompletedEventArgs> DownloadCompleted;
	private event EventHandler<TransferProgressEventArgs> DownloadProgress;
	private event EventHandler<PhotoDetailsEventArgs> DownloadCancelled;
	private event EventHandler<PhotoDetailsException> DownloadError;

	/// <summary>
	/// Worker thread of the current load; the worker sets it back to null after a successful
	/// completion.
	/// </summary>
	private Thread thrDownloadPhoto = null;
	private FlickrConnector connector;
	private string photoID;
	private string downloadFolder;
	private String outPutPath = null;
	private Bitmap objImage = null;
	/// <summary>
	/// Set by the cancel and failure paths so that late progress callbacks are ignored; each new
	/// load resets it to false.
	/// </summary>
	private bool downloadStopped = false;
	private FullPhotoDetails photoInfo;
	private FlickrPhotoDownloader photoDownloader = null;
	/// <summary>
	/// Ranges from 0 to 100; the completion and failure paths both force it to 100.
	/// </summary>
	private int percentDone = 0;

	private Dranefen.GUI.PictureBox picturePicture;
	private Dranefen.GUI.Button btnStarted;

	private delegate void ErrorHandler ( Exception ex );
	private delegate void CancelHandler ();
	private delegate void BusyHandler ( bool busy );
	
	/// <summary>
	/// With details already known, the worker skips the Photos_GetInfo call.
	/// </summary>
	public PhotoThumbnailControl ( FlickrConnector connector , FullPhotoDetails photoInfo , String downloadFolder )
	{
		this.connector = connector;
		this.photoInfo = photoInfo;
		this.photoID = photoInfo.ID;
		this.downloadFolder = downloadFolder;

		InitializeComponent ();
	}
	
	/// <summary>
	/// Only the ID is known here; photoInfo stays null until the worker fetches it.
	/// </summary>
	public PhotoThumbnailControl ( FlickrConnector connector , String photoID , String downloadFolder )
	{
		this.connector = connector;
		this.photoID = photoID;
		this.downloadFolder = downloadFolder;

		InitializeComponent();
	}

	public void AddCompletedHandler ( EventHandler<DownloadCompletedEventArgs> handler )
	{
		DownloadCompleted += handler;
	}

	public void RemoveCompletedHandler ( EventHandler<DownloadCompletedEventArgs> handler )
	{
		DownloadCompleted -= handler;
	}

	public void AddProgressChangedHandler ( EventHandler<TransferProgressEventArgs> handler )
	{
		DownloadProgress += handler;
	}

	public void RemoveProgressChangedHandler ( EventHandler<TransferProgressEventArgs> handler )
	{
		DownloadProgress -= handler;
	}

	public void AddLoadCancelledHandler ( EventHandler<PhotoDetailsEventArgs> handler )
	{
		DownloadCancelled += handler;
	}

	public void RemoveLoadCancelledHandler ( EventHandler<PhotoDetailsEventArgs> handler )
	{
		DownloadCancelled -= handler;
	}

	public void AddLoadFailedHandler ( EventHandler<PhotoDetailsException> handler )
	{
		DownloadError += handler;
	}

	public void RemoveLoadFailedHandler ( EventHandler<PhotoDetailsException> handler )
	{
		DownloadError -= handler;
	}
	
	private void OnDownloadCompleted ( object sender , DownloadCompletedEventArgs e )
	{
		// The null check covers the case where no handler has been added.
		if ( DownloadCompleted != null )
			DownloadCompleted ( sender , e );
	}

	private void OnDownloadCancelled ( object sender , PhotoDetailsEventArgs e )
	{
		if ( DownloadCancelled != null )
			DownloadCancelled ( sender , e );
	}

	private void OnDownloadProgress ( object sender , TransferProgressEventArgs e )
	{
		if ( DownloadProgress != null )
			DownloadProgress ( sender , e );
	}
	
	private void OnDownloadError ( object sender , PhotoDetailsException e )
	{
		if ( DownloadError != null )
			DownloadError ( sender , e );
	}

	private void Downloader_DownloadProgress ( object sender , TransferProgressEventArgs e )
	{
		// Progress arrives on the downloader's thread; Invoke re-enters this method on the UI
		// thread with the same arguments and blocks the downloader until the UI is updated.
		if ( this.InvokeRequired )
		{
			TransferProgressHandler h = Downloader_DownloadProgress;
			this.Invoke ( h , new object [] { sender , e } );
			
			return;
		}

		// Events carrying another photo ID are ignored, as is anything that arrives after a cancel
		// or failure.
		if ( !downloadStopped && e.PhotoID == photoID )
		{
			// The cast truncates the value, so 42.9 percent is stored as 42.
			percentDone = ( int ) e.ProgressPercents;
			picturePicture.Text = string.Format ( "C:\\ -- {0}" , percentDone );

			OnDownloadProgress ( this , e );
		}
	}
	
	private void Downloader_DownloadStarted ( object sender , FlickrPhotoEventArgs e )
	{
		if ( this.InvokeRequired )
		{
			TransferStartedHandler h = Downloader_DownloadStarted;
			this.Invoke ( h , new object [] { sender , e } );
			
			return;
		}

		// Only the start of this control's own photo changes the caption and enables the button.
		if ( e.PhotoID == photoID )
		{
			picturePicture.Text = StringDecryptor.DecryptString ( -949669390 );
			btnStarted.Enabled = true;
		}
	}
	
	// Download a photo in another thread
	public void StartLoading ()
	{
		// Stopping first means a restart never leaves two workers writing the same fields.
		StopLoading ();

		thrDownloadPhoto = new Thread ( new ThreadStart ( Thread_InitDownloadPhoto ) );
		thrDownloadPhoto.Start ();
	}
	
	// Stop current download
	public void StopLoading ()
	{
		// The downloader is aborted before the thread so that DownloadPhotoAndWait can return.
		// Aborting the thread raises ThreadAbortException in the worker, which routes to
		// OnLoadCancelled. Join waits at most 3000 ms.
		if ( thrDownloadPhoto != null )
		{
			if ( photoDownloader != null )
				photoDownloader.Abort ();

			thrDownloadPhoto.Abort ();
			thrDownloadPhoto.Join ( 3000 );
		}
	}

	private void OnLoadCancelled ()
	{
		if ( this.InvokeRequired )
		{
			// BeginInvoke queues the call without blocking the worker, which is still inside its
			// catch block.
			this.BeginInvoke ( new CancelHandler ( OnLoadCancelled ) );
			return;
		}

		downloadStopped = true;
		picturePicture.Text = StringDecryptor.DecryptString ( -949669405 );
		btnStarted.Enabled = false;

		OnDownloadCancelled ( this , new PhotoDetailsEventArgs ( photoInfo ) );
	}

	private void OnLoadFailed ( Exception ex )
	{
		if ( this.InvokeRequired )
		{
			ErrorHandler h = OnLoadFailed;
			this.BeginInvoke ( h , new object [] { ex } );
			
			return;
		}

		// Setting percentDone to 100 makes GetProgressPercent report the load as finished. The
		// button's Tag is also replaced, and Btn_click_On compares it with "Pause" to choose
		// between stopping and disposing.
		downloadStopped = true;
		picturePicture.Text = string.Format ( StringDecryptor.DecryptString ( -949669421 ) , photoInfo.Title , ex.Message );
		percentDone = 100;
		btnStarted.Tag = StringDecryptor.DecryptString ( -949644725 );
		btnStarted.Text = StringDecryptor.DecryptString ( -949620256 );

		OnDownloadError ( this , new PhotoDetailsException ( photoInfo , ex ) );
	}

	private void OnLoadCompleted ( object sender , DownloadCompletedEventArgs e )
	{
		if ( this.InvokeRequired )
		{
			EventHandler<DownloadCompletedEventArgs> h = OnLoadCompleted;
			this.BeginInvoke ( h , new object [] { sender , e } );
			
			return;
		}

		// Reports the load as finished and disables the button before forwarding the original
		// sender and arguments.
		percentDone = 100;
		picturePicture.Text = StringDecryptor.DecryptString ( -949669410 );
		btnStarted.Enabled = false;

		OnDownloadCompleted ( sender , e );
	}
	
	private void SetBusy ( bool busy )
	{
		if ( this.InvokeRequired )
		{
			BusyHandler val = SetBusy;
			this.BeginInvoke ( val , new object [] { busy } );
			
			return;
		}
		
		// The AppStarting cursor marks the control as busy while the worker runs; SetBusy(false)
		// restores the default.
		if ( busy )
			this.Cursor = Cursors.AppStarting;
		else
			this.Cursor = Cursors.Default;
	}
	
	// Download a photo in the background
	private void Thread_InitDownloadPhoto ()
	{
		try
		{
			try
			{
				// The state is reset on each run so that the getters never return results from a
				// previous load.
				downloadStopped = false;
				outPutPath = null;
				objImage = null;
				percentDone = 0;

				SetBusy ( true );

				// fetch photo info
				if ( photoInfo == null )
					photoInfo = connector.Photos_GetInfo ( photoID );

				// fetch avalible sizes
				PhotoSizes photoSizes = connector.Photos_GetSizes ( photoID );
				
				// The format string combines the folder, the sanitized title and the photo ID into
				// the cache file path.
				string targetPath = string.Format ( StringDecryptor.DecryptString ( -949669429 ) , downloadFolder , ToFileNamePart ( photoInfo.Title ) , photoInfo.ID.ToString () );
				
				string thumbnailSource = null , smallSquareSource = null ,
					   smallSource = null , mediumSource = null;
				
				// A null sizes object or a null array skips the loop entirely and leaves all four
				// sources null.
				for ( int i = 0 ; photoSizes != null && photoSizes.Sizes != null && i < photoSizes.Sizes.Length ; i++ )
				{
					// Only these four labels are kept; if a label appears twice, the later entry
					// wins.
					switch ( photoSizes.Sizes [ i ].Label )
					{
						case "Thumbnail":
							
							thumbnailSource = photoSizes.Sizes [ i ].Source;
							
							break;
							         
						case "Square":
							
							smallSquareSource = photoSizes.Sizes [ i ].Source;
							
							break;
							         
						case "Small":
							
							smallSource = photoSizes.Sizes [ i ].Source;
							
							break;
							         
						case "Medium":
							
							mediumSource = photoSizes.Sizes [ i ].Source;
							
							break;
					}
				}
				
				bool downloadPhoto = false;
				
				// download the image for thumbnail,
				// if it doesn't exist in the last download or
				// if the image date on flickr is newer than the local one,
				// so that we are sure that we have the newest image of it
				if ( File.Exists ( targetPath ) )
				{
					FileInfo fileInfo = new FileInfo ( targetPath );
					// The photo is fetched again only when its last update on Flickr is later than
					// the file's UTC write time.
					if ( photoInfo.Dates.LastUpdate > fileInfo.LastWriteTimeUtc ) downloadPhoto = true;
				}
				else
					downloadPhoto = true;

				Bitmap thumbnailBitmap = null;

				if ( downloadPhoto )
				{
					// The preview comes from the URL that GetPhotoSourceUrl builds. It is shown
					// right away through BeginInvoke, because the worker thread cannot set the
					// control's image directly.
					Bitmap tempBitmap = thumbnailBitmap = FlickrPhotoDownloader.DownloadPhoto ( connector , photoInfo.ID ,
											FlickrConnector.GetPhotoSourceUrl ( connector.Provider , photoInfo , "Thumbnail" ) );
					
					if ( tempBitmap != null ) this.BeginInvoke ( new MethodInvoker ( delegate { picturePicture.Image = tempBitmap; } ) );
					
					// The preference order is Thumbnail, Square, Small, Medium. For example, if
					// only Small and Medium are listed, the Small source is used.
					string targetPathUrl = !string.IsNullOrEmpty ( thumbnailSource    ) ? thumbnailSource    :
										   !string.IsNullOrEmpty ( smallSquareSource  ) ? smallSquareSource  :
										   !string.IsNullOrEmpty ( smallSource        ) ? smallSource        :
										   !string.IsNullOrEmpty ( mediumSource       ) ? mediumSource       : null;
					
					if ( !string.IsNullOrEmpty ( targetPathUrl ) )
					{
						// fire up the photo downloader
						photoDownloader = new FlickrPhotoDownloader ( connector , photoID , targetPathUrl );

						// wire up events
						photoDownloader.DownloadStarted	+= new TransferStartedHandler ( Downloader_DownloadStarted );
						photoDownloader.DownloadProgress   += new TransferProgressHandler ( Downloader_DownloadProgress );
					
						// start downloading photo
						photoDownloader.DownloadPhotoAndWait ();

						// The downloader's result replaces the preview; when no source URL was
						// found, the preview bitmap is the one that gets saved.
						thumbnailBitmap = photoDownloader.DownloadedPhoto;
					}
					
					// The image is written as JPEG whatever its source format, overwriting the
					// cached file.
					thumbnailBitmap.Save ( targetPath , System.Drawing.Imaging.ImageFormat.Jpeg );
				}
				else
					thumbnailBitmap = System.Drawing.Image.FromFile ( targetPath ) as Bitmap;

				// Only a non-null bitmap is exposed through GetPhotoBitmap and GetSavedPath.
				if ( thumbnailBitmap != null )
				{
					objImage = thumbnailBitmap;
					outPutPath = targetPath;
				}

				// return the Bitmap object
				OnLoadCompleted ( this , new DownloadCompletedEventArgs ( photoInfo , targetPath , thumbnailBitmap ) );

				// Clearing the field lets a later StopLoading skip aborting a thread that has
				// already finished.
				thrDownloadPhoto = null;
			}
			catch ( ThreadAbortException )
			{
				// After this catch block, the runtime raises ThreadAbortException again, but the
				// finally block below still runs.
				OnLoadCancelled ();
			}
			catch ( Exception ex )
			{
				OnLoadFailed ( ex );
			}
		}
		finally
		{
			// Restores the cursor on the success, cancel and failure paths alike.
			SetBusy ( false );
		}
	}
	
	// Turns a photo title into a single file name part
	private static string ToFileNamePart ( string name )
	{
		// A null or empty title is returned unchanged.
		if ( string.IsNullOrEmpty ( name ) )
			return name;

		char [] chars = name.ToCharArray ();
		char [] invalid = Path.GetInvalidFileNameChars ();
		for ( int i = 0 ; i < chars.Length ; i++ )
		{
			// Each character that is invalid in a file name becomes an underscore.
			if ( Array.IndexOf ( invalid , chars [ i ] ) >= 0 )
				chars [ i ] = '_';
		}

		string result = new string ( chars );
		// A name made only of dots becomes underscores, so ".." turns into "__", while "a.b" is
		// returned unchanged.
		return result.Trim ( '.' ).Length == 0 ? result.Replace ( '.' , '_' ) : result;
	}
	
	// Gets the outPutPhotoPath
	public string GetSavedPath ()
	{
		// Stays null until a load has finished with a non-null bitmap.
		return outPutPath;
	}
	
	// Gets the Bitmap object
	public Bitmap GetPhotoBitmap ()
	{
		return objImage;
	}
	
	public string GetPhotoId ()
	{
		return photoID;
	}
	
	// Gets the percent done of the downloading process
	public int GetProgressPercent ()
	{
		return percentDone;
	}

	private void Btn_click_On ( object sender , EventArgs e )
	{
		if ( InvokeRequired )
		{
			EventHandler h = Btn_click_On;
			this.Invoke ( h , new object [] { sender , e } );
			
			return;
		}
		
		// While the Tag is "Pause", a click stops the load; otherwise the click disposes the
		// control.
		if ( ( btnStarted.Tag as string ) == "Pause" )
		{
			StopLoading ();
			return;
		}
		
		Dispose ();
	}
	
	/// <summary>
	/// Designer components are released only on an explicit dispose, not during finalization.
	/// </summary>
	protected override void Dispose ( bool disposing ) {
		if ( disposing ) {
			if ( this .components != null ) {
				this .components .Dispose ();
			}
		}
		base .Dispose ( disposing );
	}
	
	/// <summary>
	/// The button starts with the Tag "Pause", so its first click stops the load rather than
	/// disposing the control.
	/// </summary>
	private void InitializeComponent()
	{
		this.picturePicture = new Dranefen.GUI.PictureBox();
		this.btnStarted = new Dranefen.GUI.Button();
		this.SuspendLayout();
		// 
		// picturePicture
		// 
		this.picturePicture.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.picturePicture.Image = null;
		this.picturePicture.Location = new System.Drawing.Point(0, 0);
		this.picturePicture.Name = "picturePicture";
		this.picturePicture.PictureHorizontalAlignment = Dranefen.Thumbnails.HorizontalAlignmentTypes.Center;
		this.picturePicture.PictureVerticalAlignment = Dranefen.Thumbnails.VerticalAlignmentTypes.Top;
		this.picturePicture.PictureWrap = Dranefen.GUI.PictureBox.ImageFitTypes.Reset_Scaling;
		this.picturePicture.Pushed = false;
		this.picturePicture.SeparatorHeight = 5;
		this.picturePicture.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
		this.picturePicture.Size = new System.Drawing.Size(80, 98);
		this.picturePicture.TabIndex = 1;
		this.picturePicture.TabStop = false;
		this.picturePicture.Text = "HERON \"Poolside Fun\".avi";
		this.picturePicture.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.picturePicture.TextBoxSize = new System.Drawing.Size(64, 13);
		// 
		// btnStarted
		// 
		this.btnStarted.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular,
			System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.btnStarted.Image = null;
		this.btnStarted.Location = new System.Drawing.Point(3, 98);
		this.btnStarted.Name = "btnStarted";
		this.btnStarted.Size = new System.Drawing.Size(74, 20);
		this.btnStarted.SkinPath = "PictureBoxControl";
		this.btnStarted.TabIndex = 0;
		this.btnStarted.Tag = "Pause";
		this.btnStarted.Text = "Pause";
		this.btnStarted.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.btnStarted.Click += new System.EventHandler(this.Btn_click_On);
		// 
		// PictureBox2
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.btnStarted);
		this.Controls.Add(this.picturePicture);
		this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular,
			System.Drawing.GraphicsUnit.Point, ((byte)(177)));
		this.Name = "PictureBox2";
		this.Size = new System.Drawing.Size(81, 121);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
