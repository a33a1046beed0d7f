/*
 * Turns the UBB markup of forum posts into HTML. The text is HTML-encoded first. Each pattern in
 * the rule table is then applied in table order, and each one repeats until it no longer matches.
 * Line breaks become br tags at the end.
 */
using System.Text.RegularExpressions;
using System.Web;

namespace ForumPortal.Utility
{
	/// <summary>
	/// 将论坛帖子的UBB代码转换为HTML。
	/// </summary>
	public class UBB
	{
		private static readonly string[,] rules = new string[,]
		{
			{ @"\[b\](.*?)\[/b\]", "<b>$1</b>" },
			{ @"\[i\](.*?)\[/i\]", "<i>$1</i>" },
			{ @"\[u\](.*?)\[/u\]", "<u>$1</u>" },
			{ @"\[url\](https?://[^\[""]*?|ftp://[^\[""]*?)\[/url\]", "<a href=\"$1\" target=\"_blank\">$1</a>" },
			{ @"\[url=(https?://[^\]""]*|ftp://[^\]""]*)\](.*?)\[/url\]", "<a href=\"$1\" target=\"_blank\">$2</a>" },
			{ @"\[img\](https?://[^\[""]*?)\[/img\]", "<img src=\"$1\" border=\"0\" />" },
			{ @"\[color=([#\w]+)\](.*?)\[/color\]", "<font color=\"$1\">$2</font>" },
			{ @"\[size=([1-7])\](.*?)\[/size\]", "<font size=\"$1\">$2</font>" },
			{ @"\[quote\](.*?)\[/quote\]", "<blockquote>$1</blockquote>" }
		};

		/// <summary>
		/// 转换帖子内容
		/// </summary>
		/// <param name="content">UBB代码写成的帖子内容</param>
		/// <param name="boardID">帖子所在的板块</param>
		/// <returns>HTML</returns>
		public static string UBBToHTML(string content, int boardID)
		{
			if (content == null)
				return string.Empty;
			// Encoding first means any raw HTML in a post shows as text, so the only tags in the
			// output are the ones the rules produce.
			string html = HttpUtility.HtmlEncode(content);
			for (int i = 0; i < rules.GetLength(0); i++)
			{
				Regex regex = new Regex(rules[i, 0], RegexOptions.IgnoreCase | RegexOptions.Singleline);
				// 反复替换,直到不再有此种标签,嵌套的标签也一并替换
				while (regex.IsMatch(html))
					html = regex.Replace(html, rules[i, 1]);
			}
			// Windows line ends are folded to a plain newline first, so each break yields exactly
			// one br.
			return html.Replace("\r\n", "\n").Replace("\n", "<br />");
		}
	}
}
