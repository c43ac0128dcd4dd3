/*
 * Holds one seasonal load restriction record as a data contract and converts it to and from a
 * single encrypted string. getString turns 24 values into text in a fixed order, encrypts each
 * through DtoEncryptDecrypt and puts "##" after each one. setObject asks
 * DtoEncryptDecrypt.stringDecryption for 24 entries and assigns them back in that same order, so
 * the two methods must always change together. Dates equal to DateTime.MinValue travel as empty
 * text and come back as MinValue, and null strings travel as empty text. The copy constructor
 * copies every field one by one.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    //Table Name: MCS_PERMIT_SEASONAL_RESTRICTIONS
    [Serializable()]
    [DataContract]
    public class McsPermitSeasonalRestrictionsDto
    {
        /// <summary>
        /// Backing fields for the properties below. The string layout is set by the order of the
        /// steps in getString and setObject, not by the order of these declarations.
        /// </summary>
        private string clrsRouteId;
        private DateTime createTs;
        private string createUserid;
        private DateTime effectiveDatetime;
        private int eventId;
        private decimal fromMeasure;
        private string geoname;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string lrb;
        private string jalrotorArea;
        private string jalrotorRegion;
        private int objectid;
        private string officeid;
        private string officialStreetName;
        private int ornRoadNetElementId;
        private string reducedLoadRestrZoneName;
        private string restrLoadLocDescr;
        private int routeUid;
        private int schedule;
        private string seasHwyLoadRestrType;
        private DateTime systemDatetime;
        private decimal toMeasure;
        private int routeSeqNbr;

        public McsPermitSeasonalRestrictionsDto()
        {
        }

        /// <summary>
        /// Copies each of the 24 values from the given instance. A null argument throws
        /// NullReferenceException on the first property read.
        /// </summary>
        public McsPermitSeasonalRestrictionsDto(McsPermitSeasonalRestrictionsDto mcsPermitSeasonalRestrictions)
        {
            clrsRouteId = mcsPermitSeasonalRestrictions.ClrsRouteId;
            createTs = mcsPermitSeasonalRestrictions.CreateTs;
            createUserid = mcsPermitSeasonalRestrictions.CreateUserid;
            effectiveDatetime = mcsPermitSeasonalRestrictions.EffectiveDatetime;
            eventId = mcsPermitSeasonalRestrictions.EventId;
            fromMeasure = mcsPermitSeasonalRestrictions.FromMeasure;
            geoname = mcsPermitSeasonalRestrictions.Geoname;
            lastUpdTs = mcsPermitSeasonalRestrictions.LastUpdTs;
            lastUpdUserid = mcsPermitSeasonalRestrictions.LastUpdUserid;
            lrb = mcsPermitSeasonalRestrictions.Lrb;
            jalrotorArea = mcsPermitSeasonalRestrictions.JalrotorArea;
            jalrotorRegion = mcsPermitSeasonalRestrictions.JalrotorRegion;
            objectid = mcsPermitSeasonalRestrictions.Objectid;
            officeid = mcsPermitSeasonalRestrictions.Officeid;
            officialStreetName = mcsPermitSeasonalRestrictions.OfficialStreetName;
            ornRoadNetElementId = mcsPermitSeasonalRestrictions.OrnRoadNetElementId;
            reducedLoadRestrZoneName = mcsPermitSeasonalRestrictions.ReducedLoadRestrZoneName;
            restrLoadLocDescr = mcsPermitSeasonalRestrictions.RestrLoadLocDescr;
            routeUid = mcsPermitSeasonalRestrictions.RouteUid;
            schedule = mcsPermitSeasonalRestrictions.Schedule;
            seasHwyLoadRestrType = mcsPermitSeasonalRestrictions.SeasHwyLoadRestrType;
            systemDatetime = mcsPermitSeasonalRestrictions.SystemDatetime;
            toMeasure = mcsPermitSeasonalRestrictions.ToMeasure;
            routeSeqNbr = mcsPermitSeasonalRestrictions.RouteSeqNbr;
        }

        [DataMember]
        public string ClrsRouteId { get => clrsRouteId; set => clrsRouteId = value; }
        [DataMember]
        public DateTime CreateTs { get => createTs; set => createTs = value; }
        [DataMember]
        public string CreateUserid { get => createUserid; set => createUserid = value; }
        [DataMember]
        public DateTime EffectiveDatetime { get => effectiveDatetime; set => effectiveDatetime = value; }
        [DataMember]
        public int EventId { get => eventId; set => eventId = value; }
        [DataMember]
        public decimal FromMeasure { get => fromMeasure; set => fromMeasure = value; }

        [DataMember]
        public string Geoname { get => geoname; set => geoname = value; }
        [DataMember]
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        [DataMember]
        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }
        [DataMember]
        public string Lrb { get => lrb; set => lrb = value; }
        [DataMember]
        public string JalrotorArea { get => jalrotorArea; set => jalrotorArea = value; }
        [DataMember]
        public string JalrotorRegion { get => jalrotorRegion; set => jalrotorRegion = value; }
        [DataMember]
        public int Objectid { get => objectid; set => objectid = value; }
        [DataMember]
        public string Officeid { get => officeid; set => officeid = value; }
        [DataMember]
        public string OfficialStreetName { get => officialStreetName; set => officialStreetName = value; }
        [DataMember]
        public int OrnRoadNetElementId { get => ornRoadNetElementId; set => ornRoadNetElementId = value; }
        [DataMember]
        public string ReducedLoadRestrZoneName { get => reducedLoadRestrZoneName; set => reducedLoadRestrZoneName = value; }
        [DataMember]
        public string RestrLoadLocDescr { get => restrLoadLocDescr; set => restrLoadLocDescr = value; }
        [DataMember]
        public int RouteUid { get => routeUid; set => routeUid = value; }
        [DataMember]
        public int Schedule { get => schedule; set => schedule = value; }
        [DataMember]
        public string SeasHwyLoadRestrType { get => seasHwyLoadRestrType; set => seasHwyLoadRestrType = value; }
        [DataMember]
        public DateTime SystemDatetime { get => systemDatetime; set => systemDatetime = value; }
        [DataMember]
        public decimal ToMeasure { get => toMeasure; set => toMeasure = value; }
        /// <summary>
        /// This property has no DataMember attribute, so DataContractSerializer leaves it out.
        /// getString and setObject still carry it as the 24th value.
        /// </summary>
        public int RouteSeqNbr { get => routeSeqNbr; set => routeSeqNbr = value; }

        /// <summary>
        /// Builds the string value by value: each is turned into text, encrypted, and followed by
        /// "##", so the result ends with a separator. For example, values a, b and c would become
        /// E(a)##E(b)##E(c)##, where E is stringEncryption. Only position identifies a value,
        /// because no field names are written.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // A null string becomes empty and any other string is trimmed, so leading and
                // trailing spaces are lost in a round trip.
                tempString += dtoEncryptDecrypt.stringEncryption(ClrsRouteId == null ? "" : ClrsRouteId.Trim()) + "##";
                // DateTime.MinValue is the default of an unset DateTime. It is written as empty
                // text so that setObject can restore it as MinValue.
                tempString += dtoEncryptDecrypt.stringEncryption((CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption((EffectiveDatetime == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(EffectiveDatetime)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(EventId)) + "##";
                // Convert.ToString on a decimal uses the current culture, and setObject reads it
                // back with Convert.ToDecimal under the same rule. Writing and reading therefore
                // need matching culture settings.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(FromMeasure)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Geoname == null ? "" : Geoname.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Lrb == null ? "" : Lrb.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(JalrotorArea == null ? "" : JalrotorArea.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(JalrotorRegion == null ? "" : JalrotorRegion.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Objectid)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Officeid == null ? "" : Officeid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(OfficialStreetName == null ? "" : OfficialStreetName.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(OrnRoadNetElementId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(ReducedLoadRestrZoneName == null ? "" : ReducedLoadRestrZoneName.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(RestrLoadLocDescr == null ? "" : RestrLoadLocDescr.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RouteUid)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Schedule)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(SeasHwyLoadRestrType == null ? "" : SeasHwyLoadRestrType.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption((SystemDatetime == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(SystemDatetime)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(ToMeasure)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(RouteSeqNbr)) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Restores all 24 values from a string made by getString. The count 24 is passed to
        /// stringDecryption and must equal the number of values getString writes. i moves forward
        /// one entry per assignment, so a reordered or missing entry shifts every later field.
        /// </summary>
        public void setObject(string tempString)
        {
            int arrayLength = 24;
            string[] tempArray = new string[arrayLength];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                tempArray = dtoEncryptDecrypt.stringDecryption(tempString, arrayLength);
                ClrsRouteId = tempArray[i++];
                // tempArray[i++] reads the entry and then advances, so tempArray[i - 1] refers
                // back to that same entry. An empty entry gives DateTime.MinValue, matching how
                // getString wrote it.
                CreateTs = (tempArray[i++].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempArray[i - 1]);
                CreateUserid = tempArray[i++];
                EffectiveDatetime = (tempArray[i++].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempArray[i - 1]);
                // Convert.ToInt32 returns 0 for null but throws FormatException for empty or
                // non-numeric text. getString always writes digits for these int fields.
                EventId = Convert.ToInt32(tempArray[i++]);
                FromMeasure = Convert.ToDecimal(tempArray[i++]);
                Geoname = tempArray[i++];
                LastUpdTs = (tempArray[i++].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempArray[i - 1]);
                LastUpdUserid = tempArray[i++];
                Lrb = tempArray[i++];
                JalrotorArea = tempArray[i++];
                JalrotorRegion = tempArray[i++];
                Objectid = Convert.ToInt32(tempArray[i++]);
                Officeid = tempArray[i++];
                OfficialStreetName = tempArray[i++];
                OrnRoadNetElementId = Convert.ToInt32(tempArray[i++]);
                ReducedLoadRestrZoneName = tempArray[i++];
                RestrLoadLocDescr = tempArray[i++];
                RouteUid = Convert.ToInt32(tempArray[i++]);
                Schedule = Convert.ToInt32(tempArray[i++]);
                SeasHwyLoadRestrType = tempArray[i++];
                SystemDatetime = (tempArray[i++].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(tempArray[i - 1]);
                ToMeasure = Convert.ToDecimal(tempArray[i++]);
                // A null last entry leaves RouteSeqNbr at 0 instead of being parsed.
                RouteSeqNbr = (tempArray[i++] == null) ? 0 : Convert.ToInt32(tempArray[i - 1]);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        
    }
}
