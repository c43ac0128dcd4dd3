/*
 * Holds one permanent-restriction record of 91 values, copies it value by value, and turns it into
 * a single encrypted, delimited string and back again. getString walks the values in a fixed
 * order, turns each into text, encrypts it through DtoEncryptDecrypt and appends "##" after it.
 * setObject asks the same helper to decrypt such a string into 91 slots, then parses the slots
 * back in that same order. The order and the count of 91 are shared by the field list, the copy
 * constructor, getString, setObject and noOfVars, so adding, removing or reordering a value means
 * changing all five together. Data-contract serialization sees every property except RouteSeqNbr.
 */
using GenUtil.Util;

using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto.Routing
{
	/// <summary>
	/// DataContract makes DataContractSerializer include only members marked DataMember.
	/// Serializable lets field-based serializers write the private fields, and those include
	/// routeSeqNbr.
	/// </summary>
	[DataContract()]
	[Serializable()]
    public class PermanantRestrictionDto
    {
		/// <summary>
		/// Leaves every string null, every number 0 and every DateTime at DateTime.MinValue.
		/// getString writes those null strings and MinValue dates as empty text, and the zero
		/// numbers as "0".
		/// </summary>
		public PermanantRestrictionDto()
		{
		}

        /// <summary>
        /// Copies all 91 values from another instance through its public getters. Every field is a
        /// value type or an immutable string, so the copy and the source share no state that one
        /// could change under the other. A null argument throws NullReferenceException at the first
        /// property read. A field added to the class must also be added here, or copies keep its
        /// default value instead of the source's.
        /// </summary>
        public PermanantRestrictionDto(PermanantRestrictionDto mcsPermanentRestrictions)
        {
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
            // HwySffix and Hwysffix are two separate members whose names differ only in letter
            // case. Each is copied, serialized and encoded on its own, so keep them apart when
            // editing.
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
            this.routeUid = mcsPermanentRestrictions.RouteUid;
            this.sectdscrpt = mcsPermanentRestrictions.Sectdscrpt;
            this.signId = mcsPermanentRestrictions.SignId;
            this.siteNumber = mcsPermanentRestrictions.SiteNumber;
            this.siteType = mcsPermanentRestrictions.SiteType;
            this.systemDatetime = mcsPermanentRestrictions.SystemDatetime;
            this.totalHorizClearance = mcsPermanentRestrictions.TotalHorizClearance;
            this.verificationStatusDate = mcsPermanentRestrictions.VerificationStatusDate;
            this.verificationStatusFlg = mcsPermanentRestrictions.VerificationStatusFlg;
            // RouteSeqNbr is copied like every other value even though it has no DataMember
            // attribute, so copies keep it.
            this.routeSeqNbr = mcsPermanentRestrictions.RouteSeqNbr;
            
        }
        #region Fields

        /// <summary>
        /// The backing fields appear in the same order as the encoded string. The first field here
        /// is slot 0 in setObject and the last, routeSeqNbr, is slot 90, which gives 91 slots in
        /// all.
        /// </summary>
        private double atMeasure;
        private string bmsid;
        private string clrsRouteId;
        /// <summary>
        /// DateTime fields use DateTime.MinValue as their unset value. getString writes that value
        /// as empty text rather than formatting it.
        /// </summary>
        private DateTime effectiveDatetime;
        private string errrorType;
        /// <summary>
        /// The facility codes and the five lane groups below are each numbered 1 to 8 and are kept
        /// as separate scalar fields, not arrays. Each number therefore has its own slot in the
        /// encoded string and its own line in every method.
        /// </summary>
        private string facilityCode1;
        private string facilityCode2;
        private string facilityCode3;
        private string facilityCode4;
        private string facilityCode5;
        private string facilityCode6;
        private string facilityCode7;
        private string facilityCode8;
        private DateTime geometryUpdateDatetime;
        /// <summary>
        /// Paired with hwysffix further down. The two are distinct fields, sitting in slots 14 and
        /// 18, and nothing in this class keeps them equal.
        /// </summary>
        private string hwySffix;
        private string hwy407Id;
        private double hwydistintnm;
        private int hwyintnum;
        private string hwysffix;
        private string laneDirection1;
        private string laneDirection2;
        private string laneDirection3;
        private string laneDirection4;
        private string laneDirection5;
        private string laneDirection6;
        private string laneDirection7;
        private string laneDirection8;
        /// <summary>
        /// The clearance values are doubles. They are written as text with the current culture's
        /// number format and parsed back with that same culture.
        /// </summary>
        private double laneHorizClearance1;
        private double laneHorizClearance2;
        private double laneHorizClearance3;
        private double laneHorizClearance4;
        private double laneHorizClearance5;
        private double laneHorizClearance6;
        private double laneHorizClearance7;
        private double laneHorizClearance8;
        private int laneNumber1;
        private int laneNumber2;
        private int laneNumber3;
        private int laneNumber4;
        private int laneNumber5;
        private int laneNumber6;
        private int laneNumber7;
        private int laneNumber8;
        private string laneTypeCode1;
        private string laneTypeCode2;
        private string laneTypeCode3;
        private string laneTypeCode4;
        private string laneTypeCode5;
        private string laneTypeCode6;
        private string laneTypeCode7;
        private string laneTypeCode8;
        private double laneVertClearance1;
        private double laneVertClearance2;
        private double laneVertClearance3;
        private double laneVertClearance4;
        private double laneVertClearance5;
        private double laneVertClearance6;
        private double laneVertClearance7;
        private double laneVertClearance8;
        /// <summary>
        /// latitudeDd and longitudeDd are not adjacent in the encoding. They sit in slots 59 and
        /// 68, with the level and load fields between them.
        /// </summary>
        private double latitudeDd;
        private string levelAtRestr;
        private string loadCapacityType1;
        private string loadCapacityType2;
        private string loadCapacityType3;
        private string loadLevel1;
        private string loadLevel2;
        private string loadLevel3;
        private string locationAccuracy;
        private double longitudeDd;
        /// <summary>
        /// The three maxLoadLevelRestr values are ints. This differs from loadLevel1 to 3 above,
        /// which are strings and go through the trim path in getString.
        /// </summary>
        private int maxLoadLevelRestr1;
        private int maxLoadLevelRestr2;
        private int maxLoadLevelRestr3;
        private string jalrotorArea;
        private string jalrotorRegion;
        private int numberOfLanes;
        private int objectid;
        private int ogfId;
        private int ornRoadNetElementId;
        private string osclisId;
        private string restrType;
        private string restrictionType;
        /// <summary>
        /// routeUid is a short. setObject parses it with Convert.ToInt16, so text outside -32768 to
        /// 32767 there throws OverflowException. getString always writes it from a short, so it
        /// stays in range.
        /// </summary>
        private short routeUid;
        private string sectdscrpt;
        private string signId;
        private string siteNumber;
        private string siteType;
        private DateTime systemDatetime;
        private double totalHorizClearance;
        private DateTime verificationStatusDate;
        private string verificationStatusFlg;
        /// <summary>
        /// routeSeqNbr is the 91st value, in slot 90. It is the only one setObject reads with a
        /// null guard.
        /// </summary>
        private int routeSeqNbr;
        #endregion

        #region Public Properties

        /// <summary>
        /// Every property below is a plain pass-through to its backing field with no validation.
        /// Null strings, negative numbers and default dates are all accepted and later written as
        /// they are by getString. DataMember without a Name uses the property name as the contract
        /// member name, so renaming a property changes the serialized name.
        /// </summary>
        [DataMember()]
        public double AtMeasure
        {
            get { return atMeasure; }
            set { atMeasure = value; }
        }

        [DataMember()]
        public string Bmsid
        {
            get { return bmsid; }
            set { bmsid = value; }
        }

        [DataMember()]
        public string ClrsRouteId
        {
            get { return clrsRouteId; }
            set { clrsRouteId = value; }
        }

        [DataMember()]
        public DateTime EffectiveDatetime
        {
            get { return effectiveDatetime; }
            set { effectiveDatetime = value; }
        }

        /// <summary>
        /// The contract member name is exactly ErrrorType as spelled. Changing the spelling changes
        /// the data-contract name that serialized data must match.
        /// </summary>
        [DataMember()]
        public string ErrrorType
        {
            get { return errrorType; }
            set { errrorType = value; }
        }

        [DataMember()]
        public string FacilityCode1
        {
            get { return facilityCode1; }
            set { facilityCode1 = value; }
        }

        [DataMember()]
        public string FacilityCode2
        {
            get { return facilityCode2; }
            set { facilityCode2 = value; }
        }

        [DataMember()]
        public string FacilityCode3
        {
            get { return facilityCode3; }
            set { facilityCode3 = value; }
        }

        [DataMember()]
        public string FacilityCode4
        {
            get { return facilityCode4; }
            set { facilityCode4 = value; }
        }

        [DataMember()]
        public string FacilityCode5
        {
            get { return facilityCode5; }
            set { facilityCode5 = value; }
        }

        [DataMember()]
        public string FacilityCode6
        {
            get { return facilityCode6; }
            set { facilityCode6 = value; }
        }

        [DataMember()]
        public string FacilityCode7
        {
            get { return facilityCode7; }
            set { facilityCode7 = value; }
        }

        [DataMember()]
        public string FacilityCode8
        {
            get { return facilityCode8; }
            set { facilityCode8 = value; }
        }

        [DataMember()]
        public DateTime GeometryUpdateDatetime
        {
            get { return geometryUpdateDatetime; }
            set { geometryUpdateDatetime = value; }
        }

        /// <summary>
        /// HwySffix and Hwysffix are both data members. XML member names are case-sensitive, so the
        /// two stay separate in data-contract output.
        /// </summary>
        [DataMember()]
        public string HwySffix
        {
            get { return hwySffix; }
            set { hwySffix = value; }
        }

        [DataMember()]
        public string Hwy407Id
        {
            get { return hwy407Id; }
            set { hwy407Id = value; }
        }

        [DataMember()]
        public double Hwydistintnm
        {
            get { return hwydistintnm; }
            set { hwydistintnm = value; }
        }

        [DataMember()]
        public int Hwyintnum
        {
            get { return hwyintnum; }
            set { hwyintnum = value; }
        }

        /// <summary>
        /// This is the lower-case twin of HwySffix. It is encoded in slot 18, after Hwy407Id,
        /// Hwydistintnm and Hwyintnum, not next to its twin.
        /// </summary>
        [DataMember()]
        public string Hwysffix
        {
            get { return hwysffix; }
            set { hwysffix = value; }
        }

        /// <summary>
        /// Lane directions are strings. getString trims them and writes null as empty text.
        /// </summary>
        [DataMember()]
        public string LaneDirection1
        {
            get { return laneDirection1; }
            set { laneDirection1 = value; }
        }

        [DataMember()]
        public string LaneDirection2
        {
            get { return laneDirection2; }
            set { laneDirection2 = value; }
        }

        [DataMember()]
        public string LaneDirection3
        {
            get { return laneDirection3; }
            set { laneDirection3 = value; }
        }

        [DataMember()]
        public string LaneDirection4
        {
            get { return laneDirection4; }
            set { laneDirection4 = value; }
        }

        [DataMember()]
        public string LaneDirection5
        {
            get { return laneDirection5; }
            set { laneDirection5 = value; }
        }

        [DataMember()]
        public string LaneDirection6
        {
            get { return laneDirection6; }
            set { laneDirection6 = value; }
        }

        [DataMember()]
        public string LaneDirection7
        {
            get { return laneDirection7; }
            set { laneDirection7 = value; }
        }

        [DataMember()]
        public string LaneDirection8
        {
            get { return laneDirection8; }
            set { laneDirection8 = value; }
        }

        [DataMember()]
        public double LaneHorizClearance1
        {
            get { return laneHorizClearance1; }
            set { laneHorizClearance1 = value; }
        }

        [DataMember()]
        public double LaneHorizClearance2
        {
            get { return laneHorizClearance2; }
            set { laneHorizClearance2 = value; }
        }

        [DataMember()]
        public double LaneHorizClearance3
        {
            get { return laneHorizClearance3; }
            set { laneHorizClearance3 = value; }
        }

        [DataMember()]
        public double LaneHorizClearance4
        {
            get { return laneHorizClearance4; }
            set { laneHorizClearance4 = value; }
        }

        [DataMember()]
        public double LaneHorizClearance5
        {
            get { return laneHorizClearance5; }
            set { laneHorizClearance5 = value; }
        }

        [DataMember()]
        public double LaneHorizClearance6
        {
            get { return laneHorizClearance6; }
            set { laneHorizClearance6 = value; }
        }

        [DataMember()]
        public double LaneHorizClearance7
        {
            get { return laneHorizClearance7; }
            set { laneHorizClearance7 = value; }
        }

        [DataMember()]
        public double LaneHorizClearance8
        {
            get { return laneHorizClearance8; }
            set { laneHorizClearance8 = value; }
        }

        /// <summary>
        /// Lane numbers are ints with no range check. A lane that was never set is written as "0",
        /// not as empty text.
        /// </summary>
        [DataMember()]
        public int LaneNumber1
        {
            get { return laneNumber1; }
            set { laneNumber1 = value; }
        }

        [DataMember()]
        public int LaneNumber2
        {
            get { return laneNumber2; }
            set { laneNumber2 = value; }
        }

        [DataMember()]
        public int LaneNumber3
        {
            get { return laneNumber3; }
            set { laneNumber3 = value; }
        }

        [DataMember()]
        public int LaneNumber4
        {
            get { return laneNumber4; }
            set { laneNumber4 = value; }
        }

        [DataMember()]
        public int LaneNumber5
        {
            get { return laneNumber5; }
            set { laneNumber5 = value; }
        }

        [DataMember()]
        public int LaneNumber6
        {
            get { return laneNumber6; }
            set { laneNumber6 = value; }
        }

        [DataMember()]
        public int LaneNumber7
        {
            get { return laneNumber7; }
            set { laneNumber7 = value; }
        }

        [DataMember()]
        public int LaneNumber8
        {
            get { return laneNumber8; }
            set { laneNumber8 = value; }
        }

        [DataMember()]
        public string LaneTypeCode1
        {
            get { return laneTypeCode1; }
            set { laneTypeCode1 = value; }
        }

        [DataMember()]
        public string LaneTypeCode2
        {
            get { return laneTypeCode2; }
            set { laneTypeCode2 = value; }
        }

        [DataMember()]
        public string LaneTypeCode3
        {
            get { return laneTypeCode3; }
            set { laneTypeCode3 = value; }
        }

        [DataMember()]
        public string LaneTypeCode4
        {
            get { return laneTypeCode4; }
            set { laneTypeCode4 = value; }
        }

        [DataMember()]
        public string LaneTypeCode5
        {
            get { return laneTypeCode5; }
            set { laneTypeCode5 = value; }
        }

        [DataMember()]
        public string LaneTypeCode6
        {
            get { return laneTypeCode6; }
            set { laneTypeCode6 = value; }
        }

        [DataMember()]
        public string LaneTypeCode7
        {
            get { return laneTypeCode7; }
            set { laneTypeCode7 = value; }
        }

        [DataMember()]
        public string LaneTypeCode8
        {
            get { return laneTypeCode8; }
            set { laneTypeCode8 = value; }
        }

        [DataMember()]
        public double LaneVertClearance1
        {
            get { return laneVertClearance1; }
            set { laneVertClearance1 = value; }
        }

        [DataMember()]
        public double LaneVertClearance2
        {
            get { return laneVertClearance2; }
            set { laneVertClearance2 = value; }
        }

        [DataMember()]
        public double LaneVertClearance3
        {
            get { return laneVertClearance3; }
            set { laneVertClearance3 = value; }
        }

        [DataMember()]
        public double LaneVertClearance4
        {
            get { return laneVertClearance4; }
            set { laneVertClearance4 = value; }
        }

        [DataMember()]
        public double LaneVertClearance5
        {
            get { return laneVertClearance5; }
            set { laneVertClearance5 = value; }
        }

        [DataMember()]
        public double LaneVertClearance6
        {
            get { return laneVertClearance6; }
            set { laneVertClearance6 = value; }
        }

        [DataMember()]
        public double LaneVertClearance7
        {
            get { return laneVertClearance7; }
            set { laneVertClearance7 = value; }
        }

        [DataMember()]
        public double LaneVertClearance8
        {
            get { return laneVertClearance8; }
            set { laneVertClearance8 = value; }
        }

        [DataMember()]
        public double LatitudeDd
        {
            get { return latitudeDd; }
            set { latitudeDd = value; }
        }

        [DataMember()]
        public string LevelAtRestr
        {
            get { return levelAtRestr; }
            set { levelAtRestr = value; }
        }

        [DataMember()]
        public string LoadCapacityType1
        {
            get { return loadCapacityType1; }
            set { loadCapacityType1 = value; }
        }

        [DataMember()]
        public string LoadCapacityType2
        {
            get { return loadCapacityType2; }
            set { loadCapacityType2 = value; }
        }

        [DataMember()]
        public string LoadCapacityType3
        {
            get { return loadCapacityType3; }
            set { loadCapacityType3 = value; }
        }

        [DataMember()]
        public string LoadLevel1
        {
            get { return loadLevel1; }
            set { loadLevel1 = value; }
        }

        [DataMember()]
        public string LoadLevel2
        {
            get { return loadLevel2; }
            set { loadLevel2 = value; }
        }

        [DataMember()]
        public string LoadLevel3
        {
            get { return loadLevel3; }
            set { loadLevel3 = value; }
        }

        [DataMember()]
        public string LocationAccuracy
        {
            get { return locationAccuracy; }
            set { locationAccuracy = value; }
        }

        [DataMember()]
        public double LongitudeDd
        {
            get { return longitudeDd; }
            set { longitudeDd = value; }
        }

        [DataMember()]
        public int MaxLoadLevelRestr1
        {
            get { return maxLoadLevelRestr1; }
            set { maxLoadLevelRestr1 = value; }
        }

        [DataMember()]
        public int MaxLoadLevelRestr2
        {
            get { return maxLoadLevelRestr2; }
            set { maxLoadLevelRestr2 = value; }
        }

        [DataMember()]
        public int MaxLoadLevelRestr3
        {
            get { return maxLoadLevelRestr3; }
            set { maxLoadLevelRestr3 = value; }
        }

        [DataMember()]
        public string JalrotorArea
        {
            get { return jalrotorArea; }
            set { jalrotorArea = value; }
        }

        [DataMember()]
        public string JalrotorRegion
        {
            get { return jalrotorRegion; }
            set { jalrotorRegion = value; }
        }

        /// <summary>
        /// NumberOfLanes is stored independently of the eight numbered lane groups. Nothing here
        /// ties it to how many of those groups are filled in.
        /// </summary>
        [DataMember()]
        public int NumberOfLanes
        {
            get { return numberOfLanes; }
            set { numberOfLanes = value; }
        }

        [DataMember()]
        public int Objectid
        {
            get { return objectid; }
            set { objectid = value; }
        }

        [DataMember()]
        public int OgfId
        {
            get { return ogfId; }
            set { ogfId = value; }
        }

        [DataMember()]
        public int OrnRoadNetElementId
        {
            get { return ornRoadNetElementId; }
            set { ornRoadNetElementId = value; }
        }

        [DataMember()]
        public string OsclisId
        {
            get { return osclisId; }
            set { osclisId = value; }
        }

        [DataMember()]
        public string RestrType
        {
            get { return restrType; }
            set { restrType = value; }
        }

        [DataMember()]
        public string RestrictionType
        {
            get { return restrictionType; }
            set { restrictionType = value; }
        }

        /// <summary>
        /// RouteUid is a short, unlike the int identifiers around it. This limits what setObject
        /// can parse back into it.
        /// </summary>
        [DataMember()]
        public short RouteUid
        {
            get { return routeUid; }
            set { routeUid = value; }
        }

        [DataMember()]
        public string Sectdscrpt
        {
            get { return sectdscrpt; }
            set { sectdscrpt = value; }
        }

        [DataMember()]
        public string SignId
        {
            get { return signId; }
            set { signId = value; }
        }

        [DataMember()]
        public string SiteNumber
        {
            get { return siteNumber; }
            set { siteNumber = value; }
        }

        [DataMember()]
        public string SiteType
        {
            get { return siteType; }
            set { siteType = value; }
        }

        [DataMember()]
        public DateTime SystemDatetime
        {
            get { return systemDatetime; }
            set { systemDatetime = value; }
        }

        [DataMember()]
        public double TotalHorizClearance
        {
            get { return totalHorizClearance; }
            set { totalHorizClearance = value; }
        }

        [DataMember()]
        public DateTime VerificationStatusDate
        {
            get { return verificationStatusDate; }
            set { verificationStatusDate = value; }
        }

        [DataMember()]
        public string VerificationStatusFlg
        {
            get { return verificationStatusFlg; }
            set { verificationStatusFlg = value; }
        }
        /// <summary>
        /// This property has no DataMember attribute, so data-contract serialization leaves it out.
        /// It still travels through the copy constructor, getString, setObject and field-based
        /// serialization.
        /// </summary>
        public int RouteSeqNbr
        {
            get { return this.routeSeqNbr; }
            set { this.routeSeqNbr = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds one string of 91 encrypted segments, each followed by "##", in the fixed slot
        /// order that setObject expects. Strings are trimmed, and null becomes empty text. Unset
        /// DateTime values become empty text. Numbers are written with their default ToString. For
        /// example, AtMeasure 12.5 and a null Bmsid begin the result as E("12.5")##E("")##, where E
        /// is stringEncryption.
        /// </summary>
        public string getString()
        {
            // The result is built by repeated concatenation, starting from empty text. Each of the
            // 91 steps appends exactly one encrypted segment and one delimiter.
            string tempString = "";
            // A single helper instance encrypts every value. This keeps all 91 segments under the
            // same helper for setObject to undo.
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.AtMeasure) + "##";
                // Strings follow one rule: null gives empty text, and anything else is trimmed
                // first. For example, "  B12 " is written as "B12". Null, empty and
                // whitespace-only values all end up as the same empty text.
                tempString += dtoEncryptDecrypt.stringEncryption(this.Bmsid == null ? "" : this.Bmsid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.ClrsRouteId == null ? "" : this.ClrsRouteId.Trim()) + "##";
                // Dates follow one rule: DateTime.MinValue is written as empty text, and any other
                // value goes through StringUtil.DateTimeToString. setObject hands that text to
                // StringUtil.ConvertToDateTime.
                tempString += dtoEncryptDecrypt.stringEncryption(this.EffectiveDatetime == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.EffectiveDatetime)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.ErrrorType == null ? "" : this.ErrrorType.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.FacilityCode1 == null ? "" : this.FacilityCode1.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.FacilityCode2 == null ? "" : this.FacilityCode2.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.FacilityCode3 == null ? "" : this.FacilityCode3.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.FacilityCode4 == null ? "" : this.FacilityCode4.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.FacilityCode5 == null ? "" : this.FacilityCode5.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.FacilityCode6 == null ? "" : this.FacilityCode6.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.FacilityCode7 == null ? "" : this.FacilityCode7.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.FacilityCode8 == null ? "" : this.FacilityCode8.Trim()) + "##";
                // This is slot 13, the second of the four date slots. The others are 3, 86 and 88.
                tempString += dtoEncryptDecrypt.stringEncryption(this.GeometryUpdateDatetime == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.GeometryUpdateDatetime)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.HwySffix == null ? "" : this.HwySffix.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.Hwy407Id == null ? "" : this.Hwy407Id.Trim()) + "##";
                // Hwydistintnm and Hwyintnum are written unconditionally. A zero is written as
                // "0", never as empty text.
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.Hwydistintnm) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.Hwyintnum) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.Hwysffix == null ? "" : this.Hwysffix.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneDirection1 == null ? "" : this.LaneDirection1.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneDirection2 == null ? "" : this.LaneDirection2.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneDirection3 == null ? "" : this.LaneDirection3.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneDirection4 == null ? "" : this.LaneDirection4.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneDirection5 == null ? "" : this.LaneDirection5.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneDirection6 == null ? "" : this.LaneDirection6.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneDirection7 == null ? "" : this.LaneDirection7.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneDirection8 == null ? "" : this.LaneDirection8.Trim()) + "##";
                // Slots 27 to 34 hold the eight horizontal lane clearances. Slots 51 to 58 hold
                // the eight vertical ones.
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneHorizClearance1) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneHorizClearance2) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneHorizClearance3) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneHorizClearance4) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneHorizClearance5) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneHorizClearance6) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneHorizClearance7) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneHorizClearance8) + "##";
                // Slots 35 to 42 hold the eight lane numbers as integer text.
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneNumber1) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneNumber2) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneNumber3) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneNumber4) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneNumber5) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneNumber6) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneNumber7) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneNumber8) + "##";
                // Slots 43 to 50 hold the lane type codes, trimmed, with null written as empty
                // text.
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneTypeCode1 == null ? "" : this.LaneTypeCode1.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneTypeCode2 == null ? "" : this.LaneTypeCode2.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneTypeCode3 == null ? "" : this.LaneTypeCode3.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneTypeCode4 == null ? "" : this.LaneTypeCode4.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneTypeCode5 == null ? "" : this.LaneTypeCode5.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneTypeCode6 == null ? "" : this.LaneTypeCode6.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneTypeCode7 == null ? "" : this.LaneTypeCode7.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LaneTypeCode8 == null ? "" : this.LaneTypeCode8.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneVertClearance1) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneVertClearance2) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneVertClearance3) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneVertClearance4) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneVertClearance5) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneVertClearance6) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneVertClearance7) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LaneVertClearance8) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LatitudeDd) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LevelAtRestr == null ? "" : this.LevelAtRestr.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LoadCapacityType1 == null ? "" : this.LoadCapacityType1.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LoadCapacityType2 == null ? "" : this.LoadCapacityType2.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LoadCapacityType3 == null ? "" : this.LoadCapacityType3.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LoadLevel1 == null ? "" : this.LoadLevel1.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LoadLevel2 == null ? "" : this.LoadLevel2.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LoadLevel3 == null ? "" : this.LoadLevel3.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LocationAccuracy == null ? "" : this.LocationAccuracy.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.LongitudeDd) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.MaxLoadLevelRestr1) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.MaxLoadLevelRestr2) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.MaxLoadLevelRestr3) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.JalrotorArea == null ? "" : this.JalrotorArea.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.JalrotorRegion == null ? "" : this.JalrotorRegion.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.NumberOfLanes) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.Objectid) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.OgfId) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.OrnRoadNetElementId) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.OsclisId == null ? "" : this.OsclisId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.RestrType == null ? "" : this.RestrType.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.RestrictionType == null ? "" : this.RestrictionType.Trim()) + "##";
                // The short RouteUid is written as integer text for Convert.ToInt16 to read back.
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.RouteUid) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.Sectdscrpt == null ? "" : this.Sectdscrpt.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.SignId == null ? "" : this.SignId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.SiteNumber == null ? "" : this.SiteNumber.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.SiteType == null ? "" : this.SiteType.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.SystemDatetime == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.SystemDatetime)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.TotalHorizClearance) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.VerificationStatusDate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.VerificationStatusDate)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.VerificationStatusFlg == null ? "" : this.VerificationStatusFlg.Trim()) + "##";
                // The last value also gets "##", so the result always ends with the delimiter. A
                // full record therefore has 91 segments and 91 delimiters.
                tempString += dtoEncryptDecrypt.stringEncryption("" + this.RouteSeqNbr) + "##";
            }

            catch (Exception e)
            {
                // Any failure in encryption or formatting reaches the caller, and no partly built
                // string is returned.
                throw e;
            }
            // The value returned is the text that setObject expects as its input.
            return tempString;
        }

        /// <summary>
        /// Reverses getString. The helper decrypts the string into 91 slots, and each slot is read
        /// into its property in the same order, using a cursor that moves forward one slot per
        /// value. Strings are assigned as decrypted. Numbers and dates are parsed, so a slot
        /// holding text of the wrong kind throws.
        /// </summary>
        public void setObject(String tempString)
        {
            // This must equal the number of values getString writes, which is 91. It is handed to
            // stringDecryption as the expected slot count.
            int noOfVars = 91;
            String[] tempArray = new String[noOfVars];

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // i is the slot cursor. Each i++ reads the current slot and moves on, so the
                // statement order below must match getString line for line.
                int i = 0;
                // The helper splits and decrypts the input according to the slot count given, and
                // the array it returns replaces tempArray.
                tempArray = dtoEncryptDecrypt.stringDecryption(tempString, noOfVars);
                this.AtMeasure = Convert.ToDouble(tempArray[i++]);
                // String slots are assigned as decrypted, with no trim. getString already trimmed
                // them before encryption.
                this.Bmsid = tempArray[i++];
                this.ClrsRouteId = tempArray[i++];
                // Date slots hold empty text when the original value was DateTime.MinValue.
                // StringUtil.ConvertToDateTime decides what that empty text becomes.
                this.EffectiveDatetime = StringUtil.ConvertToDateTime(tempArray[i++]);
                this.ErrrorType = tempArray[i++];
                this.FacilityCode1 = tempArray[i++];
                this.FacilityCode2 = tempArray[i++];
                this.FacilityCode3 = tempArray[i++];
                this.FacilityCode4 = tempArray[i++];
                this.FacilityCode5 = tempArray[i++];
                this.FacilityCode6 = tempArray[i++];
                this.FacilityCode7 = tempArray[i++];
                this.FacilityCode8 = tempArray[i++];
                this.GeometryUpdateDatetime = StringUtil.ConvertToDateTime(tempArray[i++]);
                // Slot 14 goes to HwySffix. Slot 18 goes to the lower-case Hwysffix four lines
                // below, matching getString.
                this.HwySffix = tempArray[i++];
                this.Hwy407Id = tempArray[i++];
                this.Hwydistintnm = Convert.ToDouble(tempArray[i++]);
                // Convert.ToInt32 accepts only integer text. A slot holding "3.0" or a decimal
                // value would throw FormatException here.
                this.Hwyintnum = Convert.ToInt32(tempArray[i++]);
                this.Hwysffix = tempArray[i++];
                this.LaneDirection1 = tempArray[i++];
                this.LaneDirection2 = tempArray[i++];
                this.LaneDirection3 = tempArray[i++];
                this.LaneDirection4 = tempArray[i++];
                this.LaneDirection5 = tempArray[i++];
                this.LaneDirection6 = tempArray[i++];
                this.LaneDirection7 = tempArray[i++];
                this.LaneDirection8 = tempArray[i++];
                // The eight horizontal clearances are read from slots 27 to 34, in the order
                // getString wrote them.
                this.LaneHorizClearance1 = Convert.ToDouble(tempArray[i++]);
                this.LaneHorizClearance2 = Convert.ToDouble(tempArray[i++]);
                this.LaneHorizClearance3 = Convert.ToDouble(tempArray[i++]);
                this.LaneHorizClearance4 = Convert.ToDouble(tempArray[i++]);
                this.LaneHorizClearance5 = Convert.ToDouble(tempArray[i++]);
                this.LaneHorizClearance6 = Convert.ToDouble(tempArray[i++]);
                this.LaneHorizClearance7 = Convert.ToDouble(tempArray[i++]);
                this.LaneHorizClearance8 = Convert.ToDouble(tempArray[i++]);
                // The eight lane numbers are read from slots 35 to 42 as ints.
                this.LaneNumber1 = Convert.ToInt32(tempArray[i++]);
                this.LaneNumber2 = Convert.ToInt32(tempArray[i++]);
                this.LaneNumber3 = Convert.ToInt32(tempArray[i++]);
                this.LaneNumber4 = Convert.ToInt32(tempArray[i++]);
                this.LaneNumber5 = Convert.ToInt32(tempArray[i++]);
                this.LaneNumber6 = Convert.ToInt32(tempArray[i++]);
                this.LaneNumber7 = Convert.ToInt32(tempArray[i++]);
                this.LaneNumber8 = Convert.ToInt32(tempArray[i++]);
                this.LaneTypeCode1 = tempArray[i++];
                this.LaneTypeCode2 = tempArray[i++];
                this.LaneTypeCode3 = tempArray[i++];
                this.LaneTypeCode4 = tempArray[i++];
                this.LaneTypeCode5 = tempArray[i++];
                this.LaneTypeCode6 = tempArray[i++];
                this.LaneTypeCode7 = tempArray[i++];
                this.LaneTypeCode8 = tempArray[i++];
                // The eight vertical clearances are read from slots 51 to 58.
                this.LaneVertClearance1 = Convert.ToDouble(tempArray[i++]);
                this.LaneVertClearance2 = Convert.ToDouble(tempArray[i++]);
                this.LaneVertClearance3 = Convert.ToDouble(tempArray[i++]);
                this.LaneVertClearance4 = Convert.ToDouble(tempArray[i++]);
                this.LaneVertClearance5 = Convert.ToDouble(tempArray[i++]);
                this.LaneVertClearance6 = Convert.ToDouble(tempArray[i++]);
                this.LaneVertClearance7 = Convert.ToDouble(tempArray[i++]);
                this.LaneVertClearance8 = Convert.ToDouble(tempArray[i++]);
                this.LatitudeDd = Convert.ToDouble(tempArray[i++]);
                this.LevelAtRestr = tempArray[i++];
                this.LoadCapacityType1 = tempArray[i++];
                this.LoadCapacityType2 = tempArray[i++];
                this.LoadCapacityType3 = tempArray[i++];
                this.LoadLevel1 = tempArray[i++];
                this.LoadLevel2 = tempArray[i++];
                this.LoadLevel3 = tempArray[i++];
                this.LocationAccuracy = tempArray[i++];
                this.LongitudeDd = Convert.ToDouble(tempArray[i++]);
                // Slots 69 to 71 are parsed as ints, while the load level strings just above are
                // taken as they are.
                this.MaxLoadLevelRestr1 = Convert.ToInt32(tempArray[i++]);
                this.MaxLoadLevelRestr2 = Convert.ToInt32(tempArray[i++]);
                this.MaxLoadLevelRestr3 = Convert.ToInt32(tempArray[i++]);
                this.JalrotorArea = tempArray[i++];
                this.JalrotorRegion = tempArray[i++];
                this.NumberOfLanes = Convert.ToInt32(tempArray[i++]);
                this.Objectid = Convert.ToInt32(tempArray[i++]);
                this.OgfId = Convert.ToInt32(tempArray[i++]);
                this.OrnRoadNetElementId = Convert.ToInt32(tempArray[i++]);
                this.OsclisId = tempArray[i++];
                this.RestrType = tempArray[i++];
                this.RestrictionType = tempArray[i++];
                // Convert.ToInt16 throws OverflowException for integers outside the short range.
                this.RouteUid = Convert.ToInt16(tempArray[i++]);
                this.Sectdscrpt = tempArray[i++];
                this.SignId = tempArray[i++];
                this.SiteNumber = tempArray[i++];
                this.SiteType = tempArray[i++];
                // SystemDatetime and VerificationStatusDate go through the same date conversion as
                // the earlier date slots.
                this.SystemDatetime = StringUtil.ConvertToDateTime(tempArray[i++]);
                this.TotalHorizClearance = Convert.ToDouble(tempArray[i++]);
                this.VerificationStatusDate = StringUtil.ConvertToDateTime(tempArray[i++]);
                this.VerificationStatusFlg = tempArray[i++];
                // Slot 90 is checked for null before conversion. A null slot sets routeSeqNbr to
                // 0, and the cursor is not advanced in that case.
                this.routeSeqNbr = tempArray[i]!=null?Convert.ToInt32(tempArray[i++]):0;
            }
            catch (Exception e)
            {
                // Any exception reaches the caller. Properties assigned before the failing slot
                // keep their new values, so the object may be left partly updated.
                throw e;
            }
        }

        #endregion
    }
}
