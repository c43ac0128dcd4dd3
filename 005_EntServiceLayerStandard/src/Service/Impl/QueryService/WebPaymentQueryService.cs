/*
 * Asks the UIC connector for web payment information by wrapping a MvWebPayDto and the session in
 * a request for interface WEBPAY, operation GetPaymentInfo. The connector's response is cast to
 * GetPaymentInfoResponseDto and returned. Any errors it reports are appended to the caller's
 * AppErrors rather than thrown.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.WebPay;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class WebPaymentQueryService : IWebPaymentQueryService
    {
        public WebPaymentQueryService(IUICConnectorQueryService iUICConnectorQueryService)
        {
            _iUICConnectorQueryService = iUICConnectorQueryService;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so declaring these after the
        /// constructor does not change how they are set up.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(WebPaymentQueryService));
        private readonly IUICConnectorQueryService _iUICConnectorQueryService = null;

        public GetPaymentInfoResponseDto WebPaymentGetPaymentInfo(SessionContext context, MvWebPayDto mvWebPayDto, AppErrors errors)
        {
            logger.info("Entering into WebPaymentQueryService.WebPaymentGetPaymentInfo()");
            GetPaymentInfoResponseDto getPaymentInfoResponseDto = new GetPaymentInfoResponseDto();
            try
            {
                string universaltransactionId = string.Empty;
                UICOutput uicOutput = null;
                GetPaymentInfoRequestDto getPaymentInfoRequestDto = new GetPaymentInfoRequestDto();
                getPaymentInfoRequestDto.WebPayDto = mvWebPayDto;
                getPaymentInfoRequestDto.Context = context;


                UICInput uicInput = new UICInput()
                {
                    ParameterDto = getPaymentInfoRequestDto,
                    InterfaceName = "WEBPAY",
                    OperationName = "GetPaymentInfo",
                    UNAME = context.UserId,
                    Enitity = Utility.Standard.Util.Constants.Entity.PAYMENT
                };

                // With no response DTO the caller gets an empty GetPaymentInfoResponseDto, never
                // null, and must read the errors to tell a failure from an empty result.
                uicOutput = _iUICConnectorQueryService.execute(uicInput, context);

                if (uicOutput != null && uicOutput.ResponseDto != null)
                {
                    getPaymentInfoResponseDto = (GetPaymentInfoResponseDto)uicOutput.ResponseDto;

                    // With a response, errors are copied only when extractErrors finds some.
                    // Without one, all of uicOutput.AppErrors is copied, and a null uicOutput adds
                    // nothing.
                    if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                    {
                        errors.addAppErrors(uicOutput.AppErrors);
                    }
                }
                else
                {
                    if (uicOutput != null)
                    {
                        errors.addAppErrors(uicOutput.AppErrors);
                    }
                }
            }
            catch (Exception ex)
            {
                this.logger.fatal("Exception in WebPaymentQueryService.WebPaymentGetPaymentInfo(). Exception: " + ex, ex);
                // A bare throw keeps the original exception and its stack trace, unlike the
                // wrapping used in the other query services.
                throw;
            }
            this.logger.info("Exiting from WebPaymentQueryService.MIGetPaymentInfo()");
            return getPaymentInfoResponseDto;
        }
    }
}
