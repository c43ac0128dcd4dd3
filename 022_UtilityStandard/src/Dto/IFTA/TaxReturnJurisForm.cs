/*
 * One Juris line of a tax return that can be sorted and matched. CompareTo orders lines by Juris,
 * then EffDate. IsPartialEqual matches two lines on Juris, EffDate and Rate alone. Beside the
 * current counts it keeps a second set (PTotalMiles, PTotalTaxableMiles, PTaxPaidGallons), a
 * WaiveInt flag, bool percentage flags and two delete flags. A new instance starts with DelChecked
 * false and EnableDelChecked true.
 */
using Utility.Standard.Util;
namespace Utility.Standard.Dto.IFTA {
    public class TaxReturnJurisForm : System.IComparable<TaxReturnJurisForm> {
        private string _Juris;
        private System.DateTime _EffDate;
        private decimal _Rate;
        private int _TotalMiles;
        private int _TotalTaxableMiles;
        private int _TaxPaidGallons;
        private bool _WaiveInt;
        private int _PTotalMiles;
        private int _PTotalTaxableMiles;
        private int _PTaxPaidGallons;
        private bool _MilePercentage;
        private bool _FuelPercentage;
        public bool DelChecked {
            get {
                return _DelChecked;
            }
            set {
                _DelChecked = value;
            }
        }
        public string Juris {
            get {
                return _Juris;
            }
            set {
                _Juris = value;
            }
        }
        public System.DateTime EffDate {
            get {
                return _EffDate;
            }
            set {
                _EffDate = value;
            }
        }
        public decimal Rate {
            get {
                return _Rate;
            }
            set {
                _Rate = value;
            }
        }
        public int TotalMiles {
            get {
                return _TotalMiles;
            }
            set {
                _TotalMiles = value;
            }
        }
        public int TotalTaxableMiles {
            get {
                return _TotalTaxableMiles;
            }
            set {
                _TotalTaxableMiles = value;
            }
        }
        public int TaxPaidGallons {
            get {
                return _TaxPaidGallons;
            }
            set {
                _TaxPaidGallons = value;
            }
        }
        public bool WaiveInt {
            get {
                return _WaiveInt;
            }
            set {
                _WaiveInt = value;
            }
        }
        public int PTotalMiles {
            get {
                return _PTotalMiles;
            }
            set {
                _PTotalMiles = value;
            }
        }
        public int PTotalTaxableMiles {
            get {
                return _PTotalTaxableMiles;
            }
            set {
                _PTotalTaxableMiles = value;
            }
        }
        public int PTaxPaidGallons {
            get {
                return _PTaxPaidGallons;
            }
            set {
                _PTaxPaidGallons = value;
            }
        }
        /// <summary>
        /// Ignores all mile and gallon counts and flags. Decimal equality ignores trailing zeros,
        /// so rates 0.25m and 0.250m match. A null other throws NullReferenceException.
        /// </summary>
        public bool IsPartialEqual(TaxReturnJurisForm other) {
            if (Juris == other.Juris && EffDate == other.EffDate && Rate == other.Rate) return true; else return false;
        }
        /// <summary>
        /// Uses ToShortDateString, so the text follows the current culture's short date pattern and
        /// can differ between machines.
        /// </summary>
        public string EffDateString {
            get {
                return _EffDate.ToShortDateString();
            }
        }
        public bool MilePercentage {
            get {
                return _MilePercentage;
            }
            set {
                _MilePercentage = value;
            }
        }
        public bool FuelPercentage {
            get {
                return _FuelPercentage;
            }
            set {
                _FuelPercentage = value;
            }
        }
        /// <summary>
        /// Starts false for every new instance; only the DelChecked setter changes it.
        /// </summary>
        private bool _DelChecked = false;
        /// <summary>
        /// Sets EnableDelChecked to true, so a new line starts enabled but unchecked.
        /// </summary>
        public TaxReturnJurisForm() {
            EnableDelChecked = true;
        }
        public bool EnableDelChecked {
            get;
            set;
        }
        /// <summary>
        /// Orders by Juris using string.CompareTo, which is culture-sensitive, and falls back to
        /// EffDate, earliest first, only when Juris is equal. For example "AL" sorts before "AZ"
        /// whatever their dates. Rate is not compared, so two lines with the same Juris and EffDate
        /// compare equal even if their rates differ. A null other always throws. A null Juris here
        /// throws when the other's Juris is not null, while two null Juris values fall through to
        /// EffDate.
        /// </summary>
        public int CompareTo(TaxReturnJurisForm other) {
            if (other.Juris != Juris) {
                return Juris.CompareTo(other.Juris);
            } else {
                return EffDate.CompareTo(other.EffDate);
            }
        }
    }
}
