/*
 * Payment controller actions that send the user back to PaymentPage by redirect, one carrying the
 * SA value forward as psearch and one clearing it.
 */
namespace EntMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        IrpPrePaymentActivity _IrpPrePaymentActivity;

        public IActionResult CustSearch(int? SA)
        {
            
            
            return RedirectToAction("PaymentPage", new { psearch = SA });

        }

        /// <summary>
        /// Click Back button in PaymentPage
        /// </summary>
        /// <param name="SA"></param>
        /// <returns></returns>
        public IActionResult StartCustSearch(int? SA)
        {
      
               
                // An explicit null psearch is sent instead of forwarding SA.
                return RedirectToAction("PaymentPage", new { psearch = (int?)null });
         
        }
    }
}
