<%@ Control Language="C#" %>
<div>
	<h3>错误提示信息</h3>
	<ul><asp:Label id="lblMessage" runat="server" /></ul>
</div>
