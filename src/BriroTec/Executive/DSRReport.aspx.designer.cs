namespace BriroTec.Executive
{
    public partial class DSRReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errMsgText;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.Literal Literal7;
        protected global::Telerik.Web.UI.RadMonthYearPicker MonthYearPicker;
        protected global::System.Web.UI.WebControls.Button btnGo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SummaryDiv;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::System.Web.UI.WebControls.Literal Literal4;
        protected global::System.Web.UI.WebControls.Literal Literal5;
        protected global::System.Web.UI.WebControls.Literal lblCollection_Actual;
        protected global::System.Web.UI.WebControls.Literal lblLPO_Actual;
        protected global::System.Web.UI.WebControls.Literal lblSecondary_Sales_Actual;
        protected global::System.Web.UI.WebControls.Literal Literal6;
        protected global::System.Web.UI.WebControls.Literal lblCollecion_Target;
        protected global::System.Web.UI.WebControls.Literal lblLPO_Target;
        protected global::System.Web.UI.WebControls.Literal lblSecondary_Sales_Target;
        protected global::Telerik.Web.UI.RadGrid Grid;
    }
}
