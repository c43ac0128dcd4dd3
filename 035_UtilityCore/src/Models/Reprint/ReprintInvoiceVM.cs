/*
 * Moves the invoice reprint screen between the view and the service layer. The constructor copies
 * a ReprintInvoiceVo into the view model, and toReprintInvoiceVo builds a new Vo from the current
 * values. Both directions copy the same set of fields. The two dropdown lists, invoice report type
 * and delivery type, are converted between SelectListItem and their Vo form by extension methods,
 * and a null list stays null.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Utility.Core.Extensions;

namespace Utility.Core.Models.Reprint
{
    /// <summary>
    /// View model of the ReprintInvoice page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class ReprintInvoiceVM : BaseViewModel
    {
        /// <summary>
        /// Parameterless constructor for MVC model binding, needed because declaring the Vo
        /// constructor removes the implicit default one.
        /// </summary>
        public ReprintInvoiceVM() { }

        /// <summary>The screen as the service handed it back (ReprintInvoiceVo).</summary>
        public ReprintInvoiceVM(ReprintInvoiceVo vo)
        {
            // Dereferences vo at once, so passing null throws before any field is assigned.
            AccountNo = vo.AccountNo;
            FleetNbr = vo.FleetNbr;
            FltExpYear = vo.FltExpYear;
            FltExpMonth = vo.FltExpMonth;
            SupNbr = vo.SupNbr;
            // Each list goes through the null-conditional, so a Vo without options yields a null
            // list rather than an empty one.
            InvoiceReportType = vo.InvoiceReportType?.ToSelectListItems();
            SelectedInvoiceReportType = vo.SelectedInvoiceReportType;
            ElectronicDelieveryType = vo.ElectronicDelieveryType?.ToSelectListItems();
            SelectedElectronicDelieveryType = vo.SelectedElectronicDelieveryType;
            isDisplayInvoiceGrid = vo.isDisplayInvoiceGrid;
            EmailId = vo.EmailId;
            FaxNo = vo.FaxNo;
            Printer = vo.Printer;
            invoiceNbr = vo.invoiceNbr;
        }

        /// <summary>The screen for the service layer; mirrors the constructor.</summary>
        public ReprintInvoiceVo toReprintInvoiceVo()
        {
            // A new Vo per call; a round trip through the constructor and this method keeps every
            // field that both of them copy.
            return new ReprintInvoiceVo
            {
                AccountNo = AccountNo,
                FleetNbr = FleetNbr,
                FltExpYear = FltExpYear,
                FltExpMonth = FltExpMonth,
                SupNbr = SupNbr,
                InvoiceReportType = InvoiceReportType?.ToSelectListItemVos(),
                SelectedInvoiceReportType = SelectedInvoiceReportType,
                ElectronicDelieveryType = ElectronicDelieveryType?.ToSelectListItemVos(),
                SelectedElectronicDelieveryType = SelectedElectronicDelieveryType,
                isDisplayInvoiceGrid = isDisplayInvoiceGrid,
                EmailId = EmailId,
                FaxNo = FaxNo,
                Printer = Printer,
                invoiceNbr = invoiceNbr
            };
        }

        public int? AccountNo { get; set; }
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public short? FleetNbr { get; set; }
        public short? FltExpMonth { get; set; }
        public short? FltExpYear { get; set; }
        /// <summary>
        /// Nullable, so an invoice number left blank binds to null.
        /// </summary>
        public int? invoiceNbr { get; set; }
        public List<SelectListItem> InvoiceReportType { get; set; }
        public bool isDisplayInvoiceGrid { get; set; }
        public bool isDisplayRenwalNoticeGrid { get; set; }
        public string Printer { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public string SelectedInvoiceReportType { get; set; }
        public short? SupNbr { get; set; }
    }
}
