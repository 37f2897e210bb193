<%@ WebService Language="C#" Class="LinkageService" %>
