<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.Index" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title><%= ForumPortal.Config.WebGlobals.Title %></title>
</head>
<frameset cols="180,*">
	<frame name="left" src="Left.aspx" />
	<frame name="main" src="Main.aspx" />
</frameset>
</html>
