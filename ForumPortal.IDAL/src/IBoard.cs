/*
 * Declares the board data access contract: queries that return BoardInfos by show or collect flag,
 * by parent, category or count, two setters that return a string, and a category-and-board lookup
 * by board ID.
 */
using ForumPortal.Model;

namespace ForumPortal.IDAL
{
	/// <summary>
	/// IBoard 的数据访问接口,由 ForumPortal.Ole.Board 实现。
	/// </summary>
	public interface IBoard
	{
		BoardInfos GetShowBoard(bool isShow);
		BoardInfos GetCollectedBoard(bool isCollected);
		string SetBoardDisplay(int boardID,bool flag);
		string SetBoardCollect(int boardID,bool flag);
		BoardInfos GetAllBoard(int parentID);
		BoardInfos GetCategoryBoardList(int parentID);
		BoardInfos GetCategoryList();
		BoardInfos GetSortBoard(int num);
		CategoryAndBoard GetCategoryAndBoard(int boardID);
	}
}
