/*
 * Edits the five advertisement text fields held in AdvInfo. A first load copies the stored AdvInfo
 * into the text boxes through BindAds. On a postback the boxes keep what the admin typed.
 * btnOK_Click builds a new AdvInfo from the trimmed boxes, saves it through SetAdv.UpdateAdv and
 * alerts either success or the returned message.
 */
namespace ForumPortal.Web.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ForumPortal.BLL;
	using ForumPortal.Model;
	using ForumPortal.Config;

	/// <summary>
	///		SetAds 的摘要说明。
	/// </summary>
	public class SetAds : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtIndexA;
		protected System.Web.UI.WebControls.TextBox txtIndexB;
		protected System.Web.UI.WebControls.TextBox txtListA;
		protected System.Web.UI.WebControls.TextBox txtDisplayA;
		protected System.Web.UI.WebControls.TextBox txtCategoryA;
		protected System.Web.UI.WebControls.Button btnOK;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["Admin"] == null)
				Response.Redirect(@"../AdminLogin.aspx");
			// Binding only on first load stops stored values from overwriting the admin's edits,
			// because Page_Load runs before btnOK_Click reads the boxes.
			if (!Page.IsPostBack)
				BindAds();//绑定当前广告
		}
		//绑定当前广告
		private void BindAds()
		{
			SetAdv oAdv = new SetAdv();
			AdvInfo advInfo = oAdv.GetAdv();
			txtIndexA.Text = advInfo.IndexA;
			txtIndexB.Text = advInfo.IndexB;
			txtCategoryA.Text = advInfo.CategoryA;
			txtListA.Text = advInfo.ListA;
			txtDisplayA.Text = advInfo.DisplayA;
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string indexA = txtIndexA.Text.Trim();
			string indexB = txtIndexB.Text.Trim();
			string categoryA = txtCategoryA.Text.Trim();
			string listA = txtListA.Text.Trim();
			string displayA = txtDisplayA.Text.Trim();
			// The argument order is indexA, indexB, categoryA, listA, displayA, which differs from
			// the order of the text box fields.
			AdvInfo advInfo = new AdvInfo(indexA, indexB, categoryA,listA,displayA);
			SetAdv oAdv = new SetAdv();
			string result = oAdv.UpdateAdv(advInfo);
			if (result == Globals.SUCCESS)
				ForumPortal.BLL.ShowMessage.Alert("广告设置成功");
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
