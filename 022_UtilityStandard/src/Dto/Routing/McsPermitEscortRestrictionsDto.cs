/*
 * Carries one record of route, measure, escort width, timing and audit values as plain properties
 * marked for data contract serialization. Objects are created empty or copied field by field from
 * another instance. The properties do no validation or conversion, so any value a caller assigns
 * is stored and serialized as given.
 */
using System;
using Utility.Standard.Util;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// [DataContract] makes DataContractSerializer serialize only the [DataMember] properties
    /// below, under their property names, while [Serializable] lets field-based serializers include
    /// the private fields; renaming either a property or a field can therefore change a serialized
    /// form.
    /// </summary>
    [Serializable, DataContract]
    public class McsPermitEscortRestrictionsDto
    {
        private string clrsRouteId;
        /// <summary>
        /// DateTime fields default to DateTime.MinValue when no value is assigned.
        /// </summary>
        private System.DateTime createTs;

        private string createUserid;

        /// <summary>
        /// Stored as free text; no set of allowed values is enforced.
        /// </summary>
        private string directionOfTrafficFlow;
        private System.DateTime effectiveDatetime;

        /// <summary>
        /// A double, unlike the short measures, so fractional values are kept.
        /// </summary>
        private double escwidthreq;

        private int eventId;

        /// <summary>
        /// Short limits the measure to -32768 to 32767; assigning an int needs an explicit cast,
        /// and in an unchecked context (short)40000 wraps to -25536 without an error.
        /// </summary>
        private short fromMeasure;
        private System.DateTime lastUpdTs;

        private string lastUpdUserid;

        private int objectid;

        private string officeid;

        private string officialStreetName;

        private int ornRoadNetElementId;

        private string roadClass;

        private string routeName1;

        private string routeName2;

        private string routeName3;

        private string routeName4;

        private string routeNumber1;

        private string routeNumber2;

        private string routeNumber3;

        private int routeUid;
        private System.DateTime systemDatetime;
        /// <summary>
        /// Same range as fromMeasure, and nothing checks that it is not less than fromMeasure.
        /// </summary>
        private short toMeasure;

        /// <summary>
        /// Leaves strings null, numbers at 0 and dates at DateTime.MinValue.
        /// </summary>
        public McsPermitEscortRestrictionsDto() { }

        /// <summary>
        /// Copies all 25 values from the source's properties straight into the backing fields,
        /// bypassing this object's setters; since the setters only store the value, the result is
        /// the same. A null argument throws NullReferenceException at the first read.
        /// </summary>
        public McsPermitEscortRestrictionsDto(McsPermitEscortRestrictionsDto mcsPermitEscortRestrictions)
        {
           // The spaces after "this." are only whitespace; each line is an ordinary member access.
           this.  clrsRouteId = mcsPermitEscortRestrictions.ClrsRouteId;
           this.  createTs = mcsPermitEscortRestrictions.CreateTs;
           this.  createUserid = mcsPermitEscortRestrictions.CreateUserid;
           this.  directionOfTrafficFlow = mcsPermitEscortRestrictions.DirectionOfTrafficFlow;
           this.  effectiveDatetime = mcsPermitEscortRestrictions.EffectiveDatetime;
           this.  escwidthreq = mcsPermitEscortRestrictions.Escwidthreq;
           this.  eventId = mcsPermitEscortRestrictions.EventId;
           this.  fromMeasure = mcsPermitEscortRestrictions.FromMeasure;
           this.  lastUpdTs = mcsPermitEscortRestrictions.LastUpdTs;
           this.  lastUpdUserid = mcsPermitEscortRestrictions.LastUpdUserid;
           this.  objectid = mcsPermitEscortRestrictions.Objectid;
           this.  officeid = mcsPermitEscortRestrictions.Officeid;
           this.officialStreetName = mcsPermitEscortRestrictions.OfficialStreetName;
           this.  ornRoadNetElementId = mcsPermitEscortRestrictions.OrnRoadNetElementId;
           this.  roadClass = mcsPermitEscortRestrictions.RoadClass;
           this.  routeName1 = mcsPermitEscortRestrictions.RouteName1;
           this.  routeName2 = mcsPermitEscortRestrictions.RouteName2;
           this.  routeName3 = mcsPermitEscortRestrictions.RouteName3;
           this.  routeName4 = mcsPermitEscortRestrictions.RouteName4;
           this.  routeNumber1 = mcsPermitEscortRestrictions.RouteNumber1;
           this.  routeNumber2 = mcsPermitEscortRestrictions.RouteNumber2;
           this.  routeNumber3 = mcsPermitEscortRestrictions.RouteNumber3;
           this.  routeUid = mcsPermitEscortRestrictions.RouteUid;
           this.  systemDatetime = mcsPermitEscortRestrictions.SystemDatetime;
           this.  toMeasure = mcsPermitEscortRestrictions.ToMeasure;
        }
        /// <summary>
        /// Serialized as an ordinary string member, and a null value is kept as null rather than
        /// turned into an empty string.
        /// </summary>
        [DataMember]
        public string ClrsRouteId
        {
            get
            {
                return this.clrsRouteId;
            }
            set
            {
                this.clrsRouteId = value;
            }
        }

        [DataMember]
        public System.DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }
            set
            {
                this.createTs = value;
            }
        }

        [DataMember]
        public string CreateUserid
        {
            get
            {
                return this.createUserid;
            }
            set
            {
                this.createUserid = value;
            }
        }

        [DataMember]
        public string DirectionOfTrafficFlow
        {
            get
            {
                return this.directionOfTrafficFlow;
            }
            set
            {
                this.directionOfTrafficFlow = value;
            }
        }

        /// <summary>
        /// Serialized with whatever DateTimeKind the caller set; nothing here converts it to local
        /// or UTC time.
        /// </summary>
        [DataMember]
        public System.DateTime EffectiveDatetime
        {
            get
            {
                return this.effectiveDatetime;
            }
            set
            {
                this.effectiveDatetime = value;
            }
        }

        [DataMember]
        public double Escwidthreq
        {
            get
            {
                return this.escwidthreq;
            }
            set
            {
                this.escwidthreq = value;
            }
        }

        [DataMember]
        public int EventId
        {
            get
            {
                return this.eventId;
            }
            set
            {
                this.eventId = value;
            }
        }

        /// <summary>
        /// The contract type is short as well, so the range of -32768 to 32767 applies to
        /// serialized data too.
        /// </summary>
        [DataMember]
        public short FromMeasure
        {
            get
            {
                return this.fromMeasure;
            }
            set
            {
                this.fromMeasure = value;
            }
        }
        [DataMember]
        public System.DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        [DataMember]
        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }

        [DataMember]
        public int Objectid
        {
            get
            {
                return this.objectid;
            }
            set
            {
                this.objectid = value;
            }
        }

        [DataMember]
        public string Officeid
        {
            get
            {
                return this.officeid;
            }
            set
            {
                this.officeid = value;
            }
        }

        [DataMember]
        public string OfficialStreetName
        {
            get
            {
                return this.officialStreetName;
            }
            set
            {
                this.officialStreetName = value;
            }
        }

        [DataMember]
        public int OrnRoadNetElementId
        {
            get
            {
                return this.ornRoadNetElementId;
            }
            set
            {
                this.ornRoadNetElementId = value;
            }
        }

        [DataMember]
        public string RoadClass
        {
            get
            {
                return this.roadClass;
            }
            set
            {
                this.roadClass = value;
            }
        }

        [DataMember]
        public string RouteName1
        {
            get
            {
                return this.routeName1;
            }
            set
            {
                this.routeName1 = value;
            }
        }

        [DataMember]
        public string RouteName2
        {
            get
            {
                return this.routeName2;
            }
            set
            {
                this.routeName2 = value;
            }
        }

        [DataMember]
        public string RouteName3
        {
            get
            {
                return this.routeName3;
            }
            set
            {
                this.routeName3 = value;
            }
        }

        [DataMember]
        public string RouteName4
        {
            get
            {
                return this.routeName4;
            }
            set
            {
                this.routeName4 = value;
            }
        }

        [DataMember]
        public string RouteNumber1
        {
            get
            {
                return this.routeNumber1;
            }
            set
            {
                this.routeNumber1 = value;
            }
        }

        [DataMember]
        public string RouteNumber2
        {
            get
            {
                return this.routeNumber2;
            }
            set
            {
                this.routeNumber2 = value;
            }
        }

        [DataMember]
        public string RouteNumber3
        {
            get
            {
                return this.routeNumber3;
            }
            set
            {
                this.routeNumber3 = value;
            }
        }

        [DataMember]
        public int RouteUid
        {
            get
            {
                return this.routeUid;
            }
            set
            {
                this.routeUid = value;
            }
        }

        [DataMember]
        public System.DateTime SystemDatetime
        {
            get
            {
                return this.systemDatetime;
            }
            set
            {
                this.systemDatetime = value;
            }
        }

        [DataMember]
        public short ToMeasure
        {
            get
            {
                return this.toMeasure;
            }
            set
            {
                this.toMeasure = value;
            }
        }

        public string getString()
        {
            string stringValue = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
               
            }
            catch (Exception expObj)
            {
                throw expObj;
            }
            return stringValue;
        }


        public void setObject(string tempString)
        {
           
            try
            {

            }
            catch (Exception expObj)
            {
                throw expObj;
            }
        }
    }
}
