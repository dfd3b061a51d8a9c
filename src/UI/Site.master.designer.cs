namespace UI
{
    public partial class SiteMaster
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;

        protected global::Telerik.Web.UI.RadWindowManager siteRadWindowManager;

        protected global::Telerik.Web.UI.RadWindow AddVisit;

        protected global::Telerik.Web.UI.RadWindow EditCustomer;

        protected global::Telerik.Web.UI.RadWindow AddCustomer;

        protected global::Telerik.Web.UI.RadWindow EditContact;

        protected global::Telerik.Web.UI.RadWindow AddUser;

        protected global::Telerik.Web.UI.RadWindow EditUser;

        protected global::Telerik.Web.UI.RadWindow ViewContacts;

        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;

        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;

        protected global::UI.Controls.Header headerUserControl;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;

        protected global::UI.Controls.Footer footerUserControl;
    }
}
