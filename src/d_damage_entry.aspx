<%@ Page Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeFile="d_damage_entry.aspx.cs" Inherits="d_damage_entry" Title="Damage entry" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
  <h2>Damage stock in</h2>
  <p>User ID <asp:TextBox ID="txtUserId" runat="server" ReadOnly="true" /> Name <asp:TextBox ID="TxtUserName" runat="server" ReadOnly="true" /></p>
  <p>Distributor <asp:DropDownList ID="distDropDownList" runat="server" OnSelectedIndexChanged="distDropDownList_SelectedIndexChanged" /></p>
  <p>Item ID <asp:TextBox ID="txtItemID" runat="server" AutoPostBack="true" OnTextChanged="txtItemID_TextChanged" />
    <asp:Label ID="LblItemName" runat="server" /></p>
  <p>Quantity <asp:TextBox ID="txtqty" runat="server" /></p>
  <p>Landing price <asp:TextBox ID="txtlandingprice" runat="server" /></p>
  <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /> <asp:Label ID="lblError" runat="server" /></p>
  <asp:Panel ID="Panel3" runat="server">
    <asp:GridView ID="GridView1" runat="server" DataKeyNames="OrderId" OnRowCommand="GridView1_RowCommand"
        OnRowDeleting="GridView1_RowDeleting" OnRowDeleted="GridView1_RowDeleted" OnRowDataBound="GridView1_RowDataBound"
        OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
      <Columns><asp:CommandField ShowDeleteButton="true" /></Columns>
    </asp:GridView>
    <asp:Button ID="btnSaveAll" runat="server" Text="Save All" OnClick="btnSaveAll_Click" />
  </asp:Panel>
</asp:Content>
