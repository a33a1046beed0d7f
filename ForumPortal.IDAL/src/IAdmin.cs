using ForumPortal.Model;

namespace ForumPortal.IDAL
{
	/// <summary>
	/// IAdmin 的数据访问接口,由 ForumPortal.Ole.Admin 实现。
	/// </summary>
	public interface IAdmin
	{
		string CheckAdminLogin(string adminName,string pwd);
	}
}
