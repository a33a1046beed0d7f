<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Install" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>安装</title>
	<script type="text/javascript">
	function ShowAnswer(step, answer)
	{
		var li = document.createElement("li");
		li.appendChild(document.createTextNode(step + ": " + answer));
		document.getElementById("answers").appendChild(li);
		return answer == "1";
	}
	function Install()
	{
		var setup = ForumPortal.BLL.Setup;
		document.getElementById("answers").innerHTML = "";
		if (ShowAnswer("SetForumInfo", setup.SetForumInfo(document.getElementById("txtDataBaseName").value, document.getElementById("txtBbsFolderName").value)))
			// The rewritten Web.Config restarts the application: the next step waits until it has.
			setTimeout(function()
			{
				if (ShowAnswer("UpdateDataBase", setup.UpdateDataBase()))
					ShowAnswer("DelInstallFile", setup.DelInstallFile());
			}, 3000);
	}
	</script>
</head>
<body>
	<form id="frmInstall" runat="server">
		<table>
			<tr><td>数据库文件名:</td><td><input id="txtDataBaseName" type="text" value="dvbbs.mdb" /></td></tr>
			<tr><td>论坛文件夹名:</td><td><input id="txtBbsFolderName" type="text" value="bbs" /></td></tr>
			<tr><td></td><td><input id="btnInstall" type="button" value="安装" onclick="Install()" /></td></tr>
		</table>
		<ul id="answers"></ul>
	</form>
</body>
</html>
