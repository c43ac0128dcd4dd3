/*
 * Collects input for IFTA or IRP invoices: account number, TIN, an electronic device type from a
 * dropdown, explanation text, email, a row count and a list of invoice rows, each with a selection
 * flag. ToIftaIrpInvoiceVo flattens the model into an IftaIrpInvoiceVo, turning the dropdown list
 * and the rows into their VO forms through extension methods, and the nested IftaIrpInvoiceRow
 * converts a single row.
 */
using System.Collections.Generic;
#region Using

using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Core.Extensions;
using Utility.Standard.Resources;
using Utility.Standard.Vo.IFTA;

#endregion

namespace Utility.Core.Models
{
    public class IftaIrpInvoiceVm : BaseViewModel
    {
        #region Methods

        /// <summary>
        /// Copies AccountNo, ElecDevType, EmailId, IsDisplayGrid, lblQueryTxt and NoOfRows directly
        /// and converts the two lists; TIN, QueryTxt and Printer are not carried into the VO.
        /// </summary>
        public IftaIrpInvoiceVo ToIftaIrpInvoiceVo()
        {
            var iftaIrpInvoiceVo = new IftaIrpInvoiceVo();

            iftaIrpInvoiceVo.AccountNo = AccountNo;
            iftaIrpInvoiceVo.ElecDevType = ElecDevType;
            iftaIrpInvoiceVo.ElecDevTypeList = ElecDevTypeList.ToSelectListItemVos();
            iftaIrpInvoiceVo.EmailId = EmailId;
            iftaIrpInvoiceVo.IftaIrpInvoiceRows = IftaIrpInvoiceRows.ToVOs();
            iftaIrpInvoiceVo.IsDisplayGrid = IsDisplayGrid;
            iftaIrpInvoiceVo.lblQueryTxt = lblQueryTxt;
            iftaIrpInvoiceVo.NoOfRows = NoOfRows;

            return iftaIrpInvoiceVo;
        }

        #endregion

        #region Properties

        public bool IsDisplayGrid { get; set; }

        /// <summary>
        /// NoOfRows is a string capped at three numeric characters, so the largest count it can
        /// hold is 999.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(3)]
        public string NoOfRows { get; set; }

        #region General Information

        [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblTin), ResourceType = typeof(AppResources))]
        public string TIN { get; set; }

        public string ElecDevType { get; set; }

        public List<SelectListItem> ElecDevTypeList { get; set; }

        [cTextBoxMaxlength(255)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblexplanation))]
        public string QueryTxt { get; set; }

        /// <summary>
        /// lblQueryTxt, not the QueryTxt input, is the text the VO receives.
        /// </summary>
        public string lblQueryTxt { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = nameof(AppResources.lblEmail), ResourceType = typeof(AppResources))]
        public string EmailId { get; set; }

        #endregion

        #region list of IFTA\IRP Invoice List

        public List<IftaIrpInvoiceRow> IftaIrpInvoiceRows { get; set; }

        #endregion

        public string Printer { get; set; }

        #endregion

        #region View Models

        public class IftaIrpInvoiceRow
        {
            #region Methods

            /// <summary>
            /// Maps one row's selection flag and invoice number into the nested
            /// IftaIrpInvoiceVo.IftaIrpInvoiceRow type.
            /// </summary>
            public IftaIrpInvoiceVo.IftaIrpInvoiceRow ToIftaIrpInvoiceRowVo()
            {
                var iftaIrpInvoiceRowVo= new IftaIrpInvoiceVo.IftaIrpInvoiceRow();

                iftaIrpInvoiceRowVo.IsSelected = IsSelected;
                iftaIrpInvoiceRowVo.InvoiceNo = InvoiceNo;

                return iftaIrpInvoiceRowVo;
            }

            #endregion

            #region Properties

            public bool IsSelected { get; set; }

            public string InvoiceNo { get; set; }

            #endregion
        }

        #endregion
    }
}
