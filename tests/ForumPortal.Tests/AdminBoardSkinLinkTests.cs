/*
 * Drives the admin Ajax methods and forms for boards, skins and links on an installed site, then
 * checks the effect on the public pages and on the admin option lists. Each test changes things
 * through an admin browser and views the front with new anonymous browsers, so the front is read
 * without the admin's cookies. The board tests and the skin test undo their changes before they
 * end. The skin test does its cleanup in a finally block, so it runs even after a failed assert.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace ForumPortal.Tests
{
	public class AdminBoardSkinLinkTests : IClassFixture<InstalledSiteFixture>
	{
		private readonly InstalledSiteFixture site;

		public AdminBoardSkinLinkTests(InstalledSiteFixture site)
		{
			this.site = site;
		}

		/// <summary>The options of a list the page renders as a select named name.</summary>
		private static string Options(string page, string name)
		{
			// The pattern is non-greedy and Singleline, so the match runs from the opening select
			// tag across lines to the first closing tag after it. A select that is not there gives
			// an empty string.
			return Regex.Match(page, "<select name=\"" + name + "\".*?</select>", RegexOptions.Singleline).Value;
		}

		[Fact]
		public void SetShowBoardPutsABoardWithItsNewestTopicsOnTheHomePageAndDelShowBoardTakesItOff()
		{
			var b = site.AdminBrowser();
			// Precondition: no board is shown on the home page yet, so the board logo span is
			// absent.
			Assert.DoesNotContain("lblBoardLogo", site.NewBrowser().Get("Index.aspx"));
			// The Ajax methods answer "1" on success, and the new block must list board 3 with its
			// newest topic, Sample topic 25.
			Assert.Equal("1", b.Ajax("ForumPortal.BLL.Board", "SetShowBoard", "3"));
			Assert.Matches(new Regex("lblBoardLogo.*?Main Board.*?Sample topic 25", RegexOptions.Singleline), site.NewBrowser().Get("Index.aspx"));
			string setIndex = b.Get("Admin/SetIndex.aspx");
			// Showing a board moves it from the all-boards list to the show list on SetIndex, so
			// both lists are checked.
			Assert.Contains("value=\"3\"", Options(setIndex, "lbShowBoard"));
			Assert.DoesNotContain("value=\"3\"", Options(setIndex, "lbAllBoard"));
			Assert.Equal("1", b.Ajax("ForumPortal.BLL.Board", "DelShowBoard", "3"));
			Assert.DoesNotContain("lblBoardLogo", site.NewBrowser().Get("Index.aspx"));
			Assert.Contains("value=\"3\"", Options(b.Get("Admin/SetIndex.aspx"), "lbAllBoard"));
		}

		[Fact]
		public void SetBoardDelTakesABoardOutOfTheHeaderAndSetBoardCollectedBringsItBack()
		{
			var b = site.AdminBrowser();
			// This is how board 4 is linked in the page for category 2.
			const string chat = "<a href='List_4.aspx'>Chat</a>";
			Assert.Contains(chat, site.NewBrowser().Get("Category_2.aspx"));
			Assert.Equal("1", b.Ajax("ForumPortal.BLL.Board", "SetBoardDel", "4"));
			Assert.DoesNotContain(chat, site.NewBrowser().Get("Category_2.aspx"));
			// Removing the board moves it from lbBoard to lbDelBoard on SetSiteBoard, and
			// SetBoardCollected moves it back.
			string siteBoard = b.Get("Admin/SetSiteBoard.aspx");
			Assert.Contains("value=\"4\"", Options(siteBoard, "lbDelBoard"));
			Assert.DoesNotContain("value=\"4\"", Options(siteBoard, "lbBoard"));
			Assert.Equal("1", b.Ajax("ForumPortal.BLL.Board", "SetBoardCollected", "4"));
			Assert.Contains(chat, site.NewBrowser().Get("Category_2.aspx"));
			Assert.Contains("value=\"4\"", Options(b.Get("Admin/SetSiteBoard.aspx"), "lbBoard"));
		}

		[Fact]
		public void AddedSkinSetAsDefaultIsTheOneTheFrontLoadsAndDeleteSkinDropsIt()
		{
			var b = site.AdminBrowser();
			// The shipped config is read before any change, so the finally block can write it back
			// unchanged.
			string config = site.PathOf("Data/Skin.config");
			string shipped = File.ReadAllText(config);
			string copy = site.PathOf("skins/copy");
			Directory.CreateDirectory(copy);
			foreach (string file in Directory.GetFiles(site.PathOf("skins/default"), "*.ascx"))
				File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
			// The marker appended to the copied header lets the front page tell the copied skin
			// from the default skin.
			File.AppendAllText(Path.Combine(copy, "Header.ascx"), "<div>复制的风格</div>");
			try
			{
				Assert.Equal("1", b.Ajax("ForumPortal.BLL.Styles", "AddSkin", "复制的风格", "copy"));
				Assert.Contains("<option value=\"copy\">复制的风格</option>", Options(b.Get("Admin/SetSkin.aspx"), "ddlSkinList"));
				// Adding a skin does not by itself change what the front loads; only SetDefault
				// does.
				Assert.DoesNotContain("<div>复制的风格</div>", site.NewBrowser().Get("Index.aspx"));
				Assert.Equal("1", b.Ajax("ForumPortal.BLL.Styles", "SetDefault", "copy"));
				Assert.Equal("复制的风格", b.Ajax("ForumPortal.BLL.Styles", "GetDefaultSkinName"));
				Assert.Contains("<div>复制的风格</div>", site.NewBrowser().Get("Index.aspx"));
				Assert.Equal("1", b.Ajax("ForumPortal.BLL.Styles", "SetDefault", "default"));
				Assert.DoesNotContain("<div>复制的风格</div>", site.NewBrowser().Get("Index.aspx"));
				Assert.Equal("1", b.Ajax("ForumPortal.BLL.Styles", "DeleteSkin", "copy"));
				Assert.DoesNotContain("copy", Options(b.Get("Admin/SetSkin.aspx"), "ddlSkinList"));
			}
			finally
			{
				// The default is set back before the copied folder it pointed to is deleted, and
				// the config is then rewritten to its shipped text.
				b.Ajax("ForumPortal.BLL.Styles", "SetDefault", "default");
				File.WriteAllText(config, shipped);
				Directory.Delete(copy, true);
			}
		}

		[Fact]
		public void AddLinkAddsAWordLinkToTheHomePageAndRefusesNoNameOrALogoLinkWithoutLogo()
		{
			var b = site.AdminBrowser();
			// The arguments are the name, the URL, an empty logo address, "0" for a word link, and
			// a description.
			Assert.Equal("1", b.Ajax("ForumPortal.BLL.Link", "AddLink", "新的文字链接", "http://new.example/", "", "0", "说明"));
			Assert.Contains("<a href='http://new.example/' target=\"_blank\">新的文字链接</a>", site.NewBrowser().Get("Index.aspx"));
			Assert.Contains("新的文字链接", b.Get("Admin/EditLink.aspx"));
			// A refused link is answered with the message text instead of "1". With "1" as the
			// logo flag and an empty logo address, the logo check fails.
			Assert.Equal("链接名称必须输入", b.Ajax("ForumPortal.BLL.Link", "AddLink", "", "http://x.example/", "", "0", ""));
			Assert.Equal("若为Logo链接,请填写Logo地址", b.Ajax("ForumPortal.BLL.Link", "AddLink", "无Logo", "http://x.example/", "", "1", ""));
		}

		[Fact]
		public void EditLinkRenamesALinkOnTheHomePageAndDeleteLinkRemovesIt()
		{
			var b = site.AdminBrowser();
			// Posting the edit form for link 1 redirects back to the link list, which already
			// shows the new name.
			string edited = b.PostForm("Admin/EditLink.aspx?Action=edit&ID=1", ("txtName", "改名的文字链接"), ("btnEdit", "修改"));
			Assert.EndsWith("Admin/EditLink.aspx", b.LastUrl);
			Assert.Contains("改名的文字链接", edited);
			string home = site.NewBrowser().Get("Index.aspx");
			Assert.Contains("<a href='http://www.example.com/' target=\"_blank\">改名的文字链接</a>", home);
			Assert.DoesNotContain("示例文字链接", home);
			// Opening the delete page deletes link 1 at once and redirects to the list, so the
			// page returned no longer has a delete link for ID 1.
			Assert.DoesNotContain("DeleteLink.aspx?ID=1'", b.Get("Admin/DeleteLink.aspx?ID=1"));
			Assert.EndsWith("Admin/EditLink.aspx", b.LastUrl);
			Assert.DoesNotContain("改名的文字链接", site.NewBrowser().Get("Index.aspx"));
		}
	}
}
