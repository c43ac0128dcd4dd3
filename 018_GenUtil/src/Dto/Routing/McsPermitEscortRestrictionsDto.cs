/*
 * Holds one record of 25 route-related values: route names and numbers, FromMeasure and ToMeasure,
 * Escwidthreq, several ids, and the timestamps and user ids of creation and last update. It only
 * stores values, and it travels through serialization. The class has both [Serializable] and
 * [DataContract], and every public property carries [DataMember], so DataContractSerializer writes
 * each of the 25 values under its property name. The copy constructor duplicates an existing
 * instance value by value.
 */
using System;
using System.Runtime.Serialization;
using GenUtil.Util;

namespace GenUtil.Dto.Routing
{
    /// <summary>
    /// [Serializable] alone lets the runtime's binary serialization copy every private field.
    /// [DataContract] puts DataContractSerializer in opt-in mode, where only members marked
    /// [DataMember] are written; here those are the 25 public properties.
    /// </summary>
    [Serializable]
    [DataContract]
    public class McsPermitEscortRestrictionsDto
    {
        public McsPermitEscortRestrictionsDto()
        { }

        /// <summary>
        /// Copies all 25 values from the given instance into the private fields through its public
        /// getters. The values are immutable strings or value types, so later changes to either
        /// object do not show in the other. Passing null throws NullReferenceException at the first
        /// read.
        /// </summary>
        public McsPermitEscortRestrictionsDto(McsPermitEscortRestrictionsDto mcsPermitEscortRestrictions)
        {
            this.clrsRouteId = mcsPermitEscortRestrictions.ClrsRouteId;
            this.createTs = mcsPermitEscortRestrictions.CreateTs;
            this.createUserid = mcsPermitEscortRestrictions.CreateUserid;
            this.directionOfTrafficFlow = mcsPermitEscortRestrictions.DirectionOfTrafficFlow;
            this.effectiveDatetime = mcsPermitEscortRestrictions.EffectiveDatetime;
            this.escwidthreq = mcsPermitEscortRestrictions.Escwidthreq;
            this.eventId = mcsPermitEscortRestrictions.EventId;         
            this.fromMeasure = mcsPermitEscortRestrictions.FromMeasure;
            this.lastUpdTs = mcsPermitEscortRestrictions.LastUpdTs;
            this.lastUpdUserid = mcsPermitEscortRestrictions.LastUpdUserid;
            this.objectid = mcsPermitEscortRestrictions.Objectid;
            this.officeid = mcsPermitEscortRestrictions.Officeid;
            this.officialStreetName = mcsPermitEscortRestrictions.OfficialStreetName;
            this.ornRoadNetElementId = mcsPermitEscortRestrictions.OrnRoadNetElementId;
            this.roadClass = mcsPermitEscortRestrictions.RoadClass;
            this.routeName1 = mcsPermitEscortRestrictions.RouteName1;
            this.routeName2 = mcsPermitEscortRestrictions.RouteName2;
            this.routeName3 = mcsPermitEscortRestrictions.RouteName3;
            this.routeName4 = mcsPermitEscortRestrictions.RouteName4;
            this.routeNumber1 = mcsPermitEscortRestrictions.RouteNumber1;
            this.routeNumber2 = mcsPermitEscortRestrictions.RouteNumber2;
            this.routeNumber3 = mcsPermitEscortRestrictions.RouteNumber3;
            this.routeUid = mcsPermitEscortRestrictions.RouteUid;
            this.systemDatetime = mcsPermitEscortRestrictions.SystemDatetime;
            this.toMeasure = mcsPermitEscortRestrictions.ToMeasure;
        }

        #region Variables

        //Local variables

        private string clrsRouteId;
        /// <summary>
        /// Each [DataMember] here has no Name, so the serialized member name is the property name
        /// exactly as spelled, such as ClrsRouteId. Renaming a property changes that name and
        /// breaks payloads written under the old one.
        /// </summary>
        [DataMember]
        public string ClrsRouteId
        {
            get { return clrsRouteId; }
            set { clrsRouteId = value; }
        }

        /// <summary>
        /// A DateTime cannot be null, so an unset timestamp here reads as DateTime.MinValue.
        /// </summary>
        private DateTime createTs;
        [DataMember]
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        private string createUserid;
        [DataMember]
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        private string directionOfTrafficFlow;
        [DataMember]
        public string DirectionOfTrafficFlow
        {
            get { return directionOfTrafficFlow; }
            set { directionOfTrafficFlow = value; }
        }

        private DateTime effectiveDatetime;
        [DataMember]
        public DateTime EffectiveDatetime
        {
            get { return effectiveDatetime; }
            set { effectiveDatetime = value; }
        }

        private double escwidthreq;
        [DataMember]
        public double Escwidthreq
        {
            get { return escwidthreq; }
            set { escwidthreq = value; }
        }

        private int eventId;
        [DataMember]
        public int EventId
        {
            get { return eventId; }
            set { eventId = value; }
        }

        /// <summary>
        /// Int16 limits FromMeasure to -32768 through 32767. Assigning from a wider integer needs
        /// an explicit cast, which wraps in an unchecked context; for example, (short)40000 gives
        /// -25536.
        /// </summary>
        private Int16 fromMeasure;
        [DataMember]
        public Int16 FromMeasure
        {
            get { return fromMeasure; }
            set { fromMeasure = value; }
        }

        private DateTime lastUpdTs;
        [DataMember]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        private string lastUpdUserid;
        [DataMember]
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        private int objectid;
        [DataMember]
        public int Objectid
        {
            get { return objectid; }
            set { objectid = value; }
        }

        private string officeid;
        [DataMember]
        public string Officeid
        {
            get { return officeid; }
            set { officeid = value; }
        }

        private string officialStreetName;
        [DataMember]
        public string OfficialStreetName
        {
            get { return officialStreetName; }
            set { officialStreetName = value; }
        }

        private int ornRoadNetElementId;
        [DataMember]
        public int OrnRoadNetElementId
        {
            get { return ornRoadNetElementId; }
            set { ornRoadNetElementId = value; }
        }

        private string roadClass;
        [DataMember]
        public string RoadClass
        {
            get { return roadClass; }
            set { roadClass = value; }
        }

        /// <summary>
        /// Route names have four separate slots (RouteName1 to RouteName4) and route numbers have
        /// three (RouteNumber1 to RouteNumber3). Each is an independent string that may be null.
        /// </summary>
        private string routeName1;
        [DataMember]
        public string RouteName1
        {
            get { return routeName1; }
            set { routeName1 = value; }
        }

        private string routeName2;
        [DataMember]
        public string RouteName2
        {
            get { return routeName2; }
            set { routeName2 = value; }
        }

        private string routeName3;
        [DataMember]
        public string RouteName3
        {
            get { return routeName3; }
            set { routeName3 = value; }
        }

        private string routeName4;
        [DataMember]
        public string RouteName4
        {
            get { return routeName4; }
            set { routeName4 = value; }
        }

        private string routeNumber1;
        [DataMember]
        public string RouteNumber1
        {
            get { return routeNumber1; }
            set { routeNumber1 = value; }
        }

        private string routeNumber2;
        [DataMember]
        public string RouteNumber2
        {
            get { return routeNumber2; }
            set { routeNumber2 = value; }
        }

        private string routeNumber3;
        [DataMember]
        public string RouteNumber3
        {
            get { return routeNumber3; }
            set { routeNumber3 = value; }
        }

        private int routeUid;
        [DataMember]
        public int RouteUid
        {
            get { return routeUid; }
            set { routeUid = value; }
        }

        private DateTime systemDatetime;
        [DataMember]
        public DateTime SystemDatetime
        {
            get { return systemDatetime; }
            set { systemDatetime = value; }
        }

        /// <summary>
        /// ToMeasure has the same Int16 range as FromMeasure, and no member checks how the two
        /// relate to each other.
        /// </summary>
        private Int16 toMeasure;
        [DataMember]
        public Int16 ToMeasure
        {
            get { return toMeasure; }
            set { toMeasure = value; }
        }
        #endregion Variables
        

        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            return tempString;
        }

        public void setObject(String tempString)
        {
            int numberOfValues = 25;
            string[] values = new string[numberOfValues];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
        }
    }
}
