/*
 * Holds one role's fields, every one a string, including OrderSeq and Deleted. CreateUserVM keeps
 * a list of these in RoleList.
 */
namespace Utility.Core.Models.UserManagement
{

    public class Role
    {

        public string OrderSeq { get; set; }

        public string RoleName { get; set; }

        public string RoleDescription { get; set; }

        public string Location { get; set; }

        public string Status { get; set; }

        public string Deleted { get; set; }

        public string RoleId { get; set; }

        public string LocationId { get; set; }
    }
}
