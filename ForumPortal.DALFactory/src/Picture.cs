/*
 * Returns a new ForumPortal.Ole.Picture as IPicture by loading that assembly through reflection.
 */
using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class Picture
    {
        /// <summary>
        /// The constructor does nothing, because Create is static and needs no instance.
        /// </summary>
        public Picture()
        {
        }
        public static ForumPortal.IDAL.IPicture Create()
        {
                            
                string path = "ForumPortal.Ole";
                string className = path + ".Picture";
                return (ForumPortal.IDAL.IPicture)Assembly.Load(path).CreateInstance(className);
        }
    }
}
