namespace ForumPortal.Web
{
	using System;
	using System.Web;

	/// <summary>
	///		Install 的摘要说明:安装页,设置数据库和论坛文件夹、更新数据库并删除安装文件。
	/// </summary>
	public class Install : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Ajax.Utility.RegisterTypeForAjax(typeof(ForumPortal.BLL.Setup));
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
