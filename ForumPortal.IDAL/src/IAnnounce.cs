using ForumPortal.Model;

namespace ForumPortal.IDAL
{
	/// <summary>
	/// IAnnounce 的数据访问接口,由 ForumPortal.Ole.Announce 实现。
	/// </summary>
	public interface IAnnounce
	{
		AnnounceInfos GetAnnounce(int num);
		AnnounceContent GetContent(int announceID);
	}
}
