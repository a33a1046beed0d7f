using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class Picture
    {
        public Picture()
        {
        }
        public static ForumPortal.IDAL.IPicture Create()
        {
                            
                // The assembly name doubles as the namespace prefix, so renaming either breaks the
                // lookup.
                string path = "ForumPortal.Ole";
                string ClassNamespace = path + ".Picture";
                object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
                return (ForumPortal.IDAL.IPicture)objType;
        }
    }
}
