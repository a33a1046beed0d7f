/*
 * Checks GetDefaultSkinName over Ajax. It returns the name of the default style, which is 默认风格 in
 * the shipped Skin.config, and an empty string once no style entry has the default folder.
 */
using System.IO;
using Xunit;

namespace ForumPortal.Tests
{
	public class DefaultSkinTests : IClassFixture<SiteFixture>
	{
		private readonly SiteFixture site;

		public DefaultSkinTests(SiteFixture site)
		{
			this.site = site;
		}

		[Fact]
		public void AjaxHandlerGivesTheDefaultStylesNameFromSkinConfig()
		{
			Assert.Equal("默认风格", site.NewBrowser().Ajax("ForumPortal.BLL.Styles", "GetDefaultSkinName"));
		}

		[Fact]
		public void NoStyleEntryForTheDefaultFolderGivesTheEmptyString()
		{
			string skin = site.PathOf("Data/Skin.config");
			site.Restoring("Data/Skin.config", () =>
			{
				// Every default stylefolder entry is renamed to other, so no entry is left for
				// that folder.
				File.WriteAllText(skin, File.ReadAllText(skin).Replace("<stylefolder>default</stylefolder>", "<stylefolder>other</stylefolder>"));
				Assert.Equal("", site.NewBrowser().Ajax("ForumPortal.BLL.Styles", "GetDefaultSkinName"));
			});
		}
	}
}
