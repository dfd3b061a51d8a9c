<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI.ForgotPassword" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
 <title>DALVITIA- FORGOT PASSWORD</title>
 <style>
  body { font-family: Arial, sans-serif; font-size: 13px; margin: 40px; }
  .errorMsg { color: red; }
  .sucessMsg { color: green; }
 </style>
 <script>
  function Delayer() { setTimeout(function () { window.location = 'Login.aspx'; }, 5000); }
 </script>
</head>
<body>
 <form id="form2" runat="server">
  <h2><asp:Label ID="lblTitle" runat="server" Text="<%$ Resources:Res, Forgot_Password %>" /></h2>
  <table>
   <tr>
    <td><asp:Label ID="Label1" runat="server" AssociatedControlID="txtEmail" Text="<%$ Resources:Res, Enter_Email %>" /></td>
    <td>
     <asp:TextBox ID="txtEmail" runat="server" />
     <asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" EnableClientScript="false" CssClass="errorMsg" ErrorMessage="*" Display="Dynamic" />
    </td>
   </tr>
   <tr><td></td><td><asp:Label ID="lblMsg" runat="server" /></td></tr>
   <tr>
    <td></td>
    <td>
     <asp:Button ID="btnSubmit" runat="server" Text="<%$ Resources:Res, Send %>" CommandName="save" OnCommand="btnSubmit_Command" />
     <asp:Button ID="btnCancel" runat="server" Text="<%$ Resources:Res, Cancel %>" CommandName="cancel" OnCommand="btnSubmit_Command" CausesValidation="false" />
    </td>
   </tr>
  </table>
 </form>
</body>
</html>
