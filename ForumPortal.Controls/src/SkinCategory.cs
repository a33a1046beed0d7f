/*
 * Loads the category template. On first load, InitData reads CID, fetches the category's boards
 * and the site settings, and sets the page title, keywords, description and breadcrumb. The same
 * board array then feeds both rpBoardList and rpBoard. rpBoard's ItemCreated handler fetches each
 * board's newest topics and binds them into that item's nested rpTopic repeater, which gives a
 * two-level list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ForumPortal.Model;
using ForumPortal.BLL;
using ForumPortal.Config;

namespace ForumPortal.Controls
{
	public class SkinCategory : BaseSkin
	{
		private string categoryName;
		private int categoryID;
		private BoardInfos boardInfos;
		private BoardInfo[] boardInfo;
		private SiteInfo SInfo;
		protected System.Web.UI.WebControls.Repeater rpBoardList;
		protected System.Web.UI.WebControls.Repeater rpBoard;
		protected System.Web.UI.WebControls.Label lblAD;

		public SkinCategory()
		{
			this.skinFileName = "SkinCategory.ascx";
		}

		protected override void initSkin(System.Web.UI.Control skin)
		{
			rpBoardList = (Repeater)skin.FindControl("rpBoardList");
			rpBoard = (Repeater)skin.FindControl("rpBoard");
			// The handler is attached before BindBoard calls DataBind, so every item created
			// during binding gets its nested topic list.
			rpBoard.ItemCreated += new RepeaterItemEventHandler(rpBoard_ItemCreated);
			lblAD = (Label)skin.FindControl("lblAD");

			if(!this.Page.IsPostBack) {
				InitData();
				BindAD();
				BindBoardList();
				BindBoard();
			}
		}

		private void InitData()
		{
			SiteSetting sSetting = new SiteSetting();
			SInfo = sSetting.GetSiteInfo();

			categoryID = Querys.GetQueryInt("CID");
			//判断参数
			if(categoryID == 0) {
				ShowMessage.AlertErr("参数错误");
			}
			Board board = new Board();

			// GetCategoryBoardList reports problems through CategoryID: -1 means no such category
			// and -2 means a hidden or authenticated category. categoryID is overwritten with the
			// returned value so the checks below can see these codes.
			boardInfos	= board.GetCategoryBoardList(categoryID);
			categoryName = boardInfos.CategoryName;
			categoryID = boardInfos.CategoryID;
			if(categoryID == -1) {
				ShowMessage.AlertErr("不存在此分类");
			}
			if(categoryID == -2) {
				ShowMessage.AlertErr("一级分类为认证板块或隐藏板块");
			}

			//页面标题
			WebGlobals.Title		= boardInfos.CategoryName + " - " + SInfo.SiteName;
			//关键字
			WebGlobals.KeyWords		= SInfo.KeyWords;
			//描述
			WebGlobals.Description	= WebGlobals.Title + " - " + SInfo.KeyWords;
			//导航
			WebGlobals.Nav			= "当前位置：<a href=Index.aspx>首页</a> → " + boardInfos.CategoryName;

			// This array is kept in a field because both repeaters bind to it.
			boardInfo = boardInfos.GetBoardInfos();
		}

		private void BindAD()
		{
			SetAdv adv = new SetAdv();
			AdvInfo aInfo = adv.GetForeAdv();
			lblAD.Text = aInfo.CategoryA;
		}

		private void BindBoardList()
		{
			rpBoardList.DataSource = boardInfo;
			rpBoardList.DataBind();
		}

		private void BindBoard()
		{
			rpBoard.DataSource = boardInfo;
			rpBoard.DataBind();
		}

		private void rpBoard_ItemCreated(object sender,RepeaterItemEventArgs e)
		{
			BoardInfo bInfo = (BoardInfo)e.Item.DataItem;
			Repeater rpTopic= (Repeater)e.Item.FindControl("rpTopic");
			Topic topic = new Topic();
			// Each created item runs its own query: GetNewTopic with the item's board id and true
			// supplies the topics for that board's rpTopic.
			TopicInfos tBoard = topic.GetNewTopic(bInfo.BoardID, true);
			rpTopic.DataSource = tBoard.GetTopics();
			rpTopic.DataBind();
		}
	}
}
