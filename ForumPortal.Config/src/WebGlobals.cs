using ForumPortal.Utility;

namespace ForumPortal.Config
{
	/// <summary>
	/// Static fields are shared by every request and thread, so a value set while serving one page
	/// is seen by all others.
	/// </summary>
	public class WebGlobals
	{
		/// <summary>
		/// 网站标题
		/// </summary>
		public static string Title;
		/// <summary>
		/// 关键字
		/// </summary>
		public static string KeyWords;
		/// <summary>
		/// 描述
		/// </summary>
		public static string Description;

        /// <summary>
		/// 导航
		/// </summary>
		public static string Nav;

        /// <summary>
		/// 论坛
		/// </summary>
		public static string Gobbs;

		/// <summary>
		/// 异常信息
		/// </summary>
		public static string ErrorMessage;
	}
}
