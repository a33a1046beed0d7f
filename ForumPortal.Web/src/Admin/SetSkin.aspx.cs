/*
 * Lists every style from Styles.GetAllStyle in a drop-down, showing each style's name and carrying
 * its folder as the value. Styles is registered with the Ajax library so the page's script can
 * call it with the chosen value.
 */
namespace ForumPortal.Web.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ForumPortal.BLL;
	using ForumPortal.Model;

	/// <summary>
	///		SetSkin 的摘要说明。
	/// </summary>
	public class SetSkin : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList ddlSkinList;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["Admin"] == null)
				Response.Redirect(@"../AdminLogin.aspx");
			Ajax.Utility.RegisterTypeForAjax(typeof(Styles));
			// Items persist in view state, so the list is built only on first load to avoid
			// duplicates.
			if (!Page.IsPostBack)
				BindSkinList();
		}
		//绑定皮肤的名称和值
		private void BindSkinList()
		{
			Styles styles = new Styles();
			StyleInfos stylelist = styles.GetAllStyle();
			StyleInfo[] style = stylelist.GetStyles();
			ListItem item;
			foreach(StyleInfo objStyleInfo in style)
			{
				item = new ListItem();
				item.Text = objStyleInfo.StyleName;
				// The value is the style folder, so two styles sharing one folder produce equal
				// values.
				item.Value = objStyleInfo.StyleFolder;
				ddlSkinList.Items.Add(item);
			}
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
