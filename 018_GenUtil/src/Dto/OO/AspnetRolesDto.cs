/*
 * Holds the five text columns of a role row as plain properties, plus a copy constructor. Unlike
 * the neighbouring DTOs, it has no get/set method pairs and no encrypted string form.
 */
namespace GenUtil.Dto.OO
{
    /// <summary>
    /// This class is value object that encapsulates the ASPNET_ROLES table columns
    /// </summary>
    public class AspnetRolesDto
    {
        #region Private members
        private string applicationid;
        private string description;
        private string loweredrolename;
        private string roleid;
        private string rolename;
        #endregion Private members

        #region Constructors
        public AspnetRolesDto() { }
        /// <summary>
        /// Copies each value through the source's properties; a null source throws
        /// NullReferenceException. Every value, the ids included, is a string, so only references
        /// are shared and the two objects stay independent.
        /// </summary>
        public AspnetRolesDto(AspnetRolesDto aspnetRoles)
        {
            this.applicationid = aspnetRoles.Applicationid;
            this.description = aspnetRoles.Description;
            this.loweredrolename = aspnetRoles.Loweredrolename;
            this.roleid = aspnetRoles.Roleid;
            this.rolename = aspnetRoles.Rolename;
        }
        #endregion Constructors

        #region Public properties
        public string Applicationid
        {
            set { applicationid = value; }
            get { return this.applicationid; }
        }

        public string Description
        {
            set { description = value; }
            get { return this.description; }
        }

        public string Loweredrolename
        {
            set { loweredrolename = value; }
            get { return this.loweredrolename; }
        }

        public string Roleid
        {
            set { roleid = value; }
            get { return this.roleid; }
        }

        public string Rolename
        {
            set { rolename = value; }
            get { return this.rolename; }
        }
        #endregion Public properties
    }

}
