/*
 * Lets a manager or executive set one executive's attendance for one date as present, absent or on
 * leave. Page_Load reads any existing absence record for the UID and Dt query values, keeps it in
 * ViewState and preselects the matching radio option. btnUpdate_Click then deletes or inserts an
 * absence record and redirects to a landing page chosen by role.
 */
using System;
using System.Linq;
using System.Web;
using Helper;
using DTO;
using BusinessLayer;
using Telerik.Web.UI;

namespace BriroTec.Executive
{
    public partial class ChangeAttandence : PageBase
    {
        AttendanceManager AM = new AttendanceManager();
        CommonManager CM = new CommonManager();
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageTitle = "DALVITIA- CHANGE ATTENDANCE";
                // The date is kept in the label text and parsed back from it both here and on
                // update.
                lblDate.Text = Request.QueryString["Dt"].ToString();

                FillExecutiveComboBox();                

                AbsentDTO Absent = AM.GetAbsent(Convert.ToInt32(Request.QueryString["UID"]), Convert.ToDateTime(lblDate.Text), null);
                if (Absent != null)
                {
                    ViewState["Absent"] = Absent;
                    // The radio values are "1" for present (no record), "2" for absent and "3" for
                    // on leave (OnLeave true).
                    rblPresentAbsent.SelectedValue = Absent.OnLeave == true ? "3" : "2";
                }
                else
                {
                    ViewState["Absent"] = null;
                    rblPresentAbsent.SelectedValue = "1";
                }
                cmbExecutive.SelectedValue = Request.QueryString["UID"].ToString();
            }            
        }

        private void FillExecutiveComboBox()
        {
            // Role 5 sees only themselves. Other roles get their linked executives, with the
            // user's own name and ID passed in the slot that the objective list in AddVisit uses
            // for "Select" and "0".
            if (RoleID != 5)
            {
                /*When Manager is logged in Fill combo box with only the Executives with whom 
                 * he is linked else directly add executive to combo box from session object "UserInfo"              
                */
                var Executives = CM.GetLinkedExecutives(UserID, false);                                                
                Validation.FillTelerikDropdown(cmbExecutive, Executives, "Site_User_Name", "Site_User_Id", UserName, UserID.ToString());
            }
            else
            {
                cmbExecutive.Items.Add(new RadComboBoxItem(UserName, UserID.ToString()));
                cmbExecutive.Items[0].Selected = true;
            }
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            // A delete happens only when a record existed and present is chosen. Choosing absent
            // or leave always inserts, with the leave flag true only for "3".
            if (ViewState["Absent"] != null && rblPresentAbsent.SelectedValue == "1")//If present was marked insead of absent delete data in absent table
                AM.DeleteAbsent(Convert.ToDateTime(lblDate.Text), Convert.ToInt32(cmbExecutive.SelectedValue));
            else if (rblPresentAbsent.SelectedValue != "1")//Insert into absent table if absent was marked for the particular date                
                AM.InsertAbsent(Convert.ToDateTime(lblDate.Text), Convert.ToInt32(cmbExecutive.SelectedValue), rblPresentAbsent.SelectedValue == "3" ? true : false);

            if (RoleID == 5)
                Response.Redirect("LandingPageExecutive.aspx");
            else
                Response.Redirect("~/Admin/LandingPageAdmin.aspx");
        }
    }
}
