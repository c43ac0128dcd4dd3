<%@ Control Language="C#" Inherits="RoutingWebApp.UserControl.ODOWTransactTab" %>
