/*
 * Loads ForumPortal.Ole by assembly name, then creates ForumPortal.Ole.Board with its public
 * parameterless constructor and returns it as IBoard.
 */
using System.Reflection;
namespace ForumPortal.DALFactory
{
    public class Board
    {
        public static ForumPortal.IDAL.IBoard Create()
        {
            
                string path = "ForumPortal.Ole";
                string className = path + ".Board";
                return (ForumPortal.IDAL.IBoard)Assembly.Load(path).CreateInstance(className);
        }
    }
}
