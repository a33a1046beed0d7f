using ForumPortal.Model;

namespace ForumPortal.IDAL
{
	/// <summary>
	/// IArticle 的数据访问接口,由 ForumPortal.Ole.Article 实现。
	/// </summary>
	public interface IArticle
	{
		ForumPortal.Model.Article GetArticle(int topicID);
	}
}
