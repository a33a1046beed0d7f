using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ForumPortal.BLL;
using ForumPortal.Model;

namespace ForumPortal.Controls
{
	public class Footer : BaseSkin
	{
		protected System.Web.UI.WebControls.Label lblCopyright;

		public Footer()
		{
			this.skinFileName = "Footer.ascx";
		}

		//覆盖实现加载板块并为控件加入数据源
		protected override void initSkin(System.Web.UI.Control skin)
		{
			lblCopyright	= (Label)skin.FindControl("lblCopyright");
			// Runs only after the label is found, since Setup writes to it.
			Setup();
		}

		private void Setup()
		{
			string api =  "<span style='font-size:11px'><a href='http://www.portalvendor.example' target='_blank'>Powered by portalvendor.example ForumPortal.CMS V1.0</a></span><br>";

			SiteSetting sSetting = new SiteSetting();
			string copyright = sSetting.GetForeSiteInfo().Copyright;
			lblCopyright.Text = api + copyright;
		}
	}
}
