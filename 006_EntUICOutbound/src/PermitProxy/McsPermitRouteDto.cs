using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace PermitProxy
{
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "McsPermitRouteDto", Namespace = "http://schemas.datacontract.org/2004/07/GenUtil.Dto.Routing")]
    public class McsPermitRouteDto
    {
        private string BorderCrossingFField;

        private string BridgesField;

        private System.DateTime CreateTsField;

        private string CreateUseridField;

        private string DestinationField;

        private string Etr407FField;

        private string LaneTypeField;

        private System.DateTime LastUpdTsField;

        private string LastUpdUseridField;

        private string MuncipalityListField;

        private string OfficeIdField;

        private string OriginField;

        private string RouteDetailsField;

        private string RouteDirectionField;

        private string RouteReasonField;

        private string RouteStatusField;

        private System.DateTime RouteStatusDateField;

        private int RouteUidField;

        private int SeqNbrField;

        private string TempBarriersField;

        private string TotalDistField;

        private string TractorPlateNbrField;

        private string TrailerPlateNbr1Field;

        private string TrailerPlateNbr2Field;

        private string TransponderNbrField;

        private string TravelGTAFField;

        private string ViaPointsField;

        private string ViaRouteStopsField;

        private string ViaRoutesReplacedField;

        private string WarningsField;

        [DataMemberAttribute()]
        public string BorderCrossingF
        {
            get
            {
                return this.BorderCrossingFField;
            }
            set
            {
                this.BorderCrossingFField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Bridges
        {
            get
            {
                return this.BridgesField;
            }
            set
            {
                this.BridgesField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.DateTime CreateTs
        {
            get
            {
                return this.CreateTsField;
            }
            set
            {
                this.CreateTsField = value;
            }
        }

        [DataMemberAttribute()]
        public string CreateUserid
        {
            get
            {
                return this.CreateUseridField;
            }
            set
            {
                this.CreateUseridField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Destination
        {
            get
            {
                return this.DestinationField;
            }
            set
            {
                this.DestinationField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Etr407F
        {
            get
            {
                return this.Etr407FField;
            }
            set
            {
                this.Etr407FField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string LaneType
        {
            get
            {
                return this.LaneTypeField;
            }
            set
            {
                this.LaneTypeField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.DateTime LastUpdTs
        {
            get
            {
                return this.LastUpdTsField;
            }
            set
            {
                this.LastUpdTsField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string LastUpdUserid
        {
            get
            {
                return this.LastUpdUseridField;
            }
            set
            {
                this.LastUpdUseridField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string MuncipalityList
        {
            get
            {
                return this.MuncipalityListField;
            }
            set
            {
                this.MuncipalityListField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string OfficeId
        {
            get
            {
                return this.OfficeIdField;
            }
            set
            {
                this.OfficeIdField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Origin
        {
            get
            {
                return this.OriginField;
            }
            set
            {
                this.OriginField = value;
            }
        }

        [DataMemberAttribute()]
        public string RouteDetails
        {
            get
            {
                return this.RouteDetailsField;
            }
            set
            {
                this.RouteDetailsField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string RouteDirection
        {
            get
            {
                return this.RouteDirectionField;
            }
            set
            {
                this.RouteDirectionField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string RouteReason
        {
            get
            {
                return this.RouteReasonField;
            }
            set
            {
                this.RouteReasonField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string RouteStatus
        {
            get
            {
                return this.RouteStatusField;
            }
            set
            {
                this.RouteStatusField = value;
            }
        }
        
        [DataMemberAttribute()]
        public System.DateTime RouteStatusDate
        {
            get
            {
                return this.RouteStatusDateField;
            }
            set
            {
                this.RouteStatusDateField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int RouteUid
        {
            get
            {
                return this.RouteUidField;
            }
            set
            {
                this.RouteUidField = value;
            }
        }
        
        [DataMemberAttribute()]
        public int SeqNbr
        {
            get
            {
                return this.SeqNbrField;
            }
            set
            {
                this.SeqNbrField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string TempBarriers
        {
            get
            {
                return this.TempBarriersField;
            }
            set
            {
                this.TempBarriersField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string TotalDist
        {
            get
            {
                return this.TotalDistField;
            }
            set
            {
                this.TotalDistField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string TractorPlateNbr
        {
            get
            {
                return this.TractorPlateNbrField;
            }
            set
            {
                this.TractorPlateNbrField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string TrailerPlateNbr1
        {
            get
            {
                return this.TrailerPlateNbr1Field;
            }
            set
            {
                this.TrailerPlateNbr1Field = value;
            }
        }
        
        [DataMemberAttribute()]
        public string TrailerPlateNbr2
        {
            get
            {
                return this.TrailerPlateNbr2Field;
            }
            set
            {
                this.TrailerPlateNbr2Field = value;
            }
        }
        private string TrailerPlateNbr3Field;

        [DataMemberAttribute()]
        public string TrailerPlateNbr3
        {
            get
            {
                return this.TrailerPlateNbr3Field;
            }
            set
            {
                this.TrailerPlateNbr3Field = value;
            }
        }
        
        [DataMemberAttribute()]
        public string TransponderNbr
        {
            get
            {
                return this.TransponderNbrField;
            }
            set
            {
                this.TransponderNbrField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string TravelGTAF
        {
            get
            {
                return this.TravelGTAFField;
            }
            set
            {
                this.TravelGTAFField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string ViaPoints
        {
            get
            {
                return this.ViaPointsField;
            }
            set
            {
                this.ViaPointsField = value;
            }
        }

        [DataMemberAttribute()]
        public string ViaRouteStops
        {
            get
            {
                return this.ViaRouteStopsField;
            }
            set
            {
                this.ViaRouteStopsField = value;
            }
        }
       
        [DataMemberAttribute()]
        public string ViaRoutesReplaced
        {
            get
            {
                return this.ViaRoutesReplacedField;
            }
            set
            {
                this.ViaRoutesReplacedField = value;
            }
        }
        
        [DataMemberAttribute()]
        public string Warnings
        {
            get
            {
                return this.WarningsField;
            }
            set
            {
                this.WarningsField = value;
            }
        }
    }
}
