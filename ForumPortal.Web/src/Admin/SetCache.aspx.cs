/*
 * Edits the cache durations that WebCache keeps, held in a CacheTimes object with nine integer
 * properties. Page_Load reads the current CacheTimes on every request but copies it into the nine
 * text boxes only on first load, so a postback keeps the typed values. btnGo_Click runs
 * CheckInput, parses each box into a fresh CacheTimes and saves it with WebCache.UpdateCacheTimes.
 * It then alerts either success or the returned message.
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
	///		SetCache 的摘要说明。
	/// </summary>
	public class SetCache : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtAllHot;
		protected System.Web.UI.WebControls.TextBox txtAllBest;
		protected System.Web.UI.WebControls.TextBox txtAllNewTopic;
		protected System.Web.UI.WebControls.TextBox txtSortBoard;
		protected System.Web.UI.WebControls.TextBox txtAnnounce;
		protected System.Web.UI.WebControls.TextBox txtForumInfo;
		protected System.Web.UI.WebControls.TextBox txtAllNewPicture;
		protected System.Web.UI.WebControls.TextBox txtShowNew;
		protected System.Web.UI.WebControls.TextBox txtUser;
		protected System.Web.UI.WebControls.Button btnGo;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["Admin"] == null)
				Response.Redirect(@"../AdminLogin.aspx");
			WebCache objCache = new WebCache();
			CacheTimes times = objCache.GetCacheTimes();
			if (!Page.IsPostBack)
			{
				txtAllHot.Text = times.AllHotTopic.ToString();
				txtAllBest.Text = times.AllBestTopic.ToString();
				txtAllNewTopic.Text = times.AllNewTopic.ToString();
				txtSortBoard.Text = times.SortBoard.ToString();
				txtAnnounce.Text = times.Announce.ToString();
				txtForumInfo.Text = times.ForumInfo.ToString();
				txtAllNewPicture.Text = times.AllNewPicture.ToString();
				// txtShowNew maps to IndexTopics and txtUser to SortUser, so the box names do not
				// match the property names.
				txtShowNew.Text = times.IndexTopics.ToString();
				txtUser.Text = times.SortUser.ToString();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so that the Click and Load handlers are
			// attached before either event can fire.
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
		//设置缓存时间
		private void btnGo_Click(object sender, System.EventArgs e)
		{
			CheckInput();
			// A new CacheTimes is filled from the form, so any property not set below keeps the
			// default that CacheTimes gives it.
			CacheTimes times = new CacheTimes();
			// Convert.ToInt32 throws FormatException for text that is not an integer, such as "5a"
			// or an empty box, and OverflowException beyond Int32 range, such as "3000000000".
			times.AllHotTopic = Convert.ToInt32(txtAllHot.Text.Trim());
			times.AllBestTopic = Convert.ToInt32(txtAllBest.Text.Trim());
			times.AllNewTopic = Convert.ToInt32(txtAllNewTopic.Text.Trim());
			times.SortBoard = Convert.ToInt32(txtSortBoard.Text.Trim());
			times.Announce = Convert.ToInt32(txtAnnounce.Text.Trim());
			times.ForumInfo = Convert.ToInt32(txtForumInfo.Text.Trim());
			times.AllNewPicture = Convert.ToInt32(txtAllNewPicture.Text.Trim());
			times.IndexTopics = Convert.ToInt32(txtShowNew.Text.Trim());
			times.SortUser = Convert.ToInt32(txtUser.Text.Trim());
			WebCache objCache = new WebCache();
			string result = objCache.UpdateCacheTimes(times);			
			if (result == Globals.SUCCESS)
				ForumPortal.BLL.ShowMessage.Alert("缓存时间设置成功");
			else
				ForumPortal.BLL.ShowMessage.Alert(result);
		}
		//检查输入是否为数字
		private void CheckInput()
		{		
			// Boxes are checked in pairs, and each pair raises at most one alert. Several bad
			// pairs therefore give several alerts; for example, a bad txtAllHot and a bad txtUser
			// give two.
			if (!CleanString.InputIsNumber(txtAllHot.Text.Trim())||!CleanString.InputIsNumber(txtAllBest.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			if (!CleanString.InputIsNumber(txtAllNewTopic.Text.Trim())||!CleanString.InputIsNumber(txtSortBoard.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			if (!CleanString.InputIsNumber(txtAnnounce.Text.Trim())||!CleanString.InputIsNumber(txtForumInfo.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			if (!CleanString.InputIsNumber(txtAllNewPicture.Text.Trim())||!CleanString.InputIsNumber(txtShowNew.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
			if (!CleanString.InputIsNumber(txtUser.Text.Trim()))
				ForumPortal.BLL.ShowMessage.Alert("请输入数字");
		}
	}
}
