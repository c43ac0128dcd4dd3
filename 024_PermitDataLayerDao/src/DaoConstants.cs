namespace PermitDataLayer.Dao
{
    /// <summary>
    /// Column and parameter names of the bond tables (MCS_PERMIT_BOND and its history); each name
    /// is used both to bind @NAME and to read the column of the same name.
    /// </summary>
    public static class DaoConstants
    {
        public const string ACCOUNT_NBR = "ACCOUNT_NBR";
        public const string BONDHOLDER_NAME = "BONDHOLDER_NAME";
        public const string BOND_EFF_DT = "BOND_EFF_DT";
        public const string BOND_STATUS = "BOND_STATUS";
        public const string BOND_STATUS_DT = "BOND_STATUS_DT";
        public const string BOND_UID = "BOND_UID";
        public const string CASH_BOND_M = "CASH_BOND_M";
        public const string CASH_BOND_NBR = "CASH_BOND_NBR";
        public const string CASH_BOND_POST_DT = "CASH_BOND_POST_DT";
        public const string CREATE_TS = "CREATE_TS";
        public const string CREATE_USERID = "CREATE_USERID";
        public const string FROM_DATE = "FROM_DATE";
        public const string LAST_UPD_TS = "LAST_UPD_TS";
        public const string LAST_UPD_USERID = "LAST_UPD_USERID";
        public const string MCS_COMMENT = "MCS_COMMENT";
        public const string SURETY_BOND_COMPANY = "SURETY_BOND_COMPANY";
        public const string SURETY_BOND_EXP_DT = "SURETY_BOND_EXP_DT";
        public const string SURETY_BOND_M = "SURETY_BOND_M";
        public const string SURETY_BOND_NBR = "SURETY_BOND_NBR";
        public const string TO_DATE = "TO_DATE";
    }
}
