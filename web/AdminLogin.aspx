<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.AdminLogin" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>后台登录</title>
	<script type="text/javascript">
	function ReloadCode()
	{
		document.getElementById("imgCheckCode").src = "CheckCode.aspx?" + Math.random();
	}
	function Login()
	{
		var result = ForumPortal.BLL.Admin.CheckAdmin(document.getElementById("txtAdminName").value,
			document.getElementById("txtPwd").value, document.getElementById("txtValidate").value);
		var message = document.getElementById("message");
		if (result == "1")
			location.href = "Admin/Index.aspx";
		else if (result == "-1")
			message.innerHTML = "验证码错误";
		else
			message.innerHTML = result;
		// A code serves one try: after a failed one the page shows a new code
		if (result != "1")
			ReloadCode();
	}
	</script>
</head>
<body>
	<form id="frmLogin" runat="server">
		<table>
			<tr><td>用户名:</td><td><input id="txtAdminName" type="text" /></td></tr>
			<tr><td>密码:</td><td><input id="txtPwd" type="password" /></td></tr>
			<tr><td>验证码:</td><td><input id="txtValidate" type="text" size="6" /> <img id="imgCheckCode" src="CheckCode.aspx" alt="看不清?点击换一张" onclick="ReloadCode()" /></td></tr>
			<tr><td></td><td><input id="btnLogin" type="button" value="登录" onclick="Login()" /></td></tr>
		</table>
		<div id="message"></div>
	</form>
</body>
</html>
