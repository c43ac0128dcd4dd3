/*
 * Holds an invoice search form and its results. The search inputs and delivery choices live on the
 * outer class. IftaIrpInvoiceRows holds one nested row per invoice, each with a selection flag.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IFTA
{
    public class IftaIrpInvoiceVo
    {
        public bool IsDisplayGrid { get; set; }
        /// <summary>
        /// A string, so any numeric use needs parsing by the reader.
        /// </summary>
        public string NoOfRows { get; set; }
        public string AccountNo { get; set; }
        public string TIN { get; set; }
        public string ElecDevType { get; set; }
        public List<SelectListItemVo> ElecDevTypeList { get; set; }
        public string QueryTxt { get; set; }
        public string lblQueryTxt { get; set; }
        public string EmailId { get; set; }

        /// <summary>
        /// Null until assigned; a caller that wants the chosen invoices must filter the rows on
        /// IsSelected.
        /// </summary>
        public List<IftaIrpInvoiceRow> IftaIrpInvoiceRows { get; set; }

        public string Printer { get; set; }

        #region IftaIrpInvoiceRow
        public class IftaIrpInvoiceRow
        {
            #region Properties
            public bool IsSelected { get; set; }
            public string InvoiceNo { get; set; } 
            #endregion
        }
        #endregion
    }
}
