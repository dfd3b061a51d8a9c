<%@ Page Language="C#" AutoEventWireup="true" Inherits="BriroTec.Login" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
 <title>DALVITIA- LOGIN</title>
 <style>
  body { font-family: Arial, sans-serif; font-size: 13px; margin: 40px; }
  .errorMsg { color: red; }
 </style>
</head>
<body>
 <form id="form2" runat="server">
  <asp:Login ID="loginControl" runat="server" OnAuthenticate="loginControl_Authenticate">
   <LayoutTemplate>
    <h2><asp:Literal runat="server" Text="<%$ Resources:Res, Login %>" /></h2>
    <table>
     <tr><td><asp:Label runat="server" AssociatedControlID="UserName" Text="<%$ Resources:Res, User_Name %>" /></td><td><asp:TextBox ID="UserName" runat="server" /></td></tr>
     <tr><td><asp:Label runat="server" AssociatedControlID="Password" Text="<%$ Resources:Res, Password %>" /></td><td><asp:TextBox ID="Password" runat="server" TextMode="Password" /></td></tr>
     <tr><td></td><td class="errorMsg"><asp:Image ID="imgErr" runat="server" Visible="false" AlternateText="!" /> <asp:Literal ID="FailureText" runat="server" EnableViewState="false" /></td></tr>
     <tr><td></td><td><asp:Button ID="LoginButton" runat="server" CommandName="Login" Text="<%$ Resources:Res, Login %>" /></td></tr>
     <tr><td></td><td><a href="ForgotPassword.aspx"><asp:Literal runat="server" Text="<%$ Resources:Res, Forgot_Password %>" /></a></td></tr>
    </table>
   </LayoutTemplate>
  </asp:Login>
 </form>
</body>
</html>
