/*
 * Handles the posted IRP pre-pay form by redirecting to the index page.
 */
namespace EntMvc.Core.Controllers
{
public partial class PaymentController
{
    public IActionResult ProcessIrpPrePay([FromForm] IFormCollection formCollection, int irpId = 0)
    {   
        return Redirect(ControllerConstants.Index);
    }
}
}
