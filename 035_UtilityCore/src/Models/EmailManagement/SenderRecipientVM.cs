/*
 * Holds the sender and recipient page's values and maps them into a SenderRecipientVo for
 * validation. It uses the same IAppUtil scheme as EmailTemplateModel: the field is set only by the
 * one-argument constructor, is otherwise null, and Constants.AppUtil fills in when the Vo is
 * built. The two SelectListItem lists are converted on the way out, and every other carried member
 * is assigned as it stands.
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
    /// View model of the SenderRecipient page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class SenderRecipientVM : BaseViewModel
    {
        /// <summary>
        /// Readonly and assigned only in the IAppUtil constructor, so a model-bound instance keeps
        /// it null.
        /// </summary>
        private readonly IAppUtil _appUtil;

        /// <summary>
        /// Model binding uses this constructor because it cannot pass an IAppUtil.
        /// </summary>
        public SenderRecipientVM() { }

        /// <summary>The IAppUtil goes on to the SenderRecipientVo, which decodes the template text on reading.</summary>
        public SenderRecipientVM(IAppUtil appUtil)
        {
            _appUtil = appUtil;
        }

        public string ApplicationCode { get; set; }
        public List<SelectListItem> ApplicationTypes { get; set; }
        public string Description { get; set; }
        public bool DisplaySearchGrid { get; set; }
        public bool Enable { get; set; }
        public string FileName { get; set; }
        public string HfTemplateId { get; set; }
        public bool IsRecipientEmailReadOnly { get; set; }
        public string OwnerName { get; set; }
        public string RecipientEmail { get; set; }
        public List<SelectListItem> ReportTypes { get; set; }
        public string SelectedApplicationType { get; set; }
        public string SelectedReportType { get; set; }
        public string SenderEmail { get; set; }
        public string Template { get; set; }
        public string TemplateContent { get; set; }
        public string TemplateId { get; set; }
        public string TemplateName { get; set; }
        /// <summary>
        /// TemplateVersion is a string here, unlike the int of EmailTemplateModel, and it is not
        /// passed to the Vo.
        /// </summary>
        public string TemplateVersion { get; set; }

        /// <summary>
        /// The sender and recipient as CorrespondenceQueryService.validateSenderRecipientProceedBtn reads them.
        /// </summary>
        public SenderRecipientVo ToSenderRecipientVo()
        {
            // Copies twelve members. ApplicationCode, Description, DisplaySearchGrid, FileName,
            // HfTemplateId, TemplateContent and TemplateVersion are left out. Enable keeps its
            // name here, although EmailTemplateModel maps it to IsEnableTemplate.
            return new SenderRecipientVo(_appUtil ?? Constants.AppUtil)
            {
                ApplicationTypes = ApplicationTypes.ToSelectListItemVos(),
                Template = Template,
                SelectedApplicationType = SelectedApplicationType,
                ReportTypes = ReportTypes.ToSelectListItemVos(),
                SelectedReportType = SelectedReportType,
                OwnerName = OwnerName,
                SenderEmail = SenderEmail,
                RecipientEmail = RecipientEmail,
                IsRecipientEmailReadOnly = IsRecipientEmailReadOnly,
                TemplateId = TemplateId,
                TemplateName = TemplateName,
                Enable = Enable,
            };
        }
    }
}
