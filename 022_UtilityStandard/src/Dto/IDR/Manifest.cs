/*
 * Holds header values: OriginJurisdiction, ControlNumber, VersionNo, an int SentCount, a text
 * FileTime and NettingPeriodName.
 */
namespace Utility.Standard.Dto.IDR {
    public class Manifest {
        public string OriginJurisdiction {
            get;
            set;
        }
        public string ControlNumber {
            get;
            set;
        }
        public string VersionNo {
            get;
            set;
        }
        /// <summary>
        /// A plain int, not derived from any collection in this class, and 0 until set.
        /// </summary>
        public int SentCount {
            get;
            set;
        }
        public string FileTime {
            get;
            set;
        }
        public string NettingPeriodName {
            get;
            set;
        }
        public Manifest() {
        }
    }
}
