/*
 * Sends the browser to a message page, either with the text URL-encoded in the query string or
 * with the text left in a shared error field.
 */
using System.Web;
using ForumPortal.Config;

namespace ForumPortal.BLL
{
	/// <summary>
	/// Summary description for ShowMessage.
	/// </summary>
	public class ShowMessage
	{
		public ShowMessage()
		{
		}

		public static void Alert(string message)
		{
			message=System.Web.HttpContext.Current.Server.UrlEncode(message);
			System.Web.HttpContext.Current.Response.Redirect("ShowMessage.aspx?msg="+message);
		}

        public static void AlertErr(string message)
        {
            // ErrorMessage is set through the type name, so it is a static value shared by all
            // requests until the next assignment.
            ForumPortal.Config.Globals.ErrorMessage = message;
            HttpContext.Current.Response.Redirect("Error.aspx");
        }
	}
}
