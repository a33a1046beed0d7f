<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.SetAds" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>广告设置</title>
</head>
<body>
	<form id="frmAds" runat="server">
		<table>
			<tr><td>顶部广告(每页):</td><td><asp:TextBox id="txtIndexA" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
			<tr><td>首页广告:</td><td><asp:TextBox id="txtIndexB" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
			<tr><td>分类页广告:</td><td><asp:TextBox id="txtCategoryA" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
			<tr><td>列表页广告:</td><td><asp:TextBox id="txtListA" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
			<tr><td>文章页广告:</td><td><asp:TextBox id="txtDisplayA" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
			<tr><td></td><td><asp:Button id="btnOK" runat="server" Text="确定" /></td></tr>
		</table>
	</form>
</body>
</html>
