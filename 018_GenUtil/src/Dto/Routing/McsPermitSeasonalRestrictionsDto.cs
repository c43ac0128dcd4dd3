/*
 * Carries one seasonal load-restriction record for a permit route, with a copy constructor and
 * DataContract properties for service transport. getString packs the same values into one
 * delimited string of separately encrypted fields, and setObject unpacks such a string back into
 * the properties. The two methods must agree on the count and order of fields: each handles the
 * same 24 values in the same sequence, with RouteSeqNbr last. getString writes null text and
 * DateTime.MinValue dates as empty fields, and setObject turns empty date fields back into
 * MinValue.
 */
using System;
using System.Runtime.Serialization;
using GenUtil.Util;

namespace GenUtil.Dto.Routing
{
    /// <summary>
    /// Serializable covers the private fields, while DataContract includes only properties marked
    /// DataMember, so RouteSeqNbr, which has no such attribute, is left out of the contract.
    /// </summary>
    [Serializable()]
    [DataContractAttribute()]	
    public class McsPermitSeasonalRestrictionsDto
	{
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
		/// <summary>
		/// mtoArea and mtoRegion are the backing fields of JalrotorArea and JalrotorRegion.
		/// </summary>
		private string mtoArea;
		private string mtoRegion;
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
		/// <summary>
		/// Leaves every field at its default: null strings, zero numbers and DateTime.MinValue
		/// dates, which getString writes as empty fields for text and dates and "0" for numbers.
		/// </summary>
		public McsPermitSeasonalRestrictionsDto() {}

		/// <summary>
		/// Copies each of the 24 properties through their setters, RouteSeqNbr included even though
		/// it is not a DataMember; a null argument throws NullReferenceException on the first read,
		/// and the string references are shared, which is harmless since strings are immutable.
		/// </summary>
		public McsPermitSeasonalRestrictionsDto(McsPermitSeasonalRestrictionsDto mcsPermitSeasonalRestrictions)
		{
			ClrsRouteId = mcsPermitSeasonalRestrictions.ClrsRouteId;
			CreateTs = mcsPermitSeasonalRestrictions.CreateTs;
			CreateUserid = mcsPermitSeasonalRestrictions.CreateUserid;
			EffectiveDatetime = mcsPermitSeasonalRestrictions.EffectiveDatetime;
			EventId = mcsPermitSeasonalRestrictions.EventId;
			FromMeasure = mcsPermitSeasonalRestrictions.FromMeasure;
			Geoname = mcsPermitSeasonalRestrictions.Geoname;
			LastUpdTs = mcsPermitSeasonalRestrictions.LastUpdTs;
			LastUpdUserid = mcsPermitSeasonalRestrictions.LastUpdUserid;
			Lrb = mcsPermitSeasonalRestrictions.Lrb;
			JalrotorArea = mcsPermitSeasonalRestrictions.JalrotorArea;
			JalrotorRegion = mcsPermitSeasonalRestrictions.JalrotorRegion;
			Objectid = mcsPermitSeasonalRestrictions.Objectid;
			Officeid = mcsPermitSeasonalRestrictions.Officeid;
            OfficialStreetName = mcsPermitSeasonalRestrictions.OfficialStreetName;
			OrnRoadNetElementId = mcsPermitSeasonalRestrictions.OrnRoadNetElementId;
			ReducedLoadRestrZoneName=  mcsPermitSeasonalRestrictions.ReducedLoadRestrZoneName;
			RestrLoadLocDescr = mcsPermitSeasonalRestrictions.RestrLoadLocDescr;
			RouteUid = mcsPermitSeasonalRestrictions.RouteUid;
			Schedule = mcsPermitSeasonalRestrictions.Schedule;
			SeasHwyLoadRestrType = mcsPermitSeasonalRestrictions.SeasHwyLoadRestrType;
			SystemDatetime = mcsPermitSeasonalRestrictions.SystemDatetime;
			ToMeasure = mcsPermitSeasonalRestrictions.ToMeasure;
			RouteSeqNbr = mcsPermitSeasonalRestrictions.RouteSeqNbr;
        }

		[DataMemberAttribute]
		public string ClrsRouteId
		{
			set { clrsRouteId = value; }
			get { return clrsRouteId; }
		}
		[DataMemberAttribute]
		public DateTime CreateTs
		{
			set { createTs = value; }
			get { return createTs; }
		}
		[DataMemberAttribute]
		public string CreateUserid
		{
			set { createUserid = value; }
			get { return createUserid; }
		}
		[DataMemberAttribute]
		public DateTime EffectiveDatetime
		{
			set { effectiveDatetime = value; }
			get { return effectiveDatetime; }
		}
		[DataMemberAttribute]
		public int EventId
		{
			set { eventId = value; }
			get { return eventId; }
		}
		
		[DataMemberAttribute]
		public decimal FromMeasure
		{
			set { fromMeasure = value; }
			get { return fromMeasure; }
		}
		[DataMemberAttribute]
		public string Geoname
		{
			set { geoname = value; }
			get { return geoname; }
		}
		[DataMemberAttribute]
		public DateTime LastUpdTs
		{
			set { lastUpdTs = value; }
			get { return lastUpdTs; }
		}
		[DataMemberAttribute]
		public string LastUpdUserid
		{
			set { lastUpdUserid = value; }
			get { return lastUpdUserid; }
		}
		[DataMemberAttribute]
		public string Lrb
		{
			set { lrb = value; }
			get { return lrb; }
		}
		// The JALROTOR_AREA column; its wire name stays MtoArea for the routing service clients.
		[DataMemberAttribute(Name = "MtoArea")]
		public string JalrotorArea
		{
			set { mtoArea = value; }
			get { return mtoArea; }
		}
		/// <summary>
		/// Serialized under the name MtoRegion rather than the property name, like the area
		/// property above; changing Name changes the contract that callers see.
		/// </summary>
		[DataMemberAttribute(Name = "MtoRegion")]
		public string JalrotorRegion
		{
			set { mtoRegion = value; }
			get { return mtoRegion; }
		}

		[DataMemberAttribute]
		public int Objectid
		{
			set { objectid = value; }
			get { return objectid; }
		}
		
		[DataMemberAttribute]
		public string Officeid
		{
			set { officeid = value; }
			get { return officeid; }
		}
		[DataMemberAttribute]
		public string OfficialStreetName
		{
			set { officialStreetName = value; }
			get { return officialStreetName; }
		}
		[DataMemberAttribute]
		public int OrnRoadNetElementId
		{
			set { ornRoadNetElementId = value; }
			get { return ornRoadNetElementId; }
		}
		[DataMemberAttribute]
		public string ReducedLoadRestrZoneName
		{
			set { reducedLoadRestrZoneName = value; }
			get { return reducedLoadRestrZoneName; }
		}
		[DataMemberAttribute]
		public string RestrLoadLocDescr
		{
			set { restrLoadLocDescr = value; }
			get { return restrLoadLocDescr; }
		}
		[DataMemberAttribute]
		public int RouteUid
		{
			set { routeUid = value; }
			get { return routeUid; }
		}
		[DataMemberAttribute]
		public int Schedule
		{
			set { schedule = value; }
			get { return schedule; }
		}
		[DataMemberAttribute]
		public string SeasHwyLoadRestrType
		{
			set { seasHwyLoadRestrType = value; }
			get { return seasHwyLoadRestrType; }
		}
		[DataMemberAttribute]
		public DateTime SystemDatetime
		{
			set { systemDatetime = value; }
			get { return systemDatetime; }
		}

		
		[DataMemberAttribute]
		public decimal ToMeasure
		{
			set { toMeasure = value; }
			get { return toMeasure; }
		}

		/// <summary>
		/// Has no DataMember attribute, so DataContract serialization skips it; it travels only
		/// through the copy constructor and the getString/setObject string.
		/// </summary>
		public int RouteSeqNbr
		{
			set { routeSeqNbr = value; }
			get { return routeSeqNbr; }
		}


        /// <summary>
        /// Each value is turned into text, encrypted on its own by stringEncryption and followed by
        /// "##", so the result ends with "##" too; text is trimmed with null becoming empty, dates
        /// other than MinValue go through StringUtil.DateTimeToString, and numbers use
        /// Convert.ToString in the current culture, so a RouteUid of 5 is encrypted from "5" and an
        /// unset EventId from "0".
        /// </summary>
        public string getString()
        {
            String retValue = "";
            GenUtil.Util.DtoEncryptDecrypt objCryptUtil = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                // Trimming here means leading and trailing spaces are lost on a round trip,
                // because setObject assigns text fields as they come back.
                retValue = retValue + objCryptUtil.stringEncryption((ClrsRouteId == null ? "" : ClrsRouteId.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((EffectiveDatetime == DateTime.MinValue ? "" : StringUtil.DateTimeToString(EffectiveDatetime))) + "##";
                retValue = retValue + objCryptUtil.stringEncryption(Convert.ToString(EventId)) + "##";
                // Decimals are formatted under the current culture here and parsed under it in
                // setObject, so both ends need the same culture; otherwise "1,5" written with a
                // comma separator is read under a culture that treats the comma as a group
                // separator and parses as 15.
                retValue = retValue + objCryptUtil.stringEncryption(Convert.ToString(FromMeasure)) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((Geoname == null ? "" : Geoname.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs))) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((LastUpdUserid == null ? "" : LastUpdUserid.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((Lrb == null ? "" : Lrb.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((JalrotorArea == null ? "" : JalrotorArea.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((JalrotorRegion == null ? "" : JalrotorRegion.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption(Convert.ToString(Objectid)) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((Officeid == null ? "" : Officeid.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((OfficialStreetName == null ? "" : OfficialStreetName.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption(Convert.ToString(OrnRoadNetElementId)) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((ReducedLoadRestrZoneName == null ? "" : ReducedLoadRestrZoneName.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((RestrLoadLocDescr == null ? "" : RestrLoadLocDescr.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption(Convert.ToString(RouteUid)) + "##";
                retValue = retValue + objCryptUtil.stringEncryption(Convert.ToString(Schedule)) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((SeasHwyLoadRestrType == null ? "" : SeasHwyLoadRestrType.Trim())) + "##";
                retValue = retValue + objCryptUtil.stringEncryption((SystemDatetime == DateTime.MinValue ? "" : StringUtil.DateTimeToString(SystemDatetime))) + "##";
                retValue = retValue + objCryptUtil.stringEncryption(Convert.ToString(ToMeasure)) + "##";
                // Written last so that setObject reads it from the 24th slot; any new field must
                // be added at the same position in both methods.
                retValue = retValue + objCryptUtil.stringEncryption(Convert.ToString(RouteSeqNbr)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return retValue;
        }

        /// <summary>
        /// stringDecryption is asked for 24 pieces of tempString, and the properties are assigned
        /// from them in getString's order, so adding or moving a field means changing both methods
        /// and noStrings together; an empty or non-numeric integer or decimal field makes Convert
        /// throw FormatException, which the catch passes on to the caller.
        /// </summary>
        public void setObject(String tempString)
        {
            int noStrings = 24;
            String[] strings = new String[noStrings];
            GenUtil.Util.DtoEncryptDecrypt objCryptUtil = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                strings = objCryptUtil.stringDecryption(tempString, noStrings);
                ClrsRouteId = strings[i++];
                // The index advances inside the empty test, so strings[i - 1] reads the slot just
                // tested: for CreateTs, slot 1 is tested, i becomes 2, and slot 1 is parsed.
                CreateTs = (strings[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strings[i - 1]));
                // Text is taken as decrypted, so a field written from null comes back as whatever
                // the empty field decrypts to, not as null.
                CreateUserid = strings[i++];
                EffectiveDatetime = (strings[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strings[i - 1]));
                EventId = Convert.ToInt32(strings[i++]);
                FromMeasure = Convert.ToDecimal(strings[i++]);
                Geoname = strings[i++];
                LastUpdTs = (strings[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strings[i - 1]));
                LastUpdUserid = strings[i++];
                Lrb = strings[i++];
                JalrotorArea = strings[i++];
                JalrotorRegion = strings[i++];
                Objectid = Convert.ToInt32(strings[i++]);
                Officeid = strings[i++];
                OfficialStreetName = strings[i++];
                OrnRoadNetElementId = Convert.ToInt32(strings[i++]);
                ReducedLoadRestrZoneName = strings[i++];
                RestrLoadLocDescr = strings[i++];
                RouteUid = Convert.ToInt32(strings[i++]);
                Schedule = Convert.ToInt32(strings[i++]);
                SeasHwyLoadRestrType = strings[i++];
                SystemDatetime = (strings[i++].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strings[i - 1]));
                ToMeasure = Convert.ToDecimal(strings[i++]);
                // i is 23 here and is not advanced; if that 24th slot is null, RouteSeqNbr is set
                // to 0 without parsing.
                RouteSeqNbr = strings[i] == null ? 0 : Convert.ToInt32(strings[i]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


	}
}
