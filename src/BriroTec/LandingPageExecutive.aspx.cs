/*
 * Drives the executive home page, where cmbPeriod selects a period and the grid lists the
 * signed-in user's attendance and DSR rows for it. NeedDataSource queries data only for a period
 * other than "0", and a period change rebinds. For each row, ItemDataBound reads the raw
 * Attendance and DSR texts to decide which link buttons show and where they post. Only after that
 * does it replace those texts with localized resource strings. That order matters, because the
 * checks compare against the untranslated values.
 */
using System;
using System.Web;
using System.Web.UI;
using Helper;
using BusinessLayer;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace BriroTec
{
    public partial class LandingPageExecutive : PageBase
    {

        CommonManager CM = new CommonManager();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                PageTitle = "DALVITIA- HOME";
            }
        }

        protected void Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // With the "0" placeholder period, the grid binds to nothing and shows no rows.
            Grid.DataSource = null;
            if (cmbPeriod.SelectedValue != "0")
            {
                // The query is scoped to the signed-in user's UserID.
                Grid.DataSource = CM.GetAttandanceAndDSR(Convert.ToInt32(cmbPeriod.SelectedValue), null, UserID,null);
            }
        }

        protected void cmbPeriod_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            Grid.Rebind();
        }

        protected void Grid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                // Fetched once because its visibility is read again after the branches.
                LinkButton btnChangeAttendance = (LinkButton)item.FindControl("btnChangeAttendance");     
                // Present with a DSR gets only the edit link. Present without one gets the fill
                // link plus a change-attendance link. OnLeave, and Absent without a DSR, get only
                // change-attendance. Absent with a DSR matches no branch.
                if (item["Attendance"].Text == "Present" && item["DSR"].Text == "Yes")
                {
                    ((LinkButton)item.FindControl("btnEditDSR")).Visible = true;
                    ((LinkButton)item.FindControl("btnEditDSR")).PostBackUrl = "~/Executive/DSREntry.aspx?Dt=" + item["Date"].Text + "&DSR=" + item["DSR_Id"].Text + "&DSRH=" + item["DSR_Head_Id"].Text;
                }
                else if (item["Attendance"].Text == "Present" && item["DSR"].Text == "No")
                {
                    ((LinkButton)item.FindControl("btnFillDSR")).Visible = true;
                    ((LinkButton)item.FindControl("btnFillDSR")).PostBackUrl = "~/Executive/DSREntry.aspx?Dt=" + item["Date"].Text + "&DSR=" + item["DSR_Id"].Text + "&DSRH=" + item["DSR_Head_Id"].Text;
                    btnChangeAttendance.Visible = true;
                }
                else if (item["Attendance"].Text == "OnLeave")
                {
                    btnChangeAttendance.Visible = true;
                }
                else if (item["Attendance"].Text == "Absent" && item["DSR"].Text == "No")
                {
                    btnChangeAttendance.Visible = true;
                }
                if (btnChangeAttendance.Visible)
                {
                    // The target carries the row's date and user id as query values.
                    string UserId = item["UserId"].Text;
                    btnChangeAttendance.PostBackUrl = "~/Executive/ChangeAttendance.aspx?Dt=" + item["Date"].Text + "&UID=" + UserId;
                }

                if (item["Attendance"].Text == "Present")
                {
                    item["Attendance"].Text = (string)this.GetGlobalResourceObject("Res", "Present");
                }
                else if (item["Attendance"].Text == "Absent")
                {
                    item["Attendance"].Text = (string)this.GetGlobalResourceObject("Res", "Absent");
                }
                else
                {
                    // Any value other than Present or Absent, OnLeave included, is shown as the
                    // OnLeave text.
                    item["Attendance"].Text = (string)this.GetGlobalResourceObject("Res", "OnLeave");
                }
                // Any DSR text other than "Yes" is shown as No.
                item["DSR"].Text = item["DSR"].Text == "Yes" ? (string)this.GetGlobalResourceObject("Res", "Yes") : (string)this.GetGlobalResourceObject("Res", "No");

            }

        }

    }
}
