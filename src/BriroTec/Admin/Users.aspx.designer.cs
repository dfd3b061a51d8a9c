namespace BriroTec.Admin
{
    public partial class Users
    {
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::Telerik.Web.UI.RadComboBox cmbCountry;
        protected global::Telerik.Web.UI.RadComboBox cmbRegion;
        protected global::Telerik.Web.UI.RadComboBox cmbLocation;
        protected global::Telerik.Web.UI.RadComboBox cmbRole;
        protected global::System.Web.UI.WebControls.Button btnGo;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::Telerik.Web.UI.RadGrid Grid;
    }
}
