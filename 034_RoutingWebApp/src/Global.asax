<%@ Application Language="C#" Inherits="RoutingWebApp.Global" %>
