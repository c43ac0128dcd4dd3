/*
 * Bridges the renewal-notice selection screen and the service layer. One constructor fills the
 * view model from a RenewalSelectionVo, and toRenewalSelectionVo builds a new Vo from the current
 * values. Both directions copy the same fields and convert the delivery-type list between
 * SelectListItem and its Vo form through the extension methods, leaving a null list null.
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
    /// View model of the RenewalSelection page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class RenewalSelectionVM : BaseViewModel
    {
        /// <summary>
        /// Parameterless constructor kept for MVC model binding, which needs one once the Vo
        /// constructor exists.
        /// </summary>
        public RenewalSelectionVM() { }

        /// <summary>The screen as the service handed it back (RenewalSelectionVo).</summary>
        public RenewalSelectionVM(RenewalSelectionVo vo)
        {
            // A null vo throws NullReferenceException here, before any field is set.
            AccountNo = vo.AccountNo;
            FleetNbr = vo.FleetNbr;
            FltExpYear = vo.FltExpYear;
            FltExpMonth = vo.FltExpMonth;
            // The null-conditional leaves the list null when the Vo has none, instead of calling
            // the extension on null.
            ElectronicDelieveryType = vo.ElectronicDelieveryType?.ToSelectListItems();
            SelectedElectronicDelieveryType = vo.SelectedElectronicDelieveryType;
            isDisplayRenwalNoticeGrid = vo.isDisplayRenwalNoticeGrid;
            EmailId = vo.EmailId;
            FaxNo = vo.FaxNo;
            Printer = vo.Printer;
        }

        /// <summary>The screen for the service layer; mirrors the constructor.</summary>
        public RenewalSelectionVo toRenewalSelectionVo()
        {
            // Each call returns a fresh Vo; scalar values and the selected value are assigned
            // directly, and the list goes through ToSelectListItemVos.
            return new RenewalSelectionVo
            {
                AccountNo = AccountNo,
                FleetNbr = FleetNbr,
                FltExpYear = FltExpYear,
                FltExpMonth = FltExpMonth,
                ElectronicDelieveryType = ElectronicDelieveryType?.ToSelectListItemVos(),
                SelectedElectronicDelieveryType = SelectedElectronicDelieveryType,
                isDisplayRenwalNoticeGrid = isDisplayRenwalNoticeGrid,
                EmailId = EmailId,
                FaxNo = FaxNo,
                Printer = Printer
            };
        }

        public int? AccountNo { get; set; }
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public short? FleetNbr { get; set; }
        public short? FltExpMonth { get; set; }
        public short? FltExpYear { get; set; }
        public string InvoiceReportType { get; set; }
        public bool isDisplayRenwalNoticeGrid { get; set; }
        public string Printer { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public string SelectedInvoiceReportType { get; set; }
        public string SupNbr { get; set; }
    }
}
