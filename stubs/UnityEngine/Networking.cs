// Part of the Unity engine stand-in: WWW, WWWForm and UnityWebRequest. Requests are real HTTP, made
// at once (synchronously) through one shared HttpClient with the default settings, so HTTP_PROXY and
// HTTPS_PROXY are honoured; what yields on them resumes at the next frame. Like a phone with a CA
// its user installed, the device trusts, besides the system's roots, the certificate in the PEM file
// that DEVICE_CA_CERT names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace UnityEngine {

	internal static class Http {

		static HttpClient client;

		// Sends the request and returns the body (of any status); throws when no answer comes
		// (refused connection, timeout, bad address).
		internal static byte[] Send(HttpRequestMessage request, out int status, out string reason)
		{
			if (client == null) {
				var handler = new SocketsHttpHandler();
				string trusted = Environment.GetEnvironmentVariable("DEVICE_CA_CERT");
				if (!string.IsNullOrEmpty(trusted)) {
					X509Certificate2 ca = X509Certificate2.CreateFromPem(File.ReadAllText(trusted));
					handler.SslOptions.RemoteCertificateValidationCallback = (sender, certificate, chain, errors) => {
						if (errors != SslPolicyErrors.RemoteCertificateChainErrors) {
							return errors == SslPolicyErrors.None;
						}
						using (var custom = new X509Chain()) {
							custom.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
							custom.ChainPolicy.CustomTrustStore.Add(ca);
							custom.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
							return custom.Build((X509Certificate2)certificate);
						}
					};
				}
				client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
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
	public class WWW : IDisposable {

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

		// Nothing native is held.
		public void Dispose()
		{
		}
	}
}

namespace UnityEngine.Networking {

	public class UnityWebRequest : IDisposable {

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

		// True when the answer's status is 400 or more.
		public bool isHttpError { get; private set; }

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
				downloadHandler.text = Encoding.UTF8.GetString(Http.Send(request, out int status, out _));
				isHttpError = status >= 400;
			} catch (Exception) {
				isNetworkError = true;
			}
			return new UnityWebRequestAsyncOperation { isDone = true };
		}

		// Nothing native is held.
		public void Dispose()
		{
		}
	}

	public class DownloadHandler {

		public string text { get; internal set; } = "";
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation {
	}
}
