namespace BriroTec.Admin
{
    public partial class Target
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsgText;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::Telerik.Web.UI.RadComboBox cmbLocation;
        protected global::Telerik.Web.UI.RadComboBox cmbExecutive;
        protected global::Telerik.Web.UI.RadComboBox cmbYear;
        protected global::System.Web.UI.WebControls.Button btnGo;
        protected global::System.Web.UI.WebControls.Label RecordDetail;
        protected global::Telerik.Web.UI.RadGrid Grid;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
