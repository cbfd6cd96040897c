using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Drawing;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// FlickrPhotoDownloader class is used to download photo function provided by the Flickr web page
	/// . Its use is simple. It is need to setup some properties and then simply call method to start the
	/// downloading. Data could be downloaded in synchronous as well as in asynchronous way.
	/// </summary>
	public sealed class FlickrPhotoDownloader
	{
		/// <summary>
		/// Class is used to pass required parameters to work thread
		/// </summary>
		private class sDownloadStruct
		{
			public const int BufferSize	= 16384;
			// did user request abortion of the operation ?
			public bool userCancled;
			// photo URL
			public string photoUrl;
			// photo ID
			public string photoID;
			// web request for response
			public WebRequest request;
			// web response
			public WebResponse response;
			// buffer to read data into
			public byte[] buffer;
			// read stream
			public Stream readStream;
			public MemoryStream saveStream;
			// retry counter
			public int retryCounter;
			// the first error of the download
			public Exception error;
		}

		// event raised when download has been started
		public event TransferStartedHandler DownloadStarted;
		// event sent every time when new block of data is downloaded
		public event TransferProgressHandler DownloadProgress;
		// event raised when download has been finished
		public event TransferFinishedHandler DownloadFinished;

		// manual reset event to wait on till end of download
		private ManualResetEvent doneEvent;

		// connector used for download
		private FlickrConnector connector;
		// downloding photo url
		private string photoUrl;
		// downloading photo ID
		private string takenPhotoID;
		// downloading photo stream
		private Stream	downloadStream;
		// cache mode to use with downloading
		private CachingModes cachingMode;
		// ID the photo is cached under
		private string cacheID;

		// gets downloaded photo in stream format
		public Stream DownloadedPhotoStream { get { return downloadStream; } }

		// gets downloaded photo in bitmap format
		public Bitmap DownloadedPhoto
		{
			get
			{
				if ( cachedBitmap == null )
					cachedBitmap = new Bitmap( downloadStream );
				return cachedBitmap;
			}
		}

		// cached bitmap of downloaded photo
		private Bitmap cachedBitmap;

		// flag which indicates if downloader is doing download
		private volatile bool busy;

		// structure for passing required parameters to thread "thread"
		private sDownloadStruct dlStruct;

		/// <summary>Initializes a new instance of the <see cref="FlickrPhotoDownloader"/> class.</summary>
		/// <param name="connector">Initialized Flickr connector / interface.</param>
		/// <param name="photoID">ID of photo to get URL for.</param>
		/// <param name="url">URL to download.</param>
		/// <remarks>The constructor sets the downloader to use default caching mode
		/// (<b><see cref="Dranefen.FlickrServices.CachingModes.Custom"/></b>).</remarks>
		public FlickrPhotoDownloader( FlickrConnector connector, string photoID, string url ) :
			this( connector, photoID, url, CachingModes.Custom )
		{
		}

		/// <summary>Initializes a new instance of the <see cref="FlickrPhotoDownloader"/> class.</summary>
		/// 
		/// <param name="connector">Initialized Flickr connector / interface.</param>
		/// <param name="photoID">ID of photo to get URL for.</param>
		/// <param name="url">URL to download.</param>
		/// <param name="cacheMode">Caching mode to use with the downloading process.</param>
		public FlickrPhotoDownloader( FlickrConnector connector, string photoID, string url, CachingModes cacheMode )
		{
			this.connector = connector;
			this.photoUrl = url;
			this.takenPhotoID = photoID;
			this.cachingMode = cacheMode;
			this.cacheID = Cache.Cache.GetCacheID( EntityTypes.PhotoContent, photoID );
		}

		// On download started
		private void OnDownloadStarted( object sender, FlickrPhotoEventArgs e )
		{
			if ( DownloadStarted != null )
				DownloadStarted( sender, e );
		}

		// On download progress
		private void OnDownloadProgress( object sender, TransferProgressEventArgs e )
		{
			if ( DownloadProgress != null )
				DownloadProgress( sender, e );
		}

		// On download finished
		private void OnDownloadFinished( object sender, FlickrPhotoEventArgs e )
		{
			if ( DownloadFinished != null )
				DownloadFinished( sender, e );
		}

		// On web request created
		private void OnWebRequestCreated( IAsyncResult ar )
		{
			sDownloadStruct	state = (sDownloadStruct) ar.AsyncState;

			try
			{
				// end web request
				state.response = (HttpWebResponse) state.request.EndGetResponse( ar );

				// initialize variables to start downloading
				state.readStream = state.response.GetResponseStream( );

				// begin async. read
				state.readStream.BeginRead( state.buffer, 0, sDownloadStruct.BufferSize,
					new AsyncCallback( OnDataAvailable ), state );
			}
			catch ( Exception ex )
			{
				if ( state.error == null )
					state.error = ex;
				// increase retry counter
				state.retryCounter++;

				if ( state.retryCounter <= 3 )
				{
					// try once more
					OnWebRequestCreated( ar );
				}
				else
				{
					// reset reference
					state.saveStream = null;
					// abort connection
					state.request.Abort( );
					// finish work
					WorkCompleted( );
				}
			}
		}

		// On data available
		private void OnDataAvailable( IAsyncResult ar )
		{
			sDownloadStruct	state = (sDownloadStruct) ar.AsyncState;

			try
			{
				int read = state.readStream.EndRead( ar );

				if ( ( state.response != null ) && ( state.response.ContentLength >= 0 ) )
				{
					OnDownloadProgress( this, new TransferProgressEventArgs(
						state.photoID, state.saveStream.Length, state.response.ContentLength ) );
				}

				// check how many bytes were read
				if ( read > 0 )
				{
					// stop receiving data if user requested to stop
					if ( state.userCancled )
					{
						// close the response and abort the connection
						state.response.Close( );
						state.request.Abort( );
						WorkCompleted( );
						return;
					}

					// write the read chunk to download stream
					state.saveStream.Write( state.buffer, 0, read );
				}
				else
				{
					// close all streams
					CloseStreams( state );
					return;
				}

				// reading more data - if the end of the data is not reached
				state.readStream.BeginRead( state.buffer, 0, sDownloadStruct.BufferSize,
					new AsyncCallback( OnDataAvailable ), state );
			}
			catch ( Exception ex )
			{
				if ( state.error == null )
					state.error = ex;
				// increase retry counter
				state.retryCounter++;
				if ( state.retryCounter <= 3 )
				{
					// try once more
					OnDataAvailable( ar );
				}
				else
				{
					// reset reference
					state.saveStream = null;
					// abort connection
					state.request.Abort( );
					// finish work
					WorkCompleted( );
				}
			}
		}

		// Close the response and keep the downloaded photo
		private void CloseStreams( sDownloadStruct state )
		{
			// close the web response
			if ( state.response != null )
				state.response.Close( );

			downloadStream = state.saveStream;

			// save can caching results
			if ( downloadStream != null )
			{
				downloadStream.Seek( 0, SeekOrigin.Begin );
				AddPhotoToCache( connector, photoUrl, cachingMode, cacheID, downloadStream );
			}

			// finish the download
			FinishDownload( );
		}

		// When download is finished
		private void FinishDownload( )
		{
			WorkCompleted( );
			OnDownloadFinished( this, new FlickrPhotoEventArgs( takenPhotoID ) );
		}

		// When work is completed
		private void WorkCompleted( )
		{
			busy = false;
			if ( doneEvent != null )
				doneEvent.Set( );
		}

		/// <summary>Synchronous download of a photo from Site.</summary>
		///
		/// <remarks>This synchronous version stops processing of the calling thread till
		/// the downloading is not completed. So if downloading process takes long time - the
		/// calling thread is locked too.</remarks>
		///
		/// <exception cref="FlickrException"><b>FlickrException</b> is thrown for flickr error.</exception>
		///
		public void DownloadPhotoAndWait( )
		{
			Download( true );
		}

		/// <summary>Asynchronously download of a photo from Flickr.</summary>
		/// 
		/// <remarks>This asynchronous version of photo downloading doesn't stop processing of the
		/// calling thread till the download is not completed.</remarks>
		///
		/// <exception cref="FlickrException"><b>FlickrException</b> is thrown for flickr error.</exception>
		///
		public void BeginPhotoDownload( )
		{
			Download( false );
		}

		// Download photo
		private void Download( bool waitForEnd )
		{
			if ( busy )
				throw new Exception( "The downloader is already working on downloading another photo." );

			// create manual event
			doneEvent = ( waitForEnd ) ? new ManualResetEvent( false ) : null;

			// set the busy flag
			busy = true;

			// photo request
			HttpWebRequest	request		= null;
			// web response
			HttpWebResponse response	= null;

			try
			{
				// notify user that download has started
				OnDownloadStarted( this, new FlickrPhotoEventArgs( takenPhotoID ) );

				// if allowed, try getting photo from cache
				this.downloadStream = GetPhotoFromCache( connector, photoUrl, cacheID, cachingMode );

				// if requsted photo wasn't found in cache - get it from flickr
				if ( this.downloadStream != null )
				{
					// notify that download has been done
					FinishDownload( );
				}
				else
				{
					// create web request to get photo from flickr
					request	= SetupWebRequest( connector, photoUrl );
					// setup structure for work thread
					dlStruct = SetupStruct( request, response, takenPhotoID );

					try
					{
						// begin web request
						request.BeginGetResponse( new AsyncCallback( OnWebRequestCreated ), dlStruct );

						// wait for thread end ?
						if ( waitForEnd )
							doneEvent.WaitOne( );
						// a download given up after its retries throws its first error
						if ( waitForEnd && dlStruct.saveStream == null )
							throw dlStruct.error;
					}
					catch ( WebException ex )
					{
						// check if this is a WebException as it carries more info

						if ( ex.Status == WebExceptionStatus.ProtocolError )
						{
							// get the flickr error - throw exception with that
							HttpWebResponse	wr = ex.Response as HttpWebResponse;
							if ( wr != null )
								throw new FlickrException( (int)wr.StatusCode, wr.StatusDescription );
						}
						else if ( ex.Status == WebExceptionStatus.Timeout )
						{
							throw new FlickrException( 301, "Request timeout" );
						}
					
						throw new FlickrException( 9999,
							"Communication error: " + ex.Message + "." );
					}
					catch ( ThreadAbortException )
					{
						// this is only thrown if the user calls Abort() - reset the photo as something
						// went wrong and we don't want it in the cache
						downloadStream = null;
						throw;
					}
					catch ( Exception ex )
					{
						throw new FlickrException( 9999, "Communication error: " + ex.Message + "." );
					}
				}
			}
			finally
			{
				// close response
				if ( response != null )
					response.Close( );
			}
		}

		// Get photo from cache
		private static Stream GetPhotoFromCache( FlickrConnector connector, string photoUrl, string cacheID, CachingModes cachingMode )
		{
			Stream	str			= null;

			// other caching
			if ( ( !connector.ForceRecaching ) && ( connector.CacheImages ) && ( cachingMode != CachingModes.None ) )
			{
				if ( FlickrConnector.Instance.IsPhotoCached( photoUrl, cacheID ) )
				{
					CacheItem	item = Cache.Cache.Instance.RetrieveCacheItem( photoUrl );

					// check if get photo - check for type
					if ( ( item != null ) && ( item.SourceType == CacheItemType.ByteArray ) )
						str = new MemoryStream( item.Data );
					else
						FlickrConnector.Instance.RemoveCachedPhoto( item );
				}
			}

			return( str );
		}

		// Setup web request for photo
		private static HttpWebRequest SetupWebRequest( FlickrConnector connector, String photoUrl )
		{
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create( photoUrl );

			// If we are connecting through a proxy server
			if ( connector.Proxy != null )
				request.Proxy				= connector.Proxy;

			request.Timeout				= connector.HttpTimeout;
			request.UserAgent			= connector.UserAgents;
			request.KeepAlive			= false;

			return( request );
		}

		// Setup struct for passing required parameters to thread
		private static sDownloadStruct SetupStruct( WebRequest request, WebResponse response, string takenPhotoID )
		{
			sDownloadStruct		state	= new sDownloadStruct( );

			state.photoID					= takenPhotoID;
			state.request					= request;
			state.response					= response;
			state.buffer					= new byte[sDownloadStruct.BufferSize];
			state.retryCounter				= 0;
			state.saveStream				= new MemoryStream( );

			// return created structure
			return( state );
		}

		/// <summary>Aborts current download operation.</summary>
		public void Abort( )
		{
			if ( dlStruct != null )
				dlStruct.userCancled			= true;
		}

		/// <summary>Downloads specified web page and returns it as a bitmap.</summary>
		/// 
		/// <param name="connector">Initialized Flickr connector / interface.</param>
		/// <param name="photoID">ID of the photo.</param>
		/// <param name="photoUrl">URL of photo's webpage to start download process for.</param>
		/// 
		/// <returns>The function returns downloaded photo in bitmap format.</returns>
		/// 
		/// <remarks>The method uses default caching mode to idetify if photo need to be cached or not.
		/// If it was decided to cache photo it will be kept at disk for default period of time. To control
		/// caching options and time the <see cref="Dranefen.FlickrServices.CachingModes"/> is used.</remarks>
		/// 
		/// <exception cref="FlickrException"><b>FlickrException</b> is thrown for flickr error.</exception>
		/// 
		public static Bitmap DownloadPhoto( FlickrConnector connector, string photoID, String photoUrl )
		{
			return( new Bitmap( DownloadPhotoStream( connector, photoID, photoUrl, CachingModes.Custom ) ) );
		}

		/// <summary>Downloads specified web page and returns it as a bitmap.</summary>
		/// 
		/// <param name="connector">Initialized Flickr connector / interface.</param>
		/// <param name="photoID">ID of the photo.</param>
		/// <param name="photoUrl">URL of photo's webpage to start download process for.</param>
		/// <param name="cacheMode">The caching mode to use for photo download.</param>
		/// 
		/// <returns>The function returns downloaded photo in bitmap format.</returns>
		/// 
		/// <remarks>The method uses the specified caching mode to identify if photo need to be cached or not.
		/// If it was decided to cache photo it will be kept at disk. If it will be kept to disk - it depends on
		/// the caching mode. If it will be kept - the <see cref="Dranefen.FlickrServices.FlickrConnector.CacheImagesTimeout"/>
		/// defines how long it should be kept in cache. If caching mode is set to infinite keeping - the photo
		/// will be kept in cache infinitely. The caching mode can also be set to not use cache at all.</remarks>
		/// 
		/// <exception cref="FlickrException"><b>FlickrException</b> is thrown for flickr error.</exception>
		/// 
		public static Bitmap DownloadPhoto( FlickrConnector connector, string photoID, String photoUrl,
			CachingModes cacheMode )
		{
			return( new Bitmap( (Stream) DownloadPhotoStream( connector, photoID, photoUrl, cacheMode ) ) );
		}

		/// <summary>Downloads specified photo and returns it as a stream.</summary>
		/// 
		/// <param name="connector">Initialized Flickr connector / interface.</param>
		/// <param name="photoID">ID of the photo.</param>
		/// <param name="photoUrl">URL of photo's webpage to start download process for.</param>
		/// 
		/// <returns>The function returns downloaded photo in stream format.</returns>
		/// 
		/// <remarks>The method uses default caching mode to identify if photo need to be cached or not.
		/// If it was decided to cache photo it will be kept at disk for default period of time. To control
		/// caching options and time the <see cref="Dranefen.FlickrServices.CachingModes"/> is used.</remarks>
		/// 
		/// <exception cref="FlickrException"><b>FlickrException</b> is thrown for flickr error.</exception>
		/// 
		public static Stream DownloadPhotoStream( FlickrConnector connector, string photoID, String photoUrl )
		{
			return( DownloadPhotoStream( connector, photoID, photoUrl, CachingModes.Custom ) );
		}

		/// <summary>Downloads specified photo and returns it as a stream.</summary>
		/// 
		/// <param name="connector">Initialized Flickr connector / interface.</param>
		/// <param name="photoID">ID of the photo.</param>
		/// <param name="photoUrl">URL of photo's webpage to start download process for.</param>
		/// <param name="cacheMode">The caching mode to use for photo download.</param>
		/// 
		/// <returns>The function returns downloaded photo in stream format.</returns>
		/// 
		/// <remarks>The method uses the specified caching mode to identify if photo need to be cached or not.
		/// If it was decided to cache photo it will be kept at disk. If it will be kept to disk - it depends on
		/// the caching mode. If it will be kept - the <see cref="Dranefen.FlickrServices.FlickrConnector.CacheImagesTimeout"/>
		/// defines how long it should be kept in cache. If caching mode is set to infinite keeping - the photo
		/// will be kept in cache infinitely. The caching mode can also be set to not use cache at all.</remarks>
		/// 
		/// <exception cref="FlickrException"><b>FlickrException</b> is thrown for flickr error.</exception>
		/// 
		public static Stream DownloadPhotoStream( FlickrConnector connector, string photoID, String photoUrl,
			CachingModes cacheMode )
		{
			// final result to return
			string		strID;
			Stream		str			= null;
			HttpWebResponse	response	= null;
			HttpWebRequest	request		= null;

			// get the ID the photo is cached under
			strID	= Cache.Cache.GetCacheID( EntityTypes.PhotoContent, photoID );

			// if allowed, try getting photo from cache
			str = GetPhotoFromCache( connector, photoUrl, strID, cacheMode );
			if ( str != null )
				return( str );

			// create web request to get photo from flickr
			try
			{
				request		= SetupWebRequest( connector, photoUrl );
				response	= request.GetResponse( ) as HttpWebResponse;

				// read it to web stream object
				Stream		webStream			= response.GetResponseStream( );
				Byte[]		buffer				= new Byte[16384];
				int			dataReaded			= 0;

				// initialize memory stream buffer
				str								= new MemoryStream( );

				// reader all the web data into buffer
				while ( ( dataReaded = webStream.Read( buffer, 0, 16384 ) ) > 0 )
					str.Write( buffer, 0, dataReaded );

				str.Seek( 0, SeekOrigin.Begin );

				webStream.Close( );
			}
			catch ( WebException ex )
			{
				// check if this is a WebException as it carries more info
				if ( ex.Status == WebExceptionStatus.ProtocolError )
				{
					// get the flickr error - throw exception with that
					HttpWebResponse	wr = ex.Response as HttpWebResponse;
					if ( wr != null )
						throw new FlickrException( (int) wr.StatusCode, wr.StatusDescription );
				}
				else if ( ex.Status == WebExceptionStatus.Timeout )
				{
					throw new FlickrException( 301, "Request timeout" );
				}

				throw new FlickrException( 9999, "Communication error: " + ex.Message + "." );
			}
			catch ( Exception ex )
			{
				throw new FlickrException( 9999, "Communication error: " + ex.Message + "." );
			}
			finally
			{
				// close web response
				if ( response != null )
					response.Close( );
			}

			// if image was downloaded - cache web photo
			if ( str != null )
				AddPhotoToCache( connector, photoUrl, cacheMode, strID, str );

			// return final result
			return( str );
		}

		// Add photo to cache
		private static void AddPhotoToCache( FlickrConnector connector, string photoUrl,
			CachingModes cachingMode, string takenPhotoID, Stream str )
		{
			// save can caching results
			if ( ( connector.CacheImages ) && ( cachingMode != CachingModes.None ) )
			{
				str.Seek( 0, SeekOrigin.Begin );
				byte[] buf = new byte[str.Length];
				str.Read( buf, 0, (int) str.Length );
				str.Seek( 0, SeekOrigin.Begin );

				bool infinite = ( cachingMode == CachingModes.Infinite );
				TimeSpan ts;

				if ( infinite )
					ts = TimeSpan.MaxValue;
				else
					ts = (cachingMode == CachingModes.Custom) ? connector.CacheImagesTimeout :
						new TimeSpan((long) cachingMode);
        
				Cache.Cache.Instance.Insert(
					new CacheItem(
					connector.CachingFolder,
					photoUrl,
					ts,
					buf,
					CacheItemType.ByteArray ),
					connector.ForceRecaching, takenPhotoID );
			}
		}
	}
}
