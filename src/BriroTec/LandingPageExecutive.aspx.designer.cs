namespace BriroTec
{
    public partial class LandingPageExecutive
    {
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::Telerik.Web.UI.RadComboBox cmbPeriod;
        protected global::System.Web.UI.WebControls.Literal txtDate;
        protected global::Telerik.Web.UI.RadGrid Grid;
    }
}
