namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for Article.
	/// </summary>
	public class Article
	{
		public Article()
		{
			// Flag starts at 1 rather than the int default of 0, so a caller that never sets it
			// reads 1.
			Flag = 1;
		}

		public string Title
        {
            set 
            {
                _title = value;
            }
            get
            {
                return _title;
            }
        }

		public string PostUser
        {
            set 
            {
                _postUser = value;
            }
            get
            {
                return _postUser;
            }
        }

        /// <summary>
        /// The posting date is text and is never parsed here.
        /// </summary>
        public string PostDate
        {
            set 
            {
                _postDate = value;
            }
            get
            {
                return _postDate;
            }
        }

        /// <summary>
        /// Get or Set the "HitNum" attribute of this article
        /// </summary>
        public string HitNum
        {
            // Held as text, not a number, so changing a hit count means parsing and formatting it
            // outside this class.
            set 
            {
                _hitNum = value;
            }
            get
            {
                return _hitNum;
            }
        }

        /// <summary>
        /// Get or Set the "ReplyNum" attribute of this article
        /// </summary>
        public string ReplyNum
        {
            // Text like HitNum, so it can be null or non-numeric when read.
            set 
            {
                _replyNum = value;
            }
            get
            {
                return _replyNum;
            }
        }

        /// <summary>
        /// Get or Set the "Content" attribute of this article
        /// </summary>
        public string Content
        {
            set 
            {
                _content = value;
            }
            get
            {
                return _content;
            }
        }

        /// <summary>
        /// Get or Set the "Flag" attribute of this article
        /// </summary>
        public int Flag
        {
            set 
            {
                _flag = value;
            }
            get
            {
                return _flag;
            }
        }

        /// <summary>
        /// Get or Set the "BoardID" attribute of this article
        /// </summary>
        public string BoardID
        {
            // The board key is text here, while BoardInfo.BoardID is an int; converting between
            // them is left to callers.
            set 
            {
                _boardID = value;
            }
            get
            {
                return _boardID;
            }
        }

        private string _title;
        private string _postUser;
        private string _postDate;
        private string _hitNum;
        private string _replyNum;
        private string _content;
        private int _flag;
        private string _boardID;


    }
}
