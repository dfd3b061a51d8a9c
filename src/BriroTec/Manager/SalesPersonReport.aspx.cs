/*
 * Builds a summary-by-salesperson report page whose grid rows come from the report manager,
 * filtered by a date range, the account type picked in a radio list, the current user and an
 * optional executive. On first load it fills the executive list and sets the dates to the last 30
 * days. The Go button and the Excel export both check the dates before running. When the data
 * returned has any positive measure, the grid's data source appends a total row and an average
 * row, each marked by a sentinel string in Present. Row binding replaces those sentinels with
 * labels and colours, and Excel exports get a header built from the current filters.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Telerik.Web.UI;
using System.Text;
using System.Web;
using System.Drawing;
using System.IO;
using BusinessLayer;
using DTO;

namespace BriroTec.Manager
{
    public partial class SalesPersonReport : PageBase
    {
        CommonManager CM = new CommonManager();
        ReportManager RM = new ReportManager();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every request, postbacks included, because a handler added in code is
            // not kept between requests; without it, exports after a postback would get no header.
            Grid.GridExporting += new OnGridExportingEventHandler(RadGrid1_GridExporting);
            if (!IsPostBack)
            {
                PageTitle = "DALVITIA- REPORT B: SUMMARY BY SALESPERSON";
                FillExecutiveComboBox();
                // Default range runs from 30 days before now up to now.
                dpFrom.SelectedDate = DateTime.Now.AddDays(-30);
                dpTo.SelectedDate = DateTime.Now;
            }


        }

        private void FillExecutiveComboBox()
        {
            IList<ManagerExecutivesDTO> Executives = CM.GetLinkedExecutives(UserID, true);
            // The "0" value given here is the one Grid_NeedDataSource reads as no salesperson
            // filter.
            Helper.Validation.FillTelerikDropdown(cmbExecutive, Executives, "Site_User_Name", "Site_User_Id", "Select", "0");
        }

        protected void Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Null means the report covers every linked salesperson.
            int? SalespersonId=null;
            if(cmbExecutive.SelectedValue!="0")
            {
                SalespersonId=Convert.ToInt32(cmbExecutive.SelectedValue);                
            }                     
            IList<ManagerReportDTO> lst = RM.GetManagerReport(dpFrom.SelectedDate, dpTo.SelectedDate, null, null, null, rblAccounts.SelectedValue, UserID, SalespersonId, true);
            // Summary rows are added only when the list is non-empty and at least one of the nine
            // summed measures is positive; DSR_Submitted is not part of this check.
            if (lst.Count > 0 &&
                !(lst.Sum(c => c.Total_Customer_Visited) <= 0 && lst.Sum(c => c.Sales) <= 0 && lst.Sum(c => c.Secondary_Sales) <= 0 && 
                    lst.Sum(c => c.Collection) <= 0 && lst.Sum(c => c.Discount) <= 0 && lst.Sum(c => c.Sales_Return) <= 0 &&
                    lst.Sum(c => c.Time_Customer) <= 0 && lst.Sum(c => c.Time_Merchandiser) <= 0 && lst.Sum(c => c.Time_In_Office) <= 0))
                {
                    ManagerReportDTO total = new ManagerReportDTO();
                    // The sentinel marks this as the total row so Grid_ItemDataBound can relabel
                    // it.
                    total.Present = "%%%%%";
                    total.DSR_Submitted = lst.Sum(c => c.DSR_Submitted);
                    total.Total_Customer_Visited = lst.Sum(c => c.Total_Customer_Visited);
                    total.Sales = lst.Sum(c => c.Sales);
                    total.Secondary_Sales = lst.Sum(c => c.Secondary_Sales);
                    total.Collection = lst.Sum(c => c.Collection);
                    total.Discount = lst.Sum(c => c.Discount);
                    total.Sales_Return = lst.Sum(c => c.Sales_Return);
                    total.Time_Customer = lst.Sum(c => c.Time_Customer);
                    total.Time_Merchandiser = lst.Sum(c => c.Time_Merchandiser);
                    total.Time_In_Office = lst.Sum(c => c.Time_In_Office);
                    lst.Add(total);
                    // These sums now include the total row, so numerator and denominator are both
                    // doubled and the ratio is unchanged. For example, Sales 100 and 200 over DSR
                    // 2 and 3 give 600/10 = 60, the same as 300/5.
                    ManagerReportDTO avg = new ManagerReportDTO();
                    avg.Present = "%%%";
                    avg.Total_Customer_Visited = lst.Sum(c => c.Total_Customer_Visited) / lst.Sum(c => c.DSR_Submitted);
                    avg.Sales = lst.Sum(c => c.Sales) / lst.Sum(c => c.DSR_Submitted);
                    avg.Secondary_Sales = lst.Sum(c => c.Secondary_Sales) / lst.Sum(c => c.DSR_Submitted);
                    avg.Collection = lst.Sum(c => c.Collection) / lst.Sum(c => c.DSR_Submitted);
                    avg.Discount = lst.Sum(c => c.Discount) / lst.Sum(c => c.DSR_Submitted);
                    avg.Sales_Return = lst.Sum(c => c.Sales_Return) / lst.Sum(c => c.DSR_Submitted);
                    avg.Time_Customer = lst.Sum(c => c.Time_Customer) / lst.Sum(c => c.DSR_Submitted);
                    avg.Time_In_Office = lst.Sum(c => c.Time_In_Office) / lst.Sum(c => c.DSR_Submitted);
                    avg.Time_Merchandiser = lst.Sum(c => c.Time_Merchandiser) / lst.Sum(c => c.DSR_Submitted);
                    lst.Add(avg);
                }

            // No explicit bind follows, because the grid binds itself after raising
            // NeedDataSource.
            Grid.DataSource = lst;
        }

        protected void btnGo_Click(object sender, EventArgs e)
        {
            string Error = "";
            if (!Validate(ref Error))
            {
                ShowErrorMessage(Error, errMsg, Helper.Common.ERROR_MESSAGE_TYPE.FAILURE);
                return;
            }
            // Rebind makes the grid raise NeedDataSource again with the current filter values.
            Grid.Rebind();
        }

        private bool Validate(ref string Error)
        {
            // Error texts come from the global resource file "Res".
            bool IsValid = false;
            if (!Helper.Validation.DatePickerValidate(dpFrom) || !Helper.Validation.DatePickerValidate(dpTo))
            {
                Error = (string)GetGlobalResourceObject("Res", "Fill_all_mandatory_fields");
            }
            else if (dpFrom.SelectedDate > dpTo.SelectedDate)
            { Error = (string)GetGlobalResourceObject("Res", "To_FromDate"); }
            else
                IsValid = true;
            return IsValid;
        }

        protected void Grid_ItemDataBound(object sender, GridItemEventArgs e)
        {

            if (e.Item is GridDataItem)
            {
                GridDataItem item = e.Item as GridDataItem;
                // The total row is checked first, and its Present text is cleared, so the average
                // check below cannot also match it.
                if (item["Present"].Text == "%%%%%")
                {
                    item["Present"].Text = "";
                    item.BackColor = Color.PaleGreen;
                    item["Date"].Text = "Total :";
                }
                if (item["Present"].Text == "%%%")
                {
                    item["Present"].Text = "";
                    item.BackColor = Color.PaleGoldenrod;
                    item["Date"].Text = "Average :";
                }
            }
        }

        protected void Radgrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "ExportToExcel")
            {
                // The file name is set when the command fires, before the export runs.
                // ToShortDateString follows the current culture, and .Value throws if a picker has
                // no date, so the export is cancelled when the dates fail Validate.
                string Error = "";
                if (!Validate(ref Error))
                {
                    ShowErrorMessage(Error, errMsg, Helper.Common.ERROR_MESSAGE_TYPE.FAILURE);
                    e.Canceled = true;
                    return;
                }
                Grid.ExportSettings.FileName = "SUMMARY_BY_SALES_PERSON_From_" + dpFrom.SelectedDate.Value.ToShortDateString() + "_To_" + dpTo.SelectedDate.Value.ToShortDateString();
            }

        }
        protected void RadGrid1_GridExporting(object source, GridExportingArgs e)
        {

            // Only Excel exports get the filter header; other export types pass through unchanged.
            if (e.ExportType == ExportType.Excel)
            {
                ExcelHeader(e, HeaderText());

            }
        }
        private string HeaderText()
        {
            StringBuilder Header = new StringBuilder();
            Header.Append("SUMMARY BY SALES PERSON");
            // .Value throws when a picker has no date; on the export path Radgrid1_ItemCommand has
            // already cancelled exports that fail Validate.
            Header.Append("<br/>From : " + dpFrom.SelectedDate.Value.ToShortDateString());
            Header.Append("<br/>To : " + dpTo.SelectedDate.Value.ToShortDateString());
            // The executive line is written only when ComboBoxValidate accepts the combo box.
            if(Helper.Validation.ComboBoxValidate(cmbExecutive))
             {
                Header.Append("<br/>Executive : " + cmbExecutive.SelectedItem.Text);
            }
             
            Header.Append("<br/>Type of Customer : " + rblAccounts.SelectedItem.Text);
            return Header.ToString();
        }
        public string RenderControlToHtml(Control ControlToRender)
        {
            // Renders the control's HTML through an HtmlTextWriter and a StringWriter into the
            // StringBuilder, then returns the collected markup.
            StringBuilder strB = new StringBuilder();
            StringWriter stwriter = new StringWriter(strB);
            HtmlTextWriter htmWriter = new HtmlTextWriter(stwriter);
            ControlToRender.RenderControl(htmWriter);
            return strB.ToString();

        }
        //Render the control into a string in HTML code
    }
}
