/*
 * Reads announcements from the Access table Dv_BbsNews over OleDb: GetAnnounce builds the
 * newest-first list for the front page, and GetContent loads one entry. Both open a new connection
 * per call and close it in finally. On any error they log it and return whatever was filled in so
 * far rather than throwing.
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
	/// Announce 的摘要说明。
	/// </summary>
	public class Announce :IAnnounce
	{
		private string connString;
		public Announce()
		{
			connString="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["AcPath"]);
		}

		private OleDbConnection GetConn()
		{
			return new OleDbConnection(connString);
		}

		#region IAnnounce 成员
		/// <summary>
		/// 得到指定数量的公告
		/// </summary>
		/// <param name="num">指定的数量</param>
		/// <returns></returns>
		public AnnounceInfos GetAnnounce(int num)
		{
			AnnounceInfos theAnnounceInfos=new AnnounceInfos();
			OleDbConnection conn=GetConn();
			// TOP num with ORDER BY AddTime DESC returns the num latest announcements, which are
			// added to the list in that order.
			string sql="SELECT TOP "+num+" Id,Title,AddTime FROM Dv_BbsNews ORDER BY AddTime DESC";
			OleDbCommand cmd=new OleDbCommand(sql,conn);
			try
			{
				conn.Open();
				OleDbDataReader dataReader=cmd.ExecuteReader();
				while(dataReader.Read())
				{
					AnnounceInfo theAnnounceInfo=new AnnounceInfo();
					theAnnounceInfo.Title=dataReader["Title"].ToString();
					// Titles longer than 12 characters are cut to their first 12 plus "..", so a
					// 15-character title shows 14 characters.
					if(theAnnounceInfo.Title.Length>12) theAnnounceInfo.Title=theAnnounceInfo.Title.Substring(0,12)+"..";
					theAnnounceInfo.AnnounceID=Convert.ToInt32(dataReader["Id"].ToString());
					theAnnounceInfo.AddDate=dataReader["AddTime"].ToString();
					// Keeps only the text before the first space, dropping the time part of the
					// stored date-time string.
					theAnnounceInfo.AddDate=theAnnounceInfo.AddDate.Split(' ')[0];
					theAnnounceInfos.AddAnnounce(theAnnounceInfo);
				}
				dataReader.Close();
				return theAnnounceInfos;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Announce.GetAnnounce()");
				return theAnnounceInfos;
			}
			finally	
			{
				conn.Close();
			}
		}
		/// <summary>
		/// 得到某条公告的内容
		/// </summary>
		/// <param name="announceID">公告的ID</param>
		/// <returns></returns>
		public AnnounceContent GetContent(int announceID)
		{
			AnnounceContent theAnnounceContent=new AnnounceContent();
			OleDbConnection conn=GetConn();
			string sql="SELECT Title,Content,UserName,AddTime FROM Dv_BbsNews WHERE ID="+announceID;
			OleDbCommand cmd=new OleDbCommand(sql,conn);
			try
			{
				conn.Open();
				OleDbDataReader dataReader=cmd.ExecuteReader();
				// With no matching ID the loop never runs and an AnnounceContent with unset fields
				// is returned; if several rows matched, the last one would win.
				while(dataReader.Read())
				{
					theAnnounceContent.Title=dataReader["Title"].ToString();
					theAnnounceContent.Content=dataReader["Content"].ToString();
					theAnnounceContent.UserName=dataReader["UserName"].ToString();
					theAnnounceContent.AddDate=dataReader["AddTime"].ToString();
				}
				dataReader.Close();
				return theAnnounceContent;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"Announce.GetContent()");
				return theAnnounceContent;
			}
			finally	
			{
				conn.Close();
			}
		}
		#endregion
	}
}
