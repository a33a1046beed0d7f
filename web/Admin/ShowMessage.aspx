<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.ShowMessage" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>提示信息</title>
</head>
<body>
	<ul>
		<asp:Label id="lblMessage" runat="server" />
	</ul>
</body>
</html>
