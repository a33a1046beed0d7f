<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.SetIndex" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>首页显示版面</title>
	<script type="text/javascript">
	//显示结果并刷新列表
	function ShowAnswer(answer)
	{
		if (answer != "1")
			alert(answer);
		location.reload();
	}
	function SetShowBoard()
	{
		var boardID = document.getElementById("lbAllBoard").value;
		if (boardID != "")
			ShowAnswer(ForumPortal.BLL.Board.SetShowBoard(boardID));
	}
	function DelShowBoard()
	{
		var boardID = document.getElementById("lbShowBoard").value;
		if (boardID != "")
			ShowAnswer(ForumPortal.BLL.Board.DelShowBoard(boardID));
	}
	</script>
</head>
<body>
	<form id="frmSetIndex" runat="server">
		<table>
			<tr><td>全部版面</td><td></td><td>首页显示的版面</td></tr>
			<tr>
				<td><asp:ListBox id="lbAllBoard" runat="server" Rows="10" Width="160px" /></td>
				<td>
					<input id="btnSetShow" type="button" value="显示 &gt;&gt;" onclick="SetShowBoard()" /><br />
					<input id="btnDelShow" type="button" value="&lt;&lt; 取消" onclick="DelShowBoard()" />
				</td>
				<td><asp:ListBox id="lbShowBoard" runat="server" Rows="10" Width="160px" /></td>
			</tr>
		</table>
	</form>
</body>
</html>
