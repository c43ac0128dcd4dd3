/*
 * Declares a base holder for a date format pattern and a report row for non-filer letters.
 * IfTaxNonFilerReportVO keeps each value in a private field behind a PascalCase property and has a
 * copy constructor that duplicates all of those fields. Nothing here formats, validates or
 * persists the data.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    public class IftaBaseDto
    {
        /// <summary>
        /// A custom DateTime format pattern made of a two-digit month, a two-digit day and a
        /// four-digit year, joined by hyphens. It is a public instance field and not readonly, so
        /// each instance has its own copy that callers can overwrite.
        /// </summary>
        public string sdf = "MM-dd-yyyy";

    


       
    }
    /// <summary>
    /// Every member is a plain stored value with no derived state. Unset dates read as
    /// DateTime.MinValue, numbers as 0 and strings as null.
    /// </summary>
    public class IfTaxNonFilerReportVO
    {
        /// <summary>
        /// The field initializer creates a logger for every instance, copies included, and the copy
        /// constructor does not copy it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(IfTaxNonFilerReportVO));

        public IfTaxNonFilerReportVO()
        {
        }

        /// <summary>
        /// Copies all 21 data fields from the source by reading its private fields directly, and a
        /// null source throws NullReferenceException. Members are value types or immutable strings,
        /// so the copy shares no mutable state with the source.
        /// </summary>
        public IfTaxNonFilerReportVO(IfTaxNonFilerReportVO ifTaxNonFilerReportVO)
        {
            can = ifTaxNonFilerReportVO.can;
            flNbr = ifTaxNonFilerReportVO.flNbr;
            amendmentNbr = ifTaxNonFilerReportVO.amendmentNbr;
            fuelType = ifTaxNonFilerReportVO.fuelType;
            notificationDate = ifTaxNonFilerReportVO.notificationDate;
            returnYear = ifTaxNonFilerReportVO.returnYear;
            returnQtr = ifTaxNonFilerReportVO.returnQtr;
            registrantName = ifTaxNonFilerReportVO.registrantName;
            flDbaName = ifTaxNonFilerReportVO.flDbaName;
            decalNbr = ifTaxNonFilerReportVO.decalNbr;
            carrierStreetAdd = ifTaxNonFilerReportVO.carrierStreetAdd;
            carrierCityStateZIP = ifTaxNonFilerReportVO.carrierCityStateZIP;
            letterVariable5 = ifTaxNonFilerReportVO.letterVariable5;
            totalDue = ifTaxNonFilerReportVO.totalDue;
            fromReturnYear = ifTaxNonFilerReportVO.fromReturnYear;
            fromReturnQtr = ifTaxNonFilerReportVO.fromReturnQtr;
            toReturnYear = ifTaxNonFilerReportVO.toReturnYear;
            toReturnQtr = ifTaxNonFilerReportVO.toReturnQtr;
            warningLetterDate = ifTaxNonFilerReportVO. warningLetterDate;
            revocationLetterDate = ifTaxNonFilerReportVO.revocationLetterDate;
            tin = ifTaxNonFilerReportVO.tin;
        }
        int can;
        int flNbr;
        int amendmentNbr;
        string fuelType;
        /// <summary>
        /// NotificationDate is held as text, while the warning and revocation letter dates are
        /// DateTime. It stores whatever text the caller supplies, with no parsing or formatting
        /// here.
        /// </summary>
        string notificationDate;
        int returnYear;
        int returnQtr;
        string registrantName;
        string flDbaName;
        int decalNbr;
        string carrierStreetAdd;
        string carrierCityStateZIP;
        string letterVariable5;
        /// <summary>
        /// TotalDue is decimal, so amounts keep exact decimal digits and are not binary
        /// floating-point approximations.
        /// </summary>
        decimal totalDue;
        int fromReturnYear;
        int fromReturnQtr;
        int toReturnYear;
        int toReturnQtr;
        DateTime warningLetterDate;
        DateTime revocationLetterDate;
        int tin;

        public int Can
        {
            get { return can; }
            set { can = value; }
        }
        public int FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }
        public int AmendmentNbr
        {
            get { return amendmentNbr; }
            set { amendmentNbr = value; }
        }
        public string FuelType
        {
            get { return fuelType; }
            set { fuelType = value; }
        }
        public string NotificationDate
        {
            get { return notificationDate; }
            set { notificationDate = value; }
        }
        public int ReturnYear
        {
            get { return returnYear; }
            set { returnYear = value; }
        }
        public int ReturnQtr
        {
            get { return returnQtr; }
            set { returnQtr = value; }
        }
        public string RegistrantName
        {
            get { return registrantName; }
            set { registrantName = value; }
        }
        public string FlDbaName
        {
            get { return flDbaName; }
            set { flDbaName = value; }
        }
        public int DecalNbr
        {
            get { return decalNbr; }
            set { decalNbr = value; }
        }
        public string CarrierStreetAdd
        {
            get { return carrierStreetAdd; }
            set { carrierStreetAdd = value; }
        }
        public string CarrierCityStateZIP
        {
            get { return carrierCityStateZIP; }
            set { carrierCityStateZIP = value; }
        }
        public string LetterVariable5
        {
            get { return letterVariable5; }
            set { letterVariable5 = value; }
        }
        public decimal TotalDue
        {
            get { return totalDue; }
            set { totalDue = value; }
        }
        public int FromReturnYear
        {
            get { return fromReturnYear; }
            set { fromReturnYear = value; }
        }
        public int FromReturnQtr
        {
            get { return fromReturnQtr; }
            set { fromReturnQtr = value; }
        }
        public int ToReturnYear
        {
            get { return toReturnYear; }
            set { toReturnYear = value; }
        }
        public int ToReturnQtr
        {
            get { return toReturnQtr; }
            set { toReturnQtr = value; }
        }
        public DateTime WarningLetterDate
        {
            get { return warningLetterDate; }
            set { warningLetterDate = value; }
        }
        public DateTime RevocationLetterDate
        {
            get { return revocationLetterDate; }
            set { revocationLetterDate = value; }
        }
        public int TIN
        {
            get { return tin; }
            set { tin = value; }
        }
    }
   
}
