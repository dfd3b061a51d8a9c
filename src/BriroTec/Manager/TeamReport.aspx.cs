/*
 * Serves a team summary report page whose grid is filtered by date range, country, region,
 * location and customer type. On first load it fills the three combo boxes in a fixed order: the
 * country list limits the regions, and the region list limits the locations. It also defaults the
 * dates to the last 30 days and enables or preselects filters by role. The grid asks for its rows
 * through NeedDataSource, which appends marked total and average rows that ItemDataBound then
 * relabels and colours. The Go button and Excel export both run Validate first, and export adds a
 * filter header to the sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using DTO;
using Helper;
using Telerik.Web.UI;

namespace BriroTec.Manager
{
    public partial class TeamReport : PageBase
    {
        private CommonManager CM = new CommonManager();
        private ReportManager RM = new ReportManager();
        private IList<UserRoleLocationRegionCountryDTO> LocationRegionCountry;
        private UserManager UM = new UserManager();
        /// <summary>
        /// First role/location row returned for the current user; only its Country_Id and Region_Id
        /// are read, to narrow the country list and preselect combos.
        /// </summary>
        private UserRoleLocationRegionCountryDTO userDetails;
        private IList<CountryDTO> CountryList;
        private IList<RegionDTO> RegionList;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every request, postbacks included, because exports happen on postback
            // and the handler must be wired for that request.
            Grid.GridExporting += RadGrid1_GridExporting;
            if (!IsPostBack)
            {
                PageTitle = "DALVITIA- REPORT A: SUMMARY BY TEAM";

                LocationRegionCountry = UM.GetUserLocationRegionCountry();
                userDetails =
                    UM.GetUserRoleLocationRegionCountry(UserID).FirstOrDefault();

                // Order matters: FillRegionComboBox reads CountryList and FillLocationComboBox
                // reads RegionList, both set by the call before it.
                FillCountryComboBox();
                FillRegionComboBox();
                FillLocationComboBox();

                dpFrom.SelectedDate = DateTime.Now.AddDays(-30);
                dpTo.SelectedDate = DateTime.Now;

                // Role 4 gets its own location preselected. Role 3 gets location enabled and its
                // region preselected. Role 2 gets location and region enabled and its country
                // preselected. Any other role gets all three enabled.
                if (RoleID == 4)
                {
                    cmbLocation.SelectedValue = LocationId.ToString();
                }
                else if (RoleID == 3)
                {
                    cmbLocation.Enabled = true;
                    cmbRegion.SelectedValue = userDetails.Region_Id.ToString();
                }
                else if (RoleID == 2)
                {
                    cmbLocation.Enabled = true;
                    cmbRegion.Enabled = true;
                    cmbCountry.SelectedValue = userDetails.Country_Id.ToString();
                }
                else
                {
                    cmbLocation.Enabled = true;
                    cmbRegion.Enabled = true;
                    cmbCountry.Enabled = true;
                }
            }
        }

        private void FillCountryComboBox()
        {
            // Role 1 sees every country; all other roles see only the country on their own row.
            if (RoleID != 1)
            {
                CountryList = CM.GetCountry().Where(c => c.Country_Id == userDetails.Country_Id).ToList();
            }
            else
            {
                CountryList = CM.GetCountry();
            }

            // The helper is given "Select Country" and "0" as placeholder text and value;
            // NeedDataSource converts each combo's selected value with Convert.ToInt32.
            Validation.FillTelerikDropdown(cmbCountry, CountryList, "Country_Name", "Country_Id", "Select Country", "0");
        }

        private void FillRegionComboBox()
        {
            // Keeps regions whose Country_Id is in CountryList, e.g. if CountryList holds only
            // country 5, only regions of country 5 remain.
            RegionList = CM.GetRegion().Where(c => CountryList.Select(d => d.Country_Id).Contains(c.Country_Id)).ToList();
            Validation.FillTelerikDropdown(cmbRegion, RegionList, "Region_Name", "Region_Id", "Select Region", "0");
        }

        private void FillLocationComboBox()
        {
            // Same narrowing one level down: locations whose Region_Id appears in RegionList.
            IList<LocationDTO> LocationList =
                CM.GetLocation().Where(c => RegionList.Select(d => d.Region_Id).Contains(c.Region_Id)).ToList();

            Validation.FillTelerikDropdown(cmbLocation, LocationList, "Location_Name", "Location_Id", "Select Location",
                                           "0");
        }

        protected void Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // The nullable picker dates and the three combo ids go to the report query unchanged,
            // with the selected account type and the current user.
            IList<ManagerReportDTO> res = RM.GetManagerReport(dpFrom.SelectedDate, dpTo.SelectedDate, Convert.ToInt32(cmbCountry.SelectedValue), Convert.ToInt32(cmbRegion.SelectedValue), Convert.ToInt32(cmbLocation.SelectedValue),
                                                                rblAccounts.SelectedValue, UserID);

            // Summary rows are added only when some metric sums above zero; DSR_Submitted alone
            // does not count toward this test.
            if (res.Count > 0 && (res.Sum(c => c.Total_Customer_Visited) > 0 ||
                res.Sum(c => c.Sales) > 0 ||
                res.Sum(c => c.Secondary_Sales) > 0 ||
                res.Sum(c => c.Collection) > 0 ||
                res.Sum(c => c.Discount) > 0 ||
                res.Sum(c => c.Sales_Return) > 0 ||
                res.Sum(c => c.Time_Customer) > 0 ||
                res.Sum(c => c.Time_Merchandiser) > 0 ||
                res.Sum(c => c.Time_In_Office) > 0))
            {
                // The "%%%%%" value in DSR_NotSubmittedBy marks this row as the total for
                // Grid_ItemDataBound.
                ManagerReportDTO total = new ManagerReportDTO();
                total.DSR_NotSubmittedBy = "%%%%%";
                total.DSR_Submitted = res.Sum(c => c.DSR_Submitted);
                total.Total_Customer_Visited = res.Sum(c => c.Total_Customer_Visited);
                total.Sales = res.Sum(c => c.Sales);
                total.Secondary_Sales = res.Sum(c => c.Secondary_Sales);
                total.Collection = res.Sum(c => c.Collection);
                total.Discount = res.Sum(c => c.Discount);
                total.Sales_Return = res.Sum(c => c.Sales_Return);
                total.Time_Customer = res.Sum(c => c.Time_Customer);
                total.Time_Merchandiser = res.Sum(c => c.Time_Merchandiser);
                total.Time_In_Office = res.Sum(c => c.Time_In_Office);
                res.Add(total);


                // The total row is already in res, so each sum here is doubled in both numerator
                // and denominator, and the ratio is unchanged. Example: Sales 100 and 50 with
                // DSR_Submitted 2 and 1 give a total row of 150 and 3, then 300 / 6 = 50 = 150 /
                // 3.
                ManagerReportDTO avg = new ManagerReportDTO();
                avg.DSR_NotSubmittedBy = "%%%";
                avg.Total_Customer_Visited = res.Sum(c => c.Total_Customer_Visited) / res.Sum(c => c.DSR_Submitted);
                avg.Sales = res.Sum(c => c.Sales) / res.Sum(c => c.DSR_Submitted);
                avg.Secondary_Sales = res.Sum(c => c.Secondary_Sales) / res.Sum(c => c.DSR_Submitted);
                avg.Collection = res.Sum(c => c.Collection) / res.Sum(c => c.DSR_Submitted);
                avg.Discount = res.Sum(c => c.Discount) / res.Sum(c => c.DSR_Submitted);
                avg.Sales_Return = res.Sum(c => c.Sales_Return) / res.Sum(c => c.DSR_Submitted);
                avg.Time_Customer = res.Sum(c => c.Time_Customer) / res.Sum(c => c.DSR_Submitted);
                avg.Time_In_Office = res.Sum(c => c.Time_In_Office) / res.Sum(c => c.DSR_Submitted);
                avg.Time_Merchandiser = res.Sum(c => c.Time_Merchandiser) / res.Sum(c => c.DSR_Submitted);
                res.Add(avg);
            }
            // Runs whenever the grid needs data, including after Grid.Rebind in btnGo_Click.
            Grid.DataSource = res;
        }

        protected void Grid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = e.Item as GridDataItem;
                // The two marker strings differ, so at most one branch matches; each clears the
                // marker so it never shows, colours the row and writes its label into the Date
                // cell.
                if (item["DSR_NotSubmittedBy"].Text == "%%%")
                {
                    item["DSR_NotSubmittedBy"].Text = "";
                    item.BackColor = System.Drawing.Color.PaleGreen;
                    item["Date"].Text = "Average :";
                }

                if (item["DSR_NotSubmittedBy"].Text == "%%%%%")
                {
                    item["DSR_NotSubmittedBy"].Text = "";
                    item.BackColor = System.Drawing.Color.PaleGoldenrod;
                    item["Date"].Text = "Total :";
                }
            }
        }

        protected void btnGo_Click(object sender, EventArgs e)
        {
            string Error = "";
            if (!Validate(ref Error))
            {
                ShowErrorMessage(Error, errMsg, Common.ERROR_MESSAGE_TYPE.MSG_INFORMATION);
            }
            else
            {
                // Rebind makes the grid raise NeedDataSource again with the current filter values.
                Grid.Rebind();
            }
        }

        /// <summary>
        /// Returns true only when both pickers pass DatePickerValidate and From is not after To;
        /// equal dates are accepted. On failure Error holds a global resource message.
        /// </summary>
        private bool Validate(ref string Error)
        {
            bool retVal = false;
            if (!Validation.DatePickerValidate(dpFrom) || !Validation.DatePickerValidate(dpTo))
            {
                Error = (string)GetGlobalResourceObject("Res", "Fill_all_mandatory_fields");
            }
            else if (dpFrom.SelectedDate > dpTo.SelectedDate)
            {
                Error = (string)GetGlobalResourceObject("Res", "To_FromDate");
            }
            else
            {
                retVal = true;
            }
            return retVal;
        }

        protected void Radgrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {
            // The file name embeds both dates, and .Value throws if either picker has no date
            // selected, so the export is cancelled when the dates fail Validate.
            if (e.CommandName == RadGrid.ExportToExcelCommandName)
            {
                string Error = "";
                if (!Validate(ref Error))
                {
                    ShowErrorMessage(Error, errMsg, Common.ERROR_MESSAGE_TYPE.MSG_INFORMATION);
                    e.Canceled = true;
                    return;
                }
                Grid.ExportSettings.FileName = "SUMMARY_BY_TEAM_From_" + dpFrom.SelectedDate.Value.ToShortDateString() + "_To_" + dpTo.SelectedDate.Value.ToShortDateString();
            }
        }

        protected void RadGrid1_GridExporting(Object source, GridExportingArgs e)
        {
            // Only Excel exports get the header; HeaderText reads both dates through .Value, which
            // relies on Radgrid1_ItemCommand having rejected exports with invalid dates.
            if (e.ExportType == ExportType.Excel)
            {
                ExcelHeader(e, HeaderText());
            }
        }

        /// <summary>
        /// Builds the sheet header as lines joined by &lt;br/&gt;. Country, region and location
        /// lines appear only when ComboBoxValidate accepts that combo; the customer type line is
        /// always added.
        /// </summary>
        private string HeaderText()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SUMMARY BY TEAM");
            sb.Append("<br/>From : " + dpFrom.SelectedDate.Value.ToShortDateString());
            sb.Append("<br/>To : " + dpTo.SelectedDate.Value.ToShortDateString());
            if (Validation.ComboBoxValidate(cmbCountry))
            {
                sb.Append("<br/>Country : " + cmbCountry.SelectedItem.Text);
            }
            
            if(Validation.ComboBoxValidate(cmbRegion))
            {
                sb.Append("<br/>Region : " + cmbRegion.SelectedItem.Text);
            }

            if (Validation.ComboBoxValidate(cmbLocation))
            {
                sb.Append("<br/>Location : " + cmbLocation.SelectedItem.Text);
            }
            sb.Append("<br/>Type of Customer : " + rblAccounts.SelectedItem.Text);
            return sb.ToString();
        }
    }
}
