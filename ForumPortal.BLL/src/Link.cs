/*
 * Reads and writes the site's link list in the XML file Data/Link.config, where each link element
 * carries id, type, name, url, logo and description attributes. Type "0" links and type "1" (logo)
 * links are each read once and kept in the ASP.NET cache under "WordLinks" and "LogoLinks". Every
 * method that saves the file removes both entries, so the next read reloads from disk. All methods
 * open the file afresh on each call and share only the path set by the constructor, which needs a
 * live HttpContext.
 */
using System;
using System.Web;
using System.Xml;
using ForumPortal.Model;
using ForumPortal.Utility;
using ForumPortal.Config;
using Ajax;

namespace ForumPortal.BLL
{
	/// <summary>
	/// Summary description for Link.
	/// </summary>
	public class Link
	{
		private string xmlPath;
		public Link()
		{
			xmlPath=HttpContext.Current.Server.MapPath("~/Data/Link.config");
		}

		public ForumPortal.Model.LinkInfos GetWordLinks()
		{
			// Cache miss loads the type "0" links; a failed load still returns an empty non-null
			// list, and that empty list is cached too.
			ForumPortal.Model.LinkInfos links=(LinkInfos)HttpContext.Current.Cache["WordLinks"];
			if (links==null)
			{
				links=AllLinks("0");
				HttpContext.Current.Cache["WordLinks"]=links;
			}

			return links;
		}

		public ForumPortal.Model.LinkInfos GetLogoLinks()
		{
			ForumPortal.Model.LinkInfos links=(LinkInfos)HttpContext.Current.Cache["LogoLinks"];
			if (links==null)
			{
				links=AllLinks("1");
				HttpContext.Current.Cache["LogoLinks"]=links;
			}
			return links;
		}

		private ForumPortal.Model.LinkInfos AllLinks(string flag)
		{
			ForumPortal.Model.LinkInfos links=new LinkInfos();
			XmlDocument xDoc=new XmlDocument();
			try
			{
				xDoc.Load(xmlPath);
				XmlNodeList xnl=xDoc.SelectNodes("links/link");
				foreach (XmlNode xn in xnl)
				{
					XmlElement xe=(XmlElement)xn;
					// Matching is by exact string, so a type written as " 0" or "00" in the file
					// never matches.
					if (xe.GetAttribute("type")==flag)
					{
						LinkInfo linkInfo=new LinkInfo();
						linkInfo.LinkID=xe.GetAttribute("id");
						linkInfo.LinkType=xe.GetAttribute("type");
						linkInfo.LinkName=xe.GetAttribute("name");
						linkInfo.LinkUrl=xe.GetAttribute("url");
						linkInfo.LinkLogo=xe.GetAttribute("logo");
						linkInfo.LinkDescription=xe.GetAttribute("description");
						links.AddLink(linkInfo);
					}
				}
				return links;
			}
			catch (Exception e)
			{
				DebugHelper.AddException(e.Message, "Link.AllLinks()");
				// Any load or parse failure is logged and gives an empty list rather than null.
				return  new LinkInfos();
			}
		}

		/// <summary>
		/// Marked for the Ajax library, so client script can call it directly; it answers with a
		/// status string instead of throwing.
		/// </summary>
		[Ajax.AjaxMethod]
		public string AddLink(string linkName, string linkUrl, string linkLogo, string linkType, string linkDescription)
		{
			// Without an "Admin" session value nothing is read or written.
			if (HttpContext.Current.Session["Admin"]==null)
				return Globals.NOTLOGIN;
			// Each field is trimmed and run through CleanString.InputText, so stored values carry
			// HTML entities and have apostrophes turned into spaces.
			linkName=CleanString.InputText(linkName.Trim());
			linkUrl=CleanString.InputText(linkUrl.Trim());
			linkLogo=CleanString.InputText(linkLogo.Trim());
			linkType=CleanString.InputText(linkType.Trim());
			linkDescription=CleanString.InputText(linkDescription.Trim());

			// The checks run in order and the first failure's message is returned; type "1" needs
			// a logo address, while any other non-empty type does not.
			if (linkName==string.Empty)
				return "链接名称必须输入";
			else if(linkUrl==string.Empty)
				return "链接地址必须输入";
			else if (linkType==string.Empty)
				return "意外错误";
			else if(linkType=="1" && linkLogo==string.Empty)
				return "若为Logo链接,请填写Logo地址";
			else
			{
				//取得最后的一个ID值
				string idValue=ComputeIDValue();
				//添加Link
				XmlDocument xDoc=new XmlDocument();
				// ComputeIDValue loads the file separately, so the new ID comes from the last link
				// element on disk before this append.
				try
				{
					xDoc.Load(xmlPath);
					XmlElement linkNode=xDoc.CreateElement("link");
					linkNode.SetAttribute("id", idValue);
					linkNode.SetAttribute("type", linkType);
					linkNode.SetAttribute("name", linkName);
					linkNode.SetAttribute("url", linkUrl);
					linkNode.SetAttribute("logo", linkLogo);
					linkNode.SetAttribute("description", linkDescription);
					XmlNode xn=xDoc.SelectSingleNode("links");
					xn.AppendChild(linkNode);
					xDoc.Save(xmlPath);
					
					// Both caches are cleared only after Save succeeds; a failure returns the
					// exception message and leaves the cached lists as they were.
					HttpContext.Current.Cache.Remove("WordLinks");
					HttpContext.Current.Cache.Remove("LogoLinks");
					return Globals.SUCCESS;
				}
				catch(Exception e)
				{
					DebugHelper.AddException(e.Message, "Link.AddLink()");
					return e.Message;
				}
			}
		}

		/// <summary>
		/// The next ID is the last link element's id plus one: if the last link has id "7", the
		/// result is "8"; with no links it is "1".
		/// </summary>
		private string ComputeIDValue()
		{
			string id=string.Empty;
			XmlDocument xDoc=new XmlDocument();
			try
			{
				xDoc.Load(xmlPath);
				XmlNode xn=xDoc.SelectSingleNode("links/link[last()]");
				if(xn!=null)
				{
					XmlElement xe=(XmlElement)xn;
					int lastID=Convert.ToInt32(xe.GetAttribute("id"));
					lastID++;
					id=lastID.ToString();
				}
				else
					id="1";	//这是第一条记录
			}
			catch (Exception e)
			{
				DebugHelper.AddException(e.Message, "Link.ComputeIDValue()");
				// A failure, such as a non-numeric last id, is logged and gives null.
				return null;
			}
			return id;
		}
		public ForumPortal.Model.LinkInfo GetLinkByID(string linkID)
		{
			ForumPortal.Model.LinkInfo link=new LinkInfo();
			XmlDocument xDoc=new XmlDocument();
			try
			{
				xDoc.Load(xmlPath);
				XmlNodeList xnl=xDoc.SelectNodes("links/link");
				foreach (XmlNode xn in xnl)
				{
					XmlElement xe=(XmlElement)xn;
					// Every link is checked, so if several share the ID the last one wins; with no
					// match the returned LinkInfo keeps its default field values.
					if (xe.GetAttribute("id")==linkID)
					{						
						link.LinkID=xe.GetAttribute("id");
						link.LinkType=xe.GetAttribute("type");
						link.LinkName=xe.GetAttribute("name");
						link.LinkUrl=xe.GetAttribute("url");
						link.LinkLogo=xe.GetAttribute("logo");
						link.LinkDescription=xe.GetAttribute("description");
					}
				}
				return link;
			}
			catch (Exception e)
			{
				DebugHelper.AddException(e.Message, "Link.GetLinkByID()");
                // On failure the user is sent to the message page with the exception text.
                ShowMessage.Alert(e.Message);
				return null;
			}
		}
		public string EditLink(LinkInfo l)
		{
			XmlDocument xDoc=new XmlDocument();
			try
			{
				xDoc.Load(xmlPath);
				XmlNodeList xnl=xDoc.SelectNodes("links/link");
				foreach (XmlNode xn in xnl)
				{
					XmlElement xe=(XmlElement)xn;
					// The file is saved after each matching element is changed; an ID with no
					// match saves nothing but still reports success.
					if (xe.GetAttribute("id")==l.LinkID)
					{
						xe.SetAttribute("type",l.LinkType);
						xe.SetAttribute("name",l.LinkName);
						xe.SetAttribute("url",l.LinkUrl);
						xe.SetAttribute("logo",l.LinkLogo);
						xe.SetAttribute("description",l.LinkDescription);
						xDoc.Save(xmlPath);
					}
				}
				// Caches are cleared whenever the load succeeds, even when no link matched.
				HttpContext.Current.Cache.Remove("WordLinks");
				HttpContext.Current.Cache.Remove("LogoLinks");
				return Globals.SUCCESS;
			}
			catch (Exception e)
			{
				DebugHelper.AddException(e.Message, "Link.EditLink()");
				return e.Message;
			}
		}
		public string DeleteLink(string linkID)
		{
			XmlDocument xDoc=new XmlDocument();
			try
			{
				xDoc.Load(xmlPath);
				XmlNode root=xDoc.SelectSingleNode("links");
				XmlNodeList xnl=xDoc.SelectNodes("links/link");
				foreach (XmlNode xn in xnl)
				{
					XmlElement element=(XmlElement)xn;
					// Each match is removed from the root and the file is saved right away, once
					// per matching element.
					if (element.GetAttribute("id")==linkID)
					{
						root.RemoveChild(xn);
						xDoc.Save(xmlPath);
					}
				}
				HttpContext.Current.Cache.Remove("WordLinks");
				HttpContext.Current.Cache.Remove("LogoLinks");
				return Globals.SUCCESS;
			}
			catch (Exception e)
			{
				DebugHelper.AddException(e.Message, "Link.DeleteLink()");
				return e.Message;
			}
		}

	}
}
