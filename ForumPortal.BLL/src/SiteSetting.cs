/*
 * Reads and writes the site settings kept as child elements of "setting" in Data/Setting.config,
 * which become a SiteInfo. The forum folder is not in that file; it comes from the ForumFolder app
 * setting and is never written back. GetSiteInfo always reads the file, GetForeSiteInfo returns a
 * copy cached under "SiteInfo", and SetSetting saves the file and then removes that cache entry so
 * the next read reloads it.
 */
using System;
using System.Xml;
using System.Web;
using ForumPortal.Model;
using ForumPortal.Utility;
using ForumPortal.Config;

namespace ForumPortal.BLL
{
	/// <summary>
	/// Summary description for SiteSetting.
	/// </summary>
	public class SiteSetting
	{
		private string xmlPath;
		public SiteSetting()
		{
			xmlPath=HttpContext.Current.Server.MapPath("~/Data/Setting.config");	
		}

		public ForumPortal.Model.SiteInfo GetSiteInfo()
		{
			XmlDocument xDoc=new XmlDocument();
			try
			{			
				xDoc.Load(xmlPath);
				XmlNode root=xDoc.SelectSingleNode("setting");
				string siteName=root.SelectSingleNode("sitename").InnerText;
				string siteAbs=root.SelectSingleNode("siteabs").InnerText;
				string keyWords=root.SelectSingleNode("keywords").InnerText;				
				string isClose=root.SelectSingleNode("isclose").InnerText;
				string closeReason=root.SelectSingleNode("closereason").InnerText;
				string copyRight=root.SelectSingleNode("copyright").InnerText;
				// The forum address is read from the application's appSettings, not from the XML
				// file.
				string bbsAdress=System.Configuration.ConfigurationSettings.AppSettings["ForumFolder"];
				return new SiteInfo(siteName, bbsAdress, siteAbs, keyWords, isClose, closeReason,copyRight);
			}
			catch (Exception e)
			{
				DebugHelper.AddException(e.Message, "SiteSetting.GetSiteInfo()");
				// A missing element throws when InnerText is read on null, so the whole read fails
				// and gives an empty SiteInfo.
				return new SiteInfo();
			}
		}

		public ForumPortal.Model.SiteInfo GetForeSiteInfo()
		{
			// Only a successful read is cached; on failure sInfo stays null, so the next call
			// retries the file.
			ForumPortal.Model.SiteInfo sInfo=(SiteInfo)HttpContext.Current.Cache["SiteInfo"];
			if (sInfo==null)
			{
				XmlDocument xDoc=new XmlDocument();
				try
				{			
					xDoc.Load(xmlPath);
					XmlNode root=xDoc.SelectSingleNode("setting");
					string siteName=root.SelectSingleNode("sitename").InnerText;
					string siteAbs=root.SelectSingleNode("siteabs").InnerText;
					string keyWords=root.SelectSingleNode("keywords").InnerText;				
					string isClose=root.SelectSingleNode("isclose").InnerText;
					string closeReason=root.SelectSingleNode("closereason").InnerText;
					string copyRight=root.SelectSingleNode("copyright").InnerText;
					string bbsAdress=System.Configuration.ConfigurationSettings.AppSettings["ForumFolder"];
					sInfo=new SiteInfo(siteName, bbsAdress, siteAbs, keyWords, isClose, closeReason, copyRight);
					HttpContext.Current.Cache["SiteInfo"]=sInfo;
				}
				catch (Exception e)
				{
					// After a failure the method returns null rather than an empty SiteInfo.
					DebugHelper.AddException(e.Message, "SiteSetting.GetForeSiteInfo()");
				}
			}
			return sInfo;
		}
			
		public string SetSetting(SiteInfo siteInfo)
		{
			XmlDocument xDoc=new XmlDocument();
			// Loading and assigning happen outside the try, so a missing file or element throws to
			// the caller; only the save's failure comes back as a message.
			xDoc.Load(xmlPath);
				
			XmlNode root=xDoc.SelectSingleNode("setting");
			root.SelectSingleNode("sitename").InnerText=siteInfo.SiteName;
			root.SelectSingleNode("siteabs").InnerText=siteInfo.SiteAbs;
			root.SelectSingleNode("keywords").InnerText=siteInfo.KeyWords;
			root.SelectSingleNode("isclose").InnerText=siteInfo.IsClose;
			root.SelectSingleNode("closereason").InnerText=siteInfo.CloseReason;
			root.SelectSingleNode("copyright").InnerText=siteInfo.Copyright;
			
			try
			{
				xDoc.Save(xmlPath);
				// Removed after the save succeeds, so the cached settings stay in place when
				// saving fails.
				HttpContext.Current.Cache.Remove("SiteInfo");
				return Globals.SUCCESS;
			}
			catch (Exception e)
			{
				DebugHelper.AddException(e.Message, "SiteSetting.SetSetting()");
				return e.Message;
			}
		}
	}
}
