<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.Left" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>管理菜单</title>
</head>
<body>
	<ul>
		<li><a href="Setting.aspx" target="main">站点设置</a></li>
		<li><a href="SetAds.aspx" target="main">广告设置</a></li>
		<li><a href="SetCache.aspx" target="main">缓存时间</a></li>
		<li><a href="SetNumber.aspx" target="main">显示数量</a></li>
		<li><a href="CleanCache.aspx" target="main">清除缓存</a></li>
		<li><a href="SetIndex.aspx" target="main">首页版面</a></li>
		<li><a href="SetSiteBoard.aspx" target="main">收藏版面</a></li>
		<li><a href="SetSkin.aspx" target="main">风格设置</a></li>
		<li><a href="AddLink.aspx" target="main">添加链接</a></li>
		<li><a href="EditLink.aspx" target="main">管理链接</a></li>
		<li><a href="Logout.aspx" target="_top">退出</a></li>
	</ul>
</body>
</html>
