<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.master" Inherits="BriroTec.Executive.DSRReport" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
 <div id="errMsg" runat="server" visible="false"></div>
 <span id="errMsgText" runat="server"></span>
 <h3><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Daily_Sales_Report %>" /></h3>
 <table>
  <tr><td><asp:Literal ID="Literal7" runat="server" Text="<%$ Resources:Res, Month_Year %>" /></td><td><telerik:RadMonthYearPicker ID="MonthYearPicker" runat="server" /></td><td><asp:Button ID="btnGo" runat="server" Text="<%$ Resources:Res, Go %>" OnClick="btnGo_Click" /></td></tr>
 </table>
 <div id="SummaryDiv" runat="server">
  <table border="1">
   <tr><th></th><th><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:Res, Collection %>" /></th><th><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:Res, LPO %>" /></th><th><asp:Literal ID="Literal4" runat="server" Text="<%$ Resources:Res, Secondary_Sales %>" /></th></tr>
   <tr><th><asp:Literal ID="Literal5" runat="server" Text="<%$ Resources:Res, Actual %>" /></th><td><asp:Literal ID="lblCollection_Actual" runat="server" /></td><td><asp:Literal ID="lblLPO_Actual" runat="server" /></td><td><asp:Literal ID="lblSecondary_Sales_Actual" runat="server" /></td></tr>
   <tr><th><asp:Literal ID="Literal6" runat="server" Text="<%$ Resources:Res, Target %>" /></th><td><asp:Literal ID="lblCollecion_Target" runat="server" /></td><td><asp:Literal ID="lblLPO_Target" runat="server" /></td><td><asp:Literal ID="lblSecondary_Sales_Target" runat="server" /></td></tr>
  </table>
 </div>
 <telerik:RadGrid ID="Grid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_NeedDataSource" OnItemDataBound="Grid_ItemDataBound" OnItemCommand="Radgrid1_ItemCommand">
  <MasterTableView>
   <CommandItemTemplate><asp:Button ID="btnExport" runat="server" Text="Export to Excel" CommandName="ExportToExcel" /></CommandItemTemplate>
   <Columns>
    <telerik:GridBoundColumn DataField="Date" HeaderText="<%$ Resources:Res, Date %>" UniqueName="Date" DataFormatString="{0:MM/dd/yyyy}" />
    <telerik:GridBoundColumn DataField="Customer_Name" HeaderText="<%$ Resources:Res, Customer_Name %>" UniqueName="Customer_Name" Display="false" />
    <telerik:GridBoundColumn DataField="Customer_Name_BL" HeaderText="<%$ Resources:Res, Customer_Name %>" UniqueName="Customer_Name_BL" Display="false" />
    <telerik:GridBoundColumn DataField="Contact_Name" HeaderText="<%$ Resources:Res, Contact_Person %>" UniqueName="Contact_Name" Display="false" />
    <telerik:GridBoundColumn DataField="Contact_Name_BL" HeaderText="<%$ Resources:Res, Contact_Person %>" UniqueName="Contact_Name_BL" Display="false" />
    <telerik:GridBoundColumn DataField="Department" HeaderText="<%$ Resources:Res, Dept %>" UniqueName="Department" Display="false" />
    <telerik:GridBoundColumn DataField="Department_BL" HeaderText="<%$ Resources:Res, Dept %>" UniqueName="Department_BL" Display="false" />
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
   </Columns>
  </MasterTableView>
 </telerik:RadGrid>
</asp:Content>
