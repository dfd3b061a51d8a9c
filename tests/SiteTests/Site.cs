/*
 * Drives the running web site over HTTP the way a browser would, and reaches its database and mail
 * directory directly for test setup and checks. Every request goes through Send, which stores the
 * response, the page HTML, the final path and a fresh map of the page's form fields. Post and
 * Click rebuild a form post from that map plus the caller's changes, so they must follow a Get or
 * an earlier post of the page that holds the form. Field, Value, Tick, Row and Rows read only the
 * last page fetched, while the static helpers open a new database connection for each query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;
using Npgsql;

namespace SiteTests
{
    /// <summary>A browser-like client of the running site: keeps cookies and posts forms back.</summary>
    public class Site
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8085";
        public static readonly string MailDir = Environment.GetEnvironmentVariable("MAIL_DIR") ?? "/tmp/sales-reporting/mail";
        const string Db = "Host=127.0.0.1;Port=5432;Database=salesreport;Username=sales;Password=sales";

        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        public string Html = "";
        public string Path = "";
        public HttpResponseMessage Response;
        /// <summary>
        /// Replaced on every response, so edits made by Tick last only until the next request.
        /// </summary>
        Dictionary<string, string> fields = new Dictionary<string, string>();

        public Site Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, Url + "/" + path.TrimStart('/')));
        }

        /// <summary>Posts the current page's form back, with its fields, the changes given and the event target.</summary>
        public Site Post(string target, params string[] changes)
        {
            var form = new Dictionary<string, string>(fields);
            // Changes come as name/value pairs; an unpaired last element is ignored, and a null
            // value drops that field from the post.
            for (int i = 0; i + 1 < changes.Length; i += 2)
            {
                if (changes[i + 1] == null) form.Remove(changes[i]); else form[changes[i]] = changes[i + 1];
            }
            if (target != null)
            {
                // When the target is already a posted field whose name does not end in "_text", no
                // __EVENTTARGET is added; otherwise the target is sent as the event source.
                if (form.ContainsKey(target) && !target.EndsWith("_text")) { } else { form["__EVENTTARGET"] = target; }
            }
            // The action comes from the first form tag; when there is none, the empty action
            // resolves to the current page.
            string action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            // Path starts with a slash, so a relative action such as "Edit.aspx?id=3" resolves
            // against the current page's folder.
            var uri = new Uri(new Uri(Url + Path), action);
            var request = new HttpRequestMessage(HttpMethod.Post, uri) {
                Content = new StringContent(string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value))),
                    System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")
            };
            return Send(request);
        }

        /// <summary>Clicks a submit button (name = its UniqueID).</summary>
        public Site Click(string button, params string[] changes)
        {
            // Submit inputs are never read into fields, so the button is posted as "x" unless a
            // non-submit field shares its name; being added last, it overrides any change with the
            // same name.
            var all = new List<string>(changes) { button, Value(button) ?? "x" };
            return Post(null, all.ToArray());
        }

        Site Send(HttpRequestMessage request)
        {
            // The handler follows redirects by default, so RequestMessage is the last request and
            // Path is the page finally shown.
            Response = client.SendAsync(request).Result;
            Html = Response.Content.ReadAsStringAsync().Result;
            Path = Response.RequestMessage.RequestUri.PathAndQuery;
            fields = ReadFields(Html);
            return this;
        }

        static Dictionary<string, string> ReadFields(string html)
        {
            var f = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input([^>]*)>"))
            {
                // An input with no type attribute is treated as text.
                string a = m.Groups[1].Value, name = Attr(a, "name"), type = Attr(a, "type") ?? "text";
                if (name == null || a.Contains(" disabled") || type == "submit" || type == "image") continue;
                // A checked box with no value posts "on"; when several radios of a group are
                // checked, the last one wins.
                if ((type == "checkbox" || type == "radio") && !a.Contains("checked")) continue;
                f[name] = Attr(a, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(html, "<select([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                string name = Attr(m.Groups[1].Value, "name");
                if (name == null || m.Groups[1].Value.Contains("disabled")) continue;
                var options = Regex.Matches(m.Groups[2].Value, "<option([^>]*)>").Cast<Match>().Select(o => o.Groups[1].Value).ToList();
                // With no "selected" option the first option is posted, and an option without a
                // value posts an empty string.
                var chosen = options.FirstOrDefault(o => o.Contains("selected")) ?? options.FirstOrDefault();
                if (chosen != null) f[name] = Attr(chosen, "value") ?? "";
            }
            // A browser drops the one newline right after <textarea>.
            foreach (Match m in Regex.Matches(html, "<textarea([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            {
                string name = Attr(m.Groups[1].Value, "name");
                if (name != null) f[name] = Regex.Replace(HttpUtility.HtmlDecode(m.Groups[2].Value), "^\r?\n", "");
            }
            return f;
        }

        static string Attr(string attributes, string name)
        {
            // Only double-quoted attributes are found.
            var m = Regex.Match(attributes, "\\b" + name + "=\"([^\"]*)\"");
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        public string Value(string name)
        {
            string v;
            return fields.TryGetValue(name, out v) ? v : null;
        }

        /// <summary>The UniqueID of the first form field whose name ends with the given id.</summary>
        public string Field(string id)
        {
            // For example, an id of "UserName" matches "ctl00$Main$UserName"; when nothing
            // matches, the id itself is returned.
            var m = Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(id) + ")\"");
            return m.Success ? m.Groups[1].Value : id;
        }

        /// <summary>Ticks or clears the check box whose label is the text given, as a browser would.</summary>
        public Site Tick(string label, bool on)
        {
            // Finds the input whose self-closing tag is followed at once by a label with exactly
            // this text.
            var m = Regex.Match(Html, "name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"[^>]*/><label[^>]*>" + Regex.Escape(label) + "<");
            if (on) fields[m.Groups[1].Value] = m.Groups[2].Value; else fields.Remove(m.Groups[1].Value);
            return this;
        }

        /// <summary>The cell texts of the first grid row holding the text, joined with '|' (null when none).</summary>
        public string Row(string text)
        {
            // Grid rows are recognised by an id ending in "_i" and digits.
            foreach (Match m in Regex.Matches(Html, "<tr id=\"[^\"]*_i\\d+\"[^>]*>(.*?)</tr>", RegexOptions.Singleline))
                if (m.Groups[1].Value.Contains(text))
                    return string.Join("|", Regex.Matches(m.Groups[1].Value, "<td>(.*?)</td>", RegexOptions.Singleline).Cast<Match>()
                        .Select(c => Regex.Replace(HttpUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]*>", "")), "\\s+", " ").Trim()));
            return null;
        }

        /// <summary>The number of grid rows on the page.</summary>
        public int Rows
        {
            get { return Regex.Matches(Html, "<tr id=\"[^\"]*_i\\d+\"").Count; }
        }

        public Site SignIn(string email, string password)
        {
            // Loads the login page first so its hidden fields and control names are available to
            // the post.
            Get("Login.aspx");
            return Click(Field("LoginButton"), Field("UserName"), email, Field("Password"), password);
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (var connection = new NpgsqlConnection(Db))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                // Arguments are bound as p0, p1 and so on, matching @p0, @p1 in the SQL.
                for (int i = 0; i < args.Length; i++) command.Parameters.AddWithValue("p" + i, args[i]);
                return command.ExecuteScalar();
            }
        }

        public static int Int(string sql, params object[] args)
        {
            // A query that returns no row gives null, which converts to 0.
            return Convert.ToInt32(Scalar(sql, args));
        }

        /// <summary>Adds an active user at the seeded location (password Pass@123), linked under the manager given.</summary>
        public static string NewUser(int role, out int id, int managerId = 0, string name = null)
        {
            // The default name is the first 11 characters of this address: "u" followed by ten hex
            // digits.
            string email = "u" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";
            id = Int("INSERT INTO site_users (name, email, password, role_id, location_id, language_id, employee_code, status) " +
                "VALUES (@p0, @p1, 'Pass@123', @p2, 1, 26, 'T', TRUE) RETURNING site_user_id", name ?? email.Substring(0, 11), email, role);
            // A managerId of 0 means the user is not linked under any manager.
            if (managerId != 0) Scalar("INSERT INTO manager_executives (manager_id, executive_id) VALUES (@p0, @p1)", managerId, id);
            return email;
        }

        /// <summary>The newest mail sent to that address, or null.</summary>
        public static string Mail(string to)
        {
            if (!Directory.Exists(MailDir)) return null;
            // Files are read newest first, only until one contains the address.
            return new DirectoryInfo(MailDir).GetFiles("*.eml").OrderByDescending(f => f.LastWriteTimeUtc)
                .Select(f => File.ReadAllText(f.FullName)).FirstOrDefault(t => t.Contains(to));
        }
    }
}
