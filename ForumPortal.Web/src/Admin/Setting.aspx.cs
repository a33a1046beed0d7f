namespace ForumPortal.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ForumPortal.BLL;
	using ForumPortal.Config;
	using ForumPortal.Model;

	/// <summary>
	///		Setting 的摘要说明。
	/// </summary>
	public class Setting : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.CheckBox cbClose;
		protected System.Web.UI.WebControls.TextBox txtReason;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Label lblResult;
		protected System.Web.UI.WebControls.TextBox txtSiteAbs;
		protected System.Web.UI.WebControls.TextBox txtKeyWords;
		protected System.Web.UI.WebControls.TextBox txtCopyright;
		protected System.Web.UI.WebControls.TextBox txtSiteName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["Admin"] == null)
				Response.Redirect(@"../AdminLogin.aspx");
			//绑定站点设置
			if (!Page.IsPostBack)
				BindData();
		}
		//绑定当前数据
		private void BindData()
		{
			SiteInfo objSite;
			SiteSetting objSetting = new SiteSetting();
			objSite = objSetting.GetSiteInfo();
			txtSiteName.Text = objSite.SiteName.Trim();
			txtSiteAbs.Text = objSite.SiteAbs.Trim();
			txtKeyWords.Text = objSite.KeyWords.Trim();
			// The site counts as open when IsClose trims to "0" or to empty; any other value, such
			// as "1" or " 1 ", ticks the box.
			if (objSite.IsClose.Trim() == "0" || objSite.IsClose.Trim() == "")
				cbClose.Checked = false;
			else
				cbClose.Checked = true;
			txtReason.Text = objSite.CloseReason;
			txtCopyright.Text = objSite.Copyright;
		}
		
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		//站点设置的处理过程
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//从页面提取数据
			string siteName = txtSiteName.Text.Trim();
			string siteAbs = txtSiteAbs.Text.Trim();
			string keyWords = txtKeyWords.Text.Trim();
			string isClose, closeReason, copyRight;
			copyRight=txtCopyright.Text.Trim();
			// Saving always writes "1" or "0". For example, a stored "2" loads as ticked and
			// becomes "1" after one save.
			if (cbClose.Checked == true)
				isClose = "1";
			else
				isClose = "0";
			closeReason = txtReason.Text.Trim();
			if (siteName == string.Empty)
				ShowMessage.Alert("网站名称必须输入");
			//实例化一个结构
			SiteInfo objSite = new SiteInfo(siteName,siteAbs,keyWords, isClose, closeReason,copyRight);
			//实例化业务逻辑类
			SiteSetting objSetting = new SiteSetting();
			string result = objSetting.SetSetting(objSite);
			if (result == Globals.SUCCESS)
				ShowMessage.Alert("操作成功");
			else
				ShowMessage.Alert(result);
		}
	}
}
