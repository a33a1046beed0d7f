/*
 * Loads the announcement template. SetUp reads the id query value and, only when it is non-zero,
 * loads that announcement and fills the title and content labels and the page title. With id 0 the
 * labels keep the template's own text.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ForumPortal.BLL;
using ForumPortal.Model;
using ForumPortal.Config;

namespace ForumPortal.Controls
{
	public class SkinAnnounce : ForumPortal.Controls.BaseSkin
	{
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblContent;

		public SkinAnnounce()
		{
			this.skinFileName = "SkinAnnounce.ascx";
		}

		//覆盖实现加载板块并为控件加入数据源
		protected override void initSkin(System.Web.UI.Control skin)
		{
			lblTitle	= (Label)skin.FindControl("lblTitle");
			lblContent	= (Label)skin.FindControl("lblContent");
			SetUp();
		}

		private void SetUp()
		{
			int AID = Querys.GetQueryInt("id");
			if(AID != 0) {
				SiteSetting sSetting = new SiteSetting();
				SiteInfo site = sSetting.GetForeSiteInfo();

				Announce announce = new Announce();
				AnnounceContent aContent = announce.GetContent(AID);

				WebGlobals.Title		= site.SiteName + " - 公告信息";
				lblTitle.Text = aContent.Title;
				// Content is assigned as stored, so markup saved in the announcement renders as
				// HTML.
				lblContent.Text = aContent.Content;
			}
		}
	}
}
