<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.SetCache" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>缓存时间设置</title>
</head>
<body>
	<form id="frmCache" runat="server">
		<table>
			<tr><td>热门主题:</td><td><asp:TextBox id="txtAllHot" runat="server" /> 分钟</td></tr>
			<tr><td>精华主题:</td><td><asp:TextBox id="txtAllBest" runat="server" /> 分钟</td></tr>
			<tr><td>最新主题:</td><td><asp:TextBox id="txtAllNewTopic" runat="server" /> 分钟</td></tr>
			<tr><td>版面排行:</td><td><asp:TextBox id="txtSortBoard" runat="server" /> 分钟</td></tr>
			<tr><td>公告:</td><td><asp:TextBox id="txtAnnounce" runat="server" /> 分钟</td></tr>
			<tr><td>论坛信息:</td><td><asp:TextBox id="txtForumInfo" runat="server" /> 分钟</td></tr>
			<tr><td>最新图片:</td><td><asp:TextBox id="txtAllNewPicture" runat="server" /> 分钟</td></tr>
			<tr><td>首页版面主题:</td><td><asp:TextBox id="txtShowNew" runat="server" /> 分钟</td></tr>
			<tr><td>用户排行:</td><td><asp:TextBox id="txtUser" runat="server" /> 分钟</td></tr>
			<tr><td></td><td><asp:Button id="btnGo" runat="server" Text="确定" /></td></tr>
		</table>
	</form>
</body>
</html>
