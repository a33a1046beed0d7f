/*
 * Loads the site header template. initSkin finds the category and board repeaters and the ad
 * label, then stores the forum path from the site settings in WebGlobals.Gobbs on every request.
 * On first load it also binds the header ad and the board and category lists. Any exception is
 * logged through DebugHelper and swallowed, so a failure leaves the header partly bound instead of
 * stopping the page.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ForumPortal.BLL;
using ForumPortal.Model;
using ForumPortal.Config;
using ForumPortal.Utility;

namespace ForumPortal.Controls
{
	public class Header : BaseSkin
	{
		protected System.Web.UI.WebControls.Repeater rpCategoryList;
		protected System.Web.UI.WebControls.Repeater rpBoardList;
		protected System.Web.UI.WebControls.Label lblHeadAdv;

		public Header()
		{
			this.skinFileName = "Header.ascx";
		}

		//覆盖实现加载板块并为控件加入数据源
		protected override void initSkin(System.Web.UI.Control skin)
		{
			try {
				rpCategoryList = (Repeater)skin.FindControl("rpCategoryList");
				rpBoardList = (Repeater)skin.FindControl("rpBoardList");
				lblHeadAdv = (Label)skin.FindControl("lblHeadAdv");

				//论坛虚拟分类地址
				SiteSetting sSetting = new SiteSetting();
				SiteInfo site = sSetting.GetForeSiteInfo();
				// This runs on postbacks too, unlike the binding below.
				WebGlobals.Gobbs=site.ForumPath;

				if(!Page.IsPostBack) {
					BindAD();
					BindCategoryAndBoard();
				}
			}
			catch(System.Exception ex) {
				DebugHelper.AddException(ex.Message, "Header.initSkin()");
			}
		}

		private void BindAD()
		{
			SetAdv adv = new SetAdv();
			AdvInfo aInfo = adv.GetForeAdv();
			lblHeadAdv.Text = aInfo.IndexA;
		}

		private void BindCategoryAndBoard()
		{
			Board board = new Board();
			BoardInfos bInfos;

			//绑定板块
			bInfos = board.GetAllBoard(0);
			rpBoardList.DataSource = bInfos.GetBoardInfos();
			rpBoardList.DataBind();

			//绑定分类
			bInfos = board.GetCategoryList();
			rpCategoryList.DataSource = bInfos.GetBoardInfos();
			rpCategoryList.DataBind();
		}
	}
}
