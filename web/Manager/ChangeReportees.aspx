<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.master" Inherits="BriroTec.Manager.ChangeReportees" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
 <div id="errMsg" runat="server" visible="false"></div>
 <span id="errMsgText" runat="server"></span>
 <h3><asp:Literal runat="server" Text="<%$ Resources:Res, Reportees %>" /></h3>
 <asp:CheckBoxList ID="ChkReportees" runat="server" RepeatColumns="3" />
 <asp:Button ID="btnSave" runat="server" Text="<%$ Resources:Res, Save %>" OnClick="btnSave_Click" />
</asp:Content>
