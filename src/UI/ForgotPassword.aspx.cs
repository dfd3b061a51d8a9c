/*
 * Resets a forgotten password. For an email the user manager recognises, it ends the current
 * session and sign-in, stores a new random password and emails the login details. An empty or
 * unknown email gets the same Invalid Email! message. The cancel command returns to the login
 * page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessLayer;
using Helper;


namespace UI
{
    public partial class ForgotPassword : System.Web.UI.Page
    {
        UserManager UM = new UserManager();

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "DALVITIA- FORGOT PASSWORD";
        }

        protected void btnSubmit_Command(object sender, CommandEventArgs e)
        {
            bool success = true;
            string Error = "";
            string noExists = "Invalid Email!";
            if (e.CommandName == "save")
            {
               
                // Trimmed first, so an email of only spaces counts as empty and skips the lookup.
                if (txtEmail.Text.Trim().Length == 0)
                {
                    success = false;
                    Error = noExists;
                }
                else
                {
                    DTO.UserDTO dtoRow = UM.IsValidEmail(txtEmail.Text.Trim());
                    if (dtoRow == null)
                    {
                        success = false;
                        Error = noExists;
                    }
                    else
                    {
                        btnSubmit.Visible = false;
                        Session.Abandon();
                        System.Web.Security.FormsAuthentication.SignOut();
                        String cshtmlScript = "<script language='javascript'>Delayer()</script>";
                        String cshtmlKey = "Startup";
                        Type cstype = GetType();
                        ClientScript.RegisterStartupScript(cstype,
                                                  cshtmlKey,
                         cshtmlScript);
                        // The new password is stored before the email goes out, so if SendEmail
                        // throws, the old password no longer works and the user has not been sent
                        // the new one.
                        dtoRow.Password = Common.GenerateRandomPassword(8);
                        UM.ChangePassword(dtoRow.Site_User_Id, dtoRow.Password);
                        String body = "Dear " + dtoRow.Name + ",<br/><br/>To access the online Dalvitia Sales Reporting website.<br/><br/> Your login details are : <b><br/>Site URL: http://www.sales-reporting.example/login.aspx <br/>User name is: " + dtoRow.Email + "<br/>Password is: " + dtoRow.Password + "<br/><br/>Best Regards,<br/>Dalvitia Admin";
                        Common.SendEmail(dtoRow.Email, "Dalvitia - Your Login Details", body);
                        Error = "New Password has been sent to your email.";
                    }
                }
                // Any failure ends with the same noExists text and the errorMsg style; success
                // keeps the sent-password message and uses sucessMsg.
                if (!success)
                {
                    Error = noExists;
                    success = false;
                }
                lblMsg.Text = Error;
                if (success)
                {
                    lblMsg.CssClass = "sucessMsg";
                }
                else
                {
                    lblMsg.CssClass = "errorMsg";
                }
            }
            // Checked independently of save, so only a cancel command redirects.
            if (e.CommandName == "cancel")
            {
                Response.Redirect("~/Login.aspx");
            }
        }

    }
}
