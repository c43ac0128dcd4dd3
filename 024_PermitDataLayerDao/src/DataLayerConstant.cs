/*
 * Gathers the names PermitWebProcessDaoSql uses for MCS_PERMIT_WEB_PROCESS columns and one
 * CD_PERMIT_TYPE column, along with the integer that marks a numeric filter as not given. Because
 * each member is const, its value is compiled into the code that uses it, so changing one means
 * rebuilding those callers.
 */
namespace PermitDataLayer.Dao
{
    /// <summary>
    /// Column names of MCS_PERMIT_WEB_PROCESS and CD_PERMIT_TYPE used by PermitWebProcessDaoSql to
    /// bind parameters and read columns, and the "not given" value of numeric filters.
    /// </summary>
    public static class DataLayerConstant
    {
        /// <summary>
        /// This is the only name here from CD_PERMIT_TYPE, while the rest are
        /// MCS_PERMIT_WEB_PROCESS columns.
        /// </summary>
        public const string CD_PERMIT_TYPE_PERMIT_NAME_FIELD = "PERMIT_NAME";
        /// <summary>
        /// Each value serves as both the @ parameter name and the column read from the reader, so
        /// it must match the column name exactly.
        /// </summary>
        public const string MCS_PERMIT_WEB_PROCESS_ACCOUNT_NBR_FIELD = "ACCOUNT_NBR";
        public const string MCS_PERMIT_WEB_PROCESS_APPLICATION_NBR_FIELD = "APPLICATION_NBR";
        public const string MCS_PERMIT_WEB_PROCESS_CREATE_TS_FIELD = "CREATE_TS";
        public const string MCS_PERMIT_WEB_PROCESS_IMAGEFILE_FIELD = "IMAGEFILE";
        public const string MCS_PERMIT_WEB_PROCESS_LAST_UPD_TS_FIELD = "LAST_UPD_TS";
        public const string MCS_PERMIT_WEB_PROCESS_LAST_UPD_USERID_FIELD = "LAST_UPD_USERID";
        public const string MCS_PERMIT_WEB_PROCESS_OFFICE_ID_FIELD = "OFFICE_ID";
        public const string MCS_PERMIT_WEB_PROCESS_PERMIT_CCYY_FIELD = "PERMIT_CCYY";
        public const string MCS_PERMIT_WEB_PROCESS_PERMIT_CD_FIELD = "PERMIT_CD";
        public const string MCS_PERMIT_WEB_PROCESS_PERMIT_MM_FIELD = "PERMIT_MM";
        public const string MCS_PERMIT_WEB_PROCESS_PRIORITY_IND_FIELD = "PRIORITY_IND";
        public const string MCS_PERMIT_WEB_PROCESS_SEQ_NBR_FIELD = "SEQ_NBR";
        public const string MCS_PERMIT_WEB_PROCESS_SRVC_LOCATION_FIELD = "SRVC_LOCATION";
        public const string MCS_PERMIT_WEB_PROCESS_STATUS_IND_FIELD = "STATUS_IND";
        public const string MCS_PERMIT_WEB_PROCESS_SUBMITTED_DT_FIELD = "SUBMITTED_DT";
        public const string MCS_PERMIT_WEB_PROCESS_SUP_NBR_FIELD = "SUP_NBR";
        public const string MCS_PERMIT_WEB_PROCESS_SUP_TYPE_IND_FIELD = "SUP_TYPE_IND";
        public const string MCS_PERMIT_WEB_PROCESS_UID1_FIELD = "UID1";
        public const string MCS_PERMIT_WEB_PROCESS_WEB_USERID_FIELD = "WEB_USERID";
        /// <summary>
        /// A numeric filter equal to -1 counts as not given, so -1 cannot also be searched for as a
        /// real value.
        /// </summary>
        public const int NEGATIVE_ONE_VALUE = -1;
    }
}
