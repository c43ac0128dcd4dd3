/*
 * Holds the e-mail template page's values and turns the template part of them into an
 * EmailTemplateVo for validation. The IAppUtil is fixed at construction. The parameterless
 * constructor, which model binding uses, leaves it null, and ToEmailTemplateVo then falls back to
 * Constants.AppUtil, so a posted instance still passes an IAppUtil to the Vo. The page's grids are
 * held as lists of the nested TemplateFieldGridRowVM rows and of Label rows.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Models.Comments;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.EmailManagement
{
    /// <summary>
    /// View model of the EmailTemplateModel page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class EmailTemplateModel : BaseViewModel
    {
        /// <summary>
        /// Readonly and set only by the IAppUtil constructor, so an instance built any other way
        /// keeps it null for its whole life.
        /// </summary>
        private readonly IAppUtil _appUtil;

        /// <summary>
        /// Model binding needs this constructor because it cannot supply the IAppUtil argument.
        /// </summary>
        public EmailTemplateModel() { }

        /// <summary>The IAppUtil goes on to the EmailTemplateVo, which decodes the template text on reading.</summary>
        public EmailTemplateModel(IAppUtil appUtil)
        {
            _appUtil = appUtil;
        }

        public List<SelectListItem> Application { get; set; }
        public string ApplicationCode { get; set; }
        public List<SelectListItem> ApplicationTypes { get; set; }
        public string Can { get; set; }
        public string Description { get; set; }
        public bool DisplaySearchGrid { get; set; }
        public bool DisplayTemplateFieldGrid { get; set; }
        public string ElecDevType { get; set; }
        public List<SelectListItem> ElecDevTypeList { get; set; }
        public string EmailId { get; set; }
        public bool Enable { get; set; }
        public string FaxNo { get; set; }
        public string FileName { get; set; }
        public string FileUpload { get; set; }
        public string hdfTemplateType { get; set; }
        public string hdLetterId { get; set; }
        public string HfTemplateId { get; set; }
        public string hiddenPath { get; set; }
        public bool IsFileUpload { get; set; }
        public bool IsLatestVersion { get; set; }
        public bool IsRecipientEmailReadOnly { get; set; }
        public List<Utility.Core.Models.EmailManagement.Label> LabelList { get; set; }
        public string LetterCreateDt { get; set; }
        public string LetterID { get; set; }
        public string OwnerName { get; set; }
        public string RecipientEmail { get; set; }
        public string RecordID { get; set; }
        public List<SelectListItem> ReportTypes { get; set; }
        public string SelectedApplicationType { get; set; }
        public string SelectedReportType { get; set; }
        public string SenderEmail { get; set; }
        public string Template { get; set; }
        public List<SelectListItem> TemplateCatagories { get; set; }
        public string TemplateCategory { get; set; }
        public string TemplateContent { get; set; }
        /// <summary>
        /// Nothing in this class fills the grid lists, so TemplateFieldGridRows and LabelList are
        /// null until the controller sets them.
        /// </summary>
        public List<EmailTemplateModel.TemplateFieldGridRowVM> TemplateFieldGridRows { get; set; }
        public string TemplateId { get; set; }
        public string TemplateName { get; set; }
        public string TemplateStat { get; set; }
        public List<SelectListItem> TemplateStatus { get; set; }
        public string TemplateType { get; set; }
        /// <summary>
        /// TemplateVersion is an int here but a string on SenderRecipientVM, so copying between the
        /// two models needs a conversion. A posted value that binding cannot parse leaves 0.
        /// </summary>
        public int TemplateVersion { get; set; }

        /// <summary>
        /// The template as CorrespondenceQueryService.ValidateEmailTemplate reads it, member for member.
        /// </summary>
        public EmailTemplateVo ToEmailTemplateVo()
        {
            // Copies thirteen members only. TemplateName, the sender and recipient fields and the
            // grid lists stay behind. Enable travels under the Vo's name IsEnableTemplate, and
            // Application is the one list, converted through ToSelectListItemVos.
            return new EmailTemplateVo(_appUtil ?? Constants.AppUtil)
            {
                Description = Description,
                FileName = FileName,
                TemplateCategory = TemplateCategory,
                TemplateType = TemplateType,
                TemplateId = TemplateId,
                TemplateStat = TemplateStat,
                TemplateVersion = TemplateVersion,
                Application = Application.ToSelectListItemVos(),
                ApplicationCode = ApplicationCode,
                TemplateContent = TemplateContent,
                DisplaySearchGrid = DisplaySearchGrid,
                IsEnableTemplate = Enable,
                HfTemplateId = HfTemplateId,
            };
        }

        /// <summary>
        /// One row of the TemplateFieldGridRowVM grid.
        /// </summary>
        public class TemplateFieldGridRowVM
        {
            /// <summary>
            /// All three keys are strings, so templateVersion here is text while the page model's
            /// TemplateVersion is an int. Comparing the two needs a conversion.
            /// </summary>
            public string fieldID { get; set; }
            public string templateID { get; set; }
            public string templateVersion { get; set; }
            /// <summary>The posted checkbox state, "true" when ticked.</summary>
            public string SelectFlag { get; set; }
        }
    }
}
