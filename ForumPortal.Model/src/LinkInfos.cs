/*
 * Keeps LinkInfo objects in insertion order and copies them out as a new array on request.
 */
using System;
using System.Collections;

namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for LinkInfos.
	/// </summary>
	public class LinkInfos
	{
        private ArrayList arrLink = new ArrayList();

		public LinkInfos()
		{
		}

        public void AddLink(LinkInfo l)
        {
            arrLink.Add(l);
        }

        /// <summary>
        /// Removes only the first matching entry, matched by reference, and does nothing if the
        /// link is absent.
        /// </summary>
        public void RemoveLink(LinkInfo l)
        {
            arrLink.Remove(l);
        }

        public bool ContainsLink(LinkInfo l)
        {
            return arrLink.Contains(l);
        }

        public LinkInfo[] GetLinks()
        {
            LinkInfo[] l = new LinkInfo[arrLink.Count];
            arrLink.CopyTo(l, 0);

            return l;
        }
	}
}
