<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxFaxOption" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Fax options</title></head>
<body>
<form id="form1" runat="server">
Notify e-mail <asp:TextBox ID="txtNotifyEmail" runat="server" /><br />
Billing code <asp:TextBox ID="txtBilling" runat="server" /><br />
Schedule date <asp:TextBox ID="txtScheduleDate" runat="server" /><br />
Tracking <asp:TextBox ID="txtTrackingInfo" runat="server" /><br />
<asp:CheckBox ID="chkNOF" runat="server" Text="Notify on fail" />
<asp:CheckBox ID="chkNOS" runat="server" Text="Notify on success" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Back" OnClick="btnCancel_Click" /><br />
<asp:Label ID="lblError" runat="server" ForeColor="Red" />
</form>
</body>
</html>
