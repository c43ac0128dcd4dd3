<%@ Page Language="C#" Inherits="PermitWebApp.ODOWEnterprise" %>
