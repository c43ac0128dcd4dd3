/*
 * Holds the customer and invoice numbers used to search miscellaneous fees and a flag for the WIP
 * grid; the nine-character limit on the customer number always fits an int.
 */
using Utility.Core.Util;
using Utility.Standard.Resources;
namespace Utility.Core.Models.MiscellaneousFee
{
    public class MiscellaneousFeeSearchVM : BaseViewModel
    {
        #region Properties
        [cTextBoxMaxlength(9)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblCustomerNo", ResourceType = typeof(AppResources))]
        public int? CustomerNbr { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "lblInvoiceNo", ResourceType = typeof(AppResources))]
        public int? InvoiceNo { get; set; }
        public bool isDisplayWIPGrid { get; set; }
        #endregion
    }
}
