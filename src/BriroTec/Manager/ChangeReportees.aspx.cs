/*
 * Lets the signed-in user pick which users report to them. A checkbox list is filled with
 * candidate reportees for the user's role and location, with current links pre-ticked, and saving
 * sends the ticked ids to the user manager. Saving is refused with an error message unless at
 * least one box is ticked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Helper;
using BusinessLayer;

namespace BriroTec.Manager
{
    public partial class ChangeReportees : PageBase
    {
        UserManager UM = new UserManager();
        CommonManager CM = new CommonManager();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                PageTitle = "DALVITIA- CHANGE REPORTEES";
                BindCheckBox();
            }
        }

        private void BindCheckBox()
        {
            var Reportees = UM.GetReporteesForUserCreation(RoleID, LocationId);
            ChkReportees.DataTextField = "Name";
            ChkReportees.DataValueField = "Site_User_Id";
            // The user is removed from their own candidate list, so they cannot be linked to
            // themselves.
            ChkReportees.DataSource = Reportees.Where(c => c.Site_User_Id != UserID);
            ChkReportees.DataBind();
            var linkedExecIds = CM.GetLinkedExecutives(UserID, false);
            foreach (ListItem litem in ChkReportees.Items)
            {
                // Item values hold Site_User_Id from the binding above, so they convert back to
                // the same ids that the linked list is matched on.
                if (linkedExecIds.Select(c => c.Site_User_Id).Contains(Convert.ToInt32(litem.Value)))
                {
                    litem.Selected = true;
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string Error = "";
            if (!Validate(ref Error))
            {
                ShowErrorMessage(Error, errMsg, Common.ERROR_MESSAGE_TYPE.ERROR);
                return;
            }
            IList<int> User_Ids = new List<int>();
            foreach (ListItem litem in ChkReportees.Items)
            {
                if (litem.Selected)
                {
                    User_Ids.Add(Convert.ToInt32(litem.Value));
                }
            }
            UM.InsertUpdateLinkedExecutives(User_Ids, UserID);
            Error = "Updated Successfully.";
            ShowErrorMessage(Error, errMsg, Common.ERROR_MESSAGE_TYPE.SUCCESS);
        }

        private bool Validate(ref string Error)
        {
            bool blchk = false;
            // Error is set before the check; callers read it only when this returns false.
            Error = "Select at least one Reportee.";
            foreach (ListItem litem in ChkReportees.Items)
            {
                if (litem.Selected)
                {
                    blchk = true;
                    break;
                }
            }
            return blchk;
        }
    }
}
