/*
 * Carries one restriction record as plain fields. These are the highway, line, area and region
 * names, description, warning text and number, road width, exit marker, closure, object id,
 * effective and expiry dates, reduced width, height, weight and length, reason, contact text, X
 * and Y, lane count, added and status text, review number and audit values. Every accessor only
 * stores or returns its field; nothing validates, converts or relates one value to another. Dates,
 * timestamps and reduced dimensions are kept as text. Each value can be reached both through a
 * property and through a get/set method pair over the same field.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Formatters that honour [Serializable] write every private field under its field name.
    /// Renaming a field such as exit or Last_upd_ts therefore changes the serialized form even
    /// though the property name stays the same. Every field is a string, int or double, so none of
    /// them prevents serialization.
    /// </summary>
    [Serializable()]
    public class ODRestrictionDto
    {
        /**
		 * Returns the highwayName.
		 */

        private string highwayName;

        /// <summary>
        /// The property and the getHighwayName/setHighwayName pair share highwayName, so a value
        /// set through either one is visible through the other.
        /// </summary>
        public string HighwayName
        {
            get { return highwayName; }
            set { highwayName = value; }
        }

        public string getHighwayName()
        {
            return highwayName;
        }
        public void setHighwayName(string value)
        {
            this.highwayName = value;
        }

        /**
         * Returns the description.
         */
        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string getDescription()
        {
            return description;
        }
        public void setDescription(string value)
        {
            this.description = value;
        }


        /**
         * Returns the warningMessage.
         */
        private string warningMessage;

        public string WarningMessage
        {
            get { return warningMessage; }
            set { warningMessage = value; }
        }

        public string getWarningMessage()
        {
            return warningMessage;
        }
        public void setWarningMessage(string value)
        {
            this.warningMessage = value;
        }


        /**
         * Returns the warning.
         */
        private int warning;

        /// <summary>
        /// Warning defaults to 0, and the setter stores any int; no set of allowed values is
        /// enforced here.
        /// </summary>
        public int Warning
        {
            get { return warning; }
            set { warning = value; }
        }

        public int getWarning()
        {
            return warning;
        }
        public void setWarning(int value)
        {
            this.warning = value;
        }

        /**
        * Returns the roadWidth.
        */
        private double roadWidth;

        /// <summary>
        /// No unit or range is applied to RoadWidth. A new instance reports 0.0, and a negative
        /// value is stored as given.
        /// </summary>
        public double RoadWidth
        {
            get { return roadWidth; }
            set { roadWidth = value; }
        }
        public double getRoadWidth()
        {
            return roadWidth;
        }
        public void setRoadWidth(double value)
        {
            this.roadWidth = value;
        }

        /**
        * Returns the exit.
        */
        private string exit;

        /// <summary>
        /// The property and methods are named ExitMarker, but the field is named exit. Reflection
        /// and field-based serialization see exit, not ExitMarker.
        /// </summary>
        public string ExitMarker
        {
            get { return exit; }
            set { exit = value; }
        }

        public string getExitMarker()
        {
            return exit;
        }
        public void setExitMarker(string value)
        {
            this.exit = value;
        }

        /**
        * Returns the closure.
        */
        private int closure;

        /// <summary>
        /// Closure is an int that defaults to 0, and the setter accepts any value.
        /// </summary>
        public int Closure
        {
            get { return closure; }
            set { closure = value; }
        }

        public int getClosure()
        {
            return closure;
        }
        public void setClosure(int value)
        {
            this.closure = value;
        }
        /**
        * Returns the objectId.
        */
        private string objectId;

        public string ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }

        public string getObjectId()
        {
            return objectId;
        }
        public void setObjectId(string value)
        {
            this.objectId = value;
        }

        /**
        * Returns the RESTRICTION_EFFDT.
        */
        private string RestrictionEffDate;

        /// <summary>
        /// The effective date is a string stored as given. This class does no parsing, no format
        /// check and no comparison between RESTRICTION_EFFDT and RESTRICTION_EXPDT.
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

        /**
        * Returns the RESTRICTION_EXPDT.
        */
        private string RestrictionExpDate;

        /// <summary>
        /// RESTRICTION_EXPDT is backed by the field RestrictionExpDate, so serialized data uses
        /// that field name rather than the property name.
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

        /**
         * Returns the reducedWidth.
         */
        private string reducedWidth = "";

        /// <summary>
        /// The four reduced fields start as "" rather than null, so a new instance returns an empty
        /// string for them. Every other string property returns null until it is set, and all
        /// setters still accept null.
        /// </summary>
        public string ReducedWidth
        {
            get { return reducedWidth; }
            set { reducedWidth = value; }
        }

        public string getReducedWidth()
        {
            return reducedWidth;
        }
        public void setReducedWidth(string value)
        {
            this.reducedWidth = value;
        }

        /**
         * Returns the reducedHeight.
         */
        private string reducedHeight = "";

        public string ReducedHeight
        {
            get { return reducedHeight; }
            set { reducedHeight = value; }
        }


        public string getReducedHeight()
        {
            return reducedHeight;
        }
        public void setReducedHeight(string value)
        {
            this.reducedHeight = value;
        }

        /**
         * Returns the reducedWeight.
         */
        private string reducedWeight = "";

        public string ReducedWeight
        {
            get { return reducedWeight; }
            set { reducedWeight = value; }
        }

        public string getReducedWeight()
        {
            return reducedWeight;
        }
        public void setReducedWeight(string value)
        {
            this.reducedWeight = value;
        }

        /**
         * Returns the reducedLength.
         */
        private string reducedLength = "";

        public string ReducedLength
        {
            get { return reducedLength; }
            set { reducedLength = value; }
        }

        public string getReducedLength()
        {
            return reducedLength;
        }
        public void setReducedLength(string value)
        {
            this.reducedLength = value;
        }

        /**
        * Returns the restriction_reason.
        */
        private string restriction_reason;

        public string Restriction_Reason
        {
            get { return restriction_reason; }
            set { restriction_reason = value; }
        }

        public string getRestriction_Reason()
        {
            return restriction_reason;
        }
        public void setRestriction_Reason(string value)
        {
            this.restriction_reason = value;
        }

        /**
        * Returns the contact_Info.
        */
        private string contact_Info;

        public string Contact_Info
        {
            get { return contact_Info; }
            set { contact_Info = value; }
        }

        public string getContact_Info()
        {
            return contact_Info;
        }
        public void setContact_Info(string value)
        {
            this.contact_Info = value;
        }

        /**
        * Returns the region.
        */
        private string region;

        public string Region
        {
            get { return region; }
            set { region = value; }
        }

        public string getRegion()
        {
            return region;
        }
        public void setRegion(string value)
        {
            this.region = value;
        }

        /**
        * Returns the lineName.
        */
        private string lineName;

        public string LineName
        {
            get { return lineName; }
            set { lineName = value; }
        }

        public string getLineName()
        {
            return lineName;
        }
        public void setLineName(string value)
        {
            this.lineName = value;
        }

        /**
        * Returns the areaName.
        */
        private string areaName;

        public string AreaName
        {
            get { return areaName; }
            set { areaName = value; }
        }

        public string getAreaName()
        {
            return areaName;
        }
        public void setAreaName(string value)
        {
            this.areaName = value;
        }

        /**
        * Returns the x.
        */
        private double x;

        /// <summary>
        /// X and Y are plain doubles with no range check, and an unset instance reports 0 for both.
        /// </summary>
        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public  double getX()
        {
            return x;
        }
        public void setX(double value)
        {
            this.x = value;
        }

        /**
        * Returns the y.
        */
        private double y;

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public double getY()
        {
            return y;
        }
        public void setY(double value)
        {
            this.y = value;
        }

        /**
        * Returns the totalLanes.
        */
        private int totalLanes;

        /// <summary>
        /// TotalLanes defaults to 0 and is not checked against zero or negative values.
        /// </summary>
        public int TotalLanes
        {
            get { return totalLanes; }
            set { totalLanes = value; }
        }

        public int getTotalLanes()
        {
            return totalLanes;
        }
        public void setTotalLanes(int value)
        {
            this.totalLanes = value;
        }

        /**
        * Returns the restrictionAdded.
        */
        private string restrictionAdded;

        /// <summary>
        /// RestrictionAdded and Status hold free text; this class enforces no allowed values for
        /// them.
        /// </summary>
        public string RestrictionAdded
        {
            get { return restrictionAdded; }
            set { restrictionAdded = value; }
        }

        public string getRestrictionAdded()
        {
            return restrictionAdded;
        }
        public void setRestrictionAdded(string value)
        {
            this.restrictionAdded = value;
        }

        /**
        * Returns the status.
        */
        private string status;

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public string getStatus()
        {
            return status;
        }
        public void setStatus(string value)
        {
            this.status = value;
        }

        /**
        * Returns the manualReview.
        */
        private int manualReview;

        /// <summary>
        /// ManualReview is an int stored as given, with a default of 0.
        /// </summary>
        public int ManualReview
        {
            get { return manualReview; }
            set { manualReview = value; }
        }

        public int getManualReview()
        {
            return manualReview;
        }
        public void setManualReview(int value)
        {
            this.manualReview = value;
        }

        /**
        * Returns the create_ts.
        */
        private string create_ts;

        /// <summary>
        /// Create_TS and Last_Updated_TS are strings, not DateTime values. They carry whatever text
        /// the caller supplies, and any code that orders or compares them has to parse them first.
        /// </summary>
        public string Create_TS
        {
            get { return create_ts; }
            set { create_ts = value; }
        }

        public string getCreate_TS()
        {
            return create_ts;
        }
        public void setCreate_TS(string value)
        {
            this.create_ts = value;
        }

        /**
        * Returns the create_user.
        */
        private string create_user;

        public string Create_User
        {
            get { return create_user; }
            set { create_user = value; }
        }

        public string getCreate_User()
        {
            return create_user;
        }
        public void setCreate_User(string value)
        {
            this.create_user = value;
        }

        /**
        * Returns the Last_upd_ts.
        */
        private string Last_upd_ts;

        /// <summary>
        /// Last_Updated_TS and Last_Updated_User are backed by the fields Last_upd_ts and
        /// Last_upd_user, so field-based serialization records those names.
        /// </summary>
        public string Last_Updated_TS
        {
            get { return Last_upd_ts; }
            set { Last_upd_ts = value; }
        }

        public string getLast_Updated_TS()
        {
            return Last_upd_ts;
        }
        public void setLast_Updated_TS(string value)
        {
            this.Last_upd_ts = value;
        }

        /**
        * Returns the Last_upd_user.
        */
        private string Last_upd_user;

        public string Last_Updated_User
        {
            get { return Last_upd_user; }
            set { Last_upd_user = value; }
        }

        public string getLast_Updated_User()
        {
            return Last_upd_user;
        }
        public void setLast_Updated_User(string value)
        {
            this.Last_upd_user = value;
        }
    }
}
