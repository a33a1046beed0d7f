using ForumPortal.Model;

namespace ForumPortal.IDAL
{
	/// <summary>
	/// IPicture 的数据访问接口,由 ForumPortal.Ole.Picture 实现。
	/// </summary>
	public interface IPicture
	{
		PictureInfos GetNewPic(int parentID, int num);
	}
}
