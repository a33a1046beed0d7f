<%@ Control Language="C#" %>
<div><asp:Label id="lblAD" runat="server" /></div>
<div>
	<h3><asp:Label id="lblTitle" runat="server" /></h3>
	<div><asp:Label id="lblInfo" runat="server" /></div>
	<div><asp:Label id="lblContent" runat="server" /></div>
	<div><asp:Button id="btnGo" runat="server" Text="立刻访问原贴" /></div>
</div>
