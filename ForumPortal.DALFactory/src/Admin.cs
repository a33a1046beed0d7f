using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class Admin
    {
        public static ForumPortal.IDAL.IAdmin Create()
        {           
                string path = "ForumPortal.Ole";
                string ClassNamespace = path + ".Admin";                              
                // A missing type yields null, not an exception; the cast returns null.
                object objType =Assembly.Load(path).CreateInstance(ClassNamespace);
                return (ForumPortal.IDAL.IAdmin)objType;
        }
    }
}
