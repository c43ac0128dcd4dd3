<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UcAodaMenu" %>
