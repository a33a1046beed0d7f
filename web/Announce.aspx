<%@ Page Language="C#" %>
<%@ Import Namespace="ForumPortal.Config" %>
<%@ Register TagPrefix="fp" Namespace="ForumPortal.Controls" Assembly="ForumPortal.Controls" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title><%= WebGlobals.Title %></title>
	<meta name="keywords" content="<%= WebGlobals.KeyWords %>" />
	<meta name="description" content="<%= WebGlobals.Description %>" />
</head>
<body>
	<form runat="server">
		<fp:Container runat="server">
			<Item>
				<div><%= WebGlobals.Nav %></div>
				<fp:SkinAnnounce runat="server" />
			</Item>
		</fp:Container>
	</form>
</body>
</html>
