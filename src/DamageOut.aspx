<%@ Page Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeFile="DamageOut.aspx.cs" Inherits="DamageOut" Title="Damage out" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
  <h2>Damage stock out</h2>
  <p>User ID <asp:TextBox ID="txtUserId" runat="server" ReadOnly="true" /> Name <asp:TextBox ID="TxtUserName" runat="server" ReadOnly="true" /></p>
  <p>Distributor <asp:DropDownList ID="distDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="distDropDownList_SelectedIndexChanged" /></p>
  <p>Secondary stockist <asp:DropDownList ID="ssDropDownList" runat="server" OnSelectedIndexChanged="ssDropDownList_SelectedIndexChanged" /></p>
  <p>Item ID <asp:TextBox ID="txtItemID" runat="server" AutoPostBack="true" OnTextChanged="txtItemID_TextChanged" />
    <asp:Label ID="LblItemName" runat="server" /></p>
  <p><asp:Label ID="Lblsk" runat="server" Text="Damage stock" /> <asp:Label ID="Lblstk" runat="server" /></p>
  <p>Quantity <asp:TextBox ID="txtqty" runat="server" AutoPostBack="true" OnTextChanged="txtqty_TextChanged" /></p>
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
