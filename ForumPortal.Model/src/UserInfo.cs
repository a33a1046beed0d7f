/*
 * Holds a user's ID, name and post count, all settable.
 */
namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for UserInfo.
	/// </summary>
	public class UserInfo
	{
		/// <summary>
		/// Starts the name as an empty string rather than null, and both numbers at 0.
		/// </summary>
		public UserInfo()
		{
			_userID = 0;
			_userName = string.Empty;
			_postNum = 0;
		}

		public int UserID
		{
			get
			{
				return _userID;
			}
			set
			{
				_userID = value;
			}

		}

		public string UserName
		{
			get 
			{
				return _userName;
			}
			set
			{
				_userName = value;
			}
		}

		public int PostNum 
		{
			get
			{
				return _postNum;

			}
			set
			{
				_postNum = value;
			}
		}

		private int _userID;
		private string _userName;
		private int _postNum;
	}
}
