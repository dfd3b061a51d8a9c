/*
 * Builds a one-day summary report grid for managers, scoped by country, region and location
 * filters. On first load the page reads the user's assignment, fills the three combo boxes in
 * dependent order, and presets or unlocks them by RoleID. Clicking Go validates the date and
 * rebinds the grid. The grid's data-source handler fetches the report rows and appends a total row
 * and an average row, each tagged by a marker string in Present. The item-bound handler then
 * recognises those markers, blanks them and colours the rows. Excel export re-validates, names the
 * file by date and prepends a header listing the chosen filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using Helper;
using System.Drawing;
using System.Text;
using DTO;
using Telerik.Web.UI;

namespace BriroTec.Manager
{
    public partial class SummaryDayReport : PageBase
    {
        CommonManager CM = new CommonManager();
        ReportManager RM = new ReportManager();
        UserManager UM = new UserManager();

        IList<UserRoleLocationRegionCountryDTO> LocationRegionCountry;
        UserRoleLocationRegionCountryDTO userDetails;
        /// <summary>
        /// Both lists are set only by the fill methods on first load and feed the next combo's
        /// filter. On a postback they stay null, because page instance fields do not survive
        /// between requests.
        /// </summary>
        IList<DTO.CountryDTO> CountryList = null;
        IList<DTO.RegionDTO> RegionList = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Subscribed on every request, not just the first, because ASP.NET does not persist
            // event handler wiring across postbacks.
            Grid.GridExporting += new OnGridExportingEventHandler(RadGrid1_GridExporting);
            if (!IsPostBack)
            {
                PageTitle = "DALVITIA- REPORT C: SUMMARY BY DAY";
                LocationRegionCountry = UM.GetUserLocationRegionCountry();
                // Read before the combo fills because FillCountryComboBox uses its Country_Id for
                // every role other than 1.
                userDetails = UM.GetUserRoleLocationRegionCountry(UserID).FirstOrDefault();

                // Order matters: regions are filtered by CountryList and locations by RegionList,
                // so each fill needs the previous one's list already set.
                FillCountryComboBox();
                FillRegionComboBox();
                FillLocationComboBox();
                // Role 4 gets its own location preselected and no combo enabled here. Roles 3 and
                // 2 preselect region or country and unlock the combos below it. Any other role
                // unlocks all three.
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
            if (RoleID != 1)
            {
                // Non-role-1 users see only their own country, so the region and location lists
                // below are limited to it as well.
                CountryList = CM.GetCountry(null, null).Where(c => c.Country_Id == userDetails.Country_Id).ToList();
                Validation.FillTelerikDropdown(cmbCountry, CountryList, "Country_Name", "Country_Id", "Select Country", "0");
            }
            else
            {
                CountryList = CM.GetCountry(null, null);
                Validation.FillTelerikDropdown(cmbCountry, CountryList, "Country_Name", "Country_Id", "Select Country", "0");
            }
        }

        private void FillRegionComboBox()
        {
            // Keeps regions whose Country_Id appears in CountryList; for example, if CountryList
            // holds only country 5, only regions of country 5 are listed.
            this.RegionList = (from c in CM.GetRegion(null, null, null) where CountryList.Select(d => d.Country_Id).Contains(c.Country_Id) select c).ToList();
            Validation.FillTelerikDropdown(this.cmbRegion, this.RegionList, "Region_Name", "Region_Id", "Select Region", "0");
        }

        private void FillLocationComboBox()
        {
            IList<LocationDTO> LocationList = (from c in CM.GetLocation(null, null, null) where RegionList.Select(d => d.Region_Id).Contains(c.Region_Id) select c).ToList();
            Validation.FillTelerikDropdown(this.cmbLocation, LocationList, "Location_Name", "Location_Id", "Select Location", "0");
        }


        protected void Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // The same selected date is passed as both start and end, giving a single-day range.
            // An unselected combo yields its "0" placeholder value, which is passed on as 0.
            IList<ManagerReportDTO> Result = RM.GetManagerReport(Dt.SelectedDate, Dt.SelectedDate, Convert.ToInt32(cmbCountry.SelectedValue), Convert.ToInt32(cmbRegion.SelectedValue), Convert.ToInt32(cmbLocation.SelectedValue), rblAccounts.SelectedValue, UserID, null, true);

            // Summary rows are added only when at least one metric sums above zero; DSR_Submitted
            // is not part of this check.
            if (Result.Count > 0 && (Result.Sum(c => c.Total_Customer_Visited) > 0 || Result.Sum(c => c.Sales) > 0 || Result.Sum(c => c.Secondary_Sales) > 0 || Result.Sum(c => c.Collection) > 0 || Result.Sum(c => c.Discount) > 0 || Result.Sum(c => c.Sales_Return) > 0 || Result.Sum(c => c.Time_Customer) > 0 || Result.Sum(c => c.Time_Merchandiser) > 0 || Result.Sum(c => c.Time_In_Office) > 0))
            {
                ManagerReportDTO total = new ManagerReportDTO();
                // This marker value is matched in Grid_ItemDataBound to recognise and colour the
                // total row; the average row uses "%%%".
                total.Present = "%%%%%";
                total.Executive_Name = "Total :";
                total.DSR_Submitted = Result.Sum(c => c.DSR_Submitted);
                total.Total_Customer_Visited = Result.Sum(c => c.Total_Customer_Visited);
                total.Sales = Result.Sum(c => c.Sales);
                total.Secondary_Sales = Result.Sum(c => c.Secondary_Sales);
                total.Collection = Result.Sum(c => c.Collection);
                total.Discount = Result.Sum(c => c.Discount);
                total.Sales_Return = Result.Sum(c => c.Sales_Return);
                total.Time_Customer = Result.Sum(c => c.Time_Customer);
                total.Time_Merchandiser = Result.Sum(c => c.Time_Merchandiser);
                total.Time_In_Office = Result.Sum(c => c.Time_In_Office);
                Result.Add(total);
                ManagerReportDTO avg = new ManagerReportDTO();
                avg.Present = "%%%";
                avg.Executive_Name = "Average :";
                // These sums run after the total row was added, so numerator and denominator both
                // double and the ratio equals grand total over total DSR_Submitted. For example,
                // sales 100 and 50 with DSR 1 and 2 give 300 / 6 = 50.
                avg.Total_Customer_Visited = Result.Sum(c => c.Total_Customer_Visited) / Result.Sum(c => c.DSR_Submitted);
                avg.Sales = Result.Sum(c => c.Sales) / Result.Sum(c => c.DSR_Submitted);
                avg.Secondary_Sales = Result.Sum(c => c.Secondary_Sales) / Result.Sum(c => c.DSR_Submitted);
                avg.Collection = Result.Sum(c => c.Collection) / Result.Sum(c => c.DSR_Submitted);
                avg.Discount = Result.Sum(c => c.Discount) / Result.Sum(c => c.DSR_Submitted);
                avg.Sales_Return = Result.Sum(c => c.Sales_Return) / Result.Sum(c => c.DSR_Submitted);
                avg.Time_Customer = Result.Sum(c => c.Time_Customer) / Result.Sum(c => c.DSR_Submitted);
                avg.Time_In_Office = Result.Sum(c => c.Time_In_Office) / Result.Sum(c => c.DSR_Submitted);
                avg.Time_Merchandiser = Result.Sum(c => c.Time_Merchandiser) / Result.Sum(c => c.DSR_Submitted);
                Result.Add(avg);
            }
            Grid.DataSource = Result;
        }
        protected void Grid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem gridItem = e.Item as GridDataItem;
                // The marker is cleared so it never shows in the grid or in the export, and the
                // row background identifies it instead.
                if (gridItem["Present"].Text == "%%%%%")
                {
                    gridItem["Present"].Text = "";
                    gridItem.BackColor = System.Drawing.Color.PaleGreen;
                }
                if (gridItem["Present"].Text == "%%%")
                {
                    gridItem["Present"].Text = "";
                    gridItem.BackColor = System.Drawing.Color.PaleGoldenrod;
                }
            }
        }
        protected void btnGo_Click(object sender, EventArgs e)
        {
            string Error = "";
            if (Validate(ref Error))
            {
                // Rebind raises Grid_NeedDataSource, which reads the current filter values.
                Grid.Rebind();
            }
            else
            {
                ShowErrorMessage(Error, errMsg, Common.ERROR_MESSAGE_TYPE.ERROR);
            }
        }

        private bool Validate(ref string Error)
        {
            bool IsOk = false;

            // The date is the only mandatory field; the combos may be left on their placeholders.
            if (!Validation.DatePickerValidate(Dt))
            {
                Error = GetGlobalResourceObject("Res", "Fill_all_mandatory_fields") as string;
                return IsOk;
            }
            else
            {
                IsOk = true;
            }
            return IsOk;
        }

        protected void Radgrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "ExportToExcel")
            {
                // The file name carries the selected date; without one the export is cancelled.
                string Error = "";
                if (!Validate(ref Error))
                {
                    ShowErrorMessage(Error, errMsg, Common.ERROR_MESSAGE_TYPE.ERROR);
                    e.Canceled = true;
                    return;
                }
                // Dt.SelectedDate.Value is read only after Validate has passed, which ensures a
                // date was picked.
                Grid.ExportSettings.FileName = "SUMMARY_BY_DAY_" + Dt.SelectedDate.Value.ToShortDateString();
            }
        }

        protected void RadGrid1_GridExporting(object source, GridExportingArgs e)
        {
            if (e.ExportType == ExportType.Excel)
            {
                ExcelHeader(e, HeaderText());
            }
        }
        private string HeaderText()
        {
            StringBuilder headerTag = new StringBuilder();
            headerTag.Append("SUMMARY BY DAY");
            headerTag.Append("<br/>Date : " + Dt.SelectedDate.Value.ToShortDateString());
            // Each filter line is added only when its combo passes ComboBoxValidate, so unselected
            // filters are left out of the header.
            if (Validation.ComboBoxValidate(cmbCountry))
                headerTag.Append("<br/>Country : " + cmbCountry.SelectedItem.Text);
            if (Validation.ComboBoxValidate(cmbRegion))
                headerTag.Append("<br/>Region : " + cmbRegion.SelectedItem.Text);
            if (Validation.ComboBoxValidate(cmbLocation))
                headerTag.Append("<br/>Location : " + cmbLocation.SelectedItem.Text);
            // The customer type is always appended, since the radio list's selected item is read
            // unconditionally.
            headerTag.Append("<br/>Type of Customer : " + rblAccounts.SelectedItem.Text);
            return headerTag.ToString();
        }
    }
}
