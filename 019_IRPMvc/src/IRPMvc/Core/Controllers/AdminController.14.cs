namespace IRPMvc.Core.Controllers
{
    public partial class AdminController : BaseController
    {
       
    }
    

}
