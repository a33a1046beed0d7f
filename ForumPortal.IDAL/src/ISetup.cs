using ForumPortal.Model;

namespace ForumPortal.IDAL
{
	/// <summary>
	/// ISetup 的数据访问接口,由 ForumPortal.Ole.Setup 实现。
	/// </summary>
	public interface ISetup
	{
		bool ConnIsFine();
		string UpdateDataBase();
	}
}
