using ForumPortal.Model;

namespace ForumPortal.IDAL
{
	/// <summary>
	/// IForum 的数据访问接口,由 ForumPortal.Ole.Forum 实现。
	/// </summary>
	public interface IForum
	{
		ForumInfo GetForumInfo();
	}
}
