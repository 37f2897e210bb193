<%@ WebService Language="C#" Class="FtpFolderCreator" %>
