/*
 * Manages five advertisement contents kept in Data/Advertisment.config as the content attributes
 * of the children of the "advs" element. The children are read and written by position, 0 to 4,
 * mapped in order to IndexA, IndexB, CategoryA, ListA and DisplayA, so the file's child order
 * decides which slot is which. GetAdv always reads the file, GetForeAdv serves a copy cached under
 * "Adv", and UpdateAdv writes the file and then drops that cache entry.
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
	/// Summary description for SetAdv.
	/// </summary>
	public class SetAdv
	{
		private string xmlPath;
		public SetAdv()
		{
			xmlPath=HttpContext.Current.Server.MapPath("~/Data/Advertisment.config");
		}

		public ForumPortal.Model.AdvInfo GetIndexAdv()
		{
			// Always returns null.
			return null;
		}

		public ForumPortal.Model.AdvInfo GetAdv()
		{
			XmlDocument xDoc=new XmlDocument();
			try
			{
				xDoc.Load(xmlPath);
				XmlNode root=xDoc.SelectSingleNode("advs");
				XmlElement xe;
				// Position counts every child node of "advs", so the five slot elements must be
				// its first five children.
				xe=(XmlElement)root.ChildNodes.Item(0);
				string indexA=xe.GetAttribute("content");
				xe=(XmlElement)root.ChildNodes.Item(1);
				string indexB=xe.GetAttribute("content");
				xe=(XmlElement)root.ChildNodes.Item(2);
				string categoryA=xe.GetAttribute("content");
				xe=(XmlElement)root.ChildNodes.Item(3);
				string listA=xe.GetAttribute("content");
				xe=(XmlElement)root.ChildNodes.Item(4);
				string displayA=xe.GetAttribute("content");
				
				return new AdvInfo(indexA, indexB, categoryA, listA, displayA);

			}
			catch (Exception e)
			{
				DebugHelper.AddException(e.Message, "SetAdv.GetAdv()");
				// Any failure, including fewer than five children, is logged and gives an empty
				// AdvInfo.
				return new AdvInfo();
			}
		}
		public ForumPortal.Model.AdvInfo GetForeAdv()
		{
			// Only a successful load is cached; a failure leaves adv null, so the next call tries
			// the file again.
			ForumPortal.Model.AdvInfo adv=(AdvInfo)HttpContext.Current.Cache["Adv"];
			if (adv==null)
			{
				XmlDocument xDoc=new XmlDocument();
				try
				{
					xDoc.Load(xmlPath);
					XmlNode root=xDoc.SelectSingleNode("advs");
					XmlElement xe;
					xe=(XmlElement)root.ChildNodes.Item(0);
					string indexA=xe.GetAttribute("content");
					xe=(XmlElement)root.ChildNodes.Item(1);
					string indexB=xe.GetAttribute("content");
					xe=(XmlElement)root.ChildNodes.Item(2);
					string categoryA=xe.GetAttribute("content");
					xe=(XmlElement)root.ChildNodes.Item(3);
					string listA=xe.GetAttribute("content");
					xe=(XmlElement)root.ChildNodes.Item(4);
					string displayA=xe.GetAttribute("content");
				
					adv=new AdvInfo(indexA, indexB, categoryA, listA, displayA);
					HttpContext.Current.Cache["Adv"]=adv;
				}
				catch (Exception e)
				{
					// After a failure the method returns null, not an empty AdvInfo.
					DebugHelper.AddException(e.Message, "SetAdv.GetForeAdv()");
				}
			}
			return adv;
		}

		public string UpdateAdv(ForumPortal.Model.AdvInfo adv)
		{
			XmlDocument xDoc;
			xDoc=new XmlDocument();
			// Loading and editing sit outside the try, so a missing file or a missing child throws
			// to the caller; only a failed save is turned into a returned message.
			xDoc.Load(xmlPath);

			XmlElement xe;
			XmlNode root=xDoc.SelectSingleNode("advs");
			xe=(XmlElement)root.ChildNodes.Item(0);
			xe.SetAttribute("content", adv.IndexA);
			xe=(XmlElement)root.ChildNodes.Item(1);
			xe.SetAttribute("content", adv.IndexB);
			xe=(XmlElement)root.ChildNodes.Item(2);
			xe.SetAttribute("content", adv.CategoryA);
			xe=(XmlElement)root.ChildNodes.Item(3);
			xe.SetAttribute("content", adv.ListA);
			xe=(XmlElement)root.ChildNodes.Item(4);
			xe.SetAttribute("content", adv.DisplayA);
			
			try
			{
				xDoc.Save(xmlPath);
				// The cache is cleared only after the save, so GetForeAdv then reloads the new
				// values.
				HttpContext.Current.Cache.Remove("Adv");
				return Globals.SUCCESS;
			}
			catch(Exception e)
			{
				return e.Message;
			}
		}

	}
}
