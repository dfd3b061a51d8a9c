<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.master" Inherits="BriroTec.Manager.SalesPersonReport" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
 <div id="errMsg" runat="server" visible="false"></div>
 <span id="errMsgText" runat="server"></span>
 <h3><asp:Literal runat="server" Text="<%$ Resources:Res, Report B: Summary by SalesPerson %>" /></h3>
 <table>
  <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, From_Date %>" /></td><td><telerik:RadDatePicker ID="dpFrom" runat="server" /></td></tr>
  <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, To_Date %>" /></td><td><telerik:RadDatePicker ID="dpTo" runat="server" /></td></tr>
  <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, Executive %>" /></td><td><telerik:RadComboBox ID="cmbExecutive" runat="server" /></td></tr>
  <tr>
   <td><asp:Literal runat="server" Text="<%$ Resources:Res, Type_of_Customer %>" /></td>
   <td><asp:RadioButtonList ID="rblAccounts" runat="server" RepeatDirection="Horizontal">
     <asp:ListItem Value="0" Text="<%$ Resources:Res, All %>" Selected="True" />
     <asp:ListItem Value="1" Text="<%$ Resources:Res, Key_Account %>" />
     <asp:ListItem Value="2" Text="<%$ Resources:Res, Non_Key_Account %>" />
    </asp:RadioButtonList></td>
  </tr>
  <tr><td></td><td><asp:Button ID="btnGo" runat="server" Text="<%$ Resources:Res, Go %>" OnClick="btnGo_Click" /></td></tr>
 </table>
 <telerik:RadGrid ID="Grid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_NeedDataSource" OnItemDataBound="Grid_ItemDataBound" OnItemCommand="Radgrid1_ItemCommand">
  <MasterTableView>
   <CommandItemTemplate><asp:Button ID="btnExport" runat="server" Text="Export to Excel" CommandName="ExportToExcel" /></CommandItemTemplate>
   <Columns>
    <telerik:GridBoundColumn DataField="Date" HeaderText="<%$ Resources:Res, Date %>" UniqueName="Date" DataFormatString="{0:MM/dd/yyyy}" />
    <telerik:GridBoundColumn DataField="Executive_Name" HeaderText="<%$ Resources:Res, Executive_Name %>" />
    <telerik:GridBoundColumn DataField="Present" HeaderText="<%$ Resources:Res, Present %>" UniqueName="Present" />
    <telerik:GridBoundColumn DataField="Total_Customer_Visited" HeaderText="<%$ Resources:Res, Total_Customer_Visited %>" DataFormatString="{0:0.##}" />
    <telerik:GridBoundColumn DataField="Sales" HeaderText="<%$ Resources:Res, Sales %>" DataFormatString="{0:0.##}" />
    <telerik:GridBoundColumn DataField="Secondary_Sales" HeaderText="<%$ Resources:Res, Secondary_Sales %>" DataFormatString="{0:0.##}" />
    <telerik:GridBoundColumn DataField="Collection" HeaderText="<%$ Resources:Res, Collection %>" DataFormatString="{0:0.##}" />
    <telerik:GridBoundColumn DataField="Discount" HeaderText="<%$ Resources:Res, Discount %>" DataFormatString="{0:0.##}" />
    <telerik:GridBoundColumn DataField="Sales_Return" HeaderText="<%$ Resources:Res, Sales_Returns %>" DataFormatString="{0:0.##}" />
    <telerik:GridBoundColumn DataField="Time_Customer" HeaderText="<%$ Resources:Res, Time_Customer %>" DataFormatString="{0:0.##}" />
    <telerik:GridBoundColumn DataField="Time_Merchandiser" HeaderText="<%$ Resources:Res, Time_with_Merchandiser %>" DataFormatString="{0:0.##}" />
    <telerik:GridBoundColumn DataField="Time_In_Office" HeaderText="<%$ Resources:Res, Time_In_Office %>" DataFormatString="{0:0.##}" />
   </Columns>
  </MasterTableView>
 </telerik:RadGrid>
</asp:Content>
