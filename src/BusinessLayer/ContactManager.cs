/*
 * Reads and writes customer contacts. Every read joins the contact to its customer, so the
 * customer's names come back in the same row. InsertUpdateContact writes a new id back to the
 * passed object, which is how VisitManager learns the id of a contact it creates.
 */
using System.Collections.Generic;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class ContactManager
    {
        /// <summary>
        /// The inner join leaves out contacts whose customer row is missing, and the trailing space
        /// keeps the appended WHERE separate.
        /// </summary>
        private const string ContactSelect = @"SELECT ct.*, c.customer_name, c.customer_name_bl
FROM contacts ct JOIN customers c ON c.customer_id = ct.customer_id ";

        /// <summary>
        /// The contact by id (and customer when given), or the customer's first contact when only
        /// the customer is given; null when none.
        /// </summary>
        public ContactWithCustNameDTO GetContact(int? contactId, int? customerId)
        {
            // Without either id there is no row to pick, so no query runs.
            if ((contactId ?? 0) == 0 && (customerId ?? 0) == 0)
            {
                return null;
            }
            // With only a customer, the lowest contact_id is taken; with both ids, the contact
            // must also belong to that customer.
            return Db.QueryFirst<ContactWithCustNameDTO>(ContactSelect + @"WHERE (@contactId = 0 OR ct.contact_id = @contactId)
    AND (@customerId = 0 OR ct.customer_id = @customerId) ORDER BY ct.contact_id LIMIT 1",
                new { contactId = contactId ?? 0, customerId = customerId ?? 0 });
        }

        public IList<ContactWithCustNameDTO> GetCustomerContacts(int? customerId)
        {
            // A null customerId is sent as 0, and here it is compared with customer_id rather than
            // dropping the filter.
            return Db.Query<ContactWithCustNameDTO>(ContactSelect + "WHERE ct.customer_id = @customerId ORDER BY ct.contact_name",
                new { customerId = customerId ?? 0 });
        }

        /// <summary>
        /// Inserts the contact when Contact_Id is 0 (and sets it), else updates it.
        /// </summary>
        public void InsertUpdateContact(ContactWithCustNameDTO contact)
        {
            // One argument object serves both statements; the INSERT does not use id.
            var args = new
            {
                id = contact.Contact_Id, customerId = contact.Customer_Id, name = contact.Contact_Name,
                nameBL = contact.Contact_Name_BL, dept = contact.Department, deptBL = contact.Department_BL,
                mobile = contact.Mobile, status = contact.Status
            };
            if (contact.Contact_Id == 0)
            {
                // The RETURNING value is stored on the passed DTO, so callers can use the new
                // contact straight away.
                contact.Contact_Id = (int)Db.Scalar(@"INSERT INTO contacts (customer_id, contact_name, contact_name_bl, department,
    department_bl, mobile, status) VALUES (@customerId, @name, @nameBL, @dept, @deptBL, @mobile, @status) RETURNING contact_id", args);
            }
            else
            {
                Db.Execute(@"UPDATE contacts SET customer_id = @customerId, contact_name = @name, contact_name_bl = @nameBL,
    department = @dept, department_bl = @deptBL, mobile = @mobile, status = @status WHERE contact_id = @id", args);
            }
        }
    }
}
