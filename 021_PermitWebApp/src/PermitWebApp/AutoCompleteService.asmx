<%@ WebService Language="C#" Class="AutoCompleteService" %>
