<%@ Page Language="C#" Inherits="Search.Web.google" %>
<!-- #include file="search.inc" -->
<!-- #include file="keylinks.inc" -->
