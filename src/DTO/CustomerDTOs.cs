/*
 * Customer rows and their contacts as plain serializable records: CustomerDTO holds the stored
 * customer, the search-grid row extends it with the names of its location, region and country, and
 * the contact row carries its customer's names beside its own so one row holds both.
 */
using System;

namespace DTO
{
    [Serializable]
    public class CustomerDTO
    {
        public int Customer_Id { get; set; }
        public string Customer_Code { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Name_BL { get; set; }
        /// <summary>
        /// These four stay null when their column is NULL, because Db.Query skips NULL columns and
        /// leaves the default.
        /// </summary>
        public int? Business_Type { get; set; }
        public int? Customer_Type { get; set; }
        public int? Customer_Group { get; set; }
        public int? Sales_Channel { get; set; }
        public int Location_Id { get; set; }
        public bool Key_Account { get; set; }
        public bool Status { get; set; }
    }

    /// <summary>
    /// A row of the customer search grid (Admin/Customer.aspx).
    /// </summary>
    [Serializable]
    public class CustomerLocationRegionCountryDTO : CustomerDTO
    {
        public string Location_Name { get; set; }
        public string Region_Name { get; set; }
        public string Country_Name { get; set; }
        /// <summary>
        /// A column named customer_status fills this and one named status fills the inherited
        /// Status, because the two names reduce to different keys.
        /// </summary>
        public bool Customer_Status { get; set; }
    }

    [Serializable]
    public class ContactWithCustNameDTO
    {
        public int Contact_Id { get; set; }
        public int Customer_Id { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Name_BL { get; set; }
        public string Contact_Name { get; set; }
        public string Contact_Name_BL { get; set; }
        public string Department { get; set; }
        public string Department_BL { get; set; }
        public string Mobile { get; set; }
        public bool Status { get; set; }
    }
}
