<%@ Application Language="C#" Inherits="MeldeTra.Web.Site.Global" %>
