<%@ Control Language="C#" %>
<div style="text-align:center"><asp:Label id="lblCopyright" runat="server" /></div>
