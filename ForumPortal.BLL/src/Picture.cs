/*
 * Returns the newest pictures, caching the site-wide list (parentID 0) under "AllNewPicture" for
 * the configured minutes and querying the data layer on every call for any other parent.
 */
using System;
using ForumPortal.Model;
using ForumPortal.IDAL;
using ForumPortal.DALFactory;
using ForumPortal.Config;
using System.Web;

namespace ForumPortal.BLL
{
	/// <summary>
	/// Summary description for Picture.
	/// </summary>
	public class Picture
	{
		public Picture()
		{
		}

		public ForumPortal.Model.PictureInfos GetNewPic(int parentID)
		{
			NumSetting numConfig=new NumSetting();
			NumConfig num=numConfig.GetForeNumConfig();

			ForumPortal.Model.PictureInfos pis;
			if (parentID==0)
			{
				pis=(PictureInfos)HttpContext.Current.Cache["AllNewPicture"];
				if (pis==null)
				{
					IPicture pic=ForumPortal.DALFactory.Picture.Create();
					pis=pic.GetNewPic(parentID, num.AllNewPicNum);
					WebCache webcache=new WebCache();
					CacheTimes freshtimes=webcache.GetForeCacheTimes();
					HttpContext.Current.Cache.Insert("AllNewPicture", pis, null, DateTime.Now.AddMinutes(freshtimes.AllNewPicture), TimeSpan.Zero);
				}
			}
			else
			{
				IPicture pic=ForumPortal.DALFactory.Picture.Create();
				// Board-level lists use the same AllNewPicNum count as the site-wide list, so both
				// return up to the same number of pictures.
				pis=pic.GetNewPic(parentID, num.AllNewPicNum);
			}
			return pis;
		}
	}
}
