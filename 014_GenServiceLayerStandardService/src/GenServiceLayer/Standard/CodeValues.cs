namespace GenServiceLayer.Standard
{
    /// <summary>
    /// Defaults of the holiday check: the working-day mask indexed by DayOfWeek (Sunday first,
    /// "Y" = working day, so Monday to Friday work) and whether the holiday table is read too.
    /// </summary>
    public static class HolidayConstants
    {
        public const string WEEK_DAY = "NYYYYYN";
        public const string CHECK_HOLIDAY_TABLE = "Y";
    }

    /// <summary>
    /// LOG_DEL of a comment row: deleted comments keep their row with "Y".
    /// </summary>
    public static class LogDelValue
    {
        public const string YES = "Y";
        public const string NO = "N";
    }

    /// <summary>
    /// ACCESS_LEVEL of a comment (code table ACSLVL): "P" is public, the only level outside
    /// users see.
    /// </summary>
    public static class AccessLevelValue
    {
        public const string PUBLIC = "P";
    }
}
