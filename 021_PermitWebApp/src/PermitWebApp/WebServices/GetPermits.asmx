<%@ WebService Language="C#" Class="WebApp.WebServices.GetPermits" %>
