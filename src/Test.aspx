<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Test.aspx.cs" Inherits="Test" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Test</title></head>
<body>
  <form id="form1" runat="server">
    <p>Name <asp:TextBox ID="txtName" runat="server" /></p>
    <asp:ChangePassword ID="ChangePassword1" runat="server" DisplayUserName="true" OnChangedPassword="ChangePassword1_ChangedPassword" />
  </form>
</body>
</html>
