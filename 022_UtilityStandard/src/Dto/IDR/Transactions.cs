/*
 * Holds one transaction's header: Id, registration year, base jurisdiction, account, fleet and
 * supplement numbers, date fields as text, and currency type with exchange rate. It then holds a
 * Carrier record and lists of per-jurisdiction miles and adjustment memos. The types here hold
 * values only and their constructors do nothing. Carrier and both lists therefore start null and
 * numeric fields start at 0.
 */
using System.Collections.Generic;
namespace Utility.Standard.Dto.IDR {
    public class Transactions {
        public string Id {
            get;
            set;
        }
        public int RegistrationYear {
            get;
            set;
        }
        public string BaseJurisdiction {
            get;
            set;
        }
        public string AccountNumber {
            get;
            set;
        }
        public int FleetNumber {
            get;
            set;
        }
        public int SupplementNumber {
            get;
            set;
        }
        public string RegistrationPayDate {
            get;
            set;
        }
        public string SuppType {
            get;
            set;
        }
        public string TransmittedFromDate {
            get;
            set;
        }
        public string TransmittedToDate {
            get;
            set;
        }
        public string FleetMilesKmInd {
            get;
            set;
        }
        public string FeeCurrencyType {
            get;
            set;
        }
        /// <summary>
        /// A double with no range check that defaults to 0, not 1. Any product with it is 0 when it
        /// was never set.
        /// </summary>
        public double ExchangeRate {
            get;
            set;
        }
        public string InvoiceDate {
            get;
            set;
        }
        public Carrier Carrier {
            get;
            set;
        }
        public List<FleetJurisdictionMile> FleetJurisdictionMiles {
            get;
            set;
        }
        public List<AdjustmentMemos> AdjustmentMemos {
            get;
            set;
        }
        public Transactions() {
        }
    }
    public class Carrier {
        public string LegalName {
            get;
            set;
        }
        public string OperationType {
            get;
            set;
        }
        public string UsdotFlag {
            get;
            set;
        }
        /// <summary>
        /// Nullable, so a missing number reads as null rather than 0. UsdotFlag beside it is
        /// separate text that nothing here checks against it.
        /// </summary>
        public int? Usdot {
            get;
            set;
        }
        public string CVOR {
            get;
            set;
        }
        public string Email {
            get;
            set;
        }
        public string DbaName {
            get;
            set;
        }
        /// <summary>
        /// Physical address fields come first, then a separate mail set (MailAddress1 through
        /// MailPostalCode) with no country of its own.
        /// </summary>
        public string Address1 {
            get;
            set;
        }
        public string Address2 {
            get;
            set;
        }
        public string City {
            get;
            set;
        }
        public string Jurisdiction {
            get;
            set;
        }
        public string PostalCode {
            get;
            set;
        }
        public string Country {
            get;
            set;
        }
        public string PhoneCountryCode {
            get;
            set;
        }
        public string PhoneExtension {
            get;
            set;
        }
        public string Phone {
            get;
            set;
        }
        public string MailAddress1 {
            get;
            set;
        }
        public string MailAddress2 {
            get;
            set;
        }
        public string MailCity {
            get;
            set;
        }
        public string MailJurisdiction {
            get;
            set;
        }
        public string MailPostalCode {
            get;
            set;
        }
        public Carrier() {
        }
    }
    /// <summary>
    /// One entry of FleetJurisdictionMiles, keyed by its ForeignJurisdiction text.
    /// </summary>
    public class FleetJurisdictionMile {
        public string ForeignJurisdiction {
            get;
            set;
        }
        public int MilesTraveled {
            get;
            set;
        }
        public string EstimatedActualInd {
            get;
            set;
        }
        /// <summary>
        /// ApportionedPct is decimal while CreditFeeAmount is double, so combining them needs an
        /// explicit cast. Nothing here derives the percentage from MilesTraveled.
        /// </summary>
        public decimal ApportionedPct {
            get;
            set;
        }
        public double CreditFeeAmount {
            get;
            set;
        }
        public FleetJurisdictionMile() {
        }
    }
    /// <summary>
    /// Each instance carries one MemoText; the AdjustmentMemos list on Transactions holds many.
    /// </summary>
    public class AdjustmentMemos {
        public string MemoText {
            get;
            set;
        }
        public AdjustmentMemos() {
        }
    }
}
