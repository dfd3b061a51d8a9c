namespace UI.Controls
{

    public partial class Header
    {
        protected global::System.Web.UI.WebControls.LoginStatus LoginStatus1;
        protected global::System.Web.UI.WebControls.Literal l;
        protected global::System.Web.UI.WebControls.Label lblWelcomeText;
        protected global::Telerik.Web.UI.RadMenu headerRadMenu;
    }
}
