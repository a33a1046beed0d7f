/*
 * Assembles topic lists for the front page and board pages from the data layer, taking row counts
 * from NumSetting and caching only the site-wide lists. GetIndexTopics builds one table of new
 * topics per shown board by calling Board.GetShowBoard and this class's GetNewTopic, and caches it
 * as "IndexTopics", which Board's SetShowBoard and DelShowBoard remove. The "AllNewTopic",
 * "AllHotTopic" and "AllBestTopic" entries expire at fixed times from WebCache's minutes, while
 * board-level requests always query afresh.
 */
using System;
using System.Collections;
using System.Web;
using ForumPortal.Config;
using ForumPortal.DALFactory;
using ForumPortal.IDAL;
using ForumPortal.Model;

namespace ForumPortal.BLL
{
    public class Topic
    {
        public Topic()
        {

        }

        //获得帖主题首页显示帖子
        public Hashtable GetIndexTopics()
        {
            Hashtable topics = (Hashtable)HttpContext.Current.Cache["IndexTopics"];
            if (topics == null)
            {
                topics = new Hashtable();
                Board board = new Board();
                BoardInfos bs = board.GetShowBoard(true);
                // Each shown board's ID is a key; a repeated BoardID would make Hashtable.Add
                // throw ArgumentException, and nothing would be cached.
                BoardInfo[] bss = bs.GetBoardInfos();
                foreach (BoardInfo b in bss)
                {
                    // A nonzero BoardID goes through GetNewTopic's uncached branch with
                    // ShowNewTopicNum rows, so building the table costs one query per shown board.
                    TopicInfos tis = GetNewTopic(b.BoardID);
                    topics.Add(b.BoardID, tis);
                }

                WebCache c = new WebCache();
                CacheTimes cachetimes = c.GetForeCacheTimes();

                // The table is cached only after every board loads; an exception partway leaves no
                // entry, and the next call rebuilds it from scratch.
                HttpContext.Current.Cache.Insert("IndexTopics", topics, null, DateTime.Now.AddMinutes(cachetimes.IndexTopics), System.TimeSpan.Zero);
            }
            return topics;
        }
        //获得最新帖
        public TopicInfos GetNewTopic(int parentID)
        {
            NumSetting n = new NumSetting();
            NumConfig nc = n.GetForeNumConfig();
            
            TopicInfos topics;
            int num;
            // The site-wide list (parentID 0) takes AllNewTopicNum rows, and board lists take
            // ShowNewTopicNum.
            if (parentID == 0)
                num = nc.AllNewTopicNum;
            else
                num = nc.ShowNewTopicNum;
            
            if (parentID == 0)
            {
                topics = (TopicInfos)HttpContext.Current.Cache["AllNewTopic"];
                if (topics == null)
                {
                    ITopic t = ForumPortal.DALFactory.Topic.Create();
                    topics = t.GetNewTopic(parentID, num);

                    WebCache c = new WebCache();
                    CacheTimes cachetimes = c.GetForeCacheTimes();

                    HttpContext.Current.Cache.Insert("AllNewTopic", topics, null, DateTime.Now.AddMinutes(cachetimes.AllNewTopic), System.TimeSpan.Zero);
                }
            }
            else
            {
                ITopic t = ForumPortal.DALFactory.Topic.Create();
                topics = t.GetNewTopic(parentID, num);
            }
            return topics;
        }
        //获得最新贴

        public TopicInfos GetNewTopic(int parentID,bool flag)
        {
            NumSetting n = new NumSetting();
            NumConfig nc = n.GetForeNumConfig();

            ITopic t = ForumPortal.DALFactory.Topic.Create();
            // CatBoardTopicNum sets the count and nothing is cached, for any parentID including 0.
            return t.GetNewTopic(parentID, nc.CatBoardTopicNum);
        }

        //获取热点帖子
        public TopicInfos GetHotTopic(int parentID)
        {
            NumSetting n = new NumSetting();
            NumConfig nc = n.GetForeNumConfig();

            TopicInfos topics;
            
            if (parentID == 0)
            {
                topics = (TopicInfos)HttpContext.Current.Cache["AllHotTopic"];
                if (topics == null)
                {
                    ITopic t = ForumPortal.DALFactory.Topic.Create();
                    topics = t.GetHotTopic(parentID, nc.AllHotTopicNum);

                    WebCache c = new WebCache();
                    CacheTimes cachetimes = c.GetForeCacheTimes();

                    HttpContext.Current.Cache.Insert("AllHotTopic", topics, null, DateTime.Now.AddMinutes(cachetimes.AllHotTopic), System.TimeSpan.Zero);
                }
            }
            else
            {
                ITopic t = ForumPortal.DALFactory.Topic.Create();
                // Board-level hot lists use the same AllHotTopicNum count as the site-wide one,
                // unlike GetBestTopic, which switches to BoardBestTopicNum.
                topics = t.GetHotTopic(parentID, nc.AllHotTopicNum);
            }

            return topics;
        }

        //获取精华帖
        public TopicInfos GetBestTopic(int parentID)
        {
            NumSetting n = new NumSetting();
            NumConfig nc = n.GetForeNumConfig();

            TopicInfos topics;
            if (parentID == 0)
            {
                topics = (TopicInfos)HttpContext.Current.Cache["AllBestTopic"];
                if (topics == null)
                {
                    ITopic t = ForumPortal.DALFactory.Topic.Create();
                    topics = t.GetBestTopic(parentID, nc.AllBestTopicNum);

                    WebCache c = new WebCache();
                    CacheTimes cachetimes = c.GetForeCacheTimes();

                    HttpContext.Current.Cache.Insert("AllBestTopic", topics, null, DateTime.Now.AddMinutes(cachetimes.AllBestTopic), System.TimeSpan.Zero);
                    
                }
            }
            else
            {
                ITopic t = ForumPortal.DALFactory.Topic.Create();
                topics = t.GetBestTopic(parentID, nc.BoardBestTopicNum);
            }
            return topics;
        }
        //获取帖子列表
        public TopicInfos GetTopicList(int parentID, int pageIndex)
        {
            NumSetting n = new NumSetting();
            NumConfig nc = n.GetForeNumConfig();

            ITopic t=ForumPortal.DALFactory.Topic.Create();

            // pageIndex and the configured PageSize pass straight to the data layer, which does
            // the paging.
            return t.GetTopicList(parentID, pageIndex,nc.PageSize);
        }
        //获取置顶帖子
        public TopicInfos GetTopTopicList(int parentID)
        {
            ITopic t = ForumPortal.DALFactory.Topic.Create();

            // Pinned topics come straight from the data layer, with no count limit passed and no
            // caching.
            return t.GetTopTopicList(parentID);
        }

    }
}
