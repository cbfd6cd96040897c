using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// Uploads a photo file to the account of a connector, as a new photo or in place of an existing one,
	/// with a multipart POST to the service's upload (or replace) address. Failures raise UploadFailed and leave
	/// ReturnedPhotoId null.
	/// </summary>
	public sealed class FlickrPhotoUploader
	{
		public delegate void TransferStartedHandler(object sender, FlickrPhotoEventArgs e);

		public delegate void TransferProgressHandler(object sender, TransferProgressEventArgs e);

		private const int BufferSize = 16384;

		public event TransferStartedHandler UploadStarted;
		public event TransferProgressHandler UploadProgress;
		public event EventHandler<FlickrPhotoTransferFailed> UploadFailed;

		private readonly FlickrConnector connector;
		private readonly string fileName;
		private readonly Hashtable args = new Hashtable();
		private readonly string photoID;
		private volatile HttpWebRequest request;
		private volatile bool aborted;
		private string returnedPhotoId;

		/// <summary>
		/// Uploads a file in place of an existing photo
		/// </summary>
		public FlickrPhotoUploader(FlickrConnector connector, string fileName, string photoID)
		{
			this.connector = connector;
			this.fileName = fileName;
			this.photoID = photoID;
			args.Add("photo_id", photoID);
		}

		/// <summary>
		/// Uploads a file as a new photo, visible to everybody, friends or family as the flags (1 or 0) say
		/// </summary>
		public FlickrPhotoUploader(FlickrConnector connector, string fileName, string title, string description, string tags,
			int isPublic, int isFriend, int isFamily)
		{
			this.connector = connector;
			this.fileName = fileName;
			if (!string.IsNullOrEmpty(title))
				args.Add("title", title);
			if (!string.IsNullOrEmpty(description))
				args.Add("description", description);
			if (!string.IsNullOrEmpty(tags))
				args.Add("tags", tags);
			args.Add("is_public", isPublic);
			args.Add("is_friend", isFriend);
			args.Add("is_family", isFamily);
		}

		/// <summary>
		/// The ID of the uploaded photo, or null when the upload failed
		/// </summary>
		public string ReturnedPhotoId
		{
			get { return returnedPhotoId; }
		}

		/// <summary>
		/// Uploads the photo and returns when the service answered
		/// </summary>
		public void UploadPhotoAndWait()
		{
			returnedPhotoId = null;
			aborted = false;
			try
			{
				if (UploadStarted != null)
					UploadStarted(this, new FlickrPhotoEventArgs(photoID));
				string reply = Send();
				PhotoUploadResponse response = (PhotoUploadResponse)new System.Xml.Serialization.XmlSerializer(typeof(PhotoUploadResponse)).Deserialize(new StringReader(reply));
				if (response.Status != ResponseStatus.OK)
					throw new FlickrException(response.Error);
				returnedPhotoId = response.PhotoID;
			}
			catch (WebException ex)
			{
				OnFailed(aborted ? new FlickrException(9999, "Upload aborted") : FlickrConnector.CommunicationError(ex));
			}
			catch (Exception ex)
			{
				if (ex is System.Threading.ThreadAbortException)
					throw;
				OnFailed(ex);
			}
		}

		/// <summary>
		/// Stops the upload under way
		/// </summary>
		public void Abort()
		{
			aborted = true;
			HttpWebRequest current = request;
			if (current != null)
				current.Abort();
		}

		private void OnFailed(Exception error)
		{
			if (UploadFailed != null)
				UploadFailed(this, new FlickrPhotoTransferFailed(photoID, error));
		}

		// posts the signed arguments and the file as multipart/form-data and returns the reply
		private string Send()
		{
			string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
			StringBuilder head = new StringBuilder();
			foreach (DictionaryEntry entry in connector.SignArgs(args))
			{
				head.Append("--").Append(boundary).Append("\r\n");
				head.Append("Content-Disposition: form-data; name=\"").Append(entry.Key).Append("\"\r\n\r\n");
				head.Append(entry.Value).Append("\r\n");
			}
			head.Append("--").Append(boundary).Append("\r\n");
			head.Append("Content-Disposition: form-data; name=\"photo\"; filename=\"").Append(Path.GetFileName(fileName)).Append("\"\r\n");
			head.Append("Content-Type: application/octet-stream\r\n\r\n");
			byte[] headBytes = Encoding.UTF8.GetBytes(head.ToString());
			byte[] tailBytes = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");

			using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				HttpWebRequest post = (HttpWebRequest)WebRequest.Create(FlickrConnector.ServiceBaseUrl + (photoID == null ? "upload/" : "replace/"));
				connector.SetupWebRequest(post);
				post.Method = "POST";
				post.ContentType = "multipart/form-data; boundary=" + boundary;
				post.ContentLength = headBytes.Length + file.Length + tailBytes.Length;
				post.AllowWriteStreamBuffering = false;
				request = post;
				if (aborted)
					throw new WebException("Upload aborted", WebExceptionStatus.RequestCanceled);
				using (Stream stream = post.GetRequestStream())
				{
					stream.Write(headBytes, 0, headBytes.Length);
					byte[] buffer = new byte[BufferSize];
					long sent = 0;
					int read;
					while ((read = file.Read(buffer, 0, buffer.Length)) > 0)
					{
						stream.Write(buffer, 0, read);
						sent += read;
						if (UploadProgress != null)
							UploadProgress(this, new TransferProgressEventArgs(photoID, sent, file.Length));
					}
					stream.Write(tailBytes, 0, tailBytes.Length);
				}
				using (WebResponse response = post.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
					return reader.ReadToEnd();
			}
		}
	}
}
