/*
 * Holds one role record. Each value can be reached through a property and also through a matching
 * get/set method pair, and both use the same private field, so the two routes always return the
 * same value. Every string starts as an empty string and HasRole starts as false. Nothing is
 * validated or derived, so LoweredRoleName is not computed from RoleName and has to be set
 * separately to stay consistent with it.
 */
using System;
namespace Utility.Standard.Dto.IRP
{
    public class CVAspNetRolesDto
    {
        private string _RoleId = string.Empty;
        private string _RoleName = string.Empty;
        /// <summary>
        /// Setting RoleName does not touch this field. After RoleName = "Admin" alone,
        /// LoweredRoleName is still the empty string.
        /// </summary>
        private string _LoweredRoleName = string.Empty;
        private string _Description = string.Empty;
        private string _ApplicationId = string.Empty;
        /// <summary>
        /// hasRole starts as false, the opposite of CVActionRoleCviewDto. A freshly built instance
        /// reports no role until HasRole = true or setHasRole(true) is called.
        /// </summary>
        private bool hasRole = false;
        private string _RoleShort = string.Empty;
        public string RoleId
        {
            get { return _RoleId; }
            set { _RoleId = value; }
        }
        public string getRoleId()
        {
            return this._RoleId;
        }
        /// <summary>
        /// Like every setter here, this accepts null and stores it, replacing the empty-string
        /// default.
        /// </summary>
        public void setRoleId(string roleId)
        {
            this._RoleId = roleId;
        }


        public string RoleName
        {
            get { return _RoleName; }
            set { _RoleName = value; }
        }
        public string getRoleName()
        {
            return this._RoleName;
        }
        public void setRoleName(string roleName)
        {
            this._RoleName = roleName;
        }


        public string LoweredRoleName
        {
            get { return _LoweredRoleName; }
            set { _LoweredRoleName = value; }
        }
        public string getLoweredRoleName()
        {
            return this._LoweredRoleName;
        }
        public void setLoweredRoleName(string loweredRoleName)
        {
            this._LoweredRoleName = loweredRoleName;
        }


        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public string getDescription()
        {
            return this._Description;
        }
        public void setDescription(string description)
        {
            this._Description = description;
        }


        public string ApplicationId
        {
            get { return _ApplicationId; }
            set { _ApplicationId = value; }
        }
        public string getApplicationId()
        {
            return this._ApplicationId;
        }
        public void setApplicationId(string applicationId)
        {
            this._ApplicationId = applicationId;
        }


        public bool HasRole
        {
            get { return hasRole; }
            set { hasRole = value; }
        }
        public bool getHasRole()
        {
            return this.hasRole;
        }
        public void setHasRole(bool role)
        {
            this.hasRole = role;
        }


        public string RoleShort
        {
            get { return _RoleShort; }
            set { _RoleShort = value; }
        }
        public string getRoleShort()
        {
            return this._RoleShort;
        }
        /// <summary>
        /// The parameter RoleShort has the same name as the property, so inside the method that
        /// name refers to the parameter, and the field is written directly through this._RoleShort.
        /// </summary>
        public void setRoleShort(string RoleShort)
        {
            this._RoleShort = RoleShort;
        }
    }
}
