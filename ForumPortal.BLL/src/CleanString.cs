/*
 * Prepares user text for display and checks numeric input: InputText trims the text, HTML-escapes
 * double quotes and angle brackets, then turns apostrophes into spaces, and InputIsNumber accepts
 * only text that converts to an Int32 with no leading zero.
 */
using System;
using System.Text;
using ForumPortal.Utility;

namespace ForumPortal.BLL
{
	/// <summary>
	/// Summary description for CleanString.
	/// </summary>
	public class CleanString
	{
		public CleanString()
		{
		}

		#region 清楚输入字符串


		/// <summary>
		/// 清除输入字符串
		/// </summary>
		/// <param name="inputString"></param>
		/// <returns></returns>
		public static string InputText(string inputString)
		{
			// A null or empty input skips the whole block, so the method then returns the empty
			// string.
			StringBuilder sb = new StringBuilder();
			if(inputString !=null && inputString !=string.Empty)
			{
				inputString=inputString.Trim();

				for(int i = 0; i < inputString.Length; i ++)
				{
					switch(inputString[i])
					{
						case '"':
							sb.Append("&quot;");
							break;
						case '<':
							sb.Append("&lt;");
							break;
						case '>':
							sb.Append("&gt;");
							break;
						case '=':
						default:
							sb.Append(inputString[i]);
							break;
					}
				}

				//输出HTML编码之前所做的代码校验工作
				sb.Replace("'", " ");	//SQL注入

			}
			// Trace: " a<b 'x' " is trimmed to "a<b 'x'", escaped to "a&lt;b 'x'", then returned
			// as "a&lt;b  x ".
			return sb.ToString();
		}
		#endregion

		#region 判断是否是有效输入的数字


		/// <summary>
		/// 需判断是否是有效的输入数字
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public static bool InputIsNumber(string input)
		{
			try
			{
				Convert.ToInt32(input.Trim());
				// "0" passes but "07" is rejected here; a null input throws at Trim and reaches
				// the catch, so the result is false.
				if (input.Trim().Length>1 && input.Trim().Substring(0,1)=="0")
					return false;
				else
					return true;
			}
			catch 
			{
				return false;
			}
		}
		#endregion 
	}
}
