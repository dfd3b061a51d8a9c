/*
 * Backs a page for adding or editing one user; a UserId in the query string means edit, and its
 * absence means add, in every method below. On the first request it fills the location, role and
 * language lists and, when editing, loads the stored user and ticks that user's linked executives.
 * Changing the role or location rebuilds the reportee checkbox list. Saving validates the input
 * and builds a UserDTO from the controls. It then saves through UserManager, mails new active
 * users their login details and tells the client to refresh the parent page.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Telerik.Web.UI;
using DTO;
using Helper;
using BusinessLayer;
using System.Collections.Generic;
using System.Net.Mail;
using System.Linq;

namespace BriroTec.Controls
{
    public partial class AddEditUser : PageBase
    {
        #region Attributes
        /// <summary>
        /// CM supplies the lookup lists and linked executives; UM reads, checks and saves users.
        /// Both are created for every request, because a page instance lives for one request.
        /// </summary>
        CommonManager  CM = new CommonManager();
        UserManager UM = new UserManager();
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session, the response only gains a script asking the client to refresh the
            // parent page. The rest of Page_Load still runs.
            if (Session["UserInfo"] == null)
            {
                RadAjaxManager2.ResponseScripts.Add(String.Format("RefreshParentPage();",
                                    DateTime.Now.ToLongTimeString()));
            }
            // The lists are filled only on the first request, so a postback does not reload them
            // over the user's choices.
            if (!IsPostBack)
            {
                Page.Title = "DALVITIA - ADD/EDIT USERS";
                FillLocationComboBox();
                FillRoleComboBox();
                FillLanguageCombobox();
                // FillData runs after the three lists are filled so that its SelectedValue
                // assignments can match existing items.
                if (!string.IsNullOrEmpty(Request.QueryString["UserId"]))
                {
                    FillData();
                }
            }
        }       

        private void FillLocationComboBox()
        {
            IList<LocationDTO> Locations = CM.GetLocation(null, null, null);
            // The prompt item carries the value "0", and that value reaches BindCheckBox and the
            // save as an id when no real location is picked.
            Validation.FillTelerikDropdown(cmbLocation, Locations, "Location_Name", "Location_Id", "Select Location", "0");
        }
        private void FillRoleComboBox()
        {
            IList < RoleDTO > Roles = CM.GetRole(null, null);
            Validation.FillTelerikDropdown(cmbRole, Roles, "Role_Name", "Role_Id", "Select Role", "0");
        }

        private void FillLanguageCombobox()
        {
            IList<ParameterDTO> paraDet = CM.GetLanguages();
            Validation.FillTelerikDropdown(cmbLanguage,paraDet,"Description","ParameterDetId","Select", "0");
        }


        /// <summary>
        /// Convert.ToInt32 throws if the UserId query value is not numeric.
        /// </summary>
        private void FillData()
        {
            UserDTO u = UM.GetUser(Convert.ToInt32(Request.QueryString["UserId"]), null, null);
            txtName.Text = u.Name;
            txtEmail.Text = u.Email;
            cmbRole.SelectedValue = u.Role_Id.ToString();
            cmbLocation.SelectedValue = u.Location_Id.ToString();
            // The status radio list uses "1" for active and "2" for inactive; btnSave_Click maps
            // "1" back to true and any other value to false.
            rbtStatus.SelectedValue = u.Status ? "1" : "2";
            txtEmployeeCode.Text = u.Employee_Code;
            cmbLanguage.SelectedValue = u.Language_Id.ToString();
            // The list is bound after the user's role and location are set, so the checkboxes
            // offered are the reportees for that role and location.
            BindCheckBox();

            IList<ManagerExecutivesDTO> linkedExecIds = CM.GetLinkedExecutives(Convert.ToInt32(Request.QueryString["UserId"]), false);
            foreach (ListItem li in ChkManagers.Items)
            {                
                // An item is ticked when its value is among the linked executives' Site_User_Id
                // values. For example, linked ids {12, 15} and list items 12 and 14 tick only 12.
                // Id 15 has no checkbox, so it is not among the LinkedExecutiveIds collected on
                // save.
                if (linkedExecIds.Select(c => c.Site_User_Id).Contains(Convert.ToInt32(li.Value)))
                {
                    li.Selected = true;
                }
            }
        }

        protected void cmbRole_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            BindCheckBox();
        }

        protected void cmbLocation_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            BindCheckBox();
        }

        /// <summary>
        /// Called on first load when editing and on each role or location change. Its result
        /// decides whether Validate demands a reportee selection.
        /// </summary>
        private void BindCheckBox()
        {
            // The reportee list is built only when Validation.ComboBoxValidate accepts the role
            // and the role value is not "5". Otherwise the else branch empties it.
            if (Validation.ComboBoxValidate(cmbRole) && cmbRole.SelectedValue != "5")
            {
                // If no location is picked, the placeholder "0" is passed as the location id.
                IList<ReporteesForUserCreationDTO> Reportees = UM.GetReporteesForUserCreation(Convert.ToInt32(cmbRole.SelectedValue), Convert.ToInt32(cmbLocation.SelectedValue));
                ChkManagers.DataTextField = "Name";
                ChkManagers.DataValueField = "Site_User_Id";
                // The signed-in user (UserID from PageBase) is left out of the list, not the user
                // being edited.
                ChkManagers.DataSource = Reportees.Where(c => c.Site_User_Id != this.UserID);
                ChkManagers.DataBind();
            }
            else
            {
                ChkManagers.DataSource = null;
                ChkManagers.DataBind();
                // Clearing Items leaves a count of 0, which makes Validate skip its reportee
                // check.
                ChkManagers.Items.Clear();
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string Error = "";
            // On failure the message goes to errMsg and nothing is saved.
            if (!Validate(ref Error))
            {
                ShowErrorMessage(Error, errMsg, Common.ERROR_MESSAGE_TYPE.Error);
                
            }
            else
            {
                #region -- Insert Execute Block --  

                UserDTO u = new UserDTO();
                if (!string.IsNullOrEmpty(Request.QueryString["UserId"]))
                {
                    u.Site_User_Id = Convert.ToInt32(Request.QueryString["UserId"]);
                    // When editing, the stored password is read back so that the save keeps it
                    // unchanged.
                    u.Password = UM.GetUser(u.Site_User_Id, "", "").Password;
                }
                else
                {
                    // A new user gets an 8-character generated password. The mail below carries
                    // that same value.
                    u.Password = Common.GenerateRandomPassword(8);
                }
                u.Employee_Code = txtEmployeeCode.Text;
                u.Name = txtName.Text;
                u.Email = txtEmail.Text;
                u.Role_Id = Convert.ToInt32(cmbRole.SelectedValue);
                u.Location_Id = Convert.ToInt32(cmbLocation.SelectedValue);
                u.Language_Id = Convert.ToInt32(cmbLanguage.SelectedValue);
                u.Status = rbtStatus.SelectedValue=="1" ? true : false;
                IList<int> linkedExecIds = new List<int>();
                foreach (ListItem li in ChkManagers.Items)
                {
                    if (li.Selected)
                    {
                        linkedExecIds.Add(Convert.ToInt32(li.Value));
                    }
                }
                // Only ticked checkboxes are sent, so an unticked or missing reportee is not in
                // the saved list.
                u.LinkedExecutiveIds = linkedExecIds;
                UM.InsertUpdateUser(u);

                // Mail goes only to a new user saved as active. Edits and inactive new users get
                // none.
                if (u.Status == true && string.IsNullOrEmpty(Request.QueryString["UserId"]))
                {
                    string emailContent = "Dear " + u.Name + ",<br/><br/>Your account has been created successfully to access the online Dalvitia Sales Reporting website.<br/>Welcome !!!<br/><br/> Your login details are : <b><br/>Site URL: http://www.nikaigroup.example/login.aspx <br/>User name is: " + u.Email + "<br/>Password is: " + u.Password + "</b><br/><br/> <b>To Note :</b> The Password provided is temporary. Please change on first Login.<br/><br/>Best Regards,<br/>Dalvitia Admin";

                    Common.SendEmail(u.Email, "Dalvitia - NEW User Created", emailContent);
                }

                // The String.Format call has no placeholder, so the script text is exactly
                // "RefreshParentPage();".
                RadAjaxManager2.ResponseScripts.Add(String.Format("RefreshParentPage();",
                                    DateTime.Now.ToLongTimeString()));
                #endregion --Insert Execute Block-- 
            }

        }

        #region --Methods--
        /// <summary>
        /// Function to validate user input
        /// </summary>
        /// <param name="Error">Error message</param>
        private bool Validate(ref string Error)
        {
            // The if/else chain records only its first failure. The email format check below runs
            // regardless and can replace that message. For example, an empty name with email "abc"
            // ends with "Email is not valid.". An empty email also ends there, because MailAddress
            // throws ArgumentException for an empty string.
            bool IsValid = true;
            bool IsEmployeeSelected = false;
            foreach (ListItem li in ChkManagers.Items)
            {
                if (li.Selected)
                {
                    IsEmployeeSelected = true;
                    break;
                }
            }
            if (!Validation.TextBoxValidate(txtName) || !Validation.TextBoxValidate(txtEmail) || !Validation.ComboBoxValidate(cmbRole) || !Validation.ComboBoxValidate(cmbLocation) || !Validation.ComboBoxValidate(cmbLanguage))
            {
                Error = "Fill all mandatory fields.";
                IsValid = false;
            }
            else if (ChkManagers.Items.Count > 0 && !IsEmployeeSelected)
            {
                Error = "Select Repotees for Manager";
                IsValid = false;
            }
            else if(UM.IsEmailDuplicate(txtEmail.Text) && (string.IsNullOrEmpty(Request.QueryString["UserId"]) || UM.IsValidEmail(txtEmail.Text).Site_User_Id != Convert.ToInt32(Request.QueryString["UserId"])))
            {
                Error = "Email is already used.";
                IsValid = false;
            }

            try
            {
                // The MailAddress is built only to parse the text. A malformed address raises
                // FormatException.
                MailAddress m = new MailAddress(txtEmail.Text);
                
            }
            catch (FormatException)
            {
                Error = "Email is not valid.";
                IsValid = false;
            }
            catch (ArgumentException)
            {
                Error = "Email is not valid.";
                IsValid = false;
            }
            return IsValid;
        }
        #endregion --Methods--
    }
}
