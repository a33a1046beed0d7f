/*
 * Reads the public pages of an installed site with anonymous browsers and checks titles,
 * breadcrumbs, ads, topic lists and error handling against the sample forum data. A test that
 * edits the database or a config file does so inside site.Restoring. It also clears the cache
 * through an admin browser first, because cached settings and lists would otherwise hide the
 * change.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace ForumPortal.Tests
{
	public class PublicPageTests : IClassFixture<InstalledSiteFixture>
	{
		private readonly InstalledSiteFixture site;

		public PublicPageTests(InstalledSiteFixture site)
		{
			this.site = site;
		}

		[Fact]
		public void HomePageShowsTheForumAtAGlanceAndTheBoardsChosenForIt()
		{
			var browser = site.NewBrowser();
			string page = browser.Get("Index.aspx");
			Assert.Contains("<title>论坛门户 - 论坛精华一览", page);
			Assert.Contains("<meta name=\"keywords\" content=\"论坛,门户\" />", page);
			Assert.Contains("当前位置：首页", page);
			// newest, hot and best topics
			Assert.Contains("<a href='Article_125.aspx'>Sample topic 25</a>", page);
			Assert.Contains("<a href='Article_118.aspx'>Sample topic 18</a>", page);
			Assert.Contains("<a href='Article_105.aspx'>Sample topic 05</a>", page);
			// Announcement titles are cut to 12 characters plus two dots: "Server maintenance…"
			// becomes "Server maint..".
			Assert.Contains("<a href='Announce.aspx?id=3'>Server maint..</a>", page);
			Assert.Contains("· 今日发贴：3<br>· 昨日发贴：7<br>· 主题总数：36<br>· 帖子总数：147<br>· 最高日贴：58<br>· 会员总数：8<br>· 新进来宾：frank", page);
			Assert.Contains("<a href='Article_120.aspx' target='_blank'><img src=bbs/uploadfile/200604/cat.jpg", page);
			// The pattern checks order only: Main Board (480), Programming, Chat, Hardware. (.|\n)
			// lets the match cross lines.
			Assert.Matches("List_3.aspx'>Main Board</a> \\(480\\)(.|\\n)*List_6.aspx'>Programming</a>(.|\\n)*List_4.aspx'>Chat</a>(.|\\n)*List_8.aspx'>Hardware</a>", page);
			// Users appear in order alice, admin, dave, and spammer is not listed at all.
			Assert.Matches("alice \\(512\\)(.|\\n)*admin \\(320\\)(.|\\n)*dave \\(150\\)", page);
			Assert.DoesNotContain("spammer", page);
			Assert.Contains(">示例文字链接</a>", page);
			Assert.Contains("<img src='http://www.example.org/logo.gif' alt='示例Logo链接'", page);
			Assert.Contains("顶部广告", page);
			Assert.Contains("首页广告", page);
			// No board has been chosen for the home page yet.
			Assert.DoesNotContain("lblBoardLogo", page);
			// an announcement made before ten o'clock keeps its whole date
			site.Restoring("bbs/data/dvbbs.mdb", () =>
			{
				SiteFixture.Sqlite(site.PathOf("bbs/data/dvbbs.mdb"), "UPDATE Dv_BbsNews SET AddTime='2006-05-09 8:15:00' WHERE Id=4");
				// FreshBrowser clears the cache first, so the edited row is read.
				Assert.Contains("<a href='Announce.aspx?id=4'>Photo contes..</a> 2006-05-09</li>", FreshBrowser().Get("Index.aspx"));
			});

			// Board 3 stays shown after this test, because nothing here takes it off again.
			Assert.Equal("1", site.AdminBrowser().Ajax("ForumPortal.BLL.Board", "SetShowBoard", "3"));
			page = browser.Get("Index.aspx");
			Assert.Matches("lblBoardLogo[^>]*><img src=bbs/images/logo1.gif /></span> <a href='List_3.aspx'>Main Board</a></h4>\\s*<ul>\\s*<li><a href='Article_125.aspx'>Sample topic 25</a>", page);
		}

		[Fact]
		public void CategoryPageListsItsBoardsWithTheirNewestTopics()
		{
			string page = site.NewBrowser().Get("Category_1.aspx");
			Assert.Contains("<title>General - 论坛门户</title>", page);
			Assert.Contains("当前位置：<a href=Index.aspx>首页</a> → General", page);
			Assert.Contains("分类页广告", page);
			Assert.Matches("<h4><a href='List_3.aspx'>Main Board</a></h4>\\s*<ul>\\s*<li><a href='Article_125.aspx'>Sample topic 25</a>", page);
			Assert.Matches("<h4><a href='List_4.aspx'>Chat</a></h4>\\s*<ul>\\s*<li><a href='Article_3.aspx'>UBB showcase</a>", page);
			// Programming, board 6, has no block on category 1's page.
			Assert.DoesNotContain("<h4><a href='List_6.aspx'>", page);
		}

		[Fact]
		public void ListPageShowsPinnedBestAndPagedTopics()
		{
			var browser = site.NewBrowser();
			string first = browser.Get("List_3.aspx");
			Assert.Contains("→ <a href=Category_1.aspx>General</a> → Main Board", first);
			Assert.Contains("列表页广告", first);
			Assert.Contains(">Board rules</a>", first);
			Assert.Contains(">Welcome notice</a>", first);
			Assert.Contains("<a href='Article_112.aspx'>Sample topic 12</a>", first);
			Assert.Contains(">Sample topic 16</a>", first);
			// Paged topics run newest first: page one ends at topic 16, and topic 15 starts page
			// two.
			Assert.DoesNotContain(">Sample topic 15</a>", first);
			Assert.Contains("function ShowListPage(", first);
			Assert.Contains("<script language='javascript'>ShowListPage('List.aspx?BID=3&Page=',1,10,25)</script>", first);

			string second = browser.Get("List.aspx?BID=3&Page=2");
			Assert.Contains(">Sample topic 15</a>", second);
			Assert.Contains(">Sample topic 06</a>", second);
			Assert.DoesNotContain(">Sample topic 16</a>", second);
			Assert.Contains("ShowListPage('List.aspx?BID=3&Page=',2,10,25)", second);

			// A pinned topic among the newest is not counted in the pages that are skipped.
			site.Restoring("bbs/data/dvbbs.mdb", () =>
			{
				// With topic 25 pinned, the paged run loses one topic. Page one's ten then reach
				// down to 15, and page two starts at 14.
				SiteFixture.Sqlite(site.PathOf("bbs/data/dvbbs.mdb"), "UPDATE Dv_Topic SET IsTop=1 WHERE TopicID=125");
				var fresh = FreshBrowser();
				Assert.Contains(">Sample topic 15</a>", fresh.Get("List_3.aspx"));
				second = fresh.Get("List.aspx?BID=3&Page=2");
				Assert.DoesNotContain(">Sample topic 15</a>", second);
				Assert.Contains(">Sample topic 14</a>", second);
			});
		}

		[Fact]
		public void ArticlePageShowsTheUbbBodyAndCountsTheView()
		{
			var browser = site.NewBrowser();
			string page = browser.Get("Article_3.aspx");
			Assert.Contains("<title>UBB showcase - 论坛门户</title>", page);
			Assert.Contains("<a href=List_4.aspx>Chat</a> → UBB showcase", page);
			Assert.Contains("文章页广告", page);
			// The UBB body is converted, and its newline has become a br tag.
			Assert.Contains("<b>Bold text</b>, <i>italic</i> and <u>underlined</u>.<br />Visit <a href=\"http://example.com\" target=\"_blank\">Example site</a>", page);
			Assert.Contains("<blockquote>Quoted: hello world</blockquote>", page);
			Assert.Contains("function Gobbs(", page);
			// The forum link is HTML-encoded inside onclick: quotes become &#39; and the ampersand
			// becomes &amp;.
			Assert.Contains("onclick=\"return Gobbs(&#39;bbs/dispbbs.asp?boardid=4&amp;id=3&#39;)", page);

			int hits = Hits(page);
			// The count on the second visit must be exactly one more than on the first.
			Assert.Equal(hits + 1, Hits(browser.Get("Article_3.aspx")));
		}

		private static int Hits(string page)
		{
			// Takes the click count from topic 3's author line. If that line is missing, int.Parse
			// throws.
			return int.Parse(Regex.Match(page, "作者:alice 发表:[^<]* 回复:1 点击:(\\d+)").Groups[1].Value);
		}

		[Fact]
		public void AnnouncePageShowsTheAnnouncement()
		{
			string page = site.NewBrowser().Get("Announce.aspx?id=3");
			Assert.Contains("<title>论坛门户 - 公告信息</title>", page);
			Assert.Contains(">Server maintenance on Sunday night</span>", page);
			Assert.Contains(">The forum will be offline 01:00-03:00.</span>", page);
		}

		/// <summary>
		/// Missing IDs give the parameter error, and unknown board or category IDs get their own
		/// message. The unknown topic 999 gets the same answer as topic 7.
		/// </summary>
		[Theory]
		[InlineData("List.aspx", "参数错误")]
		[InlineData("List_999.aspx", "查询的板块不存在")]
		[InlineData("Category.aspx", "参数错误")]
		[InlineData("Category_999.aspx", "不存在此分类")]
		[InlineData("Article.aspx", "参数错误")]
		[InlineData("Article_999.aspx", "隐藏板块或认证板块的帖子,您无权查看")]
		[InlineData("Article_7.aspx", "隐藏板块或认证板块的帖子,您无权查看")]
		public void BadOrHiddenIdEndsOnTheErrorPage(string url, string message)
		{
			var browser = site.NewBrowser();
			string page = browser.Get(url);
			// Each bad URL ends on Error.aspx after the redirect.
			Assert.EndsWith("/Error.aspx", browser.LastUrl);
			Assert.Contains("<title>错误提示信息 - 论坛门户</title>", page);
			Assert.Contains("<li>" + message + "</li>", page);
		}

		[Fact]
		public void ErrorPageLinksBackToThePageTheVisitorCameFrom()
		{
			var browser = site.NewBrowser();
			browser.LastUrl = site.BaseUrl + "Index.aspx?x=1%20onclick=alert(1)";
			// With a referrer, the back link uses it decoded. Without one, the link goes to the
			// home page.
			Assert.Contains("<li><a href=\"" + site.BaseUrl + "Index.aspx?x=1 onclick=alert(1)\">返回上一页</a></li>", browser.Get("List.aspx"));
			Assert.Contains("<li><a href='Index.aspx'>返回首页</a></li>", site.NewBrowser().Get("List.aspx"));
		}

		[Fact]
		public void InstallFileLeftStopsTheSite()
		{
			// Even an empty Install.aspx stops the site.
			Assert.Contains("Install.aspx文件未删除,请手动删除", HomeWhile("Install.aspx", path => File.WriteAllText(path, "")));
		}

		[Fact]
		public void MissingDatabaseStopsTheSite()
		{
			// File.Delete as the change removes the database, and Restoring brings it back.
			Assert.Contains("数据库连接出错", HomeWhile("bbs/data/dvbbs.mdb", File.Delete));
		}

		[Fact]
		public void ClosedSiteShowsTheCloseReason()
		{
			string page = HomeWhile("Data/Setting.config", path => File.WriteAllText(path, File.ReadAllText(path).Replace("<isclose>0</isclose>", "<isclose>1</isclose>")));
			Assert.Contains("网站维护中,请稍后访问", page);
			Assert.DoesNotContain("Sample topic", page);
		}

		/// <summary>Changes a file of the run folder, reads the home page afresh and puts the file back.</summary>
		private string HomeWhile(string file, Action<string> change)
		{
			// The page is captured inside the lambda, so it is read before the file is put back.
			string page = null;
			// The admin logs in first, while the database is there.
			var admin = site.AdminBrowser();
			site.Restoring(file, () =>
			{
				change(site.PathOf(file));
				// The admin browser that logged in before the change clears the cache and then
				// reads the home page itself.
				page = FreshBrowser(admin).Get("Index.aspx");
			});
			return page;
		}

		/// <summary>
		/// The BLL keeps the settings and lists in HttpContext.Cache for minutes; an admin's browser
		/// (the given one, or a new one) clears them.
		/// </summary>
		private Browser FreshBrowser(Browser admin = null)
		{
			// Without an argument, a new admin browser is logged in. The cache-clearing call must
			// answer "1", or the test fails here.
			var browser = admin ?? site.AdminBrowser();
			Assert.Equal("1", browser.Ajax("ForumPortal.Config.WebCache", "CleanAllCache"));
			return browser;
		}
	}
}
