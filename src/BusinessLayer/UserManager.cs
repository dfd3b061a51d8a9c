/*
 * Handles site users: login and lookup by id or e-mail, menu rights per role, filtered user lists,
 * the users a new user may manage, and saving a user together with its manager_executives links.
 * Lookups by e-mail lower and trim it, so case and surrounding spaces do not matter.
 * InsertUpdateUser writes the user row first and then replaces its links, so the links use the id
 * of the saved row.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class UserManager
    {
        /// <summary>
        /// login_name is the e-mail column again, and country_id comes through the location's
        /// region; the inner joins leave out users whose location or region row is missing.
        /// </summary>
        private const string UserSelect = @"SELECT u.site_user_id, u.role_id, u.email AS login_name, u.name, u.password, u.location_id,
    r.country_id, u.language_id, u.email, u.status, u.employee_code
FROM site_users u JOIN locations l ON l.location_id = u.location_id JOIN regions r ON r.region_id = l.region_id ";

        /// <summary>
        /// By id, or (without an id) by login e-mail and password, both of which must then match.
        /// Empty login/password with an id filter nothing. Returns null when no user matches.
        /// </summary>
        public UserDTO GetUser(int? id, string login, string password)
        {
            // Without an id or a login, nothing identifies a user, so no query runs.
            if ((id ?? 0) == 0 && string.IsNullOrEmpty(login))
            {
                return null;
            }
            // Traced cases: id 7 with no password returns user 7 without a password check; id 7
            // with a password also needs that exact stored password; no id with login "a@b" needs
            // both that e-mail and the stored password to match.
            return Db.QueryFirst<UserDTO>(UserSelect + @"WHERE (@id = 0 OR u.site_user_id = @id)
    AND (@login = '' OR lower(u.email) = lower(trim(@login)))
    AND ((@id <> 0 AND @pwd = '') OR u.password = @pwd)",
                new { id = id ?? 0, login = login ?? "", pwd = password ?? "" });
        }

        public IList<RoleRightsDTO> GetRoleRights(int roleId)
        {
            // Menus come back in sort_order, with ties broken by menu_id, each with its parent id.
            return Db.Query<RoleRightsDTO>(@"SELECT m.menu_id, m.menu_parent_id, m.menu_name, m.page_url
FROM menus m JOIN role_menus rm ON rm.menu_id = m.menu_id WHERE rm.role_id = @roleId ORDER BY m.sort_order, m.menu_id",
                new { roleId });
        }

        /// <summary>
        /// The user with that e-mail (any case), or null.
        /// </summary>
        public UserDTO IsValidEmail(string email)
        {
            return Db.QueryFirst<UserDTO>(UserSelect + "WHERE lower(u.email) = lower(trim(@email))", new { email = email ?? "" });
        }

        public bool ChangePassword(int userId, string newPassword)
        {
            // Returns true when a row was updated, so an unknown userId gives false.
            return Db.Execute("UPDATE site_users SET password = @newPassword WHERE site_user_id = @userId",
                new { userId, newPassword }) > 0;
        }

        /// <summary>
        /// Users with their role, location, region and country. Null or 0 filters nothing; the
        /// name filters match any part, ignoring case; status 1 is active, 2 inactive.
        /// </summary>
        public IList<UserRoleLocationRegionCountryDTO> GetUserRoleLocationRegionCountry(int? siteUserId = null, string name = null,
            string email = null, int? status = null, int? roleId = null, string roleName = null, int? locationId = null,
            string locationName = null, int? regionId = null, string regionName = null, int? countryId = null, string countryName = null)
        {
            // A status of 1 matches true, 2 matches false, and any other value matches both. Each
            // text filter is sent as "" when null, which strpos finds in every value, so only the
            // given parts narrow the list. All joins are inner, so a user lacking a role,
            // location, region or country row is never listed.
            return Db.Query<UserRoleLocationRegionCountryDTO>(@"SELECT u.site_user_id, u.name, u.email, u.employee_code, u.status,
    u.role_id, ro.role_name, u.location_id, l.location_name, l.region_id, r.region_name, r.country_id, c.country_name
FROM site_users u JOIN roles ro ON ro.role_id = u.role_id JOIN locations l ON l.location_id = u.location_id
    JOIN regions r ON r.region_id = l.region_id JOIN countries c ON c.country_id = r.country_id
WHERE (@id = 0 OR u.site_user_id = @id) AND strpos(lower(u.name), lower(@name)) > 0
    AND strpos(lower(u.email), lower(@email)) > 0 AND (@status NOT IN (1, 2) OR u.status = (@status = 1))
    AND (@roleId = 0 OR u.role_id = @roleId) AND strpos(lower(ro.role_name), lower(@roleName)) > 0
    AND (@locationId = 0 OR u.location_id = @locationId) AND strpos(lower(l.location_name), lower(@locationName)) > 0
    AND (@regionId = 0 OR l.region_id = @regionId) AND strpos(lower(r.region_name), lower(@regionName)) > 0
    AND (@countryId = 0 OR r.country_id = @countryId) AND strpos(lower(c.country_name), lower(@countryName)) > 0
ORDER BY u.name",
                new
                {
                    id = siteUserId ?? 0, name = name ?? "", email = email ?? "", status = status ?? 0, roleId = roleId ?? 0,
                    roleName = roleName ?? "", locationId = locationId ?? 0, locationName = locationName ?? "",
                    regionId = regionId ?? 0, regionName = regionName ?? "", countryId = countryId ?? 0, countryName = countryName ?? ""
                });
        }

        public IList<UserRoleLocationRegionCountryDTO> GetUserLocationRegionCountry()
        {
            // Calls the full search with every filter at its default, so it lists every user that
            // survives the joins.
            return GetUserRoleLocationRegionCountry();
        }

        /// <summary>
        /// The active users one role below roleId that such a user may manage: for role 4 those at
        /// the same location, role 3 in the same region, role 2 in the same country, role 1 all.
        /// </summary>
        public IList<ReporteesForUserCreationDTO> GetReporteesForUserCreation(int roleId, int locationId)
        {
            // The candidates have role roleId + 1, so roleId 3 with location 12 gives the active
            // role-4 users in location 12's region. A roleId outside 1 to 4 matches none of the
            // branches and returns no rows.
            return Db.Query<ReporteesForUserCreationDTO>(@"SELECT u.site_user_id, u.name
FROM site_users u JOIN locations l ON l.location_id = u.location_id JOIN regions r ON r.region_id = l.region_id
WHERE u.status AND u.role_id = @roleId + 1
    AND (@roleId = 1 OR (@roleId = 4 AND u.location_id = @locationId)
        OR (@roleId = 3 AND l.region_id = (SELECT region_id FROM locations WHERE location_id = @locationId))
        OR (@roleId = 2 AND r.country_id = (SELECT country_id FROM locations JOIN regions USING (region_id) WHERE location_id = @locationId)))
ORDER BY u.name",
                new { roleId, locationId });
        }

        /// <summary>
        /// Inserts the user when Site_User_Id is 0 (and sets it), else updates; then makes
        /// LinkedExecutiveIds the user's reportees.
        /// </summary>
        public void InsertUpdateUser(UserDTO user)
        {
            Db.Transaction(() =>
            {
                // The e-mail is trimmed before saving so that the trimmed lookups find it, and a
                // null Language_Id becomes 0 and then NULL through NULLIF.
                var args = new
                {
                    id = user.Site_User_Id, name = user.Name, email = (user.Email ?? "").Trim(), pwd = user.Password,
                    role = user.Role_Id, loc = user.Location_Id, lang = user.Language_Id ?? 0, code = user.Employee_Code,
                    status = user.Status
                };
                if (user.Site_User_Id == 0)
                {
                    user.Site_User_Id = (int)Db.Scalar(@"INSERT INTO site_users (name, email, password, role_id, location_id, language_id, employee_code, status)
VALUES (@name, @email, @pwd, @role, @loc, NULLIF(@lang, 0), @code, @status) RETURNING site_user_id", args);
                }
                else
                {
                    // COALESCE keeps the stored password when Password is null, so an edit can
                    // leave it unchanged; an empty string still overwrites it.
                    Db.Execute(@"UPDATE site_users SET name = @name, email = @email, password = COALESCE(@pwd, password), role_id = @role,
    location_id = @loc, language_id = NULLIF(@lang, 0), employee_code = @code, status = @status WHERE site_user_id = @id", args);
                }
                // This runs after the insert, so a new user's id is already set; a null
                // LinkedExecutiveIds clears every link of the user.
                InsertUpdateLinkedExecutives(user.LinkedExecutiveIds ?? new List<int>(), user.Site_User_Id);
            });
        }

        public bool IsEmailDuplicate(string email)
        {
            // Selects 1 for any user whose lowered e-mail equals the lowered, trimmed argument.
            return Db.Scalar("SELECT 1 FROM site_users WHERE lower(email) = lower(trim(@email))", new { email = email ?? "" }) != null;
        }

        /// <summary>
        /// Makes ids the manager's direct reportees, replacing the old links.
        /// </summary>
        public void InsertUpdateLinkedExecutives(IList<int> ids, int managerId)
        {
            // Both statements go in one command. The old links are deleted first; then DISTINCT
            // drops repeated ids and the WHERE drops a self-link. Ids [4, 4, 9] for manager 9
            // leave the single link from 9 to 4, and an empty list leaves no links.
            Db.Execute(@"DELETE FROM manager_executives WHERE manager_id = @managerId;
INSERT INTO manager_executives (manager_id, executive_id)
SELECT DISTINCT @managerId, e FROM unnest(@ids) e WHERE e <> @managerId",
                new { managerId, ids = (ids ?? new List<int>()).ToArray() });
        }
    }
}
