// Stand-in for UnityEngine.WWW: a real HTTP request (GET, or POST when body bytes are given) sent
// through HttpClient on a Task; yield it from a coroutine to wait until it is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private static readonly HttpClient client = new HttpClient();
		private readonly CancellationTokenSource cancel = new CancellationTokenSource();
		private volatile bool done;
		private string failure;
		private byte[] data;

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			Task.Run(() => Send(url, postData, headers));
		}

		public bool isDone => done;

		// Null while running and on success; the failure or the non-2xx status otherwise.
		public string error => done ? failure : null;

		/// <summary>
		/// This stub always decodes the body as UTF-8 and drops a leading byte-order mark, ignoring
		/// any charset in the response's Content-Type header, whereas Unity's WWW picks its text
		/// encoding from that charset.
		/// </summary>
		public string text => done && data != null ? Encoding.UTF8.GetString(data).TrimStart('\uFEFF') : "";

		public override bool keepWaiting => !done;

		public static string EscapeURL(string s) => HttpUtility.UrlEncode(s, Encoding.UTF8);

		public void Dispose()
		{
			if (!done)
			{
				cancel.Cancel();
			}
		}

		private async Task Send(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				using var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
					request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
				}
				if (headers != null)
				{
					foreach (var header in headers)
					{
						if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
						{
							request.Content.Headers.Remove(header.Key);
							request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
						}
					}
				}
				using HttpResponseMessage response = await client.SendAsync(request, cancel.Token).ConfigureAwait(false);
				data = await response.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false);
				if (!response.IsSuccessStatusCode)
				{
					failure = $"{(int)response.StatusCode} {response.ReasonPhrase}";
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
			finally
			{
				done = true;
			}
		}
	}
}
