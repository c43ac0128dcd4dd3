/*
 * Carries one version record, made of eight values for application code, comment, script name,
 * release, version number and update details, alongside a database selection and its list of
 * choices. The eight use explicit backing fields whose getters and setters only read and write
 * them, so they behave like auto-properties.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models
{
    public class VersionInfoVm : BaseViewModel
    {

        /// <summary>
        /// When unset, dateApplied and lastUpdTs hold DateTime.MinValue and releaseId holds 0,
        /// since none of them is nullable or initialised.
        /// </summary>
        private string applicationCd;
        private string comment;
        private System.DateTime dateApplied;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private int releaseId;
        private string scriptName;
        private string versionNbr;

        public string ApplicationCd
        {
            get { return this.applicationCd; }
            set { this.applicationCd = value; }
        }

        public string Comment
        {
            get { return this.comment; }
            set { this.comment = value; }
        }

        public System.DateTime DateApplied
        {
            get { return this.dateApplied; }
            set { this.dateApplied = value; }
        }

        public System.DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return this.lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        public int ReleaseId
        {
            get { return this.releaseId; }
            set { this.releaseId = value; }
        }

        public string ScriptName
        {
            get { return this.scriptName; }
            set { this.scriptName = value; }
        }

        public string VersionNbr
        {
            get { return this.versionNbr; }
            set { this.versionNbr = value; }
        }

        public bool isDisplayCustGrid { get; set; }

        /// <summary>
        /// The label is the AppResources entry for this key; dataBaseTypes below starts null
        /// because it has no initializer.
        /// </summary>
        [Display(Name = "lblSelectDatabase", ResourceType = typeof(AppResources))]
        public string SelectedDataBaseType { get; set; }

        public List<SelectListItem> dataBaseTypes { get; set; }
    }
}
