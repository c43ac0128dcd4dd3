using System.Linq.Expressions;
using EntMvc.Core.Extensions;
using EntServiceLayer.Standard.Services.Enterprise;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using GenOutbound.Standard.Services.Base;
using GenOutbound.Standard.Util.Json;
using Serilog;
using static Utility.Standard.Util.StringUtil;
using Utility.Core.MVC;
using Utility.Core.Models.Payment;
using Utility.Standard.Billing;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Vo.IRP.eReceiptVo;
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.AspNetCore.Http.Features;
using static Utility.Standard.Vo.Enterprise.PaymentVo;
using System.Transactions;
using System.Web;
using EntOutboundInt.Standard.Common;
using GenOutbound.Standard.Constants;
using TriInspection.Core.Controllers.Common;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidate("CreditCardPayment,UnderDevelopment")]
    public partial class PaymentCollectionController : BaseController
    {
    }
}
