<%@ WebService Language="C#" Class="WebApp.WebServices.RemoveFromCartWebService" %>
