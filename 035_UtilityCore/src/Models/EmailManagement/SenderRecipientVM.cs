using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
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
        public string TemplateVersion { get; set; }
    }
}
