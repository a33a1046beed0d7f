/*
 * Manages the cache-duration settings stored under a times root in Data/CacheTimes.config, and
 * clears the site's named cache entries. GetForeCacheTimes returns the cached CacheTimes object
 * and loads it through GetCacheTimes on a miss. UpdateCacheTimes rewrites the file and then calls
 * CleanAllCache, which removes the CacheTimes entry along with the other site data entries, so the
 * next read sees the new values. CleanAllCache removes entries only when the session holds an
 * Admin value. As with NumSetting, each instance needs a live HttpContext.
 */
using System;
using System.Xml;
using System.Web;
using ForumPortal.Model;
using ForumPortal.Utility;
using Ajax;

namespace ForumPortal.Config
{
	public class WebCache
	{
		string XmlPath;
		public WebCache()
		{
			XmlPath=HttpContext.Current.Server.MapPath("~/Data/CacheTimes.config");	
		}

		/// <summary>
		/// 清空全部
		/// </summary>
		/// <returns>string</returns>
		[AjaxMethod]
		public string CleanAllCache()
		{
			// Without an Admin session value nothing is removed, and the caller gets NOTLOGIN
			// rather than SUCCESS or FAILD.
			if (HttpContext.Current.Session["Admin"]==null)
				return Globals.NOTLOGIN;
			// Removing a key that is not cached does nothing, so the list can be cleared in any
			// state. NumConfig is not among these keys; NumSetting removes that entry itself.
			HttpContext.Current.Cache.Remove("Category");
			HttpContext.Current.Cache.Remove("Board");
			HttpContext.Current.Cache.Remove("Adv");
			HttpContext.Current.Cache.Remove("SiteInfo");
			HttpContext.Current.Cache.Remove("AllHotTopic");
			HttpContext.Current.Cache.Remove("AllNewTopic");
			HttpContext.Current.Cache.Remove("AllBestTopic");
			HttpContext.Current.Cache.Remove("Announce");
			HttpContext.Current.Cache.Remove("ForumInfo");
			HttpContext.Current.Cache.Remove("SortBoard");
			HttpContext.Current.Cache.Remove("WordLinks");
			HttpContext.Current.Cache.Remove("LogoLinks");
			HttpContext.Current.Cache.Remove("ShowBoard");
			HttpContext.Current.Cache.Remove("IndexTopics");
			HttpContext.Current.Cache.Remove("SortUser");
			// Dropping CacheTimes makes the next GetForeCacheTimes reread the file.
			HttpContext.Current.Cache.Remove("CacheTimes");
			HttpContext.Current.Cache.Remove("DefaultSkinFolder");
			HttpContext.Current.Cache.Remove("AllNewPicture");
			// Once the admin has logged in, always Globals.SUCCESS.
			return Globals.SUCCESS;
		}

		/// <summary>
		/// 获取前台缓存时间配置信息
		/// </summary>
		/// <returns></returns>
		public CacheTimes GetForeCacheTimes()
		{
			CacheTimes cacheTimes=(CacheTimes) HttpContext.Current.Cache["CacheTimes"];
			if(cacheTimes == null)
			{
				cacheTimes=GetCacheTimes();
				// Stored with no dependency or expiry, so a hand edit to CacheTimes.config is not
				// seen until CleanAllCache removes the entry or the cache evicts it.
				HttpContext.Current.Cache["CacheTimes"]=cacheTimes;
			}
			
			return cacheTimes;
		}

		/// <summary>
		/// 获取缓存时间配置
		/// </summary>
		/// <returns></returns>
		public CacheTimes GetCacheTimes()
		{
			CacheTimes cacheTimes=new CacheTimes();
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver=null;
			// There is no exception handling here. A missing file, malformed XML, a missing
			// element or non-numeric text propagates to the caller, and GetForeCacheTimes then
			// caches nothing.
			xmlDoc.Load(XmlPath);
			XmlNode isNode=xmlDoc.SelectSingleNode("times");
			cacheTimes.AllHotTopic=Convert.ToInt32(isNode.SelectSingleNode("allhottopic").InnerText);
			cacheTimes.AllBestTopic=Convert.ToInt32(isNode.SelectSingleNode("allbesttopic").InnerText);
			cacheTimes.AllNewTopic=Convert.ToInt32(isNode.SelectSingleNode("allnewtopic").InnerText);
			cacheTimes.SortBoard=Convert.ToInt32(isNode.SelectSingleNode("sortboard").InnerText);
			cacheTimes.Announce=Convert.ToInt32(isNode.SelectSingleNode("announce").InnerText);
			cacheTimes.ForumInfo=Convert.ToInt32(isNode.SelectSingleNode("foruminfo").InnerText);
			cacheTimes.AllNewPicture=Convert.ToInt32(isNode.SelectSingleNode("allnewpicture").InnerText);
			cacheTimes.IndexTopics=Convert.ToInt32(isNode.SelectSingleNode("indextopics").InnerText);
			cacheTimes.SortUser=Convert.ToInt32(isNode.SelectSingleNode("sortuser").InnerText);
			return cacheTimes;
		}


		/// <summary>
		/// 更新缓存时间配置
		/// </summary>
		/// <param name="ctime">CacheTimes:缓存时间</param>
		/// <returns></returns>
		public string UpdateCacheTimes(CacheTimes ctime)
		{
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver=null;
			try
			{
				xmlDoc.Load(XmlPath);
                XmlNode isNode = xmlDoc.SelectSingleNode("times");
                isNode.SelectSingleNode("allhottopic").InnerText = ctime.AllHotTopic.ToString();
                isNode.SelectSingleNode("allbesttopic").InnerText = ctime.AllBestTopic.ToString();
                isNode.SelectSingleNode("allnewtopic").InnerText = ctime.AllNewTopic.ToString();
                isNode.SelectSingleNode("sortboard").InnerText = ctime.SortBoard.ToString();
                isNode.SelectSingleNode("announce").InnerText = ctime.Announce.ToString();
                isNode.SelectSingleNode("foruminfo").InnerText = ctime.ForumInfo.ToString();
                isNode.SelectSingleNode("allnewpicture").InnerText = ctime.AllNewPicture.ToString();
                isNode.SelectSingleNode("indextopics").InnerText = ctime.IndexTopics.ToString();
                isNode.SelectSingleNode("sortuser").InnerText = ctime.SortUser.ToString();
				xmlDoc.Save(XmlPath);
				// CleanAllCache's result is ignored. If it returns NOTLOGIN, the file holds the
				// new times while the cached CacheTimes object keeps the old ones. An exception
				// from it is caught below and reported as FAILD even though the file was already
				// saved.
				this.CleanAllCache();
				return Globals.SUCCESS;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"WebCache.UpdateCacheTimes()");
				return Globals.FAILD;
			}
		}
	}
}
