<%@ Page Language="C#" AutoEventWireup="true" CodeFile="signin.aspx.cs" Inherits="signin" %>
<!DOCTYPE html>
<html>
<head><title>Sign in</title></head>
<body>
  <h1>Sign in</h1>
  <form method="post" action="signin.aspx">
    <p>Username <input type="text" name="form-username" /></p>
    <p>Password <input type="password" name="form-password" /></p>
    <p><input type="submit" value="Sign in" /></p>
  </form>
  <asp:Label ID="lblMsg" runat="server" Visible="false" Text="Sign-in failed: wrong username or password." />
</body>
</html>
