/*
 * Gives each supplement kind its short text code as compile-time string constants; the class has
 * no state and no methods, so callers only compare or store these values.
 */
namespace GenUtil.Util
{
    /// <summary>
    /// Because these are const, C# copies each value into every assembly that uses it at compile
    /// time, so changing a value means rebuilding those callers too.
    /// </summary>
    public class SupplementTypes
    {
        /// <summary>
        /// Most codes are three letters, but some have four (ICOR, AACI) and some are whole words
        /// (AUDRPT, DUEL_YEAR_TRANSFER), so code that handles them can't assume a fixed length.
        /// </summary>
        public const string ADD_JURISDICTION = "AJU";
        public const string ADD_VEHICLE = "AVE";
        public const string ADD_WITH_TRANSFER_VEHICLE = "AXV";
        public const string ADD_WITH_TRANSFER_VEHICLE_FROM = "AXF";
        public const string ADD_WITH_TRANSFER_VEHICLE_TO = "AXT";
        public const string AMEND_WITH_OUT_FEE_VEHICLE = "CVN";
        public const string AMEND_WITH_FEE_VEHICLE = "CVF";
        public const string CHANGE_COMMDTY_AND_CARRIER_TYPE = "CFF";
        public const string DELETE_VEHICLE = "DEV";
        /// <summary>
        /// DUPLICATE_PLATE and REPLACE_PLATE share "RTG", and DUPLICATE_STICKER and
        /// REPLACE_VEHICLE_STICKER share "RST"; a switch can't use both names of a pair as case
        /// labels.
        /// </summary>
        public const string DUPLICATE_PLATE = "RTG";
        public const string DUPLICATE_STICKER = "RST";
        /// <summary>
        /// DUPLICATE_CAB_CARD ("RCC") and REISSUE_CAB_CARD ("RECC") are different values, unlike
        /// the plate and sticker pairs.
        /// </summary>
        public const string DUPLICATE_CAB_CARD = "RCC";
        public const string BUSINESS_NAME_CHANGE = "SFN";
        /// <summary>
        /// NAME_CHANGE and CHANGE_FLEET both hold "CFN", so a comparison against either one matches
        /// the same records.
        /// </summary>
        public const string NAME_CHANGE = "CFN";
        public const string NEW_ACCOUNT = "AAC";
        public const string NEW_FLEET = "AFL";
        public const string RENEWAL = "RWC";
        public const string STRAIGHT_RENEWAL = "RNC";
        public const string AMEND_WGT_GROUP = "CWT";
        public const string REINSTATEMENT = "REI";
        /// <summary>
        /// Each FROM and TO constant differs from its group's base code, so matching one side never
        /// matches the other or the base.
        /// </summary>
        public const string FLEET_TO_FLEET_TRANSFER_FROM = "AFF";
        public const string FLEET_TO_FLEET_TRANSFER_TO = "AFT";
        public const string FLEET_TO_FLEET_TRANSFER = "XFF";
        public const string FEE_ADJUSTMENT = "FEE";
        public const string CANCEL_VEHICLE = "CVH";
        public const string AUDIT = "AUD";
        public const string AUDITREPORT = "AUDRPT";
        public const string ERROR_CORR_UNDO = "EOU";
        public const string ERROR_CORR_DO = "EOD";
        public const string DUEL_YEAR_TRANSFER = "DUEL_YEAR_TRANSFER";
        public const string SECOND_HALF_PAYMENT = "SHP";
        public const string VIN_CORRECTION = "VCV";
        public const string VIN_CORRECTION_FROM = "VCF";
        public const string VIN_CORRECTION_TO = "VCT";
        public const string DUP_LICENSE = "DUL";
        public const string TAX_RETURN_REPRINT = "RTX";
        public const string IFTA_BUSINESS_NAME_CHANGE = "CHF";
        public const string ADD_DECALS = "ADC";
        public const string CHANGE_FLEET = "CFN";
        public const string COMBINED_SUPPLEMENT = "CMB";
        public const string VEHICLE_REINSTATEMENT = "VRE";
        public const string IRP_CORRESPONDENCE = "ICOR";
        public const string IRP_TEMP_PERMIT = "ITMP";
        public const string REPLACE_PERMIT = "RPT";
        public const string REPLACE_PLATE = "RTG";
        public const string REPLACE_VEHICLE_STICKER = "RST";
        public const string REISSUE_CAB_CARD = "RECC";
        public const string NEW_CUSTOMER = "NCS";
        public const string TAX_RETURN = "TAX";
        public const string ENT_BATCH_PROCESS = "ENT_BATCH_PROCESS";
        public const string INSTALLMENT_PAYMENT = "INSTALLMENT_PAYMENT";
        public const string CANCEL_INSTALLMENT = "INSTALLMENT_CANCEL";
        public const string NEW_INTRASTATE_ACCOUNT = "AACI";
        public const string NEW_INTRSTATE_FLEET = "AFLI";

    }
}
