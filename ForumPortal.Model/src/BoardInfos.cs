/*
 * Groups BoardInfo objects under one category name and ID, keeping them in insertion order in a
 * list that can be counted, copied to an array or enumerated directly.
 */
using System;
using System.Collections;

namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for BoardInfos.
	/// </summary>
	public class BoardInfos
	{
		private string _categoryName;
        private int _categoryID;

		private ArrayList arrBoards = new ArrayList();

		public BoardInfos()
		{
		}

		public string CategoryName
		{
			set
			{
				_categoryName = value;
			}
			get
			{
				return _categoryName;
			}
		}

		public int CategoryID
		{
			set
			{
				_categoryID = value;
			}
			get
			{
				return _categoryID;
			}
		}

		public void AddBoard(BoardInfo boardInfo)
		{
			arrBoards.Add(boardInfo);
		}

		public void RemoveBoard(BoardInfo boardInfo)
		{
			arrBoards.Remove(boardInfo);
		}

		public bool ContainsBoard(BoardInfo boardInfo)
		{
			return arrBoards.Contains(boardInfo);
		}

		/// <summary>
		/// A method, not a property; it reports the live list size, duplicates included.
		/// </summary>
		public int Count()
		{
			return arrBoards.Count;
		}

		public BoardInfo[] GetBoardInfos()
		{
			BoardInfo[] boardInfos = new BoardInfo[arrBoards.Count];
            arrBoards.CopyTo(boardInfos,0);
			return boardInfos;
		}

        /// <summary>
        /// Enumerates the live list, so adding or removing boards while enumerating makes the
        /// enumerator throw.
        /// </summary>
        public IEnumerator getEnumerator()
        {
            return this.arrBoards.GetEnumerator();
        }

	}
}
