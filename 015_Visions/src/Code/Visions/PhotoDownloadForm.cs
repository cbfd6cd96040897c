/*
 * Shows a dialog that downloads a list of photos, running at most MaxParallelDownloads thumbnail
 * controls at once. The constructor queues the photos and InitControls starts the first batch.
 * Each control's completed, failed or cancelled event leads to RemoveController, which records
 * successful results, frees a slot and calls StartNewDownload to pull the next photo.
 * StartNewDownload runs on the UI thread and calls Finished once the queue is empty and no
 * download is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Dranefen.FlickrServices;

public sealed partial class PhotoDownloadForm : Dranefen.GUI.SkinnedForm
{
	/// <summary>
	/// StartNewDownload compares activeDownloads against this cap before dequeuing.
	/// </summary>
	private int MaxParallelDownloads = 4;

	private Queue<FullPhotoDetails> photoQueue = new Queue<FullPhotoDetails>();
	private ArrayList downloadViews = new ArrayList();

	private int activeDownloads = 0;
	private FlickrConnector _flickr = null;
	private string _downloadFolder = null;
	/// <summary>
	/// fullCounter is the photo count taken at construction; doneCounter plus failedCounter gives
	/// the finished share of the progress bar.
	/// </summary>
	private int failedCounter = 0, doneCounter = 0, fullCounter = 0;
	/// <summary>
	/// Set when the last download ends, so RemoveController skips the progress refresh after
	/// Finished has set the bar to 100.
	/// </summary>
	private bool finishedRegistering = false;
	private Dictionary<string, ImageEntry> _imageEntries = new Dictionary<string, ImageEntry>();

	public PhotoDownloadForm(FlickrConnector connection, FullPhotoDetails[] photoList, string downloadFolder, int thumbSize)
	{
		InitializeComponent();
		foreach( FullPhotoDetails pd in photoList )
			photoQueue.Enqueue(pd);

		_flickr = connection;

		_downloadFolder = downloadFolder;
		fullCounter = photoQueue.Count;

		InitControls();
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if( components != null )
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	
	private void InitControls()
	{
		if (photoQueue.Count > 0)
		{
			this.finishedRegistering = false;
			this.doneCounter = 0;
			this.failedCounter = 0;
			this.progressBarUploading.Value = 0;
			this.labelHeading.Text = String.Format("Uploading 0/{0}", this.fullCounter.ToString());
			this.buttonOK.Text = "Cancel";
			this.buttonOK.Tag = "Cancel";
			
			// Starts min(MaxParallelDownloads, queue count) downloads; for example, 2 photos start
			// 2. RemoveController refills each later slot.
			for (int i = 0, counter = Math.Min(MaxParallelDownloads, photoQueue.Count); i < counter; ++i)
			{
				StartNewDownload();
			}
		}
	}

	private void StartNewDownload()
	{
		// Only one StartNewDownload at a time
		if (this.InvokeRequired)
		{
			// Re-posting to the UI thread keeps queue and control list changes on one thread; the
			// return ends the off-thread call.
			this.BeginInvoke(new UiRefreshDelegate(this.StartNewDownload));
			return;
		}
		lock (this)
		{
			// When the queue is empty but downloads are still active, neither branch runs and the
			// last RemoveController ends the run.
			if (this.photoQueue.Count > 0
				&& this.activeDownloads < this.MaxParallelDownloads)
			{
				++this.activeDownloads;
				FullPhotoDetails pd = this.photoQueue.Dequeue();
				PhotoThumbnailControl thumbnail = new PhotoThumbnailControl(this._flickr, pd, this._downloadFolder);
				// Success is counted before RemoveController so UpdateProgress shows it; a
				// cancellation is counted as a failure.
				thumbnail.AddCompletedHandler(new EventHandler<DownloadCompletedEventArgs>((o, e) => { doneCounter++; OnControllerFinished(o as PhotoThumbnailControl, true); }));
				thumbnail.AddLoadFailedHandler(new EventHandler<PhotoDetailsException>(OnControllerFailed));
				thumbnail.AddLoadCancelledHandler(new EventHandler<PhotoDetailsEventArgs>((o, e) => { failedCounter++; OnControllerFinished(o as PhotoThumbnailControl, false); }));
				thumbnail.AddProgressChangedHandler(new EventHandler<TransferProgressEventArgs>(thumbnail_ProgressChanged));
				uploadView.Controls.Add(thumbnail);
				downloadViews.Add(thumbnail);
				thumbnail.StartLoading();
			}
			else if (this.activeDownloads == 0
				&& this.photoQueue.Count == 0)
			{
				// Done
				this.finishedRegistering = true;
				this.Finished();
			}
		}
	}

	private void thumbnail_ProgressChanged(object sender, TransferProgressEventArgs e)
	{
		UpdateProgress();
	}

	/// <summary>
	/// A failed control is dropped from downloadViews but not disposed, so it stays in uploadView.
	/// </summary>
	private void OnControllerFailed(object sender, PhotoDetailsException e)
	{
		failedCounter++;
		RemoveController(sender as PhotoThumbnailControl, false, false);
	}

	private void OnControllerFinished(PhotoThumbnailControl thumbnail, bool succeeded)
	{
		RemoveController(thumbnail, succeeded, true);
	}

	private void RemoveController(PhotoThumbnailControl thumbnail, bool succeeded, bool disposeControl)
	{
		if (succeeded)
		{
			// Dictionary.Add throws if the same photo id completes twice.
			_imageEntries.Add(thumbnail.GetPhotoId(), new ImageEntry(thumbnail.GetPhotoId(), thumbnail.GetSavedPath(), thumbnail.GetPhotoBitmap()));
		}
		downloadViews.Remove(thumbnail);
		if (disposeControl)
			thumbnail.Dispose();
		--this.activeDownloads;

		// Either refills the freed slot or, if nothing is left, reaches Finished.
		this.StartNewDownload();

		if (!this.finishedRegistering)
			UpdateProgress();
	}

	private void UpdateProgress()
	{
		if (this.labelLocation.InvokeRequired)
		{
			this.labelLocation.BeginInvoke(new UiRefreshDelegate(this.UpdateProgress));
			return;
		}

		float progress = 0;
		// Example: if fullCounter is 4, one active control reports 50 and one photo is done, this
		// gives 50*0.25=12.5, cast to 12, plus 1/4*100=25, so 37.
		float progressPhoto = 1.0f / fullCounter;
		foreach (PhotoThumbnailControl cont in downloadViews) {
			progress += cont.GetProgressPercent() * progressPhoto;
		}
		this.progressBarUploading.Value = (int) progress
			+ (int) ((float)(this.doneCounter + this.failedCounter) / (float)this.fullCounter * 100f);
		this.labelHeading.Text = String.Format("Uploading 0/{0}", this.fullCounter.ToString());
		this.labelLocation.Text = String.Format("{0} succeeded, {1} failed",
			this.doneCounter.ToString(), this.failedCounter.ToString());
	}

	private void Finished()
	{
		if (this.labelLocation.InvokeRequired)
		{
			this.labelLocation.BeginInvoke(new UiRefreshDelegate(this.Finished));
			return;
		}
		this.buttonOK.Text = "OK";
		this.buttonOK.Tag = "OK";
		this.labelHeading.Text = String.Format("{0} uploaded", this.fullCounter.ToString());
		this.labelLocation.Text = String.Format("{0} succeeded, {1} failed",
			this.doneCounter.ToString(), this.failedCounter.ToString());
		this.progressBarUploading.Value = 100;
		// Closes on its own only when nothing failed; otherwise the dialog stays open with the
		// counts.
		if (this.failedCounter == 0)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

	private void OK(object sender, EventArgs e)
	{
		// The Tag, not the Text, marks the mode: "Cancel" while downloads run, "OK" after
		// Finished.
		if ((this.buttonOK.Tag as string) == "Cancel")
		{
			// Cancel all and clear queue
			lock (this)
			{
				// Clearing under the same lock stops StartNewDownload from dequeuing more; each
				// running control is then asked to stop.
				photoQueue.Clear();
				foreach( PhotoThumbnailControl thumbnail in downloadViews )
					thumbnail.StopLoading();
			}
		}
		this.Close();
	}

	/// <summary>
	/// Returns the same dictionary instance that RemoveController fills.
	/// </summary>
	public Dictionary<string, ImageEntry> GetCache()
	{
		return _imageEntries;
	}

	private delegate void UiRefreshDelegate();
}
