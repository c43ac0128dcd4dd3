/*
 * Holds vehicle details as plain properties: VIN, VehMk, VehBdyTyp and the other vehicle values as
 * strings, five bool flags and one decimal amount. No member converts or validates a value, so
 * numeric-looking strings such as weights and axle counts must be parsed by whoever uses them.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC
{
    public class MnFrmVehicleDto
    {
        private AppLogger logger = new AppLogger(typeof(MnFrmVehicleDto));
        private string vin;

        /// <summary>
        /// VIN is stored exactly as given; no length or character check happens here.
        /// </summary>
        public string VIN
        {
            get { return this.vin; }
            set { this.vin = value; }
        }

        private string vehMk;

        public string VehMk
        {
            get { return this.vehMk; }
            set { this.vehMk = value; }
        }

        private string vehBdyTyp;

        public string VehBdyTyp
        {
            get { return this.vehBdyTyp; }
            set { this.vehBdyTyp = value; }
        }

        private string vehAxlDist;

        public string VehAxlDist
        {
            get { return this.vehAxlDist; }
            set { this.vehAxlDist = value; }
        }

        private string vehCol;

        public string VehCol
        {
            get { return this.vehCol; }
            set { this.vehCol = value; }
        }

        private string vehCyl;

        public string VehCyl
        {
            get { return this.vehCyl; }
            set { this.vehCyl = value; }
        }
        private string vehFlTyp;

        public string VehFlTyp
        {
            get { return this.vehFlTyp; }
            set { this.vehFlTyp = value; }
        }
        /// <summary>
        /// VehMdlYr, VehMGWt, VehNumAxls and VehUnlWt are strings, so compare them numerically only
        /// after a parse, since "10" sorts before "9" as text.
        /// </summary>
        private string vehMdlYr;

        public string VehMdlYr
        {
            get { return this.vehMdlYr; }
            set { this.vehMdlYr = value; }
        }
        private string vehMGWt;

        public string VehMGWt
        {
            get { return this.vehMGWt; }
            set { this.vehMGWt = value; }
        }
        private string vehNumAxls;

        public string VehNumAxls
        {
            get { return this.vehNumAxls; }
            set { this.vehNumAxls = value; }
        }
        private string vehUnlWt;

        public string VehUnlWt
        {
            get { return this.vehUnlWt; }
            set { this.vehUnlWt = value; }
        }
        /// <summary>
        /// The bool flags default to false, so a flag that was never set cannot be told apart from
        /// one set to false.
        /// </summary>
        private bool nFSpC;

        public bool NFSpC
        {
            get { return this.nFSpC; }
            set { this.nFSpC = value; }
        }
        private bool ovVINSpC;

        public bool OvVINSpC
        {
            get { return this.ovVINSpC; }
            set { this.ovVINSpC = value; }
        }

        private bool txExSpC;

        public bool TxExSpC
        {
            get { return this.txExSpC; }
            set { this.txExSpC = value; }
        }

        private bool txLggSpC;

        public bool TxLggSpC
        {
            get { return this.txLggSpC; }
            set { this.txLggSpC = value; }
        }
        private bool txPdSpC;

        public bool TxPdSpC
        {
            get { return this.txPdSpC; }
            set { this.txPdSpC = value; }
        }
        /// <summary>
        /// CrAmt is a decimal and defaults to 0 when never set, so a zero amount and a missing
        /// amount look the same.
        /// </summary>
        private decimal crAmt;

        public decimal CrAmt
        {
            get { return this.crAmt; }
            set { this.crAmt = value; }
        }
    }
}
