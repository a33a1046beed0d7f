/*
 * Manages forum skins kept as XML in ~/Data/Skin.config, whose webstyle root holds one
 * defaultstyle element naming the default folder and style elements that each pair a stylename
 * with a stylefolder. Every method reloads the file from disk. Reads of the default go through
 * GetDefaultSkinFolder, which keeps the folder name in the application cache under
 * "DefaultSkinFolder"; SetDefault removes that entry after saving so the next read picks up the
 * new value. The Ajax methods that change the file require an "Admin" session value and answer
 * with Globals.NOTLOGIN, Globals.SUCCESS or the exception message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using ForumPortal.Model;
using ForumPortal.Utility;
using ForumPortal.Config;
using Ajax;

namespace ForumPortal.BLL
{
    /// <summary>
    /// 皮肤管理类。
    /// </summary> 
    public class Styles
    {
        private string xmlPath = null;
        public Styles()
        {
            // The path is resolved through HttpContext.Current, so an instance can only be built
            // while a request is being served.
            xmlPath= HttpContext.Current.Server.MapPath("~/Data/Skin.config");
        }
        /// <summary>
        /// 获取默认的皮肤文件夹名。
        /// </summary>
        /// <returns></returns>
        public string GetDefaultSkinFolder()
        {
            // The cache is application-wide, so one cached value serves every instance and every
            // user until SetDefault removes it.
            string skinFolder = (string)HttpContext.Current.Cache["DefaultSkinFolder"];
            if (skinFolder != null)

                return skinFolder;

            skinFolder = DefaultSkinFolder();

            //A failed read gives an empty name, which is not kept
            if (skinFolder != string.Empty)
                HttpContext.Current.Cache["DefaultSkinFolder"] = skinFolder;

            return skinFolder;
            
        }

        private string DefaultSkinFolder()
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(xmlPath);
                XmlNode node = doc.SelectSingleNode("webstyle/defaultstyle");
                // If defaultstyle is absent, SelectSingleNode returns null and reading InnerText
                // throws, which the catch turns into an empty name.
                return node.InnerText;
            }
            catch (Exception ex)
            {
                DebugHelper.AddException(ex.Message, "Styles.DefaultSkinFolder()");
                return string.Empty;
            }


        }
        /// <summary>
        /// 获取样式列表：样式名称、样式文件夹名
        /// </summary>
        /// <returns></returns>
        public StyleInfos GetAllStyle()
        {
            StyleInfos sis = new StyleInfos();
            XmlDocument doc = new XmlDocument();
            // Nothing here is caught: a missing file, or a style lacking stylename or stylefolder,
            // throws straight to the caller.
            doc.Load(xmlPath);
            XmlNodeList nodeList = doc.SelectNodes("webstyle/style");
            foreach (XmlNode node in nodeList)
            {
                StyleInfo si = new StyleInfo();
                si.StyleName = node.SelectSingleNode("stylename").InnerText;
                si.StyleFolder = node.SelectSingleNode("stylefolder").InnerText;

                sis.AddStyle(si);
            }

            return sis;
        }
        /// <summary>
        /// 获取默认样式名字
        /// </summary>
        /// <returns></returns>
        [AjaxMethod]
        public string GetDefaultSkinName()
        {
            string defaultSkinName=string.Empty;
            // The folder may come from the cache rather than from the file loaded below.
            string defaultSkinFolder=GetDefaultSkinFolder();
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(xmlPath);
                XmlNodeList nodeList = doc.SelectNodes("webstyle/style");
                foreach (XmlNode node in nodeList)
                {
                    // The loop never stops early, so if several styles share the default folder,
                    // the last one's name is returned; with no match the result stays empty.
                    if (node.SelectSingleNode("stylefolder").InnerText == defaultSkinFolder)
                        defaultSkinName = node.SelectSingleNode("stylename").InnerText;
                }
               
                return defaultSkinName;
            }
            catch(Exception ex)
            {
                DebugHelper.AddException(ex.Message, "Styles.GetDefaultSkinName()");

                return string.Empty;
            }
           
        }

        [AjaxMethod]
        public string SetDefault(string folderName)
        {
            // Only the presence of the session value is checked, not its content.
            if (HttpContext.Current.Session["Admin"]==null)
                return Globals.NOTLOGIN;
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(xmlPath);

                XmlNode node = doc.SelectSingleNode("webstyle/defaultstyle");

                // A missing defaultstyle element throws here, and its message is returned to the
                // Ajax caller.
                node.InnerText = folderName;

                doc.Save(xmlPath);

                // Clearing after the save means a concurrent read can only re-cache the value
                // already on disk.
                HttpContext.Current.Cache.Remove("DefaultSkinFolder");

                return Globals.SUCCESS;
            }catch(Exception ex)
            {
                DebugHelper.AddException(ex.Message, "Styles.SetDefault()");
               
                return ex.Message;
            }
        }

        [AjaxMethod]
        public string DeleteSkin(string folderName)
        {
            if (HttpContext.Current.Session["Admin"]==null)
                return Globals.NOTLOGIN;
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(xmlPath);

                // The root is the parent of every style node, which RemoveChild needs.
                XmlNode node = doc.SelectSingleNode("webstyle");

                XmlNodeList nodeList = doc.SelectNodes("webstyle/style");
                // Every style with the matching folder is removed, and defaultstyle is left alone,
                // so the default can keep naming a deleted folder. With no match the file is still
                // saved and SUCCESS returned.
                foreach (XmlNode n in nodeList)
                {
                    if (n.SelectSingleNode("stylefolder").InnerText == folderName)
                        node.RemoveChild(n);
                }

                doc.Save(xmlPath);

                return Globals.SUCCESS;
            }catch(Exception ex)
            {
                DebugHelper.AddException(ex.Message, "Styles.DeleteSkin()");
               
                return ex.Message;
            }
        }

        [AjaxMethod]
        public string AddSkin(string skinName,string folderName)
        {
            if (HttpContext.Current.Session["Admin"]==null)
                return Globals.NOTLOGIN;
            // Only the trimmed values are tested; the untrimmed strings are what get stored.
            if (skinName.Trim() == string.Empty || skinName.Trim()=="" || folderName.Trim()==string.Empty ||folderName.Trim()=="")
                return "请填写完整信息";
            else
            {
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(xmlPath);

                    XmlNode node = doc.SelectSingleNode("webstyle");

                    XmlElement eStyle = doc.CreateElement("style");
                    
                    XmlElement eStyleName = doc.CreateElement("stylename");
                    XmlElement eStyleFolder = doc.CreateElement("stylefolder");
                    eStyleName.InnerText = skinName;
                    eStyleFolder.InnerText = folderName;

                    eStyle.AppendChild(eStyleName);
                    eStyle.AppendChild(eStyleFolder);
                    // The new style goes after the existing ones, and no check is made for a
                    // folder already listed.
                    node.AppendChild(eStyle);

                    doc.Save(xmlPath);
                    return Globals.SUCCESS;
                }catch(Exception ex)
                {
                    DebugHelper.AddException(ex.Message, "Styles.AddSkin()");
                    return ex.Message;
                }
                
            }
        }
    }
}
