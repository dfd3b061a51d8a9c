/*
 * Reads and writes a user's daily report. One dsr_headers row per user and date holds the shift
 * and office times, and visits rows hang from it by dsr_head_id. VisitRows is the shared visit
 * listing, which ReportManager reuses for a whole month.
 */
using System;
using System.Collections.Generic;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class DSRManager
    {
        /// <summary>
        /// Visits of a user between @from and @to (dates), newest first, with every name the grids show.
        /// </summary>
        internal const string VisitRows = @"SELECT h.dsr_date AS date, v.dsr_id, v.customer_id, v.contact_id, c.customer_name,
    c.customer_name_bl, ct.contact_name, ct.contact_name_bl, ct.department, ct.department_bl, l.location_name, l.location_name_bl,
    o.description AS objective, o.description_bl AS objective_bl, v.time_in, v.time_out, v.time_w_merchandiser, v.collection,
    v.secondary_sales, v.sales_lpo_received, v.discount, v.sales_return, v.remarks
FROM visits v JOIN dsr_headers h ON h.dsr_head_id = v.dsr_head_id JOIN customers c ON c.customer_id = v.customer_id
    JOIN locations l ON l.location_id = c.location_id LEFT JOIN contacts ct ON ct.contact_id = v.contact_id
    LEFT JOIN parameter_details o ON o.parameter_det_id = v.objective
WHERE h.site_user_id = @userId AND h.dsr_date BETWEEN @from AND @to
ORDER BY h.dsr_date DESC, v.time_in DESC, v.dsr_id DESC";

        public DSRDTO GetDSR(int dsrId)
        {
            return Db.QueryFirst<DSRDTO>(@"SELECT v.*, h.dsr_date AS date FROM visits v
JOIN dsr_headers h ON h.dsr_head_id = v.dsr_head_id WHERE v.dsr_id = @dsrId", new { dsrId });
        }

        public DSRHeaderDTO GetDsrHeader(int userId, DateTime date)
        {
            // dsr_date is selected a second time under the alias date, as GetDSR does for visits.
            return Db.QueryFirst<DSRHeaderDTO>(@"SELECT *, dsr_date AS date FROM dsr_headers
WHERE site_user_id = @userId AND dsr_date = @date", new { userId, date });
        }

        /// <summary>
        /// Creates or updates the user's header of that day; shift "0" or empty stores no shift.
        /// </summary>
        public void InsertUpdateDSRHeader(DateTime date, string shift, TimeSpan? morningIn, TimeSpan? morningOut,
            TimeSpan? eveningIn, TimeSpan? eveningOut, string remarks, int userId)
        {
            int shiftId;
            // A shift of "3" is stored as 3, while "0", "", null or any non-number parse to 0,
            // which NULLIF turns into NULL. On an existing header, every time and the remarks are
            // overwritten, nulls included.
            Db.Execute(@"INSERT INTO dsr_headers (site_user_id, dsr_date, shift, morning_time_in, morning_time_out, evening_time_in,
    evening_time_out, remarks) VALUES (@userId, @date, NULLIF(@shift, 0), @morningIn, @morningOut, @eveningIn, @eveningOut, @remarks)
ON CONFLICT (site_user_id, dsr_date) DO UPDATE SET shift = EXCLUDED.shift, morning_time_in = EXCLUDED.morning_time_in,
    morning_time_out = EXCLUDED.morning_time_out, evening_time_in = EXCLUDED.evening_time_in,
    evening_time_out = EXCLUDED.evening_time_out, remarks = EXCLUDED.remarks",
                new
                {
                    userId, date, shift = int.TryParse(shift, out shiftId) ? shiftId : 0, morningIn, morningOut, eveningIn,
                    eveningOut, remarks
                });
        }

        /// <summary>
        /// The user's visits of that day with customer, contact and location names in both languages.
        /// </summary>
        public IList<DSRContactCustomerLocationDTO> GetDsrContactCustomerLocation(int userId, DateTime date)
        {
            // Passing the date as both ends narrows the shared listing to that single day.
            return Db.Query<DSRContactCustomerLocationDTO>(VisitRows, new { userId, from = date, to = date });
        }
    }
}
