/*
 * Holds five strings that only the five-argument constructor can set; the getters read them back,
 * and no member changes them afterwards.
 */
namespace ForumPortal.Model
{
    /// <summary>
    /// Summary description for AdvInfo.
    /// </summary>
    public class AdvInfo
    {
        private string _indexA;
        private string _indexB;
        private string _categoryA;
        private string _listA;
        private string _displayA;

        /// <summary>
        /// Leaves every field null, and with no setters they stay null for the object's life.
        /// </summary>
        public AdvInfo()

        {
        }


        /// <summary>
        /// All five parameters are strings, so swapped arguments compile and are stored as given.
        /// </summary>
        public AdvInfo(string indexA, string indexB, string categoryA, string listA, string displayA)
        {
            _indexA = indexA;
            _indexB = indexB;
            _categoryA = categoryA;
            _listA = listA;
            _displayA = displayA;
        }

        public string IndexA
        {
            get { return _indexA; }
        }

        public string IndexB
        {
            get { return _indexB; }
        }

        public string CategoryA
        {
            get { return _categoryA; }
        }

        public string ListA
        {
            get { return _listA; }
        }

        public string DisplayA
        {
            get { return _displayA; }
        }
    }
}
