/*
 * Carries one summary row of bridge formula results for a vehicle: axle count, equipment type and
 * GAWR, then a load, a pavement factor and a bridge factor for each of the normal, reduced and
 * exceptional cases, and allowable pavement and bridge weights. No member computes anything, and
 * each property reads or writes its field unchecked. Any relation between loads, factors and
 * allowable weights must therefore be kept by the code that fills the object. Decimals start at
 * zero and EquipmentType starts at null.
 */
namespace GenUtil.Dto.OO.Vo
{
    public class BridgeFormulaAxleSummaryVo
    {
        /// <summary>
        /// An int with no range check, so zero or negative counts are accepted.
        /// </summary>
        private int _noOfAxlePerVehicle;
        private string _equipmentType;
        private decimal _GAWR;
        /// <summary>
        /// The normal, reduced and exceptional values form three parallel triples of load, pavement
        /// factor and bridge factor. A case left unset reads as zero, which cannot be told apart
        /// from a real zero.
        /// </summary>
        private decimal _normalLoad;
        private decimal _normalPvmntFactor;
        private decimal _normalBridgeFactor;
        private decimal _reducedLoad;
        private decimal _reducedPvmntFactor;
        private decimal _reducedBridgeFactor;
        private decimal _exceptionalLoad;
        private decimal _exceptionalPvmntFactor;
        private decimal _exceptionalBridgeFactor;
        /// <summary>
        /// The two allowable totals are stored apart from the triples above and are never derived
        /// from them here.
        /// </summary>
        private decimal _allowablePvmntWts;
        private decimal _allowableBridgeWts;

        public int NoOfAxlePerVehicle
        {
            get
            {
                return _noOfAxlePerVehicle;
            }

            set
            {
                _noOfAxlePerVehicle = value;
            }
        }

        /// <summary>
        /// Null until set, so callers that format or compare it must allow for that.
        /// </summary>
        public string EquipmentType
        {
            get
            {
                return _equipmentType;
            }

            set
            {
                _equipmentType = value;
            }
        }

        /// <summary>
        /// Kept exactly as assigned; no rounding or unit conversion happens in this class.
        /// </summary>
        public decimal GAWR
        {
            get
            {
                return _GAWR;
            }

            set
            {
                _GAWR = value;
            }
        }

        public decimal NormalLoad
        {
            get
            {
                return _normalLoad;
            }

            set
            {
                _normalLoad = value;
            }
        }

        public decimal NormalPvmntFactor
        {
            get
            {
                return _normalPvmntFactor;
            }

            set
            {
                _normalPvmntFactor = value;
            }
        }

        public decimal NormalBridgeFactor
        {
            get
            {
                return _normalBridgeFactor;
            }

            set
            {
                _normalBridgeFactor = value;
            }
        }

        public decimal ReducedLoad
        {
            get
            {
                return _reducedLoad;
            }

            set
            {
                _reducedLoad = value;
            }
        }

        public decimal ReducedPvmntFactor
        {
            get
            {
                return _reducedPvmntFactor;
            }

            set
            {
                _reducedPvmntFactor = value;
            }
        }

        public decimal ReducedBridgeFactor
        {
            get
            {
                return _reducedBridgeFactor;
            }

            set
            {
                _reducedBridgeFactor = value;
            }
        }

        public decimal ExceptionalLoad
        {
            get
            {
                return _exceptionalLoad;
            }

            set
            {
                _exceptionalLoad = value;
            }
        }

        public decimal ExceptionalPvmntFactor
        {
            get
            {
                return _exceptionalPvmntFactor;
            }

            set
            {
                _exceptionalPvmntFactor = value;
            }
        }

        public decimal ExceptionalBridgeFactor
        {
            get
            {
                return _exceptionalBridgeFactor;
            }

            set
            {
                _exceptionalBridgeFactor = value;
            }
        }

        public decimal AllowablePvmntWts
        {
            get
            {
                return _allowablePvmntWts;
            }

            set
            {
                _allowablePvmntWts = value;
            }
        }

        public decimal AllowableBridgeWts
        {
            get
            {
                return _allowableBridgeWts;
            }

            set
            {
                _allowableBridgeWts = value;
            }
        }
    }
}
