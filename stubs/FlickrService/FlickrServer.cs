// Stands in for Flickr's web hosts: the REST service (services/rest/), the upload and replace addresses
// (services/upload/, services/replace/), the sign-in page (services/auth/) and the photo files (static/).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace FlickrService
{
	public sealed partial class FlickrServer
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly Store store;

		/// <summary>
		/// Serves on 127.0.0.1:port from the data folder; the user (with the pro flag) and the contacts are created
		/// when they do not exist yet
		/// </summary>
		public FlickrServer(int port, string dataFolder, string userName, bool pro, IEnumerable<string> contacts)
		{
			BaseUrl = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add(BaseUrl);
			store = Store.Load(dataFolder);
			User user = GetOrCreateUser(userName);
			user.IsPro = pro;
			foreach (string name in contacts)
			{
				User contact = GetOrCreateUser(name);
				if (!user.Contacts.Exists(c => c.Id == contact.Id))
					user.Contacts.Add(new Contact { Id = contact.Id, Friend = true });
				if (!contact.Contacts.Exists(c => c.Id == user.Id))
					contact.Contacts.Add(new Contact { Id = user.Id, Friend = true });
			}
			DefaultUser = user.Id;
			store.Save();
		}

		public string BaseUrl { get; private set; }

		/// <summary>
		/// The NSID of the user the sign-in page grants tokens for
		/// </summary>
		public string DefaultUser { get; private set; }

		public void Start()
		{
			listener.Start();
			Thread thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private User GetOrCreateUser(string name)
		{
			User user = store.Users.Find(u => u.Name == name);
			if (user == null)
			{
				user = new User { Id = store.NewId() + "@N00", Name = name };
				store.Users.Add(user);
			}
			return user;
		}

		// one request at a time, so the store needs no locks
		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					Handle(context);
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(ex);
					try
					{
						Reply(context, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
					}
					catch (Exception)
					{
					}
				}
			}
		}

		private void Handle(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			if (path.StartsWith("/services/rest"))
				ReplyXml(context, Call(ReadArgs(context.Request), null));
			else if (path.StartsWith("/services/upload") || path.StartsWith("/services/replace"))
			{
				NameValueCollection args;
				byte[] file = ReadMultipart(context.Request, out args);
				args["method"] = path.StartsWith("/services/upload") ? "upload" : "replace";
				ReplyXml(context, Call(args, file));
			}
			else if (path.StartsWith("/services/auth"))
				Reply(context, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(Approve(context.Request.QueryString)));
			else if (path.StartsWith("/static/"))
				ServePhoto(context, Path.GetFileNameWithoutExtension(path));
			else
				Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("Not found"));
		}

		/// <summary>
		/// The sign-in page: it approves the frob for the default user, or for the user named by "user"
		/// </summary>
		private string Approve(NameValueCollection query)
		{
			Grant frob = store.Frobs.Find(f => f.Value == query["frob"]);
			User user = query["user"] == null ? store.FindUser(DefaultUser) : store.Users.Find(u => u.Name == query["user"]);
			if (frob == null || user == null)
				return "<html><body><p>Unknown sign-in request.</p></body></html>";
			frob.UserId = user.Id;
			frob.Perms = query["perms"] ?? "read";
			store.Save();
			return "<html><body><p>Visions may now use the account of " + HttpUtility.HtmlEncode(user.Name) + " (" + frob.Perms + "). Return to Visions.</p></body></html>";
		}

		private static NameValueCollection ReadArgs(HttpListenerRequest request)
		{
			NameValueCollection args = new NameValueCollection(request.QueryString);
			if (request.HttpMethod == "POST")
			{
				using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
					args.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
			}
			return args;
		}

		// the form fields and the bytes of the "photo" field of a multipart/form-data body
		private static byte[] ReadMultipart(HttpListenerRequest request, out NameValueCollection args)
		{
			args = new NameValueCollection();
			byte[] body;
			using (MemoryStream memory = new MemoryStream())
			{
				request.InputStream.CopyTo(memory);
				body = memory.ToArray();
			}
			string contentType = request.ContentType ?? string.Empty;
			byte[] boundary = Encoding.ASCII.GetBytes("--" + contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"'));
			byte[] file = null;
			int start = IndexOf(body, boundary, 0);
			while (start >= 0)
			{
				int headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
				int next = IndexOf(body, boundary, start + boundary.Length);
				if (headEnd < 0 || next < 0)
					break;
				string head = Encoding.UTF8.GetString(body, start, headEnd - start);
				int dataStart = headEnd + 4, dataLength = next - 2 - dataStart;
				int nameAt = head.IndexOf("name=\"") + 6;
				string name = head.Substring(nameAt, head.IndexOf('"', nameAt) - nameAt);
				if (name == "photo")
				{
					file = new byte[dataLength];
					Array.Copy(body, dataStart, file, 0, dataLength);
				}
				else
					args[name] = Encoding.UTF8.GetString(body, dataStart, dataLength);
				start = next;
			}
			return file;
		}

		private static int IndexOf(byte[] data, byte[] pattern, int from)
		{
			for (int i = from; i <= data.Length - pattern.Length; i++)
			{
				int j = 0;
				while (j < pattern.Length && data[i + j] == pattern[j])
					j++;
				if (j == pattern.Length)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// A photo's file, named id_secret[_size], in the size its letter asks for: s 75 square, t 100, m 240, none 500, b 1024, o the original
		/// </summary>
		private void ServePhoto(HttpListenerContext context, string name)
		{
			string[] parts = name.Split('_');
			Photo photo = parts.Length >= 2 ? store.FindPhoto(parts[0]) : null;
			if (photo == null || photo.Secret != parts[1])
			{
				Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("Photo not found"));
				return;
			}
			string size = parts.Length > 2 ? parts[2] : string.Empty;
			int longSide = SizeOf(size);
			if (size == "o" || (size != "s" && longSide >= Math.Max(photo.Width, photo.Height)))
			{
				Reply(context, 200, "image/jpeg", File.ReadAllBytes(store.PhotoPath(photo)));
				return;
			}
			using (Image original = Image.FromFile(store.PhotoPath(photo)))
			using (Bitmap scaled = Scale(original, size == "s", longSide))
			using (MemoryStream jpeg = new MemoryStream())
			{
				scaled.Save(jpeg, ImageFormat.Jpeg);
				Reply(context, 200, "image/jpeg", jpeg.ToArray());
			}
		}

		internal static int SizeOf(string letter)
		{
			switch (letter)
			{
				case "s": return 75;
				case "t": return 100;
				case "m": return 240;
				case "b": return 1024;
				case "o": return int.MaxValue;
				default: return 500;
			}
		}

		private static Bitmap Scale(Image original, bool square, int longSide)
		{
			float factor = square ? (float)longSide / Math.Min(original.Width, original.Height) : (float)longSide / Math.Max(original.Width, original.Height);
			int width = Math.Max(1, (int)(original.Width * factor)), height = Math.Max(1, (int)(original.Height * factor));
			Bitmap scaled = new Bitmap(square ? longSide : width, square ? longSide : height);
			using (Graphics g = Graphics.FromImage(scaled))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(original, (scaled.Width - width) / 2, (scaled.Height - height) / 2, width, height);
			}
			return scaled;
		}

		private static void ReplyXml(HttpListenerContext context, XElement rsp)
		{
			Reply(context, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n" + rsp));
		}

		private static void Reply(HttpListenerContext context, int status, string contentType, byte[] body)
		{
			context.Response.StatusCode = status;
			context.Response.ContentType = contentType;
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
