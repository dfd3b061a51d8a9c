namespace BriroTec.Controls
{

    public partial class AddEditUser
    {
        protected global::Telerik.Web.UI.RadCodeBlock rb;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager ScriptManager;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager2;
        protected global::System.Web.UI.WebControls.HiddenField hdnDsrHeaderID;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsgText;
        protected global::Telerik.Web.UI.RadTextBox txtEmployeeCode;
        protected global::Telerik.Web.UI.RadTextBox txtName;
        protected global::Telerik.Web.UI.RadTextBox txtEmail;
        protected global::Telerik.Web.UI.RadComboBox cmbRole;
        protected global::Telerik.Web.UI.RadComboBox cmbLocation;
        protected global::Telerik.Web.UI.RadComboBox cmbLanguage;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtStatus;
        protected global::System.Web.UI.WebControls.CheckBoxList ChkManagers;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
