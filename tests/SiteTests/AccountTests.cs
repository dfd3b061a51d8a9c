/*
 * Runs xUnit end-to-end checks of sign-in, password recovery, password change, the role menu and
 * page access. Each test drives the site through the Site helper, creating users with
 * Site.NewUser, signing in, requesting pages and clicking buttons. Results are checked against the
 * returned path and HTML, the site_users table via Site.Scalar, and sent mail via Site.Mail.
 * Parallel runs are turned off for the whole assembly, since the tests read and change the same
 * site_users table.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SiteTests
{
    public class AccountTests
    {
        [Fact]
        public void SignInSendsEachRoleToItsHomePage()
        {
            // A user created by Site.NewUser signs in below with "Pass@123".
            var site = new Site().SignIn("admin@example.com", "Admin@123");
            Assert.Contains("/Admin/LandingPageAdmin.aspx", site.Path);
            Assert.Contains("Welcome Administrator", site.Html);
            int id;
            // NewUser returns the new user's email and hands back their id through the out
            // parameter.
            string executive = Site.NewUser(5, out id);
            Assert.Contains("/Executive/LandingPageExecutive.aspx", new Site().SignIn(executive, "Pass@123").Path);
        }

        [Fact]
        public void SignInRefusesAWrongPasswordAndAnInactiveUser()
        {
            int id;
            string email = Site.NewUser(5, out id);
            var site = new Site().SignIn(email, "wrong");
            Assert.Contains("/Login.aspx", site.Path);
            Assert.Contains("Password is incorrect", site.Html);
            // The user is deactivated straight in the database, so the next sign-in must report an
            // inactive login rather than succeed.
            Site.Scalar("UPDATE site_users SET status = FALSE WHERE site_user_id = @p0", id);
            Assert.Contains("Inactive Login", new Site().SignIn(email, "Pass@123").Html);
        }

        [Fact]
        public void ForgotPasswordMailsTheLoginDetails()
        {
            int id;
            string email = Site.NewUser(5, out id);
            var site = new Site().Get("ForgotPassword.aspx");
            site.Click(site.Field("btnSubmit"), "txtEmail", email);
            Assert.Contains("New Password has been sent to your email.", site.Html);
            // The mailed password must match the stored column value and differ from the original
            // one.
            string password = (string)Site.Scalar("SELECT password FROM site_users WHERE site_user_id = @p0", id);
            Assert.NotEqual("Pass@123", password);
            Assert.Contains("Password is: " + password, Site.Mail(email));

            // The same session then tries an unknown address and leaves through Cancel, which must
            // lead back to the login page.
            site.Get("ForgotPassword.aspx").Click("btnSubmit", "txtEmail", "nobody@example.com");
            Assert.Contains("Invalid Email!", site.Html);
            site.Click("btnCancel");
            Assert.Contains("/Login.aspx", site.Path);
        }

        [Fact]
        public void ChangePasswordStoresItMailsANoticeAndSignsOut()
        {
            int id;
            string email = Site.NewUser(5, out id);
            var site = new Site().SignIn(email, "Pass@123").Get("ChangePassword.aspx");
            // After a successful change the site signs the user out, hence the login path.
            site.Click(site.Field("btnSubmit"), site.Field("txtOldpass"), "Pass@123", site.Field("txtNewPass"), "New@1234", site.Field("txtConPass"), "New@1234");
            Assert.Contains("/Login.aspx", site.Path);
            Assert.Equal("New@1234", Site.Scalar("SELECT password FROM site_users WHERE site_user_id = @p0", id));
            Assert.Contains("password has been changed", Site.Mail(email));
            // The notice mail must not contain the new password.
            Assert.DoesNotContain("New@1234", Site.Mail(email));
        }

        [Fact]
        public void ChangePasswordRefusesMismatchWrongOldAndUnchangedPasswords()
        {
            int id;
            string email = Site.NewUser(5, out id);
            var site = new Site().SignIn(email, "Pass@123").Get("ChangePassword.aspx");
            // The cases come in groups of four: old password, new password, confirmation, expected
            // message. They cover a mismatch, a wrong old password and an unchanged password.
            string[] cases = { "Pass@123", "New@1", "New@2", "New and confirm password do not match",
                               "Wrong@1", "New@1", "New@1", "Old password is incorrect",
                               "Pass@123", "Pass@123", "Pass@123", "New password must differ from the old one" };
            for (int i = 0; i < cases.Length; i += 4)
            {
                site.Click(site.Field("btnSubmit"), site.Field("txtOldpass"), cases[i], site.Field("txtNewPass"), cases[i + 1], site.Field("txtConPass"), cases[i + 2]);
                Assert.Contains(cases[i + 3], site.Html);
            }
            // None of the three attempts may have changed the stored password.
            Assert.Equal("Pass@123", Site.Scalar("SELECT password FROM site_users WHERE site_user_id = @p0", id));
        }

        [Fact]
        public void SiteFrameShowsTheRoleMenuAndLogsOut()
        {
            var site = new Site().SignIn("admin@example.com", "Admin@123");
            Assert.Contains("Report A", site.Html);
            Assert.Contains("Admin/Customer.aspx", site.Html);
            int id;
            // The name passed to NewUser must show in the welcome text.
            var executive = new Site().SignIn(Site.NewUser(5, out id, 0, "Exec Frame"), "Pass@123");
            Assert.Contains("Welcome Exec Frame", executive.Html);
            Assert.Contains("Executive/DSRReport.aspx", executive.Html);
            Assert.DoesNotContain("Admin/Customer.aspx", executive.Html);

            // Posting the logout control's postback name signs the admin out. The admin page then
            // redirects to login, compared in lower case because the redirect path's casing
            // differs.
            site.Post("ctl00$headerUserControl$LoginStatus1$ctl00");
            Assert.Contains("/Login.aspx", site.Path);
            Assert.Contains("/login.aspx", site.Get("Admin/LandingPageAdmin.aspx").Path.ToLower());
        }

        [Fact]
        public void PagesOutsideTheRoleAreRefused()
        {
            // Anonymous requests go to login, while signed-in users outside a page's role see "not
            // authorised". A role-4 user may open the manager report but not the admin customer
            // page.
            Assert.Contains("/login.aspx", new Site().Get("Admin/Users.aspx").Path.ToLower());
            int id;
            var executive = new Site().SignIn(Site.NewUser(5, out id), "Pass@123");
            Assert.Contains("not authorised", executive.Get("Admin/Users.aspx").Html);
            Assert.Contains("not authorised", executive.Get("Manager/TeamReport.aspx").Html);
            var manager = new Site().SignIn(Site.NewUser(4, out id), "Pass@123");
            Assert.Contains("not authorised", manager.Get("Admin/Customer.aspx").Html);
            Assert.DoesNotContain("not authorised", manager.Get("Manager/TeamReport.aspx").Html);
        }
    }
}
