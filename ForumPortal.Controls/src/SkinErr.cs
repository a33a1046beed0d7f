/*
 * Loads the error template. Setup puts Globals.ErrorMessage into a list item, then adds a second
 * item that links back to the referring page when the request has a referrer, or to Index.aspx
 * when it has none. It also sets the page title and breadcrumb from the site name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ForumPortal.Config;
using ForumPortal.Model;
using ForumPortal.BLL;

namespace ForumPortal.Controls
{
	public class SkinErr : ForumPortal.Controls.BaseSkin
	{
		private SiteInfo SInfo;
		protected System.Web.UI.WebControls.Label lblMessage;

		public SkinErr()
		{
			this.skinFileName = "SkinErr.ascx";
		}

		//覆盖实现加载板块并为控件加入数据源
		protected override void initSkin(System.Web.UI.Control skin)
		{
			lblMessage = (Label)skin.FindControl("lblMessage");
			Setup();
		}

		private void Setup()
		{
			SiteSetting sSetting = new SiteSetting();
			this.SInfo = sSetting.GetSiteInfo();

			WebGlobals.Title  = "错误提示信息 - " + SInfo.SiteName;
			WebGlobals.Nav = "当前位置: <a href=Index.aspx>首页</a> → 错误提示信息";
			string message = Globals.ErrorMessage;
			lblMessage.Text = "<li>"+message+"</li>";
			Uri referrer = HttpContext.Current.Request.UrlReferrer;
			if(referrer != null) { 
				// The referrer URL is HTML-encoded so quotes or angle brackets in it cannot end
				// the href attribute.
				lblMessage.Text += "<li><a href=\""+HttpUtility.HtmlEncode(referrer.ToString())+"\">返回上一页</a></li>";
			} else {
				lblMessage.Text += "<li><a href='Index.aspx'>返回首页</a></li>";
			}
		}
	}
}
