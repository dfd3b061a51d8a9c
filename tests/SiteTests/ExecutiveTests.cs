using System;
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests
{
    public class ExecutiveTests
    {
        [Theory]
        [InlineData("C1", true, "")]
        [InlineData(null, true, "")]
        [InlineData(null, false, "")]
        [InlineData("C1", false, "")]
        [InlineData(null, false, " ")]
        [InlineData(null, true, "err")]
        public void Explore(string code, bool pick, string variant)
        {
            int uid;
            string email = Site.NewUser(5, out uid);
            string name = "Cust" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int cust = Site.Int("INSERT INTO customers (customer_code, customer_name, customer_name_bl, location_id) VALUES (@p1, @p0, @p0, 1) RETURNING customer_id", name, (object)code ?? DBNull.Value);
            var site = new Site().SignIn(email, "Pass@123");
            string dt = DateTime.Today.AddDays(-2).ToString("MM/dd/yyyy");
            site.Get("Executive/AddVisit.aspx?Dt=" + dt + "&UID=" + uid);
            System.IO.File.WriteAllText("/tmp/scratch/a1.html", site.Html);
            string combo = site.Field("cmbCustomers");
            site.Post(null, "__EVENTTARGET", combo, combo + "_text", pick ? name.Substring(0, 7) : name + variant);
            System.IO.File.WriteAllText("/tmp/scratch/a2.html", site.Html);
            if (pick) site.Post(null, "__EVENTTARGET", combo, combo, cust.ToString());
            if (variant == "err") site.Click(site.Field("btnSave"), site.Field("cmbContact") + "_text", "Bob");
            System.IO.File.WriteAllText("/tmp/scratch/a3.html", site.Html);
            site.Click(site.Field("btnSave"), site.Field("cmbContact") + "_text", "Bob", site.Field("cmbObjective"), "31", site.Field("tpTimeIn"), "09:00", site.Field("tpTimeOut"), "10:00");
            System.IO.File.WriteAllText("/tmp/scratch/a4.html", site.Html);
            Assert.Equal(1, Site.Int("SELECT count(*) FROM customers WHERE customer_name = @p0", name));
            Assert.Equal(cust, Site.Int("SELECT v.customer_id FROM visits v JOIN dsr_headers h USING (dsr_head_id) WHERE h.site_user_id = @p0", uid));
        }
    }
}
