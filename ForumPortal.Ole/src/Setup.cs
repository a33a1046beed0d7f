/*
 * Checks that the Jet database named by the AcPath setting can be opened, and adds the IsShow
 * column to Dv_Board that the board queries filter on.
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
	/// Setup 的摘要说明。
	/// </summary>
	public class Setup : ISetup
	{
		private string connString;
		public Setup()
		{
			connString="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["AcPath"]);
		}

		private OleDbConnection GetConn()
		{
			return new OleDbConnection(connString);
		}

		#region ISetup 成员

		/// <summary>
		/// 数据库是否连接正常
		/// </summary>
		/// <returns></returns>
		public bool ConnIsFine()
		{
			bool flag=true;
			// Starts as an empty connection so the finally block has an object to close even if
			// GetConn throws.
			OleDbConnection conn=new OleDbConnection();
			try
			{
				conn=GetConn();
				conn.Open();
				flag=true;
			}
			catch
			{
				flag=false;
			}
			finally
			{
				conn.Close();
			}
			return flag;
		}

		/// <summary>
		/// 更新数据库
		/// </summary>
		/// <returns></returns>
		public string UpdateDataBase()
		{
			string status;
			OleDbConnection conn=GetConn();
			string strSql="ALTER Table Dv_Board ADD IsShow Integer Default 0 Not Null";
			OleDbCommand cmd=new OleDbCommand(strSql,conn);

			try
			{
				conn.Open();
				// If the column already exists, the ALTER throws, the UPDATE is skipped, and the
				// exception text is returned instead of "1".
				cmd.ExecuteNonQuery();
				// Sets every existing board to 0, the value that SetBoardDisplay(false) writes.
				cmd.CommandText="UPDATE Dv_Board Set IsShow=0";
				cmd.ExecuteNonQuery();
				status="1";
			}
			catch(Exception ex)
			{
				status=ex.Message;
			}
			finally
			{
				conn.Close();
			}
			return status;
		}
		#endregion
	}
}
