/*
 * Validates payment carts and serves payment lookups for the payment query service. validatePay
 * runs the main check: business day and cash drawer state at the user's location, then payer and
 * delivery inputs, then rules on which invoice kinds may share a cart, then payer existence and
 * web-user drawers, and finally validatePaymentPlanCart. Problems are collected as messages in an
 * AppErrors object that the caller inspects, not thrown. Most other methods are thin wrappers over
 * injected DAO fields that log any exception and rethrow it wrapped with the method's name.
 * getInvPayMethodList builds a displayable list of payment methods for a cart, adding escrow,
 * refund and total rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Util = Utility.Standard.Util;
using Resources = Utility.Standard.Resources;
using ServiceLayer = EntServiceLayer.Standard.Service.IQuery;
using vo = Utility.Standard.Vo.Enterprise;
using DataLayer = GenDataLayer.Standard.Dao;
using EntDataLayer = EntDataLayer.Standard.Dao;
using outbound = EntUICOutbound.Standard;
using outboundr = EntUICOutbound.Standard.Service.IQuery;
using IRPDto = Utility.Standard.Dto.IRP;
using enumDto = Utility.Standard.Dto;
using dto = Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    using Util = Utility.Standard.Util;
    public partial class PaymentQueryService : ServiceLayer.IPaymentQueryService
    {
        /// <summary>
        /// Builds the list of messages that block or warn about paying the given cart. When the
        /// payer or delivery checks fail, only those cart errors are returned, without the
        /// business-day messages already gathered. A missing payer or a missing business day also
        /// returns early. Otherwise every message gathered, including those from
        /// validatePaymentPlanCart, is returned. Any exception is logged and rethrown wrapped,
        /// keeping the original as the inner exception.
        /// </summary>
        public AppErrors validatePay(string userId, string payerCan, string userType, string deliveryType, List<dto.EntInvoiceDto> cartInvoiceDtos, string deliveryVal, SessionContext context,DateTime recieptDt)
        {
            AppErrors appErrors = new AppErrors();
            // These web user ids stay empty unless userType is E or W, and the cash-drawer lookups
            // below receive them either way.
            string webUserIDIRP = "";
            string webUserIDOO = "";
            try
            {
                string busins_Get = context.LocId;
                #region Internal/External user payment
                // External sessions are checked as the configured web user at the configured web
                // location, so the business-day and drawer lookups below use that identity instead
                // of the session's.
                if (!context.IsInternal)
                {
                    userId = Util.Constants.UtilSettings.WebUserId;
                    busins_Get = Util.Constants.UtilSettings.WebUserLocation;
                }
                #endregion
                dto.CdLocationDto cdLocationDto = null;
                List<dto.MvBusinessDayDto> mvbusiDto = new List<dto.MvBusinessDayDto>();
                #region Business Day
                //User selected busines day should be in Open Status or INprocess status.
              
                String[] eventStatus = { "O", "P" };

                // Only the first returned row is treated as the selected business day in every
                // later check. An empty result drives both the no-business-day message here and
                // the early return further down.
                mvbusiDto = _mvBusinessDayDao.fetchBusinessDay(busins_Get, DateTime.MinValue, eventStatus);
                // LocName is read from this location for the ENTPAY06 and ENTCASH05 message text,
                // so those paths expect the lookup to return a row.
                cdLocationDto = _CdLocationDao.getCdLocation(DateTime.Now, busins_Get);
                if (mvbusiDto.Count == 0)
                {
                    // The message shows the first future business day returned. If none exists it
                    // shows today's date instead.
                    List<dto.MvBusinessDayDto> futureBuisDtos = _mvBusinessDayDao.getFutureBusinessDays(busins_Get, DateTime.Now);
                    string busnessDt = "";
                    if (futureBuisDtos != null && futureBuisDtos.Count > 0)
                    {
                        busnessDt = StringUtil.DateToString(futureBuisDtos[0].BusDt);
                    }
                    else
                    {
                        busnessDt = StringUtil.DateToString(System.DateTime.Now);
                    }
                    // Internal users get a message naming the date and location, while external
                    // users get the generic ENTPAY169 message.
                    if(context.IsInternal)
                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("ENTPAY06", new string[] { busnessDt, cdLocationDto.LocName }));
                    else
                    {
                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("ENTPAY169"));
                    }
                }
                #endregion
              

                //check if selected busines day is in progress then the cashDrawerDto status should be open else it gives error message
                if (mvbusiDto.Count > 0)
                {
                    // Only internal users are told that no open cash drawer exists for this user,
                    // location and status O. For external sessions, the web-user drawers are
                    // checked further down instead.
                    List<dto.MvCashDrDto> mvcashDrDtos = _mvCashDrDao.searchByUserIdLocIdBusDtStatus(userId, DateTime.MinValue, busins_Get, "O");
                    if (mvcashDrDtos == null || mvcashDrDtos.Count == 0 )
                    {

                        if(context.IsInternal)
                        {
                            appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("ENTPAY21", new string[] { StringUtil.DateToString(mvbusiDto[0].BusDt) }));
                        }
                    }

                    //Check whether the end time of the selected business day has already passed.
                    if (mvbusiDto[0].EndTs != System.DateTime.MinValue)
                    {
                        if (mvbusiDto[0].EndTs < DateTime.Now)
                        {
                            // The setting decides the AppError's second argument. A value of Y
                            // passes false, and any other value, including null, passes true.
                            string endTimeValidationType = Constants.UtilSettings.EndTime_Payment_ErrorMesageType_Warrring;
                            bool isOutError = false;                   
                            if(endTimeValidationType == "Y")
                            {
                                isOutError = false;

                            }else
                            {
                                isOutError = true;

                            }
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCASH05"), StringUtil.DateToString(mvbusiDto[0].BusDt), cdLocationDto.LocName), isOutError));
                        }
                    }

                    //Check whether the selected business day has not begun yet.
                    if (mvbusiDto[0].StartTs > DateTime.Now)
                    {
                        if(context.IsInternal)
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCASH53"),
                            StringUtil.DateToString(mvbusiDto[0].BusDt),
                            StringUtil.DateTimeToString(mvbusiDto[0].StartTs))));
                    }
                }

                // Payer-number and electronic-delivery errors are merged. If extractErrors reports
                // any, validation stops and only this set is returned.
                AppErrors cartErrors = validateCartPage(payerCan, recieptDt);
                //validate addtional info-
                cartErrors.addAppErrors(Constants.AppUtil.validateElectronicDelivery(deliveryType, deliveryVal));

                if (Constants.AppUtil.extractErrors(cartErrors) != null)
                {
                    return cartErrors;
                }

                // Holds the current userId, which is written back into userId for user type E
                // below.
                string backUpWebUserId = userId;

                AppErrors receiptErrors = new AppErrors();
                appErrors.addAppErrors(receiptErrors);

                // Each cart invoice goes into one of three counters. The first counts escrow, bond
                // or prepay descriptions. The second counts IRP invoices with a PSC Form 4
                // supplement. The third counts everything else, including every non-IRP invoice
                // whose description matches none of those words.
                int nonIRPPaymentPlanCount = 0;
                int IRPPaymentPlanCount = 0;
                int PscFom4PlanCount = 0;
                List<dto.EntInvoiceDto> cartInvDtos = cartInvoiceDtos;
                for (int i = 0; i < cartInvDtos.Count; i++)
                {
                    List<int> invoices = new List<int>();
                    // InvoiceNo is converted to int and wrapped in a one-item list, because the
                    // supplement lookup takes a list. Non-IRP invoices keep an empty supplement
                    // list.
                    invoices.Add(Convert.ToInt32(cartInvDtos[i].InvoiceNo));


                    List<IRPDto.SupplementDto> suppDtos = new List<IRPDto.SupplementDto>();
                    if (cartInvDtos[i].AppType == "IRP")
                    {
                        suppDtos = _irpQueryService.getSupplementByInvoiceNbrs(invoices);
                    }

                    // A negative amount due is reported only when the cart holds two or more
                    // invoices; a single negative invoice passes this check.
                    if (cartInvDtos[i].InvoiceAmtDueUsd < decimal.Zero)
                    {
                        if (cartInvDtos.Count >= 2)
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY48"));
                    }

                    if(StringUtil.containsIgnoreCase(cartInvDtos[i].Description, Constants.PayTypedESC.ESCROW) || StringUtil.containsIgnoreCase(cartInvDtos[i].Description, Constants.PayTypedESC.BOND)
                        || StringUtil.containsIgnoreCase(cartInvDtos[i].Description, Constants.PayTypedESC.PRE_PAY) )
                    {
                        nonIRPPaymentPlanCount++;
                    }
                    else
                    {
                        // An invoice counts as PSC Form 4 when any of its supplements has PSCForm4
                        // equal to Y.
                        if (suppDtos.Count > 0 && suppDtos.Where(a => a.PSCForm4 == "Y").ToList().Count > 0)
                        {
                            PscFom4PlanCount++;
                        }
                        else
                        {
                            IRPPaymentPlanCount++;
                        }
                      
                    }
                    // These mix checks run inside the loop after each invoice, so ENTPAY53 can be
                    // added more than once. For example, with a PSC Form 4 invoice followed by two
                    // regular invoices, the condition holds after the second and third invoices,
                    // giving two ENTPAY53 messages.
                    if(PscFom4PlanCount > 0 && ( nonIRPPaymentPlanCount >0 || IRPPaymentPlanCount >0) )
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY53"));
                    }

                    // With an escrow invoice and a regular invoice in a two-invoice cart, both
                    // counters reach 1 after the second invoice, so ENTPAY53 is added.
                    if (cartInvDtos.Count >= 2 && nonIRPPaymentPlanCount > 0 && IRPPaymentPlanCount > 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY53"));
                    }
                    // Two or more escrow, bond or prepay invoices in a multi-invoice cart also
                    // trigger ENTPAY53.
                    if (cartInvDtos.Count >= 2 && nonIRPPaymentPlanCount > 1)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY53"));
                    }
                }


                dto.EntClientDto entClientDto = new dto.EntClientDto();
                // Convert.ToInt32 throws FormatException for non-numeric text, which the catch
                // below wraps. When the cart validation above reports errors, the method has
                // already returned before reaching this line.
                entClientDto.can = Convert.ToInt32(payerCan);

                dto.EntClientDto payerClientDto = _entClientDao.getEntClientDto(entClientDto.can);

                // An unknown payer returns at once with ENTPAY27 naming the number, and drawer and
                // payment-plan checks are skipped.
                if (payerClientDto == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY27", new string[] { payerCan }));
                    return appErrors;
                }
                // User types E and W both load the configured IRP and OO web user ids. Type E also
                // writes the saved userId back.
                if (Util.StringUtil.equalsIgnoreCase(userType, "E"))
                {
                    userId = backUpWebUserId;
                    webUserIDIRP = Util.Constants.UtilSettings.webUserIDIRP;
                    webUserIDOO = Util.Constants.UtilSettings.webUserIDOO;

                }
                if (Util.StringUtil.equalsIgnoreCase(userType, "W"))
                {
                    webUserIDIRP = Util.Constants.UtilSettings.webUserIDIRP;
                    webUserIDOO = Util.Constants.UtilSettings.webUserIDOO;
                }

                // Three drawer lookups run: one for the validating user and one for each web user
                // id.
                dto.MvCashDrDto mvCashDtoInput = _mvCashDrDao.getOpenInprocessCashDrByUserId(userId);
                dto.MvCashDrDto mvCashDtoIRPInput = _mvCashDrDao.getOpenInprocessCashDrByUserId(webUserIDIRP);
                dto.MvCashDrDto mvCashDtoOOInput = _mvCashDrDao.getOpenInprocessCashDrByUserId(webUserIDOO);

                //If no business day is open, report the missing cash drawer.
                if (mvbusiDto.Count == 0)
                {
                    // Internal sessions need their own open drawer, while external sessions need
                    // both web-user drawers. In every case validation ends here without
                    // payment-plan checks when no business day was found.
                    if(mvCashDtoInput == null && context.IsInternal )
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY64"));
                    else if ((mvCashDtoIRPInput == null || mvCashDtoOOInput == null) && !context.IsInternal)
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY169"));
                    return appErrors;
                }

                // Payment-plan checks add their messages into the same appErrors, which is then
                // returned at the end.
                validatePaymentPlanCart(appErrors, string.Empty, false, cartInvoiceDtos, context);
            }
            catch (Exception ex)
            {
                // The error is logged as fatal, then rethrown with the message prefixed and the
                // original kept as the inner exception.
                logger.fatal(" Exception in PaymentCommandService.validatePay(): ", ex);
                throw new Exception("Exception in PaymentCommandService.validatePay(): " + ex.Message, ex);
            }
            return appErrors;
        }


        /// <summary>
        /// Validates cart page.
        /// </summary>
        /// <param name="payerCan">The payer customer number.</param>
        /// <param name="recieptDt">The receipt date.</param>
        /// <returns></returns>
        public AppErrors validateCartPage(string payerCan, DateTime recieptDt)
        {
            // A non-blank payer is checked as numeric, and a blank payer is checked as a required
            // field. In the blank case the value is passed as null when it converts to 0, so the
            // required check treats it as missing.
            AppErrors appErrors = new AppErrors();
            try
            {

                if (StringUtil.isNotBlank(payerCan))
                {
                    appErrors.addAppErrors(AppUtil.ValidateNumeric(payerCan, Resources.AppResources.lblPayerCustomer));
                    if (appErrors != null)
                    {
                        if(payerCan == "")
                        appErrors.addAppErrors(AppUtil.ValidateForRequiredField(Resources.AppResources.lblPayerCustomer, StringUtil.ConvertToInt(payerCan) == 0 ? null : payerCan));
                    }
                }
                else
                {
                    appErrors.addAppErrors(AppUtil.ValidateForRequiredField(Resources.AppResources.lblPayerCustomer, StringUtil.ConvertToInt(payerCan) == 0 ? null : payerCan));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.validateCartPage: " + ex.Message, ex);
                throw new Exception("Exception in PaymentCommandService.validateCartPage: " + ex.Message, ex);
            }
            return appErrors;
        }
        public dto.MvWebPayDto getMvWebPayDto(int webPayUid)
        {
            try
            {
                // Returns the DAO's web-pay record for the id unchanged; any exception is logged
                // and rethrown wrapped.
                return _MvWebPayDao.getMvWebPayDto(webPayUid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getMvWebPayDto() from database.", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getMvWebPayDto() from database." + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns an AppErrors with no messages added in this method, and logs entry and exit. An
        /// exception from the client lookup is logged and rethrown wrapped.
        /// </summary>
        public AppErrors validatePayPageForRefund(int can, String overpaymentfor, string userName)
        {
            logger.debug("Entering PaymentCommandService.validatePayPageForRefund()");
            AppErrors appErrors = new AppErrors();
            try
            {
                dto.EntClientDto entClientDto = _entClientDao.getEntClientDto(can);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.validatePayPageForRefund():" + ex);
                throw new Exception("Exception in PaymentCommandService.validatePayPageForRefund():" + ex.Message, ex);
            }
            logger.debug("Exiting PaymentCommandService.validatePayPageForRefund()");
            return appErrors;
        }

        public List<dto.MvCustCrEscrowDto> getMvCustCrEscrowDtosAll(int accountNo)
        {
            logger.debug("Entering PaymentCommandService.getMvCustCrEscrowDtosAll()");
            // The empty list is replaced by the DAO result, so it is returned only if the lookup
            // is never assigned.
            List<dto.MvCustCrEscrowDto> mvCrDtosAll = new List<dto.MvCustCrEscrowDto>();
            try
            {
                mvCrDtosAll = _MvCustCrEscrowDao.getMvCustCrEscrowDtosAll(accountNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.getMvCustCrEscrowDtosAll():" + ex);
                throw new Exception("Exception in PaymentCommandService.getMvCustCrEscrowDtosAll():" + ex.Message, ex);
            }
            logger.debug("Exiting PaymentCommandService.getMvCustCrEscrowDtosAll()");
            return mvCrDtosAll;
        }

        /// <summary>
        /// Returns the DAO's total paid for the cart in the given currency, starting from 0.
        /// </summary>
        public decimal getTotalPaidAmount(int cartId, string currencyType)
        {
            decimal totalAmount = 0;
            try
            {
                totalAmount = _mvFinPayMethodDao.getTotalPayAmountByCartId(cartId, currencyType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getTotalPaidAmount().", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getTotalPaidAmount()." + ex.Message, ex);
            }
            return totalAmount;
        }

        /// <summary>
        /// Fetches the cart's paid invoices, then sets each one's Name through a business-client
        /// lookup and stamps the cart id on it. This makes one extra database call per invoice.
        /// </summary>
        public List<dto.EntInvoiceDto> getMcsPaidInvoiceDtosGivenCartId(int cartId)
        {
            List<dto.EntInvoiceDto> entInvoiceDtos = null;
            try
            {
                entInvoiceDtos = _EntInvoiceDao.getMcsPaidInvoiceDtosGivenCartId(cartId);
                foreach (dto.EntInvoiceDto item in entInvoiceDtos)
                {
                    item.Name = getNameFromCAN(item.AccountNo);
                    item.CartId = cartId;
                }
            }
            catch (Exception ex)
            {
                logger.fatal(" Exception in PaymentCommandService.getMcsPaidInvoiceDtosGivenCartId(): ", ex);
                throw new Exception("Exception in PaymentCommandService.getMcsPaidInvoiceDtosGivenCartId(): " + ex.Message, ex);
            }
            return entInvoiceDtos;
        }

        /// <summary>
        /// Returns the business client's BussName for the account number, or an empty string when
        /// no business client is found.
        /// </summary>
        private String getNameFromCAN(int can)
        {
            string name = "";
            try
            {
                dto.BusinessClientDto busDto = _entClientDao.getBusinessClientDtoByCan(can);

                if (busDto != null)
                {
                    name = busDto.BussName;
                }
                else
                {
                    name = "";
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getNameFromCAN() from database.", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getNameFromCAN() from database." + ex.Message, ex);
            }
            return name;
        }

        /// <summary>
        /// Checks whether a prepaid payment may be made for the account and application type.
        /// PREPAID11 is added when the given client's PrePaidF is N. Two escrow queries then look
        /// for pending rows with the clearance and activity status codes chosen by application
        /// type. Any rows from the clearance query add PREPAID21, and any from the activity query
        /// add PREPAID22, each with fullAppType in the message.
        /// </summary>
        public AppErrors validatePrepaid(int can, string appType, string fullAppType, dto.EntClientDto entclientDto)
        {
            logger.debug("Entering PaymentCommandService.validatePrepaid()");
            AppErrors appErrors = new AppErrors();
            List<string> appType1 = new List<string>();
            List<int> invoiceUid = new List<int>();
            List<string> clearanceStatus = new List<string>();
            List<string> activitystatus = new List<string>();
            try
            {
                // appType1 holds only appType, so Contains("IRP") is true only when appType equals
                // IRP exactly.
                appType1.Add(appType);
                if (appType1.Contains("IRP"))
                {
                    clearanceStatus.Add("CIIPR");
                    activitystatus.Add("UIIPR");
                }
                else
                {
                    activitystatus.Add("UIOPR");
                    clearanceStatus.Add("CIOPR");
                }
                if (entclientDto != null)
                {
                    if (entclientDto.PrePaidF == "N")
                    {
                        appErrors.addAppError(string.Format(Util.Constants.UtilSettings.ErrorMessages("PREPAID11"), entclientDto.can.ToString()));
                    }
                }

                // The invoice id list is always empty here. The PENDING indicator and both flags
                // are passed unchanged to the DAO; only the status list differs between the two
                // queries.
                List<dto.MvCustCrEscrowDto> mvcustEscrowDtoPrepaid = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList
                (can, appType1, invoiceUid, clearanceStatus, Util.Constants.paymentStatusInd.PENDING, true, false);

                List<dto.MvCustCrEscrowDto> mvcustEscrowDtoPrepaid1 = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList
                 (can, appType1, invoiceUid, activitystatus, Util.Constants.paymentStatusInd.PENDING, true, false);
               
                // Both branches add the same PREPAID21 message with fullAppType, whatever the
                // application type.
                if (mvcustEscrowDtoPrepaid.Count > 0)
                {
                    if (appType == "IRP")
                    {
                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("PREPAID21", new string[] { fullAppType }));
                    }
                    else
                    {
                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("PREPAID21", new string[] { fullAppType }));
                    }
                }
                if (mvcustEscrowDtoPrepaid1.Count > 0)
                {
                    if (appType == "IRP")
                    {
                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("PREPAID22", new string[] { fullAppType }));
                    }
                    else
                    {
                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("PREPAID22", new string[] { fullAppType }));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.validatePrepaid():" + ex);
                throw new Exception("Exception in PaymentCommandService.validatePrepaid():" + ex.Message, ex);
            }
            logger.debug("Exiting PaymentCommandService.validatePrepaid()");
            return appErrors;
        }

        /// <summary>
        /// Returns the DAO's payment-method rows for the financial transaction, or rethrows any
        /// failure wrapped.
        /// </summary>
        public List<dto.MvFinPayMethodDto> getMvFinPayDtos(int finTranId)
        {
            logger.debug("Entering PaymentCommandService.getMvFinPayDtos()");
            List<dto.MvFinPayMethodDto> mvFinPayMethodDtos = null;
            try
            {
                mvFinPayMethodDtos = _mvFinPayMethodDao.getMvFinPayMethodDtos  (finTranId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.getMvFinPayDtos():" + ex);
                throw new Exception("Exception in PaymentCommandService.getMvFinPayDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting PaymentCommandService.getMvFinPayDtos()");
            return mvFinPayMethodDtos;
        }

        /// <summary>
        /// Returns the supplement the DAO finds for the account and invoice number, for the payment
        /// report.
        /// </summary>
        public IRPDto.SupplementDto getSuppDtoFprPaymentReport(int accountNo, string invoiceNo)
        {
            logger.debug("Entering PaymentCommandService.getSuppDtoFprPaymentReport()");
            IRPDto.SupplementDto mvPayDto = null;
            try
            {
                mvPayDto = _mvFinPayMethodDao.getSuppDtoFprPaymentReport(accountNo, invoiceNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.getSuppDtoFprPaymentReport().", ex);
                throw new Exception("Exception while fetching PaymentCommandService.getSuppDtoFprPaymentReport()." + ex.Message, ex);
            }
            return mvPayDto;
        }

        /// <summary>
        /// Passes paging and sorting inputs to the DAO; totalCount is passed by ref so the DAO call
        /// can write the total row count back to the caller.
        /// </summary>
        public DataSet getDatasetForPaymentReport(int finTranId, int currentindex, string sortExpression, vo.SortDirection SortDirection, ref int totalCount)
        {
            logger.debug("Entering PaymentCommandService : getDatasetForPaymentReport()");

            DataSet dsRecentActivity = null;
            try
            {
                dsRecentActivity = _mvFinPayMethodDao.getDatasetForPaymentReport(finTranId, currentindex, sortExpression, SortDirection, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Entering ActivityLogServiceImpl : getDatasetForPaymentReport()" + ex.Message, ex);
                throw new Exception("Error in ActivityLogServiceImpl:getDatasetForPaymentReport() " + ex.Message, ex);
            }
            logger.debug("Entering ActivityLogServiceImpl : getDatasetForPaymentReport()");
            return dsRecentActivity;

        }

        /// <summary>
        /// Forwards the session, paging, sorting, search criteria, supplement statuses and the
        /// by-ref totalCount to the post-payment DAO search.
        /// </summary>
        public DataSet getPostPaymentDtosSearch(SessionContext context, int CurrentIndex, int BlockSize, string SortExpression, vo.SortDirection SortDirection, vo.PostPaymentSearchDto postPaymentDto,List<String> supplementStatus, ref int totalCount, bool isFromPostPayment=false)
        {
            logger.debug("Entering in PaymentCommandService.getPostPaymentDtosSearch()");
            DataSet dstPostPaymentDtos = null;
            try
            {
                dstPostPaymentDtos = _PostPaymentDao.getPostPaymentDtosSearch(context,CurrentIndex, BlockSize, SortExpression, SortDirection, postPaymentDto, supplementStatus, ref totalCount, isFromPostPayment);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.getPostPaymentDtosSearch():" + ex.Message);
                throw new Exception("Exception in PaymentCommandService.getPostPaymentDtosSearch():" + ex.Message,ex);
            }
            logger.debug("Exiting of PaymentCommandService.getPostPaymentDtosSearch()");
            return dstPostPaymentDtos;
        }

        /// <summary>
        /// For each invoice with a positive number that is found in the cart-invoice-payment
        /// lookup, ENTPAY47 is added with the invoice number and the found InvId. Invoices numbered
        /// 0 or less are skipped.
        /// </summary>
        public AppErrors validateForCartRemove(List<dto.EntInvoiceDto> entInvoiceDto)
        {
            logger.debug("Entering PaymentCommandService.validateForCartRemove()");
            AppErrors appError = new AppErrors();
            try
            {
                for (int count = 0; count < entInvoiceDto.Count; count++)
                {
                    if (entInvoiceDto[count].InvoiceNo > 0)
                    {
                        dto.MvCartInvPayDto dtoIdInvId = _MvCartInvPayDao.getDtoIvoicIdDepINVID(entInvoiceDto[count].InvoiceNo);
                        if (dtoIdInvId != null)
                        {
                            appError.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY47",new string[] { entInvoiceDto[count].InvoiceNo.ToString(), dtoIdInvId.InvId.ToString() }));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.validateForCartRemove():" + ex);
                throw new Exception("Exception in PaymentCommandService.validateForCartRemove():" + ex.Message, ex);
            }
            logger.debug("Exiting PaymentCommandService.validateForCartRemove()");
            return appError;
        }

        public List<dto.MvFinPayMethodDto> getMvFinPayMethodDtos(int finTransId)
        {
            logger.debug("Entering PaymentCommandService.getMvFinPayMethodDtos()");
            // The empty list is replaced by the DAO result on success.
            List<dto.MvFinPayMethodDto> mvFinPayMethodDtos = new List<dto.MvFinPayMethodDto>();
            try
            {
                mvFinPayMethodDtos = _mvFinPayMethodDao.getMvFinPayMethodDtos(finTransId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.getMvFinPayMethodDtos():" + ex);
                throw new Exception("Exception in PaymentCommandService.getMvFinPayMethodDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting PaymentCommandService.getMvFinPayMethodDtos()");
            return mvFinPayMethodDtos;
        }

        /// <summary>
        /// Builds the payment-method rows for a cart from the given list. When the cart has invoice
        /// payments, it adds escrow rows and an optional refund row, relabels cash change, and
        /// appends a Total row. The Total row reuses mvFinPayMethodDtoUs, whose PayAmt and
        /// PaymentType are overwritten.
        /// </summary>
        public List<dto.MvFinPayMethodDto> getInvPayMethodList(List<dto.MvFinPayMethodDto> finalpaymenttypesList, dto.MvFinPayMethodDto mvFinPayMethodDtoUs,
           int CartId)
        {
            List<dto.MvInvPayDto> mvInvPayDtosList = _cashDrawerQueryService.getInvPayDtosGivenCartId(CartId, true);
            List<dto.MvFinPayMethodDto> finalresult = new List<dto.MvFinPayMethodDto>();
            // ToList makes a new list, so rows added below do not reach the caller's list. The
            // items are shared, though, so the cash-change relabel changes the caller's objects
            // too.
            finalresult = finalpaymenttypesList.ToList();
            decimal cashChange = 0;
            // With no invoice payments for the cart, no escrow or refund rows are added, and only
            // the relabel and Total steps run.
            if (mvInvPayDtosList.Count > 0)
            {
                Dictionary<string, string> dictionaryResCodesAndDesc = Constants.EscrowReasonCodes.EscrowReasonCodesDesc;
                // Only the first invoice payment's FinTransId is used, and .Value throws
                // InvalidOperationException when it is null.
                List<dto.MvCustCrEscrowDto> mvCustCrEscrowDtosList = getMvCustCrEscrowDtosByFinalcialTransId(mvInvPayDtosList[0].FinTransId.Value);
                mvCustCrEscrowDtosList =
                    mvCustCrEscrowDtosList.Where(
                        a =>
                        a.EscrowReason == Constants.EscrowReasonCodes.PAYMENT_COLLECTION ||
                        a.EscrowReason == Constants.EscrowReasonCodes.NEGATIVE_PAYMENT).ToList();
                if (mvCustCrEscrowDtosList.Count > 0)
                {
                    foreach (dto.MvCustCrEscrowDto mvCustCrEscrowDto in mvCustCrEscrowDtosList)
                    {
                        // Only rows where the current credit exceeds the previous one are listed,
                        // and their amount is previous minus current. For example, with CrAmtPrev
                        // 100 and CrAmtCur 150 the row gets PayAmt -50.
                        if (mvCustCrEscrowDto.CrAmtCur - mvCustCrEscrowDto.CrAmtPrev > 0)
                        {
                            dto.MvFinPayMethodDto mvFinPayMeDto = new dto.MvFinPayMethodDto();
                            mvFinPayMeDto.PayAmt = mvCustCrEscrowDto.CrAmtPrev - mvCustCrEscrowDto.CrAmtCur;
                            // Both dictionary lookups throw KeyNotFoundException when the escrow
                            // pay type or reason has no entry.
                            mvFinPayMeDto.PaymentType = Constants.EscrowWithdescription.EscrowWithdesc[mvCustCrEscrowDto.EscrowPayType] + " - " +
                                mvCustCrEscrowDto.EscrowNbr;
                            mvFinPayMeDto.PayRefNbr = dictionaryResCodesAndDesc[mvCustCrEscrowDto.EscrowReason.ToString()];
                            finalresult.Add(mvFinPayMeDto);
                        }
                    }
                }
                // Only the first refund detail is used, and its USD refund amount is negated, so a
                // refund of 20 becomes a row of -20.
                dto.McsRefundTransDto[] mcsRefundTransDto = _refundTransQueryService.getRefundDetailForInquiry(mvInvPayDtosList[0].FinTransId.Value);
                if (mcsRefundTransDto != null && mcsRefundTransDto.Length > 0)
                {
                    dto.MvFinPayMethodDto mvMethodDto = new dto.MvFinPayMethodDto();
                    mvMethodDto.PayAmt = mcsRefundTransDto[0].RefundMUsd * -1;
                    mvMethodDto.PaymentType = "Refund";
                    mvMethodDto.PayRefNbr = "OVERPAYMENT";
                    finalresult.Add(mvMethodDto);
                }
            }
            for (int j = 0; j < finalresult.Count; j++)
            {
                // A Cash row referenced CHANGE is renamed Cash-CHANGE and its reference cleared.
                if (finalresult[j].PayRefNbr == "CHANGE" && finalresult[j].PaymentType == "Cash")
                {
                    finalresult[j].PaymentType = finalresult[j].PaymentType + "-" + finalresult[j].PayRefNbr;
                    finalresult[j].PayRefNbr = "";
                }
                // The running total includes every row: the given payment methods plus any escrow
                // and refund rows added above.
                cashChange += finalresult[j].PayAmt;
            }
            // The total is rounded to two decimals by formatting and re-parsing. For example,
            // 12.3456 becomes "12.35" and then 12.35.
            mvFinPayMethodDtoUs.PayAmt = StringUtil.ConvertToDecimal(cashChange.ToString("0.00"));
            mvFinPayMethodDtoUs.PaymentType = "Total";
            finalresult.Add(mvFinPayMethodDtoUs);
            return finalresult;
        }
    }
}
