/*
 * Loads the ForumPortal.Ole assembly by name and returns a new instance of its Admin class as an
 * IAdmin.
 */
using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class Admin
    {
        public static ForumPortal.IDAL.IAdmin Create()
        {           
                string path = "ForumPortal.Ole";
                string className = path + ".Admin";                              
                return (ForumPortal.IDAL.IAdmin)Assembly.Load(path).CreateInstance(className);
        }
    }
}
