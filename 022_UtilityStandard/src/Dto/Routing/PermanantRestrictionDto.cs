/*
 * Holds one flat record of 91 values, including identifiers, eight numbered slots of lane
 * direction, type, number and horizontal and vertical clearance, three load slots, coordinates and
 * four dates, and moves it between objects and a single string. The copy constructor copies every
 * field from another instance. getString turns each value into text, passes it through
 * DtoEncryptDecrypt.stringEncryption on its own, and appends "##" after each one. setObject hands
 * such a string to stringDecryption and reads the values back by position alone. Because of that,
 * the field order in getString and setObject must match exactly and the count must stay at 91.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
	/// <summary>
	/// Two serialization paths apply. DataContractSerializer writes only the members marked
	/// DataMember, and [Serializable] lets field-based formatters write the private fields, which
	/// include routeSeqNbr.
	/// </summary>
	[Serializable]
	[DataContract]
	public class PermanantRestrictionDto
	{
		/// <summary>
		/// The 91 backing fields below match one to one with the 91 entries written by getString
		/// and read by setObject. A new field needs a line in the copy constructor, a line in
		/// getString and a line in setObject at the same position, and the length in setObject must
		/// grow with it.
		/// </summary>
		private double atMeasure;
		private String bmsid;
		private String clrsRouteId;
		/// <summary>
		/// The four DateTime fields start at DateTime.MinValue. getString uses that value to mean
		/// "no date" and writes an empty entry for it.
		/// </summary>
		private System.DateTime effectiveDatetime;
		private String errrorType;
		private String facilityCode1;
		private String facilityCode2;
		private String facilityCode3;
		private String facilityCode4;
		private String facilityCode5;
		private String facilityCode6;
		private String facilityCode7;
		private String facilityCode8;
		private System.DateTime geometryUpdateDatetime;
		/// <summary>
		/// hwySffix and hwysffix are two separate fields with separate properties. They go to
		/// positions 14 and 18 of the string, so editing one does not touch the other.
		/// </summary>
		private String hwySffix;
		private String hwy407Id;
		private double hwydistintnm;
		/// <summary>
		/// It sits at position 17 of the string and is read back with Convert.ToInt32.
		/// </summary>
		private int hwyintnum;
		private String hwysffix;
		/// <summary>
		/// The eight numbered groups below (direction, horizontal clearance, lane number, type code
		/// and vertical clearance) are stored field by field and not as arrays. Slot n of each
		/// group is written in a block of eight before the next group starts, so all eight
		/// directions come first, then all eight horizontal clearances, and so on.
		/// </summary>
		private String laneDirection1;
		private String laneDirection2;
		private String laneDirection3;
		private String laneDirection4;
		private String laneDirection5;
		private String laneDirection6;
		private String laneDirection7;
		private String laneDirection8;
		/// <summary>
		/// Clearances are plain doubles with no "unset" marker. A slot that was never assigned is
		/// written as "0", just like a real zero.
		/// </summary>
		private double laneHorizClearance1;
		private double laneHorizClearance2;
		private double laneHorizClearance3;
		private double laneHorizClearance4;
		private double laneHorizClearance5;
		private double laneHorizClearance6;
		private double laneHorizClearance7;
		private double laneHorizClearance8;
		/// <summary>
		/// Lane numbers default to 0. The string does not tell an empty slot apart from a lane
		/// numbered 0.
		/// </summary>
		private int laneNumber1;
		private int laneNumber2;
		private int laneNumber3;
		private int laneNumber4;
		private int laneNumber5;
		private int laneNumber6;
		private int laneNumber7;
		private int laneNumber8;
		private String laneTypeCode1;
		private String laneTypeCode2;
		private String laneTypeCode3;
		private String laneTypeCode4;
		private String laneTypeCode5;
		private String laneTypeCode6;
		private String laneTypeCode7;
		private String laneTypeCode8;
		private double laneVertClearance1;
		private double laneVertClearance2;
		private double laneVertClearance3;
		private double laneVertClearance4;
		private double laneVertClearance5;
		private double laneVertClearance6;
		private double laneVertClearance7;
		private double laneVertClearance8;
		private double latitudeDd;
		private String levelAtRestr;
		/// <summary>
		/// Three numbered load groups follow: capacity type, level and maximum level. In the
		/// string, all three of one group appear before the next group starts.
		/// </summary>
		private String loadCapacityType1;
		private String loadCapacityType2;
		private String loadCapacityType3;
		private String loadLevel1;
		private String loadLevel2;
		private String loadLevel3;
		private String locationAccuracy;
		private double longitudeDd;
		/// <summary>
		/// These are integers and are read back with Convert.ToInt32, so a non-numeric or empty
		/// entry at positions 69 to 71 makes setObject throw.
		/// </summary>
		private int maxLoadLevelRestr1;
		private int maxLoadLevelRestr2;
		private int maxLoadLevelRestr3;
		private String jalrotorArea;
		private String jalrotorRegion;
		private int numberOfLanes;
		private int objectid;
		private int ogfId;
		private int ornRoadNetElementId;
		private String osclisId;
		private String restrType;
		private String restrictionType;
		/// <summary>
		/// It is a short, so setObject reads it with Convert.ToInt16. Any text outside -32768 to
		/// 32767 raises an OverflowException there.
		/// </summary>
		private short routeUid;
		private String sectdscrpt;
		private String signId;
		private String siteNumber;
		private String siteType;
		private System.DateTime systemDatetime;
		private double totalHorizClearance;
		private System.DateTime verificationStatusDate;
		private String verificationStatusFlg;
		/// <summary>
		/// It is the last value, at position 90. It is the only field whose property has no
		/// DataMember attribute, and the only one setObject reads with a null check.
		/// </summary>
		private int routeSeqNbr;

		/// <summary>
		/// Leaves every field at its default: null strings, zero numbers and DateTime.MinValue
		/// dates. getString writes these as empty text, "0" and empty text.
		/// </summary>
		public PermanantRestrictionDto()
		{
		}
		/// <summary>
		/// Builds a field-by-field copy of another instance through its public getters. Strings are
		/// immutable, so sharing the references is enough. Doubles, ints, shorts and DateTimes are
		/// value types and get copied. A null argument throws NullReferenceException on the first
		/// getter call.
		/// </summary>
		public PermanantRestrictionDto(PermanantRestrictionDto mcsPermanentRestrictions)
		{
			// The assignments follow the field declaration order, which makes it easy to check
			// each one against the lists in getString and setObject.
			this.atMeasure = mcsPermanentRestrictions.AtMeasure;
			this.bmsid = mcsPermanentRestrictions.Bmsid;
			this.clrsRouteId = mcsPermanentRestrictions.ClrsRouteId;
			this.effectiveDatetime = mcsPermanentRestrictions.EffectiveDatetime;
			this.errrorType = mcsPermanentRestrictions.ErrrorType;
			this.facilityCode1 = mcsPermanentRestrictions.FacilityCode1;
			this.facilityCode2 = mcsPermanentRestrictions.FacilityCode2;
			this.facilityCode3 = mcsPermanentRestrictions.FacilityCode3;
			this.facilityCode4 = mcsPermanentRestrictions.FacilityCode4;
			this.facilityCode5 = mcsPermanentRestrictions.FacilityCode5;
			this.facilityCode6 = mcsPermanentRestrictions.FacilityCode6;
			this.facilityCode7 = mcsPermanentRestrictions.FacilityCode7;
			this.facilityCode8 = mcsPermanentRestrictions.FacilityCode8;
			this.geometryUpdateDatetime = mcsPermanentRestrictions.GeometryUpdateDatetime;
			// Both suffix fields, hwySffix here and hwysffix a few lines down, are copied on their
			// own, so a copy keeps them as distinct as the source had them.
			this.hwySffix = mcsPermanentRestrictions.HwySffix;
			this.hwy407Id = mcsPermanentRestrictions.Hwy407Id;
			this.hwydistintnm = mcsPermanentRestrictions.Hwydistintnm;
			this.hwyintnum = mcsPermanentRestrictions.Hwyintnum;
			this.hwysffix = mcsPermanentRestrictions.Hwysffix;
			this.laneDirection1 = mcsPermanentRestrictions.LaneDirection1;
			this.laneDirection2 = mcsPermanentRestrictions.LaneDirection2;
			this.laneDirection3 = mcsPermanentRestrictions.LaneDirection3;
			this.laneDirection4 = mcsPermanentRestrictions.LaneDirection4;
			this.laneDirection5 = mcsPermanentRestrictions.LaneDirection5;
			this.laneDirection6 = mcsPermanentRestrictions.LaneDirection6;
			this.laneDirection7 = mcsPermanentRestrictions.LaneDirection7;
			this.laneDirection8 = mcsPermanentRestrictions.LaneDirection8;
			this.laneHorizClearance1 = mcsPermanentRestrictions.LaneHorizClearance1;
			this.laneHorizClearance2 = mcsPermanentRestrictions.LaneHorizClearance2;
			this.laneHorizClearance3 = mcsPermanentRestrictions.LaneHorizClearance3;
			this.laneHorizClearance4 = mcsPermanentRestrictions.LaneHorizClearance4;
			this.laneHorizClearance5 = mcsPermanentRestrictions.LaneHorizClearance5;
			this.laneHorizClearance6 = mcsPermanentRestrictions.LaneHorizClearance6;
			this.laneHorizClearance7 = mcsPermanentRestrictions.LaneHorizClearance7;
			this.laneHorizClearance8 = mcsPermanentRestrictions.LaneHorizClearance8;
			this.laneNumber1 = mcsPermanentRestrictions.LaneNumber1;
			this.laneNumber2 = mcsPermanentRestrictions.LaneNumber2;
			this.laneNumber3 = mcsPermanentRestrictions.LaneNumber3;
			this.laneNumber4 = mcsPermanentRestrictions.LaneNumber4;
			this.laneNumber5 = mcsPermanentRestrictions.LaneNumber5;
			this.laneNumber6 = mcsPermanentRestrictions.LaneNumber6;
			this.laneNumber7 = mcsPermanentRestrictions.LaneNumber7;
			this.laneNumber8 = mcsPermanentRestrictions.LaneNumber8;
			this.laneTypeCode1 = mcsPermanentRestrictions.LaneTypeCode1;
			this.laneTypeCode2 = mcsPermanentRestrictions.LaneTypeCode2;
			this.laneTypeCode3 = mcsPermanentRestrictions.LaneTypeCode3;
			this.laneTypeCode4 = mcsPermanentRestrictions.LaneTypeCode4;
			this.laneTypeCode5 = mcsPermanentRestrictions.LaneTypeCode5;
			this.laneTypeCode6 = mcsPermanentRestrictions.LaneTypeCode6;
			this.laneTypeCode7 = mcsPermanentRestrictions.LaneTypeCode7;
			this.laneTypeCode8 = mcsPermanentRestrictions.LaneTypeCode8;
			this.laneVertClearance1 = mcsPermanentRestrictions.LaneVertClearance1;
			this.laneVertClearance2 = mcsPermanentRestrictions.LaneVertClearance2;
			this.laneVertClearance3 = mcsPermanentRestrictions.LaneVertClearance3;
			this.laneVertClearance4 = mcsPermanentRestrictions.LaneVertClearance4;
			this.laneVertClearance5 = mcsPermanentRestrictions.LaneVertClearance5;
			this.laneVertClearance6 = mcsPermanentRestrictions.LaneVertClearance6;
			this.laneVertClearance7 = mcsPermanentRestrictions.LaneVertClearance7;
			this.laneVertClearance8 = mcsPermanentRestrictions.LaneVertClearance8;
			this.latitudeDd = mcsPermanentRestrictions.LatitudeDd;
			this.levelAtRestr = mcsPermanentRestrictions.LevelAtRestr;
			this.loadCapacityType1 = mcsPermanentRestrictions.LoadCapacityType1;
			this.loadCapacityType2 = mcsPermanentRestrictions.LoadCapacityType2;
			this.loadCapacityType3 = mcsPermanentRestrictions.LoadCapacityType3;
			this.loadLevel1 = mcsPermanentRestrictions.LoadLevel1;
			this.loadLevel2 = mcsPermanentRestrictions.LoadLevel2;
			this.loadLevel3 = mcsPermanentRestrictions.LoadLevel3;
			this.locationAccuracy = mcsPermanentRestrictions.LocationAccuracy;
			this.longitudeDd = mcsPermanentRestrictions.LongitudeDd;
			this.maxLoadLevelRestr1 = mcsPermanentRestrictions.MaxLoadLevelRestr1;
			this.maxLoadLevelRestr2 = mcsPermanentRestrictions.MaxLoadLevelRestr2;
			this.maxLoadLevelRestr3 = mcsPermanentRestrictions.MaxLoadLevelRestr3;
			this.jalrotorArea = mcsPermanentRestrictions.JalrotorArea;
			this.jalrotorRegion = mcsPermanentRestrictions.JalrotorRegion;
			this.numberOfLanes = mcsPermanentRestrictions.NumberOfLanes;
			this.objectid = mcsPermanentRestrictions.Objectid;
			this.ogfId = mcsPermanentRestrictions.OgfId;
			this.ornRoadNetElementId = mcsPermanentRestrictions.OrnRoadNetElementId;
			this.osclisId = mcsPermanentRestrictions.OsclisId;
			this.restrType = mcsPermanentRestrictions.RestrType;
			this.restrictionType = mcsPermanentRestrictions.RestrictionType;
			// The short routeUid is copied as a value, with no conversion.
			this.routeUid = mcsPermanentRestrictions.RouteUid;
			this.sectdscrpt = mcsPermanentRestrictions.Sectdscrpt;
			this.signId = mcsPermanentRestrictions.SignId;
			this.siteNumber = mcsPermanentRestrictions.SiteNumber;
			this.siteType = mcsPermanentRestrictions.SiteType;
			this.systemDatetime = mcsPermanentRestrictions.SystemDatetime;
			this.totalHorizClearance = mcsPermanentRestrictions.TotalHorizClearance;
			this.verificationStatusDate = mcsPermanentRestrictions.VerificationStatusDate;
			this.verificationStatusFlg = mcsPermanentRestrictions.VerificationStatusFlg;
			// This copies the one value that data contract serialization leaves out. A copy
			// therefore keeps it even though a data contract round trip would not.
			this.routeSeqNbr = mcsPermanentRestrictions.RouteSeqNbr;
		}

		/// <summary>
		/// Every property from here on only reads or writes its backing field, with no checks.
		/// Validation happens only as a side effect of the conversions inside setObject.
		/// </summary>
		[DataMember]
		public double AtMeasure
		{
			get { return atMeasure; }
			set { this.atMeasure = value; }
		}

		[DataMember]
		public String Bmsid
		{
			get { return bmsid; }
			set { this.bmsid = value; }
		}

		[DataMember]
		public String ClrsRouteId
		{
			get { return clrsRouteId; }
			set { this.clrsRouteId = value; }
		}

		/// <summary>
		/// The getter returns DateTime.MinValue when no date was set. getString relies on that
		/// value to write an empty entry.
		/// </summary>
		[DataMember]
		public DateTime EffectiveDatetime
		{
			get { return effectiveDatetime; }
			set { this.effectiveDatetime = value; }
		}

		[DataMember]
		public String ErrrorType
		{
			get { return errrorType; }
			set { this.errrorType = value; }
		}

		[DataMember]
		public String FacilityCode1
		{
			get { return facilityCode1; }
			set { this.facilityCode1 = value; }
		}

		[DataMember]
		public String FacilityCode2
		{
			get { return facilityCode2; }
			set { this.facilityCode2 = value; }
		}

		[DataMember]
		public String FacilityCode3
		{
			get { return facilityCode3; }
			set { this.facilityCode3 = value; }
		}

		[DataMember]
		public String FacilityCode4
		{
			get { return facilityCode4; }
			set { this.facilityCode4 = value; }
		}

		[DataMember]
		public String FacilityCode5
		{
			get { return facilityCode5; }
			set { this.facilityCode5 = value; }
		}

		[DataMember]
		public String FacilityCode6
		{
			get { return facilityCode6; }
			set { this.facilityCode6 = value; }
		}

		[DataMember]
		public String FacilityCode7
		{
			get { return facilityCode7; }
			set { this.facilityCode7 = value; }
		}

		[DataMember]
		public String FacilityCode8
		{
			get { return facilityCode8; }
			set { this.facilityCode8 = value; }
		}

		[DataMember]
		public DateTime GeometryUpdateDatetime
		{
			get { return geometryUpdateDatetime; }
			set { this.geometryUpdateDatetime = value; }
		}

		/// <summary>
		/// HwySffix is written at position 14 and is separate from Hwysffix, which is written at
		/// position 18.
		/// </summary>
		[DataMember]
		public String HwySffix
		{
			get { return hwySffix; }
			set { this.hwySffix = value; }
		}

		[DataMember]
		public String Hwy407Id
		{
			get { return hwy407Id; }
			set { this.hwy407Id = value; }
		}

		[DataMember]
		public double Hwydistintnm
		{
			get { return hwydistintnm; }
			set { this.hwydistintnm = value; }
		}

		[DataMember]
		public int Hwyintnum
		{
			get { return hwyintnum; }
			set { this.hwyintnum = value; }
		}

		/// <summary>
		/// Hwysffix is written at position 18. Changing the order of these similarly named
		/// properties in getString or setObject alone would swap their values on the next read.
		/// </summary>
		[DataMember]
		public String Hwysffix
		{
			get { return hwysffix; }
			set { this.hwysffix = value; }
		}

		[DataMember]
		public String LaneDirection1
		{
			get { return laneDirection1; }
			set { this.laneDirection1 = value; }
		}

		[DataMember]
		public String LaneDirection2
		{
			get { return laneDirection2; }
			set { this.laneDirection2 = value; }
		}

		[DataMember]
		public String LaneDirection3
		{
			get { return laneDirection3; }
			set { this.laneDirection3 = value; }
		}

		[DataMember]
		public String LaneDirection4
		{
			get { return laneDirection4; }
			set { this.laneDirection4 = value; }
		}

		[DataMember]
		public String LaneDirection5
		{
			get { return laneDirection5; }
			set { this.laneDirection5 = value; }
		}

		[DataMember]
		public String LaneDirection6
		{
			get { return laneDirection6; }
			set { this.laneDirection6 = value; }
		}

		[DataMember]
		public String LaneDirection7
		{
			get { return laneDirection7; }
			set { this.laneDirection7 = value; }
		}

		[DataMember]
		public String LaneDirection8
		{
			get { return laneDirection8; }
			set { this.laneDirection8 = value; }
		}

		[DataMember]
		public double LaneHorizClearance1
		{
			get { return laneHorizClearance1; }
			set { this.laneHorizClearance1 = value; }
		}

		[DataMember]
		public double LaneHorizClearance2
		{
			get { return laneHorizClearance2; }
			set { this.laneHorizClearance2 = value; }
		}

		[DataMember]
		public double LaneHorizClearance3
		{
			get { return laneHorizClearance3; }
			set { this.laneHorizClearance3 = value; }
		}

		[DataMember]
		public double LaneHorizClearance4
		{
			get { return laneHorizClearance4; }
			set { this.laneHorizClearance4 = value; }
		}

		[DataMember]
		public double LaneHorizClearance5
		{
			get { return laneHorizClearance5; }
			set { this.laneHorizClearance5 = value; }
		}

		[DataMember]
		public double LaneHorizClearance6
		{
			get { return laneHorizClearance6; }
			set { this.laneHorizClearance6 = value; }
		}

		[DataMember]
		public double LaneHorizClearance7
		{
			get { return laneHorizClearance7; }
			set { this.laneHorizClearance7 = value; }
		}

		[DataMember]
		public double LaneHorizClearance8
		{
			get { return laneHorizClearance8; }
			set { this.laneHorizClearance8 = value; }
		}

		/// <summary>
		/// Lane number properties 1 to 8 are written at positions 35 to 42.
		/// </summary>
		[DataMember]
		public int LaneNumber1
		{
			get { return laneNumber1; }
			set { this.laneNumber1 = value; }
		}

		[DataMember]
		public int LaneNumber2
		{
			get { return laneNumber2; }
			set { this.laneNumber2 = value; }
		}

		[DataMember]
		public int LaneNumber3
		{
			get { return laneNumber3; }
			set { this.laneNumber3 = value; }
		}

		[DataMember]
		public int LaneNumber4
		{
			get { return laneNumber4; }
			set { this.laneNumber4 = value; }
		}

		[DataMember]
		public int LaneNumber5
		{
			get { return laneNumber5; }
			set { this.laneNumber5 = value; }
		}

		[DataMember]
		public int LaneNumber6
		{
			get { return laneNumber6; }
			set { this.laneNumber6 = value; }
		}

		[DataMember]
		public int LaneNumber7
		{
			get { return laneNumber7; }
			set { this.laneNumber7 = value; }
		}

		[DataMember]
		public int LaneNumber8
		{
			get { return laneNumber8; }
			set { this.laneNumber8 = value; }
		}

		[DataMember]
		public String LaneTypeCode1
		{
			get { return laneTypeCode1; }
			set { this.laneTypeCode1 = value; }
		}

		[DataMember]
		public String LaneTypeCode2
		{
			get { return laneTypeCode2; }
			set { this.laneTypeCode2 = value; }
		}

		[DataMember]
		public String LaneTypeCode3
		{
			get { return laneTypeCode3; }
			set { this.laneTypeCode3 = value; }
		}

		[DataMember]
		public String LaneTypeCode4
		{
			get { return laneTypeCode4; }
			set { this.laneTypeCode4 = value; }
		}

		[DataMember]
		public String LaneTypeCode5
		{
			get { return laneTypeCode5; }
			set { this.laneTypeCode5 = value; }
		}

		[DataMember]
		public String LaneTypeCode6
		{
			get { return laneTypeCode6; }
			set { this.laneTypeCode6 = value; }
		}

		[DataMember]
		public String LaneTypeCode7
		{
			get { return laneTypeCode7; }
			set { this.laneTypeCode7 = value; }
		}

		[DataMember]
		public String LaneTypeCode8
		{
			get { return laneTypeCode8; }
			set { this.laneTypeCode8 = value; }
		}

		[DataMember]
		public double LaneVertClearance1
		{
			get { return laneVertClearance1; }
			set { this.laneVertClearance1 = value; }
		}

		[DataMember]
		public double LaneVertClearance2
		{
			get { return laneVertClearance2; }
			set { this.laneVertClearance2 = value; }
		}

		[DataMember]
		public double LaneVertClearance3
		{
			get { return laneVertClearance3; }
			set { this.laneVertClearance3 = value; }
		}

		[DataMember]
		public double LaneVertClearance4
		{
			get { return laneVertClearance4; }
			set { this.laneVertClearance4 = value; }
		}

		[DataMember]
		public double LaneVertClearance5
		{
			get { return laneVertClearance5; }
			set { this.laneVertClearance5 = value; }
		}

		[DataMember]
		public double LaneVertClearance6
		{
			get { return laneVertClearance6; }
			set { this.laneVertClearance6 = value; }
		}

		[DataMember]
		public double LaneVertClearance7
		{
			get { return laneVertClearance7; }
			set { this.laneVertClearance7 = value; }
		}

		[DataMember]
		public double LaneVertClearance8
		{
			get { return laneVertClearance8; }
			set { this.laneVertClearance8 = value; }
		}

		/// <summary>
		/// LatitudeDd is written at position 59 and LongitudeDd at position 68. Each is written
		/// with the current culture's number format.
		/// </summary>
		[DataMember]
		public double LatitudeDd
		{
			get { return latitudeDd; }
			set { this.latitudeDd = value; }
		}

		[DataMember]
		public String LevelAtRestr
		{
			get { return levelAtRestr; }
			set { this.levelAtRestr = value; }
		}

		[DataMember]
		public String LoadCapacityType1
		{
			get { return loadCapacityType1; }
			set { this.loadCapacityType1 = value; }
		}

		[DataMember]
		public String LoadCapacityType2
		{
			get { return loadCapacityType2; }
			set { this.loadCapacityType2 = value; }
		}

		[DataMember]
		public String LoadCapacityType3
		{
			get { return loadCapacityType3; }
			set { this.loadCapacityType3 = value; }
		}

		[DataMember]
		public String LoadLevel1
		{
			get { return loadLevel1; }
			set { this.loadLevel1 = value; }
		}

		[DataMember]
		public String LoadLevel2
		{
			get { return loadLevel2; }
			set { this.loadLevel2 = value; }
		}

		[DataMember]
		public String LoadLevel3
		{
			get { return loadLevel3; }
			set { this.loadLevel3 = value; }
		}

		[DataMember]
		public String LocationAccuracy
		{
			get { return locationAccuracy; }
			set { this.locationAccuracy = value; }
		}

		[DataMember]
		public double LongitudeDd
		{
			get { return longitudeDd; }
			set { this.longitudeDd = value; }
		}

		[DataMember]
		public int MaxLoadLevelRestr1
		{
			get { return maxLoadLevelRestr1; }
			set { this.maxLoadLevelRestr1 = value; }
		}

		[DataMember]
		public int MaxLoadLevelRestr2
		{
			get { return maxLoadLevelRestr2; }
			set { this.maxLoadLevelRestr2 = value; }
		}

		[DataMember]
		public int MaxLoadLevelRestr3
		{
			get { return maxLoadLevelRestr3; }
			set { this.maxLoadLevelRestr3 = value; }
		}

		[DataMember]
		public String JalrotorArea
		{
			get { return jalrotorArea; }
			set { this.jalrotorArea = value; }
		}

		[DataMember]
		public String JalrotorRegion
		{
			get { return jalrotorRegion; }
			set { this.jalrotorRegion = value; }
		}

		[DataMember]
		public int NumberOfLanes
		{
			get { return numberOfLanes; }
			set { this.numberOfLanes = value; }
		}

		[DataMember]
		public int Objectid
		{
			get { return objectid; }
			set { this.objectid = value; }
		}

		[DataMember]
		public int OgfId
		{
			get { return ogfId; }
			set { this.ogfId = value; }
		}

		[DataMember]
		public int OrnRoadNetElementId
		{
			get { return ornRoadNetElementId; }
			set { this.ornRoadNetElementId = value; }
		}

		[DataMember]
		public String OsclisId
		{
			get { return osclisId; }
			set { this.osclisId = value; }
		}

		[DataMember]
		public String RestrType
		{
			get { return restrType; }
			set { this.restrType = value; }
		}

		[DataMember]
		public String RestrictionType
		{
			get { return restrictionType; }
			set { this.restrictionType = value; }
		}

		/// <summary>
		/// RouteUid is written at position 81 as the decimal text of the short.
		/// </summary>
		[DataMember]
		public short RouteUid
		{
			get { return routeUid; }
			set { this.routeUid = value; }
		}

		[DataMember]
		public String Sectdscrpt
		{
			get { return sectdscrpt; }
			set { this.sectdscrpt = value; }
		}

		[DataMember]
		public String SignId
		{
			get { return signId; }
			set { this.signId = value; }
		}

		[DataMember]
		public String SiteNumber
		{
			get { return siteNumber; }
			set { this.siteNumber = value; }
		}

		[DataMember]
		public String SiteType
		{
			get { return siteType; }
			set { this.siteType = value; }
		}

		[DataMember]
		public DateTime SystemDatetime
		{
			get { return systemDatetime; }
			set { this.systemDatetime = value; }
		}

		[DataMember]
		public double TotalHorizClearance
		{
			get { return totalHorizClearance; }
			set { this.totalHorizClearance = value; }
		}

		[DataMember]
		public DateTime VerificationStatusDate
		{
			get { return verificationStatusDate; }
			set { this.verificationStatusDate = value; }
		}

		[DataMember]
		public String VerificationStatusFlg
		{
			get { return verificationStatusFlg; }
			set { this.verificationStatusFlg = value; }
		}

		/// <summary>
		/// Without DataMember, this value does not appear in data contract output. It still travels
		/// through the copy constructor, getString and setObject.
		/// </summary>
		public int RouteSeqNbr
		{
			get { return routeSeqNbr; }
			set { this.routeSeqNbr = value; }
		}

		/// <summary>
		/// Builds the transport string by visiting all 91 values in declaration order. Each value
		/// becomes text and is encrypted on its own, and "##" follows each piece, including the
		/// last one. For example, with AtMeasure = 2.5 and Bmsid = " A1 ", the string starts with
		/// enc("2.5") + "##" + enc("A1") + "##", where enc stands for stringEncryption. Each step
		/// rebuilds the whole string through concatenation.
		/// </summary>
		public String getString()
		{
			// The string starts empty, so the first piece has no separator in front of it.
			String tempString = "";
			// A single helper instance serves all 91 calls to stringEncryption.
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			// An exception from the helper, from StringUtil.DateTimeToString or from Trim stops
			// the build, so the caller never receives a partial string.
			try
			{
				// Numbers are turned into text with the current culture. For example, 2.5 becomes
				// "2,5" in a culture that uses a decimal comma, so setObject must run under a
				// culture that parses the same format.
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(AtMeasure.ToString()) + "##";
				// String values are trimmed and null becomes "". After a round trip, null, "" and
				// "   " all look the same.
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == Bmsid ? "" : Bmsid.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == ClrsRouteId ? "" : ClrsRouteId.Trim()) + "##";
				// A date equal to DateTime.MinValue is written as an empty entry. Any other date
				// is formatted by StringUtil.DateTimeToString, and setObject reads it back through
				// StringUtil.ConvertToDateTime.
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(EffectiveDatetime == DateTime.MinValue ? "" : StringUtil.DateTimeToString(EffectiveDatetime)) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == ErrrorType ? "" : ErrrorType.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == FacilityCode1 ? "" : FacilityCode1.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == FacilityCode2 ? "" : FacilityCode2.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == FacilityCode3 ? "" : FacilityCode3.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == FacilityCode4 ? "" : FacilityCode4.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == FacilityCode5 ? "" : FacilityCode5.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == FacilityCode6 ? "" : FacilityCode6.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == FacilityCode7 ? "" : FacilityCode7.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == FacilityCode8 ? "" : FacilityCode8.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(GeometryUpdateDatetime == DateTime.MinValue ? "" : StringUtil.DateTimeToString(GeometryUpdateDatetime)) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == HwySffix ? "" : HwySffix.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == Hwy407Id ? "" : Hwy407Id.Trim()) + "##";
				// "" + value gives the same text as ToString() on the number. Ints and doubles
				// have no empty case, so 0 is always written as "0".
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + Hwydistintnm) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + Hwyintnum) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == Hwysffix ? "" : Hwysffix.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneDirection1 ? "" : LaneDirection1.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneDirection2 ? "" : LaneDirection2.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneDirection3 ? "" : LaneDirection3.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneDirection4 ? "" : LaneDirection4.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneDirection5 ? "" : LaneDirection5.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneDirection6 ? "" : LaneDirection6.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneDirection7 ? "" : LaneDirection7.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneDirection8 ? "" : LaneDirection8.Trim()) + "##";
				// The eight horizontal clearances occupy positions 27 to 34, and the vertical
				// clearances that follow occupy positions 51 to 58.
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneHorizClearance1) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneHorizClearance2) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneHorizClearance3) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneHorizClearance4) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneHorizClearance5) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneHorizClearance6) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneHorizClearance7) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneHorizClearance8) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneNumber1) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneNumber2) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneNumber3) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneNumber4) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneNumber5) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneNumber6) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneNumber7) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneNumber8) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneTypeCode1 ? "" : LaneTypeCode1.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneTypeCode2 ? "" : LaneTypeCode2.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneTypeCode3 ? "" : LaneTypeCode3.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneTypeCode4 ? "" : LaneTypeCode4.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneTypeCode5 ? "" : LaneTypeCode5.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneTypeCode6 ? "" : LaneTypeCode6.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneTypeCode7 ? "" : LaneTypeCode7.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LaneTypeCode8 ? "" : LaneTypeCode8.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneVertClearance1) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneVertClearance2) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneVertClearance3) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneVertClearance4) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneVertClearance5) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneVertClearance6) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneVertClearance7) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LaneVertClearance8) + "##";
				// Latitude is written as plain double text in the current culture, with no fixed
				// decimal places. The number of digits depends on the value.
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LatitudeDd) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LevelAtRestr ? "" : LevelAtRestr.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LoadCapacityType1 ? "" : LoadCapacityType1.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LoadCapacityType2 ? "" : LoadCapacityType2.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LoadCapacityType3 ? "" : LoadCapacityType3.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LoadLevel1 ? "" : LoadLevel1.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LoadLevel2 ? "" : LoadLevel2.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LoadLevel3 ? "" : LoadLevel3.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == LocationAccuracy ? "" : LocationAccuracy.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + LongitudeDd) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + MaxLoadLevelRestr1) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + MaxLoadLevelRestr2) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + MaxLoadLevelRestr3) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == JalrotorArea ? "" : JalrotorArea.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == JalrotorRegion ? "" : JalrotorRegion.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + NumberOfLanes) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + Objectid) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + OgfId) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + OrnRoadNetElementId) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == OsclisId ? "" : OsclisId.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == RestrType ? "" : RestrType.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == RestrictionType ? "" : RestrictionType.Trim()) + "##";
				// The short RouteUid becomes decimal text, for example -5 becomes "-5". setObject
				// reads it back with Convert.ToInt16.
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + RouteUid) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == Sectdscrpt ? "" : Sectdscrpt.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == SignId ? "" : SignId.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == SiteNumber ? "" : SiteNumber.Trim()) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == SiteType ? "" : SiteType.Trim()) + "##";
				// Like the other three dates, SystemDatetime is written as empty only when it
				// equals DateTime.MinValue.
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(SystemDatetime == DateTime.MinValue ? "" : StringUtil.DateTimeToString(SystemDatetime)) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + TotalHorizClearance) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(VerificationStatusDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(VerificationStatusDate)) + "##";
				tempString = tempString + dtoEncryptDecrypt.stringEncryption(null == VerificationStatusFlg ? "" : VerificationStatusFlg.Trim()) + "##";
				// RouteSeqNbr is the 91st and last piece. The "##" after it ends the string.
				tempString = tempString + dtoEncryptDecrypt.stringEncryption("" + RouteSeqNbr) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// The result is the concatenation of 91 encrypted pieces, each followed by "##".
			return tempString;
		}

		/// <summary>
		/// Fills this instance from a string built by getString. It decrypts the string into an
		/// array and assigns the entries by position, from index 0 to index 90. Assignments happen
		/// in order, so if one conversion throws, the fields set before it keep their new values
		/// while the rest keep their old ones.
		/// </summary>
		public void setObject(String tempString)
		{
			// 91 must equal the number of pieces getString writes. It is passed to
			// stringDecryption as the expected count.
			int length = 91;
			// This array is replaced by the decryption result on a later line, so its size is not
			// what limits indexing. If the returned array has fewer than 91 entries, the reads
			// below stop with IndexOutOfRangeException.
			String[] resultStrings = new String[length];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				// nextCounter goes up by one after each read, which ties every property to its
				// position in getString.
				int nextCounter = 0;
				// The same string format in both directions is the only contract here. Entries
				// come back in the order getString encrypted them.
				resultStrings = dtoEncryptDecrypt.stringDecryption(tempString, length);

				AtMeasure = Convert.ToDouble(resultStrings[nextCounter++]);
				// String entries are assigned exactly as returned, with no Trim and no conversion
				// of "" to null.
				Bmsid = resultStrings[nextCounter++];
				ClrsRouteId = resultStrings[nextCounter++];
				// An empty date entry, written for DateTime.MinValue, depends on
				// StringUtil.ConvertToDateTime to turn it back into a DateTime.
				EffectiveDatetime = StringUtil.ConvertToDateTime(resultStrings[nextCounter++]);
				ErrrorType = resultStrings[nextCounter++];
				FacilityCode1 = resultStrings[nextCounter++];
				FacilityCode2 = resultStrings[nextCounter++];
				FacilityCode3 = resultStrings[nextCounter++];
				FacilityCode4 = resultStrings[nextCounter++];
				FacilityCode5 = resultStrings[nextCounter++];
				FacilityCode6 = resultStrings[nextCounter++];
				FacilityCode7 = resultStrings[nextCounter++];
				FacilityCode8 = resultStrings[nextCounter++];
				GeometryUpdateDatetime = StringUtil.ConvertToDateTime(resultStrings[nextCounter++]);
				HwySffix = resultStrings[nextCounter++];
				Hwy407Id = resultStrings[nextCounter++];
				// Hwydistintnm is parsed by StringUtil.ConvertToDouble, unlike the other doubles,
				// so entry 16 follows that helper's rules for empty or odd text.
				Hwydistintnm = StringUtil.ConvertToDouble(resultStrings[nextCounter++]);
				// Convert.ToInt32 throws on "" or non-integer text such as "3.0". getString always
				// writes whole-number text for ints, so its own output parses.
				Hwyintnum = Convert.ToInt32(resultStrings[nextCounter++]);
				Hwysffix = resultStrings[nextCounter++];
				LaneDirection1 = resultStrings[nextCounter++];
				LaneDirection2 = resultStrings[nextCounter++];
				LaneDirection3 = resultStrings[nextCounter++];
				LaneDirection4 = resultStrings[nextCounter++];
				LaneDirection5 = resultStrings[nextCounter++];
				LaneDirection6 = resultStrings[nextCounter++];
				LaneDirection7 = resultStrings[nextCounter++];
				LaneDirection8 = resultStrings[nextCounter++];
				// Positions 27 to 34 hold the horizontal clearances, in slot order 1 to 8.
				LaneHorizClearance1 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneHorizClearance2 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneHorizClearance3 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneHorizClearance4 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneHorizClearance5 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneHorizClearance6 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneHorizClearance7 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneHorizClearance8 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneNumber1 = Convert.ToInt32(resultStrings[nextCounter++]);
				LaneNumber2 = Convert.ToInt32(resultStrings[nextCounter++]);
				LaneNumber3 = Convert.ToInt32(resultStrings[nextCounter++]);
				LaneNumber4 = Convert.ToInt32(resultStrings[nextCounter++]);
				LaneNumber5 = Convert.ToInt32(resultStrings[nextCounter++]);
				LaneNumber6 = Convert.ToInt32(resultStrings[nextCounter++]);
				LaneNumber7 = Convert.ToInt32(resultStrings[nextCounter++]);
				LaneNumber8 = Convert.ToInt32(resultStrings[nextCounter++]);
				LaneTypeCode1 = resultStrings[nextCounter++];
				LaneTypeCode2 = resultStrings[nextCounter++];
				LaneTypeCode3 = resultStrings[nextCounter++];
				LaneTypeCode4 = resultStrings[nextCounter++];
				LaneTypeCode5 = resultStrings[nextCounter++];
				LaneTypeCode6 = resultStrings[nextCounter++];
				LaneTypeCode7 = resultStrings[nextCounter++];
				LaneTypeCode8 = resultStrings[nextCounter++];
				LaneVertClearance1 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneVertClearance2 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneVertClearance3 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneVertClearance4 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneVertClearance5 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneVertClearance6 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneVertClearance7 = Convert.ToDouble(resultStrings[nextCounter++]);
				LaneVertClearance8 = Convert.ToDouble(resultStrings[nextCounter++]);
				// Position 59 is latitude. Position 68, a few lines down, is longitude.
				LatitudeDd = Convert.ToDouble(resultStrings[nextCounter++]);
				LevelAtRestr = resultStrings[nextCounter++];
				LoadCapacityType1 = resultStrings[nextCounter++];
				LoadCapacityType2 = resultStrings[nextCounter++];
				LoadCapacityType3 = resultStrings[nextCounter++];
				LoadLevel1 = resultStrings[nextCounter++];
				LoadLevel2 = resultStrings[nextCounter++];
				LoadLevel3 = resultStrings[nextCounter++];
				LocationAccuracy = resultStrings[nextCounter++];
				LongitudeDd = Convert.ToDouble(resultStrings[nextCounter++]);
				MaxLoadLevelRestr1 = Convert.ToInt32(resultStrings[nextCounter++]);
				MaxLoadLevelRestr2 = Convert.ToInt32(resultStrings[nextCounter++]);
				MaxLoadLevelRestr3 = Convert.ToInt32(resultStrings[nextCounter++]);
				JalrotorArea = resultStrings[nextCounter++];
				JalrotorRegion = resultStrings[nextCounter++];
				NumberOfLanes = Convert.ToInt32(resultStrings[nextCounter++]);
				Objectid = Convert.ToInt32(resultStrings[nextCounter++]);
				OgfId = Convert.ToInt32(resultStrings[nextCounter++]);
				OrnRoadNetElementId = Convert.ToInt32(resultStrings[nextCounter++]);
				OsclisId = resultStrings[nextCounter++];
				RestrType = resultStrings[nextCounter++];
				RestrictionType = resultStrings[nextCounter++];
				// Convert.ToInt16 limits position 81 to -32768 to 32767. Larger text raises
				// OverflowException.
				RouteUid = Convert.ToInt16(resultStrings[nextCounter++]);
				Sectdscrpt = resultStrings[nextCounter++];
				SignId = resultStrings[nextCounter++];
				SiteNumber = resultStrings[nextCounter++];
				SiteType = resultStrings[nextCounter++];
				// Three of the four dates are read through the same helper, and
				// VerificationStatusDate follows two lines below.
				SystemDatetime = StringUtil.ConvertToDateTime(resultStrings[nextCounter++]);
				TotalHorizClearance = Convert.ToDouble(resultStrings[nextCounter++]);
				VerificationStatusDate = StringUtil.ConvertToDateTime(resultStrings[nextCounter++]);
				VerificationStatusFlg = resultStrings[nextCounter++];
				// A null entry at position 90 leaves RouteSeqNbr at 0. Otherwise the entry is
				// parsed as an int. nextCounter goes up only in the parsing branch, which does not
				// matter because this is the last read.
				RouteSeqNbr = null != resultStrings[nextCounter] ? Convert.ToInt32(resultStrings[nextCounter++]) : 0;
			}
			catch (Exception ex)
			{
				// The exception is thrown again to the caller. Fields assigned before the failure
				// keep their new values.
				throw ex;
			}
		}
	}
}
