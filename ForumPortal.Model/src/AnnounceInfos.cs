/*
 * Keeps an ordered, growable list of AnnounceInfo objects that callers add to, remove from, test
 * and copy out as an array.
 */
using System;
using System.Collections;

namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for AnnounceInfos.
	/// </summary>
	public class AnnounceInfos
	{
        private ArrayList arrAnnounce = new ArrayList();

		public AnnounceInfos()
		{	
		}

        public void AddAnnounce(AnnounceInfo a)
        {
            arrAnnounce.Add(a);
        }

        public void RemoveAnnounce(AnnounceInfo a)
        {
            arrAnnounce.Remove(a);
        }

        public bool ContainsAnnounce(AnnounceInfo a)
        {
            return arrAnnounce.Contains(a);
        }

        /// <summary>
        /// Builds a new array of the current count, empty when nothing was added; its elements are
        /// the stored references, not copies.
        /// </summary>
        public AnnounceInfo[] GetAnnounces()
        {
            AnnounceInfo[] tp = new AnnounceInfo[arrAnnounce.Count];
            arrAnnounce.CopyTo(tp, 0);
            
            return tp;
        }
	}
}
