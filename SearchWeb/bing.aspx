<%@ Page Language="C#" Inherits="Search.Web.bing" %>
<!-- #include file="search.inc" -->
<!-- #include file="keys.inc" -->
