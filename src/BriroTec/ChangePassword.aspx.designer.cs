namespace BriroTec
{

    public partial class ChangePassword
    {
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsgText;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.TextBox txtOldpass;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator OldPassword;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.TextBox txtNewPass;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator NewPassword;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::System.Web.UI.WebControls.TextBox txtConPass;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator ConPassword;
        protected global::System.Web.UI.WebControls.CompareValidator CPasswordRequired;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
