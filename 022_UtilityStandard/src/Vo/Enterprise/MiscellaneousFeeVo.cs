/*
 * Model for miscellaneous fee entry: customer legal name, DBA and number, three dates, fee detail
 * rows, comments, electronic delivery choices with the selected one, an email and a printer. All
 * members are auto-properties without initializers, so lists start null and dates start at
 * DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class MiscellaneousFeeVo
    {
        public string LegalName { get; set; }
        public string DBA { get; set; }
        /// <summary>
        /// Nullable, so a missing customer number is null rather than 0.
        /// </summary>
        public int? CustomerNbr { get; set; }
        public bool IsDisplayGrid { get; set; }
        public DateTime invoicedate { get; set; }

        public DateTime receiptdate { get; set; }

        public DateTime TransactionDate { get; set; }
        public List<FeeDetailRow> FeeDetailRows { get; set; }

        public CommentsVo commentsVM1 { get; set; }

        public List<SelectListItemVo> ElectronicDelieveryType { get; set; }

        public string SelectedElectronicDelieveryType { get; set; }

        public string EmailId { get; set; }

        public string Printer { get; set; }

        public class FeeDetailRow
        {
            public FeeDetailRow()
            {
            }
            public string Adjustment { get; set; }
            public decimal FeeAmount { get; set; }
            public string FeeCode { get; set; }
            public string FeeDescription { get; set; }
            public string GlCode { get; set; }
            public decimal TotalDue { get; set; }
            /// <summary>
            /// Quntity and SrvfeeAmt are strings while FeeAmount and TotalDue are decimals; nothing
            /// here converts between them.
            /// </summary>
            public string Quntity { get; set; }
            public string SrvfeeAmt { get; set; }
        }


    }
}
