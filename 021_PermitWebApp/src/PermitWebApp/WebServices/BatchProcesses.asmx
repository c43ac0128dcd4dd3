<%@ WebService Language="C#" Class="PermitWebApp.WebServices.BatchProcesses" %>
