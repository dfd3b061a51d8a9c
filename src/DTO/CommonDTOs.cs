/*
 * Serializable records for the location hierarchy, roles and parameter entries, filled by Db.Query
 * through name matching; each child points at its parent only by id (a region's Country_Id, a
 * location's Region_Id).
 */
using System;

namespace DTO
{
    [Serializable]
    public class CountryDTO
    {
        public int Country_Id { get; set; }
        public string Country_Name { get; set; }
    }

    [Serializable]
    public class RegionDTO
    {
        public int Region_Id { get; set; }
        public string Region_Name { get; set; }
        public int Country_Id { get; set; }
    }

    [Serializable]
    public class LocationDTO
    {
        public int Location_Id { get; set; }
        public string Location_Name { get; set; }
        public string Location_Name_BL { get; set; }
        public int Region_Id { get; set; }
    }

    [Serializable]
    public class RoleDTO
    {
        public int Role_Id { get; set; }
        public string Role_Name { get; set; }
    }

    /// <summary>
    /// One entry of a parameter list (business type, customer type, customer group, sales channel,
    /// shift, visit objective, language).
    /// </summary>
    [Serializable]
    public class ParameterDTO
    {
        /// <summary>
        /// Db.Query fills this from a column such as parameter_det_id, since both names reduce to
        /// parameterdetid.
        /// </summary>
        public int ParameterDetId { get; set; }
        public string Description { get; set; }
        public string DescriptionBL { get; set; }
    }
}
