/*
 * Holds eleven integer display counts and page sizes, each a plain get/set over a private field.
 * The constructor zeroes them all, and nothing in the class checks that a value is positive or
 * relates one setting to another, so a caller that divides by or loops up to these values must
 * first make sure they were assigned.
 */
namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for NumConfig.
	/// </summary>
	public class NumConfig
	{
        private int _allNewTopicNum;
        private int _allHotTopicNum;
        private int _allBestTopicNum;
        private int _boardBestTopicNum;
        private int _showNewTopicNum;
        private int _allNewPicNum;
        private int _allAnnounceNum;
        private int _sortBoardNum;
        private int _sortUserNum;
        private int _catBoardTopicNum;
        /// <summary>
        /// _pageSize is separate from _catBoardTopicNum; setting one leaves the other unchanged.
        /// </summary>
        private int _pageSize;

		/// <summary>
		/// Each zero matches the default an int field gets anyway, so an object that is never
		/// configured reports 0 for every count.
		/// </summary>
		public NumConfig()
		{
            _allNewTopicNum = 0;			//全部论坛最新话题显示数量
            _allHotTopicNum = 0;			//全部论坛热点话题显示数量
            _allBestTopicNum = 0;			//全部论坛推荐话题显示数量
            _boardBestTopicNum = 0;		//展区论坛推荐话题显示数量
            _showNewTopicNum = 0;			//板块论坛最新话题显示数量
            _allNewPicNum = 0;				//最新图片显示数量
            _allAnnounceNum = 0;			//公告显示数量
            _sortBoardNum = 0;				//热门论坛显示数量
            _sortUserNum = 0;				//排行榜：显示前×名
            _catBoardTopicNum = 0;		//分类下的论坛每页显示文章数量
            _pageSize = 0;					//文章列表页每页最大显示数量
		}

        /// <summary>
        /// AllNewTopicNum through AllAnnounceNum are independent; changing one never alters
        /// another.
        /// </summary>
        public int AllNewTopicNum
        {
            set
            {
                _allNewTopicNum = value;
            }
            get
            {
                return _allNewTopicNum;
            }
        }

        public int AllHotTopicNum
        {
            set
            {
                _allHotTopicNum = value;
            }
            get
            {
                return _allHotTopicNum;
            }
        }

        public int AllBestTopicNum
        {
            set
            {
                _allBestTopicNum = value;
            }
            get
            {
                return _allBestTopicNum;
            }
        }

        public int BoardBestTopicNum
        {
            set
            {
                _boardBestTopicNum = value;
            }
            get
            {
                return _boardBestTopicNum;
            }
        }

        public int ShowNewTopicNum
        {
            set
            {
                _showNewTopicNum = value;
            }
            get
            {
                return _showNewTopicNum;
            }
        }

        public int AllNewPicNum
        {
            set
            {
                _allNewPicNum = value;
            }
            get
            {
                return _allNewPicNum;
            }
        }

        public int AllAnnounceNum
        {
            set
            {
                _allAnnounceNum = value;
            }
            get
            {
                return _allAnnounceNum;
            }
        }

        /// <summary>
        /// SortBoardNum and SortUserNum accept any int, negatives included, exactly as given.
        /// </summary>
        public int SortBoardNum
        {
            set
            {
                _sortBoardNum = value;
            }
            get
            {
                return _sortBoardNum;
            }
        }

        public int SortUserNum
        {
            set
            {
                _sortUserNum = value;
            }
            get
            {
                return _sortUserNum;
            }
        }

        public int CatBoardTopicNum
        {
            set
            {
                _catBoardTopicNum = value;
            }
            get
            {
                return _catBoardTopicNum;
            }
        }

        /// <summary>
        /// With PageSize 20 and 57 items, integer division gives 2 full pages with 17 left over; at
        /// the initial 0 the same division throws DivideByZeroException.
        /// </summary>
        public int PageSize
        {
            set
            {
                _pageSize = value;
            }
            get
            {
                return _pageSize;
            }
        }
	}
}
