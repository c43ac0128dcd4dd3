/*
 * Sends IRP fleet, vehicle-supplement, payment-cart and notification commands to the IRP
 * application over REST. Each method creates its own rest manager, points it at one endpoint under
 * the IRP service base URL, adds query parameters or a posted body, and then reads the reply.
 * Calls share no state except that base URL, which is read from settings on every access. Any
 * failure, in building the request, in transport or in reading the reply, is rethrown as a plain
 * Exception whose message names the method, with the original kept as the inner exception. Errors
 * the server reports inside an AppErrors reply are returned, not thrown.
 */
using System;
using System.Collections.Generic;
using EntUICOutbound.Standard.Service.ICommand;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using EntUICOutboundDtoUtil = Utility.Standard;

namespace EntUICOutbound.Standard.Service.Impl.CommandService
{
    internal class IRPCommandService : BaseInvocation, IIRPCommandService
    {
        AppLogger logger = new AppLogger(typeof(IRPCommandService));
        /// <summary>
        /// Recomputed from UtilSettings on every access, so the base is
        /// "&lt;IRPApplicationInternalUrl&gt;/api/IRPService" with whatever value the setting holds
        /// at call time.
        /// </summary>
        private string DEFAULT_API_URL => string.Format("{0}{1}", UtilSettings.IRPApplicationInternalUrl, "/api/IRPService");

        /// <summary>
        /// Appends the method path to the service base; for example "/updateFleet" yields
        /// "&lt;IRPApplicationInternalUrl&gt;/api/IRPService/updateFleet".
        /// </summary>
        protected override string pepareApiUrl(string apiMethod) => string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);

        /// <summary>
        /// Sends the invoice and the caller's identity as GET parameters and receives a pair
        /// holding the server's errors and a cart id. The cartId passed in is sent as the current
        /// cart and is overwritten with the returned one only after a reply is read, so when the
        /// call throws, the caller's variable keeps its original value.
        /// </summary>
        public AppErrors InitPayment_ProceedAndAddToCartByInvoice(int invoiceNbr, string userId, ref int cartId, string userType, string locId, string officeId, string workstationId)
        {
            Tuple<AppErrors, int> tuple = null;
            try
            {
                // A userId that StringUtil.isNull reports is sent as an empty string; unlike the
                // parameters below, it is otherwise sent untrimmed.
                userId = StringUtil.isNull(userId) ? "" : userId;

                var restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/InitPayment_ProceedAndAddToCartByInvoice"));
                restManager.addParameter("invoiceNbr", invoiceNbr);
                restManager.addParameter("userId", userId);
                restManager.addParameter("cartId", cartId);
                restManager.addParameter("userType", StringUtil.trimToEmpty(userType));
                restManager.addParameter("locId", StringUtil.trimToEmpty(locId));
                restManager.addParameter("officeId", StringUtil.trimToEmpty(officeId));
                restManager.addParameter("workstationId", StringUtil.trimToEmpty(workstationId));
                tuple = restManager.getForObject<Tuple<AppErrors, int>>();
                // A null reply makes this line throw, and the catch then wraps that like any other
                // failure.
                cartId = tuple.Item2;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPCommandService.InitPayment_ProceedAndAddToCartByInvoice():" + ex.Message, ex);
            }
            // Only the errors half of the reply is returned; the cart id reaches the caller solely
            // through the ref parameter.
            return tuple.Item1;
        }

        /// <summary>
        /// Issues a GET with no parameters and reads no reply body, so success means only that the
        /// call did not throw.
        /// </summary>
        public void InsertNotificationForFleetWithInsuranceExpired()
        {
            try
            {
                var restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/InsertNotificationForFleetWithInsuranceExpired"));
                restManager.getForObject();
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPCommandService.InsertNotificationForFleetWithInsuranceExpired():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Posts the fleet as the request body, while the address and the two flags travel as
        /// parameters, with insertTransLog defaulting to true and fromEnt to false. No reply is
        /// read, so only an exception signals failure.
        /// </summary>
        public void updateFleet(FleetDto fleetDto, string remoteAddr, bool insertTransLog = true, bool fromEnt = false)
        {
            try
            {
                var restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/updateFleet"));
                restManager.addParameter("remoteAddr", remoteAddr);
                restManager.addParameter("insertTransLog", insertTransLog);
                restManager.addParameter("fromEnt", fromEnt);
                restManager.postForObject(fleetDto);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPCommandService.updateFleet():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Packs the separate arguments into a new UpdateFleetRequestVo, posts it, and returns the
        /// AppErrors the server sends back in place of the empty one created here.
        /// </summary>
        public AppErrors updateFleetFromClient(FleetDto fleetDto, string remoteAddr, List<PwrOfAttorneyDto> pwrOfAttorneyDtos, AddressDto physicalAddr, AddressDto mailingAddr, AddressDto shippingAddr, List<CommentDtoVO> commentList, List<EntUICOutboundDtoUtil.Dto.Enterprise.McsDocumentDto> mcsDocumentDtoList, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, UsdotAddrChangeDto changeAddrDto, EntUICOutboundDtoUtil.Dto.Enterprise.McsEventLogDto overrideEventDto,
           UpdateFleetRequestVo updateFleetRequestDtoVO)
        {
            AppErrors appErrors = new AppErrors();
            try
            {

                UpdateFleetRequestVo request = new UpdateFleetRequestVo();
                request.fleetDto = fleetDto;
                request.remoteAddr = remoteAddr;
                request.pwrOfAttorneyDtos = pwrOfAttorneyDtos;
                request.physicalAddr = physicalAddr;
                request.mailingAddr = mailingAddr;
                request.shippingAddr = shippingAddr;
                request.commentDtoVOs = commentList;
                request.mcsDocumentDtoList = mcsDocumentDtoList;
                request.mcsDocumentRelIrpDtoList = mcsDocumentRelIrpDtoList;
                request.changeAddrDto = changeAddrDto;
                request.overrideEventDto = overrideEventDto;
                // Only the user, workstation, office and IRP function are copied from
                // updateFleetRequestDtoVO.webContext, so no other field of that request is sent. A
                // null updateFleetRequestDtoVO or webContext makes these lines throw, which
                // surfaces as the wrapped exception.
                SessionContext sessionContext = new SessionContext();
                sessionContext.UserId = updateFleetRequestDtoVO.webContext.UserId;
                sessionContext.WorkstationId = updateFleetRequestDtoVO.webContext.WorkstationId;
                sessionContext.OfficeId = updateFleetRequestDtoVO.webContext.OfficeId;
                sessionContext.IrpFunction = updateFleetRequestDtoVO.webContext.IrpFunction;
                request.webContext = sessionContext;
                var restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/updateFleetFromClient"));
                appErrors = restManager.postForObject<AppErrors>(request);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPCommandService.updateFleetFromClient():" + ex.Message, ex);
            }
            return appErrors;
        }
        /// <summary>
        /// Posts the vehicle supplement as the body and reads no reply; only an exception signals
        /// failure.
        /// </summary>
        public void updateVehSupp(VehicleSupplementDto vehicleSupplementDto)
        {
            try
            {

                var restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/updateVehSupp"));
                restManager.postForObject(vehicleSupplementDto);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPCommandService.updateVehSupp():" + ex.Message, ex);
            }
        }


    }
}
