/*
 * Holds one carrier census record as plain, serializable data: a US DOT number, identification and
 * name fields, physical and mailing address parts, operation and status codes, and several
 * timestamps. Every upper-case property reads and writes exactly one private field with no
 * validation or conversion, so a value comes back exactly as it was stored. Nothing is computed
 * here; callers fill and read the object by property name. Because the type is marked
 * Serializable, formatter-based serialization works on the private fields, so renaming a field
 * changes the serialized form even when the property name stays the same.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    public class PrismCensusDto
    {
        /// <summary>
        /// An int, so an object whose number was never set reports zero rather than null.
        /// </summary>
        int USDOTNbr;
        /// <summary>
        /// All of these start as null, and the properties hand back null until a value is assigned.
        /// </summary>
        string FileType, RecordType, ICCNbr1, ICCNbr2, ICCNbr3, TinType, TINNbr, LegalName, DBAName, PhysStreet, PhysCity, PhysStateCD, PhysZip, PhysCountyCD, OfficePhoneNbr, MailStreet, MailCity, MailStateCD, MailZip, MailCountyCd, CarrierStatusCd, UserId, CarrierType, Interstate, InterstateHaz, Intrastate, IntrastateHaz, McsipStep, SafestateScore, NameAlpha, LastUpdUserId, workStationId;
        /// <summary>
        /// DateTime is a value type, so any date left unset reads as DateTime.MinValue, not null;
        /// callers that test for a missing date must compare against that value.
        /// </summary>
        DateTime CreatedDate, AddedDate, UpdatedDate, McsipDate, SafestateDate, Mcs150UpdDate, LastUpdTs;

        public int USDOT_NBR { get => USDOTNbr; set => USDOTNbr = value; }
        public string FILE_TYPE { get => FileType; set => FileType = value; }
        public string RECORD_TYPE { get => RecordType; set => RecordType = value; }
        public string ICC_NBR1 { get => ICCNbr1; set => ICCNbr1 = value; }
        public string ICC_NBR2 { get => ICCNbr2; set => ICCNbr2 = value; }
        public string ICC_NBR3 { get => ICCNbr3; set => ICCNbr3 = value; }
        public string TIN_TYPE { get => TinType; set => TinType = value; }
        public string TIN_NBR { get => TINNbr; set => TINNbr = value; }
        public string LEGAL_NAME { get => LegalName; set => LegalName = value; }
        public string DBA_NAME { get => DBAName; set => DBAName = value; }
        public string PHYS_STREET { get => PhysStreet; set => PhysStreet = value; }
        public string PHYS_CITY { get => PhysCity; set => PhysCity = value; }
        public string PHYS_STATE_CD { get => PhysStateCD; set => PhysStateCD = value; }
        /// <summary>
        /// The property and field names differ here (PHYS_ZIP_CD and PhysZip), as they do for
        /// MAIL_ZIP_CD and MailZip.
        /// </summary>
        public string PHYS_ZIP_CD { get => PhysZip; set => PhysZip = value; }
        public string PHYS_COUNTY_CD { get => PhysCountyCD; set => PhysCountyCD = value; }
        public string OFF_PHONE_NBR { get => OfficePhoneNbr; set => OfficePhoneNbr = value; }
        public string MAIL_STREET { get => MailStreet; set => MailStreet = value; }
        public string MAIL_CITY { get => MailCity; set => MailCity = value; }
        public string MAIL_STATE_CD { get => MailStateCD; set => MailStateCD = value; }
        public string MAIL_ZIP_CD { get => MailZip; set => MailZip = value; }
        public string MAIL_COUNTY_CD { get => MailCountyCd; set => MailCountyCd = value; }
        public string CARRIER_STATUS_CD { get => CarrierStatusCd; set => CarrierStatusCd = value; }
        public DateTime CREATED_DT { get => CreatedDate; set => CreatedDate = value; }
        public DateTime ADDED_DT { get => AddedDate; set => AddedDate = value; }
        public DateTime UPDATED_DT { get => UpdatedDate; set => UpdatedDate = value; }
        public string USER_ID { get => UserId; set => UserId = value; }
        public string CARRIER_TYPE { get => CarrierType; set => CarrierType = value; }
        public string INTERSTATE { get => Interstate; set => Interstate = value; }
        public string INTERSTATE_HAZ { get => InterstateHaz; set => InterstateHaz = value; }
        public string INTRASTATE { get => Intrastate; set => Intrastate = value; }
        public string INTRASTATE_HAZ { get => IntrastateHaz; set => IntrastateHaz = value; }
        public string MCSIP_STEP { get => McsipStep; set => McsipStep = value; }
        public DateTime MCSIP_DT { get => McsipDate; set => McsipDate = value; }
        /// <summary>
        /// The property is spelled SAFESTAT and its field Safestate, so a text search for one does
        /// not find the other; the same holds for SAFESTAT_DATE.
        /// </summary>
        public string SAFESTAT_SCORE { get => SafestateScore; set => SafestateScore = value; }
        public DateTime SAFESTAT_DATE { get => SafestateDate; set => SafestateDate = value; }
        public string NAME_ALPHA { get => NameAlpha; set => NameAlpha = value; }
        public DateTime MCS150_UPD_DATE { get => Mcs150UpdDate; set => Mcs150UpdDate = value; }
        public DateTime LAST_UPD_TS { get => LastUpdTs; set => LastUpdTs = value; }
        public string LAST_UPD_USERID { get => LastUpdUserId; set => LastUpdUserId = value; }
        /// <summary>
        /// This is the only mixed-case property in the class, so code that matches properties by
        /// name must use this exact spelling.
        /// </summary>
        public string WorkStationId { get => workStationId; set => workStationId = value; }
    }
}
