/*
 * Edits one existing contact in a popup page. On first load it reads the contact named by the
 * ContId query value into the form. On save it builds a contact object from the form, hands it to
 * ContactManager.InsertUpdateContact and queues the parent refresh script. The customer id is
 * carried from the first request to the save request in hdnCustomerId, so saving relies on
 * LoadContactData having run on first load.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Helper;
using DTO;
using BusinessLayer;

namespace BriroTec.Controls
{
    public partial class EditContact : PageBase
    {
        private ContactManager ContM = new ContactManager(); 

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing session only queues the parent refresh script; the rest of Page_Load still
            // runs.
            if (Session["UserInfo"] == null)
            {
                RadAjaxManager2.ResponseScripts.Add(String.Format("RefreshParentPage();", DateTime.Now.ToLongTimeString()));
            }
            if (!IsPostBack)
            {
                this.Page.Title = "DALVITIA - ADD/EDIT CONTACT";
                LoadContactData();
            }
        }

        private void LoadContactData()
        {
                // ContId must be present in the query string; without it the ToString call on null
                // throws before any field is filled.
                ContactWithCustNameDTO Contacts = ContM.GetContact(Convert.ToInt32(Request.QueryString["ContId"].ToString()), null);
                hdnCustomerId.Value = Contacts.Customer_Id.ToString();
                txtCustomerNameEn.Text = Contacts.Customer_Name;
                txtCustomerNameAr.Text = Contacts.Customer_Name_BL;
                txtContactPersonEn.Text = Contacts.Contact_Name;
                txtContactPersonAr.Text = Contacts.Contact_Name_BL;
                txtDepartmentEn.Text = Contacts.Department;
                txtDepartmentAr.Text = Contacts.Department_BL;
                txtMobile.Text = Contacts.Mobile;
                // Status true maps to radio value "1" and false to "2"; btnSave_Click reverses the
                // mapping when it reads the radio back.
                rbtStatus.SelectedValue = Contacts.Status ? "1" : "2";
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (!Validate(ref ErrorMessage))
            {
                ShowErrorMessage(ErrorMessage, errMsg, Common.ERROR_MESSAGE_TYPE.ERROR);
                return;
            }
            ContactWithCustNameDTO ContactDTO = new ContactWithCustNameDTO();
            ContactDTO.Contact_Id = Convert.ToInt32(Request.QueryString["ContId"].ToString());
            ContactDTO.Customer_Id = Convert.ToInt32(hdnCustomerId.Value);
            // Each name and department falls back to the other language box, so one filled box
            // fills both columns: En "" with Ar "X" stores "X" in both. Validate requires a
            // contact name in at least one box, but both department boxes may stay empty.
            ContactDTO.Contact_Name = !string.IsNullOrEmpty(txtContactPersonEn.Text) ? txtContactPersonEn.Text : txtContactPersonAr.Text; 
            ContactDTO.Contact_Name_BL = string.IsNullOrEmpty(txtContactPersonAr.Text) ? txtContactPersonEn.Text : txtContactPersonAr.Text;
            ContactDTO.Department = !string.IsNullOrEmpty(txtDepartmentEn.Text) ? txtDepartmentEn.Text : txtDepartmentAr.Text;
            ContactDTO.Department_BL = string.IsNullOrEmpty(txtDepartmentAr.Text) ? txtDepartmentEn.Text : txtDepartmentAr.Text;
            ContactDTO.Mobile = txtMobile.Text;
            ContactDTO.Status = rbtStatus.SelectedValue == "1" ? true : false;

            ContM.InsertUpdateContact(ContactDTO);
            RadAjaxManager2.ResponseScripts.Add(String.Format("RefreshParentPage();", DateTime.Now.ToLongTimeString()));
        }

        private bool Validate(ref string Error)
        {
            bool IsValid = false; 
            // Fails only when both contact-name boxes fail TextBoxValidate; one filled name box is
            // enough.
            if (!Validation.TextBoxValidate(txtContactPersonEn) && !Validation.TextBoxValidate(txtContactPersonAr))
            {
                Error = (string)GetGlobalResourceObject("Res", "Fill_all_mandatory_fields");
            }
            else 
            {
                IsValid = true;
            }
            return IsValid;
        }
    }
}
