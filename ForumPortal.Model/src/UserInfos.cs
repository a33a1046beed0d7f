/*
 * Keeps UserInfo objects in insertion order and copies them out as a new array, empty when none
 * were added.
 */
using System;
using System.Collections;


namespace ForumPortal.Model
{
	/// <summary>
	/// Summary description for UserInfos.
	/// </summary>
	public class UserInfos
	{
		private ArrayList arr = new ArrayList();
		public UserInfos()
		{
		}

		public void AddUser(UserInfo user)
		{
			arr.Add(user);
		}

		/// <summary>
		/// Removes only the first entry that is the same object; an absent user is ignored.
		/// </summary>
		public void RemoveUser(UserInfo user)
		{
			arr.Remove(user);
		}

		public bool ContainsUser(UserInfo user)
		{
			return arr.Contains(user);
		}

		public UserInfo[] GetUsers()
		{
			UserInfo[] users = new UserInfo[arr.Count];
			arr.CopyTo(users,0);
			return users;
		}
	}
}
