// Stand-in for UnityEngine.WWW and WWWForm: real HTTP through HttpClient (3 s timeout), always to this machine.
//
// Not Unity: environment variable WWW_HOST ("127.0.0.1:PORT") replaces the URL's host and port; without it the host
// becomes 127.0.0.1 and the port is kept. No proxy and no redirects are followed, so no request leaves this machine.
// A coroutine that yields a WWW waits for its answer (at most the timeout) at its next check, so runs are repeatable.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
	}

	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false, AllowAutoRedirect = false })
		{
			Timeout = TimeSpan.FromSeconds(3)
		};

		readonly Task<Tuple<byte[], string>> task;
		bool done;
		byte[] body;
		string fail;


		public WWW(string url, WWWForm form)
		{
			Uri target;
			try { target = Local(url); }
			catch (Exception e) { task = Task.FromResult(Tuple.Create((byte[])null, e.Message)); return; }
			HttpContent content = form != null ? new FormUrlEncodedContent(form.fields) : null;
			task = Task.Run(() => Fetch(target, content));
		}

		// The request's target: same scheme, path and query, host and port from WWW_HOST or 127.0.0.1.
		internal static Uri Local(string url)
		{
			UriBuilder b = new UriBuilder(new Uri(url));
			string setting = Environment.GetEnvironmentVariable("WWW_HOST");
			b.Host = "127.0.0.1";
			if (!string.IsNullOrEmpty(setting))
			{
				int colon = setting.LastIndexOf(':');
				string host = colon >= 0 ? setting.Substring(0, colon) : setting;
				if (host == "localhost" || host == "127.0.0.1") b.Host = host;
				if (colon >= 0) b.Port = int.Parse(setting.Substring(colon + 1));
			}
			return b.Uri;
		}

		static async Task<Tuple<byte[], string>> Fetch(Uri target, HttpContent content)
		{
			try
			{
				using (HttpResponseMessage r = content != null ? await client.PostAsync(target, content) : await client.GetAsync(target))
				{
					byte[] data = await r.Content.ReadAsByteArrayAsync();
					string error = r.IsSuccessStatusCode ? null : (int)r.StatusCode + " " + r.ReasonPhrase;
					return Tuple.Create(data, error);
				}
			}
			catch (TaskCanceledException) { return Tuple.Create((byte[])null, "Request timeout"); }
			catch (HttpRequestException) { return Tuple.Create((byte[])null, "Cannot connect to destination host"); }
		}

		public bool isDone
		{
			get
			{
				if (!done && task.IsCompleted)
				{
					body = task.Result.Item1 ?? new byte[0];
					fail = task.Result.Item2;
					done = true;
				}
				return done;
			}
		}

		public override bool keepWaiting
		{
			get
			{
				if (!isDone) task.Wait(TimeSpan.FromSeconds(4));
				return !isDone;
			}
		}

		public string error { get { return isDone ? fail : null; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(body) : ""; } }
	}
}
