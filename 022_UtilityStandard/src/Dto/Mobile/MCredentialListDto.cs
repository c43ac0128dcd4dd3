/*
 * Credential search result for mobile clients: a list of Credential rows plus error and problem
 * details. Each Credential gives one credential's type, dates, unit, plate, VIN, account, fleet,
 * supplement, vehicle, registration and license identifiers. CredentialList stays null until
 * assigned, so an empty result can arrive as null rather than as an empty list.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.Mobile
{
    public class MCredentialListDto
    {
        [System.Runtime.Serialization.DataMember]
        public List<Credential> CredentialList { get; set; }
        [System.Runtime.Serialization.DataMember]
        public MErrorDto ErrorDetails { get; set; }
        [System.Runtime.Serialization.DataMember]
        public MProblemDtos ProblemDto { get; set; }
    }

    /// <summary>
    /// Every member is a string, dates and numbers included, so parsing and format checks happen
    /// outside this type and any member may be null.
    /// </summary>
    public class Credential
    {
        [System.Runtime.Serialization.DataMember]
        public string TYPE { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string TA_START_DATE { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string TA_EXP_DATE { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string UNIT_NO { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string PLATE_NO { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string VIN { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string TA { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string ACCOUNT_NBR { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string FL_NBR { get; set; }
        /// <summary>
        /// The fleet expiry appears both as separate year and month strings and as FL_EXP_DT, and
        /// nothing here keeps them consistent.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string FL_EXP_CCYY { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string FL_EXP_MM { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string SUP_NBR { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string TA_ISSUE_DATE { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string CAB_CARD_ISSUE_DATE { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string SUP_EFF_DT { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string FL_EXP_DT { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string FL_EFF_DT { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string VEH_ID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string REG_ID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string LICENSE_NBR { get; set; }
    }

}
