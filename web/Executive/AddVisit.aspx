<%@ Page Language="C#" AutoEventWireup="true" Inherits="BriroTec.Executive.AddVisit" %>
<!DOCTYPE html>
<html>
<head runat="server">
 <title>DALVITIA - ADD/EDIT VISIT</title>
 <style>body { font-family: Arial, sans-serif; font-size: 13px; } .errorMsg { color: red; } .sucessMsg { color: green; }</style>
 <telerik:RadCodeBlock ID="rb" runat="server">
  <script>
   function RefreshParentPage() { if (window.opener && !window.opener.closed) { window.opener.location.reload(); } window.close(); }
   document.addEventListener('change', function (e) { if (e.target.id == '<%= cmbContact.ClientID %>') { var item = e.target.options[e.target.selectedIndex]; document.getElementById('<%= txtDepartment.ClientID %>').value = item.getAttribute('Department'); document.getElementById('<%= txtMobile.ClientID %>').value = item.getAttribute('MobileNo'); } });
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
    <tr><td><asp:Literal ID="Literal15" runat="server" Text="<%$ Resources:Res, Date %>" /></td><td><telerik:RadDatePicker ID="dpDate" runat="server" Enabled="false" /></td></tr>
    <tr><td><asp:Literal ID="Literal5" runat="server" Text="<%$ Resources:Res, Customer_Name %>" /></td><td><telerik:RadComboBox ID="cmbCustomers" runat="server" EnableLoadOnDemand="true" AllowCustomText="true" AutoPostBack="true" DataTextField="Customer_Name" DataValueField="Customer_Id" OnItemsRequested="cmbCustomers_ItemsRequested" OnSelectedIndexChanged="cmbCustomers_SelectedIndexChanged" /></td></tr>
    <tr><td><asp:Literal ID="Literal1" runat="server" Text="<%$ Resources:Res, Contact_Person %>" /></td><td><telerik:RadComboBox ID="cmbContact" runat="server" AllowCustomText="true" OnItemDataBound="cmbContact_ItemDataBound" /></td></tr>
    <tr><td><asp:Literal ID="Literal2" runat="server" Text="<%$ Resources:Res, Dept %>" /></td><td><telerik:RadTextBox ID="txtDepartment" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal3" runat="server" Text="<%$ Resources:Res, Mobile_No %>" /></td><td><telerik:RadTextBox ID="txtMobile" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal4" runat="server" Text="<%$ Resources:Res, Objective_of_Visit %>" /></td><td><telerik:RadComboBox ID="cmbObjective" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal6" runat="server" Text="<%$ Resources:Res, Time_In %>" /></td><td><telerik:RadTimePicker ID="tpTimeIn" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal7" runat="server" Text="<%$ Resources:Res, Time_Out %>" /></td><td><telerik:RadTimePicker ID="tpTimeOut" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal8" runat="server" Text="<%$ Resources:Res, Time_with_Merchandiser %>" /></td><td><telerik:RadNumericTextBox ID="txtTimeMerchandiser" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal9" runat="server" Text="<%$ Resources:Res, Collection %>" /></td><td><telerik:RadNumericTextBox ID="txtCollection" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal10" runat="server" Text="<%$ Resources:Res, Secondary_Sales %>" /></td><td><telerik:RadNumericTextBox ID="txtSecondarySales" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal11" runat="server" Text="<%$ Resources:Res, LPO_Received %>" /></td><td><telerik:RadNumericTextBox ID="txtLPO" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal12" runat="server" Text="<%$ Resources:Res, Discount %>" /></td><td><telerik:RadNumericTextBox ID="txtDiscount" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal13" runat="server" Text="<%$ Resources:Res, Sales_Returns %>" /></td><td><telerik:RadNumericTextBox ID="txtSalesReturn" runat="server" /></td></tr>
    <tr><td><asp:Literal ID="Literal14" runat="server" Text="<%$ Resources:Res, Remarks %>" /></td><td><telerik:RadTextBox ID="txtRemarks" runat="server" TextMode="MultiLine" /></td></tr>
    <tr><td></td><td><asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Res, Save %>" OnClick="btnSave_Click" /></td></tr>
   </table>
  </telerik:RadAjaxPanel>
 </form>
</body>
</html>
