/*
 * Holds nine independent integer settings, each a plain get/set over a private field; nothing
 * validates the values or ties one to another.
 */
namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for CacheTimes.
	/// </summary>
	public class CacheTimes
	{
		/// <summary>
		/// Assigns nothing, so every setting reads 0 until a caller sets it.
		/// </summary>
		public CacheTimes()
		{
		}

		public int AllHotTopic
		{
			set
			{
				_allHotTopic = value;
			}
			get
			{
				return _allHotTopic;
			}
		}

		public int AllBestTopic
		{
			set
			{
				_allBestTopic = value;
			}
			get
			{
				return _allBestTopic;
			}
		}

		public int AllNewTopic
		{
			set
			{
				_allNewTopic = value;
			}
			get
			{
				return _allNewTopic;
			}
		}

		public int SortBoard
		{
			set
			{
				_sortBoard = value;
			}
			get
			{
				return _sortBoard;
			}
		}

		public int Announce
		{
			set
			{
				_announce = value;
			}
			get
			{
				return _announce;
			}
		}

		public int ForumInfo
		{
			set
			{
				_forumInfo = value;
			}
			get
			{
				return _forumInfo;
			}
		}

		public int AllNewPicture
		{
			set
			{
				_allNewPicture = value;
			}
			get
			{
				return _allNewPicture;
			}
		}

        /// <summary>
        /// IndexTopics and SortUser follow the same pattern as the seven above; a zero or negative
        /// value is stored as given.
        /// </summary>
        public int IndexTopics
        {
            set
            {
                _indexTopics = value;
            }
            get
            {
                return _indexTopics;
            }
        }

        public int SortUser
        {
            set
            {
                _sortUser = value;
            }
            get
            {
                return _sortUser;
            }
        }

        /// <summary>
        /// The backing fields sit after the properties; the order has no effect, and each starts at
        /// 0 until assigned.
        /// </summary>
        private int _allHotTopic;
        private int _allBestTopic;
        private int _allNewTopic;
        private int _sortBoard;
        private int _announce;
        private int _forumInfo;
        private int _allNewPicture;
        private int _indexTopics;
        private int _sortUser;
	}
}
