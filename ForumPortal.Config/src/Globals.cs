namespace ForumPortal.Config
{
	/// <summary>
	/// Shared constants. SUCCESS is the string result of a change that succeeded; FAILD is what the
	/// update methods in NumSetting and WebCache return when it failed.
	/// </summary>
	public class Globals
	{
		public Globals()
		{
		}

		#region Propertys

		/// <summary>
		/// 注释错误信息
		/// </summary>
		public static string ErrorMessage=string.Empty;

		/// <summary>
		/// 网站标语
		/// </summary>
		public const string POWER = "powered by dravebex.com";

		/// <summary>
		/// 执行成功标示
		/// </summary>
		public const string SUCCESS = "1";

		/// <summary>
		/// 执行失败标示
		/// </summary>
		public const string FAILD = "-1";

		/// <summary>
		/// 管理的Ajax方法未登录后台时的回答
		/// </summary>
		public const string NOTLOGIN = "请先登录后台";

		/// <summary>
		/// 数据库类型
		/// </summary>
		public const string DALTYPE = "ForumPortal.Ole";

		/// <summary>
		/// 系统版本
		/// </summary>
		public const string VERSION = "ForumPortal.Cms V1.0 (DVBBS AC正式版)";


		#endregion
	}
}
