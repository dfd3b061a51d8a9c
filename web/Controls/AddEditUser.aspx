<%@ Page Language="C#" AutoEventWireup="true" Inherits="BriroTec.Controls.AddEditUser" %>
<!DOCTYPE html>
<html>
<head runat="server">
 <title>DALVITIA - ADD/EDIT USERS</title>
 <style>body { font-family: Arial, sans-serif; font-size: 13px; } .errorMsg { color: red; } .sucessMsg { color: green; }</style>
 <telerik:RadCodeBlock ID="rb" runat="server">
  <script>
   function RefreshParentPage() { if (window.opener && !window.opener.closed) { window.opener.location.reload(); } window.close(); }
  </script>
 </telerik:RadCodeBlock>
</head>
<body>
 <form id="form1" runat="server">
  <telerik:RadScriptManager ID="ScriptManager" runat="server" />
  <telerik:RadAjaxManager ID="RadAjaxManager2" runat="server" />
  <asp:HiddenField ID="hdnDsrHeaderID" runat="server" />
  <telerik:RadAjaxPanel ID="RadAjaxPanel" runat="server">
   <div id="errMsg" runat="server" visible="false"></div>
   <span id="errMsgText" runat="server"></span>
   <table>
    <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, Employee_Code %>" /></td><td><telerik:RadTextBox ID="txtEmployeeCode" runat="server" /></td></tr>
    <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, Name %>" /></td><td><telerik:RadTextBox ID="txtName" runat="server" /></td></tr>
    <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, Email %>" /></td><td><telerik:RadTextBox ID="txtEmail" runat="server" /></td></tr>
    <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, Role %>" /></td><td><telerik:RadComboBox ID="cmbRole" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbRole_SelectedIndexChanged" /></td></tr>
    <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, Location %>" /></td><td><telerik:RadComboBox ID="cmbLocation" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbLocation_SelectedIndexChanged" /></td></tr>
    <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, Language %>" /></td><td><telerik:RadComboBox ID="cmbLanguage" runat="server" /></td></tr>
    <tr>
     <td><asp:Literal runat="server" Text="<%$ Resources:Res, Status %>" /></td>
     <td><asp:RadioButtonList ID="rbtStatus" runat="server" RepeatDirection="Horizontal">
       <asp:ListItem Value="1" Text="<%$ Resources:Res, Active %>" Selected="True" />
       <asp:ListItem Value="2" Text="<%$ Resources:Res, InActive %>" />
      </asp:RadioButtonList></td>
    </tr>
    <tr><td><asp:Literal runat="server" Text="<%$ Resources:Res, Reportees %>" /></td><td><asp:CheckBoxList ID="ChkManagers" runat="server" RepeatColumns="2" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Res, Save %>" OnClick="btnSave_Click" /></td></tr>
   </table>
  </telerik:RadAjaxPanel>
 </form>
</body>
</html>
