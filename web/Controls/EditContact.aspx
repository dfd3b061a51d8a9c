<%@ Page Language="C#" AutoEventWireup="true" Inherits="BriroTec.Controls.EditContact" %>
<!DOCTYPE html>
<html>
<head runat="server">
 <title>DALVITIA - ADD/EDIT CONTACT</title>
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
   <asp:HiddenField ID="hdnCustomerId" runat="server" />
   <asp:HiddenField ID="hdnContactPerson" runat="server" />
   <asp:HiddenField ID="hdnDepartment" runat="server" />
   <table>
    <tr><td><asp:Literal ID="Literal7" runat="server" Text="<%$ Resources:Res, Customer_Name_English %>" /></td><td><asp:Literal ID="txtCustomerNameEn" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal5" runat="server" Text="<%$ Resources:Res, Customer_Name_Arabic %>" /></td><td><asp:Literal ID="txtCustomerNameAr" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Contact_Person_English %>" /></td><td><telerik:RadTextBox ID="txtContactPersonEn" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal6" runat="server" Text="<%$ Resources:Res, Contact_Person_Arabic %>" /></td><td><telerik:RadTextBox ID="txtContactPersonAr" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:Res, Dept_English %>" /></td><td><telerik:RadTextBox ID="txtDepartmentEn" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal8" runat="server" Text="<%$ Resources:Res, Dept_Arabic %>" /></td><td><telerik:RadTextBox ID="txtDepartmentAr" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:Res, Mobile_No %>" /></td><td><telerik:RadTextBox ID="txtMobile" runat="server" /></td></tr>
    <tr>
     <td><asp:Literal ID="Literal4" runat="server" Text="<%$ Resources:Res, Status %>" /></td>
     <td><asp:RadioButtonList ID="rbtStatus" runat="server" RepeatDirection="Horizontal">
       <asp:ListItem Value="1" Text="<%$ Resources:Res, Active %>" Selected="True" />
       <asp:ListItem Value="2" Text="<%$ Resources:Res, InActive %>" />
      </asp:RadioButtonList></td>
    </tr>
    <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Res, Save %>" OnClick="btnSave_Click" /></td></tr>
   </table>
  </telerik:RadAjaxPanel>
 </form>
</body>
</html>
