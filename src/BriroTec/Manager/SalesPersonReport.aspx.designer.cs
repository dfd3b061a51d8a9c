namespace BriroTec.Manager
{

    public partial class SalesPersonReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsg;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsgText;

        protected global::Telerik.Web.UI.RadDatePicker dpFrom;

        protected global::Telerik.Web.UI.RadDatePicker dpTo;

        protected global::Telerik.Web.UI.RadComboBox cmbExecutive;

        protected global::System.Web.UI.WebControls.RadioButtonList rblAccounts;

        protected global::System.Web.UI.WebControls.Button btnGo;

        protected global::Telerik.Web.UI.RadGrid Grid;
    }
}
