namespace IRPMvc.Core.Support
{
    /// <summary>CMVS customer types (CustType) the fleet page compares with.</summary>
    public static class BusinessTypeCode
    {
        public const string BUSINESS = "B";
    }
}
