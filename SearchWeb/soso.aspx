<%@ Page Language="C#" Inherits="Search.Web.soso" %>
<!-- #include file="search.inc" -->
<!-- #include file="keys.inc" -->
