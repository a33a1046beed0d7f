/*
 * Describes one link with six string fields, ID, type, name, URL, logo and description, each read
 * and written through its own property with no checks.
 */
namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for LinkInfo.
	/// </summary>
	public class LinkInfo
	{
        private string _linkID;
        private string _linkType;
        private string _linkName;
        private string _linkUrl;
        private string _linkLogo;
        private string _linkDescription;


		/// <summary>
		/// Leaves all six fields null, so a caller reading LinkLogo or LinkDescription before
		/// setting them gets null rather than an empty string.
		/// </summary>
		public LinkInfo()
		{
		}

        /// <summary>
        /// LinkID and LinkType are strings, so comparing or ordering them is textual: "10" sorts
        /// before "9".
        /// </summary>
        public string LinkID
        {
            set
            {
                _linkID = value;
            }
            get
            {
                return _linkID;
            }
        }

        public string LinkType
        {
            set
            {
                _linkType = value;
            }
            get
            {
                return _linkType;
            }
        }

        public string LinkName
        {
            set
            {
                _linkName = value;
            }
            get
            {
                return _linkName;
            }
        }

        /// <summary>
        /// The URL is stored exactly as given; nothing here checks its form.
        /// </summary>
        public string LinkUrl
        {
            set
            {
                _linkUrl = value;
            }
            get
            {
                return _linkUrl;
            }
        }

        public string LinkLogo
        {
            set
            {
                _linkLogo = value;
            }
            get
            {
                return _linkLogo;
            }
        }

        public string LinkDescription
        {
            set
            {
                _linkDescription = value;
            }
            get
            {
                return _linkDescription;
            }
        }

	}
}
