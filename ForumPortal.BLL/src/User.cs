/*
 * Supplies the member ranking shown on the front page: GetForeSortUser returns the cached
 * "SortUser" list or, on a miss, loads it through GetSortUser and caches it until a fixed time set
 * by the SortUser minutes.
 */
using System;
using System.Web;
using ForumPortal.IDAL;
using ForumPortal.DALFactory;
using ForumPortal.Model;
using ForumPortal.Config;


namespace ForumPortal.BLL
{
    /// <summary>
    ///会员管理
    /// </summary>
    public class User
    {
        public User()///构造函数
        {
        }
        /// <summary>
        /// 获取论坛会员列表
        /// </summary>
        /// <returns>论坛会员Model</returns>
        public UserInfos GetForeSortUser()
        {
            UserInfos item = (UserInfos)HttpContext.Current.Cache["SortUser"];
            if (item == null)
            {
                item = GetSortUser();
                WebCache webCache = new WebCache();
                CacheTimes cacheTimes = webCache.GetForeCacheTimes();
                // TimeSpan.Zero disables sliding expiration, so reads do not extend the entry's
                // life.
                HttpContext.Current.Cache.Insert("SortUser", item, null, DateTime.Now.AddMinutes(cacheTimes.SortUser), TimeSpan.Zero);
            }
            return item;

        }

        /// <summary>
        /// 获取论坛会员列表
        /// </summary>
        /// <returns>论坛会员Model</returns>
        private UserInfos GetSortUser()
        {
            NumSetting ns = new NumSetting();
            NumConfig nc = ns.GetForeNumConfig();

            IUser user = ForumPortal.DALFactory.User.Create();
            // SortUserNum from the front-end count config caps how many members the data layer
            // returns.
            return user.GetSortUser(nc.SortUserNum);
        }
    }
}
