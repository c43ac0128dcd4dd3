/*
 * Carries a set of values that are only stored and copied: account, location and amendment
 * numbers, fuel type, registrant and trade names, a decal number, two carrier address lines, a
 * letter variable, a notification date kept as text, a decimal total due, and one return period
 * plus a from/to range of return years and quarters. No encoding, validation or logic is applied
 * to any of them, and unlike the other classes in this namespace it has no getString or setObject.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    public class FtTaxNonFilerReportVO
    {
        /// <summary>
        /// Leaves strings null and numbers and TotalDue at zero.
        /// </summary>
        public FtTaxNonFilerReportVO()
        { }

        /// <summary>
        /// Copy constructor; ToReturnYear and ToReturnQtr are both copied, so the copy keeps the
        /// same range of return periods.
        /// </summary>
        public FtTaxNonFilerReportVO(FtTaxNonFilerReportVO ifTaxNonFilerReportVO)
        {
            // Most values go through the properties, but fuelType and letterVariable5 are written
            // to the backing fields directly; the result is the same because every setter only
            // assigns. A null argument throws NullReferenceException.
            AmendmentNbr = ifTaxNonFilerReportVO.AmendmentNbr;
            CarrierCityStateZIP = ifTaxNonFilerReportVO.CarrierCityStateZIP;
            CarrierStreetAdd = ifTaxNonFilerReportVO.CarrierStreetAdd;
            DecalNbr = ifTaxNonFilerReportVO.DecalNbr;
            FlDbaName = ifTaxNonFilerReportVO.FlDbaName;
            LocNbr = ifTaxNonFilerReportVO.LocNbr;
            FromReturnQtr = ifTaxNonFilerReportVO.FromReturnQtr;
            FromReturnYear = ifTaxNonFilerReportVO.FromReturnYear;
            fuelType = ifTaxNonFilerReportVO.FuelType;
            letterVariable5 = ifTaxNonFilerReportVO.LetterVariable5;
            NotificationDate = ifTaxNonFilerReportVO.NotificationDate;
            RegistrantName = ifTaxNonFilerReportVO.RegistrantName;
            ReturnQtr = ifTaxNonFilerReportVO.ReturnQtr;
            ReturnYear = ifTaxNonFilerReportVO.ReturnYear;
            ToReturnYear = ifTaxNonFilerReportVO.ToReturnYear;
            ToReturnQtr = ifTaxNonFilerReportVO.ToReturnQtr;
            TotalDue = ifTaxNonFilerReportVO.TotalDue;
            Can = ifTaxNonFilerReportVO.Can;
        }
        private int can;

        public int Can
        {
            get { return can; }
            set { can = value; }
        }
        private int locNbr;

        public int LocNbr
        {
            get { return locNbr; }
            set { locNbr = value; }
        }

        private int amendmentNbr;

        public int AmendmentNbr
        {
            get { return amendmentNbr; }
            set { amendmentNbr = value; }
        }
        private string fuelType;

        public string FuelType
        {
            get { return fuelType; }
            set { fuelType = value; }
        }

        /// <summary>
        /// The notification date is stored as text, so no date parsing or formatting happens here
        /// and any string is accepted.
        /// </summary>
        private string notificationDate;

        public string NotificationDate
        {
            get { return notificationDate; }
            set { notificationDate = value; }
        }

        private int returnYear;

        public int ReturnYear
        {
            get { return returnYear; }
            set { returnYear = value; }
        }

        private int returnQtr;

        public int ReturnQtr
        {
            get { return returnQtr; }
            set { returnQtr = value; }
        }
        private string registrantName;

        public string RegistrantName
        {
            get { return registrantName; }
            set { registrantName = value; }
        }

        private string flDbaName;

        public string FlDbaName
        {
            get { return flDbaName; }
            set { flDbaName = value; }
        }

        private int decalNbr;

        public int DecalNbr
        {
            get { return decalNbr; }
            set { decalNbr = value; }
        }
        private string carrierStreetAdd;

        public string CarrierStreetAdd
        {
            get { return carrierStreetAdd; }
            set { carrierStreetAdd = value; }
        }

        private string carrierCityStateZIP;

        public string CarrierCityStateZIP
        {
            get { return carrierCityStateZIP; }
            set { carrierCityStateZIP = value; }
        }

        private string letterVariable5;

        public string LetterVariable5
        {
            get { return letterVariable5; }
            set { letterVariable5 = value; }
        }

        /// <summary>
        /// Stored as decimal, so currency amounts keep exact decimal digits; 0.1 plus 0.2 is
        /// exactly 0.3 here, unlike with double.
        /// </summary>
        private decimal totalDue;

        public decimal TotalDue
        {
            get { return totalDue; }
            set { totalDue = value; }
        }
        /// <summary>
        /// Nothing here checks that the From period comes before the To period or that quarters
        /// fall between 1 and 4; every setter accepts any int.
        /// </summary>
        private int fromReturnYear;

        public int FromReturnYear
        {
            get { return fromReturnYear; }
            set { fromReturnYear = value; }
        }

        private int fromReturnQtr;

        public int FromReturnQtr
        {
            get { return fromReturnQtr; }
            set { fromReturnQtr = value; }
        }

        private int toReturnYear;

        public int ToReturnYear
        {
            get { return toReturnYear; }
            set { toReturnYear = value; }
        }

        private int toReturnQtr;

        public int ToReturnQtr
        {
            get { return toReturnQtr; }
            set { toReturnQtr = value; }
        }
        /// <summary>Logger class</summary>
        private AppLogger logger = new AppLogger(typeof(FtTaxNonFilerReportVO));

    }
}
