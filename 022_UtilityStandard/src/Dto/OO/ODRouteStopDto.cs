/*
 * Holds one record's route, location and flag values as a plain data object that only stores and
 * returns them. Each value lives in a single private field reachable two ways, through a
 * .NET-style property and through a pair of Java-style get/set methods, so a write through either
 * path is seen by the other. No member validates, converts or cross-checks its input, so callers
 * may set values in any order and any combination, including null strings and negative numbers.
 * The class is marked for runtime serialization, which works on the fields rather than the
 * properties.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Because this attribute serializes the private fields, renaming or retyping any of them
    /// changes the serialized shape even when the public property names stay the same.
    /// </summary>
    [Serializable]
    public class ODRouteStopDto
    {
        /// <summary>
        /// The explicit 0 matches the default an int field gets anyway, so a new object reports
        /// stop number 0 whether or not anything was assigned.
        /// </summary>
        private int stopNo = 0;
        /// <summary>
        /// String fields start as null, not empty, and every getter returns them unchanged, so
        /// readers must handle null for any value never set.
        /// </summary>
        private string inOutRoute;
        private string inOutState;
        private string routetype;
        /// <summary>
        /// The six flags below all start false; since false is also a valid assigned value, a false
        /// reading does not show whether a caller ever set the flag.
        /// </summary>
        private bool isStateRoute;
        private bool isCityRoute;
        private bool status;
        private bool routeMP;
        private bool directionMP;
        private bool exitMP;
        private bool routedirexitMP;
        /// <summary>
        /// RouteType and RouteTypeVal read and write different fields, so setting one never changes
        /// the other.
        /// </summary>
        private string routeTypeVal;
        private string findOnMap;
        private string fmstopName;
        private string city;
        private string cityRoute;
        /// <summary>
        /// Mile post values are held as text, so no numeric parsing or range check happens here;
        /// for example "12.5" and "abc" are stored alike.
        /// </summary>
        private string milePost;
        private string milePostRoute;
        /// <summary>
        /// X and Y default to 0.0, accept any double including NaN, and are independent, so setting
        /// one leaves the other as it was.
        /// </summary>
        private double x;
        private double y;
        private string intrRoute1;
        private string intrRoute2;
        /// <summary>
        /// StopNo, setStopNo and getStopNo all touch the same stopNo field; after StopNo = 3,
        /// getStopNo() returns 3, and after setStopNo(-1) the property reads -1.
        /// </summary>
        public int StopNo
        {
            get { return stopNo; }
            set { this.stopNo = value; }
        }

        public void setStopNo(int value)
        {
            this.stopNo = value;
        }

        public int getStopNo()
        {
            return this.stopNo;
        }
        public string InOutRoute
        {
            get { return inOutRoute; }
            set { this.inOutRoute = value; }
        }

        public string getInOutRoute()
        {
            return this.inOutRoute;
        }

        public void setInOutRoute(string value)
        {
            this.inOutRoute = value;
        }
        public string InOutState
        {
            get { return inOutState; }
            set { this.inOutState = value; }
        }
        public string getInOutState()
        {
            return this.inOutState;
        }
        public void setInOutState(string value)
        {
            this.inOutState = value;
        }
        /// <summary>
        /// The property is named RouteType but its backing field is the lowercase routetype, so
        /// code that looks up the field by name must use that spelling.
        /// </summary>
        public string RouteType
        {
            get { return routetype; }
            set { this.routetype = value; }
        }

        public string getRouteType()
        {
            return this.routetype;
        }

        public void setRouteType(string value)
        {
            this.routetype = value;
        }

        public bool IsStateRoute
        {
            get { return isStateRoute; }
            set { this.isStateRoute = value; }
        }


        public bool getIsStateRoute()
        {
            return this.isStateRoute;
        }

        public void setIsStateRoute(bool value)
        {
            this.isStateRoute = value;
        }

        /// <summary>
        /// IsCityRoute is a separate flag from the CityRoute string; nothing in this class sets one
        /// from the other, so they can disagree, for instance true with a null CityRoute.
        /// </summary>
        public bool IsCityRoute
        {
            get { return isCityRoute; }
            set { this.isCityRoute = value; }
        }

        public bool getIsCityRoute()
        {
            return this.isCityRoute;
        }

        public void setIsCityRoute(bool value)
        {
            this.isCityRoute = value;
        }

        public bool Status
        {
            get { return status; }
            set { this.status = value; }
        }

        public bool getStatus()
        {
            return this.status;
        }

        public void setStatus(bool value)
        {
            this.status = value;
        }

        /// <summary>
        /// The public names carry an underscore (Route_MP) while the field does not (routeMP); the
        /// same pattern holds for Direction_MP and Exit_MP.
        /// </summary>
        public bool Route_MP
        {
            get { return routeMP; }
            set { this.routeMP = value; }
        }


        public bool getRoute_MP()
        {
            return this.routeMP;
        }

        public void setRoute_MP(bool value)
        {
            this.routeMP = value;
        }

        public bool Direction_MP
        {
            get { return directionMP; }
            set { this.directionMP = value; }
        }


        public bool getDirection_MP()
        {
            return this.directionMP;
        }

        public void setDirection_MP(bool value)
        {
            this.directionMP = value;
        }

        public bool Exit_MP
        {
            get { return exitMP; }
            set { this.exitMP = value; }
        }

        public bool getExit_MP()
        {
            return this.exitMP;
        }

        public void setExit_MP(bool value)
        {
            this.exitMP = value;
        }

        /// <summary>
        /// RouteDirExit_MP has its own field and is not computed from Route_MP, Direction_MP or
        /// Exit_MP, so all four can hold any mix of values.
        /// </summary>
        public bool RouteDirExit_MP
        {
            get { return routedirexitMP; }
            set { this.routedirexitMP = value; }
        }

        public bool getRouteDirExit_MP()
        {
            return this.routedirexitMP;
        }

        public void setRouteDirExit_MP(bool value)
        {
            this.routedirexitMP = value;
        }

        public string RouteTypeVal
        {
            get { return routeTypeVal; }
            set { this.routeTypeVal = value; }
        }


        public string getRouteTypeVal()
        {
            return this.routeTypeVal;
        }

        public void setRouteTypeVal(string value)
        {
            this.routeTypeVal = value;
        }

        public string FindOnMap
        {
            get { return findOnMap; }
            set { this.findOnMap = value; }
        }


        public string getFindOnMap()
        {
            return this.findOnMap;
        }

        public void setFindOnMap(string value)
        {
            this.findOnMap = value;
        }

        public string FMStopName
        {
            get { return fmstopName; }
            set { this.fmstopName = value; }
        }

        public string getFMStopName()
        {
            return this.fmstopName;
        }

        public void setFMStopName(string value)
        {
            this.fmstopName = value;
        }

        public string City
        {
            get { return city; }
            set { this.city = value; }
        }

        public string getCity()
        {
            return this.city;
        }

        public void setCity(string value)
        {
            this.city = value;
        }

        public string CityRoute
        {
            get { return cityRoute; }
            set { this.cityRoute = value; }
        }

        public string getCityRoute()
        {
            return this.cityRoute;
        }

        public void setCityRoute(string value)
        {
            this.cityRoute = value;
        }


        public string MilePost
        {
            get { return milePost; }
            set { this.milePost = value; }
        }

        public string getMilePost()
        {
            return this.milePost;
        }

        public void setMilePost(string value)
        {
            this.milePost = value;
        }

        public string MilePostRoute
        {
            get { return milePostRoute; }
            set { this.milePostRoute = value; }
        }

        public string getMilePostRoute()
        {
            return this.milePostRoute;
        }

        public void setMilePostRoute(string value)
        {
            this.milePostRoute = value;
        }

        public double X
        {
            get { return x; }
            set { this.x = value; }
        }

        public double getX()
        {
            return this.x;
        }

        public void setX(double value)
        {
            this.x = value;
        }

        public double Y
        {
            get { return y; }
            set { this.y = value; }
        }

        public double getY()
        {
            return this.y;
        }

        public void setY(double value)
        {
            this.y = value;
        }

        /// <summary>
        /// IntrRoute1 and IntrRoute2 are two separate slots; the class neither orders them nor
        /// rejects the same value in both.
        /// </summary>
        public string IntrRoute1
        {
            get { return intrRoute1; }
            set { this.intrRoute1 = value; }
        }

        public string getIntrRoute1()
        {
            return this.intrRoute1;
        }

        public void setIntrRoute1(string value)
        {
            this.intrRoute1 = value;
        }

        public string IntrRoute2
        {
            get { return intrRoute2; }
            set { this.intrRoute2 = value; }
        }

        public string getIntrRoute2()
        {
            return this.intrRoute2;
        }

        public void setIntrRoute2(string value)
        {
            this.intrRoute2 = value;
        }

    }

}
