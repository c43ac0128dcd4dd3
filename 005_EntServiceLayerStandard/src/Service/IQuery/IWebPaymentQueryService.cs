/*
 * Declares one call that takes a session context, a web payment DTO and an AppErrors, and returns
 * a payment-information response DTO.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.WebPay;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public  interface IWebPaymentQueryService
    {
          GetPaymentInfoResponseDto WebPaymentGetPaymentInfo(SessionContext context, MvWebPayDto mvWebPayDto, AppErrors errors);
    }
}
