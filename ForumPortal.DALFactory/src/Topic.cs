using System.Reflection;
namespace ForumPortal.DALFactory
{
    /// <summary>
    /// Topic 的运用工厂
    /// </summary>
    public class Topic
    {
        /// <summary>
        /// Callers must be ready for null when ForumPortal.Ole has no Topic class.
        /// </summary>
        public static ForumPortal.IDAL.ITopic Create()
        {
            
                string path = "ForumPortal.Ole";
                string ClassNamespace = path + ".Topic";
                object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
                return (ForumPortal.IDAL.ITopic)objType;
        }
    }
}
