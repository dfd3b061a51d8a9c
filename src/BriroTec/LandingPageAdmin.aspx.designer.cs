namespace BriroTec
{
    public partial class LandingPageAdmin
    {
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::Telerik.Web.UI.RadDatePicker dtSearch;
        protected global::Telerik.Web.UI.RadComboBox cmbExecutive;
        protected global::System.Web.UI.WebControls.Button btnGo;
        protected global::System.Web.UI.WebControls.Literal txtDate;
        protected global::Telerik.Web.UI.RadGrid Grid;
    }
}
