/*
 * Looks up one topic's article through the data layer on every call, with no caching; a missing
 * topic comes back flagged rather than null.
 */
using ForumPortal.IDAL;
using ForumPortal.DALFactory;
using ForumPortal.Model;

namespace ForumPortal.BLL
{
	/// <summary>
	/// Summary description for Article.
	/// </summary>
	public class Article
	{
		public Article()
		{	
		}
		
		public ForumPortal.Model.Article GetArticle(int topicID)
		{
			IArticle article=ForumPortal.DALFactory.Article.Create();
			return article.GetArticle(topicID);
		}

	}
}
