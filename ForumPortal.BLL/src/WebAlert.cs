/*
 * Writes a small standalone HTML notice page to the current HTTP response when the site is closed
 * or fails to start. SiteClose takes its message from the front-end site settings, and RunError
 * takes it from the caller. Both then pass a state label and the message to PrintHtml, which reads
 * the settings again for the site name.
 */
using System;
using System.Text;
using System.Web;
using ForumPortal.DALFactory;
using ForumPortal.IDAL;
using ForumPortal.Config;

using ForumPortal.Model;

namespace ForumPortal.BLL
{
    /// <summary>
    ///公告管理
    /// </summary>
    public class WebAlert
    {

        public WebAlert()///构造函数
        {
        }

        /// <summary>
        /// 网站关闭
        /// </summary>
        public static void SiteClose()
        {
            SiteSetting sc = new SiteSetting();
            SiteInfo si = sc.GetForeSiteInfo();
            string state = "网站维护中";
            // The configured close reason becomes the page body.
            string msg = si.CloseReason;
            PrintHtml(state, msg);
        }

        /// <summary>
        /// 网站运行错误
        /// </summary>
        public static void RunError(string msg)
        {
            string state = "网站启动错误";
            PrintHtml(state, msg);
        }

        /// <summary>
        /// The title and content box are built from the site name, state and message, inserted as
        /// given. HttpContext.Current is used, so this only works during a request.
        /// </summary>
        public static void PrintHtml(string state, string message)
        {
            SiteSetting sc = new SiteSetting();
            SiteInfo si = sc.GetForeSiteInfo();
            string name = si.SiteName;

            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE HTML PUBLIC '-//W3C//DTD HTML 4.0 Transitional//EN' 'http://www.w3.org/TR/html4/loose.dtd'>");
            sb.Append("<html><head><title>" + name + " - " + state + " - Powered by dravebex.Com</title>");
            sb.Append("<style>div.content{text-align:center;font-size:12px;padding:10px;border:1px solid #0091C0;width:300px;margin: 0 auto;margin-top:200px;}</style>");
            sb.Append("</head><body><div class='content'>" + message + "</div></body></html>");

            // Response.Write appends, so anything already written stays ahead of this page. The
            // response is not ended here.
            HttpContext.Current.Response.Write(sb.ToString());
        }
    }
}
