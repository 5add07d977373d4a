<%@ Page Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeFile="dist_profile_update.aspx.cs" Inherits="dist_profile_update" Title="Distributor profile" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
  <h2>Distributor profile</h2>
  <p>Distributor ID <asp:TextBox ID="txtDistId" runat="server" /> <asp:Button ID="btnFind" runat="server" Text="Find" OnClick="btnFind_Click1" />
    <asp:Label ID="lblMessage" runat="server" /></p>
  <p>Name <asp:TextBox ID="txtName" runat="server" /></p>
  <p>Address <asp:TextBox ID="txtAddr1" runat="server" /> <asp:TextBox ID="txtAddr2" runat="server" />
    <asp:TextBox ID="txtAddr3" runat="server" /> <asp:TextBox ID="txtAddr4" runat="server" /></p>
  <p>Type <asp:TextBox ID="txtType" runat="server" /> <asp:TextBox ID="txtTypeNa" runat="server" /></p>
  <p>Region <asp:TextBox ID="txtRegion" runat="server" /> Zone <asp:TextBox ID="txtZone" runat="server" />
    Group <asp:TextBox ID="txtGroupName" runat="server" /> <asp:CheckBox ID="CheckBox1" runat="server" /></p>
  <p>Party mobile no <asp:TextBox ID="txtPartyMobileNo" runat="server" /> ZM mobile no <asp:TextBox ID="txtZmMobileNo" runat="server" /></p>
  <p>National ID <asp:TextBox ID="txtNationalId" runat="server" /> Trade licence <asp:TextBox ID="txtTradeLicense" runat="server" /></p>
  <p>Father's name <asp:TextBox ID="txtFatherName" runat="server" /> Mother's name <asp:TextBox ID="txtMotherName" runat="server" />
    Spouse's name <asp:TextBox ID="txtSpouseName" runat="server" /></p>
  <p>E-mail <asp:TextBox ID="txtEmailAddress" runat="server" /></p>
  <p>Present address: house <asp:TextBox ID="txtPrsnHhoneNo" runat="server" /> road <asp:TextBox ID="txtPrsnRoadNo" runat="server" />
    PO <asp:TextBox ID="txtPrsnPO" runat="server" /> PS <asp:TextBox ID="txtPrsnPS" runat="server" /> district <asp:TextBox ID="txtPrsnDistrict" runat="server" /></p>
  <p>Permanent address: house <asp:TextBox ID="txtPemntHhoneNo" runat="server" /> road <asp:TextBox ID="txtPemntRoadNo" runat="server" />
    PO <asp:TextBox ID="txtPemntPO" runat="server" /> PS <asp:TextBox ID="txtPemntPS" runat="server" /> district <asp:TextBox ID="txtPemntDistrict" runat="server" /></p>
  <p>Opening copy <asp:FileUpload ID="FileUpload1" runat="server" /> Trade licence copy <asp:FileUpload ID="fileTrade" runat="server" /></p>
  <asp:Panel ID="Panel1" runat="server">
    <p>Opening copy <asp:Image ID="imgPhoto" runat="server" Width="200" /> Trade licence copy <asp:Image ID="imgTrade" runat="server" Width="200" /></p>
  </asp:Panel>
  <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></p>
  <h3>Like distributor</h3>
  <p>Distributor ID <asp:TextBox ID="txtLikeDistId" runat="server" /> <asp:Button ID="btnLike" runat="server" Text="Like" OnClick="btnLike_Click" /></p>
  <asp:Panel ID="Panel4" runat="server">
    <p>Name <asp:TextBox ID="txtNameL" runat="server" /></p>
    <p>Address <asp:TextBox ID="txtAddr1L" runat="server" /> <asp:TextBox ID="txtAddr2L" runat="server" />
      <asp:TextBox ID="txtAddr3L" runat="server" /> <asp:TextBox ID="txtAddr4L" runat="server" /></p>
    <p>Type <asp:TextBox ID="txtTypeL" runat="server" /> <asp:TextBox ID="txtTypeNameL" runat="server" /></p>
    <p>Region <asp:TextBox ID="txtRegionL" runat="server" /> Zone <asp:TextBox ID="txtZoneL" runat="server" />
      Group <asp:TextBox ID="txtGroupNameL" runat="server" /> <asp:CheckBox ID="CheckBox2" runat="server" /></p>
    <p>Party mobile no <asp:TextBox ID="txtPartyMobileNoL" runat="server" /> ZM mobile no <asp:TextBox ID="txtZMMobileNoL" runat="server" /></p>
  </asp:Panel>
  <p><asp:Label ID="Labelmsg" runat="server" /> <asp:Button ID="btnLikeSave" runat="server" Text="Save like" OnClick="btnLikeSave_Click" /></p>
</asp:Content>
