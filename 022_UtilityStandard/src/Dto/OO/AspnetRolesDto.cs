/*
 * Holds five string values, each behind a get/set property, with no encoding or validation of its
 * own.
 */
namespace Utility.Standard.Dto.OO
{
    public class AspnetRolesDto
    {
        private string applicationid;    
        private string description;      
        private string loweredrolename;  
        private string roleid;           
        private string rolename;

        public AspnetRolesDto() { }

        /// <summary>
        /// Copies the five fields through the source's properties. The string references are
        /// shared, and a null source throws NullReferenceException.
        /// </summary>
        public AspnetRolesDto(AspnetRolesDto aspnetRoles)
        {
            this.applicationid = aspnetRoles.Applicationid;
            this.description = aspnetRoles.Description;
            this.loweredrolename = aspnetRoles.Loweredrolename;
            this.roleid = aspnetRoles.Roleid;
            this.rolename = aspnetRoles.Rolename;
        }

        /// <summary>
        /// Every property passes values straight through, so any value, null included, is stored as
        /// given.
        /// </summary>
        public string Applicationid
        {
            get { return applicationid; }
            set { applicationid = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Loweredrolename
        {
            get { return loweredrolename; }
            set { loweredrolename = value; }
        }

        public string Roleid
        {
            get { return roleid; }
            set { roleid = value; }
        }

        public string Rolename
        {
            get { return rolename; }
            set { rolename = value; }
        }
    }
}
