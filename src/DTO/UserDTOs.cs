/*
 * User records: the full user row, the menu entries a role may reach, short id-and-name lists of
 * executives and reportees, and the user search row that joins role and location hierarchy names.
 */
using System;
using System.Collections.Generic;

namespace DTO
{
    [Serializable]
    public class UserDTO
    {
        public int Site_User_Id { get; set; }
        public int Role_Id { get; set; }
        public string Login_Name { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public int Location_Id { get; set; }
        public int Country_Id { get; set; }
        /// <summary>
        /// Left null when the column is NULL, so "no language" differs from any id.
        /// </summary>
        public int? Language_Id { get; set; }
        public string Email { get; set; }
        public bool Status { get; set; }
        public string Employee_Code { get; set; }
        /// <summary>
        /// Db's type table names only int[], so an IList&lt;int&gt; passed as an argument gets no
        /// explicit parameter type.
        /// </summary>
        public IList<int> LinkedExecutiveIds { get; set; }
    }

    [Serializable]
    public class RoleRightsDTO
    {
        public int MenuId { get; set; }
        /// <summary>
        /// Stays null when the parent column is NULL, which keeps entries without a parent apart
        /// from a parent id of 0.
        /// </summary>
        public int? MenuParentId { get; set; }
        public string MenuName { get; set; }
        public string PageUrl { get; set; }
    }

    [Serializable]
    public class ManagerExecutivesDTO
    {
        public int Site_User_Id { get; set; }
        public string Site_User_Name { get; set; }
    }

    [Serializable]
    public class ReporteesForUserCreationDTO
    {
        public int Site_User_Id { get; set; }
        public string Name { get; set; }
    }

    [Serializable]
    public class UserRoleLocationRegionCountryDTO
    {
        public int Site_User_Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Employee_Code { get; set; }
        public bool Status { get; set; }
        public int Role_Id { get; set; }
        public string Role_Name { get; set; }
        public int Location_Id { get; set; }
        public string Location_Name { get; set; }
        public int Region_Id { get; set; }
        public string Region_Name { get; set; }
        public int Country_Id { get; set; }
        public string Country_Name { get; set; }
    }
}
