<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.master" Inherits="BriroTec.Executive.ChangeAttandence" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
 <h3><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:Res, Change_Attendance %>" /></h3>
 <table>
  <tr><td><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Date %>" /></td><td><asp:Literal ID="lblDate" runat="server" /></td></tr>
  <tr><td><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:Res, Executive %>" /></td><td><telerik:RadComboBox ID="cmbExecutive" runat="server" /></td></tr>
  <tr>
   <td><asp:Literal runat="server" Text="<%$ Resources:Res, Attendance %>" /></td>
   <td>
    <asp:RadioButtonList ID="rblPresentAbsent" runat="server" RepeatDirection="Horizontal">
     <asp:ListItem Value="1" Text="<%$ Resources:Res, Present %>" />
     <asp:ListItem Value="2" Text="<%$ Resources:Res, Absent %>" />
     <asp:ListItem Value="3" Text="<%$ Resources:Res, OnLeave %>" />
    </asp:RadioButtonList>
   </td>
  </tr>
  <tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="<%$ Resources:Res, Update %>" OnClick="btnUpdate_Click" /></td></tr>
 </table>
</asp:Content>
