<%@ Control Language="C#" %>
<div><asp:Label id="lblAD" runat="server" /></div>
<table width="100%">
	<tr valign="top">
		<td width="25%">
			<h4>公告</h4>
			<ul>
			<asp:Repeater id="rpAnnounce" runat="server">
				<ItemTemplate><li><a href='Announce.aspx?id=<%# DataBinder.Eval(Container.DataItem, "AnnounceID") %>'><%# DataBinder.Eval(Container.DataItem, "Title") %></a> <%# DataBinder.Eval(Container.DataItem, "AddDate") %></li></ItemTemplate>
			</asp:Repeater>
			</ul>
			<h4>论坛统计</h4>
			<div><asp:Label id="lblForumInfo" runat="server" /></div>
			<h4>热门板块</h4>
			<ul>
			<asp:Repeater id="rpSortBoard" runat="server">
				<ItemTemplate><li><a href='List_<%# DataBinder.Eval(Container.DataItem, "BoardID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "BoardName") %></a> (<%# DataBinder.Eval(Container.DataItem, "PostNum") %>)</li></ItemTemplate>
			</asp:Repeater>
			</ul>
			<h4>发贴排行</h4>
			<ul>
			<asp:Repeater id="rpSortUser" runat="server">
				<ItemTemplate><li><%# DataBinder.Eval(Container.DataItem, "UserName") %> (<%# DataBinder.Eval(Container.DataItem, "PostNum") %>)</li></ItemTemplate>
			</asp:Repeater>
			</ul>
		</td>
		<td>
			<h4>最新主题</h4>
			<ul>
			<asp:Repeater id="rpAllNew" runat="server">
				<ItemTemplate><li><a href='Article_<%# DataBinder.Eval(Container.DataItem, "TopicID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "Title") %></a> <%# DataBinder.Eval(Container.DataItem, "UserName") %> <%# DataBinder.Eval(Container.DataItem, "AddDate") %></li></ItemTemplate>
			</asp:Repeater>
			</ul>
			<h4>热点主题</h4>
			<ul>
			<asp:Repeater id="rpHot" runat="server">
				<ItemTemplate><li><a href='Article_<%# DataBinder.Eval(Container.DataItem, "TopicID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "Title") %></a></li></ItemTemplate>
			</asp:Repeater>
			</ul>
			<h4>精华主题</h4>
			<ul>
			<asp:Repeater id="rpBest" runat="server">
				<ItemTemplate><li><a href='Article_<%# DataBinder.Eval(Container.DataItem, "TopicID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "Title") %></a></li></ItemTemplate>
			</asp:Repeater>
			</ul>
			<asp:Repeater id="rpShowBoard" runat="server">
				<ItemTemplate>
					<h4><asp:Label id="lblBoardLogo" runat="server" /> <a href='List_<%# DataBinder.Eval(Container.DataItem, "BoardID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "BoardName") %></a></h4>
					<ul>
					<asp:Repeater id="rpList" runat="server">
						<ItemTemplate><li><a href='Article_<%# DataBinder.Eval(Container.DataItem, "TopicID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "Title") %></a> <%# DataBinder.Eval(Container.DataItem, "AddDate") %></li></ItemTemplate>
					</asp:Repeater>
					</ul>
				</ItemTemplate>
			</asp:Repeater>
		</td>
		<td width="25%">
			<h4>最新图片</h4>
			<asp:Repeater id="rpNewPic" runat="server">
				<ItemTemplate><asp:Label id="lblNewPic" runat="server" /></ItemTemplate>
			</asp:Repeater>
			<h4>友情链接</h4>
			<div>
			<asp:Repeater id="rpWordLink" runat="server">
				<ItemTemplate><a href='<%# DataBinder.Eval(Container.DataItem, "LinkUrl") %>' target="_blank"><%# DataBinder.Eval(Container.DataItem, "LinkName") %></a> </ItemTemplate>
			</asp:Repeater>
			</div>
			<div>
			<asp:Repeater id="rpLogoLink" runat="server">
				<ItemTemplate><a href='<%# DataBinder.Eval(Container.DataItem, "LinkUrl") %>' target="_blank"><img src='<%# DataBinder.Eval(Container.DataItem, "LinkLogo") %>' alt='<%# DataBinder.Eval(Container.DataItem, "LinkName") %>' width="88" height="31" border="0" /></a> </ItemTemplate>
			</asp:Repeater>
			</div>
		</td>
	</tr>
</table>
