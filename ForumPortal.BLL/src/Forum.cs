/*
 * Returns forum-wide info, loading it from the data layer only when the "ForumInfo" cache entry is
 * absent, then caching it until a fixed time set by the ForumInfo minutes.
 */
using System;
using System.Web;
using ForumPortal.Model;
using ForumPortal.Config;
using ForumPortal.IDAL;
using ForumPortal.DALFactory;

namespace ForumPortal.BLL
{
	/// <summary>
	/// Summary description for Forum.
	/// </summary>
	public class Forum
	{
		public Forum()
		{
		}


		public ForumPortal.Model.ForumInfo GetForumInfo()
		{
			ForumPortal.Model.ForumInfo fi=(ForumInfo)HttpContext.Current.Cache["ForumInfo"];
			if (fi==null)
			{
				IForum fm=ForumPortal.DALFactory.Forum.Create();
				fi=fm.GetForumInfo();
				WebCache webcache=new WebCache();
				CacheTimes freshtimes=webcache.GetForeCacheTimes();
				HttpContext.Current.Cache.Insert("ForumInfo", fi, null, DateTime.Now.AddMinutes(freshtimes.ForumInfo), TimeSpan.Zero);
			}
			return fi;
		}
	}
}
