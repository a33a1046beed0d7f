using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class User
    {
        public static ForumPortal.IDAL.IUser Create()
        {
            
                string path = "ForumPortal.Ole";
                string ClassNamespace = path + ".User";
                // Type lookup is case-sensitive, so the suffix must match ForumPortal.Ole.User
                // exactly.
                object objType =Assembly.Load(path).CreateInstance(ClassNamespace);
                return (ForumPortal.IDAL.IUser)objType;
        }
    }
}
