namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for TopicInfo.
	/// </summary>
	public class TopicInfo
	{
        private string _title;
        /// <summary>
        /// Stays 0 until set; nothing enforces uniqueness.
        /// </summary>
        private int _topicID;
        /// <summary>
        /// The date is kept as text and never parsed here, so ordering by it needs conversion.
        /// </summary>
        private string _addDate;
        private string _userName;

		/// <summary>
		/// Title, date and user name stay null until set, unlike UserInfo, which starts its name as
		/// empty.
		/// </summary>
		public TopicInfo()
		{
		}

        /// <summary>
        /// Get or Set the "Title" attrubute of the specified topic
        /// </summary>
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

        /// <summary>
        /// Get or Set the "TopicID" attrubute of the specified topic
        /// </summary>
        public int TopicID
        {
            set 
            {
                _topicID = value;
            }
            get
            {
                return _topicID;
            }
        }

        /// <summary>
        /// Get or Set the "AddDate" attrubute of the specified topic
        /// </summary>
        public string AddDate
        {
            set 
            {
                _addDate = value;
            }
            get
            {
                return _addDate;
            }
        }

        /// <summary>
        /// Get or Set the "UserName" attrubute of the specified topic
        /// </summary>
        public string UserName
        {
            set 
            {
                _userName = value;
            }
            get
            {
                return _userName;
            }
        }

	}
}
