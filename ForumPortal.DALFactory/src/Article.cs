using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class Article
    {
        public static ForumPortal.IDAL.IArticle Create()
        {
            
                string path = "ForumPortal.Ole";
                string ClassNamespace = path + ".Article";
                // Assembly.Load throws when ForumPortal.Ole cannot be resolved, and nothing here
                // catches it.
                object objType =Assembly.Load(path).CreateInstance(ClassNamespace);
                return (ForumPortal.IDAL.IArticle)objType;
        }
    }
}
