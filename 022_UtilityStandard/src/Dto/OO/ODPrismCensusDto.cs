/*
 * Carries one carrier census record as plain data. It holds the USDOT number, file and record
 * types, three ICC number slots, TIN values, legal and DBA names, and separate physical and
 * mailing addresses. It also holds an office phone, a status code, interstate and intrastate
 * indicators, MCSIP and safety-status values, and several date and user stamps. It extends IrpDto
 * and adds only properties, each reading and writing one private field with no checks. Several
 * property names differ from their field names, so code outside the class must go by the property
 * spelling.
 */
using System;
using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// No field has an initializer: strings start null, the int at 0, and dates at
    /// DateTime.MinValue.
    /// </summary>
    [Serializable()]
    public class ODPrismCensusDto : IrpDto
    {
        /// <summary>
        /// This int matches US_DOT_NBR in the carrier and vehicle DTOs, but the property here is
        /// spelled USDOT_NBR, so code that maps by property name needs the exact spelling for each
        /// class.
        /// </summary>
        private int USDOTNbr;
        private string FileType;
        private string RecordType;
        /// <summary>
        /// These are three fixed slots rather than a list: a record with fewer numbers leaves the
        /// remaining slots null, and a fourth number has no place.
        /// </summary>
        private string ICCNbr1;
        private string ICCNbr2;
        private string ICCNbr3;
        private string TinType;
        /// <summary>
        /// Held as a string, so a value with leading zeros is kept as written, unlike the int TIN
        /// in ODPrismCarrierDto.
        /// </summary>
        private string TINNbr;
        private string LegalName;
        private string DBAName;
        private string PhysStreet;
        private string PhysCity;
        private string PhysStateCD;
        private string PhysZip;
        private string PhysCountyCD;
        /// <summary>
        /// Phone, ZIP and county values are all strings, so no numeric parsing happens and any
        /// formatting characters stay as stored.
        /// </summary>
        private string OfficePhoneNbr;
        /// <summary>
        /// The mailing address fields are independent of the physical ones; nothing copies one into
        /// the other when a part is empty.
        /// </summary>
        private string MailStreet;
        private string MailCity;
        private string MailStateCD;
        private string MailZip;
        private string MailCountyCd;
        private string CarrierStatusCd;
        /// <summary>
        /// Created, added and updated dates are three separate values, each reading as
        /// DateTime.MinValue until set.
        /// </summary>
        private System.DateTime CreatedDate;
        private System.DateTime AddedDate;
        private System.DateTime UpdatedDate;
        private string UserId;
        private string CarrierType;
        private string Interstate;
        private string InterstateHaz;
        private string Intrastate;
        private string IntrastateHaz;
        private string McsipStep;
        private System.DateTime McsipDate;
        /// <summary>
        /// The score is a string, not a number, so sorting or comparing scores numerically needs
        /// parsing by the caller.
        /// </summary>
        private string SafestateScore;
        private System.DateTime SafestateDate;
        private string NameAlpha;
        private System.DateTime Mcs150UpdDate;
        private System.DateTime LastUpdTs;
        private string LastUpdUserId;

        /// <summary>
        /// The getter returns the raw int, so a record whose number was never set reads as 0.
        /// </summary>
        public int USDOT_NBR
        {
            get { return USDOTNbr; }
            set { USDOTNbr = value; }
        }

        public string FILE_TYPE
        {
            get { return FileType; }
            set { FileType = value; }
        }

        public string RECORD_TYPE
        {
            get { return RecordType; }
            set { RecordType = value; }
        }

        public string ICC_NBR1
        {
            get { return ICCNbr1; }
            set { ICCNbr1 = value; }
        }

        public string ICC_NBR2
        {
            get { return ICCNbr2; }
            set { ICCNbr2 = value; }
        }

        public string ICC_NBR3
        {
            get { return ICCNbr3; }
            set { ICCNbr3 = value; }
        }

        public string TIN_TYPE
        {
            get { return TinType; }
            set { TinType = value; }
        }

        public string TIN_NBR
        {
            get { return TINNbr; }
            set { TINNbr = value; }
        }

        public string LEGAL_NAME
        {
            get { return LegalName; }
            set { LegalName = value; }
        }

        public string DBA_NAME
        {
            get { return DBAName; }
            set { DBAName = value; }
        }

        public string PHYS_STREET
        {
            get { return PhysStreet; }
            set { PhysStreet = value; }
        }

        public string PHYS_CITY
        {
            get { return PhysCity; }
            set { PhysCity = value; }
        }

        public string PHYS_STATE_CD
        {
            get { return PhysStateCD; }
            set { PhysStateCD = value; }
        }

        public string PHYS_ZIP_CD
        {
            get { return PhysZip; }
            set { PhysZip = value; }
        }

        public string PHYS_COUNTY_CD
        {
            get { return PhysCountyCD; }
            set { PhysCountyCD = value; }
        }

        /// <summary>
        /// OFF_PHONE_NBR is backed by OfficePhoneNbr; the names do not match, so search for both
        /// when tracing this value.
        /// </summary>
        public string OFF_PHONE_NBR
        {
            get { return OfficePhoneNbr; }
            set { OfficePhoneNbr = value; }
        }

        public string MAIL_STREET
        {
            get { return MailStreet; }
            set { MailStreet = value; }
        }

        public string MAIL_CITY
        {
            get { return MailCity; }
            set { MailCity = value; }
        }

        public string MAIL_STATE_CD
        {
            get { return MailStateCD; }
            set { MailStateCD = value; }
        }

        /// <summary>
        /// MAIL_ZIP_CD reads MailZip and PHYS_ZIP_CD reads PhysZip; the _CD suffix exists only on
        /// the properties.
        /// </summary>
        public string MAIL_ZIP_CD
        {
            get { return MailZip; }
            set { MailZip = value; }
        }

        public string MAIL_COUNTY_CD
        {
            get { return MailCountyCd; }
            set { MailCountyCd = value; }
        }

        public string CARRIER_STATUS_CD
        {
            get { return CarrierStatusCd; }
            set { CarrierStatusCd = value; }
        }

        public System.DateTime CREATED_DT
        {
            get { return CreatedDate; }
            set { CreatedDate = value; }
        }

        public System.DateTime ADDED_DT
        {
            get { return AddedDate; }
            set { AddedDate = value; }
        }

        public System.DateTime UPDATED_DT
        {
            get { return UpdatedDate; }
            set { UpdatedDate = value; }
        }

        public string USER_ID
        {
            get { return UserId; }
            set { UserId = value; }
        }

        public string CARRIER_TYPE
        {
            get { return CarrierType; }
            set { CarrierType = value; }
        }

        /// <summary>
        /// The four interstate and intrastate values are plain strings with no fixed set of allowed
        /// values enforced here.
        /// </summary>
        public string INTERSTATE
        {
            get { return Interstate; }
            set { Interstate = value; }
        }

        public string INTERSTATE_HAZ
        {
            get { return InterstateHaz; }
            set { InterstateHaz = value; }
        }

        public string INTRASTATE
        {
            get { return Intrastate; }
            set { Intrastate = value; }
        }

        public string INTRASTATE_HAZ
        {
            get { return IntrastateHaz; }
            set { IntrastateHaz = value; }
        }

        public string MCSIP_STEP
        {
            get { return McsipStep; }
            set { McsipStep = value; }
        }

        public System.DateTime MCSIP_DT
        {
            get { return McsipDate; }
            set { McsipDate = value; }
        }

        /// <summary>
        /// Property SAFESTAT_SCORE and field SafestateScore are spelled differently, as are
        /// SAFESTAT_DATE and SafestateDate; go by the property name when referring to these from
        /// outside.
        /// </summary>
        public string SAFESTAT_SCORE
        {
            get { return SafestateScore; }
            set { SafestateScore = value; }
        }

        public System.DateTime SAFESTAT_DATE
        {
            get { return SafestateDate; }
            set { SafestateDate = value; }
        }

        public string NAME_ALPHA
        {
            get { return NameAlpha; }
            set { NameAlpha = value; }
        }

        /// <summary>
        /// Like the other dates, this is stored without conversion or time-zone handling and reads
        /// as DateTime.MinValue until set.
        /// </summary>
        public System.DateTime MCS150_UPD_DATE
        {
            get { return Mcs150UpdDate; }
            set { Mcs150UpdDate = value; }
        }

        public System.DateTime LAST_UPD_TS
        {
            get { return LastUpdTs; }
            set { LastUpdTs = value; }
        }

        public string LAST_UPD_USERID
        {
            get { return LastUpdUserId; }
            set { LastUpdUserId = value; }
        }

    }
}
