/*
 * Checks the login form's credentials through the user manager. For an active user it stores the
 * user and their role rights in session, issues the forms sign-in and sets a landing page by role;
 * otherwise it shows an error image and message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Helper;


namespace BriroTec
{
    public partial class Login : System.Web.UI.Page
    {
        BusinessLayer.UserManager UM = new BusinessLayer.UserManager();

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "DALVITIA- LOGIN";
        }

        protected void loginControl_Authenticate(object sender, AuthenticateEventArgs e)
        {
            // Starts false, so every path that does not reach the success branch is reported as a
            // failed login.
            e.Authenticated = false;
            
            Image imgErr = (Image)loginControl.FindControl("imgErr");
            imgErr.Visible = false;
            DTO.UserDTO dtoRow = UM.GetUser(null, loginControl.UserName, loginControl.Password);
            if (dtoRow != null && dtoRow.Status)
            {
                Session["UserInfo"] = dtoRow;
                IList<DTO.RoleRightsDTO> rights = UM.GetRoleRights(dtoRow.Role_Id);
                Session["RoleRights"] = rights;
                System.Web.Security.FormsAuthentication.RedirectFromLoginPage(loginControl.UserName, false);
                // Role 5 goes to the executive landing page; every other role goes to the admin
                // one.
                if (dtoRow.Role_Id == 5)
                {
                    loginControl.DestinationPageUrl = "~/Executive/LandingPageExecutive.aspx";
                }
                else
                {
                    loginControl.DestinationPageUrl = "~/Admin/LandingPageAdmin.aspx";
                }
                e.Authenticated = true;
            }
            if (!e.Authenticated)
            {
                imgErr.Visible = true;
                loginControl.FailureText = "User Name & Password is incorrect";
            }
            // Runs after the generic failure text, so a known but inactive user sees Inactive
            // Login instead of the wrong-password message.
            if (dtoRow != null && !dtoRow.Status)
            {
                imgErr.Visible = true;
                loginControl.FailureText = "Inactive Login";
            }
        }
    }
}
