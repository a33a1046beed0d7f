/*
 * Backs the install page: it checks the database connection, the forum folder and the install
 * file, rewrites the two Web.config app settings that locate the Access database, and can update
 * the database and delete Install.aspx. SetForumInfo validates its input before calling
 * UpdateConfig, and the Ole data classes later read the rewritten AcPath to build their connection
 * strings.
 */
using System;

using ForumPortal.IDAL;
using ForumPortal.DALFactory;
using System.IO;
using System.Xml;
using ForumPortal.Utility;
using ForumPortal.Config;
using Ajax;
using System.Web;
using System.Configuration;


namespace ForumPortal.BLL
{
	/// <summary>
	/// Summary description for Setup.
	/// </summary>
	public class Setup
	{
		public Setup()
		{			
		}
		
		public bool ConnIsFine()
		{
			ForumPortal.IDAL.ISetup fSetup=ForumPortal.DALFactory.Setup.Create();
			return fSetup.ConnIsFine();
		}
		
		public bool BbsFolderFound()
		{
			// If ForumFolder is missing, the path becomes "~/", the application root, which
			// exists, so this returns true.
			string bbsFolderName=System.Configuration.ConfigurationSettings.AppSettings["ForumFolder"];
			string folderPath=System.Web.HttpContext.Current.Server.MapPath("~/"+ bbsFolderName);
			return System.IO.Directory.Exists(folderPath);
		}
		public bool InstallFileExist()
		{
			string deleteFile=System.Web.HttpContext.Current.Server.MapPath("~/Install.aspx");
			return System.IO.File.Exists(deleteFile);
		}

		[Ajax.AjaxMethod]
		public string SetForumInfo(string dataBaseName, string bbsFolderName)
		{
			dataBaseName=dataBaseName.Trim();
			bbsFolderName=bbsFolderName.Trim();

			// Checks run in order and the first failure's message is returned; for example, folder
			// "bbs" and database "f.mdb" must exist as ~/bbs/data/f.mdb before anything is
			// written.
			if (dataBaseName==string.Empty)
				return "数据库名称不能为空";
			else if(bbsFolderName==string.Empty)
				return "论坛文件夹名称不能为空";
			else if(!Directory.Exists(System.Web.HttpContext.Current.Server.MapPath("~/"+bbsFolderName)))
				return "论坛文件夹不存在";
			else if (!File.Exists(System.Web.HttpContext.Current.Server.MapPath("~/"+bbsFolderName+"/data/"+dataBaseName)))
				return "数据库不存在";
			else
				return UpdateConfig(dataBaseName, bbsFolderName);
		}

		#region 更新Web.config文件信息

		//更新Web.config文件
		private static string UpdateConfig(string dataBaseName, string bbsFolderName)
		{
			string status;
			string configFile=System.Web.HttpContext.Current.Server.MapPath("~/Web.Config");
			XmlDocument xDoc=new XmlDocument();
			try
			{
				xDoc.Load(configFile);
				XmlNodeList xnl=	xDoc.SelectNodes("configuration/appSettings/add");
				// Only existing add elements with key AcPath or ForumFolder change; a key absent
				// from the file is not added.
				foreach (XmlNode xn in xnl)
				{
					XmlElement xe=(XmlElement)xn;
					if(xe.GetAttribute("key")=="AcPath")
					{
						//要操作的每一个节点的值
						xe.SetAttribute("value", "~/"+bbsFolderName+"/data/"+dataBaseName);
					}
					else if (xe.GetAttribute("key")=="ForumFolder")
					{
						xe.SetAttribute("value", bbsFolderName);
					}
				}
				
				xDoc.Save(configFile);
				status=Globals.SUCCESS;
			}
			catch (Exception e)
			{
				// A failed load or save, such as one caused by missing write permission, is logged
				// and turned into a message instead of thrown.
				status="修改Web.Config文件出错,请赋予Wed.config修改权限,或手动修改";
				DebugHelper.AddException(e.Message, "Setup.UpdateConfig()");
			}
			return	status;
		}
		#endregion


		[Ajax.AjaxMethod]
		public string UpdateDataBase()
		{
			ForumPortal.IDAL.ISetup fSetup=ForumPortal.DALFactory.Setup.Create();
			return fSetup.UpdateDataBase();
		}
		
		[Ajax.AjaxMethod]
		public string DelInstallFile()
		{
			string deleteFile=System.Web.HttpContext.Current.Server.MapPath("~/Install.aspx");
			string status;
			try
			{
				// File.Delete does not throw when the file is already gone, so a repeat call still
				// reports success.
				File.Delete(deleteFile);
				status=Globals.SUCCESS;
			}
			catch (Exception e)
			{
				status=e.Message;
			}
			return status;
		}

	}
}
