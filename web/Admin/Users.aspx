<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.master" Inherits="BriroTec.Admin.Users" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
 <h3><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Users %>" /></h3>
 <table>
  <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, Country %>" /></td><td><telerik:RadComboBox ID="cmbCountry" runat="server" /></td><td><asp:Literal runat="server" Text="<%$ Resources:Res, Region %>" /></td><td><telerik:RadComboBox ID="cmbRegion" runat="server" /></td></tr>
  <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, Location %>" /></td><td><telerik:RadComboBox ID="cmbLocation" runat="server" /></td><td><asp:Literal runat="server" Text="<%$ Resources:Res, Role %>" /></td><td><telerik:RadComboBox ID="cmbRole" runat="server" /></td></tr>
  <tr>
   <td></td>
   <td colspan="3">
    <asp:Button ID="btnGo" runat="server" Text="<%$ Resources:Res, Go %>" OnClick="btnGo_Click" />
    <asp:Button ID="btnAdd" runat="server" Text="<%$ Resources:Res, Add_User %>" />
   </td>
  </tr>
 </table>
 <telerik:RadGrid ID="Grid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_NeedDataSource" OnItemDataBound="Grid_ItemDataBound">
  <MasterTableView>
   <Columns>
    <telerik:GridBoundColumn DataField="Site_User_Id" UniqueName="Site_User_Id" Display="false" />
    <telerik:GridBoundColumn DataField="Employee_Code" HeaderText="<%$ Resources:Res, Employee_Code %>" />
    <telerik:GridBoundColumn DataField="Name" HeaderText="<%$ Resources:Res, Name %>" />
    <telerik:GridBoundColumn DataField="Email" HeaderText="<%$ Resources:Res, Email %>" />
    <telerik:GridBoundColumn DataField="Role_Name" HeaderText="<%$ Resources:Res, Role %>" />
    <telerik:GridBoundColumn DataField="Location_Name" HeaderText="<%$ Resources:Res, Location %>" UniqueName="Location_Name" />
    <telerik:GridBoundColumn DataField="Region_Name" HeaderText="<%$ Resources:Res, Region %>" />
    <telerik:GridBoundColumn DataField="Country_Name" HeaderText="<%$ Resources:Res, Country %>" />
    <telerik:GridBoundColumn DataField="Status" HeaderText="<%$ Resources:Res, Status %>" UniqueName="Status" />
    <telerik:GridTemplateColumn UniqueName="Edit">
     <ItemTemplate>
      <asp:Button ID="btnEdit" runat="server" Text="<%$ Resources:Res, Edit_User %>" />
     </ItemTemplate>
    </telerik:GridTemplateColumn>
   </Columns>
  </MasterTableView>
 </telerik:RadGrid>
</asp:Content>
