/*
 * Checks the manager's team, sales-person and single-day summary reports against one seeded team
 * whose figures can be worked out by hand. Team returns the manager's session over that data, and
 * each test posts the report's dates in ISO form. Tests then compare whole rows, including the
 * Total and Average rows, and check that export with invalid inputs answers with the validation
 * message.
 */
using System;
using System.Globalization;
using System.Net;
using Xunit;

namespace SiteTests
{
    public class ReportTests
    {
        /// <summary>
        /// Yesterday in two forms: US for the dates shown in rows, ISO for the date inputs.
        /// </summary>
        static readonly DateTime Day = DateTime.Today.AddDays(-1);
        static readonly string UsDay = Day.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), IsoDay = Day.ToString("yyyy-MM-dd");

        /// <summary>A manager over two executives who sent a DSR yesterday: A with two visits
        /// (4 h in office), B with one visit to a key account (2 h in office).</summary>
        static Site Team(out string a, out string b, out int aId)
        {
            int manager, bId;
            string email = Site.NewUser(4, out manager), tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            Site.NewUser(5, out aId, manager, a = "A exec " + tag);
            Site.NewUser(5, out bId, manager, b = "B exec " + tag);
            // Office hours differ: A's header spans 08:00–12:00 (240 minutes) and B's 08:00–10:00
            // (120), and these appear as the last figure in the rows.
            int ha = Site.Int("INSERT INTO dsr_headers (site_user_id, dsr_date, morning_time_in, morning_time_out) VALUES (@p0, @p1, '08:00', '12:00') RETURNING dsr_head_id", aId, Day);
            int hb = Site.Int("INSERT INTO dsr_headers (site_user_id, dsr_date, morning_time_in, morning_time_out) VALUES (@p0, @p1, '08:00', '10:00') RETURNING dsr_head_id", bId, Day);
            int plain = Site.Int("INSERT INTO customers (customer_name, location_id) VALUES (@p0, 1) RETURNING customer_id", "Plain " + tag);
            int key = Site.Int("INSERT INTO customers (customer_name, location_id, key_account) VALUES (@p0, 1, TRUE) RETURNING customer_id", "Key " + tag);
            // A's visits last 30 and 20 minutes with collections 100 and 50; B's single 10-minute
            // visit is the key-account one. Summed, this gives 3 visits, sales 70, secondary 16,
            // collection 180, discount 2, return 1, visit minutes 60 and merchandiser time 5.
            Site.Scalar("INSERT INTO visits (dsr_head_id, customer_id, time_in, time_out, time_w_merchandiser, collection, sales_lpo_received, secondary_sales, discount, sales_return) VALUES " +
                "(@p0, @p2, '09:00', '09:30', 5, 100, 40, 10, 2, 1), (@p0, @p2, '10:00', '10:20', 0, 50, 20, 5, 0, 0), (@p1, @p3, '11:00', '11:10', 0, 30, 10, 1, 0, 0)", ha, hb, plain, key);
            return new Site().SignIn(email, "Pass@123");
        }

        [Fact]
        public void TeamReportGivesRowPerDayWithTotalAverageAndExports()
        {
            string a, b;
            int aId;
            var site = Team(out a, out b, out aId).Get("Manager/TeamReport.aspx");
            // Two days are asked for: the day before yesterday, with no DSRs, and yesterday.
            site.Click(site.Field("btnGo"), site.Field("dpFrom"), Day.AddDays(-1).ToString("yyyy-MM-dd"), site.Field("dpTo"), IsoDay);

            Assert.Equal(4, site.Rows);
            // The empty day counts 0 and lists both executives by name, with zeros throughout.
            Assert.Equal(Day.AddDays(-1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "|0|" + a + ", " + b + "|0|0|0|0|0|0|0|0|0", site.Row(a + ", "));
            // Yesterday holds both executives' figures, so its row equals the Total row.
            Assert.Equal(UsDay + "|2||3|70|16|180|2|1|60|5|360", site.Row(UsDay));
            Assert.Equal("Total :|2||3|70|16|180|2|1|60|5|360", site.Row("Total :"));
            // Averages divide the totals by the two day rows, e.g. 3 visits / 2 = 1.5 and 360
            // office minutes / 2 = 180.
            Assert.Equal("Average :|0||1.5|35|8|90|1|0.5|30|2.5|180", site.Row("Average :"));

            site.Click(site.Field("btnExport"));
            Assert.Equal("application/vnd.ms-excel", site.Response.Content.Headers.ContentType.MediaType);
            Assert.Contains("<body><b>SUMMARY BY TEAM<br/>From : ", site.Html);
            Assert.Contains("<td>Average :</td><td>0</td><td></td><td>1.5</td>", site.Html);
        }

        [Fact]
        public void TeamReportRejectsMissingFromDateAndFromAfterTo()
        {
            int manager;
            var site = new Site().SignIn(Site.NewUser(4, out manager), "Pass@123").Get("Manager/TeamReport.aspx");
            // A blank From date, From after To and a blank To are each refused. Export with the
            // same bad input answers 200 with the message instead of a file.
            site.Click(site.Field("btnGo"), site.Field("dpFrom"), "");
            Assert.Contains("Fill all mandatory fields", site.Html);
            site.Click(site.Field("btnGo"), site.Field("dpFrom"), IsoDay, site.Field("dpTo"), Day.AddDays(-1).ToString("yyyy-MM-dd"));
            Assert.Contains("From date must not be after To date", site.Html);
            site.Click(site.Field("btnGo"), site.Field("dpFrom"), IsoDay, site.Field("dpTo"), "");
            Assert.Contains("Fill all mandatory fields", site.Html);
            site.Click(site.Field("btnExport"));
            Assert.Equal(HttpStatusCode.OK, site.Response.StatusCode);
            Assert.Contains("Fill all mandatory fields", site.Html);
        }

        [Fact]
        public void SalesPersonReportGivesRowPerExecutiveWithTotalAverageForOneOrAll()
        {
            string a, b;
            int aId;
            var site = Team(out a, out b, out aId).Get("Manager/SalesPersonReport.aspx");
            site.Click(site.Field("btnGo"), site.Field("dpFrom"), IsoDay, site.Field("dpTo"), IsoDay);

            Assert.Equal(4, site.Rows);
            // A's row: 2 visits, sales 40+20=60, secondary 10+5=15, collection 150, visit minutes
            // 30+20=50 and office 240.
            Assert.Equal(UsDay + "|" + a + "|Yes|2|60|15|150|2|1|50|5|240", site.Row(a));
            Assert.Equal(UsDay + "|" + b + "|Yes|1|10|1|30|0|0|10|0|120", site.Row(b));
            Assert.Equal("Total :|||3|70|16|180|2|1|60|5|360", site.Row("Total :"));
            // Here the average is over the two executive rows.
            Assert.Equal("Average :|||1.5|35|8|90|1|0.5|30|2.5|180", site.Row("Average :"));

            // Choosing only A leaves A's row plus Total and Average, so Total equals A's figures.
            site.Click(site.Field("btnGo"), site.Field("cmbExecutive"), aId.ToString());
            Assert.Equal(3, site.Rows);
            Assert.Null(site.Row(b));
            Assert.Equal("Total :|||2|60|15|150|2|1|50|5|240", site.Row("Total :"));

            site.Click(site.Field("btnGo"), site.Field("dpTo"), "");
            Assert.Contains("Fill all mandatory fields", site.Html);
            site.Click(site.Field("btnExport"));
            Assert.Equal(HttpStatusCode.OK, site.Response.StatusCode);
            Assert.Contains("Fill all mandatory fields", site.Html);
        }

        [Fact]
        public void SummaryDayReportGivesRowPerExecutiveAndFiltersKeyAccounts()
        {
            string a, b;
            int aId;
            var site = Team(out a, out b, out aId).Get("Manager/SummaryDayReport.aspx");
            // Dt takes the single day in ISO form.
            site.Click(site.Field("btnGo"), site.Field("Dt"), IsoDay);

            Assert.Equal(4, site.Rows);
            Assert.Equal(UsDay + "|" + a + "|Yes|2|60|15|150|2|1|50|5|240", site.Row(a));
            Assert.Equal("|Total :||3|70|16|180|2|1|60|5|360", site.Row("Total :"));
            Assert.Equal("|Average :||1.5|35|8|90|1|0.5|30|2.5|180", site.Row("Average :"));

            // Option 1 keeps only key-account visits. A's visit figures drop to zero but its 240
            // office minutes stay, and the totals become B's 1 visit, sales 10 and collection 30
            // against office time 360; the average still halves over two executives.
            site.Click(site.Field("btnGo"), site.Field("rblAccounts"), "1");
            Assert.Equal(UsDay + "|" + a + "|Yes|0|0|0|0|0|0|0|0|240", site.Row(a));
            Assert.Equal("|Total :||1|10|1|30|0|0|10|0|360", site.Row("Total :"));
            Assert.Equal("|Average :||0.5|5|0.5|15|0|0|5|0|180", site.Row("Average :"));
        }

        [Fact]
        public void SummaryDayReportRequiresADate()
        {
            int manager;
            var site = new Site().SignIn(Site.NewUser(4, out manager), "Pass@123").Get("Manager/SummaryDayReport.aspx");
            // With no date the report is refused and no rows are drawn; export then gives the same
            // message.
            site.Click(site.Field("btnGo"));
            Assert.Contains("Fill all mandatory fields", site.Html);
            Assert.Equal(0, site.Rows);
            site.Click(site.Field("btnExport"));
            Assert.Equal(HttpStatusCode.OK, site.Response.StatusCode);
            Assert.Contains("Fill all mandatory fields", site.Html);
        }
    }
}
