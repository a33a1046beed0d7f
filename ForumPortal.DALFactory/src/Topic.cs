/*
 * Creates ITopic instances through reflection; the class name is formed by appending ".Topic" to
 * the assembly name ForumPortal.Ole.
 */
using System.Reflection;
namespace ForumPortal.DALFactory
{
    /// <summary>
    /// Topic 的运用工厂
    /// </summary>
    public class Topic
    {
        public static ForumPortal.IDAL.ITopic Create()
        {
            
                string path = "ForumPortal.Ole";
                string className = path + ".Topic";
                return (ForumPortal.IDAL.ITopic)Assembly.Load(path).CreateInstance(className);
        }
    }
}
