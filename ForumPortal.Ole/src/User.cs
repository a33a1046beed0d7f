/*
 * Reads a ranking of users by post count from the same Access database as Topic. It builds the
 * connection string the same way and opens a fresh connection for each call.
 */
using System;
using System.Configuration;
using ForumPortal.Utility;
using ForumPortal.Model;
using ForumPortal.IDAL;
using System.Data.OleDb;
using System.Web;

namespace ForumPortal.Ole
{
	/// <summary>
	/// Ole数据访问类:User
	/// </summary>
	public class User:IUser
	{
		private string connString;
		public User()
		{
			// Needs an active ASP.NET request, because MapPath goes through HttpContext.Current.
			connString	= "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["AcPath"]);
		}

		private OleDbConnection GetConn()
		{
			return new OleDbConnection(connString);
		}
		/// <summary>
		/// 获得发贴数量排序的用户信息
		/// </summary>
		public UserInfos GetSortUser(int num)
		{
			UserInfos users = new UserInfos();
			OleDbConnection conn = GetConn();
			// Only unlocked users are ranked, and ties in post count put the lower UserID first.
			string sqlstring = "SELECT TOP " + num + " UserID,UserName,UserPost FROM [Dv_User] WHERE LockUser=0 ORDER BY UserPost DESC,UserID ASC";
			OleDbCommand cmd = new OleDbCommand(sqlstring, conn);
			try
			{
				conn.Open();
				OleDbDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					UserInfo user = new UserInfo();
					user.UserID = Convert.ToInt32(reader["UserID"].ToString());
					user.UserName = reader["UserName"].ToString();
					user.PostNum = Convert.ToInt32(reader["UserPost"].ToString());
					users.AddUser(user);
				}
			}
			catch (Exception e)
			{
				// Failures are logged. Because the return comes after finally, the users read
				// before the error are still returned.
				DebugHelper.AddException(e.Message, "User.GetSortUser()");
			}
			finally
			{
				conn.Close();
			}
			return users;
		}
	}
}
