<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxManualEntry" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Manual entry</title></head>
<body>
<form id="form1" runat="server">
Name <asp:TextBox ID="txtRecpName" runat="server" /><br />
Fax number <asp:TextBox ID="txtFaxNo" runat="server" /><br />
<asp:CheckBox ID="chkRaw" runat="server" Text="Dial as entered" /><br />
<asp:Button ID="btnSave" runat="server" Text="Add" OnClick="btnSave_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Back" OnClick="btnCancel_Click" /><br />
<asp:Label ID="lblError" runat="server" ForeColor="Red" />
</form>
</body>
</html>
