using System;
using System.Collections;

namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for PictureInfos.
	/// </summary>
	public class PictureInfos
	{
        private ArrayList arrPicture = new ArrayList();
		
		public PictureInfos()
		{
		}

		public void AddPicture(PictureInfo p)
		{
			arrPicture.Add(p);
		}

		public void RemovePicture(PictureInfo p)
		{
			arrPicture.Remove(p);
		}

		/// <summary>
		/// Checks for this picture, matched by reference.
		/// </summary>
		public bool ContainsPicture(PictureInfo p)
		{
			return arrPicture.Contains(p);
		}

        /// <summary>
        /// Returns a new array each call, empty when no pictures were added.
        /// </summary>
        public PictureInfo[] GetPictures()
        {
            PictureInfo[] p = new PictureInfo[arrPicture.Count];
            arrPicture.CopyTo(p, 0);

            return p;
        }
	}
}
