/*
 * Reads the newest uploaded pictures from the Dv_UpFile table of the Jet database named by AcPath
 * and returns them as PictureInfo items in a PictureInfos list. Each call uses a fresh connection,
 * which is closed in finally.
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
	/// Picture 的摘要说明。
	/// </summary>
	public class Picture :IPicture
	{
		private string connString;
		public Picture()
		{
			connString="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["AcPath"]);
		}

		private OleDbConnection GetConn()
		{
			return new OleDbConnection(connString);
		}


		#region IPicture 成员

		public PictureInfos GetNewPic(int parentID, int num)
		{
			PictureInfos thePictureInfos=new PictureInfos();
			OleDbConnection conn=GetConn();
			string strSql=string.Empty;
			// A query is built only when parentID is 0. It returns the num newest rows with F_Type
			// 1, ordered by descending F_ID.
			if(parentID==0)
				strSql="SELECT TOP "+num+" F_AnnounceID,F_FileName,F_Readme FROM Dv_UpFile WHERE F_Type=1 ORDER BY F_ID DESC";
			OleDbCommand cmd=new OleDbCommand(strSql,conn);
			try
			{
				conn.Open();
				OleDbDataReader dataReader=cmd.ExecuteReader();
				while(dataReader.Read())
				{
					string announceInfo=dataReader["F_AnnounceID"].ToString();
					string[] curAnnounceInfo;
					PictureInfo thePictureInfo;
					// F_AnnounceID holds '|'-separated values. The first one is parsed as the
					// topic ID, and a non-numeric first part throws and ends the list.
					curAnnounceInfo=announceInfo.Split('|');
					thePictureInfo=new PictureInfo();
					thePictureInfo.PicTopicID=Convert.ToInt32(curAnnounceInfo[0]);
					thePictureInfo.PicTitle=dataReader["F_Readme"].ToString();
					// Titles longer than 6 characters are cut to 6 plus "..", so a 10-character
					// text becomes 8 characters.
					if(thePictureInfo.PicTitle.Length>6) thePictureInfo.PicTitle=thePictureInfo.PicTitle.Substring(0,6)+"..";
					thePictureInfo.PicFileName=dataReader["F_FileName"].ToString();
					thePictureInfos.AddPicture(thePictureInfo);
				}
				dataReader.Close();
				return thePictureInfos;
			}
			catch(Exception)
			{
				// On failure the pictures read so far are returned, with nothing logged.
				return thePictureInfos;
			}
			finally	
			{
				conn.Close();
			}	
		}

		#endregion
	}
}
