/*
 * Carries one board's name, numeric ID, logo, post count text and readme as settable properties,
 * with constructors that fill the first two or three.
 */
namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for BoardInfo.
	/// </summary>
	public class BoardInfo
	{
		private string _boardName;
        private int _boardID;
        private string _boardLogo;
		private string _postNum;
		private string _boardReadme;

		/// <summary>
		/// Leaves BoardID at 0 and every string null until set.
		/// </summary>
		public BoardInfo()
		{
		}

		/// <summary>
		/// BoardLogo, PostNum and BoardReadme stay null here; callers must set them through the
		/// properties if they need them.
		/// </summary>
		public BoardInfo(string boardName,int boardID)
		{
			_boardName = boardName;
            _boardID = boardID;
		}

		public BoardInfo(string boardName, int boardID, string boardLogo)
		{
			_boardName = boardName;
            _boardID = boardID;
            _boardLogo = boardLogo;
		}

		public string BoardName
		{
			get
			{
				return this._boardName;
			}
			set
			{
				this._boardName = value;
			}
		}

        public int BoardID
		{
			get
			{
				return this._boardID;
			}
			set
			{
                this._boardID = value;
			}
		}

        public string BoardLogo
        {
            get
            {
                return this._boardLogo;
            }
            set
            {
                this._boardLogo = value;
            }
        }

		/// <summary>
		/// PostNum is a string, so any arithmetic on it needs parsing first.
		/// </summary>
		public string PostNum
		{
			get
			{
				return this._postNum;
			}
			set
			{
				this._postNum = value;
			}
		}

		public string BoardReadme
		{
			get
			{
				return this._boardReadme;
			}
			set
			{
				this._boardReadme = value;
			}
		}
	}
}
