namespace Resources
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "11.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Res
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Res()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("Resources.Res", System.Reflection.Assembly.Load("App_GlobalResources"));
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Absent { get { return ResourceManager.GetString("Absent", resourceCulture); } }
        internal static string Active { get { return ResourceManager.GetString("Active", resourceCulture); } }
        internal static string Actual { get { return ResourceManager.GetString("Actual", resourceCulture); } }
        internal static string Add_Customer { get { return ResourceManager.GetString("Add_Customer", resourceCulture); } }
        internal static string Add_User { get { return ResourceManager.GetString("Add_User", resourceCulture); } }
        internal static string Add_Visits { get { return ResourceManager.GetString("Add_Visits", resourceCulture); } }
        internal static string Attendance_Status { get { return ResourceManager.GetString("Attendance_Status", resourceCulture); } }
        internal static string Business_Type { get { return ResourceManager.GetString("Business_Type", resourceCulture); } }
        internal static string Cancel { get { return ResourceManager.GetString("Cancel", resourceCulture); } }
        internal static string Change_Attendance { get { return ResourceManager.GetString("Change_Attendance", resourceCulture); } }
        internal static string Change_password { get { return ResourceManager.GetString("Change_password", resourceCulture); } }
        internal static string Collection { get { return ResourceManager.GetString("Collection", resourceCulture); } }
        internal static string Confirm_Password { get { return ResourceManager.GetString("Confirm_Password", resourceCulture); } }
        internal static string Confirm_password_is_required { get { return ResourceManager.GetString("Confirm_password_is_required", resourceCulture); } }
        internal static string Contacts { get { return ResourceManager.GetString("Contacts", resourceCulture); } }
        internal static string Contact_Person { get { return ResourceManager.GetString("Contact_Person", resourceCulture); } }
        internal static string Contact_Person_Arabic { get { return ResourceManager.GetString("Contact_Person_Arabic", resourceCulture); } }
        internal static string Contact_Person_English { get { return ResourceManager.GetString("Contact_Person_English", resourceCulture); } }
        internal static string Customers { get { return ResourceManager.GetString("Customers", resourceCulture); } }
        internal static string Customer_Code { get { return ResourceManager.GetString("Customer_Code", resourceCulture); } }
        internal static string Customer_Group { get { return ResourceManager.GetString("Customer_Group", resourceCulture); } }
        internal static string Customer_Name { get { return ResourceManager.GetString("Customer_Name", resourceCulture); } }
        internal static string Customer_Name_Arabic { get { return ResourceManager.GetString("Customer_Name_Arabic", resourceCulture); } }
        internal static string Customer_Name_duplicate { get { return ResourceManager.GetString("Customer_Name_duplicate", resourceCulture); } }
        internal static string Customer_Name_English { get { return ResourceManager.GetString("Customer_Name_English", resourceCulture); } }
        internal static string Customer_Type { get { return ResourceManager.GetString("Customer_Type", resourceCulture); } }
        internal static string Daily_Sales_Report_Entry { get { return ResourceManager.GetString("Daily_Sales_Report_Entry", resourceCulture); } }
        internal static string Date { get { return ResourceManager.GetString("Date", resourceCulture); } }
        internal static string Dept { get { return ResourceManager.GetString("Dept", resourceCulture); } }
        internal static string Dept_Arabic { get { return ResourceManager.GetString("Dept_Arabic", resourceCulture); } }
        internal static string Dept_English { get { return ResourceManager.GetString("Dept_English", resourceCulture); } }
        internal static string Discount { get { return ResourceManager.GetString("Discount", resourceCulture); } }
        internal static string DSR_Submited { get { return ResourceManager.GetString("DSR_Submited", resourceCulture); } }
        internal static string Edit_Contact { get { return ResourceManager.GetString("Edit_Contact", resourceCulture); } }
        internal static string Edit_Customer { get { return ResourceManager.GetString("Edit_Customer", resourceCulture); } }
        internal static string Edit_DSR { get { return ResourceManager.GetString("Edit_DSR", resourceCulture); } }
        internal static string Edit_User { get { return ResourceManager.GetString("Edit_User", resourceCulture); } }
        internal static string Edit_Visit { get { return ResourceManager.GetString("Edit_Visit", resourceCulture); } }
        internal static string Enter_Email { get { return ResourceManager.GetString("Enter_Email", resourceCulture); } }
        internal static string Enter_In_Out { get { return ResourceManager.GetString("Enter_In_Out", resourceCulture); } }
        internal static string Evening { get { return ResourceManager.GetString("Evening", resourceCulture); } }
        internal static string Evening_In_Morning_Out { get { return ResourceManager.GetString("Evening_In_Morning_Out", resourceCulture); } }
        internal static string Executive { get { return ResourceManager.GetString("Executive", resourceCulture); } }
        internal static string Executive_Home { get { return ResourceManager.GetString("Executive_Home", resourceCulture); } }
        internal static string Fill_all_mandatory_fields { get { return ResourceManager.GetString("Fill_all_mandatory_fields", resourceCulture); } }
        internal static string Fill_DSR { get { return ResourceManager.GetString("Fill_DSR", resourceCulture); } }
        internal static string Forgot_Password { get { return ResourceManager.GetString("Forgot_Password", resourceCulture); } }
        internal static string Go { get { return ResourceManager.GetString("Go", resourceCulture); } }
        internal static string Help { get { return ResourceManager.GetString("Help", resourceCulture); } }
        internal static string HOME { get { return ResourceManager.GetString("HOME", resourceCulture); } }
        internal static string InActive { get { return ResourceManager.GetString("InActive", resourceCulture); } }
        internal static string Key_Account { get { return ResourceManager.GetString("Key_Account", resourceCulture); } }
        internal static string Last30Days { get { return ResourceManager.GetString("Last30Days", resourceCulture); } }
        internal static string Last60Days { get { return ResourceManager.GetString("Last60Days", resourceCulture); } }
        internal static string Last90Days { get { return ResourceManager.GetString("Last90Days", resourceCulture); } }
        internal static string Location { get { return ResourceManager.GetString("Location", resourceCulture); } }
        internal static string Logout { get { return ResourceManager.GetString("Logout", resourceCulture); } }
        internal static string LPO { get { return ResourceManager.GetString("LPO", resourceCulture); } }
        internal static string LPO_Received { get { return ResourceManager.GetString("LPO_Received", resourceCulture); } }
        internal static string Mobile_No { get { return ResourceManager.GetString("Mobile_No", resourceCulture); } }
        internal static string Month_Year { get { return ResourceManager.GetString("Month_Year", resourceCulture); } }
        internal static string Morning { get { return ResourceManager.GetString("Morning", resourceCulture); } }
        internal static string New_Password { get { return ResourceManager.GetString("New_Password", resourceCulture); } }
        internal static string New_password_is_required { get { return ResourceManager.GetString("New_password_is_required", resourceCulture); } }
        internal static string No { get { return ResourceManager.GetString("No", resourceCulture); } }
        internal static string Objective_of_Visit { get { return ResourceManager.GetString("Objective_of_Visit", resourceCulture); } }
        internal static string Office_Exening_IN { get { return ResourceManager.GetString("Office_Exening_IN", resourceCulture); } }
        internal static string Office_Morning_IN { get { return ResourceManager.GetString("Office_Morning_IN", resourceCulture); } }
        internal static string Old_New_Password_Missmatch { get { return ResourceManager.GetString("Old_New_Password_Missmatch", resourceCulture); } }
        internal static string Old_New_Password_Same { get { return ResourceManager.GetString("Old_New_Password_Same", resourceCulture); } }
        internal static string Old_Password { get { return ResourceManager.GetString("Old_Password", resourceCulture); } }
        internal static string Old_password_is_required { get { return ResourceManager.GetString("Old_password_is_required", resourceCulture); } }
        internal static string Old_Password_Mismatch { get { return ResourceManager.GetString("Old_Password_Mismatch", resourceCulture); } }
        internal static string OnLeave { get { return ResourceManager.GetString("OnLeave", resourceCulture); } }
        internal static string Out { get { return ResourceManager.GetString("Out", resourceCulture); } }
        internal static string OutTime_Intime { get { return ResourceManager.GetString("OutTime_Intime", resourceCulture); } }
        internal static string Password_Changed { get { return ResourceManager.GetString("Password_Changed", resourceCulture); } }
        internal static string Password_Not_Changed { get { return ResourceManager.GetString("Password_Not_Changed", resourceCulture); } }
        internal static string Present { get { return ResourceManager.GetString("Present", resourceCulture); } }
        internal static string Remarks { get { return ResourceManager.GetString("Remarks", resourceCulture); } }
        internal static string Reportees { get { return ResourceManager.GetString("Reportees", resourceCulture); } }
        internal static string Reports { get { return ResourceManager.GetString("Reports", resourceCulture); } }
        internal static string Report_A__Summary_By_Team { get { return ResourceManager.GetString("Report A: Summary By Team", resourceCulture); } }
        internal static string Report_B__Summary_by_SalesPerson { get { return ResourceManager.GetString("Report B: Summary by SalesPerson", resourceCulture); } }
        internal static string Report_C__Summary_by_Day { get { return ResourceManager.GetString("Report C: Summary by Day", resourceCulture); } }
        internal static string Sales_Channel { get { return ResourceManager.GetString("Sales_Channel", resourceCulture); } }
        internal static string Sales_Returns { get { return ResourceManager.GetString("Sales_Returns", resourceCulture); } }
        internal static string Save { get { return ResourceManager.GetString("Save", resourceCulture); } }
        internal static string Secondary_Sales { get { return ResourceManager.GetString("Secondary_Sales", resourceCulture); } }
        internal static string Select { get { return ResourceManager.GetString("Select", resourceCulture); } }
        internal static string Send { get { return ResourceManager.GetString("Send", resourceCulture); } }
        internal static string Setup { get { return ResourceManager.GetString("Setup", resourceCulture); } }
        internal static string Shift_Name { get { return ResourceManager.GetString("Shift_Name", resourceCulture); } }
        internal static string Sr_No { get { return ResourceManager.GetString("Sr_No", resourceCulture); } }
        internal static string Status { get { return ResourceManager.GetString("Status", resourceCulture); } }
        internal static string Submitting { get { return ResourceManager.GetString("Submitting", resourceCulture); } }
        internal static string Target { get { return ResourceManager.GetString("Target", resourceCulture); } }
        internal static string Targets { get { return ResourceManager.GetString("Targets", resourceCulture); } }
        internal static string Time_In { get { return ResourceManager.GetString("Time_In", resourceCulture); } }
        internal static string Time_Out { get { return ResourceManager.GetString("Time_Out", resourceCulture); } }
        internal static string Time_Spent { get { return ResourceManager.GetString("Time_Spent", resourceCulture); } }
        internal static string Time_with_Merchandiser { get { return ResourceManager.GetString("Time_with_Merchandiser", resourceCulture); } }
        internal static string To_FromDate { get { return ResourceManager.GetString("To_FromDate", resourceCulture); } }
        internal static string Update { get { return ResourceManager.GetString("Update", resourceCulture); } }
        internal static string Updated_Successfully { get { return ResourceManager.GetString("Updated_Successfully", resourceCulture); } }
        internal static string Users { get { return ResourceManager.GetString("Users", resourceCulture); } }
        internal static string Welcome { get { return ResourceManager.GetString("Welcome", resourceCulture); } }
        internal static string Yes { get { return ResourceManager.GetString("Yes", resourceCulture); } }
        internal static string Your_passwords_do_not_match_up { get { return ResourceManager.GetString("Your_passwords_do_not_match_up", resourceCulture); } }
    }
}
