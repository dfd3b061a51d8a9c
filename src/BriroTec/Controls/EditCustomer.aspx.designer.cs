namespace BriroTec.Controls
{
    public partial class EditCustomer
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Telerik.Web.UI.RadCodeBlock rb;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager ScriptManager;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager2;
        protected global::System.Web.UI.WebControls.HiddenField hdnDsrHeaderID;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsgText;
        protected global::System.Web.UI.WebControls.Literal Literal13;
        protected global::Telerik.Web.UI.RadTextBox txtCustomerCode;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::Telerik.Web.UI.RadTextBox txtCustomerNameEn;
        protected global::System.Web.UI.WebControls.Literal Literal8;
        protected global::Telerik.Web.UI.RadTextBox txtCustomerNameAr;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::Telerik.Web.UI.RadComboBox cmbBusinessType;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::Telerik.Web.UI.RadComboBox cmbCustomerType;
        protected global::System.Web.UI.WebControls.Literal Literal4;
        protected global::Telerik.Web.UI.RadComboBox cmbCustomerGroup;
        protected global::System.Web.UI.WebControls.Literal Literal5;
        protected global::Telerik.Web.UI.RadComboBox cmbLocation;
        protected global::System.Web.UI.WebControls.Literal Literal9;
        protected global::Telerik.Web.UI.RadComboBox cmbSalesChannel;
        protected global::System.Web.UI.WebControls.Literal Literal6;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtKeyAccount;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
