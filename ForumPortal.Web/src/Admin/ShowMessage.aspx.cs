/*
 * Shows a message taken from the msg query value as a list item, followed by a back link, and only
 * for sessions that hold an Admin value.
 */
namespace ForumPortal.Web.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ShowMessage 的摘要说明。
	/// </summary>
	public class ShowMessage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblMessage;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["Admin"] == null)
				Response.Redirect(@"../AdminLogin.aspx");
			string message = Request.QueryString["msg"];
			// The message and the referrer are both HTML-encoded before going into the label, so a
			// msg of "a<b" shows as text rather than markup.
			lblMessage.Text = "<li>" + HttpUtility.HtmlEncode(message) + "</li>";
			// When there is no referrer, the back link falls back to the browser's history
			// instead.
			if (Request.UrlReferrer != null)
				lblMessage.Text += "<li><a href=\"" + HttpUtility.HtmlEncode(Request.UrlReferrer.ToString()) + "\">返回上一页</a></li>";
			else
				lblMessage.Text += "<li><a href=\"javascript:history.back()\">返回上一页</a></li>";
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
