<%@ Control Language="C#" %>
<div><asp:Label id="lblAD" runat="server" /></div>
<div>
	<asp:Repeater id="rpBoardList" runat="server">
		<ItemTemplate><a href='List_<%# DataBinder.Eval(Container.DataItem, "BoardID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "BoardName") %></a> </ItemTemplate>
	</asp:Repeater>
</div>
<asp:Repeater id="rpBoard" runat="server">
	<ItemTemplate>
		<h4><a href='List_<%# DataBinder.Eval(Container.DataItem, "BoardID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "BoardName") %></a></h4>
		<ul>
		<asp:Repeater id="rpTopic" runat="server">
			<ItemTemplate><li><a href='Article_<%# DataBinder.Eval(Container.DataItem, "TopicID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "Title") %></a> <%# DataBinder.Eval(Container.DataItem, "UserName") %> <%# DataBinder.Eval(Container.DataItem, "AddDate") %></li></ItemTemplate>
		</asp:Repeater>
		</ul>
	</ItemTemplate>
</asp:Repeater>
