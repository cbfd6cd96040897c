using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Dranefen.General.Web {
    /// <summary>
    /// Posts form data to a web page.
    /// </summary>
    public class WebDataPoster {
        private string _url;
        private int _timeout;
        private List<KeyValuePair<string, PosterParameter>> _parameters = new List<KeyValuePair<string, PosterParameter>>();

        /// <summary>
        /// Creates a poster for the given url and timeout in milliseconds.
        /// </summary>
        public WebDataPoster(string url, int timeout) {
            _url = url;
            _timeout = timeout;
        }

        public void AddParameter(string name, PosterParameter value) {
            _parameters.Add(new KeyValuePair<string, PosterParameter>(name, value));
        }

        /// <summary>
        /// Posts the parameters as multipart/form-data and returns the response body.
        /// </summary>
        public string Send() {
            string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, PosterParameter> parameter in _parameters) {
                sb.AppendFormat("--{0}\r\n", boundary);
                sb.AppendFormat("Content-Disposition: form-data; name=\"{0}\"\r\n", parameter.Key);
                if (parameter.Value != null && !string.IsNullOrEmpty(parameter.Value.ContentType)) {
                    sb.AppendFormat("Content-Type: {0}\r\n", parameter.Value.ContentType);
                }
                sb.Append("\r\n");
                sb.Append(parameter.Value == null ? string.Empty : parameter.Value.Value);
                sb.Append("\r\n");
            }
            sb.AppendFormat("--{0}--\r\n", boundary);
            byte[] body = Encoding.UTF8.GetBytes(sb.ToString());

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.ContentLength = body.Length;
            request.Timeout = _timeout;
            using (Stream requestStream = request.GetRequestStream()) {
                requestStream.Write(body, 0, body.Length);
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream())) {
                return reader.ReadToEnd();
            }
        }
    }
}
