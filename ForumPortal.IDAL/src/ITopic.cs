/*
 * Declares the topic data access contract: each query returns TopicInfos for a parent ID, as
 * pinned topics, as one page, or as a given number of newest, hot or best topics.
 */
using ForumPortal.Model;

namespace ForumPortal.IDAL
{
	/// <summary>
	/// ITopic 的数据访问接口,由 ForumPortal.Ole.Topic 实现。
	/// </summary>
	public interface ITopic
	{
		TopicInfos GetTopTopicList(int parentID);
		TopicInfos GetTopicList(int parentID, int pageIndex, int pageSize);
		TopicInfos GetNewTopic(int parentID, int num);
		TopicInfos GetHotTopic(int parentID, int num);
		TopicInfos GetBestTopic(int parentID, int num);
	}
}
