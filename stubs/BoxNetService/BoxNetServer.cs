// Stand-in for Box.net's api 1.0, which cannot be reached from here. It has one user of its own, signed in with a
// fixed auth token, and answers in Box.net's XML:
//   GET  /api/1.0/rest?action=create_folder&auth_token=T&parent_id=P&name=N&share=S   -> create_ok + folder
//   GET  /api/1.0/rest?action=set_description&auth_token=T&target=folder&target_id=I&description=D -> s_set_description
//   POST /api/1.0/upload/T/<folder id>   multipart/form-data (share, file)             -> upload_ok + files
// Folders are kept in memory and as folders under DATA; uploaded files are written into them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace BoxNetService
{
    public sealed class BoxNetServer : IDisposable
    {
        public const string UserLogin = "visions@127.0.0.1";
        public const string AuthToken = "stand-in-auth-token";

        private readonly HttpListener listener = new HttpListener();
        private readonly int port;
        private readonly string dataFolder;
        private readonly Dictionary<int, Folder> folders = new Dictionary<int, Folder>();
        private int lastId;

        public BoxNetServer(int port, string dataFolder)
        {
            this.port = port;
            this.dataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(this.dataFolder);
            folders[0] = new Folder { Id = 0, ParentId = -1, Name = "", Path = this.dataFolder };
            listener.Prefixes.Add(BaseUrl);
        }

        /// <summary>A folder of the user's account.</summary>
        public sealed class Folder
        {
            public int Id;
            public int ParentId;
            public string Name;
            public string Description;
            public string Path;
            public readonly Dictionary<int, string> Files = new Dictionary<int, string>();
        }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + port + "/"; }
        }

        public string DataFolder
        {
            get { return dataFolder; }
        }

        /// <summary>The folders of the user's account; 0 is the root.</summary>
        public IEnumerable<Folder> Folders
        {
            get { lock (folders) return folders.Values.ToList(); }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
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
                string answer;
                try
                {
                    lock (folders)
                        answer = Handle(context.Request);
                }
                catch (Exception e)
                {
                    answer = Status(e.Message);
                }
                byte[] data = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + answer);
                try
                {
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // the client went away (an aborted upload)
                }
            }
        }

        private string Handle(HttpListenerRequest request)
        {
            string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
            if (path.Length == 3 && path[2] == "rest")
            {
                var query = request.QueryString;
                if (query["auth_token"] != AuthToken)
                    return Status("not_logged_in");
                switch (query["action"])
                {
                    case "create_folder":
                        return CreateFolder(int.Parse(query["parent_id"]), query["name"], query["share"] == "1");
                    case "set_description":
                        return SetDescription(query["target"], int.Parse(query["target_id"]), query["description"]);
                    default:
                        return Status("wrong_input");
                }
            }
            if (path.Length == 5 && path[2] == "upload" && request.HttpMethod == "POST")
            {
                if (path[3] != AuthToken)
                    return Status("not_logged_in");
                return Upload(int.Parse(path[4]), request);
            }
            return Status("wrong_input");
        }

        private static string Status(string status)
        {
            return "<response><status>" + SecurityElement.Escape(status) + "</status></response>";
        }

        private string CreateFolder(int parentId, string name, bool share)
        {
            Folder parent;
            if (!folders.TryGetValue(parentId, out parent))
                return Status("e_no_parent_folder");
            Folder folder = folders.Values.FirstOrDefault(f => f.ParentId == parentId && f.Name == name);
            if (folder == null)
            {
                folder = new Folder { Id = ++lastId, ParentId = parentId, Name = name, Path = Path.Combine(parent.Path, name) };
                Directory.CreateDirectory(folder.Path);
                folders[folder.Id] = folder;
            }
            return string.Format(CultureInfo.InvariantCulture,
                "<response><status>create_ok</status><folder><folder_id>{0}</folder_id><folder_name>{1}</folder_name><folder_type_id>0</folder_type_id>"
                + "<parent_folder_id>{2}</parent_folder_id><password></password><path></path><public_name></public_name><shared>{3}</shared><user_id>1</user_id></folder></response>",
                folder.Id, SecurityElement.Escape(folder.Name), parentId, share ? 1 : 0);
        }

        private string SetDescription(string target, int targetId, string description)
        {
            // FolderMapper names its target "SyncFolder"; any target that names a folder is taken as one.
            Folder folder;
            if (target == null || target.IndexOf("folder", StringComparison.OrdinalIgnoreCase) < 0 || !folders.TryGetValue(targetId, out folder))
                return Status("e_set_description");
            folder.Description = description;
            return Status("s_set_description");
        }

        private string Upload(int folderId, HttpListenerRequest request)
        {
            Folder folder;
            if (!folders.TryGetValue(folderId, out folder))
                return Status("e_folder_id");
            string boundary = "--" + request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            byte[] body;
            using (MemoryStream stream = new MemoryStream())
            {
                request.InputStream.CopyTo(stream);
                body = stream.ToArray();
            }

            // Latin-1 keeps one char per byte, so positions in the text are positions in the body.
            string text = Encoding.GetEncoding(28591).GetString(body);
            StringBuilder files = new StringBuilder();
            bool shared = false;
            int start = text.IndexOf(boundary, StringComparison.Ordinal);
            while (start >= 0)
            {
                int headersStart = start + boundary.Length + 2;
                int headersEnd = text.IndexOf("\r\n\r\n", headersStart, StringComparison.Ordinal);
                int next = text.IndexOf("\r\n" + boundary, headersStart, StringComparison.Ordinal);
                if (headersEnd < 0 || next < 0)
                    break;
                string headers = Encoding.UTF8.GetString(body, headersStart, headersEnd - headersStart);
                int dataStart = headersEnd + 4;
                string fileName = HeaderValue(headers, "filename");
                if (fileName != null)
                {
                    byte[] data = new byte[next - dataStart];
                    Buffer.BlockCopy(body, dataStart, data, 0, data.Length);
                    File.WriteAllBytes(Path.Combine(folder.Path, Path.GetFileName(fileName)), data);
                    int id = ++lastId;
                    folder.Files[id] = fileName;
                    files.AppendFormat(CultureInfo.InvariantCulture, "<file file_name=\"{0}\" id=\"{1}\" folder_id=\"{2}\" shared=\"{3}\" public_name=\"\" />",
                        SecurityElement.Escape(fileName), id, folderId, shared ? 1 : 0);
                }
                else if (HeaderValue(headers, "name") == "share")
                {
                    shared = text.Substring(dataStart, next - dataStart) == "1";
                }
                start = next + 2;
                if (string.CompareOrdinal(text, start + boundary.Length, "--", 0, 2) == 0)
                    break;
            }
            return "<response><status>upload_ok</status><files>" + files + "</files></response>";
        }

        /// <summary>A parameter of Content-Disposition, quoted or not (BoxNetFileUploader does not quote the file name).</summary>
        private static string HeaderValue(string headers, string name)
        {
            foreach (string part in headers.Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = part.Trim().Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0] == name)
                    return pair[1].Trim('"');
            }
            return null;
        }
    }
}
