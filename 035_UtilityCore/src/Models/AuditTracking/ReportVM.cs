/*
 * Holds the option flags for building an audit report: top-level switches, eleven
 * record-evaluation subheader flags, and eight exchange-report sections, each with a matching
 * flag. Every boolean starts true, so a fresh instance requests every part of the report. The
 * boolean flags get their labels through DisplayAttribute, which looks up the named static
 * property on AppResources whenever the metadata is read. By contrast, each ExchangeReportSection
 * copies its SectionDesc text once, at construction.
 */
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    public class ReportVM : BaseViewModel
    {
        /// <summary>
        /// AuditExchangeReport and IsExchangeReport are separate flags with different labels, and
        /// nothing here links them.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblExchangeReport", ResourceType = typeof(AppResources))]
        public bool AuditExchangeReport { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportHeader1", ResourceType = typeof(AppResources))]
        public bool IsRecordEvaluation { get; set; } = true;

        /// <summary>
        /// Subheader1_1 through Subheader1_11 are independent of IsRecordEvaluation. Setting the
        /// header flag to false leaves them unchanged.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader1_1", ResourceType = typeof(AppResources))]
        public bool Subheader1_1 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader1_2", ResourceType = typeof(AppResources))]
        public bool Subheader1_2 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader1_3", ResourceType = typeof(AppResources))]
        public bool Subheader1_3 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader1_4", ResourceType = typeof(AppResources))]
        public bool Subheader1_4 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader1_5", ResourceType = typeof(AppResources))]
        public bool Subheader1_5 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader1_6", ResourceType = typeof(AppResources))]
        public bool Subheader1_6 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader1_7", ResourceType = typeof(AppResources))]
        public bool Subheader1_7 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader1_8", ResourceType = typeof(AppResources))]
        public bool Subheader1_8 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader1_9", ResourceType = typeof(AppResources))]
        public bool Subheader1_9 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader1_10", ResourceType = typeof(AppResources))]
        public bool Subheader1_10 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader1_11", ResourceType = typeof(AppResources))]
        public bool Subheader1_11 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportHeader2", ResourceType = typeof(AppResources))]
        public bool IsExchangeReport { get; set; } = true;

        /// <summary>
        /// Defaults to "F". It is a plain string, and nothing in this class restricts which values
        /// it accepts.
        /// </summary>
        public string ExchangeReportType { get; set; } = "F";
        /// <summary>
        /// Each section's SectionDesc uses the same resource key as the Display name of the
        /// matching Subheader2_n flag. Its ParentModelName equals the property name on ReportVM.
        /// </summary>
        public ExchangeReportSection Section1 { get; set; } = new ExchangeReportSection { ParentModelName = "Section1", SectionDesc = AppResources.lblAuditReportSubHeader2_1 };
        public ExchangeReportSection Section2 { get; set; } = new ExchangeReportSection { ParentModelName = "Section2", SectionDesc = AppResources.lblAuditReportSubHeader2_2 };
        public ExchangeReportSection Section3 { get; set; } = new ExchangeReportSection { ParentModelName = "Section3", SectionDesc = AppResources.lblAuditReportSubHeader2_3 };
        public ExchangeReportSection Section4 { get; set; } = new ExchangeReportSection { ParentModelName = "Section4", SectionDesc = AppResources.lblAuditReportSubHeader2_4 };
        public ExchangeReportSection Section5 { get; set; } = new ExchangeReportSection { ParentModelName = "Section5", SectionDesc = AppResources.lblAuditReportSubHeader2_5 };
        public ExchangeReportSection Section6 { get; set; } = new ExchangeReportSection { ParentModelName = "Section6", SectionDesc = AppResources.lblAuditReportSubHeader2_6 };
        public ExchangeReportSection Section7 { get; set; } = new ExchangeReportSection { ParentModelName = "Section7", SectionDesc = AppResources.lblAuditReportSubHeader2_7 };
        public ExchangeReportSection Section8 { get; set; } = new ExchangeReportSection { ParentModelName = "Section8", SectionDesc = AppResources.lblAuditReportSubHeader2_8 };

        /// <summary>
        /// Subheader2_1 through Subheader2_8 and each section's IsChecked all default to true but
        /// are stored separately. Nothing in this class keeps a flag and its section in step, so
        /// code that reads one does not see changes made to the other.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader2_1", ResourceType = typeof(AppResources))]
        public bool Subheader2_1 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader2_2", ResourceType = typeof(AppResources))]
        public bool Subheader2_2 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader2_3", ResourceType = typeof(AppResources))]
        public bool Subheader2_3 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader2_4", ResourceType = typeof(AppResources))]
        public bool Subheader2_4 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader2_5", ResourceType = typeof(AppResources))]
        public bool Subheader2_5 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader2_6", ResourceType = typeof(AppResources))]
        public bool Subheader2_6 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader2_7", ResourceType = typeof(AppResources))]
        public bool Subheader2_7 { get; set; } = true;

        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditReportSubHeader2_8", ResourceType = typeof(AppResources))]
        public bool Subheader2_8 { get; set; } = true;

        /// <summary>
        /// Each ReportVM gets its own AuditTrackingVM at construction.
        /// </summary>
        public AuditTrackingVM AuditTrackingVM { get; set; } = new AuditTrackingVM();

        /// <summary>
        /// Describes one exchange-report section. IsChecked starts true, Note starts null, and
        /// SectionDesc holds text copied from AppResources when the parent ReportVM was built.
        /// </summary>
        public class ExchangeReportSection
        {
            public string ParentModelName { get; set; }
            public string SectionDesc { get; set; }
            public bool IsChecked { get; set; } = true;
            public string Note { get; set; }
        }
    }
}
