<%@ Page Language="C#" AutoEventWireup="true" Inherits="Error" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Error</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="titleLabel" runat="server" /><br />
<asp:Label ID="messageLabel" runat="server" /><br />
<asp:Button ID="goToTopButton" runat="server" OnClick="goToTopButton_Click" />
</form>
</body>
</html>
