/*
 * Reads and updates forum boards in the Dv_Board table of a Jet database through OleDb, turning
 * rows into BoardInfo items collected in a BoardInfos list, or into one CategoryAndBoard. The
 * IsShow column drives the lists: 1 is written for a shown board, 0 for a hidden one, and -1 by
 * SetBoardCollect when its flag is false. The two setters write these values, and the readers
 * filter on them. Each list reader also drops boards whose Board_Setting field 1 or field 2 is
 * "1". Every method opens its own connection from GetConn and closes it in finally, and logs
 * exceptions through DebugHelper.AddException.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Caching;
using System.Data.OleDb;
using ForumPortal.IDAL;
using ForumPortal.Model;
using ForumPortal.Utility;

namespace ForumPortal.Ole
{
	/// <summary>
	/// Board 的摘要说明。
	/// </summary>
	public class Board : IBoard
	{
		/// <summary>
		/// Jet connection string built in the constructor from the AcPath app setting mapped to a
		/// physical path. Every method reaches it through GetConn.
		/// </summary>
		private string connString;
		/// <summary>
		/// Selects non-top-level boards (ParentID &lt;&gt; 0) with IsShow 0, ordered by parent and
		/// then board ID. Both GetShowBoard(false) and GetCollectedBoard(true) run it.
		/// </summary>
		private const string sqlHideBoard="SELECT BoardID,BoardType,IndexIMG,ReadMe,Board_Setting FROM Dv_Board WHERE ParentID <> 0 AND IsShow = 0 ORDER BY ParentID ASC ,BoardID ASC";
		/// <summary>
		/// Same columns and order, but for IsShow 1. Only GetShowBoard(true) uses it.
		/// </summary>
		private const string sqlShowBoard="SELECT BoardID,BoardType,IndexIMG,ReadMe,Board_Setting FROM Dv_Board WHERE ParentID <> 0 AND IsShow = 1 ORDER BY ParentID ASC ,BoardID ASC";
		public Board()
		{
			// Needs HttpContext.Current, so a Board can only be created while a web request is
			// being handled.
			connString="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["AcPath"]);
		}

		private OleDbConnection GetConn()
		{
			// Returns a new, unopened connection on each call. The calling method opens it and
			// closes it in its finally block.
			return new OleDbConnection(connString);
		}

		#region IBoard 成员

		/// <summary>
		/// 返回要显示/隐藏的论坛列表
		/// </summary>
		/// <param name="isShow">true:返回要显示的论坛列表,false:返回隐藏的论坛列表</param>
		/// <returns></returns>
		public BoardInfos GetShowBoard(bool isShow)
		{
			string strSql;
			string[] setting;
			OleDbConnection conn=GetConn();
			if(!isShow)
				strSql=sqlHideBoard;
			else
				strSql=sqlShowBoard;
			
			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			OleDbDataReader dataReader;
			BoardInfos theBoardInfos=new BoardInfos();
			try
			{
				conn.Open();
				dataReader=cmd.ExecuteReader();
				while(dataReader.Read())
				{
					// Board_Setting is a comma-separated list and needs at least three fields.
					// With fewer, indexing throws and the catch returns the boards added so far.
					setting=dataReader["Board_Setting"].ToString().Split(',');
				
					// A board is kept only when neither field 1 nor field 2 is "1". For example,
					// "0,0,0" passes, while "0,1,0" and "0,0,1" are skipped.
					if(setting[1]!="1" && setting[2]!="1")//被删除，不归精华区管辖
					{
						BoardInfo theBoardInfo=new BoardInfo();
						// A DBNull BoardID becomes an empty string here, so Convert throws and the
						// list ends at the rows already added.
						theBoardInfo.BoardID=Convert.ToInt32(dataReader["BoardID"].ToString());
						theBoardInfo.BoardName=dataReader["BoardType"].ToString();
						theBoardInfo.BoardLogo=dataReader["IndexIMG"].ToString();
						theBoardInfo.BoardReadme=dataReader["ReadMe"].ToString();
						theBoardInfos.AddBoard(theBoardInfo);
					}						
				}
				dataReader.Close();
				return theBoardInfos;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Board.GetShowBoard()");
				return theBoardInfos;
			}
			finally	
			{
				conn.Close();
			}
		}

		/// <summary>
		/// 得到精华区论坛
		/// </summary>
		/// <param name="isCollected">true:返回精华区论坛</param>
		/// <returns></returns>
		public BoardInfos GetCollectedBoard(bool isCollected)
		{
			string strSql;
			string[] setting;
			OleDbConnection conn=GetConn();
			// When isCollected is false, rows with IsShow -1 are selected. When it is true,
			// sqlHideBoard is reused, so the result matches GetShowBoard(false).
			if(!isCollected)
				strSql="SELECT BoardID,BoardType,IndexIMG,ReadMe,Board_Setting FROM Dv_Board WHERE ParentID <> 0 AND IsShow = -1 ORDER BY ParentID ASC ,BoardID ASC";
			else
				strSql=sqlHideBoard;;
			
			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			OleDbDataReader dataReader;
			BoardInfos theBoardInfos=new BoardInfos();
			try
			{
				conn.Open();
				dataReader=cmd.ExecuteReader();
				while(dataReader.Read())
				{
					setting=dataReader["Board_Setting"].ToString().Split(',');
				
					// Applies the same Board_Setting filter as GetShowBoard, with the same
					// requirement of at least three fields.
					if(setting[1]!="1" && setting[2]!="1")//被删除
					{
						BoardInfo theBoardInfo=new BoardInfo();
						theBoardInfo.BoardID=Convert.ToInt32(dataReader["BoardID"].ToString());
						theBoardInfo.BoardName=dataReader["BoardType"].ToString();
						theBoardInfo.BoardLogo=dataReader["IndexIMG"].ToString();
						theBoardInfo.BoardReadme=dataReader["ReadMe"].ToString();
						theBoardInfos.AddBoard(theBoardInfo);
					}						
				}
				dataReader.Close();
				return theBoardInfos;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Board.GetCollectedBoard()");
				return theBoardInfos;
			}
			finally	
			{
				conn.Close();
			}
		}
		/// <summary>
		/// 管理员操作，显示或隐藏论坛
		/// </summary>
		/// <param name="boardID">论坛的ID号</param>
		/// <param name="flag">=true:显示论坛[false]:隐藏论坛</param>
		/// <returns>=1:成功执行[其它]数据库操作出错</returns>
		public string SetBoardDisplay(int boardID,bool flag)
		{
			string strSql;
			OleDbConnection conn=GetConn();
			// A false flag writes IsShow 0 and a true flag writes 1. The integer boardID is placed
			// directly in the statement text.
			if(!flag)
				strSql="UPDATE Dv_Board SET IsShow = 0 WHERE boardID ="+boardID;
			else
				strSql="UPDATE Dv_Board SET IsShow = 1 WHERE boardID ="+boardID;

			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			try
			{
				conn.Open();
				// The affected-row count is ignored, so "1" is returned even when no board has
				// that ID.
				cmd.ExecuteNonQuery();
				return "1";
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Board.SetBoardDisplay()");
				// Any failure returns a fixed error message rather than the exception text.
				// Success is signalled only by the string "1".
				return "查询数据库出错";
			}
			finally	
			{
				conn.Close();
			}
		}
		/// <summary>
		/// 管理员操作，将论坛是否放入精华区
		/// </summary>
		/// <param name="boardID">论坛的ID号</param>
		/// <param name="flag">=true:放入精华区[false]:移出精华区</param>
		/// <returns>=1:成功执行[其它]数据库操作出错</returns>
		public string SetBoardCollect(int boardID,bool flag)
		{
			string strSql;
			OleDbConnection conn=GetConn();
			// A false flag writes IsShow -1. This removes the board from every IsShow>-1 query and
			// places it in GetCollectedBoard(false). A true flag writes 0, the hidden value, not
			// 1.
			if(!flag)
				strSql="UPDATE Dv_Board SET IsShow = -1 WHERE boardID ="+boardID;
			else
				strSql="UPDATE Dv_Board SET IsShow = 0 WHERE boardID ="+boardID;

			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			try
			{
				conn.Open();
				cmd.ExecuteNonQuery();
				// As in SetBoardDisplay, "1" is returned whether or not a row was updated.
				return "1";
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Board.SetBoardCollect()");
				return "查询数据库出错";
			}
			finally	
			{
				conn.Close();
			}
		}
		/// <summary>
		/// 返回所有论坛列表
		/// </summary>
		/// <param name="parentID">=0返回第一层，否则按当前分类返回
		/// 
		/// </param>
		/// <returns></returns>
		public BoardInfos GetAllBoard(int parentID)
		{
			string strSql;
			OleDbConnection conn=GetConn();
			// With parentID 0, every non-top-level board not at IsShow -1 is listed, both shown
			// and hidden, ordered by parent. Any other value lists only that parent's children,
			// ordered by BoardID. Only ID and name are filled in.
			if(parentID==0)
				strSql="SELECT BoardType,BoardID,Board_Setting FROM Dv_Board WHERE ParentID <> 0 AND IsShow>-1 ORDER BY ParentID ASC ,BoardID ASC";
			else
				strSql="SELECT BoardType,BoardID,Board_Setting FROM Dv_Board WHERE ParentID = "+parentID+" AND IsShow>-1 ORDER BY BoardID";
							
			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			OleDbDataReader dataReader;
			BoardInfos theBoardInfos=new BoardInfos();
			string[] setting;
			try
			{
				conn.Open();
				dataReader=cmd.ExecuteReader();
				while(dataReader.Read())
				{
					setting=dataReader["Board_Setting"].ToString().Split(',');
				
					if(setting[1]!="1" && setting[2]!="1")//被删除，不归精华区管辖
					{
						BoardInfo theBoardInfo=new BoardInfo();
						theBoardInfo.BoardID=Convert.ToInt32(dataReader["BoardID"].ToString());
						theBoardInfo.BoardName=dataReader["BoardType"].ToString();
						theBoardInfos.AddBoard(theBoardInfo);
					}						
				}
				dataReader.Close();
				return theBoardInfos;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Board.GetAllBoard()");
				return theBoardInfos;
			}
			finally	
			{
				conn.Close();
			}			
		}
		
		/// <summary>
		/// 得到讨论区类别的信息
		/// </summary>
		/// <param name="parentID">父版块的ID号,=0则返回顶级分类</param>
		/// <returns></returns>
		public BoardInfos GetCategoryBoardList(int parentID)
		{
			BoardInfos theBoardInfos=new BoardInfos();
			OleDbConnection conn=GetConn();
			string[] setting;
			// The first query checks the category row itself. A category at IsShow -1 is treated
			// the same as a missing one.
			string strSql="SELECT BoardType,Board_Setting FROM Dv_Board WHERE  IsShow>-1 AND BoardID="+parentID;
			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			OleDbDataReader dataReader;
			try
			{
				conn.Open();
				dataReader=cmd.ExecuteReader();
				// CategoryID reports the outcome: parentID when found, -2 when its Board_Setting
				// flags it, and -1 when no row matches. In the -1 and -2 cases no child boards are
				// read.
				if(dataReader.Read())
				{
					setting=dataReader["Board_Setting"].ToString().Split(',');
					if(setting[1]!="1" && setting[2]!="1")//没被删除
					{
						theBoardInfos.CategoryName=dataReader["BoardType"].ToString();
						theBoardInfos.CategoryID=parentID;
					}
					else
					{
						theBoardInfos.CategoryID=-2;//版本已被删除
						dataReader.Close();
						return theBoardInfos;
					}
				}
				else
				{
					theBoardInfos.CategoryID=-1;//版本不存在
					dataReader.Close();
					return theBoardInfos;
				}

				// The reader must be closed before the second command runs on the same open
				// connection.
				dataReader.Close();
				strSql="SELECT BoardType,BoardID,TopicNum ,Board_Setting FROM Dv_Board WHERE IsShow>-1 AND ParentID = "+parentID+" ORDER BY BoardID";
				cmd=new OleDbCommand(strSql,conn);
				dataReader=cmd.ExecuteReader();
				while(dataReader.Read())
				{
					setting=dataReader["Board_Setting"].ToString().Split(',');
				
					if(setting[1]!="1" && setting[2]!="1")//被删除
					{
						BoardInfo theBoardInfo=new BoardInfo();
						theBoardInfo.BoardID=Convert.ToInt32(dataReader["BoardID"].ToString());
						theBoardInfo.BoardName=dataReader["BoardType"].ToString();
						// PostNum is filled from the TopicNum column here, while GetSortBoard
						// fills it from the PostNum column.
						theBoardInfo.PostNum=dataReader["TopicNum"].ToString();
						theBoardInfos.AddBoard(theBoardInfo);
					}						
				}
				dataReader.Close();
				return theBoardInfos;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Board.GetCategoryBoardList()");
				return theBoardInfos;
			}
			finally	
			{
				conn.Close();
			}
		}
		/// <summary>
		/// 得到bbs的主要分类
		/// </summary>
		/// <returns></returns>
		public BoardInfos GetCategoryList()
		{
			string strSql;
			string[] setting;
			OleDbConnection conn=GetConn();
			// Selects top-level rows (ParentID 0) that are not at IsShow -1, then applies the
			// Board_Setting filter. If none pass, the list is empty.
			strSql="SELECT BoardType,BoardID,Board_Setting FROM Dv_Board WHERE IsShow>-1 AND ParentID = 0 ORDER BY BoardID";
			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			OleDbDataReader dataReader;
			BoardInfos theBoardInfos=new BoardInfos();
			try
			{
				conn.Open();
				dataReader=cmd.ExecuteReader();
				while(dataReader.Read())
				{
					setting=dataReader["Board_Setting"].ToString().Split(',');
				
					if(setting[1]!="1" && setting[2]!="1")//被删除，不归精华区管辖
					{
						BoardInfo theBoardInfo=new BoardInfo();
						theBoardInfo.BoardID=Convert.ToInt32(dataReader["BoardID"].ToString());
						theBoardInfo.BoardName=dataReader["BoardType"].ToString();
						theBoardInfos.AddBoard(theBoardInfo);
					}						
				}
				dataReader.Close();
				return theBoardInfos;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Board.GetCategoryList()");
				return theBoardInfos;
			}
			finally	
			{
				conn.Close();
			}
		}
		/// <summary>
		/// 返回热门论坛
		/// </summary>
		/// <param name="num">数量</param>
		/// <returns></returns>
		public BoardInfos GetSortBoard(int num)
		{
			string strSql;
			string[] setting;
			OleDbConnection conn=GetConn();
			// TOP num is applied in SQL before the Board_Setting filter, so fewer than num boards
			// can come back. With num 10 and two flagged rows among the top ten, eight are
			// returned. Ties on PostNum go to the lower BoardID.
			strSql="SELECT TOP "+num+" BoardType,BoardID,PostNum,Board_Setting FROM Dv_Board WHERE IsShow>-1 AND ParentID <> 0 ORDER BY PostNum DESC,BoardID ASC";
			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			OleDbDataReader dataReader;
			BoardInfos theBoardInfos=new BoardInfos();
			try
			{
				conn.Open();
				dataReader=cmd.ExecuteReader();
				while(dataReader.Read())
				{
					setting=dataReader["Board_Setting"].ToString().Split(',');
				
					if(setting[1]!="1" && setting[2]!="1")//被删除，不归精华区管辖
					{
						BoardInfo theBoardInfo=new BoardInfo();
						theBoardInfo.BoardID=Convert.ToInt32(dataReader["BoardID"].ToString());
						theBoardInfo.BoardName=dataReader["BoardType"].ToString();
						theBoardInfo.PostNum=dataReader["PostNum"].ToString();
						theBoardInfos.AddBoard(theBoardInfo);
					}						
				}
				dataReader.Close();
				return theBoardInfos;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Board.GetSortBoard()");
				return theBoardInfos;
			}
			finally	
			{
				conn.Close();
			}
		}
		/// <summary>
		/// 得到当前论坛及其父论坛的信息
		/// </summary>
		/// <param name="boardID"></param>
		/// <returns></returns>
		public CategoryAndBoard GetCategoryAndBoard(int boardID)
		{
			string strSql;
			string[] setting;
			CategoryAndBoard theCategoryAndBoard=new CategoryAndBoard();
			// BoardID starts as the requested ID. It is overwritten with -1 when no row matches or
			// the row is at IsShow -1, and with -2 when the row is flagged. CategoryID receives
			// the same codes for the parent.
			theCategoryAndBoard.BoardID=boardID;
			OleDbConnection conn=GetConn();
			strSql="SELECT BoardType,ReadMe,ParentID,Board_Setting FROM Dv_Board WHERE IsShow>-1 AND BoardID="+boardID;
			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			try
			{
				conn.Open();
				OleDbDataReader dataReader=cmd.ExecuteReader();
				if(dataReader.Read())
				{
					setting=dataReader["Board_Setting"].ToString().Split(',');
					if(setting[1]!="1" && setting[2]!="1")
					{
						theCategoryAndBoard.CategoryID=Convert.ToInt32(dataReader["ParentID"].ToString());
						theCategoryAndBoard.BoardName=dataReader["BoardType"].ToString();
						theCategoryAndBoard.BoardReadme=dataReader["ReadMe"].ToString();
						// The reader is closed so the same command can be reused with new text for
						// the parent lookup.
						dataReader.Close();
						// Looks up the board named by ParentID. For a top-level board, ParentID is
						// 0, so this runs with BoardID=0.
						cmd.CommandText="SELECT Top 1 BoardType,ReadMe,Board_Setting FROM Dv_Board WHERE IsShow>-1 AND BoardID="+theCategoryAndBoard.CategoryID;
						dataReader=cmd.ExecuteReader();
						if(dataReader.Read())
						{
							setting=dataReader["Board_Setting"].ToString().Split(',');
							if(setting[1]!="1" && setting[2]!="1")
							{
								theCategoryAndBoard.CategoryName=dataReader["BoardType"].ToString();
								theCategoryAndBoard.CategoryReadme=dataReader["ReadMe"].ToString();
							}
							else
								theCategoryAndBoard.CategoryID=-2;//父论坛已被删除														
						}
						else
							theCategoryAndBoard.CategoryID=-1;//父论坛不存在
					}
					else
						theCategoryAndBoard.BoardID=-2;//论坛已被删除
				}
				else
					theCategoryAndBoard.BoardID=-1;//论坛不存在

				// Closes whichever reader is current: the parent reader after a parent lookup,
				// otherwise the first reader.
				dataReader.Close();
				// The finally block closes the connection again, and a second Close on an
				// OleDbConnection has no effect.
				conn.Close();				
				return theCategoryAndBoard;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Board.GetCategoryAndBoard()");
				return theCategoryAndBoard;
			}
			finally	
			{
				conn.Close();
			}
			
		}
		#endregion
	}
}
