/*
 * Lets a user enter the daily report header (shift and morning/evening in and out times) for one
 * date, and lists that day's visits in a grid. The target user comes from the UID query value or
 * defaults to the logged-in user. A different user is allowed only if they appear among the
 * current user's linked executives; otherwise the request is redirected. Each handler recomputes
 * that user id the same way. The date comes from the Dt query value and is shown in lblDate, and
 * later handlers parse it back from that label. The Add Visit button is enabled once a header
 * exists, and grid rows get buttons that open popups for the customer, the contact and the visit.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DTO;
using BusinessLayer;
using Helper;
using Telerik.Web.UI;
using DataAccess;

namespace BriroTec.Executive
{
    public partial class DSREntry : PageBase
    {
        private CommonManager CM = new CommonManager();
        private DSRManager DSRM = new DSRManager();
        /// <summary>
        /// Row counter for the SrNo column. A new page instance serves each request, so numbering
        /// starts again at 1 on every request.
        /// </summary>
        private int SrNo = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            var UId = Request.QueryString["UID"] == null ? UserID : Convert.ToInt32(Request.QueryString["UID"]);
            // The access check runs on every request, postbacks included, before any data is
            // loaded.
            if (UId != UserID && !CM.GetLinkedExecutives(UserID, false).Any(c => c.Site_User_Id == UId))
                Response.Redirect("~/Unauthorised.aspx");
            if (!IsPostBack)
            {
                PageTitle = "DALVITIA- DSR ENTRY";
                // The query date is HTML-encoded for display; the handlers below read this label
                // text back as the date.
                lblDate.Text = HttpUtility.HtmlEncode(Request.QueryString["Dt"].ToString());
                FillShiftNames();
                FillDSRHead();
                // The date is HTML-decoded to undo the label encoding, URL-encoded for the query
                // string, then escaped so it fits inside the single-quoted JavaScript literal.
                btnAddVisit.OnClientClick = @"openRadWin('AddVisit.aspx?Dt=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(HttpUtility.HtmlDecode(lblDate.Text))) + "&UID=" + UId + "','AddVisit'); return false;";
                // Only one set of name columns is made visible, BL or default, matching the page
                // language.
                if (LanguageId == (int)Helper.Common.LANGUAGE.BL)
                {
                    Grid.MasterTableView.GetColumn("Customer_Name_BL").Display = true;
                    Grid.MasterTableView.GetColumn("Contact_Name_BL").Display = true;
                    Grid.MasterTableView.GetColumn("Location_Name_BL").Display = true;
                }
                else
                {
                    Grid.MasterTableView.GetColumn("Customer_Name").Display = true;
                    Grid.MasterTableView.GetColumn("Contact_Name").Display = true; 
                    Grid.MasterTableView.GetColumn("Location_Name").Display = true; 
                }
            }
        }

        private void FillShiftNames()
        {
            var ShiftNames = CM.GetShiftNames();
            var TextField = LanguageId != (int)Helper.Common.LANGUAGE.BL ? "Description" : "DescriptionBL";
            Validation.FillTelerikDropdown(cmbShift, ShiftNames, TextField, "ParameterDetId", "Select", "0");
        }

        private void FillDSRHead()
        {
            var UId = Request.QueryString["UID"] == null ? UserID : Convert.ToInt32(Request.QueryString["UID"]);
            // The header is looked up by user and the date parsed from the label; null means no
            // header has been saved for that day yet.
            var DSRHead = DSRM.GetDsrHeader(UId, Convert.ToDateTime(lblDate.Text));
            if (DSRHead != null)
            {
                hdnDsrHeaderID.Value = DSRHead.DSR_Head_Id.ToString();
                cmbShift.SelectedValue = DSRHead.Shift;
                if (DSRHead.Morning_Time_In != null)
                {
                    // Each stored time is turned into a DateTime through its string form so the
                    // picker can show it. Only the time of day is read back when saving.
                    tpMorningIn.SelectedDate = DateTime.Parse(DSRHead.Morning_Time_In.ToString());
                }
                if (DSRHead.Morning_Time_Out != null)
                {
                    tpMorningOut.SelectedDate = DateTime.Parse(DSRHead.Morning_Time_Out.ToString());
                }
                if (DSRHead.Evening_Time_In != null)
                {
                    tpEveningIn.SelectedDate = DateTime.Parse(DSRHead.Evening_Time_In.ToString());
                }
                if (DSRHead.Evening_Time_Out != null)
                {
                    tpEveningOut.SelectedDate = DateTime.Parse(DSRHead.Evening_Time_Out.ToString());
                }

                // Add Visit is enabled only here, when a header exists for this user and date.
                btnAddVisit.Enabled = true;
            }
        }

        protected void btnSaveOfficeTime_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (!Validate(ref ErrorMessage))
            {
                ShowErrorMessage(ErrorMessage, errMsg, Common.ERROR_MESSAGE_TYPE.ERROR);
                return;
            }
            var UId = Request.QueryString["UID"] == null ? UserID : Convert.ToInt32(Request.QueryString["UID"]);
            // An empty picker leaves its time null, and the null is passed through to
            // InsertUpdateDSRHeader.
            TimeSpan? MTimeIn = null;
            TimeSpan? MTimeOut = null;
            TimeSpan? ETimeIn = null;
            TimeSpan? ETimeOut = null;
            if (tpMorningIn.SelectedDate != null)
            {
                MTimeIn = tpMorningIn.SelectedDate.Value.TimeOfDay;
            }
            if (tpMorningOut.SelectedDate != null)
            {
                MTimeOut = tpMorningOut.SelectedDate.Value.TimeOfDay;
            }
            if (tpEveningIn.SelectedDate != null)
            {
                ETimeIn = tpEveningIn.SelectedDate.Value.TimeOfDay;
            }
            if (tpEveningOut.SelectedDate != null)
            {
                ETimeOut = tpEveningOut.SelectedDate.Value.TimeOfDay;
            }
            // The header is saved for the same user and date that were loaded. Exceptions from
            // this call are not caught, so the success message below appears only after the call
            // returns.
            DSRM.InsertUpdateDSRHeader(Convert.ToDateTime(lblDate.Text), cmbShift.SelectedValue, MTimeIn, MTimeOut, ETimeIn, ETimeOut, "",UId);
            ShowErrorMessage((string)GetGlobalResourceObject("Res", "Updated_Successfully"), errMsg, Common.ERROR_MESSAGE_TYPE.SUCCESS);
        }

        /// <summary>
        /// Requires at least one time, each in/out pair to be complete or empty, and the times to
        /// be in order. The in/out pair checks run after the all-empty check, so when all four are
        /// empty the all-empty message is the one kept.
        /// </summary>
        private bool Validate(ref string Error)
        { 
            bool IsValid = true;
            if (!Validation.TimePickerValidate(tpMorningIn) && !Validation.TimePickerValidate(tpMorningOut) && !Validation.TimePickerValidate(tpEveningIn) && !Validation.TimePickerValidate(tpEveningOut))
            {
                Error = (string)GetGlobalResourceObject("Res", "Fill_all_mandatory_fields");
                IsValid = false;
            }
            if (Validation.TimePickerValidate(tpMorningIn) && !Validation.TimePickerValidate(tpMorningOut))
            {
                Error = (string)GetGlobalResourceObject("Res", "Enter_In_Out");
                IsValid = false;
            }
            else if (!Validation.TimePickerValidate(tpMorningIn) && Validation.TimePickerValidate(tpMorningOut))
            {
                Error = (string)GetGlobalResourceObject("Res", "Enter_In_Out");
                IsValid = false;
            }
            else if (!Validation.TimePickerValidate(tpEveningIn) && Validation.TimePickerValidate(tpEveningOut))
            {
                Error = (string)GetGlobalResourceObject("Res", "Enter_In_Out");
                IsValid = false;
            }
            else if (Validation.TimePickerValidate(tpEveningIn) && !Validation.TimePickerValidate(tpEveningOut))
            {
                Error = (string)GetGlobalResourceObject("Res", "Enter_In_Out");
                IsValid = false;
            }
            else
            {
                if (Validation.TimePickerValidate(tpMorningIn) && Validation.TimePickerValidate(tpMorningOut) && Validation.TimePickerValidate(tpEveningIn) && Validation.TimePickerValidate(tpEveningOut))
                {
                    // Only the time of day is compared, and only when all four times are set. For
                    // example, morning 09:00–13:00 with evening 12:30–18:00 fails because 13:00 is
                    // later than 12:30.
                    if (tpMorningOut.SelectedDate.Value.TimeOfDay > tpEveningIn.SelectedDate.Value.TimeOfDay)
                    {
                        Error = (string)GetGlobalResourceObject("Res", "Evening_In_Morning_Out");
                        IsValid = false;
                        return IsValid;
                    }
                }
                // The pair checks above guarantee that a set morning out time here also has a
                // morning in time, so an in time later than the out time, such as 14:00 against
                // 12:00, is rejected.
                if (Validation.TimePickerValidate(tpMorningOut) && Validation.TimePickerValidate(tpMorningOut))
                {
                    if (tpMorningIn.SelectedDate.Value.TimeOfDay > tpMorningOut.SelectedDate.Value.TimeOfDay)
                    {
                        Error = (string)GetGlobalResourceObject("Res", "OutTime_Intime");
                        IsValid = false;
                        return IsValid;
                    }
                }
                if (Validation.TimePickerValidate(tpEveningOut) && Validation.TimePickerValidate(tpEveningOut))
                {
                    // An evening in time later than the evening out time is rejected; unlike the
                    // checks above there is no early return, and the method falls through to the
                    // final return.
                    if (tpEveningIn.SelectedDate.Value.TimeOfDay > tpEveningOut.SelectedDate.Value.TimeOfDay)
                    {
                        Error = (string)GetGlobalResourceObject("Res", "OutTime_Intime");
                        IsValid = false;
                    }
                }
            }
            return IsValid;
        }

        protected void Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            var UId = Request.QueryString["UID"] == null ? UserID : Convert.ToInt32(Request.QueryString["UID"]);
            // Visits for the user and date are listed newest first by their Date value.
            Grid.DataSource = DSRM.GetDsrContactCustomerLocation(UId, Convert.ToDateTime(lblDate.Text)).OrderByDescending(c => c.Date);
        }

        protected void Grid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                // Pre-increment numbers the first data row as 1.
                item["SrNo"].Text = (++SrNo).ToString();

                // Controls[1], [3] and [5] pick the customer, contact and visit buttons inside the
                // Edit template cell. The order of controls in that template must match these
                // indices.
                Button btn = (Button)item["Edit"].Controls[1];
                // The popup receives the customer id taken from the row's Customer_Id cell text,
                // which EditCustomer reads as CustId.
                btn.OnClientClick = "openRadWin('../Controls/EditCustomer.aspx?CustId=" + item["Customer_Id"].Text + "','EditCustomer'); return false;";

                btn = (Button)item["Edit"].Controls[3];
                btn.OnClientClick = "openRadWin('../Controls/EditContact.aspx?ContId=" + item["Contact_Id"].Text + "','EditContact'); return false;";
                
                btn = (Button)item["Edit"].Controls[5];
                var UId = Request.QueryString["UID"] == null ? UserID : Convert.ToInt32(Request.QueryString["UID"]);
                // Same URL as the header Add Visit button, plus the row's DSR_Id so the popup
                // works on that visit.
                btn.OnClientClick = @"openRadWin('AddVisit.aspx?Dt=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(HttpUtility.HtmlDecode(lblDate.Text))) + "&DSRId=" + item["DSR_Id"].Text + "&UID=" + UId + "','AddVisit'); return false;";
            }
        }

       }
}
