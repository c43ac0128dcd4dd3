/*
 * Extends the customer address record from MvCustAddrDto with eight string fields, all exposed to
 * JSON and to data contract serialization. The copy constructor duplicates both the inherited
 * address fields and these eight fields, giving callers an independent instance to edit.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Dto.CMVS
{
    /// <summary>
    /// Only members marked DataMember take part in data contract serialization for this type, and
    /// each of the eight added properties carries that mark.
    /// </summary>
    [DataContract]
    public class CmvsMvCustAddrDto : MvCustAddrDto
    {
        public CmvsMvCustAddrDto()
        {
        }

        /// <summary>
        /// The base default constructor runs first, then each inherited and local property is
        /// assigned from the source. A field added to either class must also be added here, or
        /// copies will silently leave it at its default. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public CmvsMvCustAddrDto(CmvsMvCustAddrDto cmvsMvCustAddrDto)
        {
            AddrEffDt = cmvsMvCustAddrDto.AddrEffDt;
            AddrExpDt = cmvsMvCustAddrDto.AddrExpDt;
            AddrLine1 = cmvsMvCustAddrDto.AddrLine1;
            AddrLine2 = cmvsMvCustAddrDto.AddrLine2;
            AddrStatDt = cmvsMvCustAddrDto.AddrStatDt;
            AddrStatus = cmvsMvCustAddrDto.AddrStatus;
            AddrType = cmvsMvCustAddrDto.AddrType;
            Can = cmvsMvCustAddrDto.Can;
            City = cmvsMvCustAddrDto.City;
            Cnty = cmvsMvCustAddrDto.Cnty;
            CntyCd = cmvsMvCustAddrDto.CntyCd;
            Country = cmvsMvCustAddrDto.Country;
            CreateTs = cmvsMvCustAddrDto.CreateTs;
            CreateUserid = cmvsMvCustAddrDto.CreateUserid;
            Jur = cmvsMvCustAddrDto.Jur;
            LastUpdTs = cmvsMvCustAddrDto.LastUpdTs;
            LastUpdUserid = cmvsMvCustAddrDto.LastUpdUserid;
            PostCd = cmvsMvCustAddrDto.PostCd;
            VehId = cmvsMvCustAddrDto.VehId;
            WorkstationId = cmvsMvCustAddrDto.WorkstationId;
            AllowDelete = cmvsMvCustAddrDto.AllowDelete;
            CoName = cmvsMvCustAddrDto.CoName;
            CountryNm = cmvsMvCustAddrDto.CountryNm;
            CountyNm = cmvsMvCustAddrDto.CountyNm;
            DocNbr = cmvsMvCustAddrDto.DocNbr;
            DocStatInd = cmvsMvCustAddrDto.DocStatInd;
            ExpressShipF = cmvsMvCustAddrDto.ExpressShipF;
            ExtAgencies = cmvsMvCustAddrDto.ExtAgencies;
        }

        /// <summary>
        /// Uses the positional JsonProperty form, so the given string is the exact JSON key.
        /// </summary>
        [JsonProperty("allowDelete")]
        [DataMember]
        public string AllowDelete { get; set; }

        [JsonProperty("coName")]
        [DataMember]
        public string CoName { get; set; }

        [JsonProperty("countryNm")]
        [DataMember]
        public string CountryNm { get; set; }

        [JsonProperty("countyNm")]
        [DataMember]
        public string CountyNm { get; set; }

        [JsonProperty("docNbr")]
        [DataMember]
        public string DocNbr { get; set; }

        [JsonProperty("docStatInd")]
        [DataMember]
        public string DocStatInd { get; set; }

        [JsonProperty("expressShipF")]
        [DataMember]
        public string ExpressShipF { get; set; }

        [JsonProperty("extAgencies")]
        [DataMember]
        public string ExtAgencies { get; set; }
    }
}
