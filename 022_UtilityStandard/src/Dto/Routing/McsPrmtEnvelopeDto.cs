/*
 * Holds one set of routing data as plain settable properties, with no checks, defaults or derived
 * values of its own. A caller either fills a new instance through the parameterless constructor
 * and setters, or clones an existing one through the copy constructor, which reads each public
 * property of the source and writes it into the matching private field. No member reads or changes
 * any other member, so the properties can be set in any order.
 */
using System;

namespace Utility.Standard.Dto.Routing
{
    public class McsPrmtEnvelopeDto
    {
        #region Initializers
        /// <summary>
        /// Leaves every field at its type default: strings null, the short, int and decimal fields
        /// 0, and LastUpdTs at DateTime.MinValue, so a caller cannot tell a field left unset from
        /// one deliberately set to zero.
        /// </summary>
        public McsPrmtEnvelopeDto() { }

        /// <summary>
        /// Shallow copy of every field declared below. Each value is either a value type or an
        /// immutable string, so changing the copy afterwards never changes the source. A null
        /// argument throws NullReferenceException on the first property read, before any field is
        /// written. A field added to the class stays at its default in copies unless it is also
        /// added to this list.
        /// </summary>
        public McsPrmtEnvelopeDto (McsPrmtEnvelopeDto mcsPrmtEnvelope)
        {
            // The assignments write the backing fields directly, so any logic later added to a
            // setter would be skipped by this constructor.
            baseJur = mcsPrmtEnvelope.BaseJur;
            countyHwyF = mcsPrmtEnvelope.CountyHwyF;
            description = mcsPrmtEnvelope.Description;
            destination = mcsPrmtEnvelope.Destination;
            destinationJuncId = mcsPrmtEnvelope.DestinationJuncId;
            destinationLatitude = mcsPrmtEnvelope.DestinationLatitude;
            destinationLongitude = mcsPrmtEnvelope.DestinationLongitude;
            direction = mcsPrmtEnvelope.Direction;
            // The four EffOverAll values are copied as stored. They are not derived from the
            // OverAll values further down, and changing one group never updates the other.
            effOverAllHeight = mcsPrmtEnvelope.EffOverAllHeight;
            effOverAllLength = mcsPrmtEnvelope.EffOverAllLength;
            effOverAllWeight = mcsPrmtEnvelope.EffOverAllWeight;
            effOverAllWidth = mcsPrmtEnvelope.EffOverAllWidth;
            envelopeF = mcsPrmtEnvelope.EnvelopeF;
            envelopeName = mcsPrmtEnvelope.EnvelopeName;
            envelopeType = mcsPrmtEnvelope.EnvelopeType;
            envelopeUid1 = mcsPrmtEnvelope.EnvelopeUid1;
            gisSegmentId = mcsPrmtEnvelope.GisSegmentId;
            interstateHwyF = mcsPrmtEnvelope.InterstateHwyF;
            // DateTime is copied by value, including its Kind, so the clone keeps whatever UTC or
            // local marking the source had.
            lastUpdTs = mcsPrmtEnvelope.LastUpdTs;
            lastUpdUserid = mcsPrmtEnvelope.LastUpdUserid;
            leavingStateF = mcsPrmtEnvelope.LeavingStateF;
            localHwyF = mcsPrmtEnvelope.LocalHwyF;
            multiJurF = mcsPrmtEnvelope.MultiJurF;
            notes = mcsPrmtEnvelope.Notes;
            officeId = mcsPrmtEnvelope.OfficeId;
            origination = mcsPrmtEnvelope.Origination;
            originationJuncId = mcsPrmtEnvelope.OriginationJuncId;
            originationLatitude = mcsPrmtEnvelope.OriginationLatitude;
            originationLongitude = mcsPrmtEnvelope.OriginationLongitude;
            overAllHeight = mcsPrmtEnvelope.OverAllHeight;
            overAllLength = mcsPrmtEnvelope.OverAllLength;
            overAllWeight = mcsPrmtEnvelope.OverAllWeight;
            overAllWidth = mcsPrmtEnvelope.OverAllWidth;
            redRouteF = mcsPrmtEnvelope.RedRouteF;
            searchKey = mcsPrmtEnvelope.SearchKey;
            seqNbr = mcsPrmtEnvelope.SeqNbr;
            stateHwyF = mcsPrmtEnvelope.StateHwyF;
            statusInd = mcsPrmtEnvelope.StatusInd;
            supportUserid = mcsPrmtEnvelope.SupportUserid;
            totalDistance = mcsPrmtEnvelope.TotalDistance;
            viaPoints = mcsPrmtEnvelope.ViaPoints;
            viaRoute = mcsPrmtEnvelope.ViaRoute;
            workstationId = mcsPrmtEnvelope.WorkstationId;
        }
        #endregion

        #region Instance Fields/Accessors
        /// <summary>
        /// Each property below is a plain get/set over its own private field with no validation.
        /// Empty strings, nulls, negative numbers and out-of-range coordinates are all accepted and
        /// kept as given.
        /// </summary>
        private string baseJur;
        public string BaseJur
        {
            get => baseJur;
            set => baseJur = value;
        }

        private string countyHwyF;
        public string CountyHwyF
        {
            get => countyHwyF;
            set => countyHwyF = value;
        }

        private string description;
        public string Description
        {
            get => description;
            set => description = value;
        }

        private string destination;
        public string Destination
        {
            get => destination;
            set => destination = value;
        }

        /// <summary>
        /// As a short this holds -32768 to 32767. A caller casting a larger int, for example
        /// (short)40000 in an unchecked context, stores -25536 without an error.
        /// </summary>
        private short destinationJuncId;
        public short DestinationJuncId
        {
            get => destinationJuncId;
            set => destinationJuncId = value;
        }

        /// <summary>
        /// Decimal keeps the digits exactly as assigned, so a value such as 12.3456 round-trips
        /// without the binary rounding a double would add.
        /// </summary>
        private decimal destinationLatitude;
        public decimal DestinationLatitude
        {
            get => destinationLatitude;
            set => destinationLatitude = value;
        }

        private decimal destinationLongitude;
        public decimal DestinationLongitude
        {
            get => destinationLongitude;
            set => destinationLongitude = value;
        }

        private string direction;
        public string Direction
        {
            get => direction;
            set => direction = value;
        }

        /// <summary>
        /// Stored independently of the matching OverAll field. Nothing in this class compares the
        /// two or keeps them consistent.
        /// </summary>
        private decimal effOverAllHeight;
        public decimal EffOverAllHeight
        {
            get => effOverAllHeight;
            set => effOverAllHeight = value;
        }

        private decimal effOverAllLength;
        public decimal EffOverAllLength
        {
            get => effOverAllLength;
            set => effOverAllLength = value;
        }

        private decimal effOverAllWeight;
        public decimal EffOverAllWeight
        {
            get => effOverAllWeight;
            set => effOverAllWeight = value;
        }

        private decimal effOverAllWidth;
        public decimal EffOverAllWidth
        {
            get => effOverAllWidth;
            set => effOverAllWidth = value;
        }

        private string envelopeF;
        public string EnvelopeF
        {
            get => envelopeF;
            set => envelopeF = value;
        }

        private string envelopeName;
        public string EnvelopeName
        {
            get => envelopeName;
            set => envelopeName = value;
        }

        private string envelopeType;
        public string EnvelopeType
        {
            get => envelopeType;
            set => envelopeType = value;
        }

        /// <summary>
        /// A plain int with no uniqueness or positivity check, so two instances can carry the same
        /// value, and 0 is both the default and a possible real value.
        /// </summary>
        private int envelopeUid1;
        public int EnvelopeUid1
        {
            get => envelopeUid1;
            set => envelopeUid1 = value;
        }

        /// <summary>
        /// Same short range and silent-wrap behaviour on an unchecked cast as DestinationJuncId.
        /// </summary>
        private short gisSegmentId;
        public short GisSegmentId
        {
            get => gisSegmentId;
            set => gisSegmentId = value;
        }

        private string interstateHwyF;
        public string InterstateHwyF
        {
            get => interstateHwyF;
            set => interstateHwyF = value;
        }

        /// <summary>
        /// A default instance holds DateTime.MinValue here, not the current time. Nothing in this
        /// class stamps it on update.
        /// </summary>
        private DateTime lastUpdTs;
        public DateTime LastUpdTs
        {
            get => lastUpdTs;
            set => lastUpdTs = value;
        }

        private string lastUpdUserid;
        public string LastUpdUserid
        {
            get => lastUpdUserid;
            set => lastUpdUserid = value;
        }

        /// <summary>
        /// Like the other string properties ending in F, this holds whatever text is assigned. The
        /// class defines no allowed values and does not turn it into a bool.
        /// </summary>
        private string leavingStateF;
        public string LeavingStateF
        {
            get => leavingStateF;
            set => leavingStateF = value;
        }

        private string localHwyF;
        public string LocalHwyF
        {
            get => localHwyF;
            set => localHwyF = value;
        }

        private string multiJurF;
        public string MultiJurF
        {
            get => multiJurF;
            set => multiJurF = value;
        }

        private string notes;
        public string Notes
        {
            get => notes;
            set => notes = value;
        }

        private string officeId;
        public string OfficeId
        {
            get => officeId;
            set => officeId = value;
        }

        private string origination;
        public string Origination
        {
            get => origination;
            set => origination = value;
        }

        private short originationJuncId;
        public short OriginationJuncId
        {
            get => originationJuncId;
            set => originationJuncId = value;
        }

        private decimal originationLatitude;
        public decimal OriginationLatitude
        {
            get => originationLatitude;
            set => originationLatitude = value;
        }

        private decimal originationLongitude;
        public decimal OriginationLongitude
        {
            get => originationLongitude;
            set => originationLongitude = value;
        }

        /// <summary>
        /// Setting any OverAll dimension leaves the EffOverAll values above unchanged.
        /// </summary>
        private decimal overAllHeight;
        public decimal OverAllHeight
        {
            get => overAllHeight;
            set => overAllHeight = value;
        }

        private decimal overAllLength;
        public decimal OverAllLength
        {
            get => overAllLength;
            set => overAllLength = value;
        }

        private decimal overAllWeight;
        public decimal OverAllWeight
        {
            get => overAllWeight;
            set => overAllWeight = value;
        }

        private decimal overAllWidth;
        public decimal OverAllWidth
        {
            get => overAllWidth;
            set => overAllWidth = value;
        }

        private string redRouteF;
        public string RedRouteF
        {
            get => redRouteF;
            set => redRouteF = value;
        }

        private string searchKey;
        public string SearchKey
        {
            get => searchKey;
            set => searchKey = value;
        }

        /// <summary>
        /// Default 0; the class enforces no ordering or uniqueness on this number across instances.
        /// </summary>
        private int seqNbr;
        public int SeqNbr
        {
            get => seqNbr;
            set => seqNbr = value;
        }

        private string stateHwyF;
        public string StateHwyF
        {
            get => stateHwyF;
            set => stateHwyF = value;
        }

        private string statusInd;
        public string StatusInd
        {
            get => statusInd;
            set => statusInd = value;
        }

        private string supportUserid;
        public string SupportUserid
        {
            get => supportUserid;
            set => supportUserid = value;
        }

        /// <summary>
        /// Stored as given. It is not computed from the origination and destination coordinates, so
        /// it can disagree with them if callers set them separately.
        /// </summary>
        private decimal totalDistance;
        public decimal TotalDistance
        {
            get => totalDistance;
            set => totalDistance = value;
        }

        /// <summary>
        /// Kept as one opaque string. This class neither splits, parses nor validates it, so any
        /// structure inside it is the caller's concern.
        /// </summary>
        private string viaPoints;
        public string ViaPoints
        {
            get => viaPoints;
            set => viaPoints = value;
        }

        private string viaRoute;
        public string ViaRoute
        {
            get => viaRoute;
            set => viaRoute = value;
        }

        /// <summary>
        /// The last field the copy constructor assigns, so its list and this field list still match
        /// one to one.
        /// </summary>
        private string workstationId;
        public string WorkstationId
        {
            get => workstationId;
            set => workstationId = value;
        }
        #endregion
    }
}
