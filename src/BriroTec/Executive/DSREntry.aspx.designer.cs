namespace BriroTec.Executive
{
    public partial class DSREntry
    {
        protected global::System.Web.UI.WebControls.HiddenField hdnDsrHeaderID;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsgText;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.Literal lblDate;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::Telerik.Web.UI.RadComboBox cmbShift;
        protected global::System.Web.UI.WebControls.Literal Literal4;
        protected global::Telerik.Web.UI.RadTimePicker tpMorningIn;
        protected global::System.Web.UI.WebControls.Literal Literal5;
        protected global::Telerik.Web.UI.RadTimePicker tpMorningOut;
        protected global::System.Web.UI.WebControls.Literal Literal6;
        protected global::Telerik.Web.UI.RadTimePicker tpEveningIn;
        protected global::System.Web.UI.WebControls.Literal Literal7;
        protected global::Telerik.Web.UI.RadTimePicker tpEveningOut;
        protected global::System.Web.UI.WebControls.Button btnSaveOfficeTime;
        protected global::System.Web.UI.WebControls.Button btnAddVisit;
        protected global::Telerik.Web.UI.RadGrid Grid;
    }
}
