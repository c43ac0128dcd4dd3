/*
 * Wraps one search record under a single property, so its serialized form nests every field inside
 * a CVIEWSingleUSDOTSearchData member. The nested type holds carrier identifiers, validation and
 * status flags, safety level and dates, customer name and type, physical and mailing addresses,
 * and UCR, liability and bad-check indicators, all as strings with no parsing or validation.
 */
namespace Utility.Standard.Dto.UIC
{
    public class CVIEWSingleUSDOTSearch
    {
        /// <summary>
        /// The property name differs in casing from its type name CviewSingleUSDOTSearchData, and
        /// the wrapper is null until a caller assigns it.
        /// </summary>
        public CviewSingleUSDOTSearchData CVIEWSingleUSDOTSearchData { get; set; }

        public class CviewSingleUSDOTSearchData
        {
            /// <summary>
            /// Every field here, dates and flags included, is a string, so any conversion is left
            /// to the code that consumes it.
            /// </summary>
            public string USDOT { get; set; }
            public string TIN { get; set; }
            public string VIN { get; set; }
            public string ValidationFlag { get; set; }
            public string MCSIPLevel { get; set; }
            public string MCSIP_Level_Date { get; set; }
            public string StatusCode { get; set; }
            public string CarrierType { get; set; }
            public string CarrierStatus { get; set; }
            public string IntraStateFlag { get; set; }
            public string Th_Indicator { get; set; }
            public string CviewTIN { get; set; }
            public string IFTA_Revoke { get; set; }
            public string Customer_Type { get; set; }
            public string Customer_Name { get; set; }
            public string Physical_Address_1 { get; set; }
            public string Physical_Address_2 { get; set; }
            public string Physical_City { get; set; }
            public string Physical_Jur { get; set; }
            public string Physical_ZipCode { get; set; }
            public string Mailing_Address_1 { get; set; }
            public string Mailing_Address_2 { get; set; }
            public string Mailing_City { get; set; }
            public string Mailing_Jur { get; set; }
            public string Mailing_ZipCode { get; set; }
            public string IsValidUCR { get; set; }
            public string LiabilityWithDPS { get; set; }
            public string BadCheck { get; set; }
            public string Last_Update_Date { get; set; }
            public string DBA_Name { get; set; }
            public string MCMIS_Status_Date { get; set; }
        }
    }
}
