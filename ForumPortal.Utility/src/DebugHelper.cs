using System;
using System.Web;

namespace ForumPortal.Utility
{
    /// <summary>
    /// Class Helper
    /// </summary>
    public class DebugHelper
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// Adds an exception to debug
        /// </summary>
        public static void AddException(string message, string method)
        {
            // One request at a time reads, appends to and saves the log, so no entry is lost
            lock (logLock)
            {
                string time = DateTime.Now.ToString();
                string debugSource = HttpContext.Current.Server.MapPath("~/Data/Exception.config");
                System.Xml.XmlDocument debugDoc = new System.Xml.XmlDocument();
                // With no resolver, external entities or DTDs referenced in the log file are not
                // fetched during loading.
                debugDoc.XmlResolver = null;
                debugDoc.Load(debugSource);
                // The root element must be named messages, or this returns null and the append below
                // throws.
                System.Xml.XmlNode debugNode = debugDoc.SelectSingleNode("messages");
                System.Xml.XmlElement debugMsg = debugDoc.CreateElement("error");
                debugMsg.SetAttribute("time", time);
                debugMsg.SetAttribute("value", message);
                debugMsg.SetAttribute("method", method);
                debugNode.AppendChild(debugMsg);
                debugDoc.Save(debugSource);
            }
        }

    }
}
