// Stand-in for the vendor's update service (ServicesBaseUrl + util/UpdateInfo.asmx), which cannot be reached from
// here. It answers the SOAP calls of Dranefen.Update.UpdateInfoManager and serves the files of each version from a
// folder of its own:
//   DATA/versions/<product>/<version>/version.xml       release stage, Meta (description, changes), Registry, Commands
//   DATA/versions/<product>/<version>/application/...   files that go to %APPLICATION_FOLDER%
//   DATA/versions/<product>/<version>/configuration/... files that go to %CONFIGURATION_FOLDER%
// Sizes, MD5s and dates of the manifests are computed from the files on each call.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace UpdateService
{
    public sealed class UpdateServer : IDisposable
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNamespace = "http://tempuri.org/";
        private const string ServicePath = "/util/UpdateInfo.asmx";
        private const string DownloadPath = "updates/";

        private readonly HttpListener listener = new HttpListener();
        private readonly int port;
        private readonly string dataFolder;
        private readonly string user;
        private readonly string password;
        private Thread thread;

        public UpdateServer(int port, string dataFolder, string user = "umbrella", string password = "cardiacirest")
        {
            this.port = port;
            this.dataFolder = Path.GetFullPath(dataFolder);
            this.user = user;
            this.password = password;
            listener.Prefixes.Add(BaseUrl);
        }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + port + "/"; }
        }

        public string DataFolder
        {
            get { return dataFolder; }
        }

        /// <summary>The folder of one version of a product.</summary>
        public string GetVersionFolder(string product, string version)
        {
            return Path.Combine(Path.Combine(Path.Combine(dataFolder, "versions"), product), version);
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Listen) { IsBackground = true };
            thread.Start();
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
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Send(context.Response, 500, "text/plain", e.Message);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            if (context.Request.HttpMethod == "POST" && path == ServicePath)
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                string answer;
                int status = 200;
                try
                {
                    answer = Call(request);
                }
                catch (Exception e)
                {
                    status = 500;
                    answer = "<soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body><soap:Fault><faultcode>soap:Client</faultcode><faultstring>"
                        + SecurityElementEscape(e.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
                }
                Send(context.Response, status, "text/xml; charset=utf-8", answer);
            }
            else if (context.Request.HttpMethod == "GET" && path.StartsWith("/" + DownloadPath))
            {
                string relative = path.Substring(DownloadPath.Length + 1);
                string file = Path.GetFullPath(Path.Combine(Path.Combine(dataFolder, "versions"), relative));
                if (!file.StartsWith(dataFolder) || !File.Exists(file))
                {
                    Send(context.Response, 404, "text/plain", "Not found: " + path);
                    return;
                }
                byte[] data = File.ReadAllBytes(file);
                context.Response.ContentType = "application/octet-stream";
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
            else
            {
                Send(context.Response, 404, "text/plain", "Not found: " + path);
            }
        }

        private string Call(XmlDocument request)
        {
            XmlNamespaceManager names = new XmlNamespaceManager(request.NameTable);
            names.AddNamespace("soap", SoapNamespace);
            names.AddNamespace("s", ServiceNamespace);
            XmlElement method = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", names);
            Func<string, string> parameter = name =>
            {
                XmlNode node = method.SelectSingleNode("s:" + name, names);
                return node == null ? null : node.InnerText;
            };
            if (parameter("user") != user || parameter("password") != password)
                throw new InvalidOperationException("The user name or password is wrong.");

            string product = parameter("productName");
            string version;
            switch (method.LocalName)
            {
                case "GetLatestVersionDetails":
                    version = FindLatestVersion(product, parameter("stage"));
                    break;
                case "GetProductVersionDetails":
                    version = parameter("version");
                    if (!Directory.Exists(GetVersionFolder(product, version)))
                        version = null;
                    break;
                default:
                    throw new InvalidOperationException("Unknown method " + method.LocalName);
            }

            StringBuilder answer = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(answer, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteStartElement("Body", SoapNamespace);
                writer.WriteStartElement(method.LocalName + "Response", ServiceNamespace);
                writer.WriteStartElement(method.LocalName + "Result", ServiceNamespace);
                if (version != null)
                    WriteProductVersion(writer, product, version);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return answer.ToString();
        }

        private string FindLatestVersion(string product, string stage)
        {
            string productFolder = Path.Combine(Path.Combine(dataFolder, "versions"), product ?? "");
            if (!Directory.Exists(productFolder))
                return null;
            return Directory.GetDirectories(productFolder)
                .Select(Path.GetFileName)
                .Where(v => stage == "AllStages" || SameStage(ReadMeta(product, v).GetAttribute("Stage"), stage))
                .OrderByDescending(v => new Version(v))
                .FirstOrDefault();
        }

        private static bool SameStage(string a, string b)
        {
            Func<string, string> normal = s => string.IsNullOrEmpty(s) || s == "Stable" ? "Final" : s;
            return normal(a) == normal(b);
        }

        private XmlElement ReadMeta(string product, string version)
        {
            XmlDocument meta = new XmlDocument();
            string file = Path.Combine(GetVersionFolder(product, version), "version.xml");
            if (File.Exists(file))
                meta.Load(file);
            else
                meta.LoadXml("<Version Stage=\"Final\" />");
            return meta.DocumentElement;
        }

        private void WriteProductVersion(XmlWriter writer, string product, string version)
        {
            XmlElement meta = ReadMeta(product, version);
            string folder = GetVersionFolder(product, version);
            writer.WriteStartElement("ProductVersion", "");
            writer.WriteElementString("ProductName", "", product);
            writer.WriteElementString("Version", "", version);
            writer.WriteElementString("Stage", "", meta.HasAttribute("Stage") ? meta.GetAttribute("Stage") : "Final");
            CopyElement(writer, meta, "Meta");
            writer.WriteStartElement("Content", "");
            writer.WriteStartElement("Files", "");
            WriteFiles(writer, product, version, Path.Combine(folder, "application"), "%APPLICATION_FOLDER%");
            WriteFiles(writer, product, version, Path.Combine(folder, "configuration"), "%CONFIGURATION_FOLDER%");
            writer.WriteEndElement();
            CopyElement(writer, meta, "Registry");
            writer.WriteEndElement();
            CopyElement(writer, meta, "Commands");
            writer.WriteEndElement();
        }

        private static void CopyElement(XmlWriter writer, XmlElement meta, string name)
        {
            XmlNode node = meta.SelectSingleNode(name);
            if (node != null)
                node.WriteTo(writer);
        }

        private void WriteFiles(XmlWriter writer, string product, string version, string root, string placeholder)
        {
            if (!Directory.Exists(root))
                return;
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                string relativeFolder = Path.GetDirectoryName(file).Substring(root.Length).Replace('\\', '/');
                byte[] data = File.ReadAllBytes(file);
                writer.WriteStartElement("File", "");
                writer.WriteElementString("Name", "", Path.GetFileName(file));
                writer.WriteElementString("Compressed", "", "false");
                writer.WriteElementString("CompressionMethod", "", "Default");
                writer.WriteElementString("MD5Hash", "", MD5Hash(data));
                writer.WriteElementString("LocalPath", "", placeholder + relativeFolder);
                writer.WriteElementString("DownloadPath", "", DownloadPath + product + "/" + version + "/" + file.Substring(GetVersionFolder(product, version).Length + 1).Replace('\\', '/'));
                writer.WriteElementString("Size", "", data.Length.ToString());
                writer.WriteElementString("Version", "", version);
                writer.WriteElementString("Modified", "", XmlConvert.ToString(File.GetLastWriteTime(file), XmlDateTimeSerializationMode.RoundtripKind));
                writer.WriteEndElement();
            }
        }

        private static string MD5Hash(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")));
        }

        private static string SecurityElementEscape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        private static void Send(HttpListenerResponse response, int status, string contentType, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }
    }
}
