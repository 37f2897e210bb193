<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="CompressionParameters" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Compression</title></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="LiteralCompressionParameters" runat="server" /><br />
<asp:Literal ID="LiteralLossyLevel" runat="server" /> <asp:DropDownList ID="DropDownListLossyLevel" runat="server" /><br />
<asp:Literal ID="LiteralMultilevel" runat="server" /> <asp:DropDownList ID="DropDownListMultilevel" runat="server" /><br />
<asp:Literal ID="LiteralBilevel" runat="server" /> <asp:DropDownList ID="DropDownListCompressionBilevel" runat="server" /><br />
<asp:Label ID="validateErrorMessageLabel" runat="server" ForeColor="Red" /><br />
<asp:Button ID="ButtonMoveBasicScanParameter" runat="server" OnClick="ButtonMoveBasicScanParameter_Click" />
<asp:Button ID="optionScanParameterButton" runat="server" OnClick="optionScanParameterButton_Click" />
<asp:Button ID="goToTopButton" runat="server" OnClick="goToTopButton_Click" />
<asp:Button ID="scanButton" runat="server" OnClick="scanButton_Click" />
</form>
</body>
</html>
