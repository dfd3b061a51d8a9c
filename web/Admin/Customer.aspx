<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.master" Inherits="BriroTec.Admin.Customer" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
 <h3><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Customers %>" /></h3>
 <table>
  <tr><td><asp:Label ID="as" runat="server" AssociatedControlID="txtCustomer" Text="<%$ Resources:Res, Customer_Name %>" /></td><td><telerik:RadTextBox ID="txtCustomer" runat="server" /></td><td><asp:Button ID="btnGo" runat="server" Text="<%$ Resources:Res, Go %>" OnClick="btnGo_Click" /></td><td><asp:Button ID="btnAdd" runat="server" Text="<%$ Resources:Res, Add_Customer %>" /></td></tr>
 </table>
 <telerik:RadGrid ID="Grid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_NeedDataSource" OnItemDataBound="Grid_ItemDataBound">
  <MasterTableView>
   <Columns>
    <telerik:GridBoundColumn DataField="Customer_Id" UniqueName="Customer_Id" Display="false" />
    <telerik:GridBoundColumn DataField="Customer_Code" HeaderText="<%$ Resources:Res, Customer_Code %>" />
    <telerik:GridBoundColumn DataField="Customer_Name" HeaderText="<%$ Resources:Res, Customer_Name %>" UniqueName="Customer_Name" />
    <telerik:GridBoundColumn DataField="Location_Name" HeaderText="<%$ Resources:Res, Location %>" UniqueName="Location_Name" />
    <telerik:GridBoundColumn DataField="Region_Name" HeaderText="<%$ Resources:Res, Region %>" />
    <telerik:GridBoundColumn DataField="Country_Name" HeaderText="<%$ Resources:Res, Country %>" />
    <telerik:GridBoundColumn DataField="Customer_Status" HeaderText="<%$ Resources:Res, Status %>" UniqueName="Customer_Status" />
    <telerik:GridTemplateColumn UniqueName="Edit">
     <ItemTemplate>
      <asp:Button ID="btnEditCustomer" runat="server" Text="<%$ Resources:Res, Edit_Customer %>" />
      <asp:Button ID="btnContacts" runat="server" Text="<%$ Resources:Res, Contacts %>" />
     </ItemTemplate>
    </telerik:GridTemplateColumn>
   </Columns>
  </MasterTableView>
 </telerik:RadGrid>
</asp:Content>
