/*
 * Reads integer parameters from the current request's query string. IsNumeric screens the text
 * with a regular expression, and ToInt adds an Int32 parse, so GetQueryInt yields 0 for a missing,
 * non-numeric, fractional or out-of-range value.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;

namespace ForumPortal.BLL
{
	/// <summary>
	/// 处理获取的参数
	/// </summary>
	public class Querys
	{
		public Querys()
		{
		}

		/// <summary>
		/// 获取参数
		/// </summary>
		/// <param name="paramName"></param>
		/// <returns></returns>
		public static int GetQueryInt(string paramName)
		{
			// A missing parameter comes back as null, and ToInt maps that to 0.
			string qs=HttpContext.Current.Request.QueryString[paramName];
			return ToInt(qs);
		}

		/// <summary>
		/// 判断字符串是否为数字
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static bool IsNumeric(string str)
		{
			if (str!=string.Empty && str!=null)
			{
				// Accepts an optional minus, digits, an optional dot and more digits: "-12", "3.5"
				// and "12." match, while ".5" and "+3" do not.
				Regex regex=new Regex(@"^[-]?\d+[.]?\d*$");
				return regex.IsMatch(str);
			}
			else
				return false;
		}

		/// <summary>
		/// 将字符串转为数字
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static int ToInt(string str)
		{
			int result;
			//A decimal or a number out of int's range counts as no number
			if (!IsNumeric(str) || !int.TryParse(str, out result))
				return 0;
			else
				return result;
		}
	}
}
