using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class Setup
    {
        public static ForumPortal.IDAL.ISetup Create()
        {
            
                string path = "ForumPortal.Ole";
                string ClassNamespace = path + ".Setup";
                // Requires a public parameterless constructor on ForumPortal.Ole.Setup, else
                // CreateInstance throws.
                object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
                return (ForumPortal.IDAL.ISetup)objType;
        }
    }
}
