/*
 * Report records: TargetDTO holds one user's targets for a month, ExecutiveTargetsActualsDTO sets
 * each target beside its actual, ExecutiveReportDTO is one visit row of an executive's month
 * report, and ManagerReportDTO carries the summed figures of the manager reports.
 */
using System;

namespace DTO
{
    [Serializable]
    public class TargetDTO
    {
        public int Target_Id { get; set; }
        public int Site_User_Id { get; set; }
        /// <summary>
        /// The period is given as separate Year and Month numbers, not as a date.
        /// </summary>
        public int Year { get; set; }
        public int Month { get; set; }
        /// <summary>
        /// Left null when the column is NULL, so an unset target stays distinct from a target of 0.
        /// </summary>
        public int? Sales { get; set; }
        public int? Secondary_Sales { get; set; }
        public int? Collection { get; set; }
    }

    [Serializable]
    public class ExecutiveTargetsActualsDTO
    {
        /// <summary>
        /// Non-nullable ints: a NULL total comes through as 0.
        /// </summary>
        public int Collection_Actual { get; set; }
        public int Collection_Target { get; set; }
        public int Lpo_Actual { get; set; }
        public int Lpo_Target { get; set; }
        public int Secondary_Sales_Actual { get; set; }
        public int Secondary_Sales_Target { get; set; }
    }

    /// <summary>
    /// A row of the executive's month report (Executive/DSRReport.aspx): one visit.
    /// </summary>
    [Serializable]
    public class ExecutiveReportDTO
    {
        public DateTime Date { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Name_BL { get; set; }
        public string Contact_Name { get; set; }
        public string Contact_Name_BL { get; set; }
        public string Department { get; set; }
        public string Department_BL { get; set; }
        public string Objective { get; set; }
        public string Objective_BL { get; set; }
        public TimeSpan? Time_In { get; set; }
        public TimeSpan? Time_Out { get; set; }
        public int Time_w_Merchandiser { get; set; }
        public int Collection { get; set; }
        public int Secondary_Sales { get; set; }
        public int Sales_LPO_Received { get; set; }
        public int Discount { get; set; }
        public int Sales_Return { get; set; }
        public string Remarks { get; set; }
    }

    /// <summary>
    /// A row of the manager reports: per day (TeamReport) or per executive and day
    /// (SalesPersonReport, SummaryDayReport). Times are in minutes.
    /// </summary>
    [Serializable]
    public class ManagerReportDTO
    {
        /// <summary>
        /// Nullable: a row whose date column is NULL keeps null here rather than DateTime.MinValue.
        /// </summary>
        public DateTime? Date { get; set; }
        public string Executive_Name { get; set; }
        public string Present { get; set; }
        public int DSR_Submitted { get; set; }
        public string DSR_NotSubmittedBy { get; set; }
        /// <summary>
        /// Decimal fields accept any numeric column, since Db.Query converts with
        /// Convert.ChangeType when the value is not already a decimal (a bigint count of 12 becomes
        /// 12m).
        /// </summary>
        public decimal Total_Customer_Visited { get; set; }
        public decimal Sales { get; set; }
        public decimal Secondary_Sales { get; set; }
        public decimal Collection { get; set; }
        public decimal Discount { get; set; }
        public decimal Sales_Return { get; set; }
        public decimal Time_Customer { get; set; }
        public decimal Time_Merchandiser { get; set; }
        public decimal Time_In_Office { get; set; }
    }
}
