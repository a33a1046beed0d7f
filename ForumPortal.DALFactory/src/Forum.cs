/*
 * Returns a new ForumPortal.Ole.Forum as IForum, loading that assembly through reflection on every
 * call.
 */
using System.Reflection;
namespace ForumPortal.DALFactory
{
	/// <summary>
	/// Forum 的运用工厂
	/// </summary>
	public class Forum
	{
		public static ForumPortal.IDAL.IForum Create()
		{
            
				string path = "ForumPortal.Ole";
				string className = path + ".Forum";
                // Assembly.Load throws if the assembly cannot be found.
                return (ForumPortal.IDAL.IForum)Assembly.Load(path).CreateInstance(className);
		}
	}
}
