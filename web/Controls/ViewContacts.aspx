<%@ Page Language="C#" AutoEventWireup="true" Inherits="BriroTec.Controls.ViewContacts" %>
<!DOCTYPE html>
<html>
<head runat="server">
 <title>DALVITIA - VIEW CONTACTS</title>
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
  <h3><asp:Literal runat="server" Text="<%$ Resources:Res, Contacts %>" /></h3>
  <telerik:RadGrid ID="Grid" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_NeedDataSource" OnItemDataBound="Grid_ItemDataBound">
   <MasterTableView>
    <Columns>
     <telerik:GridBoundColumn DataField="Contact_Name" HeaderText="<%$ Resources:Res, Contact_Person_English %>" UniqueName="Contact_Name" />
     <telerik:GridBoundColumn DataField="Contact_Name_BL" HeaderText="<%$ Resources:Res, Contact_Person_Arabic %>" UniqueName="Contact_Name_BL" />
     <telerik:GridBoundColumn DataField="Department" HeaderText="<%$ Resources:Res, Dept_English %>" UniqueName="Department" />
     <telerik:GridBoundColumn DataField="Department_BL" HeaderText="<%$ Resources:Res, Dept_Arabic %>" UniqueName="Department_BL" />
     <telerik:GridBoundColumn DataField="Mobile" HeaderText="<%$ Resources:Res, Mobile_No %>" />
     <telerik:GridBoundColumn DataField="Status" HeaderText="<%$ Resources:Res, Status %>" UniqueName="Status" />
    </Columns>
   </MasterTableView>
  </telerik:RadGrid>
 </form>
</body>
</html>
