<%@ Control Language="C#" %>
<div>
	<h3><asp:Label id="lblTitle" runat="server" /></h3>
	<div><asp:Label id="lblContent" runat="server" /></div>
</div>
