<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.SetNumber" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>显示数量设置</title>
</head>
<body>
	<form id="frmNum" runat="server">
		<table>
			<tr><td>最新主题:</td><td><asp:TextBox id="txtAllNewTopic" runat="server" /> 条</td></tr>
			<tr><td>热门主题:</td><td><asp:TextBox id="txtAllHot" runat="server" /> 条</td></tr>
			<tr><td>精华主题:</td><td><asp:TextBox id="txtAllBest" runat="server" /> 条</td></tr>
			<tr><td>版面精华主题:</td><td><asp:TextBox id="txtBoardBest" runat="server" /> 条</td></tr>
			<tr><td>首页版面主题:</td><td><asp:TextBox id="txtShowTopicNum" runat="server" /> 条</td></tr>
			<tr><td>最新图片:</td><td><asp:TextBox id="txtAllNewPicture" runat="server" /> 张</td></tr>
			<tr><td>公告:</td><td><asp:TextBox id="txtAnnounce" runat="server" /> 条</td></tr>
			<tr><td>版面排行:</td><td><asp:TextBox id="txtSortBoard" runat="server" /> 个</td></tr>
			<tr><td>用户排行:</td><td><asp:TextBox id="txtUser" runat="server" /> 个</td></tr>
			<tr><td>分类页版面主题:</td><td><asp:TextBox id="txtCatBoardTopicNum" runat="server" /> 条</td></tr>
			<tr><td>列表每页:</td><td><asp:TextBox id="txtPageSize" runat="server" /> 条</td></tr>
			<tr><td></td><td><asp:Button id="btnGo" runat="server" Text="确定" /></td></tr>
		</table>
	</form>
</body>
</html>
