/*
 * Holds a miscellaneous fee reprint request: the customer and invoice numbers to look up, a flag
 * for the WIP grid, and how the reprint is delivered, picked from an option list, with an email
 * address and a printer value.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
namespace Utility.Core.Models.MiscellaneousFee
{
    public class MiscellaneousFeeReprintVM : BaseViewModel
    {
        #region Properties
        [System.ComponentModel.DataAnnotations.Display(Name = "lblCustomerNo", ResourceType = typeof(AppResources))]
        public int? CustomerNbr { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "lblInvoiceNo", ResourceType = typeof(AppResources))]
        public int? InvoiceNo { get; set; }
        public bool isDisplayWIPGrid { get; set; }
        /// <summary>
        /// Not created here, so the option list is null until a caller fills it.
        /// </summary>
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string? EmailId { get; set; }
        public string Printer { get; set; }
        #endregion
    }
}
