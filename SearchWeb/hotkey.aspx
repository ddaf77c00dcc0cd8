<%@ Page Language="C#" Inherits="Search.HotKey.hotkey" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%= wd %> - 热门搜索</title>
</head>
<body>
<h1><%= wd %></h1>
<ul class="col"><asp:Repeater ID="rp_list" runat="server"><ItemTemplate><li><!-- #include file="hotkey.inc" --></li></ItemTemplate></asp:Repeater></ul>
<p><a href="keycate.aspx">热门分类</a></p>
</body>
</html>
