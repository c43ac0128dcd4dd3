<%@ WebService Language="C#" Class="PermitWebApp.WebServices.AnnualLoadChart" %>
