<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.master" Inherits="BriroTec.Executive.DSREntry" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
 <asp:HiddenField ID="hdnDsrHeaderID" runat="server" />
 <div id="errMsg" runat="server" visible="false"></div>
 <span id="errMsgText" runat="server"></span>
 <h3><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Daily_Sales_Report_Entry %>" /></h3>
 <table>
  <tr><td><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:Res, Date %>" /></td><td><asp:Literal ID="lblDate" runat="server" /></td><td><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:Res, Shift_Name %>" /></td><td><telerik:RadComboBox ID="cmbShift" runat="server" /></td></tr>
  <tr><td><asp:Literal ID="Literal4" runat="server" Text="<%$ Resources:Res, Office_Morning_IN %>" /></td><td><telerik:RadTimePicker ID="tpMorningIn" runat="server" /></td><td><asp:Literal ID="Literal5" runat="server" Text="<%$ Resources:Res, Out %>" /></td><td><telerik:RadTimePicker ID="tpMorningOut" runat="server" /></td></tr>
  <tr><td><asp:Literal ID="Literal6" runat="server" Text="<%$ Resources:Res, Office_Exening_IN %>" /></td><td><telerik:RadTimePicker ID="tpEveningIn" runat="server" /></td><td><asp:Literal ID="Literal7" runat="server" Text="<%$ Resources:Res, Out %>" /></td><td><telerik:RadTimePicker ID="tpEveningOut" runat="server" /></td></tr>
  <tr>
   <td></td>
   <td colspan="3">
    <asp:Button ID="btnSaveOfficeTime" runat="server" Text="<%$ Resources:Res, Save %>" OnClick="btnSaveOfficeTime_Click" />
    <asp:Button ID="btnAddVisit" runat="server" Text="<%$ Resources:Res, Add_Visits %>" Enabled="false" />
   </td>
  </tr>
 </table>
 <telerik:RadGrid ID="Grid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_NeedDataSource" OnItemDataBound="Grid_ItemDataBound">
  <MasterTableView>
   <Columns>
    <telerik:GridTemplateColumn UniqueName="SrNo" HeaderText="<%$ Resources:Res, Sr_No %>"><ItemTemplate></ItemTemplate></telerik:GridTemplateColumn>
    <telerik:GridBoundColumn DataField="DSR_Id" UniqueName="DSR_Id" Display="false" />
    <telerik:GridBoundColumn DataField="Customer_Id" UniqueName="Customer_Id" Display="false" />
    <telerik:GridBoundColumn DataField="Contact_Id" UniqueName="Contact_Id" Display="false" />
    <telerik:GridBoundColumn DataField="Customer_Name" HeaderText="<%$ Resources:Res, Customer_Name %>" UniqueName="Customer_Name" Display="false" />
    <telerik:GridBoundColumn DataField="Customer_Name_BL" HeaderText="<%$ Resources:Res, Customer_Name %>" UniqueName="Customer_Name_BL" Display="false" />
    <telerik:GridBoundColumn DataField="Contact_Name" HeaderText="<%$ Resources:Res, Contact_Person %>" UniqueName="Contact_Name" Display="false" />
    <telerik:GridBoundColumn DataField="Contact_Name_BL" HeaderText="<%$ Resources:Res, Contact_Person %>" UniqueName="Contact_Name_BL" Display="false" />
    <telerik:GridBoundColumn DataField="Location_Name" HeaderText="<%$ Resources:Res, Location %>" UniqueName="Location_Name" Display="false" />
    <telerik:GridBoundColumn DataField="Location_Name_BL" HeaderText="<%$ Resources:Res, Location %>" UniqueName="Location_Name_BL" Display="false" />
    <telerik:GridBoundColumn DataField="Objective" HeaderText="<%$ Resources:Res, Objective_of_Visit %>" />
    <telerik:GridBoundColumn DataField="Time_In" HeaderText="<%$ Resources:Res, Time_In %>" />
    <telerik:GridBoundColumn DataField="Time_Out" HeaderText="<%$ Resources:Res, Time_Out %>" />
    <telerik:GridBoundColumn DataField="Time_w_Merchandiser" HeaderText="<%$ Resources:Res, Time_with_Merchandiser %>" />
    <telerik:GridBoundColumn DataField="Collection" HeaderText="<%$ Resources:Res, Collection %>" />
    <telerik:GridBoundColumn DataField="Secondary_Sales" HeaderText="<%$ Resources:Res, Secondary_Sales %>" />
    <telerik:GridBoundColumn DataField="Sales_LPO_Received" HeaderText="<%$ Resources:Res, LPO_Received %>" />
    <telerik:GridBoundColumn DataField="Discount" HeaderText="<%$ Resources:Res, Discount %>" />
    <telerik:GridBoundColumn DataField="Sales_Return" HeaderText="<%$ Resources:Res, Sales_Returns %>" />
    <telerik:GridBoundColumn DataField="Remarks" HeaderText="<%$ Resources:Res, Remarks %>" />
    <telerik:GridTemplateColumn UniqueName="Edit">
     <ItemTemplate>
      <asp:Button ID="btnEditCustomer" runat="server" Text="<%$ Resources:Res, Edit_Customer %>" />
      <asp:Button ID="btnEditContact" runat="server" Text="<%$ Resources:Res, Edit_Contact %>" />
      <asp:Button ID="btnEditVisit" runat="server" Text="<%$ Resources:Res, Edit_Visit %>" />
     </ItemTemplate>
    </telerik:GridTemplateColumn>
   </Columns>
  </MasterTableView>
 </telerik:RadGrid>
</asp:Content>
