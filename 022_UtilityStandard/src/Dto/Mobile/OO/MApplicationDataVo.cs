using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.Mobile.OO
{
    /// <summary>
    /// Mobile Application Data Vo
    /// </summary>
    [Serializable()]
    [DataContract]
    public class MApplicationDataVo
    {
        /// <summary>
        /// AccountNbr
        /// </summary>
        [DataMember]
        public int AccountNbr { get; set; }
        /// <summary>
        /// DbaName
        /// </summary>
        [DataMember]
        public string DbaName { get; set; }
        /// <summary>
        /// UsdotNbr
        /// </summary>
        [DataMember]
        public int UsdotNbr { get; set; }
        /// <summary>
        /// PermitName
        /// </summary>
        [DataMember]
        public string PermitName { get; set; }
        /// <summary>
        /// ApplicationNbr
        /// </summary>
        [DataMember]
        public int ApplicationNbr { get; set; }
        /// <summary>
        /// PermitNbr
        /// </summary>
        [DataMember]
        public string PermitNbr { get; set; }
        /// <summary>
        /// PermitStartDate
        /// </summary>
        [DataMember]
        public string PermitStartDate { get; set; }
        /// <summary>
        /// PermitEndDate
        /// </summary>
        [DataMember]
        public string PermitEndDate { get; set; }
    }
}
