<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.SetSkin" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>风格设置</title>
	<script type="text/javascript">
	//显示结果并刷新列表
	function ShowAnswer(answer)
	{
		if (answer != "1")
			alert(answer);
		location.reload();
	}
	function ShowDefaultSkin()
	{
		document.getElementById("defaultSkin").appendChild(document.createTextNode(ForumPortal.BLL.Styles.GetDefaultSkinName()));
	}
	function SetDefault()
	{
		ShowAnswer(ForumPortal.BLL.Styles.SetDefault(document.getElementById("ddlSkinList").value));
	}
	function DeleteSkin()
	{
		ShowAnswer(ForumPortal.BLL.Styles.DeleteSkin(document.getElementById("ddlSkinList").value));
	}
	function AddSkin()
	{
		ShowAnswer(ForumPortal.BLL.Styles.AddSkin(document.getElementById("txtSkinName").value, document.getElementById("txtSkinFolder").value));
	}
	</script>
</head>
<body onload="ShowDefaultSkin()">
	<form id="frmSetSkin" runat="server">
		<table>
			<tr><td>当前默认风格:</td><td><span id="defaultSkin"></span></td></tr>
			<tr>
				<td>风格列表:</td>
				<td>
					<asp:DropDownList id="ddlSkinList" runat="server" />
					<input id="btnSetDefault" type="button" value="设为默认" onclick="SetDefault()" />
					<input id="btnDeleteSkin" type="button" value="删除" onclick="DeleteSkin()" />
				</td>
			</tr>
		</table>
		<table>
			<tr><td>风格名称:</td><td><input id="txtSkinName" type="text" /></td></tr>
			<tr><td>风格文件夹:</td><td><input id="txtSkinFolder" type="text" /> (skins 下的文件夹名)</td></tr>
			<tr><td></td><td><input id="btnAddSkin" type="button" value="添加风格" onclick="AddSkin()" /></td></tr>
		</table>
	</form>
</body>
</html>
