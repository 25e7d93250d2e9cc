<%@ WebHandler Language="C#" Class="MeldeTra.Web.Site.ViewHandler" %>
