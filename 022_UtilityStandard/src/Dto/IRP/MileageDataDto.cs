/*
 * Holds one mileage row as settable properties with no validation or other logic. Each value is
 * whatever was last assigned, starting from the type's default, except Within100Per, which starts
 * as "N".
 */
namespace Utility.Standard.Dto.IRP
{
    public class MileageDataDto
    {
        /// <summary>
        /// Backing fields start as 0, null or false until a property setter writes them.
        /// </summary>
        private int typeIndex;
        private int month;
        private int year;
        private decimal percent;
        private int visibilityFlag;
        private string registrantName;
        private int suppNbr;
        private string mileageType;
        private string mileageTypeString;
        /// <summary>
        /// The effective year and month are kept as strings, separate from the int MonthNbr and
        /// YearNbr; nothing here converts between them.
        /// </summary>
        private string mileageEffCCYY;
        private string mileageEffMonth;
        private bool disableJur;
        private bool disableDistanceAndType;
        private bool disableMonthYear;
        private bool disableSelectChkBox;
        private string jurName;

        #region getters/setters
        /// <summary>
        /// Check Box for Disabling purpose 
        /// </summary>
        public bool SelectFlag { get; set; }
        /// <summary>
        /// Within100Per returns "N" until assigned; any string, including null, is accepted.
        /// </summary>
        private string within100Per = "N";
        private bool isFRPPrevious = false;
        public string JurCode { get; set; }
        /// <summary>
        /// Stored as long, with no sign or range check, so negative values are kept as given.
        /// </summary>
        public long Mileage { get; set; }
        
        public int TypeIndex
        {
            get { return typeIndex; }
            set { this.typeIndex = value; }
        }

        /// <summary>
        /// Exposes the field month under the name MonthNbr. There is no range check, so 0 is
        /// returned until set and 13 would be stored.
        /// </summary>
        public int MonthNbr
        {
            get { return this.month; }
            set { this.month = value; }
        }

        public int YearNbr
        {
            get { return this.year; }
            set { this.year = value; }
        }

        /// <summary>
        /// Stored as given; nothing limits it to 0..100.
        /// </summary>
        public decimal Percent
        {
            get { return this.percent; }
            set { this.percent = value; }
        }

        public int VisibilityFlag
        {
            get { return this.visibilityFlag; }
            set { this.visibilityFlag = value; }
        }

        public string RegistrantName
        {
            get { return this.registrantName; }
            set { this.registrantName = value; }
        }

        public int SuppNbr
        {
            get { return this.suppNbr; }
            set { this.suppNbr = value; }
        }

        public string MileageType
        {
            get { return mileageType; }
            set { mileageType = value; }
        }

        public string MileageTypeString
        {
            get { return mileageTypeString; }
            set { mileageTypeString = value; }
        }

        public string MileageEffCCYY
        {
            get { return mileageEffCCYY; }
            set { mileageEffCCYY = value; }
        }

        public string MileageEffMonth
        {
            get { return this.mileageEffMonth; }
            set { this.mileageEffMonth = value; }
        }

        public string Within100Per
        {
            get { return within100Per; }
            set { this.within100Per = value; }
        }

        public bool DisableJur
        {
            get { return disableJur; }
            set { disableJur = value; }
        }

        public bool DisableDistanceAndType
        {
            get { return disableDistanceAndType; }
            set { disableDistanceAndType = value; }
        }       

        public bool DisableMonthYear
        {
            get { return disableMonthYear; }
            set { disableMonthYear = value; }
        }
        public bool DisableSelectChkBox
        {
            get { return this.disableSelectChkBox; }
            set { this.disableSelectChkBox = value; }
        }
        public bool IsFRPPrevious
        {
            get { return this.isFRPPrevious; }
            set { this.isFRPPrevious = value; }
        }

        public string JurName
        {
            get { return this.jurName; }
            set { this.jurName = value; }
        }
        #endregion getters/setters

        /// <summary>
        /// Does nothing itself; only the initializers for within100Per and isFRPPrevious run.
        /// </summary>
        public MileageDataDto()
        {
        }
    }
}
