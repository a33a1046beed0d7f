<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.EditLink" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>管理链接</title>
</head>
<body>
	<form id="frmEditLink" runat="server">
		<table>
			<tr><td colspan="4">文字链接</td></tr>
			<asp:Repeater id="rpWordLink" runat="server">
				<ItemTemplate>
					<tr>
						<td><%# DataBinder.Eval(Container.DataItem, "LinkName") %></td>
						<td><%# DataBinder.Eval(Container.DataItem, "LinkUrl") %></td>
						<td><a href='EditLink.aspx?Action=edit&ID=<%# DataBinder.Eval(Container.DataItem, "LinkID") %>'>编辑</a></td>
						<td><a href='DeleteLink.aspx?ID=<%# DataBinder.Eval(Container.DataItem, "LinkID") %>'>删除</a></td>
					</tr>
				</ItemTemplate>
			</asp:Repeater>
			<tr><td colspan="4">Logo链接</td></tr>
			<asp:Repeater id="rpLogoLink" runat="server">
				<ItemTemplate>
					<tr>
						<td><%# DataBinder.Eval(Container.DataItem, "LinkName") %></td>
						<td><%# DataBinder.Eval(Container.DataItem, "LinkUrl") %></td>
						<td><a href='EditLink.aspx?Action=edit&ID=<%# DataBinder.Eval(Container.DataItem, "LinkID") %>'>编辑</a></td>
						<td><a href='DeleteLink.aspx?ID=<%# DataBinder.Eval(Container.DataItem, "LinkID") %>'>删除</a></td>
					</tr>
				</ItemTemplate>
			</asp:Repeater>
		</table>
		<table id="tEdit" runat="server">
			<tr><td>链接名称:</td><td><asp:TextBox id="txtName" runat="server" /></td></tr>
			<tr><td>链接地址:</td><td><asp:TextBox id="txtUrl" runat="server" /></td></tr>
			<tr><td>Logo地址:</td><td><asp:TextBox id="txtLogo" runat="server" /></td></tr>
			<tr>
				<td>链接类型:</td>
				<td>
					<select id="sType" runat="server">
						<option value="0">文字链接</option>
						<option value="1">Logo链接</option>
					</select>
				</td>
			</tr>
			<tr><td>链接说明:</td><td><asp:TextBox id="txtDescription" runat="server" /></td></tr>
			<tr><td></td><td><asp:Button id="btnEdit" runat="server" Text="修改" /></td></tr>
		</table>
	</form>
</body>
</html>
