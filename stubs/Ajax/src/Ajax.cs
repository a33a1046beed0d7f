// Stand-in for Ajax.NET (assembly Ajax), which no package registry serves: [AjaxMethod], Utility.RegisterTypeForAjax
// and the HTTP handler (registered in Web.Config) that runs a registered method for the page's script.
using System;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Ajax
{
	/// <summary>
	/// Marks a public method that a page's script may call through the handler.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class AjaxMethodAttribute : Attribute
	{
	}

	public class Utility
	{
		/// <summary>
		/// Adds to the current page a script that defines, under the type's full name, one function per
		/// [AjaxMethod] method; a call posts its arguments to the handler and returns its string result,
		/// or hands it to a callback given as the last argument.
		/// </summary>
		public static void RegisterTypeForAjax(Type type)
		{
			Page page = (Page)HttpContext.Current.Handler;
			StringBuilder js = new StringBuilder();
			if (!page.ClientScript.IsClientScriptBlockRegistered(typeof(Utility), "Ajax"))
				page.ClientScript.RegisterClientScriptBlock(typeof(Utility), "Ajax",
					"function AjaxCall(t,m,a){var cb=a.length&&typeof a[a.length-1]=='function'?a[a.length-1]:null;" +
					"var q='t='+encodeURIComponent(t)+'&m='+m;for(var i=0;i<a.length-(cb?1:0);i++)q+='&a='+encodeURIComponent(a[i]);" +
					"var x=new XMLHttpRequest();x.open('POST','" + VirtualPathUtility.ToAbsolute("~/ajax.ashx") + "',!!cb);" +
					"x.setRequestHeader('Content-Type','application/x-www-form-urlencoded');" +
					"if(cb)x.onreadystatechange=function(){if(x.readyState==4)cb(x.responseText);};x.send(q);return cb?null:x.responseText;}\n", true);
			string name = string.Empty;
			foreach (string part in type.FullName.Split('.'))
			{
				name += (name == string.Empty ? "window." : ".") + part;
				js.Append(name + "=" + name + "||{};");
			}
			foreach (MethodInfo method in type.GetMethods())
				if (method.IsDefined(typeof(AjaxMethodAttribute), true))
					js.Append(name + "." + method.Name + "=function(){return AjaxCall('" + type.FullName + ", " + type.Assembly.GetName().Name + "','" + method.Name + "',arguments);};");
			page.ClientScript.RegisterClientScriptBlock(typeof(Utility), type.FullName, js.ToString(), true);
		}
	}

	/// <summary>
	/// Creates the posted type with its parameterless constructor and sends back the string result of
	/// the posted [AjaxMethod] method, called with the posted string arguments and the session state.
	/// </summary>
	public class AjaxHandler : IHttpHandler, System.Web.SessionState.IRequiresSessionState
	{
		public bool IsReusable
		{
			get { return true; }
		}

		public void ProcessRequest(HttpContext context)
		{
			Type type = Type.GetType(context.Request.Form["t"], true);
			MethodInfo method = type.GetMethod(context.Request.Form["m"]);
			if (method == null || !method.IsDefined(typeof(AjaxMethodAttribute), true))
				throw new HttpException(404, "No such Ajax method");
			object[] args = context.Request.Form.GetValues("a") ?? new string[0];
			context.Response.ContentType = "text/plain";
			context.Response.Write(method.Invoke(Activator.CreateInstance(type), args));
		}
	}
}
