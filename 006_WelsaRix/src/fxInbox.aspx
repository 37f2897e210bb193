<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxInbox" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Inbox</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="ldgAB" runat="server" Text="Inbox" /><br />
<asp:TextBox ID="txtSearch" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" /><br />
<asp:GridView ID="grdInbox" runat="server" AutoGenerateColumns="false" DataKeyNames="xMessageID" AllowPaging="true" PageSize="8" OnPageIndexChanging="grdInbox_OnPageIndexChanging">
  <PagerSettings Visible="false" />
  <Columns>
    <asp:BoundField DataField="xMsgNo" HeaderText="No" />
    <asp:BoundField DataField="xCrDate" HeaderText="Date" />
    <asp:BoundField DataField="xSenderName" HeaderText="Sender" />
    <asp:BoundField DataField="xCallerID" HeaderText="Caller ID" />
    <asp:BoundField DataField="xPageCount" HeaderText="Pages" />
    <asp:BoundField DataField="xTrackValue" HeaderText="Tracking" />
    <asp:TemplateField><ItemTemplate><asp:Button ID="btnPreview" runat="server" Text="Preview" OnClick="btnPreview_Click" /></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<asp:Button ID="btnPrevious" runat="server" Text="Previous" CommandName="previous" OnCommand="ChangePage" />
<asp:Label ID="lblPager" runat="server" />
<asp:Button ID="btnNext" runat="server" Text="Next" CommandName="next" OnCommand="ChangePage" /><br />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
</form>
</body>
</html>
