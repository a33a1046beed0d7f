/*
 * Serves announcement lists to the front pages through a shared cache entry, and fetches single
 * announcement bodies straight from the data layer.
 */
using System;
using ForumPortal.IDAL;
using ForumPortal.DALFactory;
using ForumPortal.Model;
using ForumPortal.Config;
using System.Web;
using System.Web.Caching;

namespace ForumPortal.BLL
{
	/// <summary>
	/// Summary description for Announce.
	/// </summary>
	public class Announce
	{
		public Announce()
		{
		}

		public ForumPortal.Model.AnnounceInfos GetAnnounce()
		{
			ForumPortal.Model.AnnounceInfos ann;
			NumSetting numConfig=new NumSetting();
			NumConfig num=numConfig.GetForeNumConfig();
			ann=(AnnounceInfos)HttpContext.Current.Cache["Announce"];

			// On a miss the list is loaded with AllAnnounceNum rows and cached under "Announce"
			// for the configured minutes. TimeSpan.Zero means no sliding renewal, so the entry
			// expires at a fixed time.
			if (ann==null)
			{
				IAnnounce announce=ForumPortal.DALFactory.Announce.Create();
				ann=announce.GetAnnounce(num.AllAnnounceNum);
				WebCache webcache=new WebCache();
				CacheTimes freshtimes=webcache.GetForeCacheTimes();
				HttpContext.Current.Cache.Insert("Announce", ann, null, DateTime.Now.AddMinutes(freshtimes.Announce), TimeSpan.Zero);
			}
			return ann;
		}

		public ForumPortal.Model.AnnounceContent GetContent(int announceID)
		{
			IAnnounce announce=ForumPortal.DALFactory.Announce.Create();
			return announce.GetContent(announceID);
		}

	}
}
