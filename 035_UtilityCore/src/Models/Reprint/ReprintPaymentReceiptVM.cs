using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Reprint
{
    /// <summary>
    /// View model of the ReprintPaymentReceipt page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class ReprintPaymentReceiptVM : BaseViewModel
    {
        public int? AccountNo { get; set; }
        public string BusinessDate { get; set; }
        public int? cartId { get; set; } // the checks read cartId, PaymentDt and AccountNo as values that may be blank (ToString of none is "")
        public string DepositDate { get; set; }
        public bool DisplaySearchGrid { get; set; }
        public string ElecDelType { get; set; }
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string LegalName { get; set; }
        public DateTime? PaymentDt { get; set; }
        public string Printer { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
    }
}
