<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxRecipient" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Recipients</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="grdAB" runat="server" AutoGenerateColumns="false" DataKeyNames="AddressID" AllowPaging="true" PageSize="8" OnPageIndexChanging="grdAB_OnPageIndexChanging">
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="RecipientName" HeaderText="Name" />
    <asp:BoundField DataField="RecipientCompany" HeaderText="Company" />
    <asp:BoundField DataField="RecipientFax" HeaderText="Fax" />
  </Columns>
</asp:GridView>
<asp:Button ID="btnRemove" runat="server" Text="Remove" OnClick="btnRemove_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Back" OnClick="btnCancel_Click" />
</form>
</body>
</html>
