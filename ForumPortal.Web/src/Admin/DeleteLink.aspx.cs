/*
 * Deletes the friend link named by the ID query value as soon as the page loads. It returns to the
 * link list on success and shows the business layer's message otherwise. Only sessions holding an
 * Admin value get past the login redirect.
 */
namespace ForumPortal.Web.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ForumPortal.BLL;
	using ForumPortal.Config;
	/// <summary>
	///		DeleteLink 的摘要说明。
	/// </summary>
	public class DeleteLink : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.Redirect ends the request here, so a visitor without the session value
			// never reaches the delete.
			if (Session["Admin"] == null)
				Response.Redirect(@"../AdminLogin.aspx");
			string linkID = Request.QueryString["ID"];
			Link oLink = new Link();
			// The result string is compared with Globals.SUCCESS; any other value is taken as
			// error text and shown to the admin.
			string result = oLink.DeleteLink(linkID);
			if (result == Globals.SUCCESS)
				Response.Redirect(@"EditLink.aspx");
			else
				ForumPortal.BLL.ShowMessage.Alert(result);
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
