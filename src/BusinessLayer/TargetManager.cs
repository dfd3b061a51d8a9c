using System.Collections.Generic;
using DataAccess;
using DTO;

namespace BusinessLayer
{
    public class TargetManager
    {
        /// <summary>
        /// The user's stored monthly targets of the year, by month (empty when none).
        /// </summary>
        public IList<TargetDTO> GetTarget(int userId, int year)
        {
            return Db.Query<TargetDTO>("SELECT * FROM targets WHERE site_user_id = @userId AND year = @year ORDER BY month",
                new { userId, year });
        }

        /// <summary>
        /// Inserts the rows whose Target_Id is 0 (a row for the same user, year and month is
        /// updated instead), updates the others.
        /// </summary>
        public void InsertUpdateTargets(IList<TargetDTO> targets)
        {
            Db.Transaction(() =>
            {
                foreach (TargetDTO t in targets)
                {
                    var args = new
                    {
                        id = t.Target_Id, userId = t.Site_User_Id, year = t.Year, month = t.Month, sales = t.Sales,
                        secondary = t.Secondary_Sales, collection = t.Collection
                    };
                    if (t.Target_Id == 0)
                    {
                        t.Target_Id = (int)Db.Scalar(@"INSERT INTO targets (site_user_id, year, month, sales, secondary_sales, collection)
VALUES (@userId, @year, @month, @sales, @secondary, @collection)
ON CONFLICT (site_user_id, year, month) DO UPDATE SET sales = EXCLUDED.sales, secondary_sales = EXCLUDED.secondary_sales,
    collection = EXCLUDED.collection RETURNING target_id", args);
                    }
                    else
                    {
                        Db.Execute(@"UPDATE targets SET site_user_id = @userId, year = @year, month = @month, sales = @sales,
    secondary_sales = @secondary, collection = @collection WHERE target_id = @id", args);
                    }
                }
            });
        }
    }
}
