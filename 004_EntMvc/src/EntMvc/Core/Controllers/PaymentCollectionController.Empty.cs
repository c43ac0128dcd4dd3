using System.Linq.Expressions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Serilog;
using static Utility.Standard.Util.StringUtil;
using Utility.Core.MVC;
using Utility.Core.Models.Payment;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.AspNetCore.Http.Features;
using static Utility.Standard.Vo.Enterprise.PaymentVo;
using System.Transactions;
using System.Web;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentCollectionController : BaseController
    {
    }
}
