#region
using Utility.Standard.Util;
#endregion

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Summary description for IfAuditReportForm.
    /// </summary>
    public class IfAuditReportForm
    {
        /// <summary>
        /// Numeric fields start at zero, so an unset count cannot be told apart from a real zero.
        /// </summary>
        private int can = 0;
        private int flNbr = 0;
        private int amendmentNbr = 0;
        private string fuelType;
        private int returnYear = 0;
        private int returnQtr = 0;
        /// <summary>
        /// MPGFactor is decimal while miles and gallons are whole int counts; any division between
        /// them must be done by the caller, and a zero factor must be guarded against.
        /// </summary>
        private decimal mpgFactor = 0;
        private int totalMiles = 0;
        private int totalTaxMiles = 0;
        private int taxableGallons = 0;
        private int taxPaidGallons = 0;
        /// <summary>
        /// NetGallons is stored as given and is not worked out here from taxable and tax-paid
        /// gallons.
        /// </summary>
        private int netGallons = 0;
        private string registrantName;
        private string flDbaName;
        private int decalNbr = 0;
        /// <summary>
        /// Tin is held as an int, so leading zeros are not kept.
        /// </summary>
        private int tin = 0;

        /// <summary>
        /// This logger is created with every instance but no member here writes to it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(IfAuditReportForm));

        public IfAuditReportForm() { }


        /// <summary>
        /// Porpeties of Can
        /// </summary>
        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        /// <summary>
        /// Porpeties of FlNbr
        /// </summary>
        public int FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

        /// <summary>
        /// Porpeties of AmendmentNbr
        /// </summary>
        public int AmendmentNbr
        {
            get { return amendmentNbr; }
            set { amendmentNbr = value; }
        }

        /// <summary>
        /// Porpeties of FuelType
        /// </summary>
        public string FuelType
        {
            get { return fuelType; }
            set { fuelType = value; }
        }

        /// <summary>
        /// Porpeties of ReturnYear
        /// </summary>
        public int ReturnYear
        {
            get { return returnYear; }
            set { returnYear = value; }
        }

        /// <summary>
        /// Porpeties of ReturnQtr
        /// </summary>
        public int ReturnQtr
        {
            get { return returnQtr; }
            set { returnQtr = value; }
        }

        /// <summary>
        /// Porpeties of MPGFactor
        /// </summary>
        public decimal MPGFactor
        {
            get { return mpgFactor; }
            set { mpgFactor = value; }
        }

        /// <summary>
        /// Porpeties of TotalMiles
        /// </summary>
        public int TotalMiles
        {
            get { return totalMiles; }
            set { totalMiles = value; }
        }

        /// <summary>
        /// Porpeties of TotalTaxMiles
        /// </summary>
        public int TotalTaxMiles
        {
            get { return totalTaxMiles; }
            set { totalTaxMiles = value; }
        }

        /// <summary>
        /// Porpeties of TaxableGallons
        /// </summary>
        public int TaxableGallons
        {
            get { return taxableGallons; }
            set { taxableGallons = value; }
        }

        /// <summary>
        /// Porpeties of TaxPaidGallons
        /// </summary>
        public int TaxPaidGallons
        {
            get { return taxPaidGallons; }
            set { taxPaidGallons = value; }
        }

        /// <summary>
        /// Porpeties of NetGallons
        /// </summary>
        public int NetGallons
        {
            get { return netGallons; }
            set { netGallons = value; }
        }

        /// <summary>
        /// Porpeties of RegistrantName
        /// </summary>
        public string RegistrantName
        {
            get { return registrantName; }
            set { registrantName = value; }
        }

        /// <summary>
        /// Porpeties of FlDbaName
        /// </summary>
        public string FlDbaName
        {
            get { return flDbaName; }
            set { flDbaName = value; }
        }

        /// <summary>
        /// Porpeties of DecalNbr
        /// </summary>
        public int DecalNbr
        {
            get { return decalNbr; }
            set { decalNbr = value; }
        }

        /// <summary>
        /// Porpeties of Tin
        /// </summary>
        public int Tin
        {
            get { return tin; }
            set { tin = value; }
        }
    }
}
