<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Error.aspx.cs" Inherits="Error" %>
<!DOCTYPE html>
<html>
<head><title>Error</title></head>
<body>
  <h1>An error happened</h1>
  <p><a href="signin.aspx">Sign in</a></p>
</body>
</html>
