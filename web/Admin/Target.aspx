<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.master" Inherits="BriroTec.Admin.Target" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
 <div id="errMsg" runat="server" visible="false"></div>
 <span id="errMsgText" runat="server"></span>
 <h3><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Targets %>" /></h3>
 <table>
  <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, Location %>" /></td><td><telerik:RadComboBox ID="cmbLocation" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbLocation_SelectedIndexChanged" /></td><td><asp:Literal runat="server" Text="<%$ Resources:Res, Executive %>" /></td><td><telerik:RadComboBox ID="cmbExecutive" runat="server" /></td><td><asp:Literal runat="server" Text="<%$ Resources:Res, Year %>" /></td><td><telerik:RadComboBox ID="cmbYear" runat="server" /></td><td><asp:Button ID="btnGo" runat="server" Text="<%$ Resources:Res, Go %>" OnClick="btnGo_Click" /></td></tr>
 </table>
 <p><asp:Label ID="RecordDetail" runat="server" /></p>
 <telerik:RadGrid ID="Grid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_NeedDataSource" OnItemDataBound="Grid_ItemDataBound">
  <MasterTableView>
   <Columns>
    <telerik:GridBoundColumn DataField="Month" UniqueName="Month" Display="false" />
    <telerik:GridBoundColumn DataField="Month" HeaderText="<%$ Resources:Res, Month %>" UniqueName="Month_Value" />
    <telerik:GridBoundColumn DataField="Target_Id" UniqueName="Target_Id" Display="false" />
    <telerik:GridTemplateColumn UniqueName="Sales" HeaderText="<%$ Resources:Res, Sales %>">
     <ItemTemplate><telerik:RadNumericTextBox ID="txtSales" runat="server" Text='<%# Eval("Sales") %>' /></ItemTemplate>
    </telerik:GridTemplateColumn>
    <telerik:GridTemplateColumn UniqueName="Secondary_Sales" HeaderText="<%$ Resources:Res, Secondary_Sales %>">
     <ItemTemplate><telerik:RadNumericTextBox ID="txtSecondarySales" runat="server" Text='<%# Eval("Secondary_Sales") %>' /></ItemTemplate>
    </telerik:GridTemplateColumn>
    <telerik:GridTemplateColumn UniqueName="Collection" HeaderText="<%$ Resources:Res, Collection %>">
     <ItemTemplate><telerik:RadNumericTextBox ID="txtCollection" runat="server" Text='<%# Eval("Collection") %>' /></ItemTemplate>
    </telerik:GridTemplateColumn>
   </Columns>
  </MasterTableView>
 </telerik:RadGrid>
 <asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Res, Save %>" OnClick="btnSave_Click" Visible="false" />
</asp:Content>
