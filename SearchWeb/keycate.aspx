<%@ Page Language="C#" Inherits="Search.HotKey.keycate" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>热门分类</title>
</head>
<body>
<ul>
<li><a href="hotkey.aspx?c=shouji">手机数码</a></li>
<li><a href="hotkey.aspx?c=biancheng">编程开发</a></li>
<li><a href="hotkey.aspx?c=lvyou">旅游出行</a></li>
<li><a href="hotkey.aspx?c=yule">娱乐</a></li>
</ul>
</body>
</html>
