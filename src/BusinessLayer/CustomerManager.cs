/*
 * Looks up, lists and saves customers, and hands out the customer-related parameter lists through
 * CommonManager.GetParameters. Searches compare lowered text, so case never matters, and a
 * customer's country comes from its location's region. InsertUpdateCustomer turns 0 in its
 * optional lookup ids and in the user id into NULL, and writes a new id back to the passed object.
 */
using System.Collections.Generic;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class CustomerManager
    {
        /// <summary>
        /// Customers of the user's country whose name (either language) contains the text, any case.
        /// </summary>
        public IList<CustomerLocationRegionCountryDTO> GetCustomerLocationRegionCountry(int userId, string nameText)
        {
            // The user's country is found through their location and region; a user id that
            // matches no user makes the subquery NULL and the result empty. Blank or null text
            // becomes "", which strpos finds in every name, and COALESCE lets customers with no
            // second-language name still match on the first.
            return Db.Query<CustomerLocationRegionCountryDTO>(@"SELECT c.*, c.status AS customer_status, l.location_name, r.region_name, co.country_name
FROM customers c JOIN locations l ON l.location_id = c.location_id JOIN regions r ON r.region_id = l.region_id
    JOIN countries co ON co.country_id = r.country_id
WHERE r.country_id = (SELECT ur.country_id FROM site_users u JOIN locations ul ON ul.location_id = u.location_id
        JOIN regions ur ON ur.region_id = ul.region_id WHERE u.site_user_id = @userId)
    AND (strpos(lower(c.customer_name), lower(@text)) > 0 OR strpos(lower(COALESCE(c.customer_name_bl, '')), lower(@text)) > 0)
ORDER BY c.customer_name",
                new { userId, text = (nameText ?? "").Trim() });
        }

        /// <summary>
        /// By id, else by exact name in either language (any case); null when none.
        /// </summary>
        public CustomerDTO GetCustomer(int? id, string name)
        {
            // An id of 0 together with a blank name leaves nothing to match on, so no query runs.
            if ((id ?? 0) == 0 && string.IsNullOrWhiteSpace(name))
            {
                return null;
            }
            // A non-zero id wins and the name is then ignored. By name, the argument is trimmed in
            // SQL, and when several customers share it, the lowest customer_id is returned.
            return Db.QueryFirst<CustomerDTO>(@"SELECT * FROM customers WHERE (@id <> 0 AND customer_id = @id)
    OR (@id = 0 AND (lower(customer_name) = lower(trim(@name)) OR lower(customer_name_bl) = lower(trim(@name))))
ORDER BY customer_id LIMIT 1",
                new { id = id ?? 0, name = name ?? "" });
        }

        /// <summary>
        /// The active customers of a country (0: of every country).
        /// </summary>
        public IList<CustomerDTO> GetAllCustomer(int countryId)
        {
            // status is a boolean column, so inactive customers are never listed.
            return Db.Query<CustomerDTO>(@"SELECT c.* FROM customers c JOIN locations l ON l.location_id = c.location_id
JOIN regions r ON r.region_id = l.region_id WHERE c.status AND (@countryId = 0 OR r.country_id = @countryId) ORDER BY c.customer_name",
                new { countryId });
        }

        public IList<ParameterDTO> GetBusinessType()
        {
            return CommonManager.GetParameters("BUSINESS_TYPE");
        }

        public IList<ParameterDTO> GetCustomerType()
        {
            return CommonManager.GetParameters("CUSTOMER_TYPE");
        }

        public IList<ParameterDTO> GetCustomerGroup()
        {
            return CommonManager.GetParameters("CUSTOMER_GROUP");
        }

        /// <summary>
        /// Inserts the customer when Customer_Id is 0 (and sets it), else updates it.
        /// </summary>
        public void InsertUpdateCustomer(CustomerDTO customer, int userId)
        {
            var args = new
            {
                id = customer.Customer_Id, code = customer.Customer_Code, name = customer.Customer_Name,
                nameBL = customer.Customer_Name_BL, business = customer.Business_Type, type = customer.Customer_Type,
                grp = customer.Customer_Group, channel = customer.Sales_Channel, loc = customer.Location_Id,
                key = customer.Key_Account, status = customer.Status, userId
            };
            if (customer.Customer_Id == 0)
            {
                // On insert, created_by and updated_by both get userId, or NULL when it is 0. The
                // new id is stored on the passed DTO, which VisitManager relies on.
                customer.Customer_Id = (int)Db.Scalar(@"INSERT INTO customers (customer_code, customer_name, customer_name_bl, business_type,
    customer_type, customer_group, sales_channel, location_id, key_account, status, created_by, updated_by)
VALUES (@code, @name, @nameBL, NULLIF(@business, 0), NULLIF(@type, 0), NULLIF(@grp, 0), NULLIF(@channel, 0), @loc, @key,
    @status, NULLIF(@userId, 0), NULLIF(@userId, 0)) RETURNING customer_id", args);
            }
            else
            {
                // The update leaves created_by alone and stamps updated_on with now().
                Db.Execute(@"UPDATE customers SET customer_code = @code, customer_name = @name, customer_name_bl = @nameBL,
    business_type = NULLIF(@business, 0), customer_type = NULLIF(@type, 0), customer_group = NULLIF(@grp, 0),
    sales_channel = NULLIF(@channel, 0), location_id = @loc, key_account = @key, status = @status, updated_by = NULLIF(@userId, 0), updated_on = now() WHERE customer_id = @id", args);
            }
        }
    }
}
