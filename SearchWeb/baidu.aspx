<%@ Page Language="C#" Inherits="Search.Web.baidu" %>
<!-- #include file="search.inc" -->
<!-- #include file="keylinks.inc" -->
