namespace BriroTec.Executive
{
    public partial class ChangeAttandence
    {
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Literal lblDate;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::Telerik.Web.UI.RadComboBox cmbExecutive;
        protected global::System.Web.UI.WebControls.RadioButtonList rblPresentAbsent;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
    }
}
