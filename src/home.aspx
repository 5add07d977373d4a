<%@ Page Language="C#" MasterPageFile="~/Admin.Master" Title="Home" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
  <h2>Home</h2>
</asp:Content>
