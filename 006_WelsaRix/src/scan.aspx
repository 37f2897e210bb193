<%@ Page Language="C#" AutoEventWireup="true" Inherits="Scan" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Scan</title></head>
<body>
<form id="form1" runat="server">
<asp:DropDownList ID="colorModeDropDownList" runat="server" />
<asp:DropDownList ID="imageModeDropDownList" runat="server" />
<asp:DropDownList ID="duplexDropDownList" runat="server" />
<asp:DropDownList ID="darknessDropDownList" runat="server" />
<asp:DropDownList ID="fileFormatDropDownList" runat="server" />
<asp:CheckBox ID="CheckBoxThumbnails" runat="server" Text="Thumbnails" /><br />
<asp:Button ID="optionScanParameterButton" runat="server" Text="Options" OnClick="optionScanParameterButton_Click" />
<asp:Button ID="ButtonCompressionParameters" runat="server" Text="Compression" OnClick="ButtonCompressionParameters_Click" />
<asp:Button ID="goToTopButton" runat="server" Text="Top" OnClick="goToTopButton_Click" />
<asp:Button ID="scanButton" runat="server" Text="Scan" OnClick="scanButton_Click" />
</form>
</body>
</html>
