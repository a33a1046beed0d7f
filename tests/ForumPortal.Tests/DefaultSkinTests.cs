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
			string shipped = File.ReadAllText(skin);
			File.WriteAllText(skin, shipped.Replace("<stylefolder>default</stylefolder>", "<stylefolder>other</stylefolder>"));
			try
			{
				Assert.Equal("", site.NewBrowser().Ajax("ForumPortal.BLL.Styles", "GetDefaultSkinName"));
			}
			finally
			{
				File.WriteAllText(skin, shipped);
			}
		}
	}
}
