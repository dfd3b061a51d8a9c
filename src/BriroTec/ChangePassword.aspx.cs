/*
 * Changes the signed-in user's password. A "save" command runs the validation rules, and if they
 * pass it asks the user manager to store the new password. On success it ends the session, signs
 * out, emails a notice and sends the browser to the login page. Any failure is reported through
 * the page's error message element.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DTO;
using BusinessLayer;
using Helper;
using Resources;

namespace BriroTec
{
    public partial class ChangePassword : PageBase
    {
        #region Attributes
        /// <summary>
        /// Per-page UserManager instance, used here only to store the new password.
        /// </summary>
        UserManager UM = new UserManager();
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {           
            if (!IsPostBack)
            {
                this.PageTitle = "DALVITIA- CHANGE PASSWORD";
            }
        }

        protected void btnSubmit_Command(object sender, CommandEventArgs e)
        {
            if (e.CommandName == "save")
            {
                if (ValidateInput())
                {
                    // The call returns false when the password was not stored; the form then stays
                    // visible with an error.
                    if (UM.ChangePassword(this.UserID, txtNewPass.Text))
                    {
                        ShowErrorMessage((string)GetGlobalResourceObject("Res", "Password_Changed"), errMsg, Common.ERROR_MESSAGE_TYPE.Success);
                        btnSubmit.Visible = false;
                        // The session is abandoned and the forms-authentication ticket removed, so
                        // the user must sign in again with the new password.
                        Session.Abandon();
                        FormsAuthentication.SignOut();
                        string emailContent = "Dear " + this.UserName + ",<br/><br/>Your account password has been changed successfully to access the online Dalvitia Sales Reporting website.<br/><br/> Your login details are : <b><br/>Site URL: http://www.nikaigroup.example/login.aspx <br/>User name is: " + this.Email + "<br/><br/>Best Regards,<br/>Dalvitia Admin";
                        Common.SendEmail(this.Email, "Dalvitia - Password Changed", 
                            emailContent);
                        // With no second argument, Response.Redirect ends the response, so the
                        // return below is normally not reached.
                        Response.Redirect("~/Login.aspx");
                        return;
                    }
                    else
                    {
                        ShowErrorMessage((string)GetGlobalResourceObject("Res", "Password_Not_Changed"), errMsg, Common.ERROR_MESSAGE_TYPE.Error);
                    }
                }
            }
        }
        private bool ValidateInput()
        {
            // The rules are checked in order and only the first failing one is reported; an empty
            // error is never shown because it is used only when isValid is false.
            bool isValid = true;
            string error = "";
            // Both sides are trimmed here, so "abc " matches "abc", but the value saved is the
            // untrimmed new-password text.
            if (this.txtNewPass.Text.Trim() != this.txtConPass.Text.Trim())
            {
                error = (string)GetGlobalResourceObject("Res", "Old_New_Password_Missmatch");
                isValid = false;
            }
            else if (this.Password != this.txtOldpass.Text.Trim())
            {
                error = (string)GetGlobalResourceObject("Res", "Old_Password_Mismatch");
                isValid = false;
            }
            else if (this.Password == this.txtNewPass.Text)
            {
                error = (string)GetGlobalResourceObject("Res", "Old_New_Password_Same");
                isValid = false;
            }
            if (!isValid)
                ShowErrorMessage(error, errMsg, Common.ERROR_MESSAGE_TYPE.Error);
            return isValid;
        }
    }
}
