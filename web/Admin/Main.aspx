<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.Main" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>后台管理</title>
</head>
<body>
	<p>欢迎进入后台管理,请从左侧菜单选择要进行的操作。</p>
</body>
</html>
