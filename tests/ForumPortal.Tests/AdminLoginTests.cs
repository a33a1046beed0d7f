/*
 * Checks the admin login over HTTP. It covers the login page and its captcha, the answers
 * CheckAdmin gives for each kind of bad input, the redirect every admin page sends a visitor who
 * has not logged in, logout, and the message page. Where a correct captcha is needed, the test
 * derives the typed code from the CheckCode cookie with Browser.CodeOf.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace ForumPortal.Tests
{
	public class AdminLoginTests : IClassFixture<SiteFixture>
	{
		private readonly SiteFixture site;

		public AdminLoginTests(SiteFixture site)
		{
			this.site = site;
		}

		[Fact]
		public void TheSampleAdminLogsInAndOpensTheAdminFrames()
		{
			var b = site.NewBrowser();
			string login = b.Get("AdminLogin.aspx");
			Assert.Contains("ForumPortal.BLL.Admin.CheckAdmin=function", login);
			Assert.Contains("src=\"CheckCode.aspx\"", login);
			Assert.Equal("1", b.Login());
			// A successful login sets the Admin cookie to the literal value Admin_Login.
			Assert.Equal("Admin_Login", b.Cookies.GetCookies(new Uri(site.BaseUrl))["Admin"].Value);
			string index = b.Get("Admin/Index.aspx");
			Assert.Equal(site.BaseUrl + "Admin/Index.aspx", b.LastUrl);
			Assert.Contains("<title>论坛门户 - 后台管理", index);
			Assert.Contains("src=\"Left.aspx\"", index);
			Assert.Contains("src=\"Main.aspx\"", index);
		}

		[Fact]
		public void CheckAdminRefusesMissingFieldsCookieCodeAndPassword()
		{
			var b = site.NewBrowser();
			// An empty code field gets the missing-fields answer. A code sent without any
			// CheckCode cookie fails on the cookie check instead.
			Assert.Equal("请输入完整信息", b.Ajax("ForumPortal.BLL.Admin", "CheckAdmin", "admin", "admin888", ""));
			Assert.Equal("验证码需要启用IE Cookies支持", b.Ajax("ForumPortal.BLL.Admin", "CheckAdmin", "admin", "admin888", "1234"));
			b.Send(HttpMethod.Get, "CheckCode.aspx");
			string code = Browser.CodeOf(b.Cookies.GetCookies(new Uri(site.BaseUrl))["CheckCode"].Value);
			// The wrong code only has to differ from the real one: 0000 is swapped for 1111, and
			// any other code for 0000.
			string wrong = code == "0000" ? "1111" : "0000";
			Assert.Equal("-1", b.Ajax("ForumPortal.BLL.Admin", "CheckAdmin", "admin", "admin888", wrong));
			Assert.Equal("用户名或密码错误", b.Login("admin", "wrong"));
			// A failed password leaves no Admin cookie behind.
			Assert.Null(b.Cookies.GetCookies(new Uri(site.BaseUrl))["Admin"]);

			// Only the code that the site drew counts, and only once: a made-up cookie and a used code fail.
			var forger = site.NewBrowser();
			// The cookie holds the uppercase hex MD5 of 1234. This browser never loaded
			// CheckCode.aspx, so the site drew no code for it.
			forger.Cookies.Add(new Uri(site.BaseUrl), new Cookie("CheckCode", Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("1234")))));
			Assert.Equal("-1", forger.Ajax("ForumPortal.BLL.Admin", "CheckAdmin", "admin", "admin888", "1234"));
			Assert.Equal("1", b.Login());
			// The cookie still holds the code the login just used, and sending it again answers
			// -1.
			code = Browser.CodeOf(b.Cookies.GetCookies(new Uri(site.BaseUrl))["CheckCode"].Value);
			Assert.Equal("-1", b.Ajax("ForumPortal.BLL.Admin", "CheckAdmin", "admin", "admin888", code));
		}

		[Fact]
		public void EveryAdminPageSendsAVisitorWhoHasNotLoggedInToTheLoginPage()
		{
			// A cookie named Admin that the visitor made himself does not let him in.
			var pages = Directory.GetFiles(site.PathOf("Admin"), "*.aspx").Select(Path.GetFileName)
				.Where(p => p != "Logout.aspx").ToList();
			// Setting.aspx must be among the pages found, so an empty folder scan cannot pass.
			// Logout.aspx is left out of the pages checked.
			Assert.Contains("Setting.aspx", pages);
			var visitor = site.NewBrowser();
			// The forged cookie carries the same value that a real login sets.
			visitor.Cookies.Add(new Uri(site.BaseUrl), new Cookie("Admin", "Admin_Login"));
			foreach (string page in pages)
			{
				var response = visitor.Send(HttpMethod.Get, "Admin/" + page);
				// Each page must answer with a 302 itself. The page name goes into the failure
				// message, so a failure shows which page let the visitor in.
				Assert.True(response.StatusCode == HttpStatusCode.Found, page + ": " + response.StatusCode);
				// Location may be relative, so it is resolved against the request URI before it is
				// compared.
				Assert.Equal(site.BaseUrl + "AdminLogin.aspx", new Uri(response.RequestMessage.RequestUri, response.Headers.Location).ToString());
			}
			// nor do the Ajax methods of the admin pages answer him
			Assert.Equal("请先登录后台", visitor.Ajax("ForumPortal.BLL.Styles", "SetDefault", "default"));
			Assert.Equal("请先登录后台", visitor.Ajax("ForumPortal.Config.WebCache", "CleanAllCache"));
		}

		[Fact]
		public void LogoutExpiresTheAdminCookieAndGoesToTheHomePage()
		{
			var b = site.NewBrowser();
			Assert.Equal("1", b.Login());
			var response = b.Send(HttpMethod.Get, "Admin/Logout.aspx");
			// Logout expires the cookie by sending Admin= with an expires attribute, then
			// redirects to the home page.
			Assert.Contains(response.Headers.GetValues("Set-Cookie"), c => c.StartsWith("Admin=") && c.Contains("expires="));
			b.Follow(response);
			Assert.Equal(site.BaseUrl + "Index.aspx", b.LastUrl);
			Assert.Null(b.Cookies.GetCookies(new Uri(site.BaseUrl))["Admin"]);
			// Without the cookie, the admin main page sends the browser to the login page again.
			b.Get("Admin/Main.aspx");
			Assert.Equal(site.BaseUrl + "AdminLogin.aspx", b.LastUrl);
		}

		[Fact]
		public void ShowMessageShowsTheMessageItIsGiven()
		{
			var b = site.NewBrowser();
			Assert.Equal("1", b.Login());
			b.Get("Admin/Main.aspx");
			string page = b.Get("Admin/ShowMessage.aspx?msg=" + Uri.EscapeDataString("操作成功"));
			Assert.Contains("<li>操作成功</li>", page);
			Assert.Contains("<a href=\"" + site.BaseUrl + "Admin/Main.aspx\">返回上一页</a>", page);

			// The message and the referrer are shown as text; with no referrer the link goes back in the history.
			b.LastUrl = site.BaseUrl + "Admin/Main.aspx?x=1%20onclick=alert(1)";
			page = b.Get("Admin/ShowMessage.aspx?msg=" + Uri.EscapeDataString("A&B"));
			// The ampersand in the message is encoded as &amp;.
			Assert.Contains("<li>A&amp;B</li>", page);
			Assert.Contains("<a href=\"" + site.BaseUrl + "Admin/Main.aspx?x=1 onclick=alert(1)\">返回上一页</a>", page);
			b.LastUrl = null;
			Assert.Contains("<a href=\"javascript:history.back()\">返回上一页</a>", b.Get("Admin/ShowMessage.aspx?msg=1"));
		}
	}
}
