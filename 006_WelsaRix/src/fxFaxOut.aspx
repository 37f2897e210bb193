<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxFaxOut" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Send fax</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblInfo" runat="server" /><br />
<asp:Button ID="btnRemove" runat="server" Text="Start Over" OnClick="btnStartOver_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Main Menu" OnClick="btnStartOver_Click" />
</form>
</body>
</html>
