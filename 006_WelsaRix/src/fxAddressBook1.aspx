<%@ Page Language="C#" AutoEventWireup="true" Inherits="fxAddressBook1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Address book</title></head>
<body>
<form id="form1" runat="server">
Address book
</form>
</body>
</html>
