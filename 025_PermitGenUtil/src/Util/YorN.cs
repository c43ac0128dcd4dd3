namespace PermitGenUtil.Util
{
    /// <summary>
    /// The yes/no flag values stored in special-field values and rules.
    /// </summary>
    public static class YorN
    {
        public const string YES = "Y";
        public const string NO = "N";
    }
}
