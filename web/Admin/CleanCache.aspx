<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.CleanCache" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>清除缓存</title>
	<script type="text/javascript">
	function Clean()
	{
		var result = ForumPortal.Config.WebCache.CleanAllCache();
		document.getElementById("answer").innerHTML = result == "1" ? "缓存已清除" : result;
	}
	</script>
</head>
<body>
	<form id="frmClean" runat="server">
		<p>清除缓存后,前台将重新读取数据库和配置文件。</p>
		<input id="btnClean" type="button" value="清除全部缓存" onclick="Clean()" />
		<div id="answer"></div>
	</form>
</body>
</html>
