<%@ Page Language="C#" Inherits="Search.Web.index2" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>热门搜索</title>
</head>
<body>
<form action="s.aspx" method="get"><input type="text" name="wd" /> <input type="submit" value="搜索" /></form>
<ul class="col"><asp:Repeater ID="rp_key" runat="server"><ItemTemplate><li><!-- #include file="hotkey.inc" --></li></ItemTemplate></asp:Repeater></ul>
</body>
</html>
