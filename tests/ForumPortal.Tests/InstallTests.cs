/*
 * Exercises the setup Ajax methods. SetForumInfo is checked for its refusals, then a full install
 * runs against a copied forum database: Web.Config is pointed at the copy, the IsShow column is
 * added, and the install page is deleted.
 */
using System.IO;
using Xunit;

namespace ForumPortal.Tests
{
	public class InstallTests : IClassFixture<SiteFixture>
	{
		private readonly SiteFixture site;

		public InstallTests(SiteFixture site)
		{
			this.site = site;
		}

		/// <summary>
		/// Each row makes one value bad and expects its own message.
		/// </summary>
		[Theory]
		[InlineData("", "bbs", "数据库名称不能为空")]
		[InlineData("dvbbs.mdb", "nofolder", "论坛文件夹不存在")]
		[InlineData("missing.mdb", "bbs", "数据库不存在")]
		public void SetForumInfoRefusesBadValues(string dataBaseName, string bbsFolderName, string answer)
		{
			Assert.Equal(answer, site.NewBrowser().Ajax("ForumPortal.BLL.Setup", "SetForumInfo", dataBaseName, bbsFolderName));
		}

		[Fact]
		public void InstallPageWiresTheForumDatabaseIn()
		{
			var browser = site.NewBrowser();
			Assert.Contains("ForumPortal.BLL.Setup.SetForumInfo=", browser.Get("Install.aspx"));
			File.Copy(site.PathOf("bbs/data/dvbbs.mdb"), site.PathOf("bbs/data/forum.mdb"));
			// An admin's Web.Config may hold comments among its settings.
			string config = site.PathOf("Web.Config");
			// A comment is placed among the appSettings, so the settings writer has to cope with a
			// node that is not a setting.
			File.WriteAllText(config, File.ReadAllText(config).Replace("<appSettings>", "<appSettings>\n\t\t<!-- 论坛数据库 -->"));
			// Editing Web.Config restarts the application, so the test waits before its next
			// request.
			site.WaitForRestart();

			Assert.Equal("1", browser.Ajax("ForumPortal.BLL.Setup", "SetForumInfo", "forum.mdb", "bbs"));
			// The database setting is written as an app-relative path under the chosen folder's
			// data directory.
			Assert.Contains("value=\"~/bbs/data/forum.mdb\"", File.ReadAllText(config));
			Assert.Contains("key=\"ForumFolder\" value=\"bbs\"", File.ReadAllText(config));
			site.WaitForRestart();

			Assert.Equal("1", browser.Ajax("ForumPortal.BLL.Setup", "UpdateDataBase"));
			// Only the copy gains IsShow; the original database is untouched. A second update
			// fails, and its answer carries SQLite's duplicate-column error text.
			Assert.Contains("|IsShow|", SiteFixture.Sqlite(site.PathOf("bbs/data/forum.mdb"), "PRAGMA table_info(Dv_Board)"));
			Assert.DoesNotContain("|IsShow|", SiteFixture.Sqlite(site.PathOf("bbs/data/dvbbs.mdb"), "PRAGMA table_info(Dv_Board)"));
			Assert.Contains("duplicate column name: IsShow", browser.Ajax("ForumPortal.BLL.Setup", "UpdateDataBase"));

			Assert.Equal("1", browser.Ajax("ForumPortal.BLL.Setup", "DelInstallFile"));
			Assert.False(File.Exists(site.PathOf("Install.aspx")));
		}
	}
}
