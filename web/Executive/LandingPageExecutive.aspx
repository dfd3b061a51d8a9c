<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.master" Inherits="BriroTec.LandingPageExecutive" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
 <table>
  <tr>
   <td><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Period %>" /></td>
   <td>
    <telerik:RadComboBox ID="cmbPeriod" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbPeriod_SelectedIndexChanged">
     <Items>
      <telerik:RadComboBoxItem Text="<%$ Resources:Res, Select %>" Value="0" />
      <telerik:RadComboBoxItem Text="<%$ Resources:Res, Last30Days %>" Value="30" />
      <telerik:RadComboBoxItem Text="<%$ Resources:Res, Last60Days %>" Value="60" />
      <telerik:RadComboBoxItem Text="<%$ Resources:Res, Last90Days %>" Value="90" />
     </Items>
    </telerik:RadComboBox>
   </td>
  </tr>
 </table>
 <h3><asp:Literal ID="txtDate" runat="server" Text="<%$ Resources:Res, Attendance_Status %>" /></h3>
 <telerik:RadGrid ID="Grid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_NeedDataSource" OnItemDataBound="Grid_ItemDataBound">
  <MasterTableView>
   <Columns>
    <telerik:GridBoundColumn DataField="Date" HeaderText="<%$ Resources:Res, Date %>" UniqueName="Date" DataFormatString="{0:MM/dd/yyyy}" />
    <telerik:GridBoundColumn DataField="Attendance" HeaderText="<%$ Resources:Res, Attendance %>" UniqueName="Attendance" />
    <telerik:GridBoundColumn DataField="DSR" HeaderText="<%$ Resources:Res, DSR %>" UniqueName="DSR" />
    <telerik:GridBoundColumn DataField="DSR_Id" UniqueName="DSR_Id" Display="false" />
    <telerik:GridBoundColumn DataField="DSR_Head_Id" UniqueName="DSR_Head_Id" Display="false" />
    <telerik:GridBoundColumn DataField="UserId" UniqueName="UserId" Display="false" />
    <telerik:GridTemplateColumn UniqueName="Action">
     <ItemTemplate>
      <asp:LinkButton ID="btnEditDSR" runat="server" Visible="false" Text="<%$ Resources:Res, Edit_DSR %>" />
      <asp:LinkButton ID="btnFillDSR" runat="server" Visible="false" Text="<%$ Resources:Res, Fill_DSR %>" />
      <asp:LinkButton ID="btnChangeAttendance" runat="server" Visible="false" Text="<%$ Resources:Res, Change_Attendance %>" />
     </ItemTemplate>
    </telerik:GridTemplateColumn>
   </Columns>
  </MasterTableView>
 </telerik:RadGrid>
</asp:Content>
