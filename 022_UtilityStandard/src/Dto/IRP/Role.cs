using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Roles Master Class to store Roles Master Details
    /// </summary>
    public class Role
    {
        /// <summary>
        /// Plain holder; all values default to zero, null or DateTime.MinValue.
        /// </summary>
        public int RoleId { get; set; }
        public string RoleName { get; set; }
        public string Desc { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }       
    }
}
