/*
 * Holds an email template's metadata and body, and decodes the body on the way out.
 * TemplateContent stores whatever is assigned and, on every read, returns it passed through the
 * injected IAppUtil.decodeUnsafeHtml. The IAppUtil comes in through the only constructor, so every
 * instance needs one.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Interface;

namespace Utility.Standard.Vo.Enterprise
{
    public class EmailTemplateVo
    {
        #region Global Variable

        /// <summary>
        /// Only the TemplateContent getter uses this field, so a null passed to the constructor
        /// makes that getter throw NullReferenceException.
        /// </summary>
        private readonly IAppUtil _appUtil;
        //Read Template value
        private string template;

        #endregion

        public EmailTemplateVo(IAppUtil appUtil)
        {
            _appUtil = appUtil;
        }

        #region Class Properties

        // Property is used stored property value in this class.
        public string Comment { get; set; }
        public string Description { get; set; }
        public DateTime EffDt { get; set; }
        public DateTime ExpDt { get; set; }
        public string FileName { get; set; }
        public string TemplateCategory { get; set; }
        public string TemplateType { get; set; }
        public string TemplateId { get; set; }
        public string TemplateStat { get; set; }
        /// <summary>
        /// TemplateVersion and the date fields are non-nullable, so unset values read as 0 and
        /// DateTime.MinValue.
        /// </summary>
        public int TemplateVersion { get; set; }
        public List<SelectListItemVo> Application { get; set; }
        public string OfficeId { get; set; }
        public string ApplicationCode { get; set; }

        public string TemplateContent
        {
            // Decoding happens on each read rather than at assignment, so assigning a value read
            // from here back to the property stores the decoded text.
            get { return _appUtil.decodeUnsafeHtml(template); }
            set { template = value; }
        }
        public bool DisplaySearchGrid { get; set; }
        public bool IsEnableTemplate { get; set; }
        public string HfTemplateId { get; set; }

        #endregion

    }
}
