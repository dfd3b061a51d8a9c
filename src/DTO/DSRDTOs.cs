/*
 * Records for daily sales reports: VisitDTO is what the visit page fills for saving, DSRDTO and
 * DSRHeaderDTO mirror a stored visit and its day header, linked through DSR_Head_Id, the grid rows
 * join in customer, contact and location names, and AbsentDTO pairs a user and date with an
 * OnLeave flag. The visit rows repeat the same figures (collection, secondary sales, LPO received,
 * discount, sales return) with differing nullability, so a NULL from the database becomes 0 in an
 * int field but stays null in a TimeSpan? field.
 */
using System;

namespace DTO
{
    /// <summary>
    /// A visit as the AddVisit page fills it for VisitManager.InsertVisit / UpdateVisit.
    /// </summary>
    [Serializable]
    public class VisitDTO
    {
        public int DSR_Id { get; set; }
        /// <summary>
        /// Null is allowed here, unlike DSRDTO.Customer_Id, where a NULL column leaves 0.
        /// </summary>
        public int? Customer_Id { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Name_BL { get; set; }
        public int Location_Id { get; set; }
        public int? Contact_Id { get; set; }
        public string Contact_Name { get; set; }
        public string Contact_Name_BL { get; set; }
        public string Department { get; set; }
        public string Department_BL { get; set; }
        public string Mobile { get; set; }
        public int Site_User_Id { get; set; }
        /// <summary>
        /// Db sends a DateTime argument as a date, so any time of day on this value is not passed
        /// to the database.
        /// </summary>
        public DateTime Date { get; set; }
        public int Objective { get; set; }
        /// <summary>
        /// Not nullable, unlike the TimeSpan? times of stored visits, so an unset time is
        /// TimeSpan.Zero.
        /// </summary>
        public TimeSpan Time_In { get; set; }
        public TimeSpan Time_Out { get; set; }
        public int Time_w_Merchandiser { get; set; }
        public int Collection { get; set; }
        public int Secondary_Sales { get; set; }
        public int Sales_LPO_Received { get; set; }
        public int Discount { get; set; }
        public int Sales_Return { get; set; }
        public string Remarks { get; set; }
        public int Updated_By { get; set; }
    }

    /// <summary>
    /// A stored visit as DSRManager.GetDSR returns it. Objective is the parameter id as text.
    /// </summary>
    [Serializable]
    public class DSRDTO
    {
        public int DSR_Id { get; set; }
        public int DSR_Head_Id { get; set; }
        public DateTime Date { get; set; }
        public int Customer_Id { get; set; }
        public int? Contact_Id { get; set; }
        /// <summary>
        /// When the column is numeric, Db.Query converts it with Convert.ChangeType, so a value of
        /// 5 arrives as "5".
        /// </summary>
        public string Objective { get; set; }
        /// <summary>
        /// Stays null when the column is NULL, because Db.Query skips NULL columns instead of
        /// assigning them.
        /// </summary>
        public TimeSpan? Time_In { get; set; }
        public TimeSpan? Time_Out { get; set; }
        /// <summary>
        /// A NULL figure leaves 0 here, so a missing figure and a zero look the same.
        /// </summary>
        public int Time_w_Merchandiser { get; set; }
        public int Collection { get; set; }
        public int Secondary_Sales { get; set; }
        public int Sales_LPO_Received { get; set; }
        public int Discount { get; set; }
        public int Sales_Return { get; set; }
        public string Remarks { get; set; }
    }

    /// <summary>
    /// A user's DSR header for one day. Shift is the shift parameter id as text, or null.
    /// </summary>
    [Serializable]
    public class DSRHeaderDTO
    {
        public int DSR_Head_Id { get; set; }
        public int Site_User_Id { get; set; }
        public DateTime Date { get; set; }
        public string Shift { get; set; }
        /// <summary>
        /// Each of the four times stays null until its column holds a value.
        /// </summary>
        public TimeSpan? Morning_Time_In { get; set; }
        public TimeSpan? Morning_Time_Out { get; set; }
        public TimeSpan? Evening_Time_In { get; set; }
        public TimeSpan? Evening_Time_Out { get; set; }
        public string Remarks { get; set; }
    }

    /// <summary>
    /// A row of the DSR entry grid (Executive/DSREntry.aspx): one visit of the day.
    /// </summary>
    [Serializable]
    public class DSRContactCustomerLocationDTO
    {
        public DateTime Date { get; set; }
        public int DSR_Id { get; set; }
        public int Customer_Id { get; set; }
        /// <summary>
        /// Not nullable, unlike DSRDTO.Contact_Id, so a visit whose contact column is NULL shows 0
        /// here.
        /// </summary>
        public int Contact_Id { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Name_BL { get; set; }
        public string Contact_Name { get; set; }
        public string Contact_Name_BL { get; set; }
        public string Location_Name { get; set; }
        public string Location_Name_BL { get; set; }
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

    [Serializable]
    public class AbsentDTO
    {
        public int Site_User_Id { get; set; }
        public DateTime Date { get; set; }
        public bool OnLeave { get; set; }
    }

    /// <summary>
    /// A row of the landing-page grids: Attendance is "Present", "Absent" or "OnLeave"; DSR is "Yes" or "No".
    /// </summary>
    [Serializable]
    public class AttendanceDSRDTO
    {
        public DateTime Date { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; }
        public string Attendance { get; set; }
        public string DSR { get; set; }
        /// <summary>
        /// DSR_Id and DSR_Head_Id stay 0 when the query gives NULL for them, since Db.Query leaves
        /// skipped columns at their defaults.
        /// </summary>
        public int DSR_Id { get; set; }
        public int DSR_Head_Id { get; set; }
    }
}
