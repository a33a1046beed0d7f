/*
 * Returns a newly created ForumPortal.Ole.User as IUser, creating it through reflection on the
 * assembly loaded by name.
 */
using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class User
    {
        public static ForumPortal.IDAL.IUser Create()
        {
            
                string path = "ForumPortal.Ole";
                string className = path + ".User";
                // A missing type yields null instead of an exception.
                return (ForumPortal.IDAL.IUser)Assembly.Load(path).CreateInstance(className);
        }
    }
}
