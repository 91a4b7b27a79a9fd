// Part of the Unity engine stand-in: WWW, WWWForm and UnityWebRequest. Requests are real HTTP, made
// at once (synchronously) through one shared HttpClient with the default settings, so HTTP_PROXY is
// honoured; what yields on them resumes at the next frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine {

	internal static class Http {

		static HttpClient client;

		// Sends the request and returns the body (of any status); throws when no answer comes
		// (refused connection, timeout, bad address).
		internal static byte[] Send(HttpRequestMessage request, out int status, out string reason)
		{
			if (client == null) {
				client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
			}
			using (HttpResponseMessage response = client.Send(request))
			using (var body = new MemoryStream()) {
				response.Content.ReadAsStream().CopyTo(body);
				status = (int)response.StatusCode;
				reason = response.ReasonPhrase;
				return body.ToArray();
			}
		}
	}

	public class WWWForm {

		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));
		}
	}

	// A GET made at once; a file:// URL or a plain path is read from disk.
	public class WWW {

		public WWW(string url)
		{
			bytes = new byte[0];
			try {
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || !url.Contains("://")) {
					bytes = File.ReadAllBytes(url.Contains("://") ? new Uri(url).LocalPath : url);
				} else {
					byte[] body = Http.Send(new HttpRequestMessage(HttpMethod.Get, url), out int status, out string reason);
					if (status >= 200 && status < 300) {
						bytes = body;
					} else {
						error = status + " " + reason;
					}
				}
			} catch (Exception e) {
				error = e.Message;
			}
			isDone = true;
		}

		public bool isDone { get; }
		public byte[] bytes { get; }

		// Null when the download succeeded.
		public string error { get; }

		public string text {
			get { return Encoding.UTF8.GetString(bytes); }
		}

		// Only the size is known: read from a PNG's header, else 8x8.
		public Texture2D texture {
			get { return Texture2D.FromBytes(bytes); }
		}
	}
}

namespace UnityEngine.Networking {

	public class UnityWebRequest {

		readonly string url;
		readonly WWWForm form;

		UnityWebRequest(string url, WWWForm form)
		{
			this.url = url;
			this.form = form;
		}

		// An application/x-www-form-urlencoded POST.
		public static UnityWebRequest Post(string uri, WWWForm formData)
		{
			return new UnityWebRequest(uri, formData);
		}

		// True when no answer came (refused connection, timeout, bad address).
		public bool isNetworkError { get; private set; }

		// The body of the answer, whatever its status.
		public DownloadHandler downloadHandler { get; } = new DownloadHandler();

		[Obsolete("Use SendWebRequest.")]
		public AsyncOperation Send()
		{
			return SendWebRequest();
		}

		// Done by the time it returns.
		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			try {
				var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(form.fields) };
				downloadHandler.text = Encoding.UTF8.GetString(Http.Send(request, out _, out _));
			} catch (Exception) {
				isNetworkError = true;
			}
			return new UnityWebRequestAsyncOperation { isDone = true };
		}
	}

	public class DownloadHandler {

		public string text { get; internal set; } = "";
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation {
	}
}
