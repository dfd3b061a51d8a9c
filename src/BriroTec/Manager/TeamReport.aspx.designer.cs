namespace BriroTec.Manager
{
    public partial class TeamReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsg;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsgText;

        protected global::Telerik.Web.UI.RadDatePicker dpFrom;

        protected global::Telerik.Web.UI.RadDatePicker dpTo;

        protected global::Telerik.Web.UI.RadComboBox cmbCountry;

        protected global::Telerik.Web.UI.RadComboBox cmbRegion;

        protected global::Telerik.Web.UI.RadComboBox cmbLocation;

        protected global::System.Web.UI.WebControls.RadioButtonList rblAccounts;

        protected global::System.Web.UI.WebControls.Button btnGo;

        protected global::Telerik.Web.UI.RadGrid Grid;
    }
}
