/*
 * Base page that loads the signed-in user from the UserInfo session entry and limits which pages
 * each role may open. It sets the page title through the master page and offers helpers for
 * showing messages and formatting dates and grid exports. ASP.NET calls InitializeCulture before
 * OnInit, so the user fields, RoleID included, are already set when CheckPageAccess reads them. A
 * request with no session user is sent to the login page unless its path names one of a few popup
 * pages.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace BriroTec
{
    public class PageBase : System.Web.UI.Page
    {
        #region Page Level Variable Defination
        /// <summary>
        /// These fields are copied from the session user in InitializeCulture and keep their
        /// defaults when nobody is signed in.
        /// </summary>
        protected int UserID;
        protected int RoleID;
        protected int LocationId;
        protected int LanguageId;
        protected int CountryId;
        protected string LoginName = "";
        protected string UserName = "";
        protected string Password = "";
        protected string Email = "";
        #endregion

        protected string PageTitle
        {
            set
            {
                // Write-only; it sets the title on the master's page, so the page must have a
                // master page.
                Master.Page.Title = value;
            }
        }

        #region Methods
        protected void ClearSearchCriteriaSession()
        {
        }

        protected void ShowMessage(Label topLabel, string message)
        {
            topLabel.Text = "";
            topLabel.CssClass = "errorMsg";
            if (topLabel.Text.Length == 0)
            {
                topLabel.Text = message;
                return;
            }
            topLabel.Text = topLabel.Text + "<br>" + message;
        }

        protected void ShowMessage(Label topLabel, string errorMessage, Helper.Common.ERROR_MESSAGE_TYPE errorMessageType)
        {
            topLabel.Text = "";
            if (topLabel == null || errorMessage == null)
                return;

            topLabel.Text = errorMessage;
            // A type outside these three cases keeps the label's existing CssClass.
            switch (errorMessageType)
            {
                case Helper.Common.ERROR_MESSAGE_TYPE.Success:
                    topLabel.CssClass = "sucessMsg";
                    break;
                case Helper.Common.ERROR_MESSAGE_TYPE.Error:
                    topLabel.CssClass = "errorMsg";
                    break;
                case Helper.Common.ERROR_MESSAGE_TYPE.Warning:
                    topLabel.CssClass = "warningMsg";
                    break;
            }
        }

        /// <summary>
        /// Static, so it needs no page instance; it shows the given element and picks its
        /// background by type, and every type other than Success gets the error colour.
        /// </summary>
        public static void ShowErrorMessage(string Message, HtmlGenericControl errorMsg, Helper.Common.ERROR_MESSAGE_TYPE errorMessageType)
        {
            errorMsg.Visible = true;
            errorMsg.InnerText = Message;
            errorMsg.Style["display"] = "block";
            if (errorMessageType != Helper.Common.ERROR_MESSAGE_TYPE.Success)
            {
                errorMsg.Attributes["style"] = "background-color:#fe4a4b";
                return;
            }
            errorMsg.Attributes["style"] = "background-color:#1BA84A;border-width: 0";
        }

        protected string GetDateFormat(DateTime date)
        {
            string formatted = date.ToString("MM/dd/yyyy");
            // DateTime.MinValue formats as 01/01/0001 with this pattern and is shown as empty; any
            // other date comes out as month/day/year.
            if (formatted == "01/01/0001")
                formatted = "";
            return formatted;
        }

        protected void ExcelHeader(Telerik.Web.UI.GridExportingArgs e, string customText)
        {
            // Inserts the text in bold right after each <body> tag in the exported output.
            e.ExportOutput = e.ExportOutput.Replace("<body>", "<body><b>" + customText + "</b>");
        }
        #endregion

        #region Page Events
        protected override void OnInit(EventArgs e)
        {
            try
            {
                base.OnInit(e);
                // Any exception from base initialisation or from the access check is caught here
                // and not rethrown.
                CheckPageAccess();
            }
            catch (Exception)
            {
            }
        }

        protected override void InitializeCulture()
        {
            base.InitializeCulture();
            if (Session["UserInfo"] == null)
            {
                // The path is lowercased so the substring checks ignore case; the listed popup
                // pages may load without a session.
                string path = Request.AppRelativeCurrentExecutionFilePath.ToLower();
                if (!path.Contains("addvisit.aspx") && !path.Contains("editcontact.aspx") && !path.Contains("editcustomer.aspx")
                    && !path.Contains("addedituser.aspx") && !path.Contains("viewcontacts.aspx"))
                {
                    Response.Redirect("~/login.aspx");
                }
            }

            DTO.UserDTO user = (DTO.UserDTO)Session["UserInfo"];
            if (user != null)
            {
                UserID = user.Site_User_Id;
                RoleID = user.Role_Id;
                LoginName = user.Login_Name;
                UserName = user.Name;
                Password = user.Password;
                LocationId = user.Location_Id;
                CountryId = user.Country_Id;
                // A null Language_Id counts as 0; only the BL language switches both cultures to
                // ar-ae, and any other language keeps the thread's culture.
                LanguageId = user.Language_Id ?? 0;
                Email = user.Email;
                if (LanguageId == (int)Helper.Common.LANGUAGE.BL)
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ar-ae");
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ar-ae");
                }
            }
        }
        #endregion

        #region Access
        private void CheckPageAccess()
        {
            string path = Request.AppRelativeCurrentExecutionFilePath.ToLower();
            // Role 5 may open only the first list of pages, and role 1 may open any page. Every
            // other role, including 0 when nobody is signed in, gets the second list. Matching is
            // by substring, so any path that contains a listed name passes.
            if (RoleID == 5)
            {
                if (!path.Contains("login.aspx") && !path.Contains("unauthorised.aspx") && !path.Contains("landingpageexecutive.aspx")
                    && !path.Contains("changepassword.aspx") && !path.Contains("forgotpassword.aspx") && !path.Contains("dsrreport.aspx")
                    && !path.Contains("editcontact.aspx") && !path.Contains("editcustomer.aspx") && !path.Contains("addvisit.aspx")
                    && !path.Contains("changeattendance.aspx") && !path.Contains("dsrentry.aspx"))
                {
                    // Transfers on the server while keeping the form data, so the browser's
                    // address stays on the page that was requested.
                    Server.Transfer("~/Unauthorised.aspx", true);
                }
            }
            else if (RoleID != 1 && !path.Contains("login.aspx") && !path.Contains("unauthorised.aspx") && !path.Contains("landingpageadmin.aspx")
                && !path.Contains("changepassword.aspx") && !path.Contains("forgotpassword.aspx") && !path.Contains("dsrreport.aspx")
                && !path.Contains("editcontact.aspx") && !path.Contains("editcustomer.aspx") && !path.Contains("addvisit.aspx")
                && !path.Contains("changeattendance.aspx") && !path.Contains("dsrentry.aspx") && !path.Contains("changereportees.aspx")
                && !path.Contains("salespersonreport.aspx") && !path.Contains("summarydayreport.aspx") && !path.Contains("teamreport.aspx")
                && !path.Contains("viewcontacts.aspx"))
            {
                Server.Transfer("~/Unauthorised.aspx", true);
            }
        }
        #endregion
    }
}
