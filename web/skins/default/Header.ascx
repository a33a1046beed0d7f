<%@ Control Language="C#" %>
<script type="text/javascript">
//打开论坛原贴
function Gobbs(url)
{
	window.open(url);
	return false;
}
//写出分页链接
function ShowListPage(url, page, pagesize, total)
{
	var pages = Math.ceil(total / pagesize);
	var s = "共" + total + "条 第" + page + "/" + pages + "页:";
	for (var i = 1; i <= pages; i++)
		s += i == page ? " <b>" + i + "</b>" : " <a href='" + url + i + "'>" + i + "</a>";
	document.write(s);
}
</script>
<div><asp:Label id="lblHeadAdv" runat="server" /></div>
<div>
	<a href="Index.aspx">首页</a>
	<asp:Repeater id="rpCategoryList" runat="server">
		<ItemTemplate> | <a href='Category_<%# DataBinder.Eval(Container.DataItem, "BoardID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "BoardName") %></a></ItemTemplate>
	</asp:Repeater>
</div>
<div>
	<asp:Repeater id="rpBoardList" runat="server">
		<ItemTemplate><a href='List_<%# DataBinder.Eval(Container.DataItem, "BoardID") %>.aspx'><%# DataBinder.Eval(Container.DataItem, "BoardName") %></a> </ItemTemplate>
	</asp:Repeater>
</div>
