/*
 * Shared plumbing for the web tests. WebHost starts a server for a web root and port through
 * scripts/webhost.sh when xUnit builds a class fixture, and stops it on Dispose. WebSession acts
 * as a browser that keeps cookies and the last response in Url, Html, Headers and Bytes. Post and
 * PostFile read the form action and hidden fields from that last Html, so a page must be fetched
 * before it is posted back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Tests
{
	/// <summary>A web part served by scripts/webhost.sh for the tests of one class.</summary>
	public abstract class WebHost : IDisposable
	{
		public static readonly string Root = FindRoot();
		public readonly string BaseUrl;
		readonly int port;
		static int next;

		protected WebHost(string webRoot, int port)
		{
			this.port = port;
			BaseUrl = "http://127.0.0.1:" + port + "/";
			Script("start \"" + webRoot + "\" " + port);
		}

		public void Dispose()
		{
			Script("stop " + port);
		}

		static void Script(string arguments)
		{
			// Any nonzero exit throws, so a host that fails to start fails the fixture instead of
			// letting tests hit a dead port.
			var info = new ProcessStartInfo("bash", "\"" + Path.Combine(Root, "scripts", "webhost.sh") + "\" " + arguments) { UseShellExecute = false };
			using (Process process = Process.Start(info))
			{
				process.WaitForExit();
				if (process.ExitCode != 0)
					throw new InvalidOperationException("webhost.sh " + arguments + " failed");
			}
		}

		/// <summary>An id no earlier test run has used: the prefix, the time and a counter.</summary>
		public static string NewId(string prefix)
		{
			// Keeps the last eight digits of the tick count. Interlocked makes the counter
			// distinct across parallel tests: ticks ending 12345678 and counter 1 give
			// "u12345678x1".
			return prefix + (DateTime.Now.Ticks % 100000000) + "x" + System.Threading.Interlocked.Increment(ref next);
		}

		static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// BaseDirectory ends in a separator, so the trim is needed for each step to go up a
			// level: "/a/b/" becomes "/a/b", then "/a". With no Enterprise.slnx anywhere above,
			// dir becomes null and Path.Combine throws.
			while (!File.Exists(Path.Combine(dir, "Enterprise.slnx")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}
	}

	/// <summary>A browser's part: cookies, redirects, and postbacks carrying the page's hidden fields.</summary>
	public class WebSession
	{
		readonly CookieContainer cookies = new CookieContainer();
		readonly string baseUrl;
		public string Url;
		public string Html;
		public string UserAgent;

		public WebSession(string baseUrl)
		{
			this.baseUrl = baseUrl;
		}

		public string Get(string path)
		{
			// A relative path such as "Main.aspx" resolves against the base url.
			return Send((HttpWebRequest)WebRequest.Create(new Uri(new Uri(baseUrl), path)), null, null);
		}

		/// <summary>Posts the current page's form back with its hidden fields and the given fields.</summary>
		public string Post(params string[] nameValues)
		{
			var fields = new List<string>();
			// Each name and value is percent-encoded and the pairs are joined with "&".
			foreach (string[] field in Fields(nameValues))
				fields.Add(Uri.EscapeDataString(field[0]) + "=" + Uri.EscapeDataString(field[1]));
			return Send(Action(), "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(string.Join("&", fields)));
		}

		/// <summary>Posts the current page's form back as multipart/form-data, with one file.</summary>
		public string PostFile(string fileField, string fileName, byte[] file, params string[] nameValues)
		{
			var body = new MemoryStream();
			Action<string> write = text => { byte[] b = Encoding.UTF8.GetBytes(text); body.Write(b, 0, b.Length); };
			foreach (string[] field in Fields(nameValues))
				write("--b0undary\r\nContent-Disposition: form-data; name=\"" + field[0] + "\"\r\n\r\n" + field[1] + "\r\n");
			write("--b0undary\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName
				+ "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
			body.Write(file, 0, file.Length);
			write("\r\n--b0undary--\r\n");
			return Send(Action(), "multipart/form-data; boundary=b0undary", body.ToArray());
		}

		List<string[]> Fields(string[] nameValues)
		{
			var fields = new List<string[]>();
			// Hidden inputs match only in this exact attribute order. One also given in nameValues
			// is skipped, so the caller's value replaces it.
			foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				if (Array.IndexOf(nameValues, m.Groups[1].Value) < 0)
					fields.Add(new[] { m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value) });
			// Arguments are read in name, value pairs, and an odd count makes nameValues[i + 1]
			// throw.
			for (int i = 0; i < nameValues.Length; i += 2)
				fields.Add(new[] { nameValues[i], nameValues[i + 1] });
			return fields;
		}

		HttpWebRequest Action()
		{
			// The action resolves against the current page's Url. When no form matches, the empty
			// group posts back to that Url itself.
			string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
			return (HttpWebRequest)WebRequest.Create(new Uri(new Uri(Url), action));
		}

		public byte[] Bytes;
		public WebHeaderCollection Headers;

		protected string Send(HttpWebRequest request, string contentType, byte[] body)
		{
			// One container for every request keeps the session cookie across gets and posts.
			request.CookieContainer = cookies;
			request.UserAgent = UserAgent;
			if (body != null)
			{
				request.Method = "POST";
				request.ContentType = contentType;
				using (Stream stream = request.GetRequestStream())
					stream.Write(body, 0, body.Length);
			}
			// GetResponse follows redirects by default and throws WebException on error statuses,
			// so Url below is the final address.
			using (var response = (HttpWebResponse)request.GetResponse())
			using (var bytes = new MemoryStream())
			{
				response.GetResponseStream().CopyTo(bytes);
				Url = response.ResponseUri.ToString();
				Headers = response.Headers;
				Bytes = bytes.ToArray();
				// Bytes keeps the raw body for binary downloads, while Html is its UTF-8 text used
				// for matching and later postbacks.
				return Html = Encoding.UTF8.GetString(Bytes);
			}
		}
	}
}
