/*
 * Builds an executive's monthly target-versus-actual figures and visit list, and a manager report
 * over the executives reachable through CommonManager.ExecutivesBelow. A month range runs from the
 * 1st to the last day, found by adding a month and stepping back one day, so any day in a 30-day
 * month gives the 1st to the 30th. The manager report extends the shared WITH clause with filter,
 * day and per-day CTEs, then picks one of two final SELECTs.
 */
using System;
using System.Collections.Generic;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class ReportManager
    {
        /// <summary>
        /// The month's visit sums (collection, LPO, secondary sales) against that month's target row.
        /// </summary>
        public ExecutiveTargetsActualsDTO GetExecutiveTargetsActuals(DateTime month, int userId)
        {
            DateTime start = new DateTime(month.Year, month.Month, 1);
            // The single-row derived table one ensures a row comes back even with no target and no
            // visits, so every figure falls back to 0. The target row, at most one per user, year
            // and month, repeats on each visit row; max reads it once while the sums still count
            // each visit.
            return Db.QueryFirst<ExecutiveTargetsActualsDTO>(@"SELECT COALESCE(sum(v.collection), 0) AS collection_actual,
    COALESCE(sum(v.sales_lpo_received), 0) AS lpo_actual, COALESCE(sum(v.secondary_sales), 0) AS secondary_sales_actual,
    COALESCE(max(t.collection), 0) AS collection_target, COALESCE(max(t.sales), 0) AS lpo_target,
    COALESCE(max(t.secondary_sales), 0) AS secondary_sales_target
FROM (SELECT 1) one
    LEFT JOIN targets t ON t.site_user_id = @userId AND t.year = @year AND t.month = @month
    LEFT JOIN dsr_headers h ON h.site_user_id = @userId AND h.dsr_date BETWEEN @from AND @to
    LEFT JOIN visits v ON v.dsr_head_id = h.dsr_head_id",
                new { userId, year = start.Year, month = start.Month, from = start, to = start.AddMonths(1).AddDays(-1) });
        }

        /// <summary>
        /// The user's visits of the month, newest first.
        /// </summary>
        public IList<ExecutiveReportDTO> GetExecutiveReport(DateTime month, int userId)
        {
            DateTime start = new DateTime(month.Year, month.Month, 1);
            // Only the year and month of the argument matter, because the day is replaced by the
            // 1st.
            return Db.Query<ExecutiveReportDTO>(DSRManager.VisitRows, new { userId, from = start, to = start.AddMonths(1).AddDays(-1) });
        }

        /// <summary>
        /// Figures of the active executives below userId (only salespersonId when given) whose
        /// location/region/country match the non-zero filters, for each day from..to (to null: from):
        /// one row a day, or (perSalesperson) one row per executive and day. customerType "1" counts
        /// only key-account customers' visits, "2" only the others. Times are in minutes.
        /// </summary>
        public IList<ManagerReportDTO> GetManagerReport(DateTime? from, DateTime? to, int? countryId, int? regionId, int? locationId,
            string customerType, int userId, int? salespersonId = null, bool perSalesperson = false)
        {
            // Without a start date there is no day range, so no query runs; a null to means the
            // single day from.
            if (from == null)
            {
                return new List<ManagerReportDTO>();
            }
            // ex narrows the executives by the non-zero filters, and days lists each date
            // from..to, which is empty when to is before from. CROSS JOIN gives every executive a
            // row for every day, with or without a header. The lateral subquery totals that
            // header's visits: ct '1' keeps key-account customers, '2' the others, and any other
            // value keeps all. Office minutes add both shifts, each counting 0 when a time is
            // missing, so 09:00-13:00 and 15:00-18:00 give 240 + 180 = 420. The per-day SELECT
            // counts headers as submitted and names the executives without one.
            return Db.Query<ManagerReportDTO>(CommonManager.ExecutivesBelow + @", ex AS (
    SELECT e.site_user_id, e.name FROM executives e JOIN locations l ON l.location_id = e.location_id
        JOIN regions r ON r.region_id = l.region_id
    WHERE (@sp = 0 OR e.site_user_id = @sp) AND (@loc = 0 OR e.location_id = @loc) AND (@reg = 0 OR l.region_id = @reg)
        AND (@cty = 0 OR r.country_id = @cty)),
days AS (SELECT g::date AS dt FROM generate_series(@from, @to, interval '1 day') g),
x AS (
    SELECT d.dt, ex.name, h.dsr_head_id, a.absence_id, s.*,
        COALESCE(EXTRACT(EPOCH FROM h.morning_time_out - h.morning_time_in)::int / 60, 0)
            + COALESCE(EXTRACT(EPOCH FROM h.evening_time_out - h.evening_time_in)::int / 60, 0) AS office
    FROM days d CROSS JOIN ex
        LEFT JOIN dsr_headers h ON h.site_user_id = ex.site_user_id AND h.dsr_date = d.dt
        LEFT JOIN absences a ON a.site_user_id = ex.site_user_id AND a.absent_date = d.dt
        LEFT JOIN LATERAL (
            SELECT count(*) AS visit_count, sum(v.sales_lpo_received) AS sales, sum(v.secondary_sales) AS secondary_sales,
                sum(v.collection) AS collection, sum(v.discount) AS discount, sum(v.sales_return) AS sales_return,
                sum(EXTRACT(EPOCH FROM v.time_out - v.time_in)::int / 60) AS time_customer,
                sum(v.time_w_merchandiser) AS time_merchandiser
            FROM visits v JOIN customers c ON c.customer_id = v.customer_id
            WHERE v.dsr_head_id = h.dsr_head_id AND (@ct NOT IN ('1', '2') OR c.key_account = (@ct = '1'))) s ON TRUE)
" + (perSalesperson
                ? @"SELECT dt AS date, name AS executive_name, CASE WHEN absence_id IS NULL THEN 'Yes' ELSE 'No' END AS present,
    CASE WHEN dsr_head_id IS NULL THEN 0 ELSE 1 END AS dsr_submitted, visit_count AS total_customer_visited, sales,
    secondary_sales, collection, discount, sales_return, time_customer, time_merchandiser, office AS time_in_office
FROM x ORDER BY dt, name"
                : @"SELECT d.dt AS date, count(x.dsr_head_id) AS dsr_submitted,
    COALESCE(string_agg(CASE WHEN x.dsr_head_id IS NULL THEN x.name END, ', ' ORDER BY x.name), '') AS dsr_not_submitted_by,
    sum(x.visit_count) AS total_customer_visited, sum(x.sales) AS sales, sum(x.secondary_sales) AS secondary_sales,
    sum(x.collection) AS collection, sum(x.discount) AS discount, sum(x.sales_return) AS sales_return,
    sum(x.time_customer) AS time_customer, sum(x.time_merchandiser) AS time_merchandiser, sum(x.office) AS time_in_office
FROM days d LEFT JOIN x ON x.dt = d.dt GROUP BY d.dt ORDER BY d.dt"),
                new
                {
                    userId, sp = salespersonId ?? 0, loc = locationId ?? 0, reg = regionId ?? 0, cty = countryId ?? 0,
                    from = from.Value, to = (to ?? from).Value, ct = customerType ?? ""
                });
        }
    }
}
