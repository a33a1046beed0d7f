/*
 * Reads and writes a set of integer display counts kept as child elements of a numbers root in
 * Data/NumConfig.config. GetForeNumConfig serves them from the ASP.NET cache and falls back to
 * GetNumConfig on a miss. The cached entry is tied to the file through a CacheDependency, so
 * writing the file drops it. UpdateNumConfig writes every field back, removes the cached entry and
 * then asks WebCache to clear the other cached site data. Each instance needs a live HttpContext,
 * both to map the path and to reach the cache.
 */
using System;
using System.Xml;
using System.Web;
using ForumPortal.Model;
using ForumPortal.Utility;

namespace ForumPortal.Config
{

	public class NumSetting
	{
		/// <summary>
		/// Physical path, resolved once per instance; the constructor throws if HttpContext.Current
		/// is null, as it is outside a request.
		/// </summary>
		string xmlPath;
		public NumSetting()
		{			
			xmlPath=HttpContext.Current.Server.MapPath("~/Data/NumConfig.config");
		}

		/// <summary>
		/// 获取前台数量配置信息
		/// </summary>
		/// <returns></returns>
		public NumConfig GetForeNumConfig()
		{
			NumConfig numConfig=(NumConfig) HttpContext.Current.Cache["NumConfig"];
			// On a cache miss the file is read again. The result stays until the file changes,
			// UpdateNumConfig removes it or the cache evicts it.
			if(numConfig == null)
			{
				numConfig=GetNumConfig();
				// The dependency makes the cache drop the entry when NumConfig.config is written,
				// so the Save in UpdateNumConfig also invalidates it.
				HttpContext.Current.Cache.Insert("NumConfig", numConfig, new System.Web.Caching.CacheDependency(xmlPath));
			}
			return numConfig;
		}

		/// <summary>
		/// 获取数量控制配置信息
		/// </summary>
		/// <returns></returns>
		private NumConfig GetNumConfig()
		{
			NumConfig numConfig=new NumConfig();
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, DTDs and external entities named in the file are not fetched.
			xmlDoc.XmlResolver=null;
			try
			{
				xmlDoc.Load(xmlPath);
				// If the root element is not named numbers, isNode is null and the first read
				// throws, leaving every field at its initial value.
				XmlNode isNode=xmlDoc.SelectSingleNode("numbers");
				// Convert.ToInt32 accepts surrounding whitespace and a sign, so " 20 " gives 20;
				// empty text throws FormatException and a value above 2147483647 throws
				// OverflowException, both caught below.
				numConfig.AllNewTopicNum=Convert.ToInt32(isNode.SelectSingleNode("allnewtopicnum").InnerText);
				numConfig.AllHotTopicNum=Convert.ToInt32(isNode.SelectSingleNode("allhottopicnum").InnerText);
				numConfig.AllBestTopicNum=Convert.ToInt32(isNode.SelectSingleNode("allbesttopicnum").InnerText);
				numConfig.BoardBestTopicNum=Convert.ToInt32(isNode.SelectSingleNode("boardbesttopicnum").InnerText);
				numConfig.ShowNewTopicNum=Convert.ToInt32(isNode.SelectSingleNode("shownewtopicnum").InnerText);
				numConfig.AllNewPicNum=Convert.ToInt32(isNode.SelectSingleNode("allnewpicnum").InnerText);
				numConfig.AllAnnounceNum=Convert.ToInt32(isNode.SelectSingleNode("allannouncenum").InnerText);
				numConfig.SortBoardNum=Convert.ToInt32(isNode.SelectSingleNode("sortboardnum").InnerText);
				numConfig.SortUserNum=Convert.ToInt32(isNode.SelectSingleNode("sortusernum").InnerText);
				numConfig.CatBoardTopicNum=Convert.ToInt32(isNode.SelectSingleNode("catboardtopicnum").InnerText);
				numConfig.PageSize=Convert.ToInt32(isNode.SelectSingleNode("pagesize").InnerText);
			}
			catch(Exception ex)
			{
				// A missing element or non-numeric text stops reading at that field. Fields read
				// before it keep their values and the rest keep their NumConfig initial values.
				// This partial object is still returned, and cached until the file is mended.
				DebugHelper.AddException(ex.Message,"NumSetting.GetNumConfig()");
			}			
			return numConfig;
		}

		/// <summary>
		/// 更新数量控制配置
		/// </summary>
		/// <param name="numConfig">NumConfig:数量配置</param>
		/// <returns></returns>
		public string UpdateNumConfig(NumConfig numConfig)
		{
			string result;
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.XmlResolver=null;
			try
			{
				xmlDoc.Load(xmlPath);
                // Edits go to the in-memory document only, so any failure before Save, such as a
                // missing element, leaves the file untouched.
                XmlNode isNode = xmlDoc.SelectSingleNode("numbers");
                isNode.SelectSingleNode("allnewtopicnum").InnerText = numConfig.AllNewTopicNum.ToString();
                isNode.SelectSingleNode("allhottopicnum").InnerText = numConfig.AllHotTopicNum.ToString();
                isNode.SelectSingleNode("allbesttopicnum").InnerText = numConfig.AllBestTopicNum.ToString();
                isNode.SelectSingleNode("boardbesttopicnum").InnerText = numConfig.BoardBestTopicNum.ToString();
                isNode.SelectSingleNode("shownewtopicnum").InnerText = numConfig.ShowNewTopicNum.ToString();
                isNode.SelectSingleNode("allnewpicnum").InnerText = numConfig.AllNewPicNum.ToString();
                isNode.SelectSingleNode("allannouncenum").InnerText = numConfig.AllAnnounceNum.ToString();
                isNode.SelectSingleNode("sortboardnum").InnerText = numConfig.SortBoardNum.ToString();
                isNode.SelectSingleNode("sortusernum").InnerText = numConfig.SortUserNum.ToString();
                isNode.SelectSingleNode("catboardtopicnum").InnerText = numConfig.CatBoardTopicNum.ToString();
                isNode.SelectSingleNode("pagesize").InnerText = numConfig.PageSize.ToString();
				xmlDoc.Save(xmlPath);
				//当更新配置后移除缓存中此配置
                HttpContext.Current.Cache.Remove("NumConfig");
				//结果为成功标记
				result=Globals.SUCCESS;
			}
			catch(Exception ex)
			{
				DebugHelper.AddException(ex.Message,"NumSetting.UpdateNumConfig()");
				//结果为失败标记
				result=Globals.FAILD;
			}
			// Runs after both success and failure. CleanAllCache returns NOTLOGIN without removing
			// anything when Session["Admin"] is null, and its result is ignored here, so the
			// returned value reflects only the file write.
			WebCache cacheSetting=new WebCache();
			cacheSetting.CleanAllCache();
			return result;
		}
	}
}
