/*
 * Holds one flat set of header values for a transmittal: account and fleet identifiers, physical
 * and mailing addresses, names, invoice and reporting-period details, and audit stamps. Every
 * property passes straight through to a private field, with no validation, conversion or computed
 * value, so whatever a caller stores comes back unchanged. Most dates and counts are held as
 * strings, while InvoiceDate and LAST_UPD_TS are DateTime values, so callers must do any parsing
 * or formatting themselves. Two properties, MailAddrPhyAddrLineTwo and MailAddrLineTwo, read and
 * write the same field.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class TransmittalHeaderDetailDto
    {
        /// <summary>
        /// AccountNo, FleetNo, FleetExpYear, FleetExpMonth and SupNo also appear in the other
        /// transmittal DTOs in this namespace. The numeric fields start at 0 until set, so an unset
        /// value looks the same as a stored zero.
        /// </summary>
        private int accountNo;
        private short fleetNo;
        private short fleetExpYear;
        private short fleetExpMonth;
        private short supNo;
        /// <summary>
        /// String fields start as null, and nothing in this class turns null into an empty string.
        /// </summary>
        private string phyAddrLineOne;
        private string juris;
        private string phyAddrLineTwo;
        private string phyAddrCity;
        private string phyAddrCountyCd;
        private string phyAddrzip;
        private string phyAddrJur;
        private string mailAddrLineOne;
        /// <summary>
        /// This one field backs both MailAddrLineTwo and MailAddrPhyAddrLineTwo.
        /// </summary>
        private string mailAddrLineTwo;
        private string mailAddrCity;
        private string mailAddrCountyCd;
        private string mailAddrZip;
        private string mailAddrJur;
        private string flDbaName;
        private string registrantName;
        /// <summary>
        /// NoOfMonth, TotMileage and the report, payment and remitted dates are held as text and
        /// never parsed here. A value such as "12", in any date format, round-trips exactly as
        /// given, and any arithmetic on it needs a conversion by the caller.
        /// </summary>
        private string noOfMonth;
        private string rptFromDate;
        private string rptToDate;
        private string invoiceNbr;
        /// <summary>
        /// Decimal keeps exact base-ten digits for rates and percentages. It defaults to 0 when not
        /// set, and a 0 rate is stored without complaint.
        /// </summary>
        private decimal exchangeRate;
        /// <summary>
        /// Unlike the string dates, an unset DateTime holds DateTime.MinValue rather than null.
        /// </summary>
        private DateTime invoiceDate;
        private string lastPaymentDate;
        private string lastRemmittedDate;
        private decimal percent;
        private string carrierType;
        private string supType;
        private string paidDate;
        private string totMileage;
        private string officeId;
        /// <summary>
        /// Nothing in this class fills these update audit values, so they stay at DateTime.MinValue
        /// and null until a caller assigns them.
        /// </summary>
        private DateTime Last_Upd_Ts;
        private String Last_Upd_UserID;
        private String workStationId;

        public string LastPaymentDate
        {
            set => this.lastPaymentDate = value;
            get => this.lastPaymentDate;
        }

        public string PaidDate
        {
            set => this.paidDate = value;
            get => this.paidDate;
        }

        public string RptFromDate
        {
            set => this.rptFromDate = value;
            get => this.rptFromDate;
        }

        public string RptToDate
        {
            set => this.rptToDate = value;
            get => this.rptToDate;
        }

        public string LastRemmittedDate
        {
            set => this.lastRemmittedDate = value;
            get => this.lastRemmittedDate;
        }

        /// <summary>
        /// There is no range check, so any decimal, including a negative one, is stored as given.
        /// </summary>
        public decimal Percent
        {
            set => this.percent = value;
            get => this.percent;
        }

        public string TotMileage
        {
            set => this.totMileage = value;
            get => this.totMileage;
        }

        public int AccountNo
        {
            set => this.accountNo = value;
            get => this.accountNo;
        }

        public string CarrierType
        {
            set => this.carrierType = value;
            get => this.carrierType;
        }

        public string FlDbaName
        {
            set => this.flDbaName = value;
            get => this.flDbaName;
        }

        public string RegistrantName
        {
            set => this.registrantName = value;
            get => this.registrantName;
        }

        public short FleetExpMonth
        {
            set => this.fleetExpMonth = value;
            get => this.fleetExpMonth;
        }

        public short FleetExpYear
        {
            set => this.fleetExpYear = value;
            get => this.fleetExpYear;
        }

        public short FleetNo
        {
            set => this.fleetNo = value;
            get => this.fleetNo;
        }

        public string InvoiceNbr
        {
            set => this.invoiceNbr = value;
            get => this.invoiceNbr;
        }

        public string MailAddrCity
        {
            set => this.mailAddrCity = value;
            get => this.mailAddrCity;
        }

        public string MailAddrCountyCd
        {
            set => this.mailAddrCountyCd = value;
            get => this.mailAddrCountyCd;
        }

        public string MailAddrLineOne
        {
            set => this.mailAddrLineOne = value;
            get => this.mailAddrLineOne;
        }

        /// <summary>
        /// This property writes the same field as MailAddrLineTwo, so setting one changes what the
        /// other returns. For example, setting this to a suite line and then setting
        /// MailAddrLineTwo to null leaves both returning null.
        /// </summary>
        public string MailAddrPhyAddrLineTwo
        {
            set => this.mailAddrLineTwo = value;
            get => this.mailAddrLineTwo;
        }

        public string MailAddrZip
        {
            set => this.mailAddrZip = value;
            get => this.mailAddrZip;
        }

        public string MailAddrJur
        {
            set => this.mailAddrJur = value;
            get => this.mailAddrJur;
        }

        public string NoOfMonth
        {
            set => this.noOfMonth = value;
            get => this.noOfMonth;
        }

        public string PhyAddrCity
        {
            set => this.phyAddrCity = value;
            get => this.phyAddrCity;
        }

        public string PhyAddrCountyCd
        {
            set => this.phyAddrCountyCd = value;
            get => this.phyAddrCountyCd;
        }

        public string PhyAddrLineOne
        {
            set => this.phyAddrLineOne = value;
            get => this.phyAddrLineOne;
        }

        public string PhyAddrLineTwo
        {
            set => this.phyAddrLineTwo = value;
            get => this.phyAddrLineTwo;
        }

        /// <summary>
        /// Backed by phyAddrzip. Because the zip is a string, leading zeros such as in "01234" are
        /// kept.
        /// </summary>
        public string PhyAddrZip
        {
            set => this.phyAddrzip = value;
            get => this.phyAddrzip;
        }

        public string PhyAddrJur
        {
            set => this.phyAddrJur = value;
            get => this.phyAddrJur;
        }

        public short SupNo
        {
            set => this.supNo = value;
            get => this.supNo;
        }

        public string SupType
        {
            set => this.supType = value;
            get => this.supType;
        }

        /// <summary>
        /// This is the second accessor over mailAddrLineTwo alongside MailAddrPhyAddrLineTwo;
        /// whichever setter runs last determines what both return.
        /// </summary>
        public string MailAddrLineTwo
        {
            set => this.mailAddrLineTwo = value;
            get => this.mailAddrLineTwo;
        }

        public string Juris
        {
            set => this.juris = value;
            get => this.juris;
        }

        public decimal ExchangeRate
        {
            set => this.exchangeRate = value;
            get => this.exchangeRate;
        }

        public DateTime InvoiceDate
        {
            set => this.invoiceDate = value;
            get => this.invoiceDate;
        }

        public string OfficeId
        {
            set => this.officeId = value;
            get => this.officeId;
        }

        public DateTime LAST_UPD_TS
        {
            set => this.Last_Upd_Ts = value;
            get => this.Last_Upd_Ts;
        }

        public String LAST_UPD_USERID
        {
            set => this.Last_Upd_UserID = value;
            get => this.Last_Upd_UserID;
        }

        public String WorkStationId
        {
            set => this.workStationId = value;
            get => this.workStationId;
        }
    }
}
