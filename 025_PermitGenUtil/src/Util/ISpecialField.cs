namespace PermitGenUtil.Util
{
    /// <summary>
    /// Codes of a permit special field: its field type (PermitSpecialFieldDto.FieldType, the
    /// SFType of the SF controls), the rule names of FieldValidations ("NAME=VALUE#NAME=VALUE")
    /// and the DATATYPE values. The data-type codes are those the permit services check
    /// (A, D, KG, MTR, MM, N, T, E).
    /// </summary>
    public static class ISpecialField
    {
        // Field types. G and R are the two table kinds that hold rows of other fields.
        public const string TEXTBOX = "T";
        public const string CHECKBOX = "C";
        public const string DATE = "D";
        public const string LIST = "L";
        public const string GRIDVIEW = "G";
        public const string LISTVIEW = "R";

        // Rule names in FieldValidations.
        public const string REQUIRED = "REQUIRED";
        public const string DATATYPE = "DATATYPE";
        public const string ISMULTILINE = "ISMULTILINE";
        public const string MINVALUE = "MINVALUE";
        public const string MAXVALUE = "MAXVALUE";
        public const string MAXLENGTH = "MAXLENGTH";

        // DATATYPE values (DATE above is also the date data type).
        public const string ALPHANUMERIC = "A";
        public const string NUMERIC = "N";
        public const string TEXT = "T";
        public const string EMAIL = "E";
        public const string KILOGRAM = "KG";
        public const string METER = "MTR";
        public const string MILLIMETER = "MM";
    }
}
