using ForumPortal.Model;

namespace ForumPortal.IDAL
{
	/// <summary>
	/// IUser 的数据访问接口,由 ForumPortal.Ole.User 实现。
	/// </summary>
	public interface IUser
	{
		UserInfos GetSortUser(int num);
	}
}
