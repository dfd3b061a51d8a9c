namespace BriroTec.Controls
{
    public partial class ViewContacts
    {
        protected global::Telerik.Web.UI.RadCodeBlock rb;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager ScriptManager;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager2;
        protected global::System.Web.UI.WebControls.HiddenField hdnDsrHeaderID;
        protected global::Telerik.Web.UI.RadGrid Grid;
    }
}
