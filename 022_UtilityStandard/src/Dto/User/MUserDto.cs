/*
 * User session and profile record holding authentication and account state flags, role, location,
 * token, identity and contact details, jurisdiction, office and audit fields. Every property is a
 * DataMember auto-property with no validation.
 */
using System;

namespace Utility.Standard.Dto.User
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MUserDto
    {
        /// <summary>
        /// The four bools default to false, so an instance that is never filled in reads as not
        /// authenticated, not internal, not expired and not activated.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool IsAuthenticated { get; set; }
        /// <summary>
        /// ErrorCodes is one string, not a list like the ErrorList in MErrorDto.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string ErrorCodes { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string RoleName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Location { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool IsInternal { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool IsExpired { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool IsActivated { get; set; }
        /// <summary>
        /// AccountNo and TIN are ints that read 0 when unset, while RoleId is a string.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int AccountNo { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string TokenID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string UserId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string UserName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string UserType { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string RoleId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Jur { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string EmailId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string ContactNo { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string CreateUserId { get; set; }
        /// <summary>
        /// CreateTs and LastUpdTs are strings, unlike the DateTime audit fields in MAlertsDto, so
        /// their format is whatever the caller writes.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string CreateTs { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string LastUpdTs { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string LastUpdUserId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string CUUID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string OfficeId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int TIN { get; set; }
    }
}
