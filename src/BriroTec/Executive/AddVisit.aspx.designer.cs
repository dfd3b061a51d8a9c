namespace BriroTec.Executive
{
    public partial class AddVisit
    {
        protected global::Telerik.Web.UI.RadCodeBlock rb;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager ScriptManager;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager2;
        protected global::System.Web.UI.WebControls.HiddenField hdnDsrHeaderID;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsgText;
        protected global::System.Web.UI.WebControls.Literal Literal15;
        protected global::Telerik.Web.UI.RadDatePicker dpDate;
        protected global::System.Web.UI.WebControls.Literal Literal5;
        protected global::Telerik.Web.UI.RadComboBox cmbCustomers;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::Telerik.Web.UI.RadComboBox cmbContact;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::Telerik.Web.UI.RadTextBox txtDepartment;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::Telerik.Web.UI.RadTextBox txtMobile;
        protected global::System.Web.UI.WebControls.Literal Literal4;
        protected global::Telerik.Web.UI.RadComboBox cmbObjective;
        protected global::System.Web.UI.WebControls.Literal Literal6;
        protected global::Telerik.Web.UI.RadTimePicker tpTimeIn;
        protected global::System.Web.UI.WebControls.Literal Literal7;
        protected global::Telerik.Web.UI.RadTimePicker tpTimeOut;
        protected global::System.Web.UI.WebControls.Literal Literal8;
        protected global::Telerik.Web.UI.RadNumericTextBox txtTimeMerchandiser;
        protected global::System.Web.UI.WebControls.Literal Literal9;
        protected global::Telerik.Web.UI.RadNumericTextBox txtCollection;
        protected global::System.Web.UI.WebControls.Literal Literal10;
        protected global::Telerik.Web.UI.RadNumericTextBox txtSecondarySales;
        protected global::System.Web.UI.WebControls.Literal Literal11;
        protected global::Telerik.Web.UI.RadNumericTextBox txtLPO;
        protected global::System.Web.UI.WebControls.Literal Literal12;
        protected global::Telerik.Web.UI.RadNumericTextBox txtDiscount;
        protected global::System.Web.UI.WebControls.Literal Literal13;
        protected global::Telerik.Web.UI.RadNumericTextBox txtSalesReturn;
        protected global::System.Web.UI.WebControls.Literal Literal14;
        protected global::Telerik.Web.UI.RadTextBox txtRemarks;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
