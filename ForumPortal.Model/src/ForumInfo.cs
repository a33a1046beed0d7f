/*
 * Carries seven forum statistics as strings, filled either by the seven-argument constructor or
 * one property at a time. Because every value is text, the class neither checks that the counts
 * are numeric nor relates them, for example TodayNum to PostNum or MaxPostNum.
 */
namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for ForumInfo.
	/// </summary>
	public class ForumInfo
	{
        private string _todayNum;
        private string _yesterdayNum;
        private string _topicNum;
        private string _postNum;
        private string _maxPostNum;
        private string _userNum;
        private string _lastUser;

		/// <summary>
		/// Leaves all seven fields null until the setters are used.
		/// </summary>
		public ForumInfo()
		{
		}

        /// <summary>
        /// Arguments are stored in the order today, yesterday, topics, posts, max posts, users,
        /// last user; since all are strings, a swapped pair compiles and is stored as given.
        /// </summary>
        public ForumInfo(string todayNum, string yesterdayNum, string topicNum, string postNum, string maxPostNum, string userNum, string lastUser)
        {
            _todayNum = todayNum;
            _yesterdayNum = yesterdayNum;
            _topicNum = topicNum;
            _postNum = postNum;
            _maxPostNum = maxPostNum;
            _userNum = userNum;
            _lastUser = lastUser;
        }

        /// <summary>
        /// A caller summing counts must parse them first: TodayNum "12" joined with YesterdayNum
        /// "8" as strings gives "128", not 20.
        /// </summary>
        public string TodayNum
        {
            get
            {
                return this._todayNum;
            }
            set
            {
                this._todayNum = value;
            }
        }

        public string YesterdayNum
        {
            get
            {
                return this._yesterdayNum;
            }
            set
            {
                this._yesterdayNum = value;
            }
        }

        public string TopicNum
        {
            get
            {
                return this._topicNum;
            }
            set
            {
                this._topicNum = value;
            }
        }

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

        public string MaxPostNum
        {
            get
            {
                return this._maxPostNum;
            }
            set
            {
                this._maxPostNum = value;
            }
        }

        public string UserNum
        {
            get
            {
                return this._userNum;
            }
            set
            {
                this._userNum = value;
            }
        }

        public string LastUser
        {
            get
            {
                return this._lastUser;
            }
            set
            {
                this._lastUser = value;
            }
        }
	}
}
