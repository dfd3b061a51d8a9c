<%@ Page Language="C#" AutoEventWireup="true" Inherits="BriroTec.Controls.EditCustomer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
 <title>DALVITIA - ADD/EDIT CUSTOMER</title>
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
    <tr><td><asp:Literal ID="Literal13" runat="server" Text="<%$ Resources:Res, Customer_Code %>" /></td><td><telerik:RadTextBox ID="txtCustomerCode" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Customer_Name_English %>" /></td><td><telerik:RadTextBox ID="txtCustomerNameEn" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal8" runat="server" Text="<%$ Resources:Res, Customer_Name_Arabic %>" /></td><td><telerik:RadTextBox ID="txtCustomerNameAr" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:Res, Business_Type %>" /></td><td><telerik:RadComboBox ID="cmbBusinessType" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:Res, Customer_Type %>" /></td><td><telerik:RadComboBox ID="cmbCustomerType" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal4" runat="server" Text="<%$ Resources:Res, Customer_Group %>" /></td><td><telerik:RadComboBox ID="cmbCustomerGroup" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal5" runat="server" Text="<%$ Resources:Res, Location %>" /></td><td><telerik:RadComboBox ID="cmbLocation" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal9" runat="server" Text="<%$ Resources:Res, Sales_Channel %>" /></td><td><telerik:RadComboBox ID="cmbSalesChannel" runat="server" /></td></tr>
    <tr>
     <td><asp:Literal ID="Literal6" runat="server" Text="<%$ Resources:Res, Key_Account %>" /></td>
     <td><asp:RadioButtonList ID="rbtKeyAccount" runat="server" RepeatDirection="Horizontal">
       <asp:ListItem Value="1" Text="<%$ Resources:Res, Yes %>" />
       <asp:ListItem Value="2" Text="<%$ Resources:Res, No %>" Selected="True" />
      </asp:RadioButtonList></td>
    </tr>
    <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Res, Save %>" OnClick="btnSave_Click" /></td></tr>
   </table>
  </telerik:RadAjaxPanel>
 </form>
</body>
</html>
