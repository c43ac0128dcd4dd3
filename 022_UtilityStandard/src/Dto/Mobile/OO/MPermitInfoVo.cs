/*
 * Groups one permit application's details into a single serializable object: queue reasons, permit
 * dimensions, routes, application data, loads, vehicles, status options and service errors. Every
 * member is an auto-property with no initializer, so each list and nested object stays null until
 * a caller assigns it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.Mobile.OO
{
    /// <summary>
    /// MPermitInfo Vo
    /// </summary>
    [Serializable()]
    [DataContract]
    public class MPermitInfoVo
    {
        /// <summary>
        /// QueueReasonsList
        /// </summary>
        [DataMember]
        public List<string> QueueReasonsList { get; set; }
        /// <summary>
        /// PermitDataWc
        /// </summary>
        [DataMember]
        public MPermitDataVo PermitDataWc { get; set; }
        /// <summary>
        /// PermitRouteVoList
        /// </summary>
        [DataMember]
        public List<MPermitRouteVo> PermitRouteVoList { get; set; }
        /// <summary>
        /// ApplicationData
        /// </summary>
        [DataMember]
        public MApplicationDataVo ApplicationData { get; set; }
        /// <summary>
        /// LoadDetailsVoList
        /// </summary>
        [DataMember]
        public List<MLoadDetailsVo> LoadDetailsVoList { get; set; }
        /// <summary>
        /// VehicleDetailsVoList
        /// </summary>
        [DataMember]
        public List<MVehicleDetailsVo> VehicleDetailsVoList { get; set; }
        /// <summary>
        /// ApplicationStatusList
        /// </summary>
        [DataMember]
        public List<ApplicationStatus> ApplicationStatusList { get; set; }
        /// <summary>
        /// Service Errors
        /// </summary>
        [DataMember]
        public List<Errors> Errors { get; set; }
        /// <summary>
        /// Because the class carries DataContract, only members marked DataMember are serialized,
        /// so removing this attribute would drop NotifyCarrier from the output.
        /// </summary>
        [DataMember]
        public string NotifyCarrier { get; set; }
    }
}
