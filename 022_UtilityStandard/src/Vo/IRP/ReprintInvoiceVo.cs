/*
 * Holds the account, fleet, expiry and supplement keys for an invoice reprint request. The report
 * type and delivery type each come as a SelectListItemVo list beside a Selected string. EmailId,
 * FaxNo and Printer hold the destinations.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IRP
{
    public class ReprintInvoiceVo
    {
        public int? AccountNo { get; set; }
        public short? FleetNbr { get; set; }
        public short? FltExpYear { get; set; }
        public short? FltExpMonth { get; set; }
        public short? SupNbr { get; set; }
        public List<SelectListItemVo> InvoiceReportType { get; set; }
        public string SelectedInvoiceReportType { get; set; }
        public List<SelectListItemVo> ElectronicDelieveryType { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public bool isDisplayInvoiceGrid { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string Printer { get; set; }
        /// <summary>
        /// Nullable, so a missing invoice number reads as null rather than 0.
        /// </summary>
        public int? invoiceNbr { get; set; }

    }
}
