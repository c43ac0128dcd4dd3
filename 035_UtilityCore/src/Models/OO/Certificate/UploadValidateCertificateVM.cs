/*
 * Carries the filters for finding certificates to upload and validate, together with the result
 * rows shown in a grid. The filters sit on the outer model, and each UploadValidateCertificateRow
 * holds one certificate's identifiers, its selection flag and its upload state. When the grid is
 * posted back, MVC rebuilds the rows from indexed form names such as
 * UploadValidateCertificateRows[0].SelectF. A row therefore comes back with only the fields the
 * view emits for it.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Utility.Core.Util;
using Utility.Standard.Resources;
		
namespace Utility.Core.Models.OO.Certificate
{
    public class UploadValidateCertificateVM : OOBaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string AccountNo { get; set; }

        [Display(Name = "lblBN", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]

        public string Tin { get; set; }

        [Display(Name = "lblClientStatus", ResourceType = typeof(AppResources))]
        public string ClientStatus { get; set; }

        [Display(Name = "lblcvor", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CVOR)]
        public string CVOR { get; set; }

        [Display(Name = "lblNSCNo", ResourceType =typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.NscNumber)]
        public string NscNo { get; set; }

        /// <summary>
        /// Bound as a bool, so a post that carries no value for it leaves it false.
        /// </summary>
        [Display(Name = "lblExemptionCode", ResourceType = typeof(AppResources))]

        public bool ExemptionF { get; set; }

        [Display(Name = "lblNSCNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string AnnualPermitNo { get; set; }

        [Display(Name = "lblCertificateNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CertificateNo)]
        public string CertificateNo { get; set; }
        /// <summary>
        /// Not created in this class, so it stays null until a search fills it or binding finds at
        /// least one indexed row.
        /// </summary>
        public List<UploadValidateCertificateRow> UploadValidateCertificateRows { get; set; }

        public List<SelectListItem> CertificateStatusList { get; set; }

        public bool IsFromQueue { get; set; }


        /// <summary>
        /// One grid row. Every identifier here is a string, including year, month, sequence and
        /// supplement values, so comparing or sorting them is textual: for example "10" sorts
        /// before "9".
        /// </summary>
        public class UploadValidateCertificateRow
        {
            /// <summary>
            /// Per-row selection flag that defaults to false. After a post it marks which rows the
            /// user chose, provided the view emits it for each row.
            /// </summary>
            public bool SelectF { get; set; }
            public string AnnualPermitNo { get; set; }
            public string CertificateNo { get; set; }
            public string AccountNo { get; set; }
            public string PermitCd { get; set; }
            public string PermitYear { get; set; }
            public string SeqNbr { get; set; }
            public string SupplementNo { get; set; }
            public string CertificatePath { get; set; }
            public string PermitMm { get; set; }

            /// <summary>
            /// QueueId and FileUpload are per-row strings kept apart from the outer IsFromQueue
            /// flag. Nothing here keeps the row values and that flag in step.
            /// </summary>
            public string QueueId { get; set; }
            public string FileUpload { get; set; }

            public string CertificateState { get; set; }

            public string ApplicationNo { get; set; }
            public string DocRefNbr { get; set; }
            public string DocNbr { get; set; }
            public string FilePath { get; set; }

            /// <summary>
            /// Per-row switch that defaults to false, separate from any page-level setting.
            /// </summary>
            public bool IsFileUploadEnabled { get; set; }

        }
    }
}
