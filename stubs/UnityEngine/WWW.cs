// Stand-in for Unity's WWW and WWWForm: real HTTP GET and POST; file:// reads files; a URL without
// a scheme is http://. The request finishes before isDone first answers, so the game sees it done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly MultipartFormDataContent m_content = new MultipartFormDataContent();
		public void AddField(string fieldName, string value) { m_content.Add(new StringContent(value ?? ""), fieldName); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, fieldName, null); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			var part = new ByteArrayContent(contents);
			part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mimeType ?? "application/octet-stream");
			m_content.Add(part, fieldName, fileName);
		}
		internal HttpContent Content { get { return m_content; } }
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
		readonly Task m_task;
		byte[] m_bytes = new byte[0];
		string m_error;

		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, form.Content) { }
		public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData)) { }

		WWW(string url, HttpContent post)
		{
			if (!url.Contains("://")) url = "http://" + url;
			this.url = url;
			m_task = Task.Run(async () =>
			{
				try
				{
					if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
					{
						m_bytes = File.ReadAllBytes(new Uri(url).LocalPath);
						return;
					}
					using (HttpResponseMessage response = post == null ? await s_client.GetAsync(url) : await s_client.PostAsync(url, post))
					{
						m_bytes = await response.Content.ReadAsByteArrayAsync();
						if (!response.IsSuccessStatusCode) m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					m_error = e.InnerException?.Message ?? e.Message;
				}
			});
		}

		public string url { get; }
		public bool isDone { get { m_task.Wait(); return true; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public float uploadProgress { get { return isDone ? 1f : 0f; } }
		public string error { get { m_task.Wait(); return m_error; } }
		public byte[] bytes { get { m_task.Wait(); return m_bytes; } }
		/// <summary>
		/// Always decodes as UTF-8 and keeps any byte order mark; Unity picks the encoding from the
		/// response's charset header.
		/// </summary>
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public AssetBundle assetBundle { get { return error == null ? AssetBundle.FromBytes(bytes) : null; } }

		/// <summary>
		/// Does nothing, so an unfinished request keeps running and its bytes stay held, whereas
		/// Unity's Dispose aborts the request and frees it.
		/// </summary>
		public void Dispose() { }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
	}
}
