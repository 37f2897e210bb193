<%@ Page Language="C#" AutoEventWireup="true" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Login</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblSSO" runat="server" Text="Card registration: log in to link your card." /><br />
<asp:Label ID="lblUN" runat="server" Text="User name" AssociatedControlID="txtUN" />
<asp:TextBox ID="txtUN" runat="server" /><br />
<asp:Label ID="lblPwd" runat="server" Text="Password" AssociatedControlID="txtPwd" />
<asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /><br />
<asp:Button ID="btnSubmit" runat="server" Text="Login" OnClick="btnSubmit_Click" />
<asp:Button ID="btnRequestPwd" runat="server" Text="Forgot password" Visible="false" /><br />
<asp:Label ID="lblError" runat="server" ForeColor="Red" />
</form>
</body>
</html>
