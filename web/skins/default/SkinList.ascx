<%@ Control Language="C#" %>
<div><asp:Label id="lblAD" runat="server" /></div>
<table width="100%">
	<tr valign="top">
		<td>
			<h4>主题列表</h4>
			<ul>
			<asp:Repeater id="rpTopTopic" runat="server">
				<ItemTemplate><li>[置顶] <a href='Article_<%# DataBinder.Eval(Container.DataItem, "TopicID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "Title") %></a> <%# DataBinder.Eval(Container.DataItem, "AddDate") %></li></ItemTemplate>
			</asp:Repeater>
			<asp:Repeater id="rpTopicList" runat="server">
				<ItemTemplate><li><a href='Article_<%# DataBinder.Eval(Container.DataItem, "TopicID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "Title") %></a> <%# DataBinder.Eval(Container.DataItem, "AddDate") %></li></ItemTemplate>
			</asp:Repeater>
			</ul>
			<div><asp:Label id="lblPage" runat="server" /></div>
		</td>
		<td width="30%">
			<h4>精华帖</h4>
			<ul>
			<asp:Repeater id="rpBest" runat="server">
				<ItemTemplate><li><a href='Article_<%# DataBinder.Eval(Container.DataItem, "TopicID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "Title") %></a></li></ItemTemplate>
			</asp:Repeater>
			</ul>
		</td>
	</tr>
</table>
