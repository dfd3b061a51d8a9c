/*
 * Lets an admin enter monthly sales, secondary sales and collection targets for one user in one
 * year. Location, user and year are picked from three combo boxes, and the user list is reloaded
 * whenever the location changes. Go rebinds the grid, which loads the saved targets or twelve
 * blank months. The user and year the grid was bound for are kept in ViewState, so Save can tell
 * whether the row ids still belong to the current choice. Save then sends every grid row in one
 * InsertUpdateTargets call and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace BriroTec.Admin
{
    public partial class Target : PageBase
    {
        BusinessLayer.TargetManager TM = new BusinessLayer.TargetManager();
        BusinessLayer.CommonManager CM = new BusinessLayer.CommonManager();
        BusinessLayer.UserManager UM = new BusinessLayer.UserManager();
        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageTitle = "DALVITIA- ADMIN - TARGET";
                // Location is filled before the user list because FillExecutiveComboBox reads
                // cmbLocation.SelectedValue.
                FillLocationComboBox();
                FillExecutiveComboBox();
                FillYearComboBox();
            }
        }
        #endregion

        #region Methods
        private void FillLocationComboBox()
        {
            IList<DTO.LocationDTO> location = CM.GetLocation(null, null, null);
            Helper.Validation.FillTelerikDropdown(cmbLocation, location, "Location_Name", "Location_Id", "Select Location", "0");
        }

        private void FillExecutiveComboBox()
        {
            // Fetches users for the selected location and keeps only those whose Role_Id is 5; the
            // location value goes through Convert.ToInt32, so the combo's selected value must be
            // numeric.
            IList<DTO.UserRoleLocationRegionCountryDTO> user = UM.GetUserRoleLocationRegionCountry(null, null, null, 1, null, null, Convert.ToInt32(cmbLocation.SelectedValue), null, null, null, null, null).Where(c => c.Role_Id == 5).ToList();
            Helper.Validation.FillTelerikDropdown(cmbExecutive, user, "Name", "Site_User_Id", "Select User", "0");
        }

        protected void cmbLocation_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // When the location check fails, the user list is cut back to its placeholder alone,
            // so no user from an earlier location stays selectable.
            if (Helper.Validation.ComboBoxValidate(cmbLocation))
                FillExecutiveComboBox();
            else
            {
                cmbExecutive.Items.Clear();
                cmbExecutive.Items.Add(new Telerik.Web.UI.RadComboBoxItem("Select User", "0"));
            }
        }

        private void FillYearComboBox()
        {
            cmbYear.Items.Add(new Telerik.Web.UI.RadComboBoxItem("Select Year", "0"));
            // Adds eleven years around the current one: for current year Y the items run from Y-5
            // to Y+5, with text and value both the year number, after a placeholder of value 0.
            for (int i = -5; i <= 5; i++)
            {
                cmbYear.Items.Add(new Telerik.Web.UI.RadComboBoxItem(DateTime.Now.AddYears(i).Year.ToString(), DateTime.Now.AddYears(i).Year.ToString()));
            }
        }
        #endregion

        #region Search Events
        protected void btnGo_Click(object sender, EventArgs e)
        {
            Grid.Rebind();
            // Hides any message left from an earlier save once the grid is refreshed.
            errMsg.Visible = false;
        }
        #endregion

        #region RadGrid NeedDataSource

        protected void Grid_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {            
            if (Helper.Validation.ComboBoxValidate(cmbLocation) && Helper.Validation.ComboBoxValidate(cmbExecutive)
                && Helper.Validation.ComboBoxValidate(cmbYear))
            {               
                IList<DTO.TargetDTO> target = TM.GetTarget(Convert.ToInt32(cmbExecutive.SelectedValue), Convert.ToInt32(cmbYear.SelectedValue));
                // When nothing is saved for this user and year, twelve rows with Month 1 to 12 and
                // no other values are added, so the grid offers a full year to fill in.
                if (target.Count <= 0)
                {
                    for (int i = 1; i <= 12; i++)
                    {
                        target.Add(new DTO.TargetDTO() { Month = i });
                    }
                }
                Grid.DataSource = target;
                // Stored as user value, slash, year value; for example user 12 and year Y give
                // 12/Y, which btnSave_Click compares against the current combos.
                ViewState["TargetOf"] = cmbExecutive.SelectedValue + "/" + cmbYear.SelectedValue;
                RecordDetail.Text = cmbLocation.Text + ", " + cmbExecutive.Text + ", " + cmbYear.Text;
                // Save is offered only after a bind where all three combos pass; a failed check
                // hides it.
                btnSave.Visible = true;
            }
            else
                btnSave.Visible = false;
        }

        #endregion

        #region RadGrid Item DataBound

        protected void Grid_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {
                Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;
                // Month arrives as the cell text of a number, so the cases match strings; a value
                // outside 1 to 12 leaves Month_Value as it was.
                switch (Item["Month"].Text)
                {
                    case "1":
                        Item["Month_Value"].Text = "Jan";
                        break;
                    case "2":
                        Item["Month_Value"].Text = "Feb";
                        break;
                    case "3":
                        Item["Month_Value"].Text = "Mar";
                        break;
                    case "4":
                        Item["Month_Value"].Text = "Apr";
                        break;
                    case "5":
                        Item["Month_Value"].Text = "May";
                        break;
                    case "6":
                        Item["Month_Value"].Text = "Jun";
                        break;
                    case "7":
                        Item["Month_Value"].Text = "Jul";
                        break;
                    case "8":
                        Item["Month_Value"].Text = "Aug";
                        break;
                    case "9":
                        Item["Month_Value"].Text = "Sep";
                        break;
                    case "10":
                        Item["Month_Value"].Text = "Oct";
                        break;
                    case "11":
                        Item["Month_Value"].Text = "Nov";
                        break;
                    case "12":
                        Item["Month_Value"].Text = "Dec";
                        break;
                }
            }
        }

        #endregion

        #region Save Events
        protected void btnSave_Click(object sender, EventArgs e)
        {
            IList<DTO.TargetDTO> TargetList = new List<DTO.TargetDTO>();
            DTO.TargetDTO Target;
            string Error = "";
            // Only user and year are checked, because each saved row takes Site_User_Id and Year
            // straight from those two combos.
            if(!Validate(ref Error))
            {
                ShowErrorMessage(Error, errMsg, Helper.Common.ERROR_MESSAGE_TYPE.Error);
                return;
            }

            foreach (Telerik.Web.UI.GridDataItem Item in Grid.Items)
            {
                Target = new DTO.TargetDTO();
                // An id is kept only when the combos still match the user and year the grid was
                // bound for. If another user or year was picked without pressing Go, Target_Id is
                // left unset, so the earlier selection's ids are not sent with the new user and
                // year.
                if(Item["Target_Id"].Text!="0" && (string)ViewState["TargetOf"] == cmbExecutive.SelectedValue + "/" + cmbYear.SelectedValue)
                    Target.Target_Id = Convert.ToInt32(Item["Target_Id"].Text);
                Target.Month = Convert.ToInt32(Item["Month"].Text);
                Target.Site_User_Id = Convert.ToInt32(cmbExecutive.SelectedValue);
                Target.Year = Convert.ToInt32(cmbYear.SelectedValue);
                // An empty box leaves the field unset; any other text is parsed with
                // Convert.ToInt32.
                if (((Telerik.Web.UI.RadNumericTextBox)Item.FindControl("txtSales")).Text != "")
                    Target.Sales = Convert.ToInt32(((Telerik.Web.UI.RadNumericTextBox)Item.FindControl("txtSales")).Text);
                if (((Telerik.Web.UI.RadNumericTextBox)Item.FindControl("txtSecondarySales")).Text != "")
                    Target.Secondary_Sales = Convert.ToInt32(((Telerik.Web.UI.RadNumericTextBox)Item.FindControl("txtSecondarySales")).Text);
                if (((Telerik.Web.UI.RadNumericTextBox)Item.FindControl("txtCollection")).Text != "")
                    Target.Collection = Convert.ToInt32(((Telerik.Web.UI.RadNumericTextBox)Item.FindControl("txtCollection")).Text);

                TargetList.Add(Target);
            }
            TM.InsertUpdateTargets(TargetList);
            // Rebinding runs Grid_NeedDataSource again, so the grid shows what GetTarget returns
            // after the save.
            Grid.Rebind();
            Error = "Updated Successfully";
            ShowErrorMessage(Error, errMsg, Helper.Common.ERROR_MESSAGE_TYPE.Success);
        }
        private bool Validate(ref string Error)
        {
            if (Helper.Validation.ComboBoxValidate(cmbExecutive)
                && Helper.Validation.ComboBoxValidate(cmbYear))
            {
                return true;
            }
            else
            {
                Error = "Fill the Mandatory fields.";
                return false;
            }
        }

        #endregion
    }
}
