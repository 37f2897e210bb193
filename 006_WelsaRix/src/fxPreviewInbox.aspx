<%@ Page Language="C#" AutoEventWireup="true" Inherits="WelsaRix.AP4.fxPreviewInbox" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Preview</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="ldgAB" runat="server" Text="Preview" /><br />
<asp:TextBox ID="txtMessageID" runat="server" Visible="false" />
<asp:Label ID="lblMsgNo" runat="server" Text="Message No" /> <asp:TextBox ID="txtMsgNo" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblSubject" runat="server" Text="Subject" /> <asp:TextBox ID="txtSubject" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblCrDate" runat="server" Text="Date" /> <asp:TextBox ID="txtCrDate" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblStatus" runat="server" Text="Status" /> <asp:TextBox ID="txtStatus" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblPageCount" runat="server" Text="Pages" /> <asp:TextBox ID="txtPageCount" runat="server" ReadOnly="true" Text="0" /><br />
<asp:Label ID="lblRemoteCSID" runat="server" Text="Remote CSID" /> <asp:TextBox ID="txtRemoteCSID" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblBarcode" runat="server" Text="Barcode" /> <asp:TextBox ID="txtBarcode" runat="server" ReadOnly="true" /><br />
<asp:Image ID="imgFax" runat="server" /><br />
<asp:Label ID="lblCurrentPage" runat="server" Visible="false" />
<asp:Label ID="lblPage" runat="server" /><br />
<asp:Button ID="btnPrev" runat="server" Text="Prev" OnClick="btnPrev_Click" />
<asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" />
<asp:Button ID="btnPrint" runat="server" Text="Print" OnClick="btnPrint_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /><br />
<asp:Label ID="lblState" runat="server" />
</form>
</body>
</html>
