namespace Utility.Core.Util
{
    /// <summary>
    /// Values the vehicle pages compare and write: code values (CS), the grid's sort field names
    /// (FI, the column names the vehicle searches return) and IRP function codes (Function).
    /// </summary>
    public static class PageExtensionValue
    {
        public static class CS
        {
            public const string Y = "Y";
            public const string ID = "ID";
            public const string CT = "CT";
        }

        public static class FI
        {
            public const string FieldNameUNIT_NBR = "UNIT_NBR";
            public const string FieldNameVIN_ID = "VIN_ID";
            public const string FieldNamePLATE_NBR = "PLATE_NBR";
            public const string FieldNameVEH_ID = "VEH_ID";
            public const string FieldNameSEQ_NBR = "SEQ_NBR";
        }

        public static class Function
        {
            public const string RWC = "RWC";
        }
    }
}
