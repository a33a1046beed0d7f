/*
 * Builds the home page. initSkin finds the template's repeaters and labels and hooks item handlers
 * for the picture and show-board repeaters. On first load it reads the site settings, sets the
 * page metadata and calls the Bind methods in turn. Each Bind method fetches one list from a
 * business object and binds it to its repeater or label. SiteInfo must be loaded before
 * BindNewPicture and BindShowBoard, because their ItemCreated handlers build image URLs from its
 * ForumPath. The show-board handler looks up each board's topics in a hashtable keyed by board id
 * and binds them into a nested repeater.
 */
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ForumPortal.BLL;
using ForumPortal.Model;
using ForumPortal.Config;

namespace ForumPortal.Controls
{
	public class SkinIndex : BaseSkin
	{
		protected System.Web.UI.WebControls.Repeater rpHot;
		protected System.Web.UI.WebControls.Repeater rpAllNew;
		protected System.Web.UI.WebControls.Repeater rpAnnounce;
		protected System.Web.UI.WebControls.Repeater rpNewPic;
		protected System.Web.UI.WebControls.Repeater rpShowBoard;
		protected System.Web.UI.WebControls.Repeater rpBest;
		protected System.Web.UI.WebControls.Repeater rpSortBoard;
		protected System.Web.UI.WebControls.Label lblForumInfo;
		protected System.Web.UI.WebControls.Label lblAD;
		protected System.Web.UI.WebControls.Repeater rpWordLink;
		protected System.Web.UI.WebControls.Repeater rpLogoLink;
		protected System.Web.UI.WebControls.Repeater rpSortUser;

		private SiteInfo SiteInfo;
		//所有新贴
		private TopicInfos AllNewTopic;
		//热贴
		private TopicInfos HotTopic;
		//公告
		private AnnounceInfos Announces;
		//最新图片
		private PictureInfos NewPicture;
		//精华贴
		private TopicInfos BestTopic;
		//版块列表
		private BoardInfos SortBoard;

		//板块主题列表
		private BoardInfos ShowBoard;
		private LinkInfos wordLinks;
		private LinkInfos logoLinks;
		private UserInfos SortUser;
		private System.Collections.Hashtable ht;

		public SkinIndex()
		{
			this.skinFileName = "SkinIndex.ascx";
		}

		//覆盖实现加载板块并为控件加入数据源
		protected override void initSkin(System.Web.UI.Control skin)
		{
			rpHot = (Repeater)skin.FindControl("rpHot");
			rpAllNew = (Repeater)skin.FindControl("rpAllNew");
			rpAnnounce = (Repeater)skin.FindControl("rpAnnounce");
			rpNewPic = (Repeater)skin.FindControl("rpNewPic");
			// rpNewPic_ItemCreated runs during the DataBind in BindNewPicture and fills each
			// lblNewPic label from that item's PictureInfo.
			rpNewPic.ItemCreated += new RepeaterItemEventHandler(rpNewPic_ItemCreated);

			rpShowBoard = (Repeater)skin.FindControl("rpShowBoard");
			rpShowBoard.ItemCreated += new RepeaterItemEventHandler(rpShowBoard_ItemCreated);

			rpBest = (Repeater)skin.FindControl("rpBest");
			rpSortBoard = (Repeater)skin.FindControl("rpSortBoard");
			lblForumInfo = (Label)skin.FindControl("lblForumInfo");
			lblAD = (Label)skin.FindControl("lblAD");
			rpWordLink = (Repeater)skin.FindControl("rpWordLink");
			rpLogoLink = (Repeater)skin.FindControl("rpLogoLink");
			rpSortUser = (Repeater)skin.FindControl("rpSortUser");

			// On postback nothing is fetched or bound here, and SiteInfo stays null.
			if(!Page.IsPostBack) {
				SiteSetting sSetting = new SiteSetting();
				this.SiteInfo = sSetting.GetSiteInfo();

				WebGlobals.Title = SiteInfo.SiteName + " - " + SiteInfo.SiteAbs + " - powered by portalvendor.example";
				WebGlobals.KeyWords = SiteInfo.KeyWords;
				WebGlobals.Description = SiteInfo.SiteName + " - " + SiteInfo.KeyWords;
				WebGlobals.Nav = "当前位置：首页";

				BindAD();
				BindAllNewTopic();
				BindHotTopic();
				BindAnnounce();
				BindForumInfo();
				BindNewPicture();
				BindBestTopic();
				BindSortBoard();
				BindSortUser();
				BindShowBoard();
				BindLink();	
			}
		}

		private void rpShowBoard_ItemCreated(object sender,RepeaterItemEventArgs e)
		{
			Topic topic = new Topic();
			// GetIndexTopics returns a hashtable from board id to that board's TopicInfos, which
			// is read below for each data row.
			ht = topic.GetIndexTopics();

			// Only data rows carry a BoardInfo in DataItem, so header, footer and separator items
			// are skipped.
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) {
				BoardInfo bInfo = (BoardInfo)e.Item.DataItem;
				Label lbl = (Label)e.Item.FindControl("lblBoardLogo");

				// Example: ForumPath "/bbs" and BoardLogo "logo/a.gif" give <img
				// src=/bbs/logo/a.gif />. A null or empty logo falls back to the default skin
				// image.
				if((bInfo.BoardLogo != null) && (bInfo.BoardLogo != string.Empty)) {
					lbl.Text = "<img src=" + SiteInfo.ForumPath + "/" + bInfo.BoardLogo + " />";
				} else {
					lbl.Text = "<img src='skins/default/images/boardlogo.gif' />";//显示默认ICO
				}
				
				//绑定主题				
				int boardID = bInfo.BoardID;
				// Hashtable keys compare by boxed value, so this lookup matches only if
				// GetIndexTopics stored the board ids as int.
				TopicInfos bTopic = (TopicInfos)ht[boardID];
				TopicInfo[] tInfos = bTopic.GetTopics();
				Repeater rp = (Repeater)e.Item.FindControl("rpList");
				rp.DataSource = tInfos;
				rp.DataBind();
			}
		}

		private void BindAD()
		{
			SetAdv adv = new SetAdv();
			AdvInfo aInfo = adv.GetForeAdv();
			lblAD.Text = aInfo.IndexB;
		}

		private void BindHotTopic()
		{
			Topic topic = new Topic();
			HotTopic = topic.GetHotTopic(0);
			rpHot.DataSource = HotTopic.GetTopics();
			rpHot.DataBind();
		}

		private void BindAllNewTopic()
		{
			Topic topic = new Topic();
			AllNewTopic = topic.GetNewTopic(0);
			rpAllNew.DataSource = AllNewTopic.GetTopics();
			rpAllNew.DataBind();
		}

		private void BindAnnounce()
		{
			Announce announce = new Announce();
			Announces = announce.GetAnnounce();
			rpAnnounce.DataSource = Announces.GetAnnounces();
			rpAnnounce.DataBind();
		}

		private void BindForumInfo()
		{
			Forum forum = new Forum();
			ForumInfo fInfo = forum.GetForumInfo();

			// The counts are appended one per line as they are, and LastUser, a user name, is
			// HTML-encoded.
			lblForumInfo.Text = "· 今日发贴：" + fInfo.TodayNum;
			lblForumInfo.Text += "<br>· 昨日发贴：" + fInfo.YesterdayNum;
			lblForumInfo.Text += "<br>· 主题总数：" + fInfo.TopicNum;
			lblForumInfo.Text += "<br>· 帖子总数：" + fInfo.PostNum;
			lblForumInfo.Text += "<br>· 最高日贴：" + fInfo.MaxPostNum;
			lblForumInfo.Text += "<br>· 会员总数：" + fInfo.UserNum;
			lblForumInfo.Text += "<br>· 新进来宾：" + HttpUtility.HtmlEncode(fInfo.LastUser);
		}

		private void BindNewPicture()
		{
			Picture picture = new Picture();
			NewPicture = picture.GetNewPic(0);
			rpNewPic.ItemCreated += new RepeaterItemEventHandler(rpNewPic_ItemCreated);
			rpNewPic.DataSource = NewPicture.GetPictures();
			rpNewPic.DataBind();
		}

		private void BindShowBoard()
		{
			Board board = new Board();
			// Binding these boards raises rpShowBoard_ItemCreated for each row, and that handler
			// fills each row's logo and nested topic list.
			ShowBoard = board.GetShowBoard(true);
			rpShowBoard.ItemCreated += new RepeaterItemEventHandler(rpShowBoard_ItemCreated);
			rpShowBoard.DataSource = ShowBoard.GetBoardInfos();
			rpShowBoard.DataBind();
		}

		private void BindBestTopic()
		{
			Topic topic = new Topic();
			// SkinList calls the same GetBestTopic with a board id, while here it gets 0.
			BestTopic = topic.GetBestTopic(0);
			rpBest.DataSource = BestTopic.GetTopics();
			rpBest.DataBind();
		}

		private void rpNewPic_ItemCreated(object sender,RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) {
				PictureInfo pInfo = (PictureInfo)e.Item.DataItem;
				Label lbl = (Label)e.Item.FindControl("lblNewPic");
				// Example: PicTopicID 7, ForumPath "/bbs" and PicFileName "a.jpg" give a 100 by
				// 100 thumbnail of /bbs/uploadfile/a.jpg. It links to Article_7.aspx in a new
				// window, and the HTML-encoded title appears beneath it.
				lbl.Text = "<div><a href='Article_" + pInfo.PicTopicID + ".aspx' target='_blank'><img src=" + this.SiteInfo.ForumPath + "/uploadfile/" + pInfo.PicFileName + " width='100' height='100' border='0'></a></div>";
				lbl.Text = lbl.Text + "<div>" + HttpUtility.HtmlEncode(pInfo.PicTitle) + "</div>";	
			}
		}

		private void BindSortBoard()
		{
			Board board = new Board();
			SortBoard = board.GetSortBoard();
			rpSortBoard.DataSource = SortBoard.GetBoardInfos();
			rpSortBoard.DataBind();
		}

		private void BindSortUser()
		{
			User user = new User();
			SortUser = user.GetForeSortUser();
			rpSortUser.DataSource = SortUser.GetUsers();
			rpSortUser.DataBind();
		}

		private void BindLink()
		{
			Link link = new Link();
			wordLinks = link.GetWordLinks();
			logoLinks = link.GetLogoLinks();

			// Either link list may come back null, and then its repeater is left unbound.
			if(this.wordLinks != null) {
				this.rpWordLink.DataSource = wordLinks.GetLinks();
				this.rpWordLink.DataBind();
			}
			if(this.logoLinks != null) {
				rpLogoLink.DataSource = logoLinks.GetLinks();
				rpLogoLink.DataBind();
			}
		}
	}
}
