/*
 * Wraps a remote permit web service behind IOOQueryService, turning each query into one blocking
 * request whose reply becomes core DTOs. Each public method follows the same path: log entry,
 * build a fresh proxy client through getNewClient, call the service's async operation and wait on
 * .Result, convert proxy DTOs to core DTOs, and close the client in a finally block. No client is
 * kept between calls; the logger is the only field, and geIssuedPermitTypeDtoList is the only
 * public method that calls another. Failures are logged as fatal and rethrown as a plain Exception
 * that keeps the original as InnerException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using EntUICOutbound.Standard.Service.IQuery;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Holds no state besides the logger, so its methods need no particular call order and no setup
    /// beyond construction.
    /// </summary>
    class OOQueryService : IOOQueryService
    {
        /// <summary>
        /// Tagged with this class's type; methods write debug lines on entry and exit and a fatal
        /// line with the exception on failure.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(OOQueryService));

        public OOQueryService()
        {
        }
        /// <summary>
        /// Builds a new proxy for every request from the configured endpoint setting:
        /// AppUtil.GetWSHttpBinding fills both the address and the WSHttpBinding through out
        /// parameters, and the client is created over them. The caller owns the returned client and
        /// must close it, which each method that calls this does in its finally block.
        /// </summary>
        private PermitProxy.OOServiceClient getNewClient()
        {
            EndpointAddress endpointAddress;
            WSHttpBinding wSHttpBinding;
            AppUtil.GetWSHttpBinding(AppSettings.EndPointAEndpointAddress_PermitService, out endpointAddress, out wSHttpBinding);
            PermitProxy.OOServiceClient oOServiceClient = new PermitProxy.OOServiceClient(wSHttpBinding, endpointAddress);
            return oOServiceClient;
        }

        #region IOOQueryService Members


        /// <summary>
        /// Returns the service's boolean for the account number unchanged.
        /// </summary>
        public bool isCanExist(int accountNbr)
        {
            logger.debug("Entering OOQueryService.isCanExist()");
            bool canExistbool = false;
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                // .Result blocks the calling thread until the reply arrives; if the task fails,
                // the error surfaces wrapped in an AggregateException, so the catch below receives
                // the wrapper, e.Message is the wrapper's message, and the service error sits
                // among its inner exceptions.
                canExistbool = client.isCanExistAsync(accountNbr).Result;
            }

            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.isCanExist():" + e);
                // Because this always throws, the false default is never returned on failure;
                // passing e as the inner exception lets callers still reach the underlying error.
                throw new Exception("Exception in OOQueryService.isCanExist():" + e.Message, e);
            }
            finally
            {
                // Closes only when creation succeeded; client is still null if getNewClient threw.
                if (client != null) AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.isCanExist()");
            return canExistbool;
        }

        /// <summary>
        /// Fetches the account by number and converts the proxy DTO to the core ODAccountDto. The
        /// eventParamDto instance only serves as the receiver for convertToCore; nothing from its
        /// own fields is sent to the service.
        /// </summary>
        public ODAccountDto getAccount(int accountNbr)
        {
            logger.debug("Entering OOQueryService.getAccount()");
            ODAccountDto Dto = null;
            PermitProxy.ODAccountDto eventParamDto = new PermitProxy.ODAccountDto();
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                Dto = eventParamDto.convertToCore(client.getAccountAsync(accountNbr).Result);
            }

            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getAccount():" + e);
                throw new Exception("Exception in OOQueryService.getAccount():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getAccount()");
            return Dto;
        }

        /// <summary>
        /// Arguments are forwarded in declared order, with seqNo before permitMn; getPrevsupplement
        /// and getMcsPermitWebProcessDto take a similar key with month and supplement number in
        /// other positions, so callers must match each signature rather than reuse one argument
        /// list.
        /// </summary>
        public ODSupplementDto getMaxSupplement(int accountNo, string permitCd, Int16 PermitYear, int seqNo, Int16 permitMn)
        {
            logger.debug("Entering OOQueryService.getMaxSupplement()");
            ODSupplementDto Dto = null;
            PermitProxy.ODSupplementDto eventParamDto = new PermitProxy.ODSupplementDto();
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                Dto = eventParamDto.convertToCore(client.getMaxSupplementAsync(accountNo, permitCd, PermitYear, seqNo, permitMn).Result);
            }


            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getMaxSupplement():" + e);
                throw new Exception("Exception in OOQueryService.getMaxSupplement():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getMaxSupplement()");
            return Dto;
        }



        /// <summary>
        /// Collects the account's service-provider records, converting each proxy DTO through
        /// convertToCore, which takes the item both as receiver and argument. The result keeps the
        /// service's order and is empty, not null, when the service returns no items.
        /// </summary>
        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr)
        {
            logger.debug("Entering OOQueryService.getMcsPermitSrvcProviderDtosByAccountNbr()");
            PermitProxy.OOServiceClient client = null;
            List<McsPermitSrvcProviderDto> mcsPermitSrvcProviders = new List<McsPermitSrvcProviderDto>();
            List<PermitProxy.McsPermitSrvcProviderDto> aspxMcsPermitSrvcProviders = new List<PermitProxy.McsPermitSrvcProviderDto>();
            try
            {
                client = getNewClient();
                // Enumerable.ToList throws ArgumentNullException on a null reply; the catch below
                // logs and rewraps it.
                aspxMcsPermitSrvcProviders = client.getMcsPermitSrvcProviderDtosByAccountNbrAsync(accountNbr).Result.ToList();
                if (aspxMcsPermitSrvcProviders != null)
                {
                    foreach (PermitProxy.McsPermitSrvcProviderDto dto in aspxMcsPermitSrvcProviders)
                    {
                        // The fresh instance made here is replaced by the conversion result on the
                        // next line, so each list entry is whatever convertToCore returns.
                        McsPermitSrvcProviderDto mcsPermitSrvcProviderDto = new McsPermitSrvcProviderDto();
                        mcsPermitSrvcProviderDto = dto.convertToCore(dto);
                        mcsPermitSrvcProviders.Add(mcsPermitSrvcProviderDto);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getMcsPermitSrvcProviderDtosByAccountNbr():" + e);
                throw new Exception("Exception in OOQueryService.getMcsPermitSrvcProviderDtosByAccountNbr():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getMcsPermitSrvcProviderDtosByAccountNbr()");
            return mcsPermitSrvcProviders;
        }

        /// <summary>
        /// Fetches one web-process record by its six-part key and converts it to the core
        /// PermitWebProcessDto. The data dictionary exists only so a failure log can show each key
        /// value.
        /// </summary>
        public PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, Int16 permitMm)
        {
            logger.debug("Entering OOQueryService.getMcsPermitWebProcessDto()");
            string msg = string.Empty;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("permitCd", permitCd);
            data.Add("permitCcyy", permitCcyy);
            data.Add("seqNbr", seqNbr);
            data.Add("supNbr", supNbr);
            data.Add("permitMm", permitMm);

            PermitWebProcessDto dto = null;
            PermitProxy.PermitWebProcessDto permitWebProcessDto = new PermitProxy.PermitWebProcessDto();
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                dto = permitWebProcessDto.convertToCore(client.getMcsPermitWebProcessDtoAsync(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm).Result);
            }
            catch (Exception ex)
            {
                // Logs the key values through SerializationUtil.GiveStringOfParas together with
                // ex.Message. The rethrow below differs from the other methods: it appends
                // ex.GetBaseException(), which digs through the AggregateException from .Result
                // down to the innermost exception, so the text includes that exception's type and
                // message rather than the wrapper's.
                logger.fatal("Exception while fetching OOQueryService.getMcsPermitWebProcessDto() -Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new Exception("Exception while fetching OOQueryService.getMcsPermitWebProcessDto() from database." + ex.GetBaseException(), ex);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getMcsPermitWebProcessDto()");
            return dto;
        }

        /// <summary>
        /// Looks up one permit by account, code, year, sequence and month; year is an int here,
        /// while the other methods that take a year use a 16-bit type, so callers holding a short
        /// widen it implicitly.
        /// </summary>
        public ODPermitDto getPermitDto(int accountNo, string permitCode, int year, int seqNo, Int16 permitMm)
        {
            logger.debug("Entering OOQueryService.getPermitDto()");
            ODPermitDto Dto = null;
            PermitProxy.ODPermitDto eventParamDto = new PermitProxy.ODPermitDto();
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                Dto = eventParamDto.convertToCore(client.getPermitDtoAsync(accountNo, permitCode, year, seqNo, permitMm).Result);
            }


            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getPermitDto():" + e);
                throw new Exception("Exception in OOQueryService.getPermitDto():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);

            }
            logger.debug("Exiting OOQueryService.getPermitDto()");
            return Dto;
        }

        /// <summary>
        /// Fetches the permit types for the given base jurisdiction and converts each in service
        /// order. baseJuris is sent to the service and recorded in eventData so a failure log shows
        /// it.
        /// </summary>
        public List<CdPermitTypesDto> getPermitTypesDtoList(string baseJuris, DateTime curntDate)
        {
            logger.debug("Entering in OOQueryService.getPermitTypesDtoList()");
            Dictionary<string, object> eventData = new Dictionary<string, object>();
            eventData.Add("baseJuris", baseJuris);

            List<CdPermitTypesDto> dtos = new List<CdPermitTypesDto>();
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                // The whole reply is materialised before conversion; a null reply makes ToList
                // throw, which the catch logs with the jurisdiction.
                List<PermitProxy.CdPermitTypesDto> aspxList = client.getPermitTypesAsync(baseJuris).Result.ToList();
                foreach (PermitProxy.CdPermitTypesDto item in aspxList)
                {
                    dtos.Add(item.convertToCore(item));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOQueryService.getPermitTypesDtoList()-Data[" + SerializationUtil.GiveStringOfParas(eventData) + "]" + ex.Message, ex);
                throw new Exception("Exception in OOQueryService.getPermitTypesDtoList()" + ex.Message, ex);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Ending of OOQueryService.getPermitTypesDtoList()");
            return dtos;
        }

        /// <summary>
        /// The name of the permit type with the given code, looked up among the base
        /// jurisdiction's permit types; empty when no type has that code.
        /// </summary>
        public string getcdPermitType(string PermitCd)
        {
            logger.debug("Entering in OOQueryService.getcdPermitType()");
            string permitName = string.Empty;
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                // Uses the configured UtilSettings.BaseJuris, not a caller value, and takes the
                // first type whose code matches through StringUtil.equalsIgnoreCase; if the
                // service lists two types with matching codes, the one earlier in its order wins.
                PermitProxy.CdPermitTypesDto permitType = client.getPermitTypesAsync(UtilSettings.BaseJuris).Result
                    .FirstOrDefault(a => StringUtil.equalsIgnoreCase(a.PermitCd, PermitCd));
                if (permitType != null)
                {
                    permitName = permitType.PermitName;
                }
            }
            catch (Exception ex)
            {
                // The requested code is logged as the data, being the only input.
                logger.fatal("Exception in OOQueryService.getcdPermitType()-Data[" + PermitCd + "]" + ex.Message, ex);
                throw new Exception("Exception in OOQueryService.getcdPermitType()" + ex.Message, ex);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Ending of OOQueryService.getcdPermitType()");
            return permitName;
        }

        /// <summary>
        /// The permit types that permits are issued under, as getPermitTypesDtoList gives them.
        /// </summary>
        public List<CdPermitTypesDto> geIssuedPermitTypeDtoList(string baseJuris, DateTime curntDate)
        {
            logger.debug("Entering in OOQueryService.geIssuedPermitTypeDtoList()");
            // Makes no service call of its own; the debug lines of getPermitTypesDtoList appear
            // nested inside this method's entering and ending lines, and an exception from it
            // passes through here without being wrapped again.
            List<CdPermitTypesDto> dtos = getPermitTypesDtoList(baseJuris, curntDate);
            logger.debug("Ending of OOQueryService.geIssuedPermitTypeDtoList()");
            return dtos;
        }

        /// <summary>
        /// Fetches the supplement tied to an invoice number and converts it to the core
        /// ODSupplementDto.
        /// </summary>
        public ODSupplementDto getSupplementByInvoiceNo(int invoiceNo)
        {
            logger.debug("Entering OOQueryService.getSupplementByInvoiceNo()");
            ODSupplementDto Dto = null;
            PermitProxy.ODSupplementDto eventParamDto = new PermitProxy.ODSupplementDto();
            
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
               
                    // The reply goes through res into convertToCore on the converter instance;
                    // this behaves the same as the one-line form used in the other methods.
                    PermitProxy.ODSupplementDto res =client.getSupplementByInvoiceNoAsync(invoiceNo).Result;
                    Dto = eventParamDto.convertToCore(res);
            }

            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getSupplementByInvoiceNo():" + e);
                throw new Exception("Exception in OOQueryService.getSupplementByInvoiceNo():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getSupplementByInvoiceNo()");
            return Dto;
        }

        /// <summary>
        /// Returns the supplements linked to the financial transaction, converted one by one in the
        /// service's order; an empty reply gives an empty list.
        /// </summary>
        public List<ODSupplementDto> getSupplementDtosByFinancialTrans(int financialTransId)
        {
            logger.debug("Entering OOQueryService.getSupplementDtosByFinancialTrans()");
            List<ODSupplementDto> suppDtos = new List<ODSupplementDto>();
            List<PermitProxy.ODSupplementDto> aspxsuppDtos = new List<PermitProxy.ODSupplementDto>();
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                aspxsuppDtos = client.getSupplementDtosByFinancialTransAsync(financialTransId).Result.ToList();

                foreach (PermitProxy.ODSupplementDto dto in aspxsuppDtos)
                {
                    ODSupplementDto oDSupplementDto = dto.convertToCore(dto);
                    suppDtos.Add(oDSupplementDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getSupplementDtosByFinancialTrans():" + e);
                throw new Exception("Exception in OOQueryService.getSupplementDtosByFinancialTrans():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getSupplementDtosByFinancialTrans()");
            return suppDtos;
        }

        /// <summary>
        /// Returns the service's isOpenSupplementExist answer for the account, unchanged.
        /// </summary>
        public bool isOOOpenSupplementExist(int accountNo)
        {
            logger.debug("Entering OOQueryService.isOOOpenSupplementExist()");
            bool OOOpenSupplementExistbool = false;
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                OOOpenSupplementExistbool = client.isOpenSupplementExistAsync(accountNo).Result;
            }

            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.isOOOpenSupplementExist():" + e);
                throw new Exception("Exception in OOQueryService.isOOOpenSupplementExist():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.isOOOpenSupplementExist()");
            return OOOpenSupplementExistbool;
        }
        /// <summary>
        /// Converts the core invoices to proxy DTOs with convertToAspx and asks the service to
        /// validate them for the cart; the returned string is passed back as the service gave it. A
        /// null invoice list is sent as an empty array rather than null.
        /// </summary>
        public string ValidateOOForCancelPayment(List<EntInvoiceDto> invoiceDtos, int cartid)
        {
            logger.debug("Entering OOQueryService.ValidateOOForCancelPayment()");
            string msg = "";
            PermitProxy.OOServiceClient client = null;
            try
            {
                // Conversion runs before the client exists, so an exception here leaves client
                // null when the finally block closes it.
                List <PermitProxy.EntInvoiceDto> listInvoice = new List<PermitProxy.EntInvoiceDto>();
                if (invoiceDtos != null)
                {
                    foreach (EntInvoiceDto InvoiceDto in invoiceDtos)
                    {
                        PermitProxy.EntInvoiceDto oPermit = new PermitProxy.EntInvoiceDto();
                        oPermit = oPermit.convertToAspx(InvoiceDto);
                        listInvoice.Add(oPermit);
                    }
                }
                client = getNewClient();
                msg = client.validateForcancelPaymentAsync(listInvoice.ToArray(), cartid).Result;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOQueryService.ValidateOOForCancelPayment():" + ex);
                throw new Exception("Exception in OOQueryService.ValidateOOForCancelPayment():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.ValidateOOForCancelPayment()");
            return msg;
        }
        /// <summary>
        /// Issues the same service call and conversion as getAccount, returning the core
        /// ODAccountDto for the account number.
        /// </summary>
        public ODAccountDto getAccountDto(int accountNbr)
        {
            logger.debug("Entering OOQueryService.getAccountDto()");
            ODAccountDto Dto = null;
            PermitProxy.ODAccountDto eventParamDto = new PermitProxy.ODAccountDto();
            PermitProxy.OOServiceClient client = null;
            eventParamDto=eventParamDto.convertToAspx(Dto);
            try
            {
                client = getNewClient();
                Dto = eventParamDto.convertToCore(client.getAccountAsync(accountNbr).Result);
            }

            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getAccountDto():" + e);
                throw new Exception("Exception in OOQueryService.getAccountDto():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getAccountDto()");
            return Dto;
        }
        /// <summary>
        /// Loads the contacts for a client id and account uid and copies them into core DTOs field
        /// by field rather than through a converter. The debug lines name OOCommandService and the
        /// failure text names OOServiceImpl.insertMcsPermitContactsDto, so those strings are what
        /// to search for in logs when tracing this method.
        /// </summary>
        public List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int clientId, int clientUid)
        {
            logger.debug("Entering OOCommandService.getMcsPermitContactsDtoByAccountUid()");
            PermitProxy.OOServiceClient client = null;
            PermitProxy.McsPermitContactsDto[] mcsPermitContactsDtosArray;
            List<McsPermitContactsDto> dtos = new List<McsPermitContactsDto>();
            McsPermitContactsDto mcsPermitContactsDto = new McsPermitContactsDto();
            try
            {
                client = getNewClient();
                mcsPermitContactsDtosArray = client.getMcsPermitContactsDtoByAccountUidAsync(clientId, clientUid).Result;
                // A null reply array makes this foreach throw NullReferenceException, which the
                // catch rewraps.
                foreach (PermitProxy.McsPermitContactsDto mcsPermitContactsDtos in mcsPermitContactsDtosArray)
                {
                    // A new object per contact is required; reusing one instance across iterations
                    // would make every list entry the same object holding the last contact's
                    // values.
                    mcsPermitContactsDto = new McsPermitContactsDto();
                    // Thirteen fields are copied; any other member of the core
                    // McsPermitContactsDto keeps its default, so a field added on either side must
                    // be copied here by hand.
                    mcsPermitContactsDto.AccountNbr = mcsPermitContactsDtos.AccountNbr;
                    mcsPermitContactsDto.BusPhone = mcsPermitContactsDtos.BusPhone;
                    mcsPermitContactsDto.BusPhoneExt = mcsPermitContactsDtos.BusPhoneExt;
                    mcsPermitContactsDto.CellPhone = mcsPermitContactsDtos.CellPhone;
                    mcsPermitContactsDto.ContactName = mcsPermitContactsDtos.ContactName;
                    mcsPermitContactsDto.ContactTypeInd = mcsPermitContactsDtos.ContactTypeInd;
                    mcsPermitContactsDto.ContactUid = mcsPermitContactsDtos.ContactUid;
                    mcsPermitContactsDto.EmailId = mcsPermitContactsDtos.EmailId;
                    mcsPermitContactsDto.Fax = mcsPermitContactsDtos.Fax;
                    mcsPermitContactsDto.LastUpdTs = mcsPermitContactsDtos.LastUpdTs;
                    mcsPermitContactsDto.LastUpdUserid = mcsPermitContactsDtos.LastUpdUserid;
                    mcsPermitContactsDto.OfficeId = mcsPermitContactsDtos.OfficeId;
                    mcsPermitContactsDto.AccountUid = mcsPermitContactsDtos.AccountUid;
                    dtos.Add(mcsPermitContactsDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching OOServiceImpl.insertMcsPermitContactsDto():" + e);
                throw new Exception("Exception while OOServiceImpl.insertMcsPermitContactsDto() from database." + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Ending OOCommandService.getMcsPermitContactsDtoByAccountUid()");
            return dtos;
        }
        /// <summary>
        /// Fetches one fee type by its code; the instance created at declaration is replaced by the
        /// conversion result, so it is never returned itself.
        /// </summary>
        public CdPermitFeeTypeDto getCdPermitFeeTypeDto(string permitFeeType)
        {
            logger.debug("Entering OOQueryService.getCdPermitFeeTypeDto()");
            CdPermitFeeTypeDto Dto = new CdPermitFeeTypeDto();
            PermitProxy.CdPermitFeeTypeDto eventParamDto = new PermitProxy.CdPermitFeeTypeDto();
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                Dto = eventParamDto.convertToCore(client.getCdPermitFeeTypeDtoAsync(permitFeeType).Result);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getCdPermitFeeTypeDto():" + e);
                throw new Exception("Exception in OOQueryService.getCdPermitFeeTypeDto():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getCdPermitFeeTypeDto()");
            return Dto;
        }

        /// <summary>
        /// Loads the account's permits in windows of 500 through repeated requests on one client
        /// and converts them to core DTOs in the order received.
        /// </summary>
        public List<ODPermitDto> getPermitDtoListByPermitAccountNbr(int AccNbr)
        {
            logger.debug("Entering OOQueryService.getPermitDtoListByPermitAccountNbr()");
            List<ODPermitDto> Dtos = new List<ODPermitDto>();
            List<PermitProxy.ODPermitDto> aspxDtos = new List<PermitProxy.ODPermitDto>();
            PermitProxy.ODPermitDto aspxDto = new PermitProxy.ODPermitDto();
            PermitProxy.OOServiceClient client = null;
            try
            {
                foreach (ODPermitDto Dto in Dtos)
                {
                    aspxDto = aspxDto.convertToAspx(Dto);
                    aspxDtos.Add(aspxDto);
                }
                client = getNewClient();
                // The request carries the account number, the initial window bounds and a zero
                // total; from and to later advance together in steps of 500.
                PermitProxy.getPermitDtoListByPermitAccountNbrRequest req = new PermitProxy.getPermitDtoListByPermitAccountNbrRequest(AccNbr, 0, 500, 0);
                PermitProxy.getPermitDtoListByPermitAccountNbrResponse res = new PermitProxy.getPermitDtoListByPermitAccountNbrResponse(aspxDtos.ToArray(), 0);
                // This call replaces the placeholder response built just above. Its result array
                // becomes the start of the accumulated list, and its totalCount bounds the loop.
                res = client.getPermitDtoListByPermitAccountNbrAsync(req).Result;
                aspxDtos = res.getPermitDtoListByPermitAccountNbrResult.ToList();
                // Only the first reply's totalCount sets the loop bound; counts in later replies
                // are not read.
                req.totalCount = res.totalCount;
                // Worked example: if the first window ends at 500 and totalCount is 1200, the loop
                // runs twice, requesting windows ending at 1000 and 1500, for three calls in all;
                // with totalCount at or below the first window's end it never runs.
                while (req.totalCount > req.to)
                {
                    req.from = req.from + 500;
                    req.to = req.to + 500;
                    res = client.getPermitDtoListByPermitAccountNbrAsync(req).Result;
                    // Pages are appended in request order, so the final list keeps the service's
                    // paging order.
                    aspxDtos.AddRange(res.getPermitDtoListByPermitAccountNbrResult.ToList());
                }
                foreach (PermitProxy.ODPermitDto permitDto in aspxDtos)
                {
                    ODPermitDto oDPermitDto = new ODPermitDto();
                    // aspxDto, as left by the earlier loop or its initial instance, acts only as
                    // the receiver for convertToCore.
                    oDPermitDto = aspxDto.convertToCore(permitDto);
                    Dtos.Add(oDPermitDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getPermitDtoListByPermitAccountNbr():" + e);
                throw new Exception("Exception in OOQueryService.getPermitDtoListByPermitAccountNbr():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getPermitDtoListByPermitAccountNbr()");
            return Dtos;
        }
        /// <summary>
        /// Returns the service's integer for the account and permit code unchanged; seqno is always
        /// assigned on return because the catch never falls through.
        /// </summary>
        public int getNewSeqNbr(int AccNbr, string PermitCd)
        {
            logger.debug("Entering OOQueryService.getNewSeqNbr()");
            int seqno;
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                seqno = client.getNewSeqNbrAsync(AccNbr, PermitCd).Result;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getNewSeqNbr():" + e);
                throw new Exception("Exception in OOQueryService.getNewSeqNbr():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getNewSeqNbr()");
            return seqno;
        }
        /// <summary>
        /// Returns the service's strings for the user id as a list; a null reply makes ToList
        /// throw, which is logged and rewrapped.
        /// </summary>
        public List<string> getCustomerByUserId(string UserId)
        {
            logger.debug("Entering OOQueryService.getCustomerByUserId()");
            List<string> customerListType;
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                customerListType = client.getCustomerByUserIdAsync(UserId).Result.ToList();


            }
            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getCustomerByUserId():" + e);
                throw new Exception("Exception in OOQueryService.getCustomerByUserId():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getCustomerByUserId()");
            return customerListType;
        }
        /// <summary>
        /// Sends the invoice numbers as an array and returns the service's dictionary as received,
        /// without copying it. A null list makes ToArray throw inside the try, so it is logged and
        /// rewrapped like a service error.
        /// </summary>
        public Dictionary<int, int> getNoOfIdenticalPermit(List<int> invoiceNos)
        {
            logger.debug("Entering OOQueryService.getNoOfIdenticalPermit()");
            Dictionary<int, int> invoiceNoVScount;
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                invoiceNoVScount = client.getNoOfIdenticalPermitAsync(invoiceNos.ToArray()).Result;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getNoOfIdenticalPermit():" + e);
                throw new Exception("Exception in OOQueryService.getNoOfIdenticalPermit():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getNoOfIdenticalPermit()");
            return invoiceNoVScount;
        }
        /// <summary>
        /// Same shape as getNoOfIdenticalPermit, with the provider number sent alongside the
        /// invoice array; the invoice-to-flag map is returned as the service built it.
        /// </summary>
        public Dictionary<int, bool> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan)
        {
            logger.debug("Entering OOQueryService.getInvoiceNosByServiceProvider()");
            Dictionary<int, bool> invoiceNoVSflag;
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                invoiceNoVSflag = client.getInvoiceNosByServiceProviderAsync(invoiceNos.ToArray(), srvcProviderCan).Result;


            }
            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getInvoiceNosByServiceProvider():" + e);
                throw new Exception("Exception in OOQueryService.getInvoiceNosByServiceProvider():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getInvoiceNosByServiceProvider()");
            return invoiceNoVSflag;
        } 
        /// <summary>
        /// Here permitMm comes before supNbr, the reverse of getMcsPermitWebProcessDto, and the
        /// arguments are forwarded to the service in this order.
        /// </summary>
        public ODSupplementDto getPrevsupplement(int accountNbr, string permitcd, short permityear, int seqno, short permitMm, short supNbr)
        {
            logger.debug("Entering OOQueryService.getPrevsupplement()");
            ODSupplementDto Dto = null;
            PermitProxy.ODSupplementDto eventParamDto = new PermitProxy.ODSupplementDto();
            PermitProxy.OOServiceClient client = null;
            try
            {
                client = getNewClient();
                Dto = eventParamDto.convertToCore(client.getPrevsupplementAsync(accountNbr, permitcd, permityear, seqno, permitMm, supNbr).Result);
            }

            catch (Exception e)
            {
                logger.fatal("Exception in OOQueryService.getPrevsupplement():" + e);
                throw new Exception("Exception in OOQueryService.getPrevsupplement():" + e.Message, e);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOQueryService.getPrevsupplement()");
            return Dto;
        }
        #endregion
    }
}
