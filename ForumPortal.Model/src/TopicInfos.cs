/*
 * Collects TopicInfo objects in insertion order together with a category name, a category ID and a
 * separately stored Total.
 */
using System;
using System.Collections;

namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for TopicInfos.
	/// </summary>
	public class TopicInfos
	{
        private string _categoryName;
        private int _categoryID;
		private int _total;
        private ArrayList arrTopic = new ArrayList();

		/// <summary>
		/// Starts the name as an empty string, not null, so callers reading it before any set get
		/// an empty string.
		/// </summary>
		public TopicInfos()
		{
			_categoryID = 0;
			_categoryName = string.Empty;
		}

		public void AddTopic(TopicInfo t)
		{
			arrTopic.Add(t);
		}

		public void RemoveTopic(TopicInfo t)
		{
			arrTopic.Remove(t);
		}

		public bool ContainsTopic(TopicInfo t)
		{
			return arrTopic.Contains(t);
		}

        public TopicInfo[] GetTopics()
        {
            TopicInfo[] tp = new TopicInfo[arrTopic.Count];
            arrTopic.CopyTo(tp, 0);
            
            return tp;
        }

        public string CategoryName
        {
            set
            {
                _categoryName = value;
            }
            get
            {
                return _categoryName;
            }
        }

        public int CategoryID
        {
            set
            {
                _categoryID = value;
            }
            get
            {
                return _categoryID;
            }
        }

		/// <summary>
		/// Total is not tied to the list: after adding three topics with Total never set, Total
		/// reads 0 while GetTopics returns three.
		/// </summary>
		public int Total
		{
			set
			{
				this._total = value;
			}
			get
			{
				return this._total;
			}
		}
	}
}
