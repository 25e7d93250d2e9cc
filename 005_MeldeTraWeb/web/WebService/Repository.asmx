<%@ WebService Language="C#" Class="MeldeTra.Web.Site.RepositoryService" %>
