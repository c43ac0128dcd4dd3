using Utility.Core.Models;

namespace Utility.Core.Models.Permit
{
    /// <summary>
    /// View model of the cancelPayment page (IRPPermit): search of paid permit supplements by
    /// account, permit year and supplement, then a grid to select the one whose payment is cancelled.
    /// </summary>
    public class CancelPayment : BaseViewModel
    {
        public string AccountNo { get; set; }
        public string PermitYear { get; set; }
        public short? SupplementNo { get; set; }
        public bool isDisplayGrid { get; set; }
    }
}
