<%@ Page Language="C#" Inherits="Search.Web.Search116" %>
<!-- #include file="search.inc" -->
<!-- #include file="keys.inc" -->
