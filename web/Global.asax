<%@ Application Language="C#" %>
<%@ Import Namespace="System.Text.RegularExpressions" %>
<script runat="server">
	//短地址: Category_N.aspx, List_N.aspx, Article_N.aspx
	protected void Application_BeginRequest(object sender, EventArgs e)
	{
		Match m = Regex.Match(Request.AppRelativeCurrentExecutionFilePath, @"^~/(Category|List|Article)_(\d+)\.aspx$");
		if(m.Success) {
			string page = m.Groups[1].Value;
			string query = page == "Category" ? "CID" : page == "List" ? "BID" : "AID";
			Context.RewritePath("~/" + page + ".aspx?" + query + "=" + m.Groups[2].Value);
		}
	}
</script>
