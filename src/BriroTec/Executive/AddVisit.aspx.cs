/*
 * Builds the add/edit form for one executive's visit record and saves it through VisitManager.
 * Page_Load rejects a UID query value that is neither the current user nor one of their linked
 * executives, then on first load fills the objective list and, when a DSRId is given, loads that
 * record into the form. Choosing a customer reloads the contact list, and binding that list copies
 * each contact's department and mobile onto its item. On save, Validate runs first, then a
 * VisitDTO is built in both languages and inserted or updated depending on whether DSRId is
 * present.
 */
using System;
using System.Linq;
using DTO;
using Helper;
using BusinessLayer;
using Telerik.Web.UI;
using System.Collections.Generic;

namespace BriroTec.Executive
{
    public partial class AddVisit : PageBase
    {
        VisitManager VM = new VisitManager();
        CommonManager CM = new CommonManager();
        DSRManager DSRM = new DSRManager();
        CustomerManager CustM = new CustomerManager();
        ContactManager ContM = new ContactManager();
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no UserInfo in session, the parent-page refresh script is queued, but the rest
            // of Page_Load still runs.
            if (Session["UserInfo"] == null)
            {
                RadAjaxManager2.ResponseScripts.Add(string.Format("RefreshParentPage();", DateTime.Now.ToLongTimeString()));
            }
            var UId = Convert.ToInt32(Request.QueryString["UID"]);
            // Access is allowed when UID is the signed-in user, or when UID is among the
            // executives linked to that user.
            if (UId != UserID && !CM.GetLinkedExecutives(UserID, false).Any(c => c.Site_User_Id == UId))
                Response.Redirect("~/Unauthorised.aspx");

            if (!IsPostBack)
            {
                this.Page.Title = "DALVITIA - ADD/EDIT VISIT";
                FillObjectiveComboBox();
                Session["ContactCustomerLocation"] = null;
                // The visit date comes from the Dt query value, so a missing or badly formed Dt
                // fails here.
                dpDate.SelectedDate = Convert.ToDateTime(Request.QueryString["Dt"]);
                
                if (!String.IsNullOrEmpty(Request.QueryString["DSRId"]))
                {
                    dpDate.Enabled=true;
                    // LoadData needs the objective list filled first, or setting
                    // cmbObjective.SelectedValue would have no matching item.
                    LoadData();
                }
            }
        }

        private void FillObjectiveComboBox()
        {
            IList<ParameterDTO> Objective = CM.GetVisitObjective();
            Validation.FillTelerikDropdown(cmbObjective, Objective, LanguageId == (int)Common.LANGUAGE.BL ? "DescriptionBL" : "Description", "ParameterDetId", "Select", "0");
        }

        private void LoadData()
        {
            DSRDTO Visit = DSRM.GetDSR(Convert.ToInt32(Request.QueryString["DSRId"]));
            
            // The full customer list is bound with no filter, so the stored customer can be
            // selected whatever it is.
            FillCustomerComboBox("");
            // The customer is taken from the visit's contact, so this assumes the stored visit has
            // a valid Contact_Id.
            ContactWithCustNameDTO Contact = ContM.GetContact(Visit.Contact_Id, null);
            cmbCustomers.SelectedValue = Contact.Customer_Id.ToString();
            cmbCustomers.Text = Contact.Customer_Name;
            // Passing the customer ID directly loads that customer's contacts; this also resets
            // department and mobile from the first contact, and the next lines then overwrite them
            // with the chosen contact's values.
            FillContactComboBox(Contact.Customer_Id);
            cmbContact.SelectedValue = Contact.Contact_Id.ToString();
            txtDepartment.Text = LanguageId==(int)Common.LANGUAGE.BL? Contact.Department_BL: Contact.Department;
            txtMobile.Text = Contact.Mobile;
            cmbObjective.SelectedValue = Visit.Objective;            
            // The time pickers hold full DateTime values, so each stored TimeSpan is added to
            // today's date; for example 09:30 becomes today at 09:30, and on save only TimeOfDay
            // is read back.
            tpTimeIn.SelectedDate = DateTime.Now.Date.Add(Visit.Time_In.Value);            
            tpTimeOut.SelectedDate = DateTime.Now.Date.Add(Visit.Time_Out.Value);            
            txtTimeMerchandiser.Text = Visit.Time_w_Merchandiser.ToString();
            txtCollection.Text = Visit.Collection.ToString();
            txtSecondarySales.Text = Visit.Secondary_Sales.ToString();
            txtLPO.Text = Visit.Sales_LPO_Received.ToString();
            txtDiscount.Text = Visit.Discount.ToString();
            txtSalesReturn.Text = Visit.Sales_Return.ToString();
            txtRemarks.Text = Visit.Remarks;
        }

        protected void cmbCustomers_ItemsRequested(object sender, Telerik.Web.UI.RadComboBoxItemsRequestedEventArgs e)
        {
            FillCustomerComboBox(e.Text);
        }

        /// <summary>
        /// Each call reloads every customer for CountryId and filters in memory; the code is always
        /// put in front of both names.
        /// </summary>
        private void FillCustomerComboBox(string SearchText)
        {
            IList<CustomerDTO> lstCust = CustM.GetAllCustomer(CountryId);

            // In BL mode the names swap, so Customer_Name always holds the display-language text;
            // for code C01, English Acme and a BL name N, Customer_Name becomes "C01 - N" and
            // Customer_Name_BL becomes "C01 - Acme".
            if (LanguageId == (int)Common.LANGUAGE.BL)
            {
                foreach (CustomerDTO cust in lstCust)
                {
                    string eng_name = cust.Customer_Code + " - " + cust.Customer_Name;
                    cust.Customer_Name = cust.Customer_Code + " - " + cust.Customer_Name_BL;
                    cust.Customer_Name_BL = eng_name;
                }
            }
            else
            {
                //Adding customer code with customer name to customer name and customer name BL combobox objects
                foreach (CustomerDTO cust in lstCust)
                {
                    cust.Customer_Name = cust.Customer_Code + " - " + cust.Customer_Name;                    
                    cust.Customer_Name_BL = cust.Customer_Code + " - " + cust.Customer_Name_BL;
                }
            }
            cmbCustomers.DataSource = null;

            // The search is a case-insensitive substring match on the display name with its code
            // prefix, so typing part of a code also matches.
            if (!String.IsNullOrEmpty(SearchText))                        
                cmbCustomers.DataSource = lstCust.Where(c => (c.Customer_Name.ToLower()).Contains(SearchText.ToLower()));
            else
                cmbCustomers.DataSource = lstCust;                
            
            cmbCustomers.DataBind();
        }

        protected void cmbCustomers_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {                        
            FillContactComboBox(null);
        }

        /// <summary>
        /// When the customer combo has a selected value, its contacts are loaded first; a non-null
        /// CustomerId then replaces that list.
        /// </summary>
        private void FillContactComboBox(Int32? CustomerId)
        {
            IList<ContactWithCustNameDTO> lstCont = null;

            if (!String.IsNullOrEmpty(cmbCustomers.SelectedValue))
            {
                lstCont = ContM.GetCustomerContacts(Convert.ToInt32(cmbCustomers.SelectedValue));
            }

            if (CustomerId != null)
            {
                lstCont = ContM.GetCustomerContacts(CustomerId);
            }


            // The typed contact text is cleared so that a contact from the previous customer does
            // not stay in the box.
            cmbContact.Text = "";
            cmbContact.DataSource = lstCont;
            // Binding raises cmbContact_ItemDataBound once for each contact.
            cmbContact.DataBind();

            // With no contacts, or no customer selected, the department and mobile fields keep
            // their current text.
            if (lstCont != null && lstCont.Count > 0)
            {
                string dept = "";
                if (LanguageId != (int)Common.LANGUAGE.BL)                
                    dept = lstCont.Select(c => c.Department).FirstOrDefault();                
                else
                    dept = lstCont.Select(c => c.Department_BL).FirstOrDefault();                

                txtDepartment.Text = dept;
                txtMobile.Text = lstCont.Select(c => c.Mobile).FirstOrDefault();                
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            String Error = "";
            ContactWithCustNameDTO oContact;

            if (Validate(ref Error))
            {
                VisitDTO Visit = new VisitDTO();              
                // A selected value means an existing customer. Free text with no selection is sent
                // as a new customer name in the current language.
                if (!String.IsNullOrEmpty(cmbCustomers.SelectedValue.Trim()))                
                    Visit.Customer_Id = Convert.ToInt32(cmbCustomers.SelectedValue);                                
                else
                {
                    if (LanguageId != (int)Common.LANGUAGE.BL)                    
                        Visit.Customer_Name = cmbCustomers.Text.Trim();                    
                    else                    
                        Visit.Customer_Name_BL = cmbCustomers.Text.Trim();

                    //When new customer is inserted Customer Location of the logged In User will be inserted                   
                    Visit.Location_Id = LocationId;                    
                }

                // A value of "0" or an empty value means the contact was typed in rather than
                // chosen, so Contact_Id stays null.
                if ((!String.IsNullOrEmpty(cmbContact.SelectedValue.Trim())) && cmbContact.SelectedValue!="0")
                    Visit.Contact_Id = Convert.ToInt32(cmbContact.SelectedValue);
                
                // Fields in the current language come from the form. The other language is read
                // from the stored contact when one was chosen; for a new contact the typed text is
                // copied into both languages.
                if (LanguageId != (int)Common.LANGUAGE.BL)
                {                    
                    Visit.Contact_Name = cmbContact.Text.Trim();                    
                    Visit.Department = txtDepartment.Text;
                    
                    //If Contact_Id is not null, second-language details will be obtained from the old contact (because they are not taken for a new contact)
                    if (Visit.Contact_Id != null)
                    {
                        oContact = ContM.GetContact(Visit.Contact_Id, Visit.Customer_Id);
                        Visit.Contact_Name_BL = oContact.Contact_Name_BL;
                        Visit.Department_BL = oContact.Department_BL;
                    }
                    else
                    {
                        Visit.Contact_Name_BL = cmbContact.Text.Trim();                                                                   
                        Visit.Department_BL = txtDepartment.Text;
                    } 
                    
                }
                else
                { 
                    //if Contact is in the second language we are taking English details also from database
                    Visit.Contact_Name_BL = cmbContact.Text.Trim();                                                 
                    Visit.Department_BL = txtDepartment.Text;

                    if (Visit.Contact_Id != null)
                    {
                        oContact = ContM.GetContact(Visit.Contact_Id, Visit.Customer_Id);
                        Visit.Contact_Name = oContact.Contact_Name;
                        Visit.Department = oContact.Department;
                    }
                    else
                    {
                        Visit.Contact_Name = cmbContact.Text.Trim();                        
                        Visit.Department = txtDepartment.Text;                        
                    }
                }
                Visit.Mobile = txtMobile.Text;
                Visit.Site_User_Id = Convert.ToInt32(Request.QueryString["UID"]);
                // If no date is picked, the current date and time are used.
                Visit.Date = dpDate.SelectedDate?? DateTime.Now;
                Visit.Objective = Convert.ToInt32(cmbObjective.SelectedValue);
                // The casts assume Validate has already confirmed that both time pickers hold a
                // value.
                Visit.Time_In = ((DateTime)tpTimeIn.SelectedDate).TimeOfDay;
                Visit.Time_Out = ((DateTime)tpTimeOut.SelectedDate).TimeOfDay;
                // An empty numeric box is stored as 0; any other text goes through
                // Convert.ToInt32.
                Visit.Time_w_Merchandiser = String.IsNullOrEmpty(txtTimeMerchandiser.Text) ? 0 : Convert.ToInt32(txtTimeMerchandiser.Text);
                Visit.Collection = String.IsNullOrEmpty(txtCollection.Text) ? 0 : Convert.ToInt32(txtCollection.Text);
                Visit.Secondary_Sales = String.IsNullOrEmpty(txtSecondarySales.Text) ? 0 : Convert.ToInt32(txtSecondarySales.Text);
                Visit.Sales_LPO_Received = String.IsNullOrEmpty(txtLPO.Text) ? 0 : Convert.ToInt32(txtLPO.Text);
                Visit.Discount = String.IsNullOrEmpty(txtDiscount.Text) ? 0 : Convert.ToInt32(txtDiscount.Text);
                Visit.Sales_Return = String.IsNullOrEmpty(txtSalesReturn.Text) ? 0 : Convert.ToInt32(txtSalesReturn.Text);
                Visit.Remarks = txtRemarks.Text;
                Visit.Updated_By = UserID;
                
                try
                {
                    // With no DSRId the visit is inserted; otherwise DSR_Id is set from the query
                    // string and the record is updated.
                    if (String.IsNullOrEmpty(Request.QueryString["DSRId"]))                    
                        VM.InsertVisit(Visit);                    
                    else
                    {
                        Visit.DSR_Id = Convert.ToInt32(Request.QueryString["DSRId"]);
                        VM.UpdateVisit(Visit);
                    }
                }
                catch (Exception ex)
                {
                    ShowErrorMessage(ex.Message, errMsg, Common.ERROR_MESSAGE_TYPE.ERROR);
                    // Returning here keeps the error on screen and skips the parent refresh, so
                    // the dialog stays open.
                    return;
                }

                RadAjaxManager2.ResponseScripts.Add(string.Format("RefreshParentPage();", DateTime.Now.ToLongTimeString()));               
            }
            else
                ShowErrorMessage(Error, errMsg, Common.ERROR_MESSAGE_TYPE.ERROR);
        }

        private Boolean Validate(ref String Error)
        {
            // All three combos and both time pickers are required, and any missing one gives the
            // same generic resource message.
            if (!Validation.ComboBoxValidate(cmbCustomers) || !Validation.ComboBoxValidate(cmbContact) || !Validation.ComboBoxValidate(cmbObjective) || !Validation.TimePickerValidate(tpTimeIn) || !Validation.TimePickerValidate(tpTimeOut))
            {
                Error = (String)GetGlobalResourceObject("Res", "Fill_all_mandatory_fields");
                return false;
            }

            DateTime? Dt1 = tpTimeIn.SelectedDate;
            DateTime? Dt2 = tpTimeOut.SelectedDate;
            
            // Only a time-in later than time-out is rejected; equal times pass. For example, in
            // 10:00 and out 09:00 fails with OutTime_Intime.
            if (Dt1 != null && Dt2 != null && Dt1 > Dt2)             
            {
                Error = (String)GetGlobalResourceObject("Res", "OutTime_Intime");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The contact's ID becomes the item value, which btnSave_Click later reads as Contact_Id.
        /// </summary>
        protected void cmbContact_ItemDataBound(object sender, Telerik.Web.UI.RadComboBoxItemEventArgs e)
        {
            e.Item.Text = ((ContactWithCustNameDTO)e.Item.DataItem).Contact_Name;
            e.Item.Value = ((ContactWithCustNameDTO)e.Item.DataItem).Contact_Id.ToString();
            String dept = "";

            if (LanguageId != (int)Common.LANGUAGE.BL)
                dept=((ContactWithCustNameDTO)e.Item.DataItem).Department;
            else
                dept=((ContactWithCustNameDTO)e.Item.DataItem).Department_BL;

            // The department in the current language and the mobile number are stored as
            // attributes on each item.
            e.Item.Attributes["Department"] = dept;            
            e.Item.Attributes["MobileNo"] = ((ContactWithCustNameDTO)e.Item.DataItem).Mobile;
        }
    }
}
