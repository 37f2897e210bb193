<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxMainMenu" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Fax</title></head>
<body>
<form id="form1" runat="server">
Sender company <asp:TextBox ID="txtSenderComp" runat="server" /><br />
Sender name <asp:TextBox ID="txtSenderName" runat="server" /><br />
Subject <asp:TextBox ID="txtSubject" runat="server" /><br />
Note <asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" /><br />
Priority <asp:DropDownList ID="ddlPriority" runat="server">
  <asp:ListItem Value="25">Low</asp:ListItem>
  <asp:ListItem Value="50" Selected="True">Normal</asp:ListItem>
  <asp:ListItem Value="75">High</asp:ListItem>
</asp:DropDownList>
<asp:CheckBox ID="chkHold" runat="server" Text="Hold" /><br />
Recipient name <asp:TextBox ID="txtRecpName" runat="server" /><br />
Recipient company <asp:TextBox ID="txtRecpComp" runat="server" /><br />
Fax number <asp:TextBox ID="txtRecpFax" runat="server" /><br />
<asp:Button ID="btnAddressBook" runat="server" Text="Address Book" OnClick="btnAddressBook_Click" />
<asp:Button ID="btnRecipients" runat="server" Text="Recipients" Visible="false" OnClick="btnRecipients_Click" />
<asp:Button ID="btnCoverPage" runat="server" Text="Cover Page" OnClick="btnCoverPage_Click" />
<asp:Button ID="btnFaxOption" runat="server" Text="Fax Options" OnClick="btnFaxOption_Click" />
<asp:Button ID="btnInbox" runat="server" Text="Inbox" OnClick="btnInbox_Click" />
<asp:Button ID="btnContinue" runat="server" Text="Continue" OnClick="btnContinue_Click" /><br />
<asp:Label ID="lblError" runat="server" ForeColor="Red" />
</form>
</body>
</html>
