/*
 * Names one style and its folder as two settable strings, both null until assigned; nothing checks
 * that the folder exists.
 */
namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for StyleInfo.
	/// </summary>
	public class StyleInfo
	{
        private string _styleName;
        private string _styleFolder;

		public StyleInfo()
		{
		}

		public string StyleName
		{
			get
			{
				return this._styleName;
			}
			set
			{
				_styleName = value;
			}
		}

		public string StyleFolder
		{
			get
			{
				return this._styleFolder;
			}
			set
			{
				_styleFolder = value;
			}
		}
	}
}
