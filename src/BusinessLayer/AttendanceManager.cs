/*
 * Keeps at most one absences row per user and date, where on_leave tells leave from a plain
 * absence. All three methods read, write or remove that row by the same (site_user_id,
 * absent_date) pair.
 */
using System;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class AttendanceManager
    {
        /// <summary>
        /// The user's absence on that day (only of that kind when onLeave is given), or null.
        /// </summary>
        public AbsentDTO GetAbsent(int userId, DateTime date, bool? onLeave = null)
        {
            return Db.QueryFirst<AbsentDTO>(@"SELECT site_user_id, absent_date AS date, on_leave FROM absences
WHERE site_user_id = @userId AND absent_date = @date AND (@onLeave IS NULL OR on_leave = @onLeave)",
                new { userId, date, onLeave });
        }

        public void InsertAbsent(DateTime date, int userId, bool onLeave)
        {
            // When a row already exists for that user and date, only on_leave changes, so a second
            // call switches the kind of absence instead of adding a row.
            Db.Execute(@"INSERT INTO absences (site_user_id, absent_date, on_leave) VALUES (@userId, @date, @onLeave)
ON CONFLICT (site_user_id, absent_date) DO UPDATE SET on_leave = EXCLUDED.on_leave",
                new { userId, date, onLeave });
        }

        public void DeleteAbsent(DateTime date, int userId)
        {
            Db.Execute("DELETE FROM absences WHERE site_user_id = @userId AND absent_date = @date", new { userId, date });
        }
    }
}
