/*
 * Holds seven site settings as strings that only the constructors write; the getters read them
 * back, and nothing changes them after construction.
 */
namespace ForumPortal.Model
{
    /// <summary>
    /// Summary description for SiteInfo.
    /// </summary>
    public class SiteInfo
    {
        private string _siteName;
        private string _forumPath;
        private string _siteAbs;
        private string _keyWords;
        private string _isClose;
        private string _closeReason;
        private string _copyright;

        public SiteInfo()
        {
        }

        /// <summary>
        /// Positional strings: here the second argument is the forum path, so
        /// SiteInfo("A","/f","B",...) gives ForumPath "/f" and SiteAbs "B".
        /// </summary>
        public SiteInfo(string siteName, string forumPath, string siteAbs, string siteKeyWords, string isClose, string closeReason, string copyright)
        {
            _siteName = siteName;
            _forumPath = forumPath;
            _siteAbs = siteAbs;
            _keyWords = siteKeyWords;
            _isClose = isClose;
            _closeReason = closeReason;
            _copyright = copyright;
        }

        /// <summary>
        /// Has no forumPath parameter, so ForumPath stays null and the second argument becomes
        /// SiteAbs; a caller passing six strings picks this overload, and any path it meant to give
        /// shifts into the other fields.
        /// </summary>
        public SiteInfo(string siteName, string siteAbs, string siteKeyWords, string isClose, string closeReason, string copyright)
        {
            _siteName = siteName;
            _siteAbs = siteAbs;
            _keyWords = siteKeyWords;
            _isClose = isClose;
            _closeReason = closeReason;
            _copyright = copyright;
        }

        public string SiteName
        {
            get
            {
                return _siteName;
            }
        }

        public string ForumPath
        {
            get
            {
                return _forumPath;
            }
        }

        public string SiteAbs
        {
            get
            {
                return _siteAbs;
            }
        }

        public string KeyWords
        {
            get
            {
                return _keyWords;
            }
        }

        /// <summary>
        /// IsClose is text, not a bool, so callers must compare it against whatever string the
        /// source stores.
        /// </summary>
        public string IsClose
        {
            get
            {
                return _isClose;
            }
        }

        public string CloseReason
        {
            get
            {
                return _closeReason;
            }
        }

        public string Copyright
        {
            get
            {
                return _copyright;
            }
        }
    }
}
