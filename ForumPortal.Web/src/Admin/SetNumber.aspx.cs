/*
 * Edits the display counts kept in NumConfig, which has eleven integer settings including the page
 * size. A first load copies the stored NumConfig into the eleven boxes through BindData.
 * btnGo_Click calls CheckInput, reloads the stored NumConfig, overwrites each count from its box
 * and saves the whole object with NumSetting.UpdateNumConfig. It then alerts either success or the
 * returned message.
 */
namespace ForumPortal.Web.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ForumPortal.Model;
	using ForumPortal.BLL;
	using ForumPortal.Config;

	/// <summary>
	///		SetNumber 的摘要说明。
	/// </summary>
	public class SetNumber : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtAllNewTopic;
		protected System.Web.UI.WebControls.TextBox txtAllHot;
		protected System.Web.UI.WebControls.TextBox txtAllBest;
		protected System.Web.UI.WebControls.TextBox txtBoardBest;
		protected System.Web.UI.WebControls.TextBox txtShowTopicNum;
		protected System.Web.UI.WebControls.TextBox txtAllNewPicture;
		protected System.Web.UI.WebControls.TextBox txtSortBoard;
		protected System.Web.UI.WebControls.TextBox txtUser;
		protected System.Web.UI.WebControls.TextBox txtPageSize;
		protected System.Web.UI.WebControls.TextBox txtAnnounce;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.TextBox txtCatBoardTopicNum;
		protected System.Web.UI.HtmlControls.HtmlForm frmNum;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["Admin"] == null)
				Response.Redirect(@"../AdminLogin.aspx");
			// Binding only on first load keeps the admin's entries, since Page_Load runs before
			// btnGo_Click reads the boxes.
			if (!Page.IsPostBack)
				BindData();
		}
		//绑定当前参数
		private void BindData()
		{
			NumSetting objSetting = new NumSetting();
			NumConfig numConfig = objSetting.GetForeNumConfig();
			txtAllNewTopic.Text=numConfig.AllNewTopicNum.ToString();
			txtAllHot.Text = numConfig.AllHotTopicNum.ToString();
			txtAllBest.Text = numConfig.AllBestTopicNum.ToString();
			txtBoardBest.Text = numConfig.BoardBestTopicNum.ToString();
			// Some box and property names differ: txtShowTopicNum maps to ShowNewTopicNum,
			// txtAllNewPicture to AllNewPicNum and txtAnnounce to AllAnnounceNum.
			txtShowTopicNum.Text = numConfig.ShowNewTopicNum.ToString();
			txtAllNewPicture.Text = numConfig.AllNewPicNum.ToString();
			txtAnnounce.Text = numConfig.AllAnnounceNum.ToString();			
			txtSortBoard.Text = numConfig.SortBoardNum.ToString();
			txtUser.Text = numConfig.SortUserNum.ToString();
			txtCatBoardTopicNum.Text = numConfig.CatBoardTopicNum.ToString();
			txtPageSize.Text = numConfig.PageSize.ToString();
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
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		//用户进行设置
		private void btnGo_Click(object sender, System.EventArgs e)
		{
			CheckInput();
			NumSetting objSetting = new NumSetting();
			// Starting from the stored config rather than a new object means any NumConfig member
			// not set below keeps its saved value when UpdateNumConfig writes the object back.
			NumConfig numConfig = objSetting.GetForeNumConfig();
			// Convert.ToInt32 throws FormatException for text such as "ten" or an empty box, and
			// OverflowException for values above 2147483647.
			numConfig.AllNewTopicNum = Convert.ToInt32(txtAllNewTopic.Text.Trim());
			numConfig.AllHotTopicNum = Convert.ToInt32(txtAllHot.Text.Trim());
			numConfig.AllBestTopicNum = Convert.ToInt32(txtAllBest.Text.Trim());
			numConfig.BoardBestTopicNum = Convert.ToInt32(txtBoardBest.Text.Trim());
			numConfig.ShowNewTopicNum = Convert.ToInt32(txtShowTopicNum.Text.Trim());
			numConfig.AllNewPicNum = Convert.ToInt32(txtAllNewPicture.Text.Trim());
			numConfig.AllAnnounceNum = Convert.ToInt32(txtAnnounce.Text.Trim());
			numConfig.SortBoardNum = Convert.ToInt32(txtSortBoard.Text.Trim());
			numConfig.SortUserNum = Convert.ToInt32(txtUser.Text.Trim());
			numConfig.CatBoardTopicNum = Convert.ToInt32(txtCatBoardTopicNum.Text.Trim());
			numConfig.PageSize = Convert.ToInt32(txtPageSize.Text.Trim());
			// The whole config, including members loaded but not edited here, is passed back in
			// one call.
			string result = objSetting.UpdateNumConfig(numConfig);
			if (result == Globals.SUCCESS)
				ForumPortal.BLL.ShowMessage.Alert("设置成功");
			else
				ForumPortal.BLL.ShowMessage.Alert(result);
		}
		//检查输入值
		private void CheckInput()
		{
			// The else-if chain stops at the first non-numeric box, so each click raises at most
			// one alert. For example, a bad txtAllHot and a bad txtPageSize report only txtAllHot,
			// since it is checked first.
			if (!CleanString.InputIsNumber(txtAllNewTopic.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			else if (!CleanString.InputIsNumber(txtAllHot.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			else if (!CleanString.InputIsNumber(txtAllBest.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			else if (!CleanString.InputIsNumber(txtBoardBest.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			else if (!CleanString.InputIsNumber(txtShowTopicNum.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			else if (!CleanString.InputIsNumber(txtAllNewPicture.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			else if (!CleanString.InputIsNumber(txtAnnounce.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			else if (!CleanString.InputIsNumber(txtSortBoard.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			else if (!CleanString.InputIsNumber(txtUser.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			else if (!CleanString.InputIsNumber(txtCatBoardTopicNum.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			else if (!CleanString.InputIsNumber(txtPageSize.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
		}
	}
}
