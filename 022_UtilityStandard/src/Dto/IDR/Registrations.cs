/*
 * Describes one registration transaction: vehicle and purchase details, owner and plate data, a
 * Custom block of extra fields, and three lists. The lists are jurisdiction weights with fee
 * totals, fees, and credits. Fees and credits share the JurisdictionFee type, so an entry's
 * meaning comes only from which list holds it. All dates are strings. All lists and nested objects
 * are null until assigned, since no constructor here creates them.
 */
using System.Collections.Generic;
namespace Utility.Standard.Dto.IDR {
    public class Registrations {
        public string TransactionId {
            get;
            set;
        }
        public string TransactionType {
            get;
            set;
        }
        public string Vin {
            get;
            set;
        }
        public string EffectiveDate {
            get;
            set;
        }
        public string EnforcementDate {
            get;
            set;
        }
        public string ExpireDate {
            get;
            set;
        }
        public int NumberOfMonths {
            get;
            set;
        }
        public string ModelYear {
            get;
            set;
        }
        public string Make {
            get;
            set;
        }
        public string ModelNo {
            get;
            set;
        }
        public int UnladenWeight {
            get;
            set;
        }
        public string DatePurchased {
            get;
            set;
        }
        /// <summary>
        /// Each price has a separate text indicator beside it. The class neither checks nor applies
        /// the indicator, so reading the price alone ignores it.
        /// </summary>
        public string FactoryPurchasePriceInd {
            get;
            set;
        }
        public double FactoryPurchasePrice {
            get;
            set;
        }
        public string PurchasePriceInd {
            get;
            set;
        }
        public double PurchasePrice {
            get;
            set;
        }
        public string Type {
            get;
            set;
        }
        public int NumAxles {
            get;
            set;
        }
        public string EquipNum {
            get;
            set;
        }
        public string FuelType {
            get;
            set;
        }
        public string NewUsedInd {
            get;
            set;
        }
        public int BusNumPassengers {
            get;
            set;
        }
        public string OwnerName {
            get;
            set;
        }
        public string TitleNumber {
            get;
            set;
        }
        public string Plate {
            get;
            set;
        }
        public string MissingPlateExplanation {
            get;
            set;
        }
        public string LeaseInd {
            get;
            set;
        }
        public string LeasedDate {
            get;
            set;
        }
        public string TempRegId {
            get;
            set;
        }
        /// <summary>
        /// Null until set. When present, it offers only the CO, QC and WY groups, and each of those
        /// may itself be null.
        /// </summary>
        public Custom Custom {
            get;
            set;
        }
        public List<Jurisdiction> Jurisdictions {
            get;
            set;
        }
        public List<JurisdictionFee> JurisdictionFees {
            get;
            set;
        }
        public List<JurisdictionFee> JurisdictionCredits {
            get;
            set;
        }
        public Registrations() {
        }
    }
    /// <summary>
    /// Groups optional extra fields under the properties CO, QC and WY, each typed by a class of
    /// the same name.
    /// </summary>
    public class Custom {
        public CO CO {
            get;
            set;
        }
        public QC QC {
            get;
            set;
        }
        public WY WY {
            get;
            set;
        }
        public Custom() {
        }
    }
    /// <summary>
    /// Two text values, LowMileage and TruckPullingTrailer; no allowed values are enforced.
    /// </summary>
    public class CO {
        public string LowMileage {
            get;
            set;
        }
        public string TruckPullingTrailer {
            get;
            set;
        }
        public CO() {
        }
    }
    /// <summary>
    /// Carries its own NumAxles, separate from Registrations.NumAxles, and nothing keeps the two
    /// equal.
    /// </summary>
    public class QC {
        public int NumAxles {
            get;
            set;
        }
        public QC() {
        }
    }
    public class WY {
        public string Intrastate {
            get;
            set;
        }
        public WY() {
        }
    }
    /// <summary>
    /// One entry of the Jurisdictions list: a ForeignJurisdiction code, GVW and CombinedGrossWeight
    /// as ints, a double FeeTotal and a text WeightInd.
    /// </summary>
    public class Jurisdiction {
        public string ForeignJurisdiction {
            get;
            set;
        }
        public int GVW {
            get;
            set;
        }
        public int CombinedGrossWeight {
            get;
            set;
        }
        /// <summary>
        /// Stored, not summed from JurisdictionFees; nothing here links the two.
        /// </summary>
        public double FeeTotal {
            get;
            set;
        }
        public string WeightInd {
            get;
            set;
        }
        public Jurisdiction() {
        }
    }
    /// <summary>
    /// Element type for both the fee list and the credit list. FeeAmount has no sign rule, so a
    /// credit is not marked by its sign.
    /// </summary>
    public class JurisdictionFee {
        public string ForeignJurisdiction {
            get;
            set;
        }
        public string FeeType {
            get;
            set;
        }
        public double FeeAmount {
            get;
            set;
        }
        public JurisdictionFee() {
        }
    }
}
