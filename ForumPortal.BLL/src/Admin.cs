using System;
using ForumPortal.Utility;
using ForumPortal.Model;
using ForumPortal.IDAL;
using Ajax;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using ForumPortal.Config;

namespace ForumPortal.BLL
{
	/// <summary>
	/// Summary description for Admin.
	/// </summary>
	public class Admin
	{
		public Admin()
		{
		}

		[Ajax.AjaxMethod]
		public string CheckAdmin(string adminName, string pwd, string validateText)
		{
			adminName=CleanString.InputText(adminName.Trim());
			pwd=CleanString.InputText(pwd.Trim());
			validateText=CleanString.InputText(validateText.Trim());
			string status=string.Empty;
			if (adminName==string.Empty || pwd==string.Empty || validateText==string.Empty)
				status="请输入完整信息";
			else if (HttpContext.Current.Request.Cookies["CheckCode"]==null)
				status="验证码需要启用IE Cookies支持";
			else if (System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(validateText, "md5")!=
				TakeCheckCode())
				status="-1";//验证码错误
			else
			{
				IAdmin admin=ForumPortal.DALFactory.Admin.Create();
				string result=admin.CheckAdminLogin(adminName, pwd);
				if (result==Globals.SUCCESS)
				{
					SetCookie();
					status=Globals.SUCCESS;
				}
				else if (result=="-1")
					status="用户名或密码错误";
				else
					status="aa";

			}

			return status;			
		}

		//The hash of the code that CheckCode.aspx drew, kept in the session: each code serves one try
		private string TakeCheckCode()
		{
			string checkCode=(string)HttpContext.Current.Session["CheckCode"];
			HttpContext.Current.Session.Remove("CheckCode");
			return checkCode;
		}

		//The admin pages trust the session's entry; a cookie alone proves nothing
		private void SetCookie()
		{
			System.Web.HttpContext.Current.Response.Cookies["Admin"].Value="Admin_Login";
			HttpContext.Current.Session["Admin"]="Admin_Login";
		}

	}
}
