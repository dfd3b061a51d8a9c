/*
 * Drives the admin and manager pages end to end through a Site client. Each test seeds rows
 * straight into the database, signs in, gets or posts pages, and then checks both the returned
 * HTML and the stored rows. Seeded names carry a random suffix from Unique, so tests can share one
 * database without matching each other's rows. Form fields are addressed either by their exact
 * name or through site.Field. The validation tests also check that a refused save leaves the
 * database unchanged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace SiteTests
{
    public class AdminTests
    {
        /// <summary>
        /// Dates in the pages' links are month/day/year. With the invariant culture the '/' stays a
        /// slash whatever the machine's culture is, so this matches the query strings asserted
        /// below.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);

        static string Unique(string prefix)
        {
            // The first 8 hex digits of a new GUID, e.g. "Dup Cust 3f9a0c1b", make each seeded
            // name distinct across tests and runs.
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        static Site Admin()
        {
            // Signs in with the seeded administrator account on a new Site each time, so callers
            // never share a session.
            return new Site().SignIn("admin@example.com", "Admin@123");
        }

        static int NewCustomer(string name)
        {
            // Inserts an active, non-key-account customer at location 1, with the given name in
            // both name columns, and returns its generated id. Every customer made here shares
            // code C1, so tests tell them apart only by name.
            return Site.Int("INSERT INTO customers (customer_code, customer_name, customer_name_bl, location_id, key_account, status) VALUES ('C1', @p0, @p0, 1, FALSE, TRUE) RETURNING customer_id", name);
        }

        [Fact]
        public void ManagerHomeListsLinkedExecutivesWithAttendanceAndDsr()
        {
            int manager, absent, present;
            // Role 4 is used for managers and role 5 for executives in these tests. The returned
            // email is what the manager signs in with, and passing manager links each executive to
            // that manager.
            string email = Site.NewUser(4, out manager);
            string absentName = Unique("Absent"), presentName = Unique("Present");
            Site.NewUser(5, out absent, manager, absentName);
            Site.NewUser(5, out present, manager, presentName);
            // One executive is marked absent today (not on leave) and the other gets a DSR header
            // for today, so the manager's home page should offer a different link for each.
            Site.Scalar("INSERT INTO absences (site_user_id, absent_date, on_leave) VALUES (@p0, CURRENT_DATE, FALSE)", absent);
            Site.Scalar("INSERT INTO dsr_headers (site_user_id, dsr_date, morning_time_in, morning_time_out) VALUES (@p0, CURRENT_DATE, '09:00', '13:00')", present);

            var site = new Site().SignIn(email, "Pass@123");
            Assert.Contains(absentName, site.Html);
            // &amp; is the HTML-encoded ampersand as it appears inside an href attribute.
            Assert.Contains("ChangeAttendance.aspx?Dt=" + Today + "&amp;UID=" + absent, site.Html);
            Assert.Contains("DSREntry.aspx?Dt=" + Today + "&amp;UID=" + present, site.Html);
            // A second, fresh session checks that the manager may open a linked executive's DSR
            // page directly rather than being refused.
            Assert.DoesNotContain("not authorised", new Site().SignIn(email, "Pass@123").Get("Executive/DSREntry.aspx?Dt=" + Today + "&UID=" + present).Html);

            // Choosing one executive in the filter and pressing Go narrows the list, so the absent
            // executive's link must disappear.
            site.Click(site.Field("btnGo"), site.Field("cmbExecutive"), present.ToString());
            Assert.Contains(presentName, site.Html);
            Assert.DoesNotContain("UID=" + absent, site.Html);
        }

        [Fact]
        public void CustomersAreFoundByName()
        {
            string name = Unique("Search Cust");
            int id = NewCustomer(name);
            var site = Admin().Get("Admin/Customer.aspx");
            // Substring(7) drops "Search " and searches for "Cust" plus the suffix, so the page
            // must match on part of the name.
            site.Click(site.Field("btnGo"), site.Field("txtCustomer"), name.Substring(7));
            Assert.Contains(name, site.Html);
            Assert.Contains("Active", site.Html);
            // The edit link is written inside a script call, so its quotes arrive HTML-encoded as
            // &#39;.
            Assert.Contains("EditCustomer.aspx?CustId=" + id + "&#39;,&#39;EditCustomer&#39;", site.Html);
            Assert.Contains("ViewContacts.aspx?CustId=" + id, site.Html);
        }

        [Fact]
        public void EditCustomerAddsAndUpdatesACustomer()
        {
            string name = Unique("New Cust");
            // An empty CustId opens the form for a new customer.
            var site = Admin().Get("Controls/EditCustomer.aspx?CustId=");
            site.Click("btnSave", "txtCustomerNameEn", name, "cmbLocation", "1", "cmbCustomerType", "7");
            // A successful save answers with a script that refreshes the opener page; these tests
            // use its presence as the success signal.
            Assert.Contains("RefreshParentPage();", site.Html);
            int id = Site.Int("SELECT customer_id FROM customers WHERE customer_name = @p0", name);
            Assert.Equal(7, Site.Int("SELECT customer_type FROM customers WHERE customer_id = @p0", id));

            // Reopening with the new id must load the saved name back into the form before a
            // second save changes only the code.
            site.Get("Controls/EditCustomer.aspx?CustId=" + id);
            Assert.Equal(name, site.Value("txtCustomerNameEn"));
            site.Click("btnSave", "txtCustomerCode", "C77");
            Assert.Equal("C77", Site.Scalar("SELECT customer_code FROM customers WHERE customer_id = @p0", id));
        }

        [Fact]
        public void EditCustomerRefusesMissingFieldsAndDuplicateNames()
        {
            string name = Unique("Dup Cust");
            NewCustomer(name);
            var site = Admin().Get("Controls/EditCustomer.aspx?CustId=");
            // A location without a name is refused, and so is a name with location "0", which the
            // page treats as no location chosen.
            Assert.Contains("Fill all mandatory fields", site.Click("btnSave", "cmbLocation", "1").Html);
            Assert.Contains("Fill all mandatory fields", site.Click("btnSave", "txtCustomerNameEn", Unique("No Location"), "cmbLocation", "0").Html);
            // A name already used by a customer is refused, and the count check that follows
            // proves no second row was written.
            Assert.Contains("Customer name already exists", site.Click("btnSave", "txtCustomerNameEn", name, "cmbLocation", "1").Html);
            Assert.Equal(1, Site.Int("SELECT count(*) FROM customers WHERE customer_name = @p0", name));
            // A 60-character code exceeds its column, so the database error text reaches the page
            // and the success script must not be sent.
            site.Click("btnSave", "txtCustomerNameEn", name + " 2", "cmbLocation", "1", "txtCustomerCode", new string('C', 60));
            Assert.Contains("value too long", site.Html);
            Assert.DoesNotContain("RefreshParentPage();", site.Html);
        }

        [Fact]
        public void ContactsAreListedAndEdited()
        {
            int customer = NewCustomer(Unique("Contact Cust"));
            string contact = Unique("Person");
            // The contact is inserted active so the list shows Active before the edit.
            int id = Site.Int("INSERT INTO contacts (customer_id, contact_name, contact_name_bl, department, mobile, status) VALUES (@p0, @p1, @p1, 'Sales', '050', TRUE) RETURNING contact_id", customer, contact);
            var site = Admin().Get("Controls/ViewContacts.aspx?CustId=" + customer);
            Assert.Contains(contact, site.Html);
            Assert.Contains("Active", site.Html);

            site.Get("Controls/EditContact.aspx?ContId=" + id);
            Assert.Equal(contact, site.Value("txtContactPersonEn"));
            // Blank values in both name boxes are refused as missing.
            Assert.Contains("Fill all mandatory fields", site.Click("btnSave", "txtContactPersonEn", "", "txtContactPersonAr", "").Html);
            // rbtStatus 2 marks the contact inactive, which the reloaded contact list then shows.
            site.Click("btnSave", "txtContactPersonEn", "Renamed", "txtContactPersonAr", "Renamed", "rbtStatus", "2");
            Assert.Equal("Renamed", Site.Scalar("SELECT contact_name FROM contacts WHERE contact_id = @p0", id));
            Assert.Contains("Inactive", site.Get("Controls/ViewContacts.aspx?CustId=" + customer).Html);
        }

        [Fact]
        public void UsersAreFilteredByRole()
        {
            int id;
            string name = Unique("Region Boss");
            Site.NewUser(3, out id, 0, name);
            var site = Admin().Get("Admin/Users.aspx");
            // Filtering by role 3 must show the new user and hide the administrator; switching to
            // role 1 reverses both.
            site.Click(site.Field("btnGo"), site.Field("cmbRole"), "3");
            Assert.Contains(name, site.Html);
            Assert.DoesNotContain("admin@example.com", site.Html);
            site.Click(site.Field("btnGo"), site.Field("cmbRole"), "1");
            Assert.Contains("admin@example.com", site.Html);
            Assert.DoesNotContain(name, site.Html);
        }

        [Fact]
        public void AddUserStoresItLinksReporteesAndMailsAPassword()
        {
            int executive;
            string executiveName = Unique("Reportee");
            Site.NewUser(5, out executive, 0, executiveName);
            string email = "n" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";
            var site = Admin().Get("Controls/AddEditUser.aspx?UId=");
            // The role is changed by its own postback before saving. Role 4 is what makes
            // reportees required (see the refusal test), so the executive is ticked before
            // btnSave.
            site.Post("cmbRole", "cmbRole", "4", "cmbLocation", "1");
            site.Tick(executiveName, true).Click("btnSave", "txtName", "New Manager", "txtEmail", email, "cmbLanguage", "26");
            Assert.Contains("RefreshParentPage();", site.Html);
            int id = Site.Int("SELECT site_user_id FROM site_users WHERE email = @p0 AND role_id = 4", email);
            Assert.Equal(1, Site.Int("SELECT count(*) FROM manager_executives WHERE manager_id = @p0 AND executive_id = @p1", id, executive));
            // The stored password must be 8 characters long and appear in the mail written for the
            // new address.
            string password = (string)Site.Scalar("SELECT password FROM site_users WHERE site_user_id = @p0", id);
            Assert.Equal(8, password.Length);
            Assert.Contains("Password is: " + password, Site.Mail(email));

            // Counts mail files in the mail folder that mention the address, to prove that an edit
            // sends no further password mail.
            Func<int> mails = () => Directory.GetFiles(Site.MailDir, "*.eml").Count(f => File.ReadAllText(f).Contains(email));
            int sent = mails();
            // Editing uses the UserId parameter rather than UId; only the name is posted.
            site.Get("Controls/AddEditUser.aspx?UserId=" + id).Click("btnSave", "txtName", "Renamed Manager");
            Assert.Equal("Renamed Manager", Site.Scalar("SELECT name FROM site_users WHERE site_user_id = @p0", id));
            Assert.Equal(sent, mails());
        }

        [Fact]
        public void AddUserRefusesMissingFieldsNoReporteeAUsedOrInvalidEmail()
        {
            int executive;
            Site.NewUser(5, out executive);
            var site = Admin().Get("Controls/AddEditUser.aspx?UId=");
            // Values for a complete user form without reportees, reused once role 4 is chosen.
            string[] fields = { "txtName", "Someone", "txtEmail", "someone.new@example.com", "cmbLocation", "1", "cmbLanguage", "26" };
            // An empty name is refused first, before any role change is posted.
            Assert.Contains("Fill all mandatory fields.", site.Click("btnSave", "txtName", "", "txtEmail", "x@example.com").Html);
            site.Post("cmbRole", "cmbRole", "4", "cmbLocation", "1");
            // After switching to role 4, a form with every field but no ticked reportee is
            // refused.
            Assert.Contains("Select Repotees for Manager", site.Click("btnSave", fields).Html);
            // Switching to role 5 removes the reportee requirement, so the email checks can be
            // reached.
            site.Post("cmbRole", "cmbRole", "5");
            Assert.Contains("Email is already used.", site.Click("btnSave", "txtName", "Someone", "txtEmail", "admin@example.com").Html);
            Assert.Contains("Email is not valid.", site.Click("btnSave", "txtName", "Someone", "txtEmail", "not-an-email").Html);
            // Neither refused email may have been stored.
            Assert.Equal(0, Site.Int("SELECT count(*) FROM site_users WHERE email IN ('someone.new@example.com', 'not-an-email')"));
            site.Get("Controls/AddEditUser.aspx?UserId=" + executive);
            // Editing an existing user is held to the same rule that the email must not already
            // belong to someone else.
            Assert.Contains("Email is already used.", site.Click("btnSave", "txtEmail", "admin@example.com").Html);
        }

        [Fact]
        public void TargetsAreSavedForTwelveMonths()
        {
            int executive, other;
            Site.NewUser(5, out executive);
            Site.NewUser(5, out other);
            string year = DateTime.Today.Year.ToString();
            var site = Admin().Get("Admin/Target.aspx");
            site.Post(site.Field("cmbLocation"), site.Field("cmbLocation"), "1");
            site.Click(site.Field("btnGo"), site.Field("cmbExecutive"), executive.ToString(), site.Field("cmbYear"), year);
            // The field names hold a row index such as $i0$. Swapping in $i11$ addresses the
            // twelfth month, so month 1 gets sales 1000, and month 12 gets sales 1200 and
            // collection 500.
            string sales = site.Field("txtSales"), collection = site.Field("txtCollection");
            site.Click(site.Field("btnSave"), sales, "1000", sales.Replace("$i0$", "$i11$"), "1200", collection.Replace("$i0$", "$i11$"), "500");
            Assert.Contains("Updated Successfully", site.Html);
            // A save writes all twelve months for the year, not only the boxes that were filled.
            Assert.Equal(12, Site.Int("SELECT count(*) FROM targets WHERE site_user_id = @p0 AND year = @p1", executive, int.Parse(year)));
            Assert.Equal(1000, Site.Int("SELECT sales FROM targets WHERE site_user_id = @p0 AND month = 1", executive));
            Assert.Equal(500, Site.Int("SELECT collection FROM targets WHERE site_user_id = @p0 AND month = 12", executive));

            // Saving again after switching the executive stores the form's values for the other
            // user, while the first executive keeps exactly twelve rows.
            site.Click(site.Field("btnSave"), site.Field("cmbExecutive"), other.ToString());
            Assert.Equal(12, Site.Int("SELECT count(*) FROM targets WHERE site_user_id = @p0", executive));
            Assert.Equal(1000, Site.Int("SELECT sales FROM targets WHERE site_user_id = @p0 AND month = 1", other));

            // Year 0 counts as unchosen and is refused.
            Assert.Contains("Fill the Mandatory fields.", site.Click(site.Field("btnSave"), site.Field("cmbYear"), "0").Html);
        }

        [Fact]
        public void ChangeReporteesStoresTheTickedLinks()
        {
            int manager, executive;
            string email = Site.NewUser(4, out manager), name = Unique("Linked");
            Site.NewUser(5, out executive, 0, name);
            var site = new Site().SignIn(email, "Pass@123").Get("Manager/ChangeReportees.aspx");
            // Ticking the executive and saving links them to this manager.
            site.Tick(name, true).Click(site.Field("btnSave"));
            Assert.Contains("Updated Successfully.", site.Html);
            Assert.Equal(1, Site.Int("SELECT count(*) FROM manager_executives WHERE manager_id = @p0 AND executive_id = @p1", manager, executive));

            // Unticking the only reportee is refused, and the existing link stays in place.
            site.Tick(name, false).Click(site.Field("btnSave"));
            Assert.Contains("Select at least one Reportee.", site.Html);
            Assert.Equal(1, Site.Int("SELECT count(*) FROM manager_executives WHERE manager_id = @p0", manager));
        }
    }
}
