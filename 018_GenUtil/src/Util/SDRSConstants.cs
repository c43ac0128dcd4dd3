namespace GenUtil.Util
{
    /// <summary>
    /// Values of the routing restrictions' Warning column (SDRS restriction layers): a hard
    /// restriction or a warning only.
    /// </summary>
    public static class SDRSConstants
    {
        public const int RESTRICTION = 0;
        public const int WARNING = 1;
    }
}
