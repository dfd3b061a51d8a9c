namespace BriroTec.Controls
{
    public partial class EditContact
    {
        protected global::Telerik.Web.UI.RadCodeBlock rb;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager ScriptManager;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager2;
        protected global::System.Web.UI.WebControls.HiddenField hdnDsrHeaderID;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsgText;
        protected global::System.Web.UI.WebControls.HiddenField hdnCustomerId;
        protected global::System.Web.UI.WebControls.HiddenField hdnContactPerson;
        protected global::System.Web.UI.WebControls.HiddenField hdnDepartment;
        protected global::System.Web.UI.WebControls.Literal Literal7;
        protected global::System.Web.UI.WebControls.Literal txtCustomerNameEn;
        protected global::System.Web.UI.WebControls.Literal Literal5;
        protected global::System.Web.UI.WebControls.Literal txtCustomerNameAr;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::Telerik.Web.UI.RadTextBox txtContactPersonEn;
        protected global::System.Web.UI.WebControls.Literal Literal6;
        protected global::Telerik.Web.UI.RadTextBox txtContactPersonAr;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::Telerik.Web.UI.RadTextBox txtDepartmentEn;
        protected global::System.Web.UI.WebControls.Literal Literal8;
        protected global::Telerik.Web.UI.RadTextBox txtDepartmentAr;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::Telerik.Web.UI.RadTextBox txtMobile;
        protected global::System.Web.UI.WebControls.Literal Literal4;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtStatus;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
