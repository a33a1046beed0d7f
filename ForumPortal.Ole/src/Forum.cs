/*
 * Reads forum-wide statistics from the first row of the Dv_Setup table in a Jet OLE DB database.
 * The database file path is the AcPath app setting, resolved through the current web request. Each
 * call opens its own connection and returns a ForumInfo whose values are all strings.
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
	/// Forum 的摘要说明。
	/// </summary>
	public class Forum : IForum
	{
		private string connString;
		public Forum()
		{
			// The constructor relies on HttpContext.Current, so it only works during a web
			// request.
			connString="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["AcPath"]);
		}
		private OleDbConnection GetConn()
		{
			return new OleDbConnection(connString);
		}
		#region IForum 成员
		/// <summary>
		/// 得到论坛的信息
		/// </summary>
		/// <returns></returns>
		public ForumInfo GetForumInfo()
		{
			ForumInfo theForumInfo=new ForumInfo();
			OleDbConnection conn=GetConn();
			string strSql="SELECT TOP 1 Forum_TodayNum,Forum_YesterdayNum,Forum_TopicNum,Forum_PostNum,Forum_MaxPostNum,Forum_UserNum,Forum_LastUser FROM Dv_Setup";
			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			try
			{
				conn.Open();
				OleDbDataReader dataReader=cmd.ExecuteReader();
				// With TOP 1 this loop runs at most once. If there are no rows, ForumInfo keeps
				// its default values.
				while(dataReader.Read())
				{
					theForumInfo.TodayNum=dataReader["Forum_TodayNum"].ToString();
					theForumInfo.YesterdayNum=dataReader["Forum_YesterdayNum"].ToString();
					theForumInfo.TopicNum=dataReader["Forum_TopicNum"].ToString();
					theForumInfo.PostNum=dataReader["Forum_PostNum"].ToString();
					theForumInfo.MaxPostNum=dataReader["Forum_MaxPostNum"].ToString();
					theForumInfo.UserNum=dataReader["Forum_UserNum"].ToString();
					theForumInfo.LastUser=dataReader["Forum_LastUser"].ToString();
				}
				
				dataReader.Close();
				return theForumInfo;
			}
			catch(Exception ex)
			{
				// Failures are logged here, and the partly filled ForumInfo is returned instead of
				// throwing.
				DebugHelper.AddException(ex.Message,"Forum.GetForumInfo()");
				return theForumInfo;
			}
			finally	
			{
				// Runs after both the normal return and the catch path.
				conn.Close();
			}
		}

		#endregion
	}
}
