<%@ Page Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeFile="item_adjustment.aspx.cs" Inherits="item_adjustment" Title="Item adjustment" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
  <h2>Item adjustment</h2>
  <asp:Button ID="btnadd" runat="server" Text="Add" OnClick="btnadd_Click" />
</asp:Content>
