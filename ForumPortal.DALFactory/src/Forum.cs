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
				string ClassNamespace = path + ".Forum";
                // Each call returns a new instance; repeated loads reuse the already-loaded
                // assembly.
                object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
                return (ForumPortal.IDAL.IForum)objType;
		}
	}
}
