/*
 * Loads one topic for display from the Access database over OleDb in three steps on one command.
 * It increments the topic's Hits, reads the topic with its board's settings, then fetches the
 * first post's body from the post table the topic names. Flag -1 marks a topic that is missing,
 * whose board is hidden, or whose board settings rule it out; any error is logged and the partly
 * filled article is returned.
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
	/// Article 的摘要说明。
	/// </summary>
	public class Article : IArticle
	{
		private string connString;
		public Article()
		{
			connString="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["AcPath"]);
		}

		private OleDbConnection GetConn()
		{
			return new OleDbConnection(connString);
		}
		#region IArticle 成员

		public ForumPortal.Model.Article GetArticle(int topicID)
		{
			ForumPortal.Model.Article theArticle=new ForumPortal.Model.Article();
			string postTable=string.Empty;//主题所在的表
			string[] setting;
			string strSql=string.Empty;
			OleDbConnection conn=GetConn();
			strSql="UPDATE Dv_Topic SET Hits=Hits+1 WHERE TopicID="+topicID;
			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			try
			{
				conn.Open();
				int rows=cmd.ExecuteNonQuery();
				// No updated row means there is no such TopicID, so the method stops before
				// reading anything.
				if(rows<1)//主题不存在
				{
					theArticle.Flag=-1;
					return theArticle;
				}

				// The join with Dv_Board drops topics whose board has IsShow of -1 or lower, which
				// also ends with Flag -1; the hit count has already risen by then.
				cmd.CommandText="SELECT a.Title,a.PostUserName,a.Hits,a.DateAndTime,a.Child,a.BoardID,a.PostTable,b.Board_Setting FROM Dv_Topic a,Dv_Board b WHERE a.TopicID = "+topicID+" AND a.BoardID = b.BoardID AND b.IsShow>-1";
				OleDbDataReader dataReader=cmd.ExecuteReader();

				if(dataReader.Read())
				{
					// Board_Setting is a comma list, and a value of "1" at index 1 or 2 flags the
					// article. Fewer than three items throws, and the catch returns the article as
					// filled so far.
					setting=dataReader["Board_Setting"].ToString().Split(',');
					if(setting[1]=="1" || setting[2]=="1")//被删除
						theArticle.Flag=-1;
					else
					{
						theArticle.Title=dataReader["Title"].ToString();
						theArticle.PostUser=dataReader["PostUserName"].ToString();
						theArticle.HitNum=dataReader["Hits"].ToString();
						theArticle.PostDate=dataReader["DateAndTime"].ToString();
						theArticle.ReplyNum=dataReader["Child"].ToString();
						theArticle.BoardID=dataReader["BoardID"].ToString();
						postTable=dataReader["PostTable"].ToString();

						dataReader.Close();
						strSql=GetSqlString(postTable);
						// With TOP 1 and ascending AnnounceID, this selects the lowest-numbered
						// post under the topic, which the loop copies into Content.
						cmd.CommandText=strSql+" WHERE RootID="+topicID+" Order by AnnounceID ASC";
						dataReader=cmd.ExecuteReader();
						while(dataReader.Read())
						{
							theArticle.Content=dataReader["Body"].ToString();
						}
					}
				}
				else
					theArticle.Flag=-1;
				dataReader.Close();
				return theArticle;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Article.GetArticle()");
				return theArticle;
			}
			finally	
			{
				conn.Close();
			}
		}
		/// <summary>
		/// 返回查询主要信息的SqlString
		/// </summary>
		/// <param name="tableName"></param>
		/// <returns></returns>
		private static string GetSqlString(string tableName)
		{
			string theString=string.Empty;
			// Matches case-insensitively; null or any unlisted name falls back to Dv_bbs1, so
			// "DV_BBS3" maps to Dv_bbs3 and "Dv_bbs9" maps to Dv_bbs1.
			switch(tableName==null?null:tableName.ToLower())
			{
				case "dv_bbs1":
					theString="SELECT Top 1 body FROM Dv_bbs1";
					break;
				case "dv_bbs2":
					theString="SELECT Top 1 body FROM Dv_bbs2";
					break;
				case "dv_bbs3":
					theString="SELECT Top 1 body FROM Dv_bbs3";
					break;
				case "dv_bbs4":
					theString="SELECT Top 1 body FROM Dv_bbs4";
					break;
				case "dv_bbs5":
					theString="SELECT Top 1 body FROM Dv_bbs5";
					break;
				case "dv_bbs6":
					theString="SELECT Top 1 body FROM Dv_bbs6";
					break;
				case "dv_bbs7":
					theString="SELECT Top 1 body FROM Dv_bbs7";
					break;
				case "dv_bbs8":
					theString="SELECT Top 1 body FROM Dv_bbs8";
					break;
				default:
					theString="SELECT Top 1 body FROM Dv_bbs1";
					break;
			}
			return theString;
		}
		#endregion
	}
}
