// Stand-in for the GDPR erasure endpoint that ClearHBIDataCommand posts to, a server that can't be
// had here: an HttpListener on loopback that takes the erasure request posted to its URL (path,
// x-api-key header, JSON body with subject_request_type "erasure" and hbi_user_id) and answers
// 201 with the request's id; a wrong path, method, key or body gets the matching 4xx status.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace ErasureEndpoint
{
	public static class ErasureServer
	{
		private static HttpListener listener;

		/// <summary>Listens at the URL's scheme, host and port (loopback) until the process ends; a second call does nothing.</summary>
		public static void Start(string url, string apiKey)
		{
			if (listener != null) return;
			var endpoint = new Uri(url);
			listener = new HttpListener();
			listener.Prefixes.Add(endpoint.GetLeftPart(UriPartial.Authority) + "/");
			try
			{
				listener.Start();
			}
			catch (HttpListenerException e)
			{
				Debug.LogWarning("[ErasureEndpoint] cannot listen at " + url + ": " + e.Message);
				return;
			}
			Task.Run(() => Serve(endpoint.AbsolutePath, apiKey));
		}

		private static async Task Serve(string path, string apiKey)
		{
			while (true)
			{
				HttpListenerContext context = await listener.GetContextAsync().ConfigureAwait(false);
				HttpListenerRequest request = context.Request;
				string body;
				using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
				{
					body = reader.ReadToEnd();
				}
				int status;
				string answer = "";
				JObject json = null;
				try
				{
					json = JObject.Parse(body);
				}
				catch (Exception)
				{
				}
				if (request.Url.AbsolutePath != path) status = 404;
				else if (request.HttpMethod != "POST") status = 405;
				else if (request.Headers["x-api-key"] != apiKey) status = 403;
				else if ((string)json?["subject_request_type"] != "erasure" || string.IsNullOrEmpty((string)json["hbi_user_id"])) status = 400;
				else
				{
					status = 201;
					answer = new JObject
					{
						["subject_request_id"] = Guid.NewGuid().ToString(),
						["received_time"] = DateTime.UtcNow.ToString("o")
					}.ToString();
					Debug.Log("[ErasureEndpoint] erasure requested for user " + (string)json["hbi_user_id"]);
				}
				byte[] bytes = Encoding.UTF8.GetBytes(answer);
				context.Response.StatusCode = status;
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}
	}
}
