namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Column names of MCS_PERMIT_SRVC_PROVIDER under which McsPermitSrvcProviderServiceImpl logs
    /// the inputs of a failed lookup.
    /// </summary>
    public static class McsPermitSrvcProviderFeildNames
    {
        public const string AccountNbr = "ACCOUNT_NBR";
    }
}
