/*
 * Holds per-vehicle bridge formula summary figures: axle count, equipment type and GAWR, then a
 * load, pavement factor and bridge factor for each of the normal, reduced and exceptional cases,
 * plus allowable pavement and bridge weights. Each property only reads and writes its own backing
 * field, with no checks and no derived values. Nothing here keeps the figures consistent with one
 * another, so the caller that fills the object decides how they relate.
 */
namespace Utility.Standard.Dto.OO.Vo
{
    public class BridgeFormulaAxleSummaryVo
    {
        //property members
        private int _noOfAxlePerVehicle = 0;

        //properties
        public int NoOfAxlePerVehicle
        {
            set
            {
                _noOfAxlePerVehicle = value;
            }
            get
            {
                return _noOfAxlePerVehicle;
            }

        }

        /// <summary>
        /// Starts as null, so a summary whose equipment type was never set returns null rather than
        /// an empty string.
        /// </summary>
        private string _equipmentType = null;

        public string EquipmentType
        {
            set
            {
                _equipmentType = value;
            }
            get
            {
                return _equipmentType;
            }
        }

        /// <summary>
        /// Every decimal field starts at 0, so a figure that was never assigned cannot be told
        /// apart from a real zero.
        /// </summary>
        private decimal _GAWR = 0;
        public decimal GAWR
        {
            set
            {
                _GAWR = value;
            }
            get
            {
                return _GAWR;
            }
        }

        /// <summary>
        /// The normal, reduced and exceptional cases each have a load, a pavement factor and a
        /// bridge factor. The three groups have the same shape and are set independently, so
        /// filling one case leaves the other two at 0.
        /// </summary>
        private decimal _normalLoad = 0;
        public decimal NormalLoad
        {
            set
            {
                _normalLoad = value;
            }
            get
            {
                return _normalLoad;
            }
        }

        private decimal _normalPvmntFactor = 0;
        public decimal NormalPvmntFactor
        {
            set
            {
                _normalPvmntFactor = value;
            }
            get
            {
                return _normalPvmntFactor;
            }
        }

        private decimal _normalBridgeFactor = 0;
        public decimal NormalBridgeFactor
        {
            set{
                _normalBridgeFactor = value;
            }
            get
            {
                return _normalBridgeFactor;
            }
        }

        private decimal _reducedLoad = 0;
        public decimal ReducedLoad
        {
            set
            {
                _reducedLoad = value;
            }
            get
            {
                return _reducedLoad;
            }
        }

        private decimal _reducedPvmntFactor = 0;
        public decimal ReducedPvmntFactor
        {
            set
            {
                _reducedPvmntFactor = value;
            }
            get
            {
                return _reducedPvmntFactor;
            }
        }

        private decimal _reducedBridgeFactor = 0;
        public decimal ReducedBridgeFactor
        {
            set
            {
                _reducedBridgeFactor = value;
            }
            get
            {
                return _reducedBridgeFactor;
            }
        }

        private decimal _exceptionalLoad = 0;   
        public decimal ExceptionalLoad
        {
            set
            {
               _exceptionalLoad  = value;
            }
            get
            {
                return _exceptionalLoad;
            }
        }

        private decimal _exceptionalPvmntFactor = 0;
        public decimal ExceptionalPvmntFactor
        {
            set
            {
                _exceptionalPvmntFactor = value;
            }
            get
            {
                return _exceptionalPvmntFactor;
            }
        }

        private decimal _exceptionalBridgeFactor = 0;
        public decimal ExceptionalBridgeFactor
        {
            set
            {
                _exceptionalBridgeFactor = value;
            }
            get
            {
                return _exceptionalBridgeFactor;
            }
        }

        /// <summary>
        /// Allowable weights are stored exactly as given. No code here derives them from the load
        /// or factor fields above, so they must be set separately.
        /// </summary>
        private decimal _allowablePvmntWts = 0;
        public decimal AllowablePvmntWts
        {
            set
            {
               _allowablePvmntWts = value;
            }
            get
            {
                return  _allowablePvmntWts;
            }
        }

        /// <summary>
        /// Like every other setter in this class, this one accepts any value, including negatives.
        /// </summary>
        private decimal _allowableBridgeWts =0;
        public decimal AllowableBridgeWts
        {
            set
            {
                _allowableBridgeWts = value;
            }
            get{
                return _allowableBridgeWts;
            }

        }
    }
}
