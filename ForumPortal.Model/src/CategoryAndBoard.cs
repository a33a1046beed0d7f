/*
 * Puts one board's ID, name and readme beside a category's ID, name and readme in a single object,
 * all freely settable.
 */
namespace ForumPortal.Model
{
	/// <summary>
	/// CategoryAndBoard 的摘要说明。
	/// </summary>
	public class CategoryAndBoard
	{
		/// <summary>
		/// IDs start at 0 and the four strings at null; nothing links BoardID to CategoryID, so
		/// callers must keep the pair consistent.
		/// </summary>
		public CategoryAndBoard()
		{
		}

		public int BoardID
		{
			get{ return _boardID; }
			set{ _boardID = value; }
		}
		public string BoardName
		{
			get{ return _boardName; }
			set{ _boardName = value; }
		}
		public string BoardReadme
		{
			get{ return _boardReadme; }
			set{ _boardReadme = value; }
		}

		public int CategoryID
		{
			get{ return _categoryID; }
			set{ _categoryID = value; }
		}
		public string CategoryName
		{
			get{ return _categoryName; }
			set{ _categoryName = value; }
		}
		public string CategoryReadme
		{
			get{ return _categoryReadme; }
			set{ _categoryReadme = value; }
		}

		private int _boardID             ;
		private	string _boardName        ;
		private	string _boardReadme      ;

		private	int _categoryID          ;
		private	string _categoryName     ;
		private	string _categoryReadme   ;

	}
}
