<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxAddressBook" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Address book</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="ldgAB" runat="server" /><br />
<asp:TextBox ID="txtSearch" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" /><br />
<asp:GridView ID="grdAB" runat="server" AutoGenerateColumns="false" DataKeyNames="AddressID" AllowPaging="true" PageSize="8" OnPageIndexChanging="grdAB_OnPageIndexChanging">
  <PagerSettings Visible="false" />
  <Columns>
    <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="RecipientName" HeaderText="Name" />
    <asp:BoundField DataField="RecipientCompany" HeaderText="Company" />
    <asp:BoundField DataField="RecipientFax" HeaderText="Fax" />
  </Columns>
</asp:GridView>
<asp:Button ID="btnPrevious" runat="server" Text="Previous" CommandName="previous" OnCommand="ChangePage" />
<asp:Label ID="lblPager" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" CommandName="next" OnCommand="ChangePage" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnManualEntry" runat="server" Text="Manual Entry" OnClick="btnManualEntry_Click" />
<asp:Button ID="btnFXAB" runat="server" Text="WelsaRix Address Book" OnClick="btnFXAB_Click" />
<asp:Button ID="btnEXAB" runat="server" Text="Outlook Address Book" OnClick="btnEXAB_Click" />
<asp:Button ID="btnRecipientList" runat="server" Text="Recipients" OnClick="btnRecipientList_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Back" OnClick="btnCancel_Click" />
</form>
</body>
</html>
