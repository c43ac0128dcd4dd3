using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Reprint
{
    /// <summary>
    /// View model of the ReprintInvoice page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class ReprintInvoiceVM : BaseViewModel
    {
        public int? AccountNo { get; set; }
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string FleetNbr { get; set; }
        public string FltExpMonth { get; set; }
        public string FltExpYear { get; set; }
        public string invoiceNbr { get; set; }
        public List<SelectListItem> InvoiceReportType { get; set; }
        public bool isDisplayInvoiceGrid { get; set; }
        public bool isDisplayRenwalNoticeGrid { get; set; }
        public string Printer { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public string SelectedInvoiceReportType { get; set; }
        public string SupNbr { get; set; }
    }
}
