<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.master" Inherits="BriroTec.ChangePassword" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
 <h2><asp:Label ID="lblTitle" runat="server" Text="<%$ Resources:Res, Change_password %>" /></h2>
 <div id="errMsg" runat="server" visible="false"></div>
 <span id="errMsgText" runat="server"></span>
 <table>
  <tr>
   <td><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Old_Password %>" /></td>
   <td>
    <asp:TextBox ID="txtOldpass" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="OldPassword" runat="server" ControlToValidate="txtOldpass" EnableClientScript="false" Display="Dynamic" CssClass="errorMsg" ErrorMessage="<%$ Resources:Res, Old_password_is_required %>" />
   </td>
  </tr>
  <tr>
   <td><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:Res, New_Password %>" /></td>
   <td>
    <asp:TextBox ID="txtNewPass" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="NewPassword" runat="server" ControlToValidate="txtNewPass" EnableClientScript="false" Display="Dynamic" CssClass="errorMsg" ErrorMessage="<%$ Resources:Res, New_password_is_required %>" />
   </td>
  </tr>
  <tr>
   <td><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:Res, Confirm_Password %>" /></td>
   <td>
    <asp:TextBox ID="txtConPass" runat="server" TextMode="Password" />
    <asp:RequiredFieldValidator ID="ConPassword" runat="server" ControlToValidate="txtConPass" EnableClientScript="false" Display="Dynamic" CssClass="errorMsg" ErrorMessage="<%$ Resources:Res, Confirm_password_is_required %>" />
    <asp:CompareValidator ID="CPasswordRequired" runat="server" ControlToValidate="txtConPass" ControlToCompare="txtNewPass" EnableClientScript="false" Display="Dynamic" CssClass="errorMsg" ErrorMessage="<%$ Resources:Res, Your_passwords_do_not_match_up %>" />
   </td>
  </tr>
  <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Res, Save %>" CommandName="save" OnCommand="btnSubmit_Command" /></td></tr>
 </table>
</asp:Content>
