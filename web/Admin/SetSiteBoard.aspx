<%@ Page Language="C#" AutoEventWireup="false" Inherits="ForumPortal.Web.Admin.SetSiteBoard" %>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>站点版面</title>
	<script type="text/javascript">
	//显示结果并刷新列表
	function ShowAnswer(answer)
	{
		if (answer != "1")
			alert(answer);
		location.reload();
	}
	function SetBoardDel()
	{
		var boardID = document.getElementById("lbBoard").value;
		if (boardID != "")
			ShowAnswer(ForumPortal.BLL.Board.SetBoardDel(boardID));
	}
	function SetBoardCollected()
	{
		var boardID = document.getElementById("lbDelBoard").value;
		if (boardID != "")
			ShowAnswer(ForumPortal.BLL.Board.SetBoardCollected(boardID));
	}
	</script>
</head>
<body>
	<form id="frmSetSiteBoard" runat="server">
		<table>
			<tr><td>站点收录的版面</td><td></td><td>不收录的版面</td></tr>
			<tr>
				<td><asp:ListBox id="lbBoard" runat="server" Rows="10" Width="160px" /></td>
				<td>
					<input id="btnBoardDel" type="button" value="移出 &gt;&gt;" onclick="SetBoardDel()" /><br />
					<input id="btnBoardCollected" type="button" value="&lt;&lt; 收录" onclick="SetBoardCollected()" />
				</td>
				<td><asp:ListBox id="lbDelBoard" runat="server" Rows="10" Width="160px" /></td>
			</tr>
		</table>
	</form>
</body>
</html>
