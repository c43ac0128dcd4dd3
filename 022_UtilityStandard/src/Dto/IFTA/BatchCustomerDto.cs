/*
 * Carries eleven customer values between layers and has no behaviour of its own. Each public
 * property reads and writes one private field directly, with no checks, defaults or conversion, so
 * a value is only as valid as whatever the caller assigned.
 */
namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Unlike the IRP DTOs shown with it, this class has no Serializable or DataContract attribute
    /// and no Java-style get/set methods, so the properties are the only way to reach the fields.
    /// </summary>
    public class BatchCustomerDto
    {
        private int can;
        private short flNbr;
        /// <summary>
        /// The expiry month and year are stored as separate short values, and nothing here keeps
        /// the month within 1 to 12.
        /// </summary>
        private short flExpMm;
        private short flExpYr;
        private int usdotMcs;
        private int usdotPh;
        private int tinMcs;
        private int tinPh;
        private string regNameMcs;
        private string regNamePh;
        private string dbaName;

        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }

        public short FlNbr
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }

        public short FlExpMm
        {
            get { return flExpMm; }
            set { this.flExpMm = value; }
        }

        public short FlExpYr
        {
            get { return flExpYr; }
            set { this.flExpYr = value; }
        }

        public int UsdotMcs
        {
            get { return usdotMcs; }
            set { this.usdotMcs = value; }
        }

        public int UsdotPh
        {
            get { return usdotPh; }
            set { this.usdotPh = value; }
        }

        public int TinMcs
        {
            get { return tinMcs; }
            set { this.tinMcs = value; }
        }

        public int TinPh
        {
            get { return tinPh; }
            set { this.tinPh = value; }
        }

        public string RegNameMcs
        {
            get { return regNameMcs; }
            set { this.regNameMcs = value; }
        }

        public string RegNamePh
        {
            get { return regNamePh; }
            set { this.regNamePh = value; }
        }

        public string DbaName
        {
            get { return dbaName; }
            set { this.dbaName = value; }
        }
    }
}
