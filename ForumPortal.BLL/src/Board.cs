/*
 * Reads board lists for the front pages, caching the common ones in the ASP.NET cache, and offers
 * Ajax admin calls that change board flags and drop the cache entries those flags affect.
 * "ShowBoard", "Board" and "Category" are stored with no expiry, so they stay until evicted or
 * removed, while "SortBoard" expires after the configured minutes. The Ajax calls need
 * Session["Admin"], which Admin.CheckAdmin sets after a good login.
 */
using System;
using ForumPortal.IDAL;
using ForumPortal.DALFactory;
using System.Web;
using ForumPortal.Config;
using ForumPortal.Model;
using ForumPortal.Utility;
using Ajax;

namespace ForumPortal.BLL
{
	/// <summary>
	/// Summary description for Board.
	/// </summary>
	public class Board
	{
		public Board()
		{
		}

		public ForumPortal.Model.BoardInfos GetShowBoard(bool isShow)
		{
			ForumPortal.Model.BoardInfos bs;
			// Only the shown-board list (isShow true) is cached; the hidden list is read fresh
			// each time.
			if (isShow)
			{
				bs=(BoardInfos)HttpContext.Current.Cache["ShowBoard"];
				if (bs==null)
				{
					IBoard board=ForumPortal.DALFactory.Board.Create();
					bs=board.GetShowBoard(isShow);
					HttpContext.Current.Cache["ShowBoard"]=bs;
				}
			}
			else
			{
				IBoard board=ForumPortal.DALFactory.Board.Create();
				bs=board.GetShowBoard(isShow);
			}
			return bs;
		}

		public ForumPortal.Model.BoardInfos GetAllBoard(int parentID)
		{
			ForumPortal.Model.BoardInfos bs;
			// Only the top-level list (parentID 0) is cached under "Board"; SetBoardCollected and
			// SetBoardDel remove that key so the next call reloads it.
			if (parentID==0)
			{
				bs=(BoardInfos)HttpContext.Current.Cache["Board"];
				if (bs==null)
				{
					IBoard board=ForumPortal.DALFactory.Board.Create();
					bs=board.GetAllBoard(parentID);
					HttpContext.Current.Cache["Board"]=bs;

				}

			}
			else
			{
				IBoard board=ForumPortal.DALFactory.Board.Create();
				bs=board.GetAllBoard(parentID);
			}
			return bs;
		}

		public ForumPortal.Model.BoardInfos GetCategoryList()
		{
			ForumPortal.Model.BoardInfos bs=(BoardInfos)HttpContext.Current.Cache["Category"];
			if (bs==null)
			{
				IBoard board=ForumPortal.DALFactory.Board.Create();
				bs=board.GetCategoryList();
				HttpContext.Current.Cache["Category"]=bs;
			}
			return bs;
		}

		public ForumPortal.Model.BoardInfos GetSortBoard()
		{
			NumSetting numConfig=new NumSetting();
			NumConfig num=numConfig.GetForeNumConfig();
			// SortBoardNum caps the rows, and the entry expires at a fixed time set by the
			// SortBoard cache minutes.
			ForumPortal.Model.BoardInfos bs=(BoardInfos)HttpContext.Current.Cache["SortBoard"];
			if (bs==null)
			{
				IBoard board=ForumPortal.DALFactory.Board.Create();
				bs=board.GetSortBoard(num.SortBoardNum);
				WebCache webcache=new WebCache();
				CacheTimes freshtimes=webcache.GetForeCacheTimes();
				HttpContext.Current.Cache.Insert("SortBoard", bs, null, DateTime.Now.AddMinutes(freshtimes.SortBoard), TimeSpan.Zero);
			}
			return bs;
		}

		public ForumPortal.Model.BoardInfos GetCategoryBoardList(int parentID)
		{
			IBoard board=ForumPortal.DALFactory.Board.Create();
			return board.GetCategoryBoardList(parentID);
		}

		public ForumPortal.Model.CategoryAndBoard GetCategoryAndBoard(int boardID)
		{
			IBoard board=ForumPortal.DALFactory.Board.Create();
			return board.GetCategoryAndBoard(boardID);
		}

		[Ajax.AjaxMethod]
		public string SetShowBoard(string strBoardID)
		{
			if (HttpContext.Current.Session["Admin"]==null)
				return Globals.NOTLOGIN;
			IBoard board=ForumPortal.DALFactory.Board.Create();
			// Convert.ToInt32 throws FormatException for non-numeric text and gives 0 for null.
			int boardID=Convert.ToInt32(strBoardID);
			string status=board.SetBoardDisplay(boardID, true);
			// Both "ShowBoard" and "IndexTopics" are dropped after the update, because
			// Topic.GetIndexTopics builds its table from the shown boards; otherwise the front
			// page would keep the old set until its entry expired.
			HttpContext.Current.Cache.Remove("ShowBoard");
			HttpContext.Current.Cache.Remove("IndexTopics");
			return status;
		}

		[Ajax.AjaxMethod]
		public string DelShowBoard(string strBoardID)
		{
			if (HttpContext.Current.Session["Admin"]==null)
				return Globals.NOTLOGIN;
			IBoard board=ForumPortal.DALFactory.Board.Create();
			int boardID=Convert.ToInt32(strBoardID);
			// Same as SetShowBoard, but with the display flag cleared.
			string status=board.SetBoardDisplay(boardID, false);
			HttpContext.Current.Cache.Remove("ShowBoard");
			HttpContext.Current.Cache.Remove("IndexTopics");
			return status;
		}

		public ForumPortal.Model.BoardInfos GetCollectedBoard(bool isCollected)
		{
			IBoard board=ForumPortal.DALFactory.Board.Create();
			return board.GetCollectedBoard(isCollected);
		}

		[Ajax.AjaxMethod]
		public string SetBoardCollected(string strBoardID)
		{
			if (HttpContext.Current.Session["Admin"]==null)
				return Globals.NOTLOGIN;
			IBoard board=ForumPortal.DALFactory.Board.Create();
			int boardID=Convert.ToInt32(strBoardID);
			string status=board.SetBoardCollect(boardID, true);
			//刷新缓存
			HttpContext.Current.Cache.Remove("Board");
			return status;
		}
		[Ajax.AjaxMethod]
		public string SetBoardDel(string strBoardID)
		{
			if (HttpContext.Current.Session["Admin"]==null)
				return Globals.NOTLOGIN;
			IBoard board=ForumPortal.DALFactory.Board.Create();
			int boardID=Convert.ToInt32(strBoardID);
			// Mirrors SetBoardCollected with the collect flag false; only the "Board" entry is
			// dropped, since GetAllBoard(0) is the cached reader.
			string status=board.SetBoardCollect(boardID, false);
			//刷新缓存
			HttpContext.Current.Cache.Remove("Board");
			return status;
		}
	
	}
}
