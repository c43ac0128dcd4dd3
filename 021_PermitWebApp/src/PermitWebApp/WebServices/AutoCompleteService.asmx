<%@ WebService Language="C#" Class="WebApp.WebServices.AutoCompleteService" %>
