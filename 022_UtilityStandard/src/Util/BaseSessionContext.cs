using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Serializable user session details, carried by both binary serialization and DataContract.
    /// Subclasses add the fields specific to an application.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class BaseSessionContext
    {
        #region Constructors
        public BaseSessionContext()
        {
        }

        /// <summary>
        /// Copy constructor: copies every session field from another context and throws if that
        /// context is null. Strings are shared references, which is harmless because strings are
        /// immutable.
        /// </summary>
        public BaseSessionContext(BaseSessionContext sessionContext)
        {
            isInternal = sessionContext.IsInternal;
            workstationId = sessionContext.WorkstationId;
            applicationType = sessionContext.ApplicationType;
            userId = sessionContext.UserId;
            userName = sessionContext.UserName;
            ipAddress = sessionContext.IPAddress;
            role = sessionContext.Role;
        }
        #endregion

        #region DataMembers

        private bool isInternal;
        /// <summary>
        /// Workstation and application type start as empty strings, while user, name and IP start
        /// as null, so callers must handle both kinds of unset value.
        /// </summary>
        private String workstationId = "";
        private String applicationType = "";
        private String userId = null;
        private String userName = null;
        private String ipAddress = null;
        private String role;
        /// <summary>
        /// Gets or sets the is internal.
        /// </summary>
        /// <value>The is internal.</value>
        [DataMember]
        public bool IsInternal
        {
            get
            {
                return isInternal;
            }
            set
            {
                isInternal = value;
            }
        }

        /// <summary>
        /// Gets or sets the work station id.
        /// </summary>
        /// <value>The work station id.</value>
        [DataMember]
        public String WorkstationId
        {
            get
            {
                return workstationId;
            }
            set
            {
                workstationId = value;
            }
        }
        /// <summary>
        /// Gets the work station id.
        /// </summary>
        /// <returns></returns>
        public String getWorkstationId()
        {
            return workstationId;
        }

        /// <summary>
        /// Sets the work station id.
        /// </summary>
        /// <param name="value">The value.</param>
        public void setWorkstationId(String value)
        {
            workstationId = value;
        }
        /// <summary>
        /// Gets or sets the type of the application.
        /// </summary>
        /// <value>The type of the application.</value>
        [DataMember]
        public String ApplicationType
        {
            get
            {
                return applicationType;
            }
            set
            {
                applicationType = value;
            }
        }

        /// <summary>
        /// Gets the type of the application.
        /// </summary>
        /// <returns></returns>
        public String getApplicationType()
        {
            return applicationType;
        }

        /// <summary>
        /// Sets the type of the application.
        /// </summary>
        /// <param name="value">The value.</param>
        public void setApplicationType(String value)
        {
            applicationType = value;
        }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>The user id.</value>
        [DataMember]
        public String UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }

        /// <summary>
        /// Gets the user id.
        /// </summary>
        /// <returns></returns>
        public String getUserId()
        {
            return userId;
        }

        /// <summary>
        /// Sets the user id.
        /// </summary>
        /// <param name="value">The value.</param>
        public void setUserId(String value)
        {
            userId = value;
        }
        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        [DataMember]
        public String UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }
        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        [DataMember]
        public String IPAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                ipAddress = value;
            }
        }

        /// <summary>
        /// Gets the IP address.
        /// </summary>
        /// <returns></returns>
        public String getipAddress()
        {
            return ipAddress;
        }

        /// <summary>
        /// Sets the IP address.
        /// </summary>
        /// <param name="value">The value.</param>
        public void setipAddress(String value)
        {
            ipAddress = value;
        }
        /// <summary>
        /// Role has no Java-style accessor pair, unlike most other fields.
        /// </summary>
        [DataMember]
        public String Role
        {
            get
            {
                return role;
            }
            set
            {
                role = value;
            }
        }

        #endregion
    }
}
