namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for AnnounceContent.
	/// </summary>
	public class AnnounceContent
	{
        /// <summary>
        /// All four fields stay null until set, since the empty constructor assigns nothing.
        /// </summary>
        private string _title;
        private string _content;
        private string _userName;
        /// <summary>
        /// The date is held as text, so nothing here checks its format or lets announcements be
        /// ordered by it without parsing first.
        /// </summary>
        private string _addDate;

        public AnnounceContent()
        {
        }

        /// <summary>
        /// Get or Set the "Title" attrubute of the specified announcement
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
        /// Get or Set the "Content" attrubute of the specified announcement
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
        /// Get or Set the "UserName" attrubute of the specified announcement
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

        /// <summary>
        /// Get or Set the "AddDate" attrubute of the specified announcement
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

	}
}
