/*
 * Searches site users by the role, location, region and country chosen in four combo boxes and
 * shows them in a Telerik RadGrid. Add and per-row Edit buttons open AddEditUser in a popup
 * window. The combos are filled once on first load; Go only rebinds, and Grid_NeedDataSource reads
 * the current combo values at each bind.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BriroTec.Admin
{
    public partial class Users : PageBase
    {
        BusinessLayer.CommonManager CM = new BusinessLayer.CommonManager();
        BusinessLayer.UserManager UM = new BusinessLayer.UserManager();

        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageTitle = "DALVITIA- ADMIN - USERS";
                FillCountryComboBox();
                FillRegionComboBox();
                FillLocationComboBox();
                FillRoleComboBox();
                btnAdd.OnClientClick = @"openRadWin('../Controls/AddEditUser.aspx?UId=','AddUser'); return false;";
            }
        }
        #endregion
        #region Methods
        private void FillCountryComboBox()
        {
            // Each fill passes null for every filter argument and puts a placeholder with value 0
            // at the top of the list.
            IList<DTO.CountryDTO> country = CM.GetCountry(null, null);
            Helper.Validation.FillTelerikDropdown(cmbCountry, country, "Country_Name", "Country_Id", "Select Country", "0");
        }

        private void FillRegionComboBox()
        {
            IList<DTO.RegionDTO> region = CM.GetRegion(null, null, null);
            Helper.Validation.FillTelerikDropdown(cmbRegion, region, "Region_Name", "Region_Id", "Select Region", "0");
        }

        private void FillLocationComboBox()
        {
            IList<DTO.LocationDTO> location = CM.GetLocation(null, null, null);
            Helper.Validation.FillTelerikDropdown(cmbLocation, location, "Location_Name", "Location_Id", "Select Location", "0");
        }

        private void FillRoleComboBox()
        {
            IList<DTO.RoleDTO> role = CM.GetRole(null, null);
            Helper.Validation.FillTelerikDropdown(cmbRole, role, "Role_Name", "Role_Id", "Select Role", "0");
        }

        #endregion

        #region SearchEvents
        protected void btnGo_Click(object sender, EventArgs e)
        {
            Grid.Rebind();
        }
        #endregion

        #region RadGrid NeedDataSource
        protected void Grid_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            // Each combo's selected value is converted to int and passed in its filter position,
            // so a combo left on its "0" placeholder sends 0 rather than null; the remaining
            // arguments stay null.
            IList<DTO.UserRoleLocationRegionCountryDTO> user = UM.GetUserRoleLocationRegionCountry(null, null, null, null, Convert.ToInt32(cmbRole.SelectedValue), null, Convert.ToInt32(cmbLocation.SelectedValue), null, Convert.ToInt32(cmbRegion.SelectedValue), null, Convert.ToInt32(cmbCountry.SelectedValue), null);
            Grid.DataSource = user;
        }

        #endregion

        #region RadGrid ItemDataBound
        protected void Grid_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {
                Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;

                // Status arrives as boolean text; only True shows Active, and any other text,
                // empty included, shows InActive.
                if (Item["Status"].Text == "True")
                {
                    Item["Status"].Text = "Active";
                }
                else
                {
                    Item["Status"].Text = "InActive";
                }
                // The edit button is found by position, Controls[1] of the Edit cell, so it
                // depends on that cell's markup order; its popup receives the row's Site_User_Id
                // as UserId.
                Button btnEdit = (Button)Item["Edit"].Controls[1];
                btnEdit.OnClientClick = @"openRadWin('../Controls/AddEditUser.aspx?UserId=" + Item["Site_User_Id"].Text + @"','EditUser'); return false;";
            }
        }
        #endregion
    }
}
