<%@ Page Language="C#" Inherits="Search.Web.index" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>搜索</title>
</head>
<body>
<form action="s.aspx" method="get"><input type="text" name="wd" /> <input type="submit" value="搜索" /></form>
<div class="hotkey">
<ul class="col"><asp:Repeater ID="rp_key1" runat="server"><ItemTemplate><li><!-- #include file="hotkey.inc" --></li></ItemTemplate></asp:Repeater></ul>
<ul class="col"><asp:Repeater ID="rp_key2" runat="server"><ItemTemplate><li><!-- #include file="hotkey.inc" --></li></ItemTemplate></asp:Repeater></ul>
<ul class="col"><asp:Repeater ID="rp_key3" runat="server"><ItemTemplate><li><!-- #include file="hotkey.inc" --></li></ItemTemplate></asp:Repeater></ul>
<ul class="col"><asp:Repeater ID="rp_key4" runat="server"><ItemTemplate><li><!-- #include file="hotkey.inc" --></li></ItemTemplate></asp:Repeater></ul>
<ul class="col"><asp:Repeater ID="rp_key5" runat="server"><ItemTemplate><li><!-- #include file="hotkey.inc" --></li></ItemTemplate></asp:Repeater></ul>
</div>
<p><a href="keycate.aspx">热门分类</a></p>
</body>
</html>
