<%@ WebService Language="C#" Class="RoutingWebApp.WebServices.RouteService" %>
