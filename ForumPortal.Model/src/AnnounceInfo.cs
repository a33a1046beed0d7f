namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for AnnounceInfo.
	/// </summary>
	public class AnnounceInfo
	{
        private string _title;
        /// <summary>
        /// Defaults to 0 until set; nothing here keeps IDs unique or positive.
        /// </summary>
        private int _announceID;
        /// <summary>
        /// Stored as unparsed text, so callers that sort or compare dates must convert it
        /// themselves.
        /// </summary>
        private string _addDate;

        public AnnounceInfo()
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
        /// Get or Set the "AnnounceID" attrubute of the specified announcement
        /// </summary>
        public int AnnounceID
        {
            set 
            {
                _announceID = value;
            }
            get
            {
                return _announceID;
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
