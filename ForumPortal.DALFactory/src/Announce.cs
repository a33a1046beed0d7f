/*
 * Builds an IAnnounce through reflection, loading ForumPortal.Ole and creating its Announce type
 * on each call.
 */
using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class Announce
    {
        public static ForumPortal.IDAL.IAnnounce Create()
        {
                string path = "ForumPortal.Ole";
                string className = path + ".Announce";
                // CreateInstance returns null if no such type exists.
                return (ForumPortal.IDAL.IAnnounce)Assembly.Load(path).CreateInstance(className);
        }
    }
}
