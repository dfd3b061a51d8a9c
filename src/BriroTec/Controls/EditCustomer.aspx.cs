/*
 * Adds or edits a customer record. On first load the page fills five dropdowns from
 * CustomerManager and CommonManager, then copies an existing customer into the controls when the
 * CustId query value is non-empty. On save it validates the form, and in add mode it rejects a
 * name already in use. It then builds a CustomerDTO from the controls and passes it to
 * InsertUpdateCustomer. Whether CustId is empty decides both the duplicate check and whether the
 * DTO carries an id. After a successful save, or when the session has no UserInfo, it queues the
 * client script RefreshParentPage.
 */
using System;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DTO;
using BusinessLayer;
using DataAccess;
using Helper;

namespace BriroTec.Controls
{
    public partial class EditCustomer : PageBase
    {
        private CustomerManager CustM = new CustomerManager();
        private CommonManager CM = new CommonManager();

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
                this.Page.Title = "DALVITIA - ADD/EDIT CUSTOMER";
                // The dropdowns are filled before LoadCustomerData so that the SelectedValue
                // values it assigns can match items that already exist.
                FillBusinessTypeComboBox();
                FillCustomerTypeComboBox();
                FillCustomerGroupComboBox();
                FillLocationComboBox();
                FillSalesChannelComboBox();
                LoadCustomerData();
            }
        }

        private void FillBusinessTypeComboBox()
        {
            var BusinessTypes = CustM.GetBusinessType();
            // In the BL language the dropdown shows the DescriptionBL column, otherwise
            // Description. The "Select" placeholder item carries the value "0", which
            // btnSave_Click treats as no choice.
            var TextField = LanguageId != (int)Helper.Common.LANGUAGE.BL ? "Description" : "DescriptionBL";
            Validation.FillTelerikDropdown(cmbBusinessType, BusinessTypes, TextField, "ParameterDetId", "Select", "0");
        }

        private void FillCustomerTypeComboBox()
        {
            var CustomerTypes = CustM.GetCustomerType();
            var TextField = LanguageId != (int)Helper.Common.LANGUAGE.BL ? "Description" : "DescriptionBL";
            Validation.FillTelerikDropdown(cmbCustomerType, CustomerTypes, TextField, "ParameterDetId", "Select", "0");
        }

        private void FillCustomerGroupComboBox()
        {
            var CustomerGroups = CustM.GetCustomerGroup();
            var TextField = LanguageId != (int)Helper.Common.LANGUAGE.BL ? "Description" : "DescriptionBL";
            Validation.FillTelerikDropdown(cmbCustomerGroup, CustomerGroups, TextField, "ParameterDetId", "Select", "0");
        }

        private void FillLocationComboBox()
        {
            // GetLocation is called with all three arguments null.
            var LocationNames = CM.GetLocation(null,null,null);
            // Locations use their own column names, Location_Name or Location_Name_BL, with
            // Location_Id as the value.
            var TextField = LanguageId != (int)Helper.Common.LANGUAGE.BL ? "Location_Name" : "Location_Name_BL";
            Validation.FillTelerikDropdown(cmbLocation, LocationNames, TextField, "Location_Id", "Select", "0");
        }

        private void FillSalesChannelComboBox()
        {
            var SalesChannels = CM.GetSalesChannel();
            var TextField = LanguageId != (int)Helper.Common.LANGUAGE.BL ? "Description" : "DescriptionBL";
            Validation.FillTelerikDropdown(cmbSalesChannel, SalesChannels, TextField, "ParameterDetId", "Select", "0");
        }

        private void LoadCustomerData()
        {
            // An empty CustId means add mode, so nothing is loaded and the controls keep their
            // defaults.
            if (!string.IsNullOrEmpty(Request.QueryString["CustId"].ToString()))
            {
                // The lookup is by id with an empty name; btnSave_Click uses the same method the
                // other way round, by name with a null id.
                var Customers = CustM.GetCustomer(Convert.ToInt32(Request.QueryString["CustId"].ToString()), string.Empty);
                txtCustomerCode.Text = Customers.Customer_Code;
                txtCustomerNameEn.Text = Customers.Customer_Name;
                txtCustomerNameAr.Text = Customers.Customer_Name_BL;
                cmbBusinessType.SelectedValue = Customers.Business_Type.ToString();
                cmbCustomerType.SelectedValue = Customers.Customer_Type.ToString();
                cmbCustomerGroup.SelectedValue = Customers.Customer_Group.ToString();
                cmbLocation.SelectedValue = Customers.Location_Id.ToString();
                cmbSalesChannel.SelectedValue = Customers.Sales_Channel.ToString();
                // Any Key_Account value other than true selects option "2", and btnSave_Click maps
                // "1" back to true and anything else to false.
                rbtKeyAccount.SelectedValue = Customers.Key_Account == true ? "1" : "2";

            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (!Validate(ref ErrorMessage))
            {
                ShowErrorMessage(ErrorMessage, errMsg, Common.ERROR_MESSAGE_TYPE.ERROR);
                return;
            }
            CustomerDTO Customer = null;
            // The duplicate-name check runs only in add mode and matches on the English name box,
            // so an edit can keep or reuse a name.
            if (string.IsNullOrEmpty(Request.QueryString["CustId"].ToString()))
            {
                Customer = CustM.GetCustomer(null, txtCustomerNameEn.Text);
                if (Customer != null)
                {
                    ErrorMessage = (string)GetGlobalResourceObject("Res", "Customer_Name_duplicate");
                    ShowErrorMessage(ErrorMessage, errMsg, Common.ERROR_MESSAGE_TYPE.ERROR);
                    return;
                }
            }

            // A fresh DTO replaces any looked-up customer; fields left unset keep their type
            // defaults.
            Customer = new CustomerDTO();
            if (!string.IsNullOrEmpty(Request.QueryString["CustId"].ToString()))
            {
                Customer.Customer_Id = Convert.ToInt32(Request.QueryString["CustId"].ToString());
            }
            Customer.Customer_Code = txtCustomerCode.Text;
            // Each stored name falls back to the other box when its own box is empty. For example,
            // English "Acme" with an empty BL box stores "Acme" in both fields.
            Customer.Customer_Name = !string.IsNullOrEmpty(txtCustomerNameEn.Text) ? txtCustomerNameEn.Text : txtCustomerNameAr.Text;
            Customer.Customer_Name_BL = string.IsNullOrEmpty(txtCustomerNameAr.Text) ? txtCustomerNameEn.Text : txtCustomerNameAr.Text;
            // Options left at the "0" placeholder are not converted, so their DTO field stays at
            // its default.
            if (cmbBusinessType.SelectedValue != "0")
            {
                Customer.Business_Type = Convert.ToInt32(cmbBusinessType.SelectedValue);
            }
            if (cmbCustomerType.SelectedValue != "0")
            {
                Customer.Customer_Type = Convert.ToInt32(cmbCustomerType.SelectedValue);
            }
            if (cmbCustomerGroup.SelectedValue != "0")
            {
                Customer.Customer_Group = Convert.ToInt32(cmbCustomerGroup.SelectedValue);
            }
            if (cmbSalesChannel.SelectedValue != "0")
            {
                Customer.Sales_Channel = Convert.ToInt32(cmbSalesChannel.SelectedValue);
            }
            // Location has no "0" check here; Validate already requires cmbLocation to pass
            // ComboBoxValidate.
            Customer.Location_Id = Convert.ToInt32(cmbLocation.SelectedValue);
            Customer.Key_Account = rbtKeyAccount.SelectedValue == "1" ? true : false;
            // Every save through this page marks the customer as active.
            Customer.Status = true;

            try
            {
                // The current UserID is passed along with the record.
                CustM.InsertUpdateCustomer(Customer, UserID);
            }
            catch (Exception ex)
            {
                // On failure the exception text is shown and the method returns before the parent
                // refresh, so the popup stays open.
                ShowErrorMessage(ex.Message, errMsg, Common.ERROR_MESSAGE_TYPE.ERROR);
                return;
            }
            RadAjaxManager2.ResponseScripts.Add(String.Format("RefreshParentPage();", DateTime.Now.ToLongTimeString()));
        }

        private bool Validate(ref string Error)
        {
            bool IsValid = false; 
            // The form passes when at least one of the two name boxes and the location box pass
            // their checks. The error text comes from the Res global resource.
            if ((!Validation.TextBoxValidate(txtCustomerNameEn) && !Validation.TextBoxValidate(txtCustomerNameAr))  || !Validation.ComboBoxValidate(cmbLocation))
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
