/*
 * Reads forum topics for a portal from an Access database through the Jet OLE DB provider and
 * returns them as TopicInfos collections of TopicInfo items. Each public method opens its own
 * connection from GetConn, builds an SQL string, reads rows into new TopicInfo objects and closes
 * the connection in its finally block. Calls share only the connection string set in the
 * constructor. Pinned topics and paged ordinary topics come from separate calls, because the
 * paging queries leave out rows with IsTop above zero. The latest, hottest and recommended lists
 * have the same shape: board 0 means every shown board, and titles from boards marked in their
 * settings are masked.
 */
using System;
using ForumPortal.Utility;
using ForumPortal.Model;
using ForumPortal.IDAL;
using System.Data.OleDb;
using System.Web;
using System.Configuration; 
namespace ForumPortal.Ole
{
	/// <summary>
	/// Ole数据访问类:Topic
	/// </summary>
	public class Topic:ITopic
	{	
		/// <summary>
		/// Built once per instance from the AcPath application setting, mapped to a physical file
		/// path.
		/// </summary>
		private string connString;
		public Topic()
		{
			// MapPath goes through HttpContext.Current, so the object can only be created while an
			// ASP.NET request is being handled.
			connString	= "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["AcPath"]);
		}

		/// <summary>
		/// Returns a new, unopened connection on each call; the caller opens it and closes it.
		/// </summary>
		private OleDbConnection GetConn()
		{
			return new OleDbConnection(connString);
		}
        /// <summary>
        /// 获得板块置顶贴子
        /// </summary>
        /// <param name="parentID">父板块ID</param>
        public TopicInfos GetTopTopicList(int parentID)
        {
            string topstr = string.Empty;
            TopicInfos topics = new TopicInfos();
            OleDbConnection conn = GetConn();
            // Pinned IDs come from two places, a site-wide comma list in Dv_Setup and the board's
            // own list in Dv_Board, which are joined below.
            string sqlstring = "SELECT Forum_AllTopNum FROM Dv_Setup";
            OleDbCommand cmd = new OleDbCommand(sqlstring, conn);
            try
            {
                conn.Open();
                // ExecuteScalar returns null when no row matches, so a missing setup row or board
                // makes ToString throw, and the catch then returns null.
                topstr = cmd.ExecuteScalar().ToString();
                cmd.CommandText = "SELECT BoardTopStr FROM Dv_Board WHERE BoardID=" + parentID;
                string boardstr = cmd.ExecuteScalar().ToString();
                // Joining the lists: "12,15" and "30" give "12,15,30". If one list is empty the
                // other is used alone, so no stray comma reaches the IN clause.
                if (boardstr != string.Empty)
                {
                    if (topstr != string.Empty)
                        topstr = topstr + "," + boardstr;
                    else
                        topstr = boardstr;
                }

                // With neither list set there is nothing pinned, and the method returns null
                // rather than an empty collection, so callers get null both here and on error.
                if (topstr != string.Empty)
                    sqlstring = "SELECT TopicID,Title,DateAndTime,PostUserName FROM Dv_Topic WHERE IsVote=0 AND IsTop>0 AND TopicID in (" + topstr + ") ORDER BY IsTop DESC";
                else
                    return null;

                // A new command is created for the changed text, and the already open connection
                // is reused.
                cmd = new OleDbCommand(sqlstring, conn);
                OleDbDataReader reader = cmd.ExecuteReader();
                // Rows come back ordered by IsTop descending, so higher pin levels appear first.
                // Only ID, title and date are copied into each topic.
                while (reader.Read())
                {
                    TopicInfo topic = new TopicInfo();
                    topic.TopicID = Convert.ToInt32(reader["TopicID"].ToString());
                    topic.Title = reader["Title"].ToString();
                    topic.AddDate = reader["DateAndTime"].ToString();
                    topics.AddTopic(topic);
                }
                reader.Close();
                conn.Close();
                return topics;
            }
            catch (Exception e)
            {
                // Any failure, including an entry in the stored lists that the database rejects,
                // is logged and reported as null.
                DebugHelper.AddException(e.Message, "Topic.GetTopTopicList()");
                return null;
            }
            finally
            {
                // This also runs after both return statements, so the connection is closed on
                // every path. OleDbConnection allows Close to be called again after the earlier
                // call.
                conn.Close();
            }
        }
        /// <summary>
        /// 获得主题帖LIST
        /// </summary>
        /// <param name="parentID">父板块ID</param>
        /// <param name="pageIndex">页码索引</param>
        /// <param name="pageSize">页码大小</param>
        public TopicInfos GetTopicList(int parentID, int pageIndex, int pageSize)
        {
            TopicInfos topics = new TopicInfos();
            OleDbConnection conn = GetConn();
            string sqlstring = "SELECT TopicNum FROM Dv_Board WHERE BoardID=" + parentID;
            OleDbCommand cmd = new OleDbCommand(sqlstring, conn);
            try
            {
                conn.Open();
                // Total comes from the board's stored TopicNum rather than from a count of the
                // rows that the paging queries select.
                int total = Convert.ToInt32(cmd.ExecuteScalar().ToString());
                topics.Total = total;
                // A board with a count of zero returns the empty collection with Total 0 and runs
                // no second query.
                if (total != 0)
                {
                    // A page past the end is pulled back by one page only. With 45 topics at 20
                    // per page the limit is 45/20+1 = 3, so page 4 becomes 3. A pageSize of 0
                    // throws here and ends in the catch.
                    if (pageIndex > total / pageSize + 1)
                        pageIndex--;
                    // The first page needs no subquery. Later pages use NOT IN to exclude the IDs
                    // shown on earlier pages, with higher TopicIDs first.
                    if (pageIndex == 1)
                        sqlstring = "SELECT top " + pageSize + " TopicID,Title,DateAndTime,PostUserName FROM Dv_Topic WHERE IsVote=0 AND IsTop=0 AND BoardID = " + parentID + " ORDER BY TopicID DESC";

                    else
                    {
                        // A full page skips the (pageIndex-1)*pageSize newest unpinned IDs. Otherwise it
                        // skips total/pageSize*pageSize IDs, so for 45 topics at 20 per page, page
                        // 3 skips 40 and shows the last 5.
                        if (pageIndex * pageSize <= total)
                            sqlstring = "SELECT top " + pageSize + " TopicID,Title,DateAndTime,PostUserName FROM Dv_Topic WHERE IsVote=0 AND IsTop=0 AND BoardID = " + parentID + " and TopicID not in (select top " + (pageIndex - 1) * pageSize + " TopicID from Dv_Topic where IsVote=0 AND IsTop=0 AND BoardID = " + parentID + " order by TopicID desc) order by TopicID desc";

                        else
                            sqlstring = "SELECT top " + pageSize + " TopicID,Title,DateAndTime,PostUserName FROM Dv_Topic WHERE IsVote=0 AND IsTop=0 AND BoardID = " + parentID + " and TopicID not in (select top " + total / pageSize * pageSize + " TopicID from Dv_Topic where IsVote=0 AND IsTop=0 AND BoardID = " + parentID + " order by TopicID desc) order by TopicID desc";

                    }
                    cmd = new OleDbCommand(sqlstring, conn);
                    OleDbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        TopicInfo topic = new TopicInfo();
                        topic.TopicID = Convert.ToInt32(reader["TopicID"].ToString());
                        topic.Title = reader["Title"].ToString();
                        topic.AddDate = reader["DateAndTime"].ToString();
                        topics.AddTopic(topic);
                    }
                    reader.Close();
                }
                conn.Close();
                return topics;
            }
            catch (Exception e)
            {
                // On failure the collection is still returned, holding Total and any rows already
                // read, whereas GetTopTopicList returns null.
                DebugHelper.AddException(e.Message, "Topic.GetTopicList()");
                return topics;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 获得最新发表的帖子
        /// </summary>
        /// <param name="parentID">父板块ID</param>
        /// <param name="num">数量</param>
        public TopicInfos GetNewTopic(int parentID, int num)
        {
            OleDbConnection conn = GetConn();
            string sqlstring;
            // Board 0 means all boards. The join with Dv_Board brings in Board_Setting for masking
            // and drops boards whose IsShow is -1 or lower. Both forms skip board 444, locked
            // topics and vote topics, and order by date, newest first, with higher TopicIDs first
            // on equal dates.
            if (parentID == 0)
                sqlstring = "SELECT TOP " + num + " a.TopicID,a.Title,a.DateAndTime,a.PostUserName,b.Board_Setting FROM Dv_Topic a,Dv_Board b WHERE a.BoardID <> 444 AND a.LockTopic=0 AND a.IsVote=0 AND a.BoardID = b.BoardID AND b.IsShow>-1 ORDER BY a.DateAndTime DESC,TopicID DESC";
            else
                sqlstring = "SELECT TOP " + num + " TopicID,Title,DateAndTime,PostUserName FROM Dv_Topic WHERE BoardID =" + parentID + " AND BoardID <> 444 AND LockTopic=0 AND IsVote=0 ORDER BY DateAndTime DESC,TopicID DESC";
            OleDbCommand cmd = new OleDbCommand(sqlstring, conn);
            TopicInfos topics = new TopicInfos();
            try
            {
                conn.Open();
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    TopicInfo topic = new TopicInfo();
                    if (parentID == 0)
                    {
                        // Board_Setting is a comma list. When its second or third field is "1" the
                        // title is replaced by a fixed placeholder, so the masked topic still
                        // takes a slot in the list. A value with fewer than three fields throws
                        // and ends the loop through the catch.
                        string[] setting = reader["Board_Setting"].ToString().Split(',');
                        if (setting[1] != "1" && setting[2] != "1")
                            topic.Title = reader["Title"].ToString();
                        else
                            topic.Title = "隐藏板块或认证板块的帖子";
                    }
                    else
                    {
                        topic.Title = reader["Title"].ToString();
                        // Only the single-board list cuts titles here, to 20 characters plus "..".
                        if (topic.Title.Length > 20)
                            topic.Title = topic.Title.Substring(0, 20) + "..";
                    }
                    topic.TopicID = Convert.ToInt32(reader["TopicID"].ToString());
                    topic.AddDate = reader["DateAndTime"].ToString();
                    // Drops the final eight characters of the date's string form, so a
                    // 19-character value keeps its first 11. A string shorter than eight
                    // characters throws.
                    topic.AddDate = topic.AddDate.Substring(0, topic.AddDate.Length - 8);
                    topic.UserName = reader["PostUserName"].ToString();
                    topics.AddTopic(topic);
                }
                reader.Close();
                return topics;
            }
            catch (Exception e)
            {
                // Errors are logged, and the rows read before the failure are returned.
                DebugHelper.AddException(e.Message, "Topic.GetNewTopic()");
                return topics;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 获得最热门(即点击数最高)的帖子
        /// </summary>
        /// <param name="parentID">父板块ID</param>
        /// <param name="num">数量</param>
        public TopicInfos GetHotTopic(int parentID, int num)
        {
            OleDbConnection conn = GetConn();
            string sqlstring;
            // Orders by Hits descending. Among equal hit counts the lower TopicID comes first.
            if (parentID == 0)
                sqlstring = "SELECT TOP " + num + " a.TopicID,a.Title,a.DateAndTime,a.PostUserName,b.Board_Setting FROM Dv_Topic a,Dv_Board b WHERE a.BoardID <> 444 AND a.IsVote=0 AND a.BoardID = b.BoardID AND b.IsShow>-1 ORDER BY a.Hits DESC,a.TopicID ASC,TopicID DESC";
            else
                sqlstring = "SELECT TOP " + num + " TopicID,Title,DateAndTime,PostUserName FROM Dv_Topic WHERE BoardID =" + parentID + " AND BoardID <> 444 AND IsVote=0 ORDER BY Hits DESC,TopicID ASC,TopicID DESC";
            OleDbCommand cmd = new OleDbCommand(sqlstring, conn);
            TopicInfos topics = new TopicInfos();
            try
            {
                conn.Open();
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    TopicInfo topic = new TopicInfo();
                    if (parentID == 0)
                    {
                        string[] setting = reader["Board_Setting"].ToString().Split(',');
                        // Same masking rule as in GetNewTopic: a second or third Board_Setting
                        // field of "1" hides the real title.
                        if (setting[1] != "1" && setting[2] != "1")
                            topic.Title = reader["Title"].ToString();
                        else
                            topic.Title = "隐藏板块或认证板块的帖子";
                    }
                    else
                        topic.Title = reader["Title"].ToString();
                    topic.TopicID = Convert.ToInt32(reader["TopicID"].ToString());
                    // The 16-character cut applies to both branches, the placeholder included, and
                    // the date is kept whole.
                    if (topic.Title.Length > 16)
                        topic.Title = topic.Title.Substring(0, 16) + "..";
                    topic.AddDate = reader["DateAndTime"].ToString();
                    topic.UserName = reader["PostUserName"].ToString();
                    topics.AddTopic(topic);
                }
                reader.Close();
                return topics;
            }
            catch (Exception e)
            {
                // Errors are logged, and any topics already added are returned.
                DebugHelper.AddException(e.Message, "Topic.GetHotTopic()");
                return topics;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 获得推荐贴子
        /// </summary>
        /// <param name="parentID">父板块ID</param>
        /// <param name="num">数量</param>
        public TopicInfos GetBestTopic(int parentID, int num)
        {
            OleDbConnection conn = GetConn();
            string sqlstring;
            // Same shape as GetHotTopic, but limited to topics with IsBest=1 and ordered newest
            // first by DateAndTime, then by lower TopicID.
            if (parentID == 0)
                sqlstring = "SELECT TOP " + num + " a.TopicID,a.Title,a.DateAndTime,a.PostUserName,b.Board_Setting FROM Dv_Topic a,Dv_Board b WHERE a.BoardID <> 444 AND a.IsBest=1 AND a.IsVote=0 AND a.BoardID = b.BoardID AND b.IsShow>-1 ORDER BY a.DateAndTime DESC,a.TopicID ASC,TopicID DESC";
            else
                sqlstring = "SELECT TOP " + num + " TopicID,Title,DateAndTime,PostUserName FROM Dv_Topic WHERE BoardID =" + parentID + " AND IsBest=1 AND BoardID <> 444 AND IsVote=0 ORDER BY DateAndTime DESC,TopicID ASC,TopicID DESC";
            OleDbCommand cmd = new OleDbCommand(sqlstring, conn);
            TopicInfos topics = new TopicInfos();
            try
            {
                conn.Open();
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    TopicInfo topic = new TopicInfo();
                    if (parentID == 0)
                    {
                        string[] setting = reader["Board_Setting"].ToString().Split(',');
                        // The masking check reads fields two and three of Board_Setting, as in the
                        // other all-board lists.
                        if (setting[1] != "1" && setting[2] != "1")
                            topic.Title = reader["Title"].ToString();
                        else
                            topic.Title = "隐藏板块或认证板块的帖子";
                    }
                    else
                        topic.Title = reader["Title"].ToString();
                    topic.TopicID = Convert.ToInt32(reader["TopicID"].ToString());
                    // Titles longer than 16 characters are cut to 16 plus "..", in both branches.
                    if (topic.Title.Length > 16)
                        topic.Title = topic.Title.Substring(0, 16) + "..";
                    topic.AddDate = reader["DateAndTime"].ToString();
                    topic.UserName = reader["PostUserName"].ToString();
                    topics.AddTopic(topic);
                }
                reader.Close();
                return topics;
            }
            catch (Exception e)
            {
                // Errors are logged, and the partial collection is returned.
                DebugHelper.AddException(e.Message, "Topic.GetBestTopic()");
                return topics;
            }
            finally
            {
                conn.Close();
            }
        }
	}
}
