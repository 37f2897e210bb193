<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="OptionScanParameters" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Scan options</title></head>
<body>
<form id="scan" runat="server">
<asp:Literal ID="optionScanParameterLabel" runat="server" />
<table id="Table1" runat="server">
  <tr><td><asp:Literal ID="resolutionLabel" runat="server" /></td><td><asp:DropDownList ID="resolutionDropDownList" runat="server" /></td></tr>
  <tr><td><asp:Literal ID="inputMediumSizeLabel" runat="server" /></td><td><asp:DropDownList ID="inputMediumSizeDropDownList" runat="server" /></td></tr>
  <tr><td><asp:Literal ID="outputMediumSizeLabel" runat="server" /></td><td><asp:DropDownList ID="outputMediumSizeDropDownList" runat="server" /></td></tr>
  <tr><td><asp:Literal ID="magnificationLabel" runat="server" /></td><td><asp:DropDownList ID="magnificationDropDownList" runat="server" /></td></tr>
  <tr><td><asp:Literal ID="headPositionLabel" runat="server" /></td><td><asp:DropDownList ID="headPositionDropDownList" runat="server" /></td></tr>
  <tr><td><asp:Literal ID="enableNextOriginalLabel" runat="server" /></td><td>
    <input type="radio" id="enableNextOriginalTrueRadioButton" name="enableNextOriginal" runat="server" /><asp:Literal ID="enableNextOriginalTrueRadioButtonLabel" runat="server" />
    <input type="radio" id="enableNextOriginalFalseRadioButton" name="enableNextOriginal" runat="server" /><asp:Literal ID="enableNextOriginalFalseRadioButtonLabel" runat="server" /></td></tr>
</table>
<asp:Literal ID="validateErrorMessageLabel" runat="server" />
<table id="bottunList" runat="server"><tr><td>
  <asp:Button ID="basicScanParameterButton" runat="server" OnClick="basicScanParameterButton_Click" />
  <asp:Button ID="ButtonCompressionParameters" runat="server" OnClick="ButtonCompressionParameters_Click" />
  <asp:Button ID="goToTopButton" runat="server" OnClick="goToTopButton_Click" />
  <asp:Button ID="scanButton" runat="server" OnClick="scanButton_Click" />
</td></tr></table>
</form>
</body>
</html>
