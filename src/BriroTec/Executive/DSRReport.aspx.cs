/*
 * Shows a monthly sales report for the signed-in user. It fills a summary of actual versus target
 * figures into labels and a detail grid, both queried from the report manager by the month
 * picker's date and UserID. The first load defaults the picker to today and chooses which name
 * columns to show by language. The Go button refreshes both for a new month. Excel export names
 * the file after the chosen month and prepends a header built from the report title, the month and
 * the rendered summary panel.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Telerik.Web.UI.GridExcelBuilder;
using System.IO;
using System.Text;

namespace BriroTec.Executive
{
    public partial class DSRReport : PageBase
    {

        BusinessLayer.ReportManager rm = new BusinessLayer.ReportManager();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Subscribed on every request, postbacks included, because handlers attached in code
            // are not kept between requests and export happens on a postback.
            Grid.GridExporting += new OnGridExportingEventHandler(RadGrid1_GridExporting);
            if (!Page.IsPostBack)
            {
                PageTitle = "DALVITIA- DSR REPORT";
                MonthYearPicker.SelectedDate = DateTime.Now;
                fillActualsTargetsData();
                // Only one set of customer, contact and department columns is made visible: the
                // ones with the BL suffix for that language, the plain ones otherwise.
                if (LanguageId == (int)Helper.Common.LANGUAGE.BL)
                {
                    Grid.MasterTableView.GetColumn("Customer_Name_BL").Display = true;
                    Grid.MasterTableView.GetColumn("Contact_Name_BL").Display = true;
                    Grid.MasterTableView.GetColumn("Department_BL").Display = true;
                }
                else
                {
                    Grid.MasterTableView.GetColumn("Customer_Name").Display = true;
                    Grid.MasterTableView.GetColumn("Contact_Name").Display = true;
                    Grid.MasterTableView.GetColumn("Department").Display = true;
                }
            }
        }

        private void fillActualsTargetsData()
        {
            DTO.ExecutiveTargetsActualsDTO dtoRow = rm.GetExecutiveTargetsActuals(Convert.ToDateTime(MonthYearPicker.SelectedDate), UserID);
            // With no row, the labels keep whatever text they already had.
            if (dtoRow != null)
            {
                lblCollection_Actual.Text = dtoRow.Collection_Actual.ToString();
                lblCollecion_Target.Text = dtoRow.Collection_Target.ToString();
                lblLPO_Actual.Text = dtoRow.Lpo_Actual.ToString();
                lblLPO_Target.Text = dtoRow.Lpo_Target.ToString();
                lblSecondary_Sales_Actual.Text = dtoRow.Secondary_Sales_Actual.ToString();
                lblSecondary_Sales_Target.Text = dtoRow.Secondary_Sales_Target.ToString();
            }
        }

        protected void Grid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;

            }
        }

        protected void Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Runs whenever the grid needs data, including after Rebind, so the grid follows the
            // picker's current month.
            Grid.DataSource = rm.GetExecutiveReport(Convert.ToDateTime(MonthYearPicker.SelectedDate), UserID);
        }

        protected void btnGo_Click(object sender, EventArgs e)
        {
            fillActualsTargetsData();
            // Rebind raises NeedDataSource again, which re-queries with the new date.
            Grid.Rebind();
        }

        protected void Radgrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "ExportToExcel")
            {
                // SelectedDate.Value throws if the picker is empty. With March picked, the file
                // name becomes Daily_Sales_Report_March- followed by the four-digit year.
                Grid.ExportSettings.FileName = "Daily_Sales_Report_" + MonthYearPicker.SelectedDate.Value.ToString("MMMM") + "-" + MonthYearPicker.SelectedDate.Value.Year.ToString();
            }
        }

        protected void RadGrid1_GridExporting(object source, GridExportingArgs e)
        {
            if (e.ExportType == ExportType.Excel)
            {
                ExcelHeader(e, HeaderText());
            }
        }

        public string HeaderText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GetGlobalResourceObject("Res", "Daily_Sales_Report"));
            sb.Append("<br/>Month & Year : " + MonthYearPicker.SelectedDate.Value.ToString("MMMM") + "," + MonthYearPicker.SelectedDate.Value.Year.ToString());
            // SummaryDiv is rendered to markup so the exported sheet repeats the actuals and
            // targets panel under the title.
            sb.Append("<br />" + RenderControlToHtml(SummaryDiv) + "<br />");
            return sb.ToString();
        }

        public string RenderControlToHtml(Control ControlToRender)
        {
            StringBuilder sb = new StringBuilder();
            // The HtmlTextWriter writes through the StringWriter into sb, so reading sb after
            // RenderControl returns the control's markup.
            StringWriter stringWrite = new StringWriter(sb);
            System.Web.UI.HtmlTextWriter htmlWrite = new System.Web.UI.HtmlTextWriter(stringWrite);
            ControlToRender.RenderControl(htmlWrite);
            return sb.ToString();
        }



    }
}
