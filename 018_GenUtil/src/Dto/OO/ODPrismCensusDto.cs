/*
 * Carries one census record as thirty-nine values, each exposed by exactly one upper-case property
 * that returns and assigns its private field unchanged. It has no serialization, logging,
 * validation or equality of its own, and like ODPrismCarrierDto and ODPrismVehicleDto it is an
 * IrpDto. Several property names do not match their fields. PHYS_ZIP_CD reads PhysZip,
 * OFF_PHONE_NBR reads OfficePhoneNbr, and SAFESTAT_SCORE and SAFESTAT_DATE read SafestateScore and
 * SafestateDate, so search by both names when tracing a value.
 */
using GenUtil.Dto.Phoenix;
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
    public class ODPrismCensusDto : IrpDto
    {
        /// <summary>
        /// USDOT_NBR has no underscore between US and DOT, unlike US_DOT_NBR in ODPrismCarrierDto
        /// and ODPrismVehicleDto. Code that copies values by property name between these types has
        /// to map this one by hand.
        /// </summary>
        private int USDOTNbr;
        private string FileType;
        private string RecordType;
        /// <summary>
        /// These are three separate ICC number slots. Nothing here orders them or requires the
        /// later ones to be filled.
        /// </summary>
        private string ICCNbr1;
        private string ICCNbr2;
        private string ICCNbr3;
        private string TinType;
        /// <summary>
        /// Kept as a string, so leading zeros and any non-digit characters are preserved, unlike
        /// the int TIN of ODPrismCarrierDto.
        /// </summary>
        private string TINNbr;
        private string LegalName;
        private String DBAName;
        private String PhysStreet;
        private String PhysCity;
        private String PhysStateCD;
        private String PhysZip;
        private String PhysCountyCD;
        private String OfficePhoneNbr;
        /// <summary>
        /// The mailing address fields mirror the physical ones one for one but are set
        /// independently. Nothing copies one address into the other or fills one from the other
        /// when it is empty.
        /// </summary>
        private String MailStreet;
        private String MailCity;
        private String MailStateCD;
        private String MailZip;
        private String MailCountyCd;
        private String CarrierStatusCd;
        /// <summary>
        /// CREATED_DT, ADDED_DT, UPDATED_DT, MCSIP_DT, SAFESTAT_DATE, MCS150_UPD_DATE and
        /// LAST_UPD_TS are plain DateTime values. They start at DateTime.MinValue and cannot be
        /// null, so an absent date can only be shown by MinValue or another agreed value.
        /// </summary>
        private DateTime CreatedDate;
        private DateTime AddedDate;
        private DateTime UpdatedDate;
        /// <summary>
        /// USER_ID is stored separately from LAST_UPD_USERID, and assigning one never changes the
        /// other.
        /// </summary>
        private string UserId;
        private string CarrierType;
        /// <summary>
        /// INTERSTATE through INTRASTATE_HAZ are strings, not booleans, so any text is accepted,
        /// including null and an empty string.
        /// </summary>
        private String Interstate;
        private String InterstateHaz;
        private String Intrastate;
        private String IntrastateHaz;
        private String McsipStep;
        private DateTime McsipDate;
        private String SafestateScore;
        private DateTime SafestateDate;
        private String NameAlpha;
        private DateTime Mcs150UpdDate;
        private DateTime LastUpdTs;
        private String LastUpdUserId;

        /// <summary>
        /// Like every property in this class, it has no validation, so a negative or zero number is
        /// stored as given.
        /// </summary>
        public int USDOT_NBR
        {
            get { return this.USDOTNbr; }
            set { this.USDOTNbr = value; }
        }

        public string FILE_TYPE
        {
            get { return this.FileType; }
            set { this.FileType = value; }
        }

        public string RECORD_TYPE
        {
            get { return this.RecordType; }
            set { this.RecordType = value; }
        }

        public string ICC_NBR1
        {
            get { return this.ICCNbr1; }
            set { this.ICCNbr1 = value; }
        }

        public string ICC_NBR2
        {
            get { return this.ICCNbr2; }
            set { this.ICCNbr2 = value; }
        }

        public string ICC_NBR3
        {
            get { return this.ICCNbr3; }
            set { this.ICCNbr3 = value; }
        }

        public string TIN_TYPE
        {
            get { return this.TinType; }
            set { this.TinType = value; }
        }

        public string TIN_NBR
        {
            get { return this.TINNbr; }
            set { this.TINNbr = value; }
        }

        public string LEGAL_NAME
        {
            get { return this.LegalName; }
            set { this.LegalName = value; }
        }

        public String DBA_NAME
        {
            get { return this.DBAName; }
            set { this.DBAName = value; }
        }

        public String PHYS_STREET
        {
            get { return this.PhysStreet; }
            set { this.PhysStreet = value; }
        }

        public String PHYS_CITY
        {
            get { return this.PhysCity; }
            set { this.PhysCity = value; }
        }

        public String PHYS_STATE_CD
        {
            get { return this.PhysStateCD; }
            set { this.PhysStateCD = value; }
        }

        public String PHYS_ZIP_CD
        {
            get { return this.PhysZip; }
            set { this.PhysZip = value; }
        }

        public String PHYS_COUNTY_CD
        {
            get { return this.PhysCountyCD; }
            set { this.PhysCountyCD = value; }
        }

        public String OFF_PHONE_NBR
        {
            get { return this.OfficePhoneNbr; }
            set { this.OfficePhoneNbr = value; }
        }

        public String MAIL_STREET
        {
            get { return this.MailStreet; }
            set { this.MailStreet = value; }
        }

        public String MAIL_CITY
        {
            get { return this.MailCity; }
            set { this.MailCity = value; }
        }

        public String MAIL_STATE_CD
        {
            get { return this.MailStateCD; }
            set { this.MailStateCD = value; }
        }

        public String MAIL_ZIP_CD
        {
            get { return this.MailZip; }
            set { this.MailZip = value; }
        }

        public String MAIL_COUNTY_CD
        {
            get { return this.MailCountyCd; }
            set { this.MailCountyCd = value; }
        }

        public String CARRIER_STATUS_CD
        {
            get { return this.CarrierStatusCd; }
            set { this.CarrierStatusCd = value; }
        }

        public DateTime CREATED_DT
        {
            get { return this.CreatedDate; }
            set { this.CreatedDate = value; }
        }

        public DateTime ADDED_DT
        {
            get { return this.AddedDate; }
            set { this.AddedDate = value; }
        }

        public DateTime UPDATED_DT
        {
            get { return this.UpdatedDate; }
            set { this.UpdatedDate = value; }
        }

        public string USER_ID
        {
            get { return this.UserId; }
            set { this.UserId = value; }
        }

        public string CARRIER_TYPE
        {
            get { return this.CarrierType; }
            set { this.CarrierType = value; }
        }

        public String INTERSTATE
        {
            get { return this.Interstate; }
            set { this.Interstate = value; }
        }

        public String INTERSTATE_HAZ
        {
            get { return this.InterstateHaz; }
            set { this.InterstateHaz = value; }
        }

        public String INTRASTATE
        {
            get { return this.Intrastate; }
            set { this.Intrastate = value; }
        }

        public String INTRASTATE_HAZ
        {
            get { return this.IntrastateHaz; }
            set { this.IntrastateHaz = value; }
        }

        public String MCSIP_STEP
        {
            get { return this.McsipStep; }
            set { this.McsipStep = value; }
        }

        public DateTime MCSIP_DT
        {
            get { return this.McsipDate; }
            set { this.McsipDate = value; }
        }

        public String SAFESTAT_SCORE
        {
            get { return this.SafestateScore; }
            set { this.SafestateScore = value; }
        }
        public DateTime SAFESTAT_DATE
        {
            get { return this.SafestateDate; }
            set { this.SafestateDate = value; }
        }

        public String NAME_ALPHA
        {
            get { return this.NameAlpha; }
            set { this.NameAlpha = value; }
        }
        public DateTime MCS150_UPD_DATE
        {
            get { return this.Mcs150UpdDate; }
            set { this.Mcs150UpdDate = value; }
        }
        public DateTime LAST_UPD_TS
        {
            get { return this.LastUpdTs; }
            set { this.LastUpdTs = value; }
        }
        public String LAST_UPD_USERID
        {
            get { return this.LastUpdUserId; }
            set { this.LastUpdUserId = value; }
        }
    }
}
