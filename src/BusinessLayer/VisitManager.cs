/*
 * Saves visits after filling in what they refer to. Resolve finds or creates the customer and
 * creates the contact; Args then finds or creates the day's DSR header and builds the SQL
 * arguments. Both public methods call Resolve before Args, because Args reads the Customer_Id and
 * Contact_Id that Resolve may set. New ids are written back onto the passed VisitDTO.
 */
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class VisitManager
    {
        /// <summary>
        /// Stores the visit under the user's DSR header of that date (created when missing). A
        /// visit without Customer_Id goes to the customer of that name, created when there is none;
        /// one without Contact_Id gets a new contact of that customer.
        /// </summary>
        public void InsertVisit(VisitDTO visit)
        {
            Db.Transaction(() =>
            {
                Resolve(visit);
                // The new visit id is stored on the DTO for the caller.
                visit.DSR_Id = (int)Db.Scalar(@"INSERT INTO visits (dsr_head_id, customer_id, contact_id, objective, time_in, time_out,
    time_w_merchandiser, collection, secondary_sales, sales_lpo_received, discount, sales_return, remarks, updated_by)
VALUES (@head, @customerId, @contactId, NULLIF(@objective, 0), @timeIn, @timeOut, @merchandiser, @collection, @secondary, @lpo,
    @discount, @salesReturn, @remarks, NULLIF(@updatedBy, 0)) RETURNING dsr_id", Args(visit));
            });
        }

        /// <summary>
        /// Updates visit DSR_Id, resolving customer and contact as InsertVisit does; with a
        /// Site_User_Id the visit moves to that user's header of Date.
        /// </summary>
        public void UpdateVisit(VisitDTO visit)
        {
            Db.Transaction(() =>
            {
                Resolve(visit);
                // head is NULL when Site_User_Id is 0, and COALESCE then keeps the visit under its
                // current header.
                Db.Execute(@"UPDATE visits SET dsr_head_id = COALESCE(@head, dsr_head_id), customer_id = @customerId,
    contact_id = @contactId, objective = NULLIF(@objective, 0), time_in = @timeIn, time_out = @timeOut,
    time_w_merchandiser = @merchandiser, collection = @collection, secondary_sales = @secondary, sales_lpo_received = @lpo,
    discount = @discount, sales_return = @salesReturn, remarks = @remarks, updated_by = NULLIF(@updatedBy, 0), updated_on = now()
WHERE dsr_id = @id", Args(visit));
            });
        }

        private static void Resolve(VisitDTO visit)
        {
            if (visit.Customer_Id == null)
            {
                // The first-language name is used unless it is blank, in which case the
                // second-language name is used.
                string name = string.IsNullOrWhiteSpace(visit.Customer_Name) ? visit.Customer_Name_BL : visit.Customer_Name;
                CustomerManager customers = new CustomerManager();
                // Matching is on the exact name in either language, lowered and trimmed, so an
                // existing customer is reused rather than duplicated.
                CustomerDTO customer = customers.GetCustomer(null, name);
                if (customer == null)
                {
                    // A missing second-language name falls back to the chosen name, and the
                    // customer is created active at the visit's location.
                    customer = new CustomerDTO
                    {
                        Customer_Name = name.Trim(),
                        Customer_Name_BL = (string.IsNullOrWhiteSpace(visit.Customer_Name_BL) ? name : visit.Customer_Name_BL).Trim(),
                        Location_Id = visit.Location_Id,
                        Status = true
                    };
                    // Updated_By becomes both created_by and updated_by, and the call writes the
                    // new Customer_Id back onto customer.
                    customers.InsertUpdateCustomer(customer, visit.Updated_By);
                }
                visit.Customer_Id = customer.Customer_Id;
            }
            // Unlike the customer, a contact is never looked up by name: each visit without a
            // Contact_Id adds a new contact.
            if (visit.Contact_Id == null)
            {
                // Each blank name or department is filled from the other language's value.
                ContactWithCustNameDTO contact = new ContactWithCustNameDTO
                {
                    Customer_Id = visit.Customer_Id.Value,
                    Contact_Name = string.IsNullOrWhiteSpace(visit.Contact_Name) ? visit.Contact_Name_BL : visit.Contact_Name,
                    Contact_Name_BL = string.IsNullOrWhiteSpace(visit.Contact_Name_BL) ? visit.Contact_Name : visit.Contact_Name_BL,
                    Department = string.IsNullOrWhiteSpace(visit.Department) ? visit.Department_BL : visit.Department,
                    Department_BL = string.IsNullOrWhiteSpace(visit.Department_BL) ? visit.Department : visit.Department_BL,
                    Mobile = visit.Mobile,
                    Status = true
                };
                new ContactManager().InsertUpdateContact(contact);
                visit.Contact_Id = contact.Contact_Id;
            }
        }

        private static object Args(VisitDTO visit)
        {
            // head stays null when Site_User_Id is 0, so no header is created.
            int? head = null;
            if (visit.Site_User_Id != 0)
            {
                // DO UPDATE with an unchanged value lets RETURNING also give the id of an existing
                // header, whereas DO NOTHING would return no row for it.
                head = (int)Db.Scalar(@"INSERT INTO dsr_headers (site_user_id, dsr_date) VALUES (@userId, @date)
ON CONFLICT (site_user_id, dsr_date) DO UPDATE SET dsr_date = EXCLUDED.dsr_date RETURNING dsr_head_id",
                    new { userId = visit.Site_User_Id, date = visit.Date });
            }
            return new
            {
                id = visit.DSR_Id, head, customerId = visit.Customer_Id, contactId = visit.Contact_Id, objective = visit.Objective,
                timeIn = visit.Time_In, timeOut = visit.Time_Out, merchandiser = visit.Time_w_Merchandiser,
                collection = visit.Collection, secondary = visit.Secondary_Sales, lpo = visit.Sales_LPO_Received,
                discount = visit.Discount, salesReturn = visit.Sales_Return, remarks = visit.Remarks, updatedBy = visit.Updated_By
            };
        }
    }
}
