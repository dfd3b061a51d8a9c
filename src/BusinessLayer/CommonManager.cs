/*
 * Serves lookup lists (countries, regions, locations, roles and typed parameter rows) and two
 * views built on the manager_executives links: who reports to a manager, and each user's
 * attendance and DSR state per day. The filtered lookups share one convention: a null or 0 id and
 * a null or empty name drop that filter, because the arguments are sent as 0 and "" and the SQL
 * tests for those values. ExecutivesBelow is an open WITH clause that other queries extend.
 */
using System;
using System.Collections.Generic;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class CommonManager
    {
        /// <summary>
        /// The executives (users with role 5, active) below the manager through the links, at any depth.
        /// </summary>
        internal const string ExecutivesBelow = @"WITH RECURSIVE below(id) AS (
    SELECT executive_id FROM manager_executives WHERE manager_id = @userId
    UNION SELECT m.executive_id FROM manager_executives m JOIN below b ON m.manager_id = b.id),
executives AS (SELECT u.* FROM site_users u JOIN below b ON b.id = u.site_user_id WHERE u.role_id = 5 AND u.status)
";

        public IList<CountryDTO> GetCountry(int? id = null, string name = null)
        {
            // In PostgreSQL, strpos with an empty search string returns 1, so a null name matches
            // every row, while "ger" matches any country whose lowered name contains it. An id of
            // 0 cannot be searched for, because 0 means no filter.
            return Db.Query<CountryDTO>(@"SELECT country_id, country_name FROM countries
WHERE (@id = 0 OR country_id = @id) AND strpos(lower(country_name), lower(@name)) > 0 ORDER BY country_name",
                new { id = id ?? 0, name = name ?? "" });
        }

        public IList<RegionDTO> GetRegion(int? id = null, string name = null, int? countryId = null)
        {
            return Db.Query<RegionDTO>(@"SELECT region_id, region_name, country_id FROM regions
WHERE (@id = 0 OR region_id = @id) AND strpos(lower(region_name), lower(@name)) > 0 AND (@countryId = 0 OR country_id = @countryId)
ORDER BY region_name",
                new { id = id ?? 0, name = name ?? "", countryId = countryId ?? 0 });
        }

        public IList<LocationDTO> GetLocation(int? id = null, string name = null, int? regionId = null)
        {
            return Db.Query<LocationDTO>(@"SELECT location_id, location_name, location_name_bl, region_id FROM locations
WHERE (@id = 0 OR location_id = @id) AND strpos(lower(location_name), lower(@name)) > 0 AND (@regionId = 0 OR region_id = @regionId)
ORDER BY location_name",
                new { id = id ?? 0, name = name ?? "", regionId = regionId ?? 0 });
        }

        public IList<RoleDTO> GetRole(int? id = null, string name = null)
        {
            return Db.Query<RoleDTO>(@"SELECT role_id, role_name FROM roles
WHERE (@id = 0 OR role_id = @id) AND strpos(lower(role_name), lower(@name)) > 0 ORDER BY role_id",
                new { id = id ?? 0, name = name ?? "" });
        }

        /// <summary>
        /// It is internal and static so that CustomerManager reads its own parameter types through
        /// the same query.
        /// </summary>
        internal static IList<ParameterDTO> GetParameters(string type)
        {
            return Db.Query<ParameterDTO>(@"SELECT parameter_det_id, description, description_bl FROM parameter_details
WHERE parameter_type = @type ORDER BY parameter_det_id", new { type });
        }

        public IList<ParameterDTO> GetLanguages()
        {
            return GetParameters("LANGUAGE");
        }

        public IList<ParameterDTO> GetSalesChannel()
        {
            return GetParameters("SALES_CHANNEL");
        }

        public IList<ParameterDTO> GetShiftNames()
        {
            return GetParameters("SHIFT");
        }

        public IList<ParameterDTO> GetVisitObjective()
        {
            return GetParameters("VISIT_OBJECTIVE");
        }

        /// <summary>
        /// all false: the users linked directly to the manager; true: every active executive below
        /// the manager through the links.
        /// </summary>
        public IList<ManagerExecutivesDTO> GetLinkedExecutives(int managerId, bool all)
        {
            // Only the all branch reaches past the first level and filters on role 5 and active
            // status; the direct branch returns any linked user, active or not. Both branches call
            // the manager @userId, so one argument object fits either SQL.
            return Db.Query<ManagerExecutivesDTO>(all
                ? ExecutivesBelow + "SELECT site_user_id, name AS site_user_name FROM executives ORDER BY name"
                : @"SELECT u.site_user_id, u.name AS site_user_name FROM manager_executives m
JOIN site_users u ON u.site_user_id = m.executive_id WHERE m.manager_id = @userId ORDER BY u.name",
                new { userId = managerId });
        }

        /// <summary>
        /// Attendance and DSR state: with days, the user's last days ending today (newest first);
        /// with a date, each user linked directly to userId (only executiveId when given) that day.
        /// </summary>
        public IList<AttendanceDSRDTO> GetAttandanceAndDSR(int? days, DateTime? date, int userId, int? executiveId)
        {
            // When there is neither a positive day count nor a date, there is nothing to list and
            // no query runs.
            if ((days ?? 0) <= 0 && date == null)
            {
                return new List<AttendanceDSRDTO>();
            }
            // CTE p holds the (user, day) pairs, and only one branch feeds it. With days 3 it
            // holds the user alone for today and the two days before; with days 0 and a date it
            // holds each direct reportee for that date. When both are given, days wins and the
            // date is ignored. A missing absence row means Present, and dsr_id is the lowest visit
            // id under the day's header, or 0 when there is no header or no visit.
            return Db.Query<AttendanceDSRDTO>(@"WITH p(uid, dt) AS (
    SELECT @userId, g::date FROM generate_series(CURRENT_DATE - (@days - 1), CURRENT_DATE, interval '1 day') g WHERE @days > 0
    UNION ALL SELECT m.executive_id, @date FROM manager_executives m
    WHERE @days <= 0 AND m.manager_id = @userId AND (@exec = 0 OR m.executive_id = @exec))
SELECT p.dt AS date, u.site_user_id AS user_id, u.name,
    CASE WHEN a.absence_id IS NULL THEN 'Present' WHEN a.on_leave THEN 'OnLeave' ELSE 'Absent' END AS attendance,
    CASE WHEN h.dsr_head_id IS NULL THEN 'No' ELSE 'Yes' END AS dsr, COALESCE(h.dsr_head_id, 0) AS dsr_head_id,
    COALESCE((SELECT min(v.dsr_id) FROM visits v WHERE v.dsr_head_id = h.dsr_head_id), 0) AS dsr_id
FROM p JOIN site_users u ON u.site_user_id = p.uid
    LEFT JOIN absences a ON a.site_user_id = p.uid AND a.absent_date = p.dt
    LEFT JOIN dsr_headers h ON h.site_user_id = p.uid AND h.dsr_date = p.dt
ORDER BY p.dt DESC, u.name",
                new { days = days ?? 0, date = date ?? DateTime.Today, userId, exec = executiveId ?? 0 });
        }
    }
}
