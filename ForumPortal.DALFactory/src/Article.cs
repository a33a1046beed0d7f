/*
 * Creates a fresh ForumPortal.Ole.Article through reflection and returns it typed as IArticle.
 */
using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class Article
    {
        public static ForumPortal.IDAL.IArticle Create()
        {
            
                string path = "ForumPortal.Ole";
                string className = path + ".Article";
                // The cast throws InvalidCastException if that type does not implement IArticle.
                return (ForumPortal.IDAL.IArticle)Assembly.Load(path).CreateInstance(className);
        }
    }
}
