using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class Announce
    {
        public static ForumPortal.IDAL.IAnnounce Create()
        {
                string path = "ForumPortal.Ole";
                // CreateInstance needs the full type name, here ForumPortal.Ole.Announce, not just
                // Announce.
                string ClassNamespace = path + ".Announce";
                object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
                return (ForumPortal.IDAL.IAnnounce)objType;
        }
    }
}
