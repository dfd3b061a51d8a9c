/*
 * Shows attendance and DSR status on a chosen date for the executives linked to the signed-in
 * user, either for one executive or with no executive filter. The date defaults to today on first
 * load. Go rebinds, and Grid_NeedDataSource reads the date and executive combo at each bind. Each
 * row gets a link to view its DSR or to change its attendance.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BriroTec
{
    public partial class LandingPageAdmin : PageBase
    {
        BusinessLayer.CommonManager CM = new BusinessLayer.CommonManager();

        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageTitle = "DALVITIA- HOME";
                FillExecutiveComboBox();
                dtSearch.SelectedDate = DateTime.Now;
            }
        }
        #endregion

        #region Methods

        private void FillExecutiveComboBox()
        {
            // Lists the executives linked to UserID, with false as the second argument; the
            // placeholder item has value 0, which Grid_NeedDataSource turns into no executive
            // filter.
            IList<DTO.ManagerExecutivesDTO> executive = CM.GetLinkedExecutives(UserID, false);
            Helper.Validation.FillTelerikDropdown(cmbExecutive, executive, "Site_User_Name", "Site_User_Id", "Select", "0");
        }
        #region RadGrid NeedDataSource
        protected void Grid_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            Grid.DataSource = null;
            // The placeholder value 0 becomes a null executive argument, so no user 0 is ever
            // asked for.
            if (cmbExecutive.SelectedValue != "0")
                Grid.DataSource = CM.GetAttandanceAndDSR(null, dtSearch.SelectedDate, UserID, Convert.ToInt32(cmbExecutive.SelectedValue));
            else
                Grid.DataSource = CM.GetAttandanceAndDSR(null, dtSearch.SelectedDate, UserID, null);
        }
        #endregion

        #region RadGrid ItemDataBound
        protected void Grid_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {
                Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;

                LinkButton btnChangeAttendance = (LinkButton)Item.FindControl("btnChangeAttendance");
                // Only a row that is Present with a DSR of Yes gets the View DSR link; every other
                // row has its change-attendance link made visible instead.
                if (Item["Attendance"].Text == "Present" && Item["DSR"].Text == "Yes")
                {
                    ((LinkButton)Item.FindControl("btnViewDSR")).Visible = true;
                    ((LinkButton)Item.FindControl("btnViewDSR")).PostBackUrl = @"~/Executive/DSREntry.aspx?Dt=" + Item["Date"].Text + "&UID=" + Item["UserId"].Text;
                }
                else
                    btnChangeAttendance.Visible = true;

                // The URL is set whenever the button is visible, not only in the else branch, so
                // it also covers a button the markup already shows.
                if (btnChangeAttendance.Visible == true)
                {
                    String UserId = Item["UserId"].Text;
                    btnChangeAttendance.PostBackUrl = @"~/Executive/ChangeAttendance.aspx?Dt=" + Item["Date"].Text + "&UID=" + UserId;
                }
            }
        }
        #endregion


        #endregion

        #region Search Events
        protected void btnGo_Click(object sender, EventArgs e)
        {
            Grid.Rebind();
        }
        #endregion
    }
}
