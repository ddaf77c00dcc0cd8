<%@ Page Language="C#" Inherits="Search.Web.youdao" %>
<!-- #include file="search.inc" -->
<!-- #include file="keylinks.inc" -->
