using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(MaxParallelThreads = 2)]

namespace ForumPortal.Tests
{
	/// <summary>
	/// Starts the site with the README's start script on a free port and a new temporary run folder,
	/// and stops it afterwards. Each test class that uses it gets a site of its own.
	/// </summary>
	public class SiteFixture : IDisposable
	{
		private readonly Process server;
		private readonly string tempDir;
		public readonly string RunFolder;
		public readonly string BaseUrl;

		public SiteFixture()
		{
			string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));
			tempDir = Path.Combine(Path.GetTempPath(), "fp-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(tempDir);
			RunFolder = Path.Combine(tempDir, "run");
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			BaseUrl = "http://127.0.0.1:" + port + "/";
			var info = new ProcessStartInfo("bash", new[] { Path.Combine(root, "start.sh"), RunFolder, port.ToString() })
			{ RedirectStandardOutput = true, RedirectStandardError = true };
			server = Process.Start(info);
			server.BeginOutputReadLine();
			server.BeginErrorReadLine();
			WaitUntilAnswering(TimeSpan.FromMinutes(5));
		}

		public void Dispose()
		{
			// The start script stops both servers and removes its state when it is sent SIGTERM.
			Process.Start("kill", server.Id.ToString()).WaitForExit();
			if (!server.WaitForExit(20000))
				server.Kill(true);
			Directory.Delete(tempDir, true);
		}

		/// <summary>A browser of its own: it keeps its cookies and does not follow redirects.</summary>
		public Browser NewBrowser()
		{
			return new Browser(BaseUrl);
		}

		/// <summary>A browser logged in as the sample admin.</summary>
		public Browser AdminBrowser()
		{
			var b = NewBrowser();
			Assert.Equal("1", b.Login());
			return b;
		}

		/// <summary>
		/// Runs the install page's last two steps; the shipped Web.Config already names the sample
		/// database, as SetForumInfo would (InstallTests runs that step and the restart it causes).
		/// </summary>
		public void Install()
		{
			var b = NewBrowser();
			Assert.Equal("1", b.Ajax("ForumPortal.BLL.Setup", "UpdateDataBase"));
			Assert.Equal("1", b.Ajax("ForumPortal.BLL.Setup", "DelInstallFile"));
		}

		/// <summary>
		/// A changed Web.Config restarts the application; Mono's host drops the requests that come
		/// while it restarts, so this waits until it answers again. Mono may take some seconds to see the
		/// change while the other test classes' sites run beside it.
		/// </summary>
		public void WaitForRestart()
		{
			Thread.Sleep(5000);
			WaitUntilAnswering(TimeSpan.FromMinutes(2));
		}

		/// <summary>
		/// Waits until Mono has answered a page behind nginx (which says Bad Gateway until then);
		/// once one page has run, the application has started and the next requests are safe.
		/// </summary>
		private void WaitUntilAnswering(TimeSpan within)
		{
			using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
			for (var deadline = DateTime.Now + within; ; Thread.Sleep(500))
			{
				if (server.HasExited || DateTime.Now > deadline)
					throw new Exception("the site does not answer");
				try
				{
					if (client.GetAsync(BaseUrl + "Error.aspx").Result.StatusCode == HttpStatusCode.OK)
						return;
				}
				catch (AggregateException) { }
			}
		}

		/// <summary>Runs sql on an SQLite database with the sqlite3 tool and returns what it prints.</summary>
		public static string Sqlite(string database, string sql)
		{
			var sqlite = Process.Start(new ProcessStartInfo("sqlite3", new[] { database, sql }) { RedirectStandardOutput = true });
			string output = sqlite.StandardOutput.ReadToEnd();
			sqlite.WaitForExit();
			return output;
		}

		public string PathOf(string relative)
		{
			return Path.Combine(RunFolder, relative);
		}

		/// <summary>
		/// Runs body, then puts the run folder's file back as it was (or removes it if there was none)
		/// and clears the copies that the site keeps in its cache.
		/// </summary>
		public void Restoring(string file, Action body)
		{
			string path = PathOf(file), kept = path + ".kept";
			bool existed = File.Exists(path);
			if (existed)
				File.Copy(path, kept);
			try
			{
				body();
			}
			finally
			{
				if (existed)
					File.Move(kept, path, true);
				else
					File.Delete(path);
				Assert.Equal("1", AdminBrowser().Ajax("ForumPortal.Config.WebCache", "CleanAllCache"));
			}
		}
	}

	/// <summary>A site that has been installed with the sample forum database.</summary>
	public class InstalledSiteFixture : SiteFixture
	{
		public InstalledSiteFixture()
		{
			try
			{
				Install();
			}
			catch
			{
				Dispose();
				throw;
			}
		}
	}

	public class Browser
	{
		public readonly CookieContainer Cookies = new CookieContainer();
		private readonly HttpClient client;
		private readonly string baseUrl;

		public Browser(string baseUrl)
		{
			this.baseUrl = baseUrl;
			client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false })
			{ BaseAddress = new Uri(baseUrl), Timeout = TimeSpan.FromSeconds(120) };
		}

		public HttpResponseMessage Send(HttpMethod method, string url, IEnumerable<KeyValuePair<string, string>> form = null)
		{
			var request = new HttpRequestMessage(method, url);
			// As a browser does, a request sent from a page names it as the referrer.
			if (LastUrl != null)
				request.Headers.Referrer = new Uri(LastUrl);
			if (form != null)
				request.Content = new FormUrlEncodedContent(form);
			return client.SendAsync(request).Result;
		}

		/// <summary>GETs a page, following redirects as a browser does; returns the final body.</summary>
		public string Get(string url)
		{
			return Follow(Send(HttpMethod.Get, url));
		}

		public string Follow(HttpResponseMessage response)
		{
			for (int i = 0; i < 5 && (int)response.StatusCode / 100 == 3; i++)
				response = Send(HttpMethod.Get, new Uri(response.RequestMessage.RequestUri, response.Headers.Location).ToString());
			LastUrl = response.RequestMessage.RequestUri.ToString();
			return response.Content.ReadAsStringAsync().Result;
		}

		public string LastUrl;

		/// <summary>Calls an [AjaxMethod] through the Ajax handler, as the pages' script does.</summary>
		public string Ajax(string type, string method, params string[] args)
		{
			var form = new List<KeyValuePair<string, string>>
			{
				new("t", type + ", " + type.Substring(0, type.LastIndexOf('.'))),
				new("m", method)
			};
			form.AddRange(args.Select(a => new KeyValuePair<string, string>("a", a)));
			var response = Send(HttpMethod.Post, "ajax.ashx", form);
			return response.Content.ReadAsStringAsync().Result;
		}

		/// <summary>
		/// Posts a WebForms page as a browser does: GETs it, keeps its hidden and filled-in fields,
		/// sets the given ones (a button's name among them) and follows the answer.
		/// </summary>
		public string PostForm(string url, params (string name, string value)[] fields)
		{
			string page = Get(url);
			var form = new Dictionary<string, string>();
			foreach (Match input in Regex.Matches(page, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
			{
				string type = Attr(input.Value, "type") ?? "text";
				string name = Attr(input.Value, "name");
				if (name != null && (type == "hidden" || type == "text" || type == "password"
					|| (type == "checkbox" && Regex.IsMatch(input.Value, @"\bchecked\b", RegexOptions.IgnoreCase))))
					form[name] = WebUtility.HtmlDecode(Attr(input.Value, "value") ?? (type == "checkbox" ? "on" : ""));
			}
			foreach (Match area in Regex.Matches(page, @"<textarea\b[^>]*name=""([^""]*)""[^>]*>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
				form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
			foreach (var (name, value) in fields)
			{
				if (value == null) form.Remove(name);
				else form[name] = value;
			}
			return Follow(Send(HttpMethod.Post, LastUrl, form));
		}

		private static string Attr(string tag, string name)
		{
			var m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
			return m.Success ? m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value : null;
		}

		/// <summary>
		/// Logs in as the sample admin: loads the check-code image, recovers its few digits from the
		/// CheckCode cookie's MD5 and calls Admin.CheckAdmin as the login page does.
		/// </summary>
		public string Login(string user = "admin", string password = "admin888")
		{
			Send(HttpMethod.Get, "CheckCode.aspx");
			string hash = Cookies.GetCookies(new Uri(baseUrl))["CheckCode"].Value;
			return Ajax("ForumPortal.BLL.Admin", "CheckAdmin", user, password, CodeOf(hash));
		}

		public static string CodeOf(string hash)
		{
			for (int digits = 1; digits <= 6; digits++)
				for (int n = 0; n < Math.Pow(10, digits); n++)
				{
					string code = n.ToString().PadLeft(digits, '0');
					if (Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(code))) == hash)
						return code;
				}
			throw new Exception("no code of up to six digits has the hash " + hash);
		}
	}
}
