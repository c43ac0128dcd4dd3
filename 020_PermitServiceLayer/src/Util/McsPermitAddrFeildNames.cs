namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Column names of MCS_PERMIT_ADDR under which McsPermitAddrServiceImpl logs the inputs of a
    /// failed lookup.
    /// </summary>
    public static class McsPermitAddrFeildNames
    {
        public const string AccountNbr = "ACCOUNT_NBR";
        public const string HistoryUid = "HIST_UID";
        public const string Uid = "ADDR_UID";
    }
}
