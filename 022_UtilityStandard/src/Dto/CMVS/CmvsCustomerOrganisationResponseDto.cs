/*
 * Carries one organisation customer read from JSON: business and contact names, business type,
 * open and close values, identifying numbers, and create and update stamps. Unlike the individual
 * response, it inherits nothing and declares its own Can and stamp properties. Each property
 * declares its JSON name through JsonProperty. Only CreateTs and LastUpdTs go through
 * MicrosecondEpochConverter; BusCloseDt and BusEffDt are plain strings with no converter declared.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using Utility.Standard.Converters.Json;

namespace Utility.Standard.Dto.CMVS
{
    /// <summary>
    /// No property here carries DataMember, so DataContractSerializer would skip them. Json.NET
    /// still includes them because each one carries JsonProperty.
    /// </summary>
    [DataContract]
    public class CmvsCustomerOrganisationResponseDto
    {
        public CmvsCustomerOrganisationResponseDto()
        {

        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public CmvsCustomerOrganisationResponseDto(CmvsCustomerOrganisationResponseDto cmvsCustomerOrganisationResponseDto)
        {
            // All sixteen properties are copied, and any new property must be added here too. A
            // null source throws NullReferenceException on this first read.
            BusCloseDt = cmvsCustomerOrganisationResponseDto.BusCloseDt;
            BusCloseInd = cmvsCustomerOrganisationResponseDto.BusCloseInd;
            BusEffDt = cmvsCustomerOrganisationResponseDto.BusEffDt;
            BusName = cmvsCustomerOrganisationResponseDto.BusName;
            BusType = cmvsCustomerOrganisationResponseDto.BusType;
            Can = cmvsCustomerOrganisationResponseDto.Can;
            ContactName = cmvsCustomerOrganisationResponseDto.ContactName;
            CreateTs = cmvsCustomerOrganisationResponseDto.CreateTs;
            CreateUserId = cmvsCustomerOrganisationResponseDto.CreateUserId;
            DbaName = cmvsCustomerOrganisationResponseDto.DbaName;
            ExpressShipF = cmvsCustomerOrganisationResponseDto.ExpressShipF;
            FacilityNbr = cmvsCustomerOrganisationResponseDto.FacilityNbr;
            Fein = cmvsCustomerOrganisationResponseDto.Fein;
            LastUpdTs = cmvsCustomerOrganisationResponseDto.LastUpdTs;
            LastUpdUserId = cmvsCustomerOrganisationResponseDto.LastUpdUserId;
            WorkStationId = cmvsCustomerOrganisationResponseDto.WorkStationId;
        }


        #region "Properties"

        [JsonProperty("busCloseDt")]
        public string BusCloseDt { get; set; }

        [JsonProperty("busCloseInd")]
        public string BusCloseInd { get; set; }

        [JsonProperty("busEffDt")]
        public string BusEffDt { get; set; }

        [JsonProperty("busName")]
        public string BusName { get; set; }

        [JsonProperty("busType")]
        public string BusType { get; set; }

        /// <summary>
        /// A plain int, so a response without this value leaves it at 0.
        /// </summary>
        [JsonProperty("can")]
        public int Can { get; set; }

        [JsonProperty("contactName")]
        public string ContactName { get; set; }

        [JsonProperty("createTs")]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime CreateTs { get; set; }

        [JsonProperty("createUserId")]
        public string CreateUserId { get; set; }

        [JsonProperty("dbaName")]
        public string DbaName { get; set; }

        /// <summary>
        /// A plain bool, so a response without this value reads as false.
        /// </summary>
        [JsonProperty("expressShipF")]
        public bool ExpressShipF { get; set; }

        [JsonProperty("facilityNbr")]
        public string FacilityNbr { get; set; }

        [JsonProperty("fein")]
        public string Fein { get; set; }

        [JsonProperty("lastUpdTs")]
        [JsonConverter(typeof(MicrosecondEpochConverter))]
        public DateTime LastUpdTs { get; set; }

        [JsonProperty("lastUpdUserId")]
        public string LastUpdUserId { get; set; }

        [JsonProperty("workStationId")]
        public string WorkStationId { get; set; }
        #endregion
    }
}
