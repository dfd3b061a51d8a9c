namespace BriroTec.Admin
{
    public partial class Customer
    {
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Label @as;
        protected global::Telerik.Web.UI.RadTextBox txtCustomer;
        protected global::System.Web.UI.WebControls.Button btnGo;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::Telerik.Web.UI.RadGrid Grid;
    }
}
