/*
 * Holds one record of 42 fields. Each field is exposed both as a C# property and as a Java-style
 * get/set pair over the same backing field, so a change made through one is seen through the
 * other. Strings, ints, four doubles and three DateTime values are stored exactly as given, with
 * no validation. Besides the accessors, the only logic is equals, which compares 30 fields and
 * ignores the 12 declared after lastUpdUserId. There is no getString or setObject, so, unlike the
 * two classes before it, this one is not converted to encrypted text.
 */
using log4net;
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// There is no explicit constructor, so a new instance has every number at 0, every string
    /// null, and conststartDate, constendDate and lastUpdTs at DateTime.MinValue.
    /// </summary>
    public class ODConstructionDto
    {
        GenUtil.Util.AppLogger logger = new GenUtil.Util.AppLogger(typeof(ODConstructionDto));

        private int idNum;
        private int uId;
        private string constructionCompany;
        private string cellNo;
        private string officeNo;
        private string constworkTime;
        private string constCity;
        private string constCounty;
        /// <summary>
        /// The four limits are doubles, so equals matches them exactly: 13.5 and 13.5000001 differ.
        /// double.Equals counts two NaN values as equal, and 0.0 and -0.0 as equal.
        /// </summary>
        private double widthLimit;
        private double heightLimit;
        private double lengthLimit;
        private double gvwLimit;
        private string reducelaneF;
        /// <summary>
        /// An int count, compared in equals with int.Equals.
        /// </summary>
        private int reducelaneNo;
        private string reducelaneDir;
        /// <summary>
        /// The ReduceLaneHW property and the getReduceLaneHW/setReduceLaneHW methods all use this
        /// field under the name reducalaneHW.
        /// </summary>
        private string reducalaneHW;
        private string reducelaneCity;
        /// <summary>
        /// Start and end dates are independent values; nothing in the class checks that the start
        /// comes before the end.
        /// </summary>
        private DateTime conststartDate;
        private DateTime constendDate;
        private string timeComment;
        private string fromHW;
        private string fromPlace;
        private string fromplaceDir;
        private string toHW;
        private string toPlace;
        private string toplaceDir;
        private string constBridge;
        private string roadComment;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        /// <summary>
        /// The fields from streetName to TempRoadWidth are not compared by equals, so changing them
        /// never changes whether two records are equal.
        /// </summary>
        private string streetName;
        private string routeName;
        private int sysCode;
        private string construction;
        private int openClose;
        private int mslink;
        private int objectId;
        private string nineoneone;
        private string highway;
        /// <summary>
        /// Both restriction dates are held as strings rather than DateTime, so no parsing or format
        /// check happens, and equals does not compare them.
        /// </summary>
        private string RestrictionEffDate;
        private string RestrictionExpDate;
        /// <summary>
        /// Held as an int, so a fractional value cannot be stored here, unlike the double limits
        /// above.
        /// </summary>
        private int TempRoadWidth;

        /// <summary>
        /// Like every property below, IdNum and the getIdNum/setIdNum pair read and write the same
        /// field without checks, so any value, including a negative number or a null string, is
        /// stored as given.
        /// </summary>
        public int IdNum
        {
            get { return idNum; }
            set { idNum = value; }
        }

        public int getIdNum()
        {
            return idNum;
        }

        public void setIdNum(int value)
        {
            this.idNum = value;
        }

        public int UId
        {
            get { return uId; }
            set { uId = value; }
        }

        public int getUId()
        {
            return uId;
        }

        public void setUId(int value)
        {
            this.uId = value;
        }

        public string ConstructionCompany
        {
            get { return constructionCompany; }
            set { constructionCompany = value; }
        }

        public string getConstructionCompany()
        {
            return constructionCompany;
        }

        public void setConstructionCompany(string value)
        {
            this.constructionCompany = value;
        }

        public string CellNo
        {
            get { return cellNo; }
            set { cellNo = value; }
        }

        public string getCellNo()
        {
            return cellNo;
        }

        public void setCellNo(string value)
        {
            this.cellNo = value;
        }

        public string OfficeNo
        {
            get { return officeNo; }
            set { officeNo = value; }
        }

        public string getOfficeNo()
        {
            return officeNo;
        }

        public void setOfficeNo(string value)
        {
            this.officeNo = value;
        }

        public string ConstWorkTime
        {
            get { return constworkTime; }
            set { constworkTime = value; }
        }

        public string getConstWorkTime()
        {
            return constworkTime;
        }

        public void setConstWorkTime(string value)
        {
            this.constworkTime = value;
        }

        public string ConstCity
        {
            get { return constCity; }
            set { constCity = value; }
        }

        public string getConstCity()
        {
            return constCity;
        }

        public void setConstCity(string value)
        {
            this.constCity = value;
        }

        public string ConstCounty
        {
            get { return constCounty; }
            set { constCounty = value; }
        }

        public string getConstCounty()
        {
            return constCounty;
        }

        public void setConstCounty(string value)
        {
            this.constCounty = value;
        }

        public double WidthLimit
        {
            get { return widthLimit; }
            set { widthLimit = value; }
        }

        public double getWidthLimit()
        {
            return widthLimit;
        }

        public void setWidthLimit(double value)
        {
            this.widthLimit = value;
        }

        public double HeightLimit
        {
            get { return heightLimit; }
            set { heightLimit = value; }
        }

        public double getHeightLimit()
        {
            return heightLimit;
        }

        public void setHeightLimit(double value)
        {
            this.heightLimit = value;
        }

        public double LengthLimit
        {
            get { return lengthLimit; }
            set { lengthLimit = value; }
        }

        public double getLengthLimit()
        {
            return lengthLimit;
        }

        public void setLengthLimit(double value)
        {
            this.lengthLimit = value;
        }

        public double GVWLimit
        {
            get { return gvwLimit; }
            set { gvwLimit = value; }
        }

        public double getGVWLimit()
        {
            return gvwLimit;
        }

        public void setGVWLimit(double value)
        {
            this.gvwLimit = value;
        }

        /// <summary>
        /// A string flag compared by ordinal, case-sensitive string.Equals, so "Y" and "y" count as
        /// different values.
        /// </summary>
        public string ReduceLaneF
        {
            get { return reducelaneF; }
            set { reducelaneF = value; }
        }

        public string getReduceLaneF()
        {
            return reducelaneF;
        }

        public void setReduceLaneF(string value)
        {
            this.reducelaneF = value;
        }

        /// <summary>
        /// Compared in equals, so two records that differ only in this count are unequal.
        /// </summary>
        public int ReduceLaneNo
        {
            get { return reducelaneNo; }
            set { reducelaneNo = value; }
        }

        public int getReduceLaneNo()
        {
            return reducelaneNo;
        }

        public void setReduceLaneNo(int value)
        {
            this.reducelaneNo = value;
        }

        public string ReduceLaneDir
        {
            get { return reducelaneDir; }
            set { reducelaneDir = value; }
        }

        public string getReduceLaneDir()
        {
            return reducelaneDir;
        }

        public void setReduceLaneDir(string value)
        {
            this.reducelaneDir = value;
        }

        public string ReduceLaneHW
        {
            get { return reducalaneHW; }
            set { reducalaneHW = value; }
        }

        public string getReduceLaneHW()
        {
            return reducalaneHW;
        }

        public void setReduceLaneHW(string value)
        {
            this.reducalaneHW = value;
        }

        public string ReduceLaneCity
        {
            get { return reducelaneCity; }
            set { reducelaneCity = value; }
        }

        public string getReduceLaneCity()
        {
            return reducelaneCity;
        }

        public void setReduceLaneCity(string value)
        {
            this.reducelaneCity = value;
        }

        /// <summary>
        /// A DateTime property never returns null; an unset date reads as DateTime.MinValue and is
        /// compared like any other date in equals.
        /// </summary>
        public DateTime ConstStartDate
        {
            get { return conststartDate; }
            set { conststartDate = value; }
        }

        public DateTime getConstStartDate()
        {
            return conststartDate;
        }

        public void setConstStartDate(DateTime value)
        {
            this.conststartDate = value;
        }

        public DateTime ConstEndDate
        {
            get { return constendDate; }
            set { constendDate = value; }
        }

        public DateTime getConstEndDate()
        {
            return constendDate;
        }

        public void setConstEndDate(DateTime value)
        {
            this.constendDate = value;
        }

        public string TimeComment
        {
            get { return timeComment; }
            set { timeComment = value; }
        }

        public string getTimeComment()
        {
            return timeComment;
        }

        public void setTimeComment(string value)
        {
            this.timeComment = value;
        }

        public string FromHW
        {
            get { return fromHW; }
            set { fromHW = value; }
        }

        public string getFromHW()
        {
            return fromHW;
        }

        public void setFromHW(string value)
        {
            this.fromHW = value;
        }

        public string FromPlace
        {
            get { return fromPlace; }
            set { fromPlace = value; }
        }

        public string getFromPlace()
        {
            return fromPlace;
        }

        public void setFromPlace(string value)
        {
            this.fromPlace = value;
        }

        public string FromPlaceDir
        {
            get { return fromplaceDir; }
            set { fromplaceDir = value; }
        }

        public string getFromPlaceDir()
        {
            return fromplaceDir;
        }

        public void setFromPlaceDir(string value)
        {
            this.fromplaceDir = value;
        }

        public string ToHW
        {
            get { return toHW; }
            set { toHW = value; }
        }

        public string getToHW()
        {
            return toHW;
        }

        public void setToHW(string value)
        {
            toHW = value;
        }

        public string ToPlace
        {
            get { return toPlace; }
            set { toPlace = value; }
        }

        public string getToPlace()
        {
            return toPlace;
        }

        public void setToPlace(string value)
        {
            toPlace = value;
        }

        public string ToPlaceDir
        {
            get { return toplaceDir; }
            set { toplaceDir = value; }
        }

        public string getToPlaceDir()
        {
            return toplaceDir;
        }

        public void setToPlaceDir(string value)
        {
            toplaceDir = value;
        }

        public string ConstBridge
        {
            get { return constBridge; }
            set { constBridge = value; }
        }

        public string getConstBridge()
        {
            return constBridge;
        }

        public void setConstBridge(string value)
        {
            constBridge = value;
        }

        public string RoadComment
        {
            get { return roadComment; }
            set { roadComment = value; }
        }

        public string getRoadComment()
        {
            return roadComment;
        }

        public void setRoadComment(string value)
        {
            roadComment = value;
        }

        /// <summary>
        /// LastUpdTs is included in equals here, unlike in the other two classes, so refreshing the
        /// timestamp makes a copy unequal to its earlier state.
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        /// <summary>
        /// Also part of equals, with the same null-aware, case-sensitive comparison as the other
        /// strings.
        /// </summary>
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }
        /// <summary>
        /// Returns true only when o is exactly an ODConstructionDto and 30 fields match. Strings
        /// are compared through the static string.Equals, ints and doubles through their Equals,
        /// and dates through DateTime.Equals, which compares ticks and ignores Kind. Unlike the
        /// other classes here, it includes IdNum, UId and both last-update fields. StreetName,
        /// RouteName, SysCode, Construction, OpenClose, MSLink, ObjectId, NineOneOne, HIGHWAY, both
        /// restriction dates and TEMP_ROADWIDTH are not compared.
        /// </summary>
        public bool equals(Object o)
        {
            bool equal = false;
            // Comparing GetType() with typeof requires the exact runtime type, so an instance of a
            // derived class never matches. This method does not override Object.Equals, which for
            // this class still compares references.
            if (o != null && o.GetType() == typeof(ODConstructionDto))
            {
                ODConstructionDto constructionDto = (ODConstructionDto)o;
                // The && chain stops at the first mismatch, so the getters after a differing field
                // are not called. double.Equals is used rather than ==, so NaN limits on both
                // sides still count as a match.
                if (string.Equals(this.getCellNo(), constructionDto.getCellNo()) &&
                    string.Equals(this.getConstBridge(), constructionDto.getConstBridge()) &&
                    string.Equals(this.getConstCity(), constructionDto.getConstCity()) &&
                    string.Equals(this.getConstCounty(), constructionDto.getConstCounty()) &&
                     this.getConstEndDate().Equals(constructionDto.getConstEndDate()) &&
                    string.Equals(this.getConstructionCompany(), constructionDto.getConstructionCompany()) &&
                     this.getConstStartDate().Equals(constructionDto.getConstStartDate()) &&
                    string.Equals(this.getConstWorkTime(), constructionDto.getConstWorkTime()) &&
                    string.Equals(this.getFromHW(), constructionDto.getFromHW()) &&
                    string.Equals(this.getFromPlace(), constructionDto.getFromPlace()) &&
                    string.Equals(this.getFromPlaceDir(), constructionDto.getFromPlaceDir()) &&
                     this.getGVWLimit().Equals(constructionDto.getGVWLimit()) &&
                     this.getHeightLimit().Equals(constructionDto.getHeightLimit()) &&
                     this.getIdNum().Equals(constructionDto.getIdNum()) &&
                     this.getLastUpdTs().Equals(constructionDto.getLastUpdTs()) &&
                    string.Equals(this.getLastUpdUserId(), constructionDto.getLastUpdUserId()) &&
                     this.getLengthLimit().Equals(constructionDto.getLengthLimit()) &&
                    string.Equals(this.getOfficeNo(), constructionDto.getOfficeNo()) &&
                    string.Equals(this.getReduceLaneCity(), constructionDto.getReduceLaneCity()) &&
                    string.Equals(this.getReduceLaneDir(), constructionDto.getReduceLaneDir()) &&
                    string.Equals(this.getReduceLaneF(), constructionDto.getReduceLaneF()) &&
                    string.Equals(this.getReduceLaneHW(), constructionDto.getReduceLaneHW()) &&
                     this.getReduceLaneNo().Equals(constructionDto.getReduceLaneNo()) &&
                    string.Equals(this.getRoadComment(), constructionDto.getRoadComment()) &&
                    string.Equals(this.getTimeComment(), constructionDto.getTimeComment()) &&
                    string.Equals(this.getToHW(), constructionDto.getToHW()) &&
                    string.Equals(this.getToPlace(), constructionDto.getToPlace()) &&
                    string.Equals(this.getToPlaceDir(), constructionDto.getToPlaceDir()) &&
                     this.getUId().Equals(constructionDto.getUId()) &&
                     this.getWidthLimit().Equals(constructionDto.getWidthLimit()))
                {
                    equal = true;
                }
            }
            return equal;
        }

        /// <summary>
        /// StreetName and every accessor after it wrap fields that equals leaves out.
        /// </summary>
        public string StreetName
        {
            get { return streetName; }
            set { streetName = value; }
        }
        
        public string getStreetName()
        {
            return streetName;
        }

        public void setStreetName(string value)
        {
            this.streetName = value;
        }

        public string RouteName
        {
            get { return routeName; }
            set { routeName = value; }
        }

        public string getRouteName()
        {
            return routeName;
        }

        public void setRouteName(string value)
        {
            this.routeName = value;
        }

        public int SysCode
        {
            get { return sysCode; }
            set { sysCode = value; }
        }

        public int getSysCode()
        {
            return sysCode;
        }

        public void setSysCode(int value)
        {
            this.sysCode = value;
        }

        public string Construction
        {
            get { return construction; }
            set { construction = value; }
        }

        public string getConstruction()
        {
            return construction;
        }

        public void setConstruction(string value)
        {
            this.construction = value;
        }

        /// <summary>
        /// An int rather than a bool, so any int value is accepted and stored.
        /// </summary>
        public int OpenClose
        {
            get { return openClose; }
            set { openClose = value; }
        }

        public int getOpenClose()
        {
            return openClose;
        }

        public void setOpenClose(int value)
        {
            this.openClose = value;
        }

        public int MSLink
        {
            get { return mslink; }
            set { mslink = value; }
        }

        public int getMSLink()
        {
            return mslink;
        }

        public void setMSLink(int value)
        {
            this.mslink = value;
        }

        public int ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }

        public int getObjectId()
        {
            return objectId;
        }

        public void setObjectId(int value)
        {
            this.objectId = value;
        }

        public string NineOneOne
        {
            get { return nineoneone; }
            set { nineoneone = value; }
        }

        public string getNineOneOne()
        {
            return nineoneone;
        }

        public void setNineOneOne(string value)
        {
            this.nineoneone = value;
        }

        public string HIGHWAY
        {
            get { return highway; }
            set { highway = value; }
        }

        public string getHIGHWAY()
        {
            return highway;
        }

        public void setHIGHWAY(string value)
        {
            this.highway = value;
        }

        /// <summary>
        /// The property and methods are named RESTRICTION_EFFDT while the field is
        /// RestrictionEffDate; the text is returned exactly as it was stored.
        /// </summary>
        public string RESTRICTION_EFFDT
        {
            get { return RestrictionEffDate; }
            set { RestrictionEffDate = value; }
        }

        public string getRESTRICTION_EFFDT()
        {
            return RestrictionEffDate;
        }

        public void setRESTRICTION_EFFDT(string value)
        {
            this.RestrictionEffDate = value;
        }

        /// <summary>
        /// Like the effective date, the expiry date is plain text with no parsing and no link to
        /// ConstEndDate.
        /// </summary>
        public string RESTRICTION_EXPDT
        {
            get { return RestrictionExpDate; }
            set { RestrictionExpDate = value; }
        }

        public string getRESTRICTION_EXPDT()
        {
            return RestrictionExpDate;
        }

        public void setRESTRICTION_EXPDT(string value)
        {
            this.RestrictionExpDate = value;
        }

        /// <summary>
        /// The property and methods are named TEMP_ROADWIDTH over the TempRoadWidth field, and the
        /// value is not part of equals.
        /// </summary>
        public int TEMP_ROADWIDTH
        {
            get { return TempRoadWidth; }
            set { TempRoadWidth = value; }
        }

        public int getTEMP_ROADWIDTH()
        {
            return TempRoadWidth;
        }

        public void setTEMP_ROADWIDTH(int value)
        {
            this.TempRoadWidth = value;
        }
    }
}
