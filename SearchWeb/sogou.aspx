<%@ Page Language="C#" Inherits="Search.Web.sogou" %>
<!-- #include file="search.inc" -->
<!-- #include file="keylinks.inc" -->
