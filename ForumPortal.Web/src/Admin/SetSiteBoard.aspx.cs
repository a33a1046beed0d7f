/*
 * Shows two board lists: lbBoard holds the boards from Board.GetCollectedBoard(true) and
 * lbDelBoard those from GetCollectedBoard(false). Both are filled once, on first load, with the
 * board ID as value and the board name as text. Board is registered with the Ajax library for the
 * page's script, and no postback handler is attached.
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
	///		SetSiteBoard 的摘要说明。
	/// </summary>
	public class SetSiteBoard : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ListBox lbBoard;
		protected System.Web.UI.WebControls.ListBox lbDelBoard;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["Admin"] == null)
				Response.Redirect(@"../AdminLogin.aspx");
			Ajax.Utility.RegisterTypeForAjax(typeof(Board));
			// Filling only on first load avoids duplicate items, since ListBox items are kept in
			// view state across postbacks.
			if (!Page.IsPostBack)
			{
				BindCollectedBoard();
				BindDelBoard();
			}
		}

		/// <summary>
		/// 绑定已收藏列表
		/// </summary>
		private void BindCollectedBoard()
		{
			Board objBoard = new Board();
			BoardInfos boards = objBoard.GetCollectedBoard(true);
			BoardInfo[] board = boards.GetBoardInfos();
			ListItem item;
			foreach (BoardInfo objBoardInfo in board)
			{
				item = new ListItem();
				item.Value = objBoardInfo.BoardID.ToString();
				item.Text = objBoardInfo.BoardName;
				lbBoard.Items.Add(item);
			}
		}
		/// <summary>
		/// Runs the same loop as BindCollectedBoard but with the false flag and lbDelBoard as the
		/// target.
		/// </summary>
		private void BindDelBoard()
		{
			Board objBoard = new Board();
			BoardInfos boards = objBoard.GetCollectedBoard(false);
			BoardInfo[] board = boards.GetBoardInfos();
			ListItem item;
			foreach (BoardInfo objBoardInfo in board)
			{
				item = new ListItem();
				item.Value = objBoardInfo.BoardID.ToString();
				item.Text = objBoardInfo.BoardName;
				lbDelBoard.Items.Add(item);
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
