/*
 * Loads the article template. Setup reads AID, loads the article and the site settings, and fills
 * WebGlobals title, keywords, description and breadcrumb. BindAD and BindData then fill the labels
 * and wire the button that opens the original forum post. Setup sets CurrentArticle, site and
 * TopicID, and BindData reads them, so BindData must run after they are set.
 */
using System;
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
	public class SkinArticle : BaseSkin
	{
		private ForumPortal.Model.Article CurrentArticle;//当前文档
		private SiteInfo site;//网站信息
		private int TopicID;//文档ID
		private string TopicTitle;//文档标题
		private string TopicUrl;//文档原始URL
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblInfo;
		protected System.Web.UI.WebControls.Label lblContent;
		protected System.Web.UI.WebControls.Label lblAD;
		protected System.Web.UI.WebControls.Button btnGo;

		public SkinArticle()
		{
			this.skinFileName = "SkinArticle.ascx";
		}

		//覆盖实现加载板块并为控件加入数据源
		protected override void initSkin(System.Web.UI.Control skin)
		{
			lblAD = (Label)skin.FindControl("lblAD");
			lblTitle = (Label)skin.FindControl("lblTitle");
			lblInfo = (Label)skin.FindControl("lblInfo");
			lblContent = (Label)skin.FindControl("lblContent");
			btnGo = (Button)skin.FindControl("btnGo");//立刻访问原贴
			Setup();
		}

		private void Setup()
		{
			// 0 counts as a bad parameter, and all loading happens in the else branch.
			TopicID = Querys.GetQueryInt("AID");
			if( TopicID == 0){
				ShowMessage.AlertErr("参数错误");
			}
			else {
				SiteSetting sSetting = new SiteSetting();
				site = sSetting.GetSiteInfo();

				ForumPortal.BLL.Article article = new ForumPortal.BLL.Article();
				CurrentArticle = article.GetArticle(TopicID);

				//判断主贴是否属于认证板块或隐藏板块
				if(CurrentArticle.Flag != 1) {
					ShowMessage.AlertErr("隐藏板块或认证板块的帖子,您无权查看");
				}

				TopicTitle = CurrentArticle.Title;

				//页面标题
				WebGlobals.Title		= TopicTitle + " - " + site.SiteName;
				//关键字
				WebGlobals.KeyWords		= site.KeyWords;
				//描述
				WebGlobals.Description	= WebGlobals.Title + " ,"  +site.SiteAbs + "," + site.SiteName;

				Board board = new Board();
				// BoardID is converted to int for the lookup. The result supplies the category and
				// board ids and names used in the breadcrumb.
				CategoryAndBoard CaBInfo = board.GetCategoryAndBoard(Convert.ToInt32(CurrentArticle.BoardID));

				//导航
				WebGlobals.Nav  = "当前位置：<a href=Index.aspx>首页</a> → <a href=Category_" + CaBInfo.CategoryID + ".aspx>" + CaBInfo.CategoryName + "</a> → <a href=List_" + CaBInfo.BoardID + ".aspx>" + CaBInfo.BoardName + "</a>";
				WebGlobals.Nav  += " → " + HttpUtility.HtmlEncode(CurrentArticle.Title);

				BindAD();
				BindData();
			}
		}

		private void BindData()
		{
			lblTitle.Text = HttpUtility.HtmlEncode(CurrentArticle.Title);
			lblInfo.Text = "作者:" + HttpUtility.HtmlEncode(CurrentArticle.PostUser) + " 发表:" + CurrentArticle.PostDate;
			lblInfo.Text += " 回复:" + CurrentArticle.ReplyNum + " 点击:" + CurrentArticle.HitNum;

			// The content goes through UBB.UBBToHTML together with the board id instead of
			// HtmlEncode, so the label receives the converted markup.
			lblContent.Text = UBB.UBBToHTML(CurrentArticle.Content, Convert.ToInt32(CurrentArticle.BoardID));
			// Example: ForumPath "/bbs", BoardID 3 and TopicID 42 give
			// "/bbs/dispbbs.asp?boardid=3&id=42". The onclick handler returns Gobbs's result, so a
			// false value cancels the button's postback.
			TopicUrl = site.ForumPath+"/dispbbs.asp?boardid="+CurrentArticle.BoardID+"&id="+TopicID;
			btnGo.Attributes.Add("onclick", "return Gobbs('" + TopicUrl + "')");
		}

		private void BindAD()
		{
			SetAdv adv = new SetAdv();
			AdvInfo aInfo = adv.GetForeAdv();
			lblAD.Text = aInfo.DisplayA;
		}
	}
}
