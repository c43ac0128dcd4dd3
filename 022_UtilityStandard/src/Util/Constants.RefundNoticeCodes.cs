using System.Collections.Generic;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Code groups that 005 EntServiceLayer's reports read and 022 lacked (added by 005's helper,
    /// second session). Values not known from the code are their own name.
    /// </summary>
    public partial class Constants
    {
        /// <summary>
        /// Column names of the RefundNotice table of the Enterprise report schema (EntCrystal.xsd).
        /// </summary>
        public static class RefundNoticeCols
        {
            public const string AccNbrCredit = "AccNbrCredit";
            public const string AccountNbr = "AccountNbr";
            public const string AddedVehicle = "AddedVehicle";
            public const string AdminFeesRefund = "AdminFeesRefund";
            public const string CAD_Amt = "CAD_Amt";
            public const string City = "City";
            public const string DeletedVehicleNo = "DeletedVehicleNo";
            public const string EffectiveDate = "EffectiveDate";
            public const string FleetNo = "FleetNo";
            public const string FleetRin = "FleetRin";
            public const string LegalNameRefund = "LegalNameRefund";
            public const string OperatingAs = "OperatingAs";
            public const string OtherRefund = "OtherRefund";
            public const string PhysicalAddr = "PhysicalAddr";
            public const string ReasonCd = "ReasonCd";
            public const string RefundAmt = "RefundAmt";
            public const string RefundAmtCAD = "RefundAmtCAD";
            public const string RefundType = "RefundType";
            public const string SuppNbr = "SuppNbr";
            public const string SuppNbrCredit = "SuppNbrCredit";
            public const string TotalRefundDue = "TotalRefundDue";
            public const string TransactionDesc = "TransactionDesc";
            public const string USD_Amt = "USD_Amt";
            public const string ZipCode = "ZipCode";
        }

        /// <summary>
        /// IRP supplement (transaction) type codes as the refund notice compares them.
        /// </summary>
        public static class IRP_TRANS_TYPE
        {
            public const string AFT = IrpSupplementTypes.AFT;
            public const string AXF = "AXF";
            public const string AXT = IrpSupplementTypes.AXT;
            public const string AXV = IrpSupplementTypes.AXV;
            public const string DEV = "DEV";
            public const string XFF = "XFF";
        }

        /// <summary>
        /// Refund transaction type of an audit (AD) and the leading word of an audit invoice description.
        /// </summary>
        public static class APPOINTMENT_CODE
        {
            public const string AD = "AD";
            public const string AUDIT = "AUDIT";
        }

        /// <summary>
        /// Column names used as sort keys.
        /// </summary>
        public static class DatabaseConstants
        {
            public const string UNIT_NBR = "UNIT_NBR";
        }

        public static partial class EntBatchProcessCode
        {
            public const string PURGE = "PURGE";
        }

        public static partial class ApplicationConstants
        {
            public const string ALL = "ALL";
            public const string AUDIT = "AUDIT";
        }

        /// <summary>
        /// Pay types counted as credit card payments on the deposit reports; filled at start like CheckDetails.
        /// </summary>
        public static readonly List<string> CreditCardDetails = new List<string>();
    }
}
