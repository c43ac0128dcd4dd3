/*
 * Holds the state of a single route stop as a flat set of private fields. Each field is reachable
 * both through a C# property and through a get/set method pair that read and write the same field,
 * so a value written one way is seen the other way. The class has no logic, no validation and no
 * constructor of its own. A fresh instance carries null strings, false flags, a zero StopNo and
 * 0.0 for X and Y until callers fill it in. It is marked Serializable so its whole field set can
 * travel through runtime serialization.
 */
using GenUtil.Util;
using log4net;
using log4net.Config;
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Serializable makes runtime serialization copy every private field below by name, so renaming
    /// or retyping a field changes the serialized shape that existing stored or sent data must
    /// match.
    /// </summary>
    [Serializable]
    public class ODRouteStopDto
    {
        /// <summary>
        /// Each backing field is touched only by its own property and its get/set pair below, so a
        /// new field needs both accessor styles if callers use both.
        /// </summary>
        private int stopNo;
        private String inOutRoute;
        private String inOutState;
        private String routetype;
        /// <summary>
        /// These bools start as false, so a stop whose flags were never set reads the same as one
        /// explicitly set to false.
        /// </summary>
        private bool isStateRoute;
        private bool isCityRoute;
        private bool status;
        private bool routeMP;
        private bool directionMP;
        private bool exitMP;
        private bool routedirexitMP;
        private String routeTypeVal;
        private String findOnMap;
        private String fmstopName;
        private String city;
        private String cityRoute;
        private String milePost;
        private String milePostRoute;
        private double x;
        private double y;
        private String intrRoute1;
        private String intrRoute2;

        /// <summary>
        /// StopNo, setStopNo and getStopNo all share stopNo, and no range is enforced, so zero,
        /// negative or repeated stop numbers are stored as given.
        /// </summary>
        public int StopNo { get => stopNo; set => stopNo = value; }
        public void setStopNo(int value) { this.stopNo = value; }
        public int getStopNo() { return this.stopNo; }
        public String InOutRoute { get => inOutRoute; set => inOutRoute = value; }
        public String getInOutRoute()
        {
            return this.inOutRoute;
        }

        public void setInOutRoute(String value)
        {
            this.inOutRoute = value;
        }
        public String InOutState { get => inOutState; set => inOutState = value; }
        public String getInOutState()
        {
            return this.inOutState;
        }
        public void setInOutState(String value)
        {
            this.inOutState = value;
        }
        /// <summary>
        /// RouteType and its accessors use the field routetype with a lowercase t, which is
        /// separate from routeTypeVal further down; setting one does not change the other.
        /// </summary>
        public String RouteType { get => routetype; set => routetype = value; }
        public String getRouteType()
        {
            return this.routetype;
        }
        public void setRouteType(String value)
        {
            this.routetype = value;
        }
        public bool IsStateRoute { get => isStateRoute; set => isStateRoute = value; }
        public bool getIsStateRoute()
        {
            return this.isStateRoute;
        }
        public void setIsStateRoute(bool value)
        {
            this.isStateRoute = value;
        }
        public bool IsCityRoute { get => isCityRoute; set => isCityRoute = value; }
        public bool getIsCityRoute()
        {
            return this.isCityRoute;
        }
        public void setIsCityRoute(bool value)
        {
            this.isCityRoute = value;
        }
        public bool Status { get => status; set => status = value; }
        public bool getStatus()
        {
            return this.status;
        }
        public void setStatus(bool value)
        {
            this.status = value;
        }
        /// <summary>
        /// The four members ending in _MP map to fields without the underscore (routeMP,
        /// directionMP, exitMP, routedirexitMP). Each flag is stored on its own, and
        /// RouteDirExit_MP is not derived from the other three.
        /// </summary>
        public bool Route_MP { get => routeMP; set => routeMP = value; }
        public bool getRoute_MP()
        {
            return this.routeMP;
        }
        public void setRoute_MP(bool value)
        {
            this.routeMP = value;
        }
        public bool Direction_MP { get => directionMP; set => directionMP = value; }
        public bool getDirection_MP()
        {
            return this.directionMP;
        }
        public void setDirection_MP(bool value)
        {
            this.directionMP = value;
        }
        public bool Exit_MP { get => exitMP; set => exitMP = value; }
        public bool getExit_MP()
        {
            return this.exitMP;
        }
        public void setExit_MP(bool value)
        {
            this.exitMP = value;
        }
        public bool RouteDirExit_MP { get => routedirexitMP; set => routedirexitMP = value; }
        public bool getRouteDirExit_MP()
        {
            return this.routedirexitMP;
        }
        public void setRouteDirExit_MP(bool value)
        {
            this.routedirexitMP = value;
        }
        public String RouteTypeVal { get => routeTypeVal; set => routeTypeVal = value; }
        public String getRouteTypeVal()
        {
            return this.routeTypeVal;
        }
        public void setRouteTypeVal(String value)
        {
            this.routeTypeVal = value;
        }
        public String FindOnMap { get => findOnMap; set => findOnMap = value; }
        public String getFindOnMap()
        {
            return this.findOnMap;
        }
        public void setFindOnMap(String value)
        {
            this.findOnMap = value;
        }
        public String FMStopName { get => fmstopName; set => fmstopName = value; }
        public String getFMStopName()
        {
            return this.fmstopName;
        }
        public void setFMStopName(String value)
        {
            this.fmstopName = value;
        }
        public String City { get => city; set => city = value; }
        public String getCity()
        {
            return this.city;
        }
        public void setCity(String value)
        {
            this.city = value;
        }
        /// <summary>
        /// CityRoute is a separate string from City and from the IsCityRoute flag, and nothing here
        /// keeps the three consistent.
        /// </summary>
        public String CityRoute { get => cityRoute; set => cityRoute = value; }
        public String getCityRoute()
        {
            return this.cityRoute;
        }
        public void setCityRoute(String value)
        {
            this.cityRoute = value;
        }
        public String MilePost { get => milePost; set => milePost = value; }
        public String getMilePost()
        {
            return this.milePost;
        }
        public void setMilePost(String value)
        {
            this.milePost = value;
        }
        public String MilePostRoute { get => milePostRoute; set => milePostRoute = value; }
        public String getMilePostRoute()
        {
            return this.milePostRoute;
        }
        public void setMilePostRoute(String value)
        {
            this.milePostRoute = value;
        }
        /// <summary>
        /// X and Y are plain doubles with no range check, and the default 0.0 cannot be told apart
        /// from a value actually set to zero.
        /// </summary>
        public double X { get => x; set => x = value; }
        public double getX()
        {
            return this.x;
        }
        public void setX(double value)
        {
            this.x = value;
        }
        public double Y { get => y; set => y = value; }
        public double getY()
        {
            return this.y;
        }
        public void setY(double value)
        {
            this.y = value;
        }
        /// <summary>
        /// IntrRoute1 and IntrRoute2 are two independent strings; nothing orders them or rejects a
        /// repeat of the same value.
        /// </summary>
        public String IntrRoute1 { get => intrRoute1; set => intrRoute1 = value; }
        public String getIntrRoute1()
        {
            return this.intrRoute1;
        }
        public void setIntrRoute1(String value)
        {
            this.intrRoute1 = value;
        }
        public String IntrRoute2 { get => intrRoute2; set => intrRoute2 = value; }
        public String getIntrRoute2()
        {
            return this.intrRoute2;
        }
        public void setIntrRoute2(String value)
        {
            this.intrRoute2 = value;
        }
    }
}
