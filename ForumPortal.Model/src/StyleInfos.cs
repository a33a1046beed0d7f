/*
 * Keeps StyleInfo objects in insertion order, allowing duplicates, and hands them out as a fresh
 * array.
 */
using System;
using System.Collections;

namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for StyleInfos.
	/// </summary>
	public class StyleInfos
	{
        private ArrayList arrStyle = new ArrayList();
		public StyleInfos()
		{
		}

        public void AddStyle(StyleInfo s)
        {
            arrStyle.Add(s);
        }

        public void RemoveStyle(StyleInfo s)
        {
            arrStyle.Remove(s);
        }

        /// <summary>
        /// Matches by reference, so a second StyleInfo with the same name and folder is not found.
        /// </summary>
        public bool ContainsStyle(StyleInfo s)
        {
            return arrStyle.Contains(s);
        }

        public StyleInfo[] GetStyles()
        {
            StyleInfo[] style = new StyleInfo[arrStyle.Count];
            arrStyle.CopyTo(style,0);
            return style;
        }
	}
}
