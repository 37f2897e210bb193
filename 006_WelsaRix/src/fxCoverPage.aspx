<%@ Page Language="C#" AutoEventWireup="true" Inherits="WelsaRix.AP4.fxCoverPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Cover page</title></head>
<body>
<form id="form1" runat="server">
<asp:RadioButtonList ID="rbtCoverPage" runat="server" DataTextField="CoverPageName" DataValueField="CoverPageID" /><br />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Back" OnClick="btnCancel_Click" /><br />
<asp:Label ID="lblInfo" runat="server" ForeColor="Red" />
</form>
</body>
</html>
