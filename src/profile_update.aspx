<%@ Page Language="C#" MasterPageFile="~/Admin.Master" AutoEventWireup="true" CodeFile="profile_update.aspx.cs" Inherits="sr_profile_update" Title="SR profile" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
  <h2>Sales representative profile</h2>
  <p>Staff ID <asp:TextBox ID="staffidtxt" runat="server" /> <asp:Button ID="btnGo" runat="server" Text="Go" OnClick="btnGo_Click" />
    <asp:Label ID="lblMessage" runat="server" /></p>
  <asp:Panel ID="Panel1" runat="server">
    <p>Name <asp:TextBox ID="StaffNametxt" runat="server" /> Designation <asp:TextBox ID="desigtxt" runat="server" /></p>
    <p>Joining date <asp:TextBox ID="joiningdatetxt" runat="server" /> Job duration <asp:TextBox ID="jobdurationtxt" runat="server" /></p>
    <p>Education <asp:TextBox ID="txtEducation" runat="server" /></p>
    <asp:Panel ID="Panel2" runat="server"><p>Blood group <asp:TextBox ID="txtbloodgroup" runat="server" /></p></asp:Panel>
    <asp:Panel ID="Panel3" runat="server"><p>Blood group <asp:DropDownList ID="BloodDropDownList" runat="server">
      <asp:ListItem>A+</asp:ListItem><asp:ListItem>A-</asp:ListItem><asp:ListItem>B+</asp:ListItem><asp:ListItem>B-</asp:ListItem>
      <asp:ListItem>AB+</asp:ListItem><asp:ListItem>AB-</asp:ListItem><asp:ListItem>O+</asp:ListItem><asp:ListItem>O-</asp:ListItem>
    </asp:DropDownList></p></asp:Panel>
    <p>Father's name <asp:TextBox ID="fathernametxt" runat="server" /> Mother's name <asp:TextBox ID="mothernametxt" runat="server" /></p>
    <p>Mobile no <asp:TextBox ID="mobilenotxt" runat="server" /> National ID <asp:TextBox ID="nationalidtxt" runat="server" /></p>
    <p>Emergency contact name <asp:TextBox ID="emergnconnametxt" runat="server" /> no <asp:TextBox ID="emergnconnotxt" runat="server" /></p>
    <p>Present address <asp:TextBox ID="presentaddrstxt" runat="server" /> Permanent address <asp:TextBox ID="permanentadddrstxt" runat="server" /></p>
    <p>Last posting date <asp:TextBox ID="lastpostingdatetxt" runat="server" /></p>
    <p>Group <asp:DropDownList ID="groupDropDownList" runat="server" AutoPostBack="true" />
      Region <asp:DropDownList ID="regionDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="regionDropDownList_SelectedIndexChanged" />
      Zone <asp:DropDownList ID="zoneDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="zoneDropDownList_SelectedIndexChanged" />
      Base <asp:DropDownList ID="baseDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="baseDropDownList_SelectedIndexChanged" /></p>
    <p>Home district <asp:DropDownList ID="distDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="distDropDownList_SelectedIndexChanged" />
      Home town <asp:DropDownList ID="thanaDropDownList" runat="server" /></p>
    <p>Picture <asp:Image ID="imgPhoto" runat="server" AlternateText="No picture" /> <asp:Image ID="driverImage" runat="server" Width="150" />
      <asp:FileUpload ID="FileUpload1" runat="server" /></p>
    <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></p>
  </asp:Panel>
</asp:Content>
