/*
 * Checks an administrator's name and password against the Access database's Dv_Admin table over
 * OleDb. It returns "1" for a match, "-1" for none and a message on a database error, which BLL
 * Admin.CheckAdmin maps to its status.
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
	/// Admin 的摘要说明。
	/// </summary>
	public class Admin : IAdmin
	{
		private string connString;
		public Admin()
		{
			connString="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["AcPath"]);
		}

		private OleDbConnection GetConn()
		{
			return new OleDbConnection(connString);
		}
		#region IAdmin 成员

		/// <summary>
		/// 判断管理员是否登录
		/// </summary>
		/// <param name="adminName">管理员名</param>
		/// <param name="pwd">密码</param>
		/// <returns>[1]成功登录[-1]账户或者密码错误[其它]数据库连接出错</returns>
		public string CheckAdminLogin(string adminName,string pwd)
		{
			// The hex MD5 is 32 characters; characters 8 through 23 are kept, so the compared
			// value is the 16-character middle of the hash.
			pwd=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pwd,"md5").Substring(8,16);
			OleDbConnection conn=GetConn();
			string sql="SELECT ID FROM Dv_Admin WHERE UserName = @UserName AND Password = @Password";
			OleDbCommand cmd=new OleDbCommand(sql,conn);

			// OleDb binds parameters by position, so these two Add calls must stay in the order
			// the placeholders appear in the query.
			cmd.Parameters.Add("UserName",OleDbType.VarChar,50).Value=adminName;
			cmd.Parameters.Add("@Password",OleDbType.VarChar,50).Value=pwd;
			try
			{
				conn.Open();
				if(cmd.ExecuteScalar()!=null) 
					return "1";
				else
					return "-1";
			} 
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Admin.CheckAdminLogin()");
				return "数据库查询出错";
			}
			finally	
			{
				conn.Close();
			}
		}
		#endregion
	}
}
