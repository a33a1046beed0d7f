/*
 * Posts the admin settings forms of an installed site and checks the front pages and the XML
 * config files under Data. Each change runs inside site.Restoring for the file it touches. The
 * file is therefore put back afterwards, and later tests see the shipped values, such as the site
 * name 论坛门户 and 10 for announce and page size.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace ForumPortal.Tests
{
	public class AdminSettingsTests : IClassFixture<InstalledSiteFixture>
	{
		private readonly InstalledSiteFixture site;

		public AdminSettingsTests(InstalledSiteFixture site)
		{
			this.site = site;
		}

		[Fact]
		public void SettingRenamesTheSiteAndClosesItWithItsReason()
		{
			var b = site.AdminBrowser();
			site.Restoring("Data/Setting.config", () =>
			{
				// A successful post lands on the message page with the success item.
				Assert.Contains("<li>操作成功</li>", b.PostForm("Admin/Setting.aspx", ("txtSiteName", "新门户"), ("btnOK", "确定")));
				Assert.Contains("<title>新门户 - ", site.NewBrowser().Get("Index.aspx"));
				// Closing the site keeps the reason on the front page but drops the home content,
				// such as the newest-topics heading.
				b.PostForm("Admin/Setting.aspx", ("cbClose", "on"), ("txtReason", "今晚停机检修"), ("btnOK", "确定"));
				string front = site.NewBrowser().Get("Index.aspx");
				Assert.Contains("今晚停机检修", front);
				Assert.DoesNotContain("最新主题", front);
			});
		}

		[Fact]
		public void AdminFormsRefuseAnEmptySiteNameAndNonNumbers()
		{
			var b = site.AdminBrowser();
			site.Restoring("Data/Setting.config", () =>
			{
				// An empty name sends the browser to ShowMessage with the error, and the config
				// keeps its shipped name.
				Assert.Contains("<li>网站名称必须输入</li>", b.PostForm("Admin/Setting.aspx", ("txtSiteName", ""), ("btnOK", "确定")));
				Assert.Contains("ShowMessage.aspx", b.LastUrl);
				Assert.Contains("<sitename>论坛门户</sitename>", File.ReadAllText(site.PathOf("Data/Setting.config")));
				// Non-numeric input is refused on both numbers forms, and each config file keeps
				// its shipped 10.
				Assert.Contains("<li>请输入数字</li>", b.PostForm("Admin/SetCache.aspx", ("txtAnnounce", "abc"), ("btnGo", "确定")));
				Assert.Contains("<li>请输入数字</li>", b.PostForm("Admin/SetNumber.aspx", ("txtPageSize", "x"), ("btnGo", "确定")));
				Assert.Contains("<announce>10</announce>", File.ReadAllText(site.PathOf("Data/CacheTimes.config")));
				Assert.Contains("<pagesize>10</pagesize>", File.ReadAllText(site.PathOf("Data/NumConfig.config")));
			});
		}

		[Fact]
		public void SetAdsShowsEachAdOnItsPages()
		{
			var b = site.AdminBrowser();
			site.Restoring("Data/Advertisment.config", () =>
			{
				// One post fills five ad slots, and each one is looked for on its own page type.
				// Index ad A also shows on the article page.
				Assert.Contains("<li>广告设置成功</li>", b.PostForm("Admin/SetAds.aspx", ("txtIndexA", "广告甲"), ("txtIndexB", "广告乙"),
					("txtCategoryA", "广告丙"), ("txtListA", "广告丁"), ("txtDisplayA", "广告戊"), ("btnOK", "确定")));
				var front = site.NewBrowser();
				string home = front.Get("Index.aspx");
				Assert.Contains("广告甲", home);
				Assert.Contains("广告乙", home);
				Assert.Contains("广告丙", front.Get("Category_1.aspx"));
				Assert.Contains("广告丁", front.Get("List_3.aspx"));
				string article = front.Get("Article_3.aspx");
				Assert.Contains("广告甲", article);
				Assert.Contains("广告戊", article);
			});
		}

		[Fact]
		public void SetCacheSavesTheTimesToCacheTimesConfig()
		{
			var b = site.AdminBrowser();
			site.Restoring("Data/CacheTimes.config", () =>
			{
				// Only the posted fields change: announce becomes 25 and sortuser becomes 30,
				// while allhottopic keeps its 10.
				Assert.Contains("<li>缓存时间设置成功</li>", b.PostForm("Admin/SetCache.aspx", ("txtAnnounce", "25"), ("txtUser", "30"), ("btnGo", "确定")));
				string times = File.ReadAllText(site.PathOf("Data/CacheTimes.config"));
				Assert.Contains("<announce>25</announce>", times);
				Assert.Contains("<sortuser>30</sortuser>", times);
				Assert.Contains("<allhottopic>10</allhottopic>", times);
			});
		}

		private static int NewTopicCount(string home)
		{
			// Counts list items between the newest and hot topic headings. If either heading is
			// missing, the group is empty and the count is 0.
			return Regex.Matches(Regex.Match(home, "最新主题(.*?)热点主题", RegexOptions.Singleline).Groups[1].Value, "<li>").Count;
		}

		[Fact]
		public void SetNumberWithFewerNewTopicsShortensTheHomePageList()
		{
			var b = site.AdminBrowser();
			// Precondition: the shipped setting shows 10 newest topics.
			Assert.Equal(10, NewTopicCount(site.NewBrowser().Get("Index.aspx")));
			site.Restoring("Data/NumConfig.config", () =>
			{
				Assert.Contains("<li>设置成功</li>", b.PostForm("Admin/SetNumber.aspx", ("txtAllNewTopic", "3"), ("btnGo", "确定")));
				Assert.Equal(3, NewTopicCount(site.NewBrowser().Get("Index.aspx")));
			});
		}

		[Fact]
		public void CleanCacheMakesTheHomePageShowAChangedLink()
		{
			var b = site.AdminBrowser();
			// The CleanCache admin page calls the same Ajax method that the test calls below.
			Assert.Contains("ForumPortal.Config.WebCache.CleanAllCache()", b.Get("Admin/CleanCache.aspx"));
			Assert.Contains("示例文字链接", site.NewBrowser().Get("Index.aspx"));
			string links = site.PathOf("Data/Link.config");
			site.Restoring("Data/Link.config", () =>
			{
				// The link file is edited directly on disk. The home page keeps the old name until
				// the cache is cleared, which shows that the links are served from the cache.
				File.WriteAllText(links, File.ReadAllText(links).Replace("示例文字链接", "改过的文字链接"));
				Assert.DoesNotContain("改过的文字链接", site.NewBrowser().Get("Index.aspx"));
				Assert.Equal("1", b.Ajax("ForumPortal.Config.WebCache", "CleanAllCache"));
				Assert.Contains("改过的文字链接", site.NewBrowser().Get("Index.aspx"));
			});
		}
	}
}
