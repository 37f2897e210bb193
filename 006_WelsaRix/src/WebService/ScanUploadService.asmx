<%@ WebService Language="C#" Class="ScanUploadService" %>
