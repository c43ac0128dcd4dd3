/*
 * Holds the form data for one message template: id, name, enabled flag, application and report
 * choices with their selections, owner, sender and recipient addresses. The template text is
 * stored as set and decoded through the injected IAppUtil.decodeUnsafeHtml on every read of
 * Template.
 */
using Utility.Standard.Vo;
using Utility.Standard.Interface;
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class SenderRecipientVo
    {
        /// <summary>
        /// A null IAppUtil makes every read of Template throw NullReferenceException.
        /// </summary>
        public SenderRecipientVo(IAppUtil appUtil)
        {
            _appUtil = appUtil;
        }

        public List<SelectListItemVo> ApplicationTypes { get; set; }

        private string template;

        public string Template
        {
            get { return _appUtil.decodeUnsafeHtml(template); }
            set { template = value; }
        }

        public string SelectedApplicationType { get; set; }

        public List<SelectListItemVo> ReportTypes { get; set; }

        public string SelectedReportType { get; set; }

        public string OwnerName { get; set; }
        public string SenderEmail { get; set; }

        public string RecipientEmail { get; set; }
        public bool IsRecipientEmailReadOnly { get; set; }
        public string TemplateId { get; set; }

        public string TemplateName { get; set; }
        public bool Enable { get; set; }
        private readonly IAppUtil _appUtil;
    }
}
