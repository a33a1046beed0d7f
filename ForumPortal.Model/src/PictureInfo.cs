/*
 * Pairs a picture's file name and title with the integer ID of a topic, all settable; a new
 * instance has null strings and PicTopicID 0.
 */
namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for PictureInfo.
	/// </summary>
	public class PictureInfo
	{
		private string _picFileName;
        private string _picTitle;
        private int _picTopicID;

		public PictureInfo()
		{
		}
		public string PicFileName
		{
			get
			{
				return _picFileName;
			}
			set
			{
				_picFileName = value;
			}
		}

        public string PicTitle
        {
            get
            {
                return _picTitle;
            }
            set
            {
                _picTitle = value;
            }
        }

        /// <summary>
        /// Nothing checks that this ID names an existing topic; 0 is also the unset value.
        /// </summary>
        public int PicTopicID
        {
            get
            {
                return _picTopicID;
            }
            set
            {
                _picTopicID = value;
            }
        }

	}
}
