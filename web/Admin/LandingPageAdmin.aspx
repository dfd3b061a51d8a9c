<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.master" Inherits="BriroTec.LandingPageAdmin" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
 <table>
  <tr><td><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Date %>" /></td><td><telerik:RadDatePicker ID="dtSearch" runat="server" /></td><td><asp:Literal runat="server" Text="<%$ Resources:Res, Executive %>" /></td><td><telerik:RadComboBox ID="cmbExecutive" runat="server" /></td><td><asp:Button ID="btnGo" runat="server" Text="<%$ Resources:Res, Go %>" OnClick="btnGo_Click" /></td></tr>
 </table>
 <h3><asp:Literal ID="txtDate" runat="server" Text="<%$ Resources:Res, Attendance_Status %>" /></h3>
 <telerik:RadGrid ID="Grid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_NeedDataSource" OnItemDataBound="Grid_ItemDataBound">
  <MasterTableView>
   <Columns>
    <telerik:GridBoundColumn DataField="Date" HeaderText="<%$ Resources:Res, Date %>" UniqueName="Date" DataFormatString="{0:MM/dd/yyyy}" />
    <telerik:GridBoundColumn DataField="Name" HeaderText="<%$ Resources:Res, Executive %>" />
    <telerik:GridBoundColumn DataField="Attendance" HeaderText="<%$ Resources:Res, Attendance %>" UniqueName="Attendance" />
    <telerik:GridBoundColumn DataField="DSR" HeaderText="<%$ Resources:Res, DSR %>" UniqueName="DSR" />
    <telerik:GridBoundColumn DataField="UserId" UniqueName="UserId" Display="false" />
    <telerik:GridTemplateColumn UniqueName="Action">
     <ItemTemplate>
      <asp:LinkButton ID="btnViewDSR" runat="server" Visible="false" Text="<%$ Resources:Res, View_DSR %>" />
      <asp:LinkButton ID="btnChangeAttendance" runat="server" Visible="false" Text="<%$ Resources:Res, Change_Attendance %>" />
     </ItemTemplate>
    </telerik:GridTemplateColumn>
   </Columns>
  </MasterTableView>
 </telerik:RadGrid>
</asp:Content>
