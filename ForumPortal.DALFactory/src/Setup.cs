/*
 * Produces an ISetup by loading ForumPortal.Ole and creating its Setup class through reflection.
 */
using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class Setup
    {
        public static ForumPortal.IDAL.ISetup Create()
        {
            
                string path = "ForumPortal.Ole";
                string className = path + ".Setup";
                // The full type name must match the class in that assembly exactly, or null comes
                // back.
                return (ForumPortal.IDAL.ISetup)Assembly.Load(path).CreateInstance(className);
        }
    }
}
