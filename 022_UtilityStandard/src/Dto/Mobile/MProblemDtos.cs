using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Utility.Standard.Dto.Mobile.OO;
namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// Problem List Dto
    /// </summary>
    [Serializable()]
    [DataContract]
    public class MProblemDtos
    {
        /// <summary>
        /// _passFailFlag =0;
        /// </summary>
        int _passFailFlag = 0;

        /// <summary>
        /// Problem Dtos
        /// </summary>
        public MProblemDtos() { _passFailFlag = 0; }

        /// <summary>
        /// Count
        /// </summary>
        [DataMember]
        public int Count { get; set; }

        /// <summary>
        /// PassFailFlag
        /// </summary>
        [DataMember]
        public int PassFailFlag { get { return _passFailFlag; } set { _passFailFlag = value; } }

        /// <summary>
        /// Messages
        /// </summary>
        [DataMember]
        public string Messages { get; set; }

        /// <summary>
        /// ErrorList
        /// </summary>
        [DataMember]
        public List<Errors> ErrorList { get; set; }
    }

}
