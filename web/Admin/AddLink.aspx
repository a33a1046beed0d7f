<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.AddLink" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>添加链接</title>
	<script type="text/javascript">
	function AddLink()
	{
		var answer = ForumPortal.BLL.Link.AddLink(document.getElementById("txtName").value, document.getElementById("txtUrl").value,
			document.getElementById("txtLogo").value, document.getElementById("sType").value, document.getElementById("txtDescription").value);
		if (answer == "1")
		{
			alert("链接添加成功");
			document.getElementById("frmAddLink").reset();
		}
		else
			alert(answer);
	}
	</script>
</head>
<body>
	<form id="frmAddLink" runat="server">
		<table>
			<tr><td>链接名称:</td><td><input id="txtName" type="text" /></td></tr>
			<tr><td>链接地址:</td><td><input id="txtUrl" type="text" /></td></tr>
			<tr><td>Logo地址:</td><td><input id="txtLogo" type="text" /></td></tr>
			<tr>
				<td>链接类型:</td>
				<td>
					<select id="sType">
						<option value="0">文字链接</option>
						<option value="1">Logo链接</option>
					</select>
				</td>
			</tr>
			<tr><td>链接说明:</td><td><input id="txtDescription" type="text" /></td></tr>
			<tr><td></td><td><input id="btnAdd" type="button" value="添加" onclick="AddLink()" /></td></tr>
		</table>
	</form>
</body>
</html>
