/*
 * Carries permit account, contact, payment-cancellation and transaction back-out commands to the
 * permit WCF service. Each public operation converts its core DTOs into the generated PermitProxy
 * types with convertToAspx, opens a new OOServiceClient from getNewClient, blocks on the
 * asynchronous proxy call, converts any reply back with convertToCore, and closes the client in a
 * finally block, so no client outlives a call. insertAccountDetail chains three of the other
 * operations in a fixed order. Failures are logged as fatal and rethrown wrapped in a plain
 * Exception that names the method.
 */
using EntUICOutbound.Standard.Service.ICommand;
using EntUICOutbound.Standard.Service.Impl.QueryService;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntUICOutbound.Standard.Service.Impl.CommandService
{
    internal class OOCommandService : IOOCommandService
    {
        private readonly OOQueryService _OOQueryService;
        AppLogger logger = new AppLogger(typeof(OOCommandService));

        public OOCommandService(OOQueryService oOQueryService)
        {
            _OOQueryService = oOQueryService;
        }

        /// <summary>
        /// Builds a fresh WS-HTTP client from the permit service endpoint setting, with
        /// AppUtil.GetWSHttpBinding supplying both the address and the binding through out
        /// parameters. Each caller closes the client it gets in its own finally block.
        /// </summary>
        private PermitProxy.OOServiceClient getNewClient()
        {
            System.ServiceModel.EndpointAddress address;
            System.ServiceModel.WSHttpBinding wsHttpBinding;
            AppUtil.GetWSHttpBinding(AppSettings.EndPointAEndpointAddress_PermitService, out address, out wsHttpBinding);
            PermitProxy.OOServiceClient oOServiceClient = new PermitProxy.OOServiceClient(wsHttpBinding, address);
            return oOServiceClient;
        }

        /// <summary>
        /// Converts the cancellation request to the proxy type, calls the permit service, and
        /// converts the proxy reply back into the core response type.
        /// </summary>
        public CancelPaymentResponseDto CancelPaymentOO(CancelPaymentRequestDto request)
        {
            logger.debug("Entering OOCommandService.CancelPaymentOO()");
            CancelPaymentResponseDto response = new CancelPaymentResponseDto();
            PermitProxy.CancelPaymentRequestDto requestDto = new PermitProxy.CancelPaymentRequestDto();
            PermitProxy.CancelPaymentResponseDto responseDto = new PermitProxy.CancelPaymentResponseDto();
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                requestDto = requestDto.convertToAspx(request);
                // .Result blocks until the remote call finishes, so the finally block closes the
                // client only afterwards, and a service fault arrives wrapped in an
                // AggregateException that becomes the inner exception of the one rethrown below.
                response = responseDto.convertToCore(client.cancelPaymentFromWebServiceAsync(requestDto).Result);
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in OOCommandService.CancelPaymentOO():" + ex);
                throw new System.Exception("Exception in OOCommandService.CancelPaymentOO():" + ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure alike; client is still null here if getNewClient
                // itself threw.
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOCommandService.CancelPaymentOO()");
            return response;

        }

        /// <summary>
        /// Asks the permit service to back out a transaction and returns its errors as core
        /// AppErrors. The session context is converted before the try, so a failure there is
        /// neither logged nor wrapped, and no client is opened.
        /// </summary>
        public AppErrors getTransBackOut(int TransId, string ProgInd, SessionContext context, string path, Dictionary<object, object> hashTable, int invoiceNo)
        {
            logger.debug("Entering OOCommandService.getTransBackOut()");
            AppErrors appErrors = new AppErrors();
            PermitProxy.AppErrors pAppErr = new PermitProxy.AppErrors();
            PermitProxy.OOServiceClient client = null;
            PermitProxy.SessionContext pContext = new PermitProxy.SessionContext();
            pContext = pContext.convertToAspx(context);
            try
            {
                client = getNewClient();
                // The service reply is first merged into an empty proxy AppErrors, which is then
                // converted to the core type and merged into the result. On success the caller
                // therefore receives the AppErrors created above, holding whatever errors the
                // service reported.
                pAppErr.addAppErrors(client.getTransBackOutAsync(TransId, ProgInd, pContext, path, hashTable, invoiceNo).Result);
                appErrors.addAppErrors(pAppErr.convertToCore(pAppErr));
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in OOCommandService.getTransBackOut():" + ex);
                throw new System.Exception("Exception in OOCommandService.getTransBackOut():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOCommandService.getTransBackOut()");
            return appErrors;
        }

        /// <summary>
        /// Saves an account through the permit service and reads no reply. Both the account and the
        /// context are converted before the try, so conversion failures escape unlogged and
        /// unwrapped.
        /// </summary>
        public void saveAccount(ODAccountDto accountDto, Utility.Standard.Util.SessionContext context)
        {
            logger.debug("Entering OOCommandService.saveAccount()");
            PermitProxy.ODAccountDto accountDtoAspx = new PermitProxy.ODAccountDto();
            accountDtoAspx = accountDtoAspx.convertToAspx(accountDto);

            PermitProxy.SessionContext contextAspx = new PermitProxy.SessionContext();
            contextAspx = contextAspx.convertToAspx(context);
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                // Blocks until the call completes, so the finally block closes the client only
                // afterwards. Remote errors arrive here wrapped in an AggregateException.
                client.saveAccountAsync(accountDtoAspx, contextAspx).Wait();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in OOCommandService.saveAccount():" + ex);
                throw new System.Exception("Exception in OOCommandService.saveAccount():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOCommandService.saveAccount()");
        }

        /// <summary>
        /// Creates the permit account of a customer: saves the account, then its service providers
        /// and addresses, then its contacts, through the permit service. The comment and document
        /// lists have no permit service operation and are not sent.
        /// </summary>
        public void insertAccountDetail(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitAddrDto> addressDtos, String remoteAddr, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<CommentDtoVO> commentDtoList, List<McsDocumentDto> mcsDocDtoList, List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList, List<McsPermitContactsDto> mcsPermitContactsDtoList)
        {
            logger.debug("Entering OOCommandService.insertAccountDetail()");
            try
            {
                // The account is saved before its providers and addresses are sent, and contacts
                // go last. Each step opens and closes its own client, and a failure stops the
                // remaining steps without undoing, here, those already done.
                saveAccount(oDAccountDto, context);
                UpdatePermitAccountDetails(context, oDAccountDto, srvcProviderDtos, addressDtos);
                // Contacts are sent only when the list has entries, so a null or empty list skips
                // the third call. No client record is available here, so null is passed for
                // entClientDto.
                if (mcsPermitContactsDtoList != null && mcsPermitContactsDtoList.Count > 0)
                {
                    insertMcsPermitContactsDtoList(mcsPermitContactsDtoList, null, context);
                }
            }
            catch (System.Exception ex)
            {
                // remoteAddr is used only in this log line. The inner methods already wrap their
                // failures, so the rethrown message nests prefixes, e.g. "Exception in
                // OOCommandService.insertAccountDetail():Exception in
                // OOCommandService.saveAccount():" followed by the original text.
                logger.fatal("Exception in OOCommandService.insertAccountDetail()-Data[" + remoteAddr + "]" + ex);
                throw new System.Exception("Exception in OOCommandService.insertAccountDetail():" + ex.Message, ex);
            }
            logger.debug("Exiting OOCommandService.insertAccountDetail()");
        }

        /// <summary>
        /// Sends the account together with its service providers and addresses in one permit
        /// service call. Each list is converted entry by entry, and a null list is sent as an empty
        /// array rather than null.
        /// </summary>
        public void UpdatePermitAccountDetails(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<McsPermitAddrDto> addressDtos)
        {
            logger.debug("Entering OOCommandService.UpdatePermitAccountDetails()");
            PermitProxy.OOServiceClient client = null;
            PermitProxy.SessionContext contextAspx = new PermitProxy.SessionContext();
            PermitProxy.ODAccountDto oDAccountDtoAspx = new PermitProxy.ODAccountDto();
            PermitProxy.McsPermitSrvcProviderDto srvcProviderDtoAspx = new PermitProxy.McsPermitSrvcProviderDto();
            PermitProxy.McsPermitAddrDto addressDtoAspx = new PermitProxy.McsPermitAddrDto();
            try
            {
                List<PermitProxy.McsPermitSrvcProviderDto> srvcProviderDtosAspx = new List<PermitProxy.McsPermitSrvcProviderDto>();
                if (srvcProviderDtos != null)
                {
                    foreach (McsPermitSrvcProviderDto dto in srvcProviderDtos)
                    {
                        PermitProxy.McsPermitSrvcProviderDto tempProvider = new PermitProxy.McsPermitSrvcProviderDto();
                        tempProvider = tempProvider.convertToAspx(dto);
                        srvcProviderDtosAspx.Add(tempProvider);
                    }
                }

                List<PermitProxy.McsPermitAddrDto> addressDtosAspx = new List<PermitProxy.McsPermitAddrDto>();
                if (addressDtos != null)
                {
                    foreach (McsPermitAddrDto dto in addressDtos)
                    {
                        PermitProxy.McsPermitAddrDto tempAddress = new PermitProxy.McsPermitAddrDto();
                        tempAddress = tempAddress.convertToAspx(dto);
                        addressDtosAspx.Add(tempAddress);
                    }
                }

                // Unlike saveAccount, the context and account are converted inside the call below,
                // within the try, so their conversion failures are logged and wrapped too.
                client = getNewClient();
                // Blocks until the call completes, as in saveAccount: remote faults are
                // observed here.
                client.UpdatePermitAccountDetailsAsync(contextAspx.convertToAspx(context), oDAccountDtoAspx.convertToAspx(oDAccountDto), srvcProviderDtosAspx.ToArray(), addressDtosAspx.ToArray()).Wait();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in OOCommandService.UpdatePermitAccountDetails():" + ex);
                throw new System.Exception("Exception in OOCommandService.UpdatePermitAccountDetails():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOCommandService.UpdatePermitAccountDetails()");
        }
        /// <summary>
        /// Sends contacts to the permit service in one call. Each contact is copied field by field
        /// into a new proxy object rather than through a converter, so a field added to both
        /// contact types has to be added to this copy as well. A null list throws inside the try
        /// and is logged and wrapped.
        /// </summary>
        public void insertMcsPermitContactsDtoList(List<McsPermitContactsDto> mcsPermitContactsDtoList, EntClientDto entClientDto, Utility.Standard.Util.SessionContext context)
        {
            logger.debug("Entering in OOCommandService.insertMcsPermitContactsDtoList()");
            PermitProxy.OOServiceClient client = null;

            try
            {
                PermitProxy.McsPermitContactsDto currDto = new PermitProxy.McsPermitContactsDto();
                List<PermitProxy.McsPermitContactsDto> dtoList = new List<PermitProxy.McsPermitContactsDto>();
                foreach (McsPermitContactsDto dto in mcsPermitContactsDtoList)
                {
                    currDto = new PermitProxy.McsPermitContactsDto();
                    currDto.AccountNbr = dto.AccountNbr;
                    currDto.BusPhone = dto.BusPhone;
                    currDto.BusPhoneExt = dto.BusPhoneExt;
                    currDto.CellPhone = dto.CellPhone;
                    currDto.ContactName = dto.ContactName;
                    currDto.ContactTypeInd = dto.ContactTypeInd;
                    currDto.ContactUid = dto.ContactUid;
                    currDto.EmailId = dto.EmailId;
                    currDto.Fax = dto.Fax;
                    currDto.LastUpdTs = dto.LastUpdTs;
                    currDto.LastUpdUserid = dto.LastUpdUserid;
                    currDto.OfficeId = dto.OfficeId;
                    currDto.AccountUid = dto.AccountUid;
                    currDto.IsSelect = dto.IsSelect;
                    dtoList.Add(currDto);
                }
                // entClientDto is converted whatever its value, including the null that
                // insertAccountDetail passes.
                PermitProxy.EntClientDto entClientDtoAspx = new PermitProxy.EntClientDto();
                entClientDtoAspx = entClientDtoAspx.convertToAspx(entClientDto);
                PermitProxy.SessionContext contextAspx = new PermitProxy.SessionContext();
                contextAspx = contextAspx.convertToAspx(context);
                client = getNewClient();
                // Blocks until the call completes; the finally block closes the client
                // afterwards.
                client.insertMcsPermitContactsDtoListAsync(dtoList.ToArray(), entClientDtoAspx, contextAspx).Wait();

            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in fetching OOServiceImpl.insertMcsPermitContactsDto():" + ex);
                throw new System.Exception("Exception while OOServiceImpl.insertMcsPermitContactsDto() from database." + ex.Message, ex);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Ending OOCommandService.insertMcsPermitContactsDtoList()");
        }
    }
}
