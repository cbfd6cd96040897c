#region Using

using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

#endregion

namespace Dranefen.BoxNetServices
{
	/// <summary>
	/// Class that uploads photos to Box.NET using the REST API.
	/// 
	/// Reference:  http://www.box.net/developers/services
	/// </summary>
	public sealed class BoxNetFileUploader
	{
		#region Private Constants

		private const string boundaryText = "BOXNETCONNECTOR_BOUNDARY_TEXT";

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the upload operation starts.
        /// </summary>
        public event EventHandler UploadStarted;

        /// <summary>
        /// Occurs when the upload progress has changed.
        /// </summary>
        public event EventHandler<TransferProgressEventArgs> UploadProgress;

        /// <summary>
        /// Occurs when the upload operation has finished.
        /// </summary>
        public event EventHandler<UploadFinishedEventArgs> UploadFinished;

        /// <summary>
        /// Occurs when the upload operation has failed.
        /// </summary>
        public event EventHandler<UploadFinishedEventArgs> UploadFailed;

        private void OnUploadStarted(object sender, EventArgs args)
		{
			if (UploadStarted != null)
			{
				UploadStarted(sender, args);
			}
		}

		private void OnUploadProgress(object sender, TransferProgressEventArgs args)
		{
			if (UploadProgress != null)
			{
				UploadProgress(sender, args);
			}
		}

		private void OnUploadFinished(object sender, UploadFinishedEventArgs args)
		{
			if (UploadFinished != null)
			{
				UploadFinished(sender, args);
			}
		}

		private void OnUploadFailed(object sender, UploadFinishedEventArgs args)
		{
			if (UploadFailed != null)
			{
				UploadFailed(sender, args);
			}
		}

		private void UploadFileThread(object state)
		{
			UploadContext context = state as UploadContext;    // Get paramaters
            int chunkSize = 16384;                // Size of chunk we are sending via socket

			int currentPos = 0;
			int bytesToRead = Math.Min(chunkSize, context.Payload.Length);

			while (bytesToRead > 0)
			{
				try
				{
					context.RequestStream.Write(context.Payload, currentPos, bytesToRead);
					currentPos += bytesToRead;						
				}
				catch (ThreadAbortException)
				{
					//Operation aborted
				}
				catch (Exception)
				{
                    context.FailureCount++;

				    if (context.FailureCount > 3)
				    {
				        context.Request.Abort();
				        ResetAndFinish();
				        OnUploadFailed(this, new UploadFinishedEventArgs(null));
				        return;
				    }
				}

				OnUploadProgress(this, new TransferProgressEventArgs(currentPos, context.Payload.Length));		// Update progress

				bytesToRead = Math.Min(chunkSize, context.Payload.Length - currentPos);
			}

			UploadLoopFinished(context);
			context.RequestStream.Close();
		}

		private void UploadLoopFinished(UploadContext context)
		{
			UploadedFilesResponse r;
			
            if (context.Response != null)
			    context.Response.Close();
			
			// All data was uploaded, get response
			try
			{
				r = GetUploadResponse(context.Request);
			}
			catch (WebException)
			{
				r = null;	// An HTTP error or a timeout: the upload failed
			}
			ResetAndFinish();

			if (r != null && r.Status == TextDecoder.DecodeBase64("429e"))	// I explicit used the Status as it's the flag that the operation was successful
			{
				OnUploadFinished(this, new UploadFinishedEventArgs(r));
			} 
			else
			{
				OnUploadFailed(this, new UploadFinishedEventArgs(r));
			}
		}

		private void ResetAndFinish()
		{
			isUploading = false;			// Indicate no more uploading, only ready for next	

			abortUploadThread = null;		// Finished
		}
		
		#endregion

		#region Public Methods
		/// <summary>
		/// Starts the upload operation and wait.
		/// </summary>
		public void UploadPhotoAndWait()
		{
			UploadFile(true);
		}
		
		/// <summary>
		/// Starts the upload operation.
		/// </summary>
		public void BeginPhotoUpload()
		{
			UploadFile(false);
		}

		#region Aborting a Dowload
		/// <summary>
		/// Aborts the upload operation.
		/// </summary>
		public void Abort()
		{
			if (abortUploadThread != null)
			{
				abortUploadThread.Abort();
				//Wait just a while so to make sure the transfering thread gets killed
				//otherwise in case a new Upload is scheduled in between we may have 
				//some problems.
				abortUploadThread.Join(3000);
				ResetAndFinish();
			}
		}
		#endregion
		#endregion

		#region Private Members

		private volatile bool isUploading = false;
		private Stream inputStream;
		private string boxFileName;		

		private bool doShare;
		private int queryFolderId = 0;
		private UploadMode queryFolderUploadMode = 0;
		
		private BoxNetConnector boxNetConnector; 
		private Thread abortUploadThread;        // Thread to upload file to Box.NET server

		private byte[] GetBodyData(StringBuilder header, Stream fileStream)
		{
			//BODY of a request consists of Data + File + Last Boundary
			byte[] headerBytes;
			byte[] fileBytes;
			byte[] boundary;
			byte[] wholeBody = null;
            var data = header.ToString();

            try
			{
			    headerBytes = Encoding.UTF8.GetBytes(data);
				fileBytes = new byte[fileStream.Length];
				for (int read = 0, count = 1; read < fileBytes.Length && count > 0; read += count)
					count = fileStream.Read(fileBytes, read, fileBytes.Length - read);       // Read the whole file
				fileStream.Close();

				boundary = Encoding.UTF8.GetBytes(TextDecoder.DecodeBase64("DQAKAC0ALQBCAE8AWABOAEUAVABDAE8ATgBOAEUAQwBUAE8AUgBfAEIATwBVAE4ARABBAFIAWQBfAFQARQBYAFQALQAtAA0ACgA="));

				wholeBody = new byte[headerBytes.Length + fileBytes.Length + boundary.Length];	// Body composed of 3 parts
				Buffer.BlockCopy(headerBytes, 0, wholeBody, 0, headerBytes.Length);		// Start of body
				Buffer.BlockCopy(fileBytes, 0, wholeBody, headerBytes.Length, fileBytes.Length);		// The file
				Buffer.BlockCopy(boundary, 0, wholeBody, headerBytes.Length + fileBytes.Length, boundary.Length);		// and Last Boundary separator
			}
			catch (ThreadAbortException)
			{
				// Just catches the ThreadAbortException (obvious) and enables finally statement to close everything opened
				// before thread can be closed
			}
			finally
			{
				headerBytes = null;
				fileBytes = null;
				boundary = null;
			}
			return wholeBody;
		}

		private StringBuilder GetBodyDataInPartsNoFileEmbeded(BoxNetConnector connector, RestRequests.RestParameterList parameters)
		{
			StringBuilder data = new StringBuilder();

            foreach (RestParameter parameter in parameters)
            {
                data.Append(TextDecoder.DecodeBase64("LQAtAEIATwBYAE4ARQBUAEMATwBOAE4ARQBDAFQATwBSAF8AQgBPAFUATgBEAEEAUgBZAF8AVABFAFgAVAANAAoA"));
                data.Append(string.Concat(TextDecoder.DecodeBase64("QwBvAG4AdABlAG4AdAAtAEQAaQBzAHAAbwBzAGkAdABpAG8AbgA6ACAAZgBvAHIAbQAtAGQAYQB0AGEAOwAgAG4AYQBtAGUAPQAiAA=="), parameter.Name, TextDecoder.DecodeBase64("IgANAAoADQAKAA==")));
                data.Append(string.Concat(parameter.Value, TextDecoder.DecodeBase64("DQAKAA==")));
            }

            data.Append(TextDecoder.DecodeBase64("LQAtAEIATwBYAE4ARQBUAEMATwBOAE4ARQBDAFQATwBSAF8AQgBPAFUATgBEAEEAUgBZAF8AVABFAFgAVAANAAoA"));
            data.Append(string.Concat(TextDecoder.DecodeBase64("QwBvAG4AdABlAG4AdAAtAEQAaQBzAHAAbwBzAGkAdABpAG8AbgA6ACAAZgBvAHIAbQAtAGQAYQB0AGEAOwAgAG4AYQBtAGUAPQAiAGYAaQBsAGUAIgA7ACAAZgBpAGwAZQBuAGEAbQBlAD0A"), boxFileName, TextDecoder.DecodeBase64("DQAKAA==")));

            data.Append(TextDecoder.DecodeBase64("QwBvAG4AdABlAG4AdAAtAFQAeQBwAGUAOgAgAG0AdQBsAHQAaQBwAGEAcgB0AC8AZgBvAHIAbQAtAGQAYQB0AGEADQAKAA0ACgA="));
            
            return data;
			
		}
		
		private UploadedFilesResponse GetUploadResponse(HttpWebRequest request)
		{
			HttpWebResponse response = null;
			string responseString;
			UploadedFilesResponse r = null;

			try
			{
				response = (HttpWebResponse)request.GetResponse();

				var reader = new StreamReader(response.GetResponseStream());
				responseString = reader.ReadToEnd();

				r = (UploadedFilesResponse)BoxNetConnector.DeserializeXml(responseString, typeof(UploadedFilesResponse));
			}
			finally
			{
				if (response != null)
					response.Close();
			}
			return r;
		}

		private HttpWebRequest CreateRequest(BoxNetConnector connector, byte[] body)
		{
			string uploadUrl;
			HttpWebRequest r;

			switch (queryFolderUploadMode)
			{
				case UploadMode.Overwrite:
					uploadUrl = TextDecoder.DecodeBase64("aAB0AHQAcAA6AC8ALwB1AHAAbABvAGEAZAAuAGIAbwB4AC4AbgBlAHQALwBhAHAAaQAvADEALgAwAC8AbwB2AGUAcgB3AHIAaQB0AGUA");
					break;

				case UploadMode.NewCopy:
                    uploadUrl = TextDecoder.DecodeBase64("aAB0AHQAcAA6AC8ALwB1AHAAbABvAGEAZAAuAGIAbwB4AC4AbgBlAHQALwBhAHAAaQAvADEALgAwAC8AbgBlAHcAXwBjAG8AcAB5AA==");
					break;

				case UploadMode.Upload:
					uploadUrl = TextDecoder.DecodeBase64("aAB0AHQAcAA6AC8ALwB1AHAAbABvAGEAZAAuAGIAbwB4AC4AbgBlAHQALwBhAHAAaQAvADEALgAwAC8AdQBwAGwAbwBhAGQA");
					break;

				default:
					uploadUrl = null;
					break;
			}

            uploadUrl = string.Format(TextDecoder.DecodeBase64("MTs4NTI="), uploadUrl, connector.AuthToken, queryFolderId.ToString(CultureInfo.InvariantCulture));

            uploadUrl = BoxNetConnector.GetUploadUrl(uploadUrl);
			r = (HttpWebRequest)WebRequest.Create(uploadUrl);						// Use that URL!
			r.Method = TextDecoder.DecodeBase64("UABPAFMAVAA=");											// Set method type
		
			r.ContentType = TextDecoder.DecodeBase64("bQB1AGwAdABpAHAAYQByAHQALwBmAG8AcgBtAC0AZABhAHQAYQA7ACAAYgBvAHUAbgBkAGEAcgB5AD0AQgBPAFgATgBFAFQAQwBPAE4ATgBFAEMAVABPAFIAXwBCAE8AVQBOAEQAQQBSAFkAXwBUAEUAWABUAA==");	// That's has to be as it is BOUNDARY_TEXT
			r.ContentLength = body.Length;										// Length of body

			r.UserAgent = connector.UserAgents;

			if (connector.Proxy != null)
			{
				r.Proxy = connector.Proxy;
			}

			r.Timeout = connector.HttpTimeout * 1000;
            r.KeepAlive = false;

            return r;
		}

		private void UploadFile(bool wait)
		{
			RestRequests.RestParameterList parameters;
			StringBuilder header;
			byte[] body;
			HttpWebRequest request;
			Stream requestStream;

			if (isUploading != false)
			{
				throw new Exception(TextDecoder.DecodeBase64("QnVzeSB1cGxvYWRpbmcgZmlsZQ=="));
			}

			isUploading = true;

			try
			{
				parameters = new RestRequests.RestParameterList();
				parameters.Add(TextDecoder.DecodeBase64("cwBoAGEAcgBlAA=="), doShare ? TextDecoder.DecodeBase64("MQA=") : TextDecoder.DecodeBase64("MAA="));
				header = GetBodyDataInPartsNoFileEmbeded(boxNetConnector, parameters);
				body = GetBodyData(header, inputStream);			// Obtain full stroy body data
				request = CreateRequest(boxNetConnector, body);

				requestStream = (Stream)request.GetRequestStream();
			}
			catch
			{
				ResetAndFinish();		// Nothing was sent, ready for the next upload
				throw;
			}
			var context = CreateUploadContext(request, body, requestStream);

			if (wait == true)
			{
				UploadFileThread(context);
			}
			else
			{
                UploadFileThreaded(context);
			}
		}

	    private void UploadFileThreaded(UploadContext context)
	    {
            abortUploadThread = new Thread(UploadFileThread);
	        abortUploadThread.Start(context);
	    }

		private UploadContext CreateUploadContext(HttpWebRequest request, byte[] payload, Stream requestStream)
		{
			var context = new UploadContext();
			context.Request = request;
			context.Payload = payload;
			context.RequestStream = requestStream;
			return context;
		}

	    #endregion

		#region Constructors
		static BoxNetFileUploader()
		{

        }

		/// <summary>
		/// Creates an uploader of one file into a Box.NET folder.
		/// </summary>
		public BoxNetFileUploader(BoxNetConnector connector, Stream inputStream, string boxFileName, int folderId, UploadMode uploadMode, bool share)
		{
			boxNetConnector = connector;
			this.inputStream = inputStream;
			this.boxFileName = boxFileName;
			queryFolderId = folderId;
			queryFolderUploadMode = uploadMode;
			doShare = share;
		}

		#endregion

        private class UploadContext
        {
            public const int ChunkSize = 16384;
            public bool IsFinished;
            public HttpWebResponse Response;
            public HttpWebRequest Request;
            public byte[] Payload;
            public Stream RequestStream;
            public int FailureCount;
        }
    }
}
