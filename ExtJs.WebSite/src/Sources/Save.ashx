<%@ WebHandler Language="C#" Class="ExtJs.WebSite.App_Ashx.Sources.Save" %>
