namespace BriroTec.Manager
{
    public partial class ChangeReportees
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsgText;
        protected global::System.Web.UI.WebControls.CheckBoxList ChkReportees;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
