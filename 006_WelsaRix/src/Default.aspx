<%@ Page Language="C#" AutoEventWireup="true" Inherits="WelsaRix.AP4._Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Fax</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="header" runat="server" Text="Fax" />
<asp:TextBox ID="txtHeader" runat="server" />
<asp:Button ID="Button1" runat="server" Text="Main Menu" OnClick="Button1_Click" />
</form>
</body>
</html>
