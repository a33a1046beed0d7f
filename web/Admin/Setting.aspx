<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Admin.Setting" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>站点设置</title>
</head>
<body>
	<form id="frmSetting" runat="server">
		<table>
			<tr><td>网站名称:</td><td><asp:TextBox id="txtSiteName" runat="server" /></td></tr>
			<tr><td>网站简介:</td><td><asp:TextBox id="txtSiteAbs" runat="server" TextMode="MultiLine" Rows="3" Columns="40" /></td></tr>
			<tr><td>关键字:</td><td><asp:TextBox id="txtKeyWords" runat="server" /></td></tr>
			<tr><td>关闭网站:</td><td><asp:CheckBox id="cbClose" runat="server" Text="关闭" /></td></tr>
			<tr><td>关闭原因:</td><td><asp:TextBox id="txtReason" runat="server" TextMode="MultiLine" Rows="3" Columns="40" /></td></tr>
			<tr><td>版权信息:</td><td><asp:TextBox id="txtCopyright" runat="server" TextMode="MultiLine" Rows="3" Columns="40" /></td></tr>
			<tr><td></td><td><asp:Button id="btnOK" runat="server" Text="确定" /></td></tr>
		</table>
		<asp:Label id="lblResult" runat="server" />
	</form>
</body>
</html>
