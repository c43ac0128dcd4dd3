namespace IRPMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
    }
}
