/*
 * Loads the board topic-list template. On first load, InitData reads BID and Page, checks the
 * board and sets the page metadata. The board's best, pinned and normal topic lists are then
 * bound, and a client-side pager script is written into lblPage. InitData sets BoardID and
 * PageIndex and BindTopicList sets Total, so the call order in initSkin must keep ShowPageList
 * last.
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
	public class SkinList : BaseSkin
	{
		private int BoardID;//板块ID
		private TopicInfos Topics;//普通贴
		private TopicInfos BestTopics;//精华贴
		private TopicInfos TopTopics;//置顶贴
		private CategoryAndBoard categoryAndBoard;//当前的版块信息

		private int PageIndex;//页码
		private int Total;//总数量
		protected System.Web.UI.WebControls.Repeater rpBest;
		protected System.Web.UI.WebControls.Repeater rpTopicList;
		protected System.Web.UI.WebControls.Repeater rpTopTopic;
		protected System.Web.UI.WebControls.Label lblAD;
		protected System.Web.UI.WebControls.Label lblPage;

		public SkinList()
		{
			this.skinFileName = "SkinList.ascx";
		}

		//覆盖实现加载板块并为控件加入数据源
		protected override void initSkin(System.Web.UI.Control skin)
		{
			rpBest = (Repeater)skin.FindControl("rpBest");
			rpTopicList = (Repeater)skin.FindControl("rpTopicList");
			rpTopTopic = (Repeater)skin.FindControl("rpTopTopic");
			lblAD = (Label)skin.FindControl("lblAD");
			lblPage = (Label)skin.FindControl("lblPage");

			if(!Page.IsPostBack) {

				InitData();
				BindAD();
				BindBestTopic(BoardID);
				BindTopTopic(BoardID);
				BindTopicList(BoardID);
				ShowPageList();
			}
		}

		private void ShowPageList()
		{
			//创建客户端分页
			NumSetting numSetting = new NumSetting();
			NumConfig numConfig = numSetting.GetForeNumConfig();
			string url	= "List.aspx?BID=" + BoardID + "&Page=";
			// Example: BID 5, page 2, page size 20 and 137 topics write
			// ShowListPage('List.aspx?BID=5&Page=',2,20,137) inside a script tag, which leaves the
			// page links to the client function.
			string listPage = "<script language='javascript'>ShowListPage('" + url + "'," + PageIndex + "," + numConfig.PageSize + "," + Total + ")</script>";
			lblPage.Text = listPage;
		}

		private void BindTopTopic(int boardID)
		{
			Topic topic = new Topic();
			TopTopics = topic.GetTopTopicList(boardID);
			// The pinned list may be null, and then rpTopTopic is left unbound.
			if(TopTopics != null) {
				rpTopTopic.DataSource = TopTopics.GetTopics();
				rpTopTopic.DataBind();
			}
		}

		private void BindTopicList(int boardID)
		{
			Topic topic = new Topic();
			// PageIndex selects which page of the board's normal topics is returned.
			Topics = topic.GetTopicList(boardID, PageIndex);
			// Total is the board's full topic count used for paging, not the number of rows on
			// this page.
			Total = Topics.Total;//总数据量用于后面的分页显示
			rpTopicList.DataSource = Topics.GetTopics();
			rpTopicList.DataBind();
		}

		private void InitData()
		{
			BoardID = Querys.GetQueryInt("BID");
			// A zero Page value becomes page 1, and other values are passed on unchanged.
			PageIndex = Querys.GetQueryInt("Page");
			//设置默认页码
			if(PageIndex == 0) {
				PageIndex = 1;
			}

			//判断参数
			if( BoardID == 0){
				ShowMessage.AlertErr("参数错误");
			}

			Board board = new Board();
			// GetCategoryAndBoard signals errors in its ids: -1 in either id means not found, and
			// -2 means a hidden or authenticated board. The not-found check is tested first.
			categoryAndBoard = board.GetCategoryAndBoard(BoardID);

			//判断板块是否存在
			if(categoryAndBoard.BoardID == -1 || categoryAndBoard.CategoryID == -1) {
				ShowMessage.AlertErr("查询的板块不存在");
			}

			//判断板块是否属于认证板块或隐藏板块
			else if(categoryAndBoard.BoardID == -2 || categoryAndBoard.CategoryID == -2) {
				ShowMessage.AlertErr("隐藏板块或认证板块,无权查看");
			}

			SiteSetting sSetting = new SiteSetting();
			SiteInfo SInfo = sSetting.GetSiteInfo();
			//页面标题
			WebGlobals.Title		= categoryAndBoard.BoardName  + " - " + categoryAndBoard.BoardReadme  + " - " + SInfo.SiteName;
			WebGlobals.KeyWords		= SInfo.KeyWords;
			WebGlobals.Description  = WebGlobals.Title + " - " + categoryAndBoard.BoardReadme;
			//导航
			WebGlobals.Nav = "当前位置：<a href=Index.aspx>首页</a> → <a href=Category_" + categoryAndBoard.CategoryID + ".aspx>" + categoryAndBoard.CategoryName + "</a> → ";
			WebGlobals.Nav += categoryAndBoard.BoardName;
		}

		private void BindAD()
		{
			SetAdv adv = new SetAdv();
			AdvInfo aInfo = adv.GetForeAdv();
			// ListA is the ad slot used on list pages, as IndexA, IndexB, CategoryA and DisplayA
			// are used by the other skins.
			lblAD.Text = aInfo.ListA;
		}

		private void BindBestTopic(int parentID)
		{
			Topic topic = new Topic();
			BestTopics = topic.GetBestTopic(parentID);
			rpBest.DataSource = BestTopics.GetTopics();
			rpBest.DataBind();
		}
	}
}
