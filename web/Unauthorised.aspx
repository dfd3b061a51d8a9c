<%@ Page Language="C#" AutoEventWireup="true" Inherits="BriroTec.Unauthorised" %>
<!DOCTYPE html>
<html>
<head runat="server">
 <title>DALVITIA- UNAUTHORISED</title>
</head>
<body>
 <p style="color: red">You are not authorised to view this page.</p>
 <p><a href="Login.aspx">Go to the login page</a></p>
</body>
</html>
