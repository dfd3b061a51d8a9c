<%@ Control Language="C#" AutoEventWireup="true" Inherits="UI.Controls.Footer" %>
<div class="footer">DALVITIA Sales Reporting</div>
