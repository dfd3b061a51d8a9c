<%@ Control Language="C#" AutoEventWireup="true" Inherits="UI.Controls.Header" %>
<div class="header">
 <asp:Label ID="lblWelcomeText" runat="server" />
 <asp:Literal ID="l" runat="server" Text=" | " />
 <asp:LoginStatus ID="LoginStatus1" runat="server" LogoutText="<%$ Resources:Res, Logout %>" LogoutAction="RedirectToLoginPage" OnLoggedOut="LoginStatus1_LoggedOut" />
 <div class="menu">
  <telerik:RadMenu ID="headerRadMenu" runat="server" OnItemDataBound="headerRadMenu_ItemDataBound" />
 </div>
</div>
