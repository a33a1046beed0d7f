-- Stand-in for the forum's own Access database (data/dvbbs.mdb): the tables and columns that 004_ForumPortalOle reads, with sample rows.
-- Build: sqlite3 dvbbs.mdb < stubs/dvbbs.sql   (Dv_Board has no IsShow: the install page adds it)
--
-- Key ids:
--   Categories (ParentID=0): 1 General, 2 Technology, 10 Staff (hidden category, setting '0,1,0,0,0')
--   Boards: 3 Main Board (cat 1, the main board: 25 plain topics 101..125 'Sample topic 01'..'25',
--             TopicID = 100 + n, logo images/logo1.gif, BoardTopStr '1')
--           4 Chat (cat 1), 5 Hidden Board (cat 1, setting '0,1,0,0,0'),
--           6 Programming (cat 2), 7 Members Only (cat 2, authenticated, setting '0,0,1,0,0'),
--           8 Hardware (cat 2, no topics, TopicNum 0), 9 Staff Room (cat 10, i.e. under a hidden category)
--   Pinned: topic 2 site-wide (IsTop=3, Dv_Setup.Forum_AllTopNum='2'),
--           topic 1 in board 3 (IsTop=1, Dv_Board.BoardTopStr='1'); both with lower TopicIDs than any plain topic
--           of their boards (GetTopicList's skip subquery does not filter IsTop)
--   Best (IsBest=1): 3, 8, 10 (auth board), 105, 112, 120 (main board)
--   Locked: 4 (LockTopic=1)   Vote: 5 (IsVote=1)   Post in Dv_bbs2: topic 6
--   Hidden-board topic: 7   Auth-board topic: 10   Staff Room topic: 11
--   UBB bodies: topic 3 (all tags, plus a later reply), topic 6, topic 8
--   Admin: admin / admin888
BEGIN;

CREATE TABLE Dv_Admin (
  ID INTEGER PRIMARY KEY,
  UserName TEXT COLLATE NOCASE NOT NULL,
  Password TEXT COLLATE NOCASE NOT NULL);

CREATE TABLE Dv_BbsNews (
  Id INTEGER PRIMARY KEY,
  Title TEXT COLLATE NOCASE,
  Content TEXT COLLATE NOCASE,
  UserName TEXT COLLATE NOCASE,
  AddTime TEXT COLLATE NOCASE);

CREATE TABLE Dv_Board (
  BoardID INTEGER PRIMARY KEY,
  BoardType TEXT COLLATE NOCASE,
  ParentID INTEGER NOT NULL DEFAULT 0,
  ReadMe TEXT COLLATE NOCASE NOT NULL DEFAULT '',
  IndexIMG TEXT COLLATE NOCASE NOT NULL DEFAULT '',
  TopicNum INTEGER NOT NULL DEFAULT 0,
  PostNum INTEGER NOT NULL DEFAULT 0,
  BoardTopStr TEXT COLLATE NOCASE NOT NULL DEFAULT '',
  Board_Setting TEXT COLLATE NOCASE NOT NULL DEFAULT '0,0,0,0,0');

CREATE TABLE Dv_Topic (
  TopicID INTEGER PRIMARY KEY,
  Title TEXT COLLATE NOCASE,
  PostUserName TEXT COLLATE NOCASE,
  Hits INTEGER NOT NULL DEFAULT 0,
  DateAndTime TEXT COLLATE NOCASE,
  Child INTEGER NOT NULL DEFAULT 0,
  BoardID INTEGER NOT NULL,
  PostTable TEXT COLLATE NOCASE NOT NULL DEFAULT 'Dv_bbs1',
  IsVote INTEGER NOT NULL DEFAULT 0,
  IsTop INTEGER NOT NULL DEFAULT 0,
  IsBest INTEGER NOT NULL DEFAULT 0,
  LockTopic INTEGER NOT NULL DEFAULT 0);

CREATE TABLE Dv_bbs1 (
  AnnounceID INTEGER PRIMARY KEY,
  RootID INTEGER NOT NULL,
  BoardID INTEGER NOT NULL,
  Body TEXT COLLATE NOCASE);

CREATE TABLE Dv_bbs2 (
  AnnounceID INTEGER PRIMARY KEY,
  RootID INTEGER NOT NULL,
  BoardID INTEGER NOT NULL,
  Body TEXT COLLATE NOCASE);

CREATE TABLE Dv_Setup (
  id INTEGER PRIMARY KEY,
  Forum_TodayNum INTEGER,
  Forum_YesterdayNum INTEGER,
  Forum_TopicNum INTEGER,
  Forum_PostNum INTEGER,
  Forum_MaxPostNum INTEGER,
  Forum_UserNum INTEGER,
  Forum_LastUser TEXT COLLATE NOCASE,
  Forum_AllTopNum TEXT COLLATE NOCASE NOT NULL DEFAULT '');

CREATE TABLE Dv_UpFile (
  F_ID INTEGER PRIMARY KEY,
  F_AnnounceID TEXT COLLATE NOCASE,
  F_FileName TEXT COLLATE NOCASE,
  F_Readme TEXT COLLATE NOCASE,
  F_Type INTEGER NOT NULL DEFAULT 0);

CREATE TABLE Dv_User (
  UserID INTEGER PRIMARY KEY,
  UserName TEXT COLLATE NOCASE,
  UserPost INTEGER NOT NULL DEFAULT 0,
  LockUser INTEGER NOT NULL DEFAULT 0);

-- Password = upper-case hex MD5('admin888'), characters 8..23
INSERT INTO Dv_Admin VALUES (1, 'admin', '469E80D32C0559F8');

INSERT INTO Dv_BbsNews VALUES
 (1, 'Portal opened', 'The forum portal is now online.', 'admin', '2006-04-01 09:00:00'),
 (2, 'Posting rules updated', 'Please read the [b]new rules[/b] in Main Board.', 'admin', '2006-04-20 10:30:00'),
 (3, 'Server maintenance on Sunday night', 'The forum will be offline 01:00-03:00.', 'admin', '2006-05-05 18:00:00'),
 (4, 'Photo contest', 'Post your best photos before June.', 'alice', '2006-05-09 08:15:00');

INSERT INTO Dv_Board (BoardID, BoardType, ParentID, ReadMe, IndexIMG, TopicNum, PostNum, BoardTopStr, Board_Setting) VALUES
 (1, 'General', 0, 'General discussion', '', 0, 0, '', '0,0,0,0,0'),
 (2, 'Technology', 0, 'Tech talk', '', 0, 0, '', '0,0,0,0,0'),
 (3, 'Main Board', 1, 'The main discussion board', 'images/logo1.gif', 25, 480, '1', '0,0,0,0,0'),
 (4, 'Chat', 1, 'Anything goes', '', 3, 150, '', '0,0,0,0,0'),
 (5, 'Hidden Board', 1, 'Hidden from the portal', '', 1, 900, '', '0,1,0,0,0'),
 (6, 'Programming', 2, 'Code and tools', '', 2, 260, '', '0,0,0,0,0'),
 (7, 'Members Only', 2, 'Authenticated members only', '', 1, 60, '', '0,0,1,0,0'),
 (8, 'Hardware', 2, 'No topics yet', '', 0, 90, '', '0,0,0,0,0'),
 (9, 'Staff Room', 10, 'Under a hidden category', '', 1, 30, '', '0,0,0,0,0'),
 (10, 'Staff', 0, 'Hidden category', '', 0, 0, '', '0,1,0,0,0');

-- Topics outside the main board's 25 plain ones
INSERT INTO Dv_Topic (TopicID, Title, PostUserName, Hits, DateAndTime, Child, BoardID, PostTable, IsVote, IsTop, IsBest, LockTopic) VALUES
 (1, 'Board rules', 'admin', 160, '2006-03-15 08:00:00', 0, 3, 'Dv_bbs1', 0, 1, 0, 0),
 (2, 'Welcome notice', 'admin', 640, '2006-03-20 09:00:00', 4, 4, 'Dv_bbs1', 0, 3, 0, 0),
 (3, 'UBB showcase', 'alice', 777, '2006-05-02 14:20:00', 1, 4, 'Dv_bbs1', 0, 0, 1, 0),
 (4, 'Locked thread', 'bob', 300, '2006-05-10 21:05:00', 9, 4, 'Dv_bbs1', 0, 0, 0, 1),
 (5, 'Vote: best IDE', 'carol', 9999, '2006-05-09 18:30:00', 12, 4, 'Dv_bbs1', 1, 0, 0, 0),
 (6, 'Archived chat', 'dave', 45, '2006-02-11 11:11:11', 2, 4, 'Dv_bbs2', 0, 0, 0, 0),
 (7, 'Hidden topic', 'admin', 850, '2006-05-08 07:45:00', 0, 5, 'Dv_bbs1', 0, 0, 0, 0),
 (8, 'Learning C#', 'alice', 512, '2006-05-06 16:00:00', 6, 6, 'Dv_bbs1', 0, 0, 1, 0),
 (9, 'SQL tips', 'bob', 233, '2006-05-04 12:30:00', 3, 6, 'Dv_bbs1', 0, 0, 0, 0),
 (10, 'Members news', 'carol', 410, '2006-05-07 10:15:00', 1, 7, 'Dv_bbs1', 0, 0, 1, 0),
 (11, 'Staff meeting', 'admin', 20, '2006-05-01 09:30:00', 0, 9, 'Dv_bbs1', 0, 0, 0, 0);

-- Main board: topics 101..125 'Sample topic 01'..'Sample topic 25', one per day 2006-04-01..25
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 25)
INSERT INTO Dv_Topic (TopicID, Title, PostUserName, Hits, DateAndTime, Child, BoardID, IsBest)
SELECT 100 + i, printf('Sample topic %02d', i),
  CASE i % 4 WHEN 0 THEN 'alice' WHEN 1 THEN 'bob' WHEN 2 THEN 'carol' ELSE 'dave' END,
  CASE i WHEN 3 THEN 455 WHEN 18 THEN 690 ELSE 50 + 3 * i END,
  printf('2006-04-%02d 10:%02d:00', i, i), i % 7, 3, i IN (5, 12, 20)
FROM n;

-- First posts (AnnounceID = TopicID) plus one later reply to topic 3; topic 6 lives in Dv_bbs2
INSERT INTO Dv_bbs1 (AnnounceID, RootID, BoardID, Body) VALUES
 (1, 1, 3, 'Be polite.' || char(10) || 'No spam.'),
 (2, 2, 4, 'Welcome to the forum! Read the [url=http://example.com/rules]rules[/url].'),
 (3, 3, 4, '[b]Bold text[/b], [i]italic[/i] and [u]underlined[/u].' || char(10) ||
   'Visit [url=http://example.com]Example site[/url].' || char(10) ||
   '[img]http://example.com/a.gif[/img]' || char(10) ||
   '[color=red]Red text[/color] and [size=3]size 3 text[/size]' || char(10) ||
   '[quote]Quoted: hello world[/quote]'),
 (4, 4, 4, 'This thread is locked.'),
 (5, 5, 4, 'Which IDE do you use?'),
 (7, 7, 5, 'Secret body of a hidden board.'),
 (8, 8, 6, '[b]C#[/b] is fun.' || char(10) || '[quote]Hello, World![/quote]'),
 (9, 9, 6, 'Use indexes.' || char(10) || '[i]Always[/i].'),
 (10, 10, 7, 'Body only for authenticated members.'),
 (11, 11, 9, 'Staff only notes.'),
 (200, 3, 4, 'Reply: thanks, not the first post.');
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 25)
INSERT INTO Dv_bbs1 (AnnounceID, RootID, BoardID, Body)
SELECT 100 + i, 100 + i, 3, printf('Body of sample topic %02d.', i) || char(10) || 'Second line.' FROM n;

INSERT INTO Dv_bbs2 (AnnounceID, RootID, BoardID, Body) VALUES
 (6, 6, 4, 'Archived in [b]Dv_bbs2[/b].' || char(10) || '[color=blue]Old but gold[/color]');

-- Forum_TopicNum = 36 topic rows; Forum_PostNum = 36 + sum(Child) = 147
INSERT INTO Dv_Setup VALUES (1, 3, 7, 36, 147, 58, 8, 'frank', '2');

-- Newest four pictures (F_Type=1, F_ID DESC): 6, 4, 3, 2; F_ID 5 is a zip (F_Type=0)
INSERT INTO Dv_UpFile VALUES
 (1, '3|3', '200605/ubb_demo.gif', 'UBB demo image', 1),
 (2, '8|8', '200605/csharp.png', 'C# logo', 1),
 (3, '110|110', '200604/sunset.jpg', 'Sunset over the bay', 1),
 (4, '6|6', '200602/archive.jpg', 'Old photo', 1),
 (5, '9|9', '200605/sql_tips.zip', 'SQL tips archive', 0),
 (6, '120|120', '200604/cat.jpg', 'Cat', 1);

-- Top users (LockUser=0, UserPost DESC): alice, admin, bob, carol, dave; spammer is locked
INSERT INTO Dv_User VALUES
 (1, 'admin', 320, 0),
 (2, 'alice', 512, 0),
 (3, 'bob', 275, 0),
 (4, 'carol', 198, 0),
 (5, 'spammer', 999, 1),
 (6, 'dave', 150, 0),
 (7, 'erin', 87, 0),
 (8, 'frank', 42, 0);

COMMIT;
