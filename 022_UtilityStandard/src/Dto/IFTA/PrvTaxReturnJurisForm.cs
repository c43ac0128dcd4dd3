/*
 * Holds one JUR row of a tax return: a rate and its effective date, mile and gallon counts,
 * PRV_RETURN and CUR tax and interest amounts, two stored totals and text flags. Each public
 * property maps one-to-one to an underscore field with no arithmetic. CALC_TOTAL and PRVCALC_TOTAL
 * therefore hold only what a caller assigns and are not computed from the other amounts. The one
 * derived member is RATE_EFF_DT_STRING, which formats the stored date through StringUtil.
 */
namespace Utility.Standard.Dto.IFTA {
    public class PrvTaxReturnJurisForm {
        private string _JUR;
        /// <summary>
        /// Defaults to DateTime.MinValue when never set, and RATE_EFF_DT_STRING formats that value
        /// as it stands.
        /// </summary>
        private System.DateTime _RATE_EFF_DT;
        private decimal _RATE;
        private string _SURCHARGE_F;
        /// <summary>
        /// All mile and gallon counts are ints. NET_GALLONS is stored on its own, not derived from
        /// TAXABLE_GALLONS and TAX_PAID_GALLONS.
        /// </summary>
        private int _TOTAL_MILES;
        private int _TOTAL_TAX_MILES;
        private int _TAXABLE_GALLONS;
        private int _TAX_PAID_GALLONS;
        private int _NET_GALLONS;
        private decimal _PRV_RETURN_TAX;
        private decimal _PRV_RETURN_INT;
        private decimal _CUR_TAX_AMT_DUE;
        private decimal _CUR_INT_DUE;
        private decimal _CALC_TOTAL;
        private decimal _PRVCALC_TOTAL;
        /// <summary>
        /// The percentage flags are strings here, while TaxReturnJurisForm keeps MilePercentage and
        /// FuelPercentage as bools. Moving values between the two classes needs an explicit
        /// conversion.
        /// </summary>
        private string _MILE_PERCENTAGE_F;
        private string _FUEL_PERCENTAGE_F;
        public string MILE_PERCENTAGE_F {
            get {
                return _MILE_PERCENTAGE_F;
            }
            set {
                _MILE_PERCENTAGE_F = value;
            }
        }
        public string FUEL_PERCENTAGE_F {
            get {
                return _FUEL_PERCENTAGE_F;
            }
            set {
                _FUEL_PERCENTAGE_F = value;
            }
        }
        public string JUR {
            get {
                return _JUR;
            }
            set {
                _JUR = value;
            }
        }
        /// <summary>
        /// Read-only and recomputed on every get from the current field, so it follows any later
        /// change to RATE_EFF_DT. The text format is whatever StringUtil.DateToString returns.
        /// </summary>
        public string RATE_EFF_DT_STRING {
            get {
                return Utility.Standard.Util.StringUtil.DateToString(_RATE_EFF_DT);
            }
        }
        public System.DateTime RATE_EFF_DT {
            get {
                return _RATE_EFF_DT;
            }
            set {
                _RATE_EFF_DT = value;
            }
        }
        public decimal RATE {
            get {
                return _RATE;
            }
            set {
                _RATE = value;
            }
        }
        /// <summary>
        /// A text flag; no allowed values are enforced here.
        /// </summary>
        public string SURCHARGE_F {
            get {
                return _SURCHARGE_F;
            }
            set {
                _SURCHARGE_F = value;
            }
        }
        public int TOTAL_MILES {
            get {
                return _TOTAL_MILES;
            }
            set {
                _TOTAL_MILES = value;
            }
        }
        public int TOTAL_TAX_MILES {
            get {
                return _TOTAL_TAX_MILES;
            }
            set {
                _TOTAL_TAX_MILES = value;
            }
        }
        public int TAXABLE_GALLONS {
            get {
                return _TAXABLE_GALLONS;
            }
            set {
                _TAXABLE_GALLONS = value;
            }
        }
        public int TAX_PAID_GALLONS {
            get {
                return _TAX_PAID_GALLONS;
            }
            set {
                _TAX_PAID_GALLONS = value;
            }
        }
        public int NET_GALLONS {
            get {
                return _NET_GALLONS;
            }
            set {
                _NET_GALLONS = value;
            }
        }
        public decimal PRV_RETURN_TAX {
            get {
                return _PRV_RETURN_TAX;
            }
            set {
                _PRV_RETURN_TAX = value;
            }
        }
        public decimal PRV_RETURN_INT {
            get {
                return _PRV_RETURN_INT;
            }
            set {
                _PRV_RETURN_INT = value;
            }
        }
        public decimal CUR_TAX_AMT_DUE {
            get {
                return _CUR_TAX_AMT_DUE;
            }
            set {
                _CUR_TAX_AMT_DUE = value;
            }
        }
        public decimal CUR_INT_DUE {
            get {
                return _CUR_INT_DUE;
            }
            set {
                _CUR_INT_DUE = value;
            }
        }
        /// <summary>
        /// A stored value only; setting the tax, interest or count fields does not change it.
        /// </summary>
        public decimal CALC_TOTAL {
            get {
                return _CALC_TOTAL;
            }
            set {
                _CALC_TOTAL = value;
            }
        }
        public decimal PRVCALC_TOTAL {
            get {
                return _PRVCALC_TOTAL;
            }
            set {
                _PRVCALC_TOTAL = value;
            }
        }
        public PrvTaxReturnJurisForm() {
        }
    }
}
