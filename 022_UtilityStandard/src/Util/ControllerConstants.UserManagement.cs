namespace Utility.Standard.Util
{
    /// <summary>
    /// Members of ControllerConstants that 004's UserManagementController reads: the Y/N indicators of
    /// MV_USER, the user status and user type codes (MvUserDto.UserStatusInd "A" active; UserType "I"
    /// internal, as LoginController and IdentityController compare them) and the office type of the
    /// facility locations (CdLocationDaoSql.getCdLocationDtoList's default OFF_TYPE "F").
    /// </summary>
    public partial class ControllerConstants
    {
        public const string YesInd = "Y";
        public const string NoInd = "N";
        public const string NO_INDICATOR = "N";
        public const string ACTIVE = "A";
        public const string INTERNAL_USER = "I";
        public const string FACILITY = "F";
    }
}
