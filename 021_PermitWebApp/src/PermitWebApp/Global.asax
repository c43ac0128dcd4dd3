<%@ Application Language="C#" Inherits="PermitWebApp.Global" %>
