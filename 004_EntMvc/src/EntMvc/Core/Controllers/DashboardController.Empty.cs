using System.Web;
using Utility.Core.Interface;
using Utility.Core.Models.Dashboard;
using Utility.Core.Models.General;
using Utility.Standard.Dto;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using System.Transactions;

namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        
    }
}
