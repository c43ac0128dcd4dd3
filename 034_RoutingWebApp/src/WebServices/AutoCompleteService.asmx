<%@ WebService Language="C#" Class="RoutingWebApp.WebServices.AutoCompleteService" %>
