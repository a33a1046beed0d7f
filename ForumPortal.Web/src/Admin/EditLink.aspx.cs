/*
 * Lists every friend link in two repeaters, one for text links and one for logo links. When the
 * query carries Action=edit and an ID, the page also shows a form filled with that link. On first
 * load, Page_Load hides the form, reveals it only for the edit action, fills it through
 * BindThisLink and then binds both lists through BindData. Saving in btnEdit_Click rebuilds a
 * LinkInfo from the form and the ID query value, passes it to Link.EditLink and reloads the list
 * page on success.
 */
namespace ForumPortal.Web.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ForumPortal.BLL;
	using ForumPortal.Config;
	using ForumPortal.Model;

	/// <summary>
	///		EditLink 的摘要说明。
	/// </summary>
	public class EditLink : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater rpLogoLink;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtUrl;
		protected System.Web.UI.WebControls.TextBox txtLogo;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Button btnEdit;
		protected System.Web.UI.HtmlControls.HtmlSelect sType;
		protected System.Web.UI.HtmlControls.HtmlTable tEdit;
		protected System.Web.UI.WebControls.Repeater rpWordLink;
		/// <summary>
		/// These hold the query values for the current request only, since a new page object is
		/// built for each request.
		/// </summary>
		private string _action = string.Empty;
		private string _linkID = string.Empty;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["Admin"] == null)
				Response.Redirect(@"../AdminLogin.aspx");
			// The edit table is hidden on every request, postbacks included, and shown again only
			// in the first-load edit branch below.
			tEdit.Visible = false;
			_action = Request.QueryString["Action"];
			if (!Page.IsPostBack)
			{
				if (_action == "edit")
				{
					tEdit.Visible = true;
					_linkID = Request.QueryString["ID"];
					BindThisLink(_linkID);
				}
				BindData();//绑定所有的链接
			}
		}
		//绑定当前编辑的友情链接
		private void BindThisLink(string linkID)
		{
			Link oLink  = new Link();
			LinkInfo link = oLink.GetLinkByID(linkID);
			txtName.Text = link.LinkName;
			txtUrl.Text = link.LinkUrl;
			txtLogo.Text = link.LinkLogo;
			txtDescription.Text = link.LinkDescription;
			// A stored type of "0" selects the first option; any other value, null included,
			// selects the second.
			if (link.LinkType == "0")
				sType.SelectedIndex = 0;
			else
				sType.SelectedIndex = 1;
		}
		//绑定列表中的数据
		private void BindData()
		{
			Link oLink = new Link();
			LinkInfos wordLinks = oLink.GetWordLinks();
			// Each repeater binds the array returned by GetLinks, so an empty LinkInfos simply
			// renders no rows.
			rpWordLink.DataSource = wordLinks.GetLinks();
			rpWordLink.DataBind();
			LinkInfos logoLinks =  oLink.GetLogoLinks();
			rpLogoLink.DataSource = logoLinks.GetLinks();
			rpLogoLink.DataBind();
		}
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			LinkInfo link = new LinkInfo();
			// The ID is read again from the query rather than from _linkID, which is set only on a
			// first load.
			link.LinkID = Request.QueryString["ID"];
			link.LinkName = CleanString.InputText(txtName.Text.Trim());
			link.LinkUrl = CleanString.InputText(txtUrl.Text.Trim());
			link.LinkLogo = CleanString.InputText(txtLogo.Text.Trim());
			link.LinkDescription = CleanString.InputText(txtDescription.Text.Trim());
			link.LinkType= sType.Value;
			if (link.LinkName == string.Empty)
				ForumPortal.BLL.ShowMessage.Alert("链接名称必须填写");
			if (link.LinkUrl == string.Empty)
				ForumPortal.BLL.ShowMessage.Alert("链接地址必须填写");
			// A logo is required only for type "1"; for example, type "0" with an empty logo
			// passes this check.
			if (link.LinkType == "1" && link.LinkLogo == string.Empty)
				ForumPortal.BLL.ShowMessage.Alert("若为Logo链接,请填写Logo地址");
			Link oLink = new Link();
			string result = oLink.EditLink(link);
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
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
		}
		#endregion
	}
}
