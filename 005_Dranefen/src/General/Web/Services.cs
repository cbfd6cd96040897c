/*
 * Checks whether a server answers an HTTP request with status 200 OK, and hands a URL to the
 * operating system to open. The one-argument overload calls the out-parameter version and drops
 * the status text.
 */
using System.Net;

namespace Dranefen.General.Web {
	public static class Services {

		public static bool IsConnectionAvailable(string server) {
			string statusDescription;
			return IsConnectionAvailable(server, out statusDescription);
		}

		public static bool IsConnectionAvailable(string server, out string statusDescription) {

			var isSuccess = false;

			statusDescription = string.Empty;

			// A null or empty address returns false with an empty description, and no request is
			// made.
			if (string.IsNullOrEmpty(server)) {
				return false;
			}

			try {
				var request = (HttpWebRequest) WebRequest.Create(server);

				{
					var response = (HttpWebResponse)request.GetResponse();

					statusDescription = response.StatusDescription;

					// Any status other than 200 counts as unavailable.
					if (HttpStatusCode.OK == response.StatusCode) {
						response.Close();
						isSuccess = true;

						return isSuccess;
					}

					response.Close();
					isSuccess = false;
					return isSuccess;
				}
			} catch (WebException e) {
				// Error statuses and connection failures are thrown as WebException, so its
				// message becomes the description.
				statusDescription = e.Message;
				isSuccess = false;
			}

			return isSuccess;
		}

		public static void OpenUrl(string url) {
			try {
				// Any exception here is caught and ignored, so the caller gets no sign of failure.
				System.Diagnostics.Process.Start(url);
			} catch {
			}
		}

	}

}
