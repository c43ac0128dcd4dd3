/*
 * Holds one construction record: contractor name and phone numbers, work time, city and county,
 * width, height, length and GVW limits, reduce-lane details, start and end dates, from and to
 * locations, comments, and several further numeric and text fields. Each field can be reached
 * through a C# property and through a get/set method pair. Both read and write the same private
 * field, so a value set one way is seen the other way. equals compares thirty of the fields, and
 * the fields declared from streetName onward are not part of that comparison. Setters store
 * whatever they are given, and nothing here converts or checks values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// This class define the Setters/Getters method for the attributes of ODConstruction  
    /// </summary>
    public class ODConstructionDto
    {
        private AppLogger logger = new AppLogger(typeof(ODConstructionDto));
        /// <summary>
        /// idNum and uId are both part of the equals comparison.
        /// </summary>
        private int idNum;
        
        private int uId;
        
        /// <summary>
        /// The text fields from constructionCompany through roadComment are compared in equals with
        /// ordinal rules, so "Main St" and "main st" do not match.
        /// </summary>
        private string constructionCompany;
        
        private string cellNo;
    
        private string officeNo;
    
        /// <summary>
        /// Backs ConstWorkTime and getConstWorkTime, whose casing differs from the field's.
        /// </summary>
        private string constworkTime;
    
        private string constCity;
    
        private string constCounty;
    
        /// <summary>
        /// The four limits are doubles that equals compares by exact value, so 13.5 and 13.500001
        /// count as different.
        /// </summary>
        private double widthLimit;
    
        private double heightLimit;
    
        private double lengthLimit;
    
        private double gvwLimit;
    
        private string reducelaneF;
    
        /// <summary>
        /// reducelaneNo is an int, while the other reduce-lane fields are strings.
        /// </summary>
        private int reducelaneNo;
    
        private string reducelaneDir;
    
        /// <summary>
        /// reducalaneHW is the field behind ReduceLaneHW and getReduceLaneHW; its spelling differs
        /// from those accessor names.
        /// </summary>
        private string reducalaneHW;
    
        private string reducelaneCity;
    
        /// <summary>
        /// Start and end dates hold DateTime.MinValue until set. The setters accept any pair of
        /// values, and nothing checks that the start comes before the end.
        /// </summary>
        private DateTime conststartDate;
    
        private DateTime constendDate;
    
        private string timeComment;
    
        /// <summary>
        /// The from and to locations each keep a highway, a place and a direction as three
        /// independent strings, and no code here links them to each other.
        /// </summary>
        private string fromHW;
    
        private string fromPlace;
    
        private string fromplaceDir;
    
        private string toHW;
    
        private string toPlace;
    
        private string toplaceDir;
    
        private string constBridge;
    
        private string roadComment;
    
        /// <summary>
        /// lastUpdTs is included in equals, so two records that are otherwise the same but were
        /// stamped at different times are not equal.
        /// </summary>
        private DateTime lastUpdTs;
    
        private string lastUpdUserId;

        /// <summary>
        /// streetName and every field declared after it have accessors but are left out of equals.
        /// </summary>
        private string streetName;

        private string routeName;

        private int sysCode;

        /// <summary>
        /// String is the same type as string, so the Construction property and its methods work
        /// with string.
        /// </summary>
        private String construction;

        private int openClose;

        private int mslink;

        private int objectId;

        private string nineoneone;

        private string highway;

        /// <summary>
        /// The restriction dates are kept as strings and passed through unchanged, unlike
        /// conststartDate and constendDate, which are DateTime.
        /// </summary>
        private string RestrictionEffDate;

        private string RestrictionExpDate;

        /// <summary>
        /// TempRoadWidth is an int, while widthLimit is a double, so a fractional value cannot be
        /// stored here.
        /// </summary>
        private int TempRoadWidth;


        /// <summary>
        /// The IdNum property and getIdNum/setIdNum share the idNum field, and the same pattern
        /// repeats for every field below.
        /// </summary>
        public int IdNum { get { return idNum; } set { idNum = value; } }

        public int getIdNum()
        {
            return idNum;
        }

        public void setIdNum(int value)
        {
            this.idNum = value;
        }

        public int UId { get { return uId; } set { uId = value; } }

        public int getUId()
        {
            return uId;
        }

        public void setUId(int value)
        {
            this.uId = value;
        }

        public string ConstructionCompany { get { return constructionCompany; } set { constructionCompany = value; } }

        public string getConstructionCompany()
        {
            return constructionCompany;
        }

        public void setConstructionCompany(string value)
        {
            this.constructionCompany = value;
        }

        public string CellNo { get { return cellNo; } set { cellNo = value; } }

        public string getCellNo()
        {
            return cellNo;
        }

        public void setCellNo(string value)
        {
            this.cellNo = value;
        }

        public string OfficeNo { get { return officeNo; } set { officeNo = value; } }

        public string getOfficeNo()
        {
            return officeNo;
        }

        public void setOfficeNo(string value)
        {
            this.officeNo = value;
        }

        public string ConstWorkTime { get { return constworkTime; } set { constworkTime = value; } }

        public string getConstWorkTime()
        {
            return constworkTime;
        }

        public void setConstWorkTime(string value)
        {
            this.constworkTime = value;
        }

        public string ConstCity { get { return constCity; } set { constCity = value; } }

        public string getConstCity()
        {
            return constCity;
        }

        public void setConstCity(string value)
        {
            this.constCity = value;
        }

        public string ConstCounty { get { return constCounty; } set { constCounty = value; } }

        public string getConstCounty()
        {
            return constCounty;
        }

        public void setConstCounty(string value)
        {
            this.constCounty = value;
        }

        public double WidthLimit { get { return widthLimit; } set { widthLimit = value; } }

        public double getWidthLimit()
        {
            return widthLimit;
        }

        public void setWidthLimit(double value)
        {
            this.widthLimit = value;
        }

        public double HeightLimit { get { return heightLimit; } set { heightLimit = value; } }

        public double getHeightLimit()
        {
            return heightLimit;
        }

        public void setHeightLimit(double value)
        {
            this.heightLimit = value;
        }

        public double LengthLimit { get { return lengthLimit; } set { lengthLimit = value; } }

        public double getLengthLimit()
        {
            return lengthLimit;
        }

        public void setLengthLimit(double value)
        {
            this.lengthLimit = value;
        }
        
        /// <summary>
        /// The property is named GVWLimit, while the field it wraps is gvwLimit.
        /// </summary>
        public double GVWLimit { get { return gvwLimit; } set { gvwLimit = value; } }

        public double getGVWLimit()
        {
            return gvwLimit;
        }

        public void setGVWLimit(double value)
        {
            this.gvwLimit = value;
        }

        public string ReduceLaneF { get { return reducelaneF; } set { reducelaneF = value; } }

        public string getReduceLaneF()
        {
            return reducelaneF;
        }

        public void setReduceLaneF(string value)
        {
            this.reducelaneF = value;
        }

        public int ReduceLaneNo { get { return reducelaneNo; } set { reducelaneNo = value; } }

        public int getReduceLaneNo()
        {
            return reducelaneNo;
        }

        public void setReduceLaneNo(int value)
        {
            this.reducelaneNo = value;
        }

        public string ReduceLaneDir { get { return reducelaneDir; } set { reducelaneDir = value; } }

        public string getReduceLaneDir()
        {
            return reducelaneDir;
        }

        public void setReduceLaneDir(string value)
        {
            this.reducelaneDir = value;
        }

        public string ReduceLaneHW { get { return reducalaneHW; } set { reducalaneHW = value; } }

        public string getReduceLaneHW()
        {
            return reducalaneHW;
        }

        public void setReduceLaneHW(string value)
        {
            this.reducalaneHW = value;
        }

        public string ReduceLaneCity { get { return reducelaneCity; } set { reducelaneCity = value; } }

        public string getReduceLaneCity()
        {
            return reducelaneCity;
        }

        public void setReduceLaneCity(string value)
        {
            this.reducelaneCity = value;
        }

        /// <summary>
        /// A DateTime has no null state, so an unset start date reads as DateTime.MinValue through
        /// both the property and getConstStartDate.
        /// </summary>
        public DateTime ConstStartDate { get { return conststartDate; } set { conststartDate = value; } }

        public DateTime getConstStartDate()
        {
            return conststartDate;
        }

        public void setConstStartDate(DateTime value)
        {
            this.conststartDate = value;
        }

        public DateTime ConstEndDate { get { return constendDate; } set { constendDate = value; } }
                
        public DateTime getConstEndDate()
        {
            return constendDate;
        }

        public void setConstEndDate(DateTime value)
        {
            this.constendDate = value;
        }

        public string TimeComment { get { return timeComment; } set { timeComment = value; } }
                
        public string getTimeComment()
        {
            return timeComment;
        }

        public void setTimeComment(string value)
        {
            this.timeComment = value;
        }

        public string FromHW { get { return fromHW; } set { fromHW = value; } }

        public string getFromHW()
        {
            return fromHW;
        }

        public void setFromHW(string value)
        {
            this.fromHW = value;
        }

        public string FromPlace { get { return fromPlace; } set { fromPlace = value; } }

        public string getFromPlace()
        {
            return fromPlace;
        }

        public void setFromPlace(string value)
        {
            this.fromPlace = value;
        }

        public string FromPlaceDir { get { return fromplaceDir; } set { fromplaceDir = value; } }

        public string getFromPlaceDir()
        {
            return fromplaceDir;
        }

        public void setFromPlaceDir(string value)
        {
            this.fromplaceDir = value;
        }

        public string ToHW { get { return toHW; } set { toHW = value; } }

        public string getToHW()
        {
            return toHW;
        }

        public void setToHW(string value)
        {
            this.toHW = value;
        }

        public string ToPlace { get { return toPlace; } set { toPlace = value; } }
        
        public string getToPlace()
        {
            return toPlace;
        }

        public void setToPlace(string value)
        {
            this.toPlace = value;
        }

        public string ToPlaceDir { get { return toplaceDir; } set { toplaceDir = value; } }
                
        public string getToPlaceDir()
        {
            return toplaceDir;
        }

        public void setToPlaceDir(string value)
        {
            this.toplaceDir = value;
        }

        public string ConstBridge { get { return constBridge; } set { constBridge = value; } }
                
        public string getConstBridge()
        {
            return constBridge;
        }

        public void setConstBridge(string value)
        {
            this.constBridge = value;
        }

        public string RoadComment { get { return roadComment; } set { roadComment = value; } }

        public string getRoadComment()
        {
            return roadComment;
        }

        public void setRoadComment(string value)
        {
            this.roadComment = value;
        }

        public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }
                
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public string LastUpdUserId { get { return lastUpdUserId; } set { lastUpdUserId = value; } }
                
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }
        /// <summary>
        /// Returns true only when o is an ODConstructionDto and all thirty fields in the chain
        /// match. Strings are compared with string.Equals, which is ordinal and treats two nulls as
        /// equal. Numbers and dates are boxed and compared through object.Equals, so a double NaN
        /// matches another NaN. Because the name is lowercase, this does not override
        /// Object.Equals, and dictionaries and == still compare references.
        /// </summary>
        public bool equals(object o)
        {
            ODConstructionDto djLnkConstructionDto;

            bool isSame = false;

            // Comparing GetType with typeof rejects null, unrelated types and subclass instances
            // alike.
            if (o != null && o.GetType() == typeof(ODConstructionDto))
            {
                djLnkConstructionDto = (ODConstructionDto)o;
                // The && chain stops at the first field that differs, so the order of the
                // comparisons affects only how fast the result is reached, not the result.
                if (string.Equals(getCellNo(), djLnkConstructionDto.getCellNo()) &&
                string.Equals(getConstBridge(), djLnkConstructionDto.getConstBridge()) &&
                string.Equals(getConstCity(), djLnkConstructionDto.getConstCity()) &&
                string.Equals(getConstCounty(), djLnkConstructionDto.getConstCounty()) &&
                object.Equals(getConstEndDate(), djLnkConstructionDto.getConstEndDate()) &&
                string.Equals(getConstructionCompany(), djLnkConstructionDto.getConstructionCompany()) &&
                object.Equals(getConstStartDate(), djLnkConstructionDto.getConstStartDate()) &&
                string.Equals(getConstWorkTime(), djLnkConstructionDto.getConstWorkTime()) &&
                string.Equals(getFromHW(), djLnkConstructionDto.getFromHW()) &&
                string.Equals(getFromPlace(), djLnkConstructionDto.getFromPlace()) &&
                string.Equals(getFromPlaceDir(), djLnkConstructionDto.getFromPlaceDir()) &&
                object.Equals(getGVWLimit(), djLnkConstructionDto.getGVWLimit()) &&
                object.Equals(getHeightLimit(), djLnkConstructionDto.getHeightLimit()) &&
                object.Equals(getIdNum(), djLnkConstructionDto.getIdNum()) &&
                object.Equals(getLastUpdTs(), djLnkConstructionDto.getLastUpdTs()) &&
                string.Equals(getLastUpdUserId(), djLnkConstructionDto.getLastUpdUserId()) &&
                object.Equals(getLengthLimit(), djLnkConstructionDto.getLengthLimit()) &&
                string.Equals(getOfficeNo(), djLnkConstructionDto.getOfficeNo()) &&
                string.Equals(getReduceLaneCity(), djLnkConstructionDto.getReduceLaneCity()) &&
                string.Equals(getReduceLaneDir(), djLnkConstructionDto.getReduceLaneDir()) &&
                string.Equals(getReduceLaneF(), djLnkConstructionDto.getReduceLaneF()) &&
                string.Equals(getReduceLaneHW(), djLnkConstructionDto.getReduceLaneHW()) &&
                object.Equals(getReduceLaneNo(), djLnkConstructionDto.getReduceLaneNo()) &&
                string.Equals(getRoadComment(), djLnkConstructionDto.getRoadComment()) &&
                string.Equals(getTimeComment(), djLnkConstructionDto.getTimeComment()) &&
                string.Equals(getToHW(), djLnkConstructionDto.getToHW()) &&
                string.Equals(getToPlace(), djLnkConstructionDto.getToPlace()) &&
                string.Equals(getToPlaceDir(), djLnkConstructionDto.getToPlaceDir()) &&
                object.Equals(getUId(), djLnkConstructionDto.getUId()) &&
                object.Equals(getWidthLimit(), djLnkConstructionDto.getWidthLimit()))
                {
                    // This line runs only when every comparison above holds, so isSame stays false
                    // for any single mismatch.
                    isSame = true;
                }
            }
            return isSame;

        }

        /// <summary>
        /// StreetName, RouteName and the members after them use the same property-plus-methods
        /// pattern but are not part of equals.
        /// </summary>
        public string StreetName { get { return streetName; } set { streetName = value; } }

        public string getStreetName()
        {
            return streetName;
        }

        public void setStreetName(string value)
        {
            this.streetName = value;
        }

        public string RouteName { get { return routeName; } set { routeName = value; } }

        public string getRouteName()
        {
            return routeName;
        }

        public void setRouteName(string value)
        {
            this.routeName = value;
        }

        public int SysCode { get { return sysCode; } set { sysCode = value; } }

        public int getSysCode()
        {
            return sysCode;
        }

        public void setSysCode(int value)
        {
            this.sysCode = value;
        }
        public string Construction { get { return construction; } set { construction = value; }}

        public string getConstruction()
        {
            return construction;
        }

        public void setConstruction(string value)
        {
            this.construction = value;
        }

        /// <summary>
        /// openClose is an int with no range check, and it reads as zero until set.
        /// </summary>
        public int OpenClose { get { return openClose; } set { openClose = value; } }

        public int getOpenClose()
        {
            return openClose;
        }

        public void setOpenClose(int value)
        {
            this.openClose = value;
        }
        /// <summary>
        /// The MSLink property and its methods all read and write mslink.
        /// </summary>
        public int MSLink { get { return mslink; } set { mslink = value; } }

        public int getMSLink()
        {
            return mslink;
        }

        public void setMSLink(int value)
        {
            this.mslink = value;
        }

        public int ObjectId { get { return objectId; } set { objectId = value; } }

        public int getObjectId()
        {
            return objectId;
        }

        public void setObjectId(int value)
        {
            this.objectId = value;
        }

        public string NineOneOne { get { return nineoneone; } set { nineoneone = value; } }

        public string getNineOneOne()
        {
            return nineoneone;
        }

        public void setNineOneOne(string value)
        {
            this.nineoneone = value;
        }
        /// <summary>
        /// Upper-case property names such as HIGHWAY and RESTRICTION_EFFDT map to fields with
        /// different casing, and their get/set methods use the upper-case form as well.
        /// </summary>
        public string HIGHWAY { get { return highway; } set { highway = value; } }

        public string getHIGHWAY()
        {
            return highway;
        }

        public void setHIGHWAY(string value)
        {
            this.highway = value;
        }

        public string RESTRICTION_EFFDT { get { return RestrictionEffDate; } set { RestrictionEffDate = value; } }

        public string getRESTRICTION_EFFDT()
        {
            return RestrictionEffDate;
        }

        public void setRESTRICTION_EFFDT(string value)
        {
            this.RestrictionEffDate = value;
        }

        public string RESTRICTION_EXPDT { get { return RestrictionExpDate; } set { RestrictionExpDate = value; } }

        public string getRESTRICTION_EXPDT()
        {
            return RestrictionExpDate;
        }

        public void setRESTRICTION_EXPDT(string value)
        {
            this.RestrictionExpDate = value;
        }

        /// <summary>
        /// TEMP_ROADWIDTH and its methods read and write TempRoadWidth, so the property name, field
        /// name and method names all differ in form.
        /// </summary>
        public int TEMP_ROADWIDTH { get { return TempRoadWidth; } set { TempRoadWidth = value; } }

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
