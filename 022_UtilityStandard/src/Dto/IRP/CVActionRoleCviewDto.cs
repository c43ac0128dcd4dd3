/*
 * Carries one action and role row. Each value can be reached through a C# property and also
 * through a get/set method pair, and both use the same private field, so a write through either
 * route shows up in the other. Strings start as empty strings and HasRole starts as true.
 */
using System;
namespace Utility.Standard.Dto.IRP
{
    public class CVActionRoleCviewDto
    {
        /// <summary>
        /// The setters accept null, which replaces this empty-string default, so readers can still
        /// get null back.
        /// </summary>
        private string _Id = string.Empty;
        private string _Url = string.Empty;
        private string _Action = string.Empty;
        private string _Role = string.Empty;
        private string _Level = string.Empty;
        /// <summary>
        /// hasRole defaults to true, the opposite of CVAspNetRolesDto, so an instance whose role
        /// flag is never set reports HasRole as true.
        /// </summary>
        private bool hasRole = true;
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string getId()
        {
            return this._Id;
        }
        public void setId(string id)
        {
            this._Id = id;
        }


        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }
        public string getUrl()
        {
            return this._Url;
        }
        public void setUrl(string url)
        {
            this._Url = url;
        }


        public string Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        public string getAction()
        {
            return this._Action;
        }
        public void setAction(string action)
        {
            this._Action = action;
        }


        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }
        public string getRole()
        {
            return this._Role;
        }
        public void setRole(string role)
        {
            this._Role = role;
        }


        public string Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        public string getLevel()
        {
            return this._Level;
        }
        /// <summary>
        /// The parameter Level shadows the property of the same name, so the method writes the
        /// field through this._Level and does not go through the property.
        /// </summary>
        public void setLevel(string Level)
        {
            this._Level = Level;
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


    }
}
