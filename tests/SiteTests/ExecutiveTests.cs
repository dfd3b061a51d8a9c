/*
 * Drives the executive's pages: the 30-day home list, attendance changes, the DSR header, visits
 * and the monthly DSR report. Each is used as a signed-in executive or as its manager. Tests seed
 * users, headers, absences, customers and targets with SQL, then act through the pages and check
 * both the HTML and the stored rows. A day's visits hang off its DSR header, so Head creates the
 * header directly when a test needs visits or a filled day. Dates go into query strings in Us
 * form, while SQL parameters take the DateTime itself.
 */
using System;
using System.Globalization;
using Xunit;

namespace SiteTests
{
    public class ExecutiveTests
    {
        /// <summary>
        /// Month/day/year with slashes under the invariant culture, the form the pages use in Dt
        /// parameters and in listed dates.
        /// </summary>
        static string Us(DateTime d)
        {
            return d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        static string Unique(string prefix)
        {
            // A random 8-hex suffix keeps seeded names distinct between tests and runs.
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        static Site Executive(out int id, int manager = 0)
        {
            // Creates a new role-5 user, linked to manager when one is given, and signs in as that
            // user; id receives the new user's id.
            return new Site().SignIn(Site.NewUser(5, out id, manager), "Pass@123");
        }

        static int Head(int user, DateTime day)
        {
            // Creates a DSR header for the user and day with an 08:00–12:00 morning and returns
            // its id, which visits reference.
            return Site.Int("INSERT INTO dsr_headers (site_user_id, dsr_date, morning_time_in, morning_time_out) VALUES (@p0, @p1, '08:00', '12:00') RETURNING dsr_head_id", user, day);
        }

        [Fact]
        public void HomeListsThirtyDaysWithAttendanceDsrAndLinks()
        {
            int me;
            var site = Executive(out me);
            // Yesterday gets a DSR, the day before an absence and the day before that a leave,
            // leaving today untouched.
            DateTime today = DateTime.Today, dsr = today.AddDays(-1), absent = today.AddDays(-2), leave = today.AddDays(-3);
            Head(me, dsr);
            Site.Scalar("INSERT INTO absences (site_user_id, absent_date, on_leave) VALUES (@p0, @p1, FALSE), (@p0, @p2, TRUE)", me, absent, leave);

            // Choosing period 30 must give exactly one row per day.
            site.Post(site.Field("cmbPeriod"), site.Field("cmbPeriod"), "30");
            Assert.Equal(30, site.Rows);
            // Today has neither an absence nor a header, so it shows as Present with no DSR and
            // offers both the fill and attendance links.
            Assert.Equal(Us(today) + "|Present|No|Fill DSR Change Attendance", site.Row(Us(today)));
            // A day with a header shows Yes and an edit link carrying its DSR id.
            Assert.Equal(Us(dsr) + "|Present|Yes|Edit DSR", site.Row(Us(dsr)));
            Assert.Contains("DSREntry.aspx?Dt=" + Us(dsr) + "&amp;DSR=", site.Html);
            // An absence with on_leave FALSE shows Absent and one with TRUE shows On leave;
            // neither offers a DSR link.
            Assert.Equal(Us(absent) + "|Absent|No|Change Attendance", site.Row(Us(absent)));
            Assert.Contains("ChangeAttendance.aspx?Dt=" + Us(absent) + "&amp;UID=" + me, site.Html);
            Assert.Equal(Us(leave) + "|On leave|No|Change Attendance", site.Row(Us(leave)));
        }

        [Fact]
        public void ChangeAttendanceStoresAbsenceAndReturnsHome()
        {
            int me;
            var site = Executive(out me);
            string day = Us(DateTime.Today.AddDays(-4));
            site.Get("Executive/ChangeAttendance.aspx?Dt=" + day + "&UID=" + me);
            // Option 2 records an absence that is not leave; the executive is then sent back to
            // its own home page.
            site.Click(site.Field("btnUpdate"), site.Field("rblPresentAbsent"), "2");
            Assert.Contains("/Executive/LandingPageExecutive.aspx", site.Path);
            Assert.Equal(1, Site.Int("SELECT count(*) FROM absences WHERE site_user_id = @p0 AND absent_date = @p1 AND NOT on_leave", me, DateTime.Today.AddDays(-4)));
        }

        [Fact]
        public void ChangeAttendanceByManagerSetsLeaveThenPresentDeletesIt()
        {
            int manager, exec;
            string email = Site.NewUser(4, out manager);
            Site.NewUser(5, out exec, manager);
            DateTime day = DateTime.Today.AddDays(-5);
            var site = new Site().SignIn(email, "Pass@123");
            string page = "Executive/ChangeAttendance.aspx?Dt=" + Us(day) + "&UID=" + exec;

            // As the manager, option 3 records leave, and the redirect goes to the admin landing
            // page rather than the executive's.
            site.Get(page).Click(site.Field("btnUpdate"), site.Field("rblPresentAbsent"), "3");
            Assert.Contains("/Admin/LandingPageAdmin.aspx", site.Path);
            Assert.True((bool)Site.Scalar("SELECT on_leave FROM absences WHERE site_user_id = @p0 AND absent_date = @p1", exec, day));

            site.Get(page);
            // Reopening the page shows the stored leave as the checked option.
            Assert.Contains("value=\"3\" checked=\"checked\"", site.Html);
            // Option 1 (present) removes the absence row instead of storing one.
            site.Click(site.Field("btnUpdate"), site.Field("rblPresentAbsent"), "1");
            Assert.Equal(0, Site.Int("SELECT count(*) FROM absences WHERE site_user_id = @p0", exec));
        }

        [Fact]
        public void DsrEntrySavesHeaderAndEnablesAddVisit()
        {
            int me;
            var site = Executive(out me);
            DateTime day = DateTime.Today.AddDays(-1);
            site.Get("Executive/DSREntry.aspx?Dt=" + Us(day));
            // Until a header exists for the day, the Add Visit button is rendered disabled.
            Assert.Matches("name=\"[^\"]*btnAddVisit\"[^>]*disabled", site.Html);

            // Shift 22 with both morning and evening times. The stored times come back from the
            // database with seconds, as in 08:00:00.
            site.Click(site.Field("btnSaveOfficeTime"), site.Field("cmbShift"), "22", site.Field("tpMorningIn"), "08:00",
                site.Field("tpMorningOut"), "12:30", site.Field("tpEveningIn"), "16:00", site.Field("tpEveningOut"), "19:15");
            Assert.Contains("Updated Successfully", site.Html);
            Assert.Equal("22 08:00:00 12:30:00 16:00:00 19:15:00", Site.Scalar("SELECT concat_ws(' ', shift, morning_time_in, morning_time_out, evening_time_in, evening_time_out) FROM dsr_headers WHERE site_user_id = @p0 AND dsr_date = @p1", me, day));

            site.Get("Executive/DSREntry.aspx?Dt=" + Us(day));
            // Once the header is saved the button is enabled, and the page links to AddVisit for
            // the same day and user.
            Assert.DoesNotMatch("name=\"[^\"]*btnAddVisit\"[^>]*disabled", site.Html);
            // Uri.EscapeDataString writes %2F for the slashes in the date, so the page's
            // lower-case %2f is normalised before comparing.
            Assert.Contains("AddVisit.aspx?Dt=" + Uri.EscapeDataString(Us(day)) + "&amp;UID=" + me, site.Html.Replace("%2f", "%2F"));
            // The saved evening out time is shown again in hours and minutes.
            Assert.Equal("19:15", site.Value(site.Field("tpEveningOut")));
        }

        [Fact]
        public void DsrEntryRejectsMissingAndInconsistentTimes()
        {
            int me;
            var site = Executive(out me);
            site.Get("Executive/DSREntry.aspx?Dt=" + Us(DateTime.Today));
            string save = site.Field("btnSaveOfficeTime"), mIn = site.Field("tpMorningIn"), mOut = site.Field("tpMorningOut"),
                eIn = site.Field("tpEveningIn"), eOut = site.Field("tpEveningOut");

            // Each save is refused in turn: nothing filled, a morning in time without its out
            // time, out before in, and an evening start earlier than the morning end (12:00 before
            // 13:00).
            Assert.Contains("Fill all mandatory fields", site.Click(save).Html);
            Assert.Contains("Enter both in and out time", site.Click(save, mIn, "08:00").Html);
            Assert.Contains("Out time must be after in time", site.Click(save, mIn, "12:00", mOut, "08:00").Html);
            Assert.Contains("Evening in time must be after morning out time", site.Click(save, mIn, "08:00", mOut, "13:00", eIn, "12:00", eOut, "18:00").Html);
            // None of the refused saves may leave a header behind.
            Assert.Equal(0, Site.Int("SELECT count(*) FROM dsr_headers WHERE site_user_id = @p0", me));

            int other;
            Site.NewUser(5, out other);
            // An executive may open neither the DSR page nor the visit page for a user it is not
            // linked to.
            Assert.Contains("not authorised", site.Get("Executive/DSREntry.aspx?Dt=" + Us(DateTime.Today) + "&UID=" + other).Html);
            Assert.Contains("not authorised", site.Get("Executive/AddVisit.aspx?Dt=" + Us(DateTime.Today) + "&UID=" + other).Html);
        }

        static Site SaveVisit(Site site, params string[] fields)
        {
            // Default objective 32 and a 09:00–09:45 visit. Callers' pairs come after these, and
            // the refusal test relies on its later times taking their place.
            var all = new System.Collections.Generic.List<string> { "cmbObjective", "32", "tpTimeIn", "09:00", "tpTimeOut", "09:45" };
            all.AddRange(fields);
            return site.Click("btnSave", all.ToArray());
        }

        [Fact]
        public void AddVisitWithNewCustomerAndContactStoresVisitUnderTheDay()
        {
            int me;
            var site = Executive(out me);
            DateTime day = DateTime.Today.AddDays(-2);
            string customer = Unique("New Cust"), contact = Unique("New Contact");
            // Typing an unknown name into the customer box posts it back as free text, so saving
            // creates the customer.
            site.Get("Executive/AddVisit.aspx?Dt=" + Us(day) + "&UID=" + me).Post("cmbCustomers_text", "cmbCustomers_text", customer);
            SaveVisit(site, "cmbContact_text", contact, "txtDepartment", "Buying", "txtCollection", "120", "txtRemarks", "ok");
            Assert.Contains("RefreshParentPage();", site.Html);

            // The new customer is looked up in the executive's own location, so the save must
            // place it there.
            int cust = Site.Int("SELECT customer_id FROM customers WHERE customer_name = @p0 AND location_id = (SELECT location_id FROM site_users WHERE site_user_id = @p1)", customer, me);
            Assert.Equal("Buying", Site.Scalar("SELECT department FROM contacts WHERE customer_id = @p0 AND contact_name = @p1", cust, contact));
            // Objective, times, collection and remarks come back joined by spaces, e.g. "32
            // 09:00:00 09:45:00 120 ok", for the visit under this user's header for that day.
            Assert.Equal("32 09:00:00 09:45:00 120 ok", Site.Scalar("SELECT concat_ws(' ', v.objective, v.time_in, v.time_out, v.collection, v.remarks) FROM visits v JOIN dsr_headers h USING (dsr_head_id) WHERE h.site_user_id = @p0 AND h.dsr_date = @p1 AND v.customer_id = @p2", me, day, cust));

            // The DSR page for the day must list the new customer and contact.
            site.Get("Executive/DSREntry.aspx?Dt=" + Us(day));
            Assert.Contains(customer, site.Html);
            Assert.Contains(contact, site.Html);
        }

        [Fact]
        public void AddVisitChoosingExistingCustomerReusesItAndEditUpdatesTheVisit()
        {
            int me;
            var site = Executive(out me);
            DateTime day = DateTime.Today.AddDays(-3);
            string name = Unique("Old Cust");
            // Two customers share the name, and only K7 has the second name column filled; K7 is
            // the one the test expects in the list.
            Site.Scalar("INSERT INTO customers (customer_code, customer_name, location_id) VALUES ('K6', @p0, 1)", name);
            int cust = Site.Int("INSERT INTO customers (customer_code, customer_name, customer_name_bl, location_id) VALUES ('K7', @p0, @p0, 1) RETURNING customer_id", name);
            int contact = Site.Int("INSERT INTO contacts (customer_id, contact_name, department) VALUES (@p0, 'Omar', 'Sales') RETURNING contact_id", cust);

            // Substring(5) drops "Old C", so the lookup must match on part of the name.
            site.Get("Executive/AddVisit.aspx?Dt=" + Us(day) + "&UID=" + me).Post("cmbCustomers_text", "cmbCustomers_text", name.Substring(5).ToLower());
            Assert.Matches("<option value=\"" + cust + "\">\\s*K7 - " + name + "\\s*</option>", site.Html);
            // Picking the customer posts back and fills its contact list.
            site.Post("cmbCustomers", "cmbCustomers", cust.ToString());
            Assert.Contains("<option value=\"" + contact + "\"", site.Html);
            SaveVisit(site, "cmbContact", contact.ToString(), "txtRemarks", "first visit");

            // Saving with a chosen customer and contact must not add a customer or a contact.
            Assert.Equal(2, Site.Int("SELECT count(*) FROM customers WHERE customer_name LIKE @p0", "%" + name + "%"));
            Assert.Equal(1, Site.Int("SELECT count(*) FROM contacts WHERE customer_id = @p0", cust));
            int visit = Site.Int("SELECT v.dsr_id FROM visits v JOIN dsr_headers h USING (dsr_head_id) WHERE h.site_user_id = @p0 AND h.dsr_date = @p1 AND v.customer_id = @p2 AND v.contact_id = @p3", me, day, cust, contact);

            // Passing DSRId opens the existing visit for edit, filled with its customer and times.
            site.Get("Executive/AddVisit.aspx?Dt=" + Us(day) + "&DSRId=" + visit + "&UID=" + me);
            Assert.Equal(name, site.Value("cmbCustomers_text"));
            Assert.Equal("09:45", site.Value("tpTimeOut"));
            // Only time out and collection are posted. Remarks must keep "first visit", and no
            // second visit may appear.
            site.Click("btnSave", "tpTimeOut", "11:00", "txtCollection", "75");
            Assert.Equal("11:00:00 75 first visit", Site.Scalar("SELECT concat_ws(' ', time_out, collection, remarks) FROM visits WHERE dsr_id = @p0 AND customer_id = @p1", visit, cust));
            Assert.Equal(1, Site.Int("SELECT count(*) FROM visits v JOIN dsr_headers h USING (dsr_head_id) WHERE h.site_user_id = @p0", me));
            Assert.Equal(2, Site.Int("SELECT count(*) FROM customers WHERE customer_name LIKE @p0", "%" + name + "%"));
        }

        [Fact]
        public void AddVisitRejectsMissingFieldsAndOutTimeBeforeInTime()
        {
            int me;
            var site = Executive(out me);
            string customer = Unique("Rejected Cust");
            site.Get("Executive/AddVisit.aspx?Dt=" + Us(DateTime.Today) + "&UID=" + me);
            // A customer name alone is refused as incomplete.
            Assert.Contains("Fill all mandatory fields", site.Click("btnSave", "cmbCustomers_text", customer).Html);
            Assert.Contains("Out time must be after in time", SaveVisit(site, "cmbContact_text", "Ali", "tpTimeIn", "10:00", "tpTimeOut", "09:00").Html);
            // A 101-character department is rejected by the database, and its message reaches the
            // page.
            SaveVisit(site, "cmbContact_text", "Ali", "txtDepartment", new string('D', 101));
            Assert.Contains("value too long", site.Html);
            Assert.DoesNotContain("RefreshParentPage();", site.Html);
            // After all three refusals, neither the typed customer nor a header for today may
            // exist, even for the save that reached the database.
            Assert.Equal(0, Site.Int("SELECT count(*) FROM customers WHERE customer_name = @p0", customer));
            Assert.Equal(0, Site.Int("SELECT count(*) FROM dsr_headers WHERE site_user_id = @p0", me));
        }

        [Fact]
        public void DsrReportShowsTheMonthsVisitsAgainstTargetsAndExports()
        {
            int me;
            var site = Executive(out me);
            // Last month's date, so today's header falls outside the reported month.
            DateTime month = DateTime.Today.AddMonths(-1);
            string first = Unique("Rep Cust"), other = Unique("Rep Cust");
            int h = Head(me, month), now = Head(me, DateTime.Today);
            Site.Scalar("INSERT INTO customers (customer_name, location_id) VALUES (@p0, 1), (@p1, 1)", first, other);
            Site.Scalar("INSERT INTO visits (dsr_head_id, customer_id, time_in, time_out, collection, sales_lpo_received, secondary_sales) SELECT @p0, customer_id, '09:00', '10:00', 100, 40, 7 FROM customers WHERE customer_name = @p1", h, first);
            // The VALUES list crosses this customer with both headers, inserting two visits: one
            // last month and one today.
            Site.Scalar("INSERT INTO visits (dsr_head_id, customer_id, time_in, time_out, collection, sales_lpo_received, secondary_sales) SELECT h, customer_id, '11:00', '12:00', 50, 20, 3 FROM customers, (VALUES (@p0), (@p1)) t(h) WHERE customer_name = @p2", h, now, other);
            Site.Scalar("INSERT INTO targets (site_user_id, year, month, sales, secondary_sales, collection) VALUES (@p0, @p1, @p2, 500, 300, 1000)", me, month.Year, month.Month);

            // The month picker takes the yyyy-MM form.
            site.Get("Executive/DSRReport.aspx").Click(site.Field("btnGo"), site.Field("MonthYearPicker"), month.ToString("yyyy-MM", CultureInfo.InvariantCulture));
            // Only last month's two visits are listed, both dated at the seeded day of that month.
            Assert.Equal(2, site.Rows);
            Assert.StartsWith(Us(month) + "|" + first + "|", site.Row(first));
            // Actual sums last month's visits: collection 100+50=150, sales 40+20=60 and secondary
            // 7+3=10. Today's 50/20/3 visit is left out.
            Assert.Contains("<th>Actual</th><td>150</td><td>60</td><td>10</td>", site.Html);
            // The target row shows the seeded collection, sales and secondary figures in the same
            // column order as Actual.
            Assert.Contains("<th>Target</th><td>1000</td><td>500</td><td>300</td>", site.Html);

            site.Click(site.Field("btnExport"));
            // Export returns the report as an attachment whose body opens with a title and the
            // month as full month name, comma, year.
            Assert.Equal("attachment", site.Response.Content.Headers.ContentDisposition.DispositionType);
            Assert.StartsWith("<b>Daily Sales Report<br/>Month & Year : " + month.ToString("MMMM,yyyy", CultureInfo.InvariantCulture), site.Html.Substring(site.Html.IndexOf("<body>") + 6));
            Assert.Contains(first, site.Html);
        }
    }
}
