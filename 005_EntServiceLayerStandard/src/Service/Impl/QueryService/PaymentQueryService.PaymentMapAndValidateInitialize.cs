/*
 * Builds the data a payment screen needs for a cart and checks whether the current user may start
 * taking payments. getPaymentMapGivenCartId loads the cart, its invoices ordered by payment
 * priority, a report object per invoice with customer names and fee override rows, then the
 * payer's credit and prepaid escrow lists, and puts each result under a fixed string key in one
 * map. Most of the small lookups wrap a single DAO call, log a fatal message and rethrow a new
 * Exception that wraps the original. validateInitialize checks invoices, open cash drawers and
 * business-day status in turn, collects messages in AppErrors, and returns early on the invoice
 * and drawer failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.Service;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using EntUICOutbound.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class PaymentQueryService : IPaymentQueryService
    {
        public CelticMap getPaymentMapGivenCartId(int cartId, int payRefId, List<string> paymentTypes,
            string cmvsFunction, SessionContext context)
        {
            // Callers read the results by these keys: MV_CART, ENTINVOICEDTOS, INVOICEVOS,
            // MV_CUST_CR_ESCROW, MV_CUST_PRE_PAID, MV_CUST_AVAILABLE_PRE_PAID and EntClient, in
            // the order they are put below.
            CelticMap map = new CelticHashMap();
            try
            {
                // The cart is used again later for PayerCan, so a null cart leads to a
                // NullReferenceException there, which the catch block logs and rethrows wrapped.
                MvCartDto mvCartDto = _MvCartDao.getByKey(cartId);
                map.put("MV_CART", mvCartDto);

                List<EntInvoiceDto> mvInvoiceDtos = null;
                if (StringUtil.equalsIgnoreCase(cmvsFunction, "POST_PAYMENT"))
                {
                    mvInvoiceDtos = _EntInvoiceDao.getMvInvoiceDtosGivenCartId(cartId);
                }
                else
                {
                    mvInvoiceDtos = _EntInvoiceDao.getMvInvoiceDtosGivenCartId(cartId);
                }

                List<InvoiceReportVO> mvInvoiceVos = new List<InvoiceReportVO>();
                // The cart-invoice-payment rows are fetched with cartId and 0 as the second
                // argument; they supply the PriorityId used to order the invoices.
                List<MvCartInvPayDto> mvCartInvPayDtos = _MvCartInvPayDao.getMvCartInvPayDtosbyCartIdOrInvId(cartId,0);
                // This inner join replaces the invoice list, keeping only invoices whose InvoiceNo
                // matches some row's InvId and ordering them by that row's PriorityId. For
                // example, invoices 10 and 20 with rows (InvId 20, priority 1) and (InvId 10,
                // priority 2) come out as 20 then 10. An invoice matched by two rows appears
                // twice, and an invoice with no row is dropped from everything that follows.
                mvInvoiceDtos = (from a in mvInvoiceDtos
                    join cartInvPayDto in mvCartInvPayDtos on a.InvoiceNo equals cartInvPayDto.InvId 
                      orderby cartInvPayDto.PriorityId
                    select a).ToList();
                foreach (var invoiceDto in mvInvoiceDtos)
                {
                    InvoiceReportVO invoiceVo = new InvoiceReportVO();
                    invoiceVo.InvId =  invoiceDto.InvoiceNo.ToString();
                    invoiceVo.PayDt = StringUtil.DateToString(invoiceDto.InvoiceDt);
                    invoiceVo.SrvcFeeAmt = invoiceDto.CART_PAY_AMT_CAD;
                    invoiceVo.SrvcFeeAmtUs = invoiceDto.CART_PAY_AMT_USD;
                    // Rounds the USD amount to a whole number, with halves going away from zero:
                    // 12.5 becomes 13 and -12.5 becomes -13, where the default banker's rounding
                    // would give 12 and -12.
                    invoiceVo.SrvcFeeAmtUsRound = Math.Round(invoiceDto.CART_PAY_AMT_USD, MidpointRounding.AwayFromZero);

                    // The client is looked up by the invoice's AccountNo and used at once, so a
                    // missing client throws here and aborts the whole map.
                    BusinessClientDto businessClientDto = _entClientDao.getBusinessClientDtoByCan(invoiceDto.AccountNo);
                    invoiceVo.CustomerName = businessClientDto.BussName;
                    invoiceVo.CustomerName2 = businessClientDto.dbaName;
                    invoiceVo.NameSuffix = businessClientDto.NameSuffix;
                    invoiceVo.FirstName = businessClientDto.FirstName;
                    invoiceVo.MiddleName = businessClientDto.MiddleName;
                    invoiceVo.LastName = businessClientDto.LastName;

                    // Builds one override row per service transaction fee of the invoice. This is
                    // the same row-building logic as ForFeesOverrideGrid below, so a change to one
                    // may need to be made in the other.
                    List<FeeOverrideVO> feeOverrideVoList = new List<FeeOverrideVO>();
                    var mvSrvcTransFeeDtoList = _MvSrvcTransFeeDao.getMvSrvcTransFeeDtoByInvId(invoiceDto.InvoiceNo);
                    foreach (var mvSrvcTransFeeDto in mvSrvcTransFeeDtoList)
                    {
                        var feeOverrideVO = new FeeOverrideVO();
                        feeOverrideVO.InvId = invoiceVo.InvId;
                        feeOverrideVO.TransType = mvSrvcTransFeeDto.SrvcTransFeeType;
                        feeOverrideVO.SrvcTransId = mvSrvcTransFeeDto.SrvcTransId;
                        feeOverrideVO.SrvcTransFeeType = mvSrvcTransFeeDto.SrvcTransFeeType;
                        feeOverrideVO.SrvcTransGlCode = mvSrvcTransFeeDto.SrvcTransGlCd;
                        feeOverrideVO.GlcodeDesc = null;
                        feeOverrideVO.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt;
                        // The override amount starts equal to the fee, so AdjDiffAmt is always
                        // zero when the row is created; any difference appears only after a caller
                        // changes OverrideAmt.
                        feeOverrideVO.OverrideAmt = mvSrvcTransFeeDto.SrvcFeeAmt;
                        feeOverrideVO.AdjDiffAmt = feeOverrideVO.OverrideAmt - feeOverrideVO.SrvcFeeAmt;
                        feeOverrideVO.FeeOverrideFlag = false;
                        feeOverrideVO.FeeOverrideWithUserId = false;

                        // The fee type is looked up by the fee's SrvcTransFeeNm for the current
                        // date; a null result leaves both override flags false.
                        var cdSrvcFeeTypeDto = _CdSrvcFeeTypeDao.getForCurrentDate(mvSrvcTransFeeDto.SrvcTransFeeNm);
                        // Both flags become true only when a fee type exists and its OrSupervisorF
                        // equals "Y" ignoring case; in every other case both stay false.
                        if (cdSrvcFeeTypeDto != null && StringUtil.equalsIgnoreCase(cdSrvcFeeTypeDto.OrSupervisorF,"Y"))
                        {
                            feeOverrideVO.FeeOverrideFlag = true;
                            if(StringUtil.equalsIgnoreCase(cdSrvcFeeTypeDto.OrSupervisorF,"Y")){
                                feeOverrideVO.FeeOverrideWithUserId = true;
                            }
                            else{
                                feeOverrideVO.FeeOverrideWithUserId = false;
                            }
                        }

                        feeOverrideVoList.Add(feeOverrideVO);
                    }
                    invoiceVo.FeeOverrideVOs = feeOverrideVoList;
                    invoiceVo.PgmArea = invoiceDto.ProgramArea;
                    // For IRP invoices the displayed program area comes from a '#'-separated
                    // string: index 1 when the user's language preference is "F", otherwise index
                    // 0. For example "A#B" shows "B" to an "F" user and "A" to others. A null or
                    // blank result falls back to the invoice Description.
                    if (invoiceDto.ProgramArea == "IRP")
                    {
                        string progArea = _ooPostPaymentQueryService.getprogAreabyInvId(invoiceDto.InvoiceNo);
                        if (progArea != null)
                        {
                            string[] progareaarray = progArea.Split('#');
                            progArea = context.UserLanguagePref.Equals("F") ?  progareaarray[1] : progareaarray[0];
                        }
                        if (!StringUtil.isBlank(progArea))
                        {
                            invoiceVo.PgmArea = progArea;
                        }
                        else
                        {
                            invoiceVo.PgmArea = invoiceDto.Description;
                        }
                    }
                    else
                    {
                        // Non-IRP invoices always show the Description, replacing the ProgramArea
                        // assigned a few lines above.
                        invoiceVo.PgmArea = invoiceDto.Description;
                    }
                    mvInvoiceVos.Add(invoiceVo);
                }

                // Stores the filtered and reordered invoice list, not the list first returned by
                // the DAO, so indexes here line up with INVOICEVOS.
                map.put("ENTINVOICEDTOS", mvInvoiceDtos);
                map.put("INVOICEVOS", mvInvoiceVos);
               

                List<String> programAreas = new List<string>();
                List<int> invoiceNos = new List<int>();
                List<String> customerNormalTypes = new List<string>();
                List<String> customerPrePaidTypes = new List<string>();
                List<string> customerNormalTypes_financial = new List<string>();
                List<string> customerPrePaidTypes_financial = new List<string>();
                // A comma-separated setting value, read once per call.
                var allowed_escrow_types = Constants.UtilSettings.escrow_types_allowed_for_all_application_payment;

                var allowed_apps = allowed_escrow_types.Split(',');

                for (int i = 0; i < mvInvoiceDtos.Count; i++)
                {

                    // Takes the first space-separated word of each ProgramArea, so "IRP Renewal"
                    // gives "IRP"; programAreas holds each word once, while invoiceNos keeps one
                    // entry per invoice, duplicates included.
                    var app_indic = mvInvoiceDtos[i].ProgramArea.Split(' ')[0];

                    if (!programAreas.Contains(app_indic))
                    {
                        programAreas.Add(app_indic);
                    }
                    invoiceNos.Add(mvInvoiceDtos[i].InvoiceNo);
                }

                // The setting value is added as it stands, as one entry, so the escrow queries
                // below always receive it among programAreas even when the cart has no invoices.
                if (!programAreas.Contains(allowed_escrow_types))
                {

                    programAreas.Add(allowed_escrow_types);
                }

                // If any invoice's first program-area word is "IRP", one set of four type codes is
                // used for the whole cart; otherwise the other set is used. Each of the four lists
                // ends up holding exactly one code.
                if (programAreas.Contains("IRP"))
                {
                    customerPrePaidTypes_financial.Add("UIIPR");
                    customerPrePaidTypes.Add("CIIPR");

                    customerNormalTypes_financial.Add("UIISC");
                    customerNormalTypes.Add("CIISC");
                }
                else
                {
                    customerNormalTypes.Add("CIOSC");
                    customerNormalTypes_financial.Add("UIOSC");

                    customerPrePaidTypes_financial.Add("UIOPR");
                    customerPrePaidTypes.Add("CIOPR");
                }

               
                var paymentTypesUI = paymentTypes.Where(a => a.StartsWith("UI")).ToList();
                var paymentTypesCI = paymentTypes.Where(a => a.StartsWith("CI")).ToList();

                // Normal credits come from two queries that share payer, areas, invoices and the
                // AVIALABLE status and differ only in the type list; the second result is appended
                // to the first, so entries of the first type come first.
                List<MvCustCrEscrowDto> availableCreditsNormal = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(mvCartDto.PayerCan, programAreas, invoiceNos, customerNormalTypes, Constants.paymentStatusInd.AVIALABLE, true, false);
                List<MvCustCrEscrowDto> availableCreditsNormal1 = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(mvCartDto.PayerCan, programAreas, invoiceNos, customerNormalTypes_financial, Constants.paymentStatusInd.AVIALABLE, true, false);
                availableCreditsNormal.AddRange(availableCreditsNormal1);

                map.put("MV_CUST_CR_ESCROW", availableCreditsNormal);
                // Prepaid escrow is fetched the same way but with PENDING status, again as two
                // queries joined into one list.
                List<MvCustCrEscrowDto> availableCreditsPrePaid = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrPrePaidEscrowDtoList(mvCartDto.PayerCan, programAreas, invoiceNos, customerPrePaidTypes, Constants.paymentStatusInd.PENDING, true, false);
                List<MvCustCrEscrowDto> availableCreditsPrePaid1 = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrPrePaidEscrowDtoList(mvCartDto.PayerCan, programAreas, invoiceNos, customerPrePaidTypes_financial, Constants.paymentStatusInd.PENDING, true, false);

                availableCreditsPrePaid.AddRange(availableCreditsPrePaid1);
                map.put("MV_CUST_PRE_PAID", availableCreditsPrePaid);


                // Repeats the prepaid queries with AVIALABLE instead of PENDING; this separate
                // list is what is stored as MV_CUST_AVAILABLE_PRE_PAID.
                var effectivePaidDates = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrPrePaidEscrowDtoList(mvCartDto.PayerCan, programAreas, invoiceNos, customerPrePaidTypes, Constants.paymentStatusInd.AVIALABLE, true, false);
                var effectivePaidDates1 = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrPrePaidEscrowDtoList(mvCartDto.PayerCan, programAreas, invoiceNos, customerPrePaidTypes_financial, Constants.paymentStatusInd.AVIALABLE, true, false);
                effectivePaidDates.AddRange(effectivePaidDates1);


                map.put("MV_CUST_AVAILABLE_PRE_PAID", effectivePaidDates);
                var entClientDto = _entClientDao.getEntClientDto(mvCartDto.PayerCan);
                map.put("EntClient", entClientDto);
            }
            catch (Exception x)
            {
                // Any failure above, including a null cart or client, is logged with cartId and
                // payRefId and rethrown wrapped; payRefId is used only in these messages, and no
                // partly filled map is returned.
                logger.fatal("Exception while fetching PaymentCommandService.getPaymentMapGivenCartId() " + x.Message + " : cartId: " + cartId.ToString() + " : payRefId: " + payRefId.ToString(), x);
                throw new Exception("Exception while fetching PaymentCommandService.getPaymentMapGivenCartId() " + x.Message + " : cartId: " + cartId.ToString() + " : payRefId: " + payRefId.ToString(), x);
            }
            finally { }
            return map;
        }

        /// <summary>
        /// Returns the DAO's value directly; on failure it logs and rethrows wrapped, so the
        /// initial 0 is returned only when the DAO itself returns nothing different.
        /// </summary>
        public int getPayRefIdGivenCartId(int cartId)
        {
            int payRefId = 0;
            try
            {
                payRefId = _MvInvPayDao.getPayRefIdGivenCartId(cartId);
            }
            catch (Exception x)
            {
                logger.fatal(" Exception in PaymentCommandService.getPayRefIdGivenCartId(): ", x);
                throw new Exception("Exception in PaymentCommandService.getPayRefIdGivenCartId(): " + x.Message, x);
            }
            finally { }
            return payRefId;
        }


        /// <summary>
        /// The empty list is replaced by whatever the DAO returns, so the result is the DAO's list,
        /// not this initial one.
        /// </summary>
        public List<MvFinPayMethodDto> getPaymentListByFinTransId(int payRefId)
        {
            List<MvFinPayMethodDto> mvFinPayMethodDtos = new List<MvFinPayMethodDto>();
            try
            {
                mvFinPayMethodDtos = _mvFinPayMethodDao.getPaymentListByFinTransId(payRefId);
            }
            catch (Exception x)
            {
                logger.fatal(" Exception in PaymentCommandService.getPaymentListByFinTransId(): ", x);
                throw new Exception("Exception in PaymentCommandService.getPaymentListByFinTransId(): " + x.Message, x);
            }
            finally { }
            return mvFinPayMethodDtos;
        }

        /// <summary>
        /// Returns the DAO result as is; a failure is logged and rethrown wrapped, and the exit
        /// debug line is written only on success.
        /// </summary>
        public List<MvWebPayDto> getWebPaymentByPayRefNbr(int payRefId)
        {
            logger.debug("Entering at PaymentCommandService.getWebPaymentByPayRefNbr()");
            List<MvWebPayDto> mvWebPayDtos = null;
            try
            {
                mvWebPayDtos = _MvWebPayDao.getWebPaymentByPayRefNbr(payRefId);
            }
            catch (Exception x)
            {
                logger.fatal("Exception at PaymentCommandService.getWebPaymentByPayRefNbr() while fetching supp fee : ", x);
                throw new Exception("Exception at PaymentCommandService.getWebPaymentByPayRefNbr() while fetching supp fee : " + x.Message, x);
            }
            logger.debug("Exiting from PaymentCommandService().getWebPaymentByPayRefNbr()");
            return mvWebPayDtos;
        }

        /// <summary>
        /// Builds the fee override grid for a single invoice using the same rules as the loop in
        /// getPaymentMapGivenCartId: AdjDiffAmt starts at zero, and both flags are set only when
        /// the current-date fee type has OrSupervisorF "Y". There is no try/catch here, so DAO
        /// exceptions reach the caller unwrapped.
        /// </summary>
        public List<FeeOverrideVO> ForFeesOverrideGrid(int invId)
        {
            List<FeeOverrideVO> feeOverrideVoList = new List<FeeOverrideVO>();

            var mvSrvcTransFeeDtoList = _MvSrvcTransFeeDao.getMvSrvcTransFeeDtoByInvId(invId);

            foreach (var mvSrvcTransFeeDto in mvSrvcTransFeeDtoList)
            {
                var feeOverrideVO = new FeeOverrideVO();
                feeOverrideVO.InvId = invId.ToString();
                feeOverrideVO.TransType = mvSrvcTransFeeDto.SrvcTransFeeType;
                feeOverrideVO.SrvcTransId = mvSrvcTransFeeDto.SrvcTransId;
                feeOverrideVO.SrvcTransFeeType = mvSrvcTransFeeDto.SrvcTransFeeType;
                feeOverrideVO.SrvcTransGlCode = mvSrvcTransFeeDto.SrvcTransGlCd;
                feeOverrideVO.GlcodeDesc = null;
                feeOverrideVO.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt;
                feeOverrideVO.OverrideAmt = mvSrvcTransFeeDto.SrvcFeeAmt;
                feeOverrideVO.AdjDiffAmt = feeOverrideVO.OverrideAmt - feeOverrideVO.SrvcFeeAmt;
                feeOverrideVO.FeeOverrideFlag = false;
                feeOverrideVO.FeeOverrideWithUserId = false;

                var cdSrvcFeeTypeDto = _CdSrvcFeeTypeDao.getForCurrentDate(mvSrvcTransFeeDto.SrvcTransFeeNm);
                if (cdSrvcFeeTypeDto != null && StringUtil.equalsIgnoreCase(cdSrvcFeeTypeDto.OrSupervisorF,"Y"))
                {
                    feeOverrideVO.FeeOverrideFlag = true;
                    if (StringUtil.equalsIgnoreCase(cdSrvcFeeTypeDto.OrSupervisorF, "Y"))
                    {
                        feeOverrideVO.FeeOverrideWithUserId = true;
                    }
                    else
                    {
                        feeOverrideVO.FeeOverrideWithUserId = false;
                    }
                }

                feeOverrideVoList.Add(feeOverrideVO);
            }
            return feeOverrideVoList;
        }

        /// <summary>
        /// Returns the recon record the DAO picks as the maximum for the cash drawer, or whatever
        /// the DAO returns when there is none. Failures are logged with the full exception text and
        /// rethrown wrapped.
        /// </summary>
        public MvCdReconDto getReconDtoForChDrId(int cashDrawerId)
        {
            logger.debug("Entering PaymentCommandService.getReconDtoForChDrId()");
            MvCdReconDto mvCdReconDto = null;
            try
            {
                mvCdReconDto = _mvCdReconDao.getMaxReconDtoForChDrId(cashDrawerId);
            }
            catch (Exception x)
            {
                logger.fatal("Exception in PaymentCommandService.getReconDtoForChDrId():" + x);
                throw new Exception("Exception in PaymentCommandService.getReconDtoForChDrId():" + x.Message, x);
            }
            logger.debug("Exiting PaymentCommandService.getReconDtoForChDrId()");
            return mvCdReconDto;
        }


        /// <summary>
        /// Checks run in a fixed order, and the first three failures return at once with a single
        /// error: no matching invoice for an "E" user, no own cash drawer for an internal user, and
        /// a missing web drawer for an external user. The business-day and payment-plan checks only
        /// add errors, and processing continues to the end.
        /// </summary>
        public AppErrors validateInitialize(SessionContext context, string firstName, string LastName)
        {
            AppErrors errors = new AppErrors();
            string userType = context.UserType;
            string userId = context.getUserId();
            string userIdIRP = string.Empty;
            string userIdOO = string.Empty;

            try
            {
                string userIdWeb = Constants.UtilSettings.WebUserId;

                // For user type "E" the invoice search is filtered only by first and last name;
                // the other arguments are zero, DateTime.MinValue, null, empty or -1. An empty or
                // null result returns ENTPAY63 at once.
                if (StringUtil.equalsIgnoreCase(userType, "E"))
                {
                    int invoiceNo = -1;
                    string cartId = string.Empty;

                    var mvInvoiceDtoList = _EntInvoiceDao.getMvInvoiceDtos(0, 0, DateTime.MinValue, DateTime.MinValue, null, string.Empty, string.Empty, invoiceNo, cartId, firstName, LastName);
                    if (mvInvoiceDtoList == null || mvInvoiceDtoList.Count <= 0)
                    {

                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY63"));
                        return errors;
                    }
                }

                // Only type "W" sets the IRP and OO web user ids; for other types both stay empty
                // strings and are still passed to the drawer lookups below.
                if (StringUtil.equalsIgnoreCase(userType, "W"))
                {
                    userIdIRP = Constants.UtilSettings.webUserIDIRP;
                    userIdOO = Constants.UtilSettings.webUserIDOO;
                    
                }

                MvCashDrDto mvCashDrDto = _mvCashDrDao.getOpenInprocessCashDrByUserId(userId);

                MvCashDrDto mvCashDrDto_IRP = _mvCashDrDao.getOpenInprocessCashDrByUserId(userIdIRP);

                MvCashDrDto mvCashDrDto_OO = _mvCashDrDao.getOpenInprocessCashDrByUserId(userIdOO);

                // An internal user must have an open or in-process drawer under their own user id,
                // or ENTPAY64 is returned.
                if(mvCashDrDto == null && context.IsInternal)
                {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY64"));
                        return errors;
                }

                // An external user needs both the IRP and the OO web drawers; if either is
                // missing, ENTPAY169 is returned.
                if ((mvCashDrDto_IRP == null || mvCashDrDto_OO == null) && !context.IsInternal)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY169"));
                    return errors;
                }

                
                
                // Business days with status "O" or "P" are gathered for the user's location on
                // each found drawer's business date, in the order own, IRP, OO, so the first entry
                // comes from the first drawer that exists.
                List<MvBusinessDayDto> mvBusinessDayDtoList = new List<MvBusinessDayDto>();
           
           
               
                if(mvCashDrDto != null)
                {
                    mvBusinessDayDtoList.AddRange(_mvBusinessDayDao.fetchBusinessDay(context.LocId, mvCashDrDto.BusDt,
                    new[] { "O", "P" }));
                }

                if (mvCashDrDto_IRP != null)
                {
                    mvBusinessDayDtoList.AddRange(_mvBusinessDayDao.fetchBusinessDay(context.LocId, mvCashDrDto_IRP.BusDt,
                    new[] { "O", "P" }));
                }

                if (mvCashDrDto_OO != null)
                {
                    mvBusinessDayDtoList.AddRange(_mvBusinessDayDao.fetchBusinessDay(context.LocId, mvCashDrDto_OO.BusDt,
                    new[] { "O", "P" }));
                }
                CdLocationDto cdLocationDto = _CdLocationDao.getCdLocation(DateTime.Now, context.LocId);
                // Only the first business day is tested: the check fails when none was found, or
                // when its EndTs is set (not MinValue) and already in the past. For example, a
                // first entry that ended yesterday fails. Internal users get ENTPAY125 with the
                // location id and name, others ENTPAY169. cdLocationDto is read only in the
                // internal branch.
                if (mvBusinessDayDtoList.Count == 0 || (mvBusinessDayDtoList[0].EndTs != DateTime.MinValue && mvBusinessDayDtoList[0].EndTs < DateTime.Now))
                {
                    if (context.IsInternal)
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY125", cdLocationDto.LocId, cdLocationDto.LocName));
                    else
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY169"));
                }
                else if (mvBusinessDayDtoList.Count > 0)
                {
                    // When the first business day is still current, the latest business day for
                    // the location is checked as well. A status of "C" adds ENTPAY130 with its
                    // date for internal users and ENTPAY169 for others.
                    var businessDay = _mvBusinessDayDao.getLatestBusinessDayForLocId(context.LocId);
                    if (businessDay != null && businessDay.StatusInd == "C")
                    {
                        if (context.IsInternal)
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY130",
                                         StringUtil.DateToString(businessDay.BusDt.Date)));
                        else
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY169"));
                        }

                    }
                }

                // Passes withDBCartChecking as false, so no cart is loaded and the empty list
                // given here is the invoice set the plan check works from.
                validatePaymentPlanCart(errors, string.Empty, false, new List<EntInvoiceDto>(), context);

            }
            catch (Exception x)
            {
                // Any exception from the lookups above is logged and rethrown wrapped, so callers
                // get either an AppErrors result or an exception, never a partial result.
                logger.fatal("Exception while fetching PaymentCommandService.validateInitialize() from database.", x);
                throw new Exception("Exception while fetching PaymentCommandService.validateInitialize() from database." + x.Message, x);
            }
            return errors;
        }
        
        
        
        
        
        
        /// <summary>
        /// Adds ENTPAY190 for every active payment plan entry that is tied to a cart invoice's plan
        /// but whose invoice is not in the cart. When withDBCartChecking is true, the cart's
        /// invoices are loaded and replace the list passed in; a blank cart id is treated as "0".
        /// For each plan found for the cart invoices, the related plans sharing account, FlNbr,
        /// expiry year and month, SupNbr and plan number are fetched. For example, with cart
        /// invoices 101 and 102 and a plan also covering 103, one error is added for 103.
        /// </summary>
        private void validatePaymentPlanCart(AppErrors errors, string cartid, bool withDBCartChecking, List<EntInvoiceDto> cartInvoiceDtos, SessionContext context)
        {
            if (withDBCartChecking)
            {
                cartInvoiceDtos = getMvInvoiceDtosGivenCartId(StringUtil.ConvertToInt(StringUtil.isBlank(cartid) ? "0" : cartid), context);
            }
            List<McsPaymentPlanDto> mcsPaymentPlanDtoList = new List<McsPaymentPlanDto>();
            // The plan lookup runs only when there is at least one invoice number; with an empty
            // list, nothing is queried and no error is added.
            if (cartInvoiceDtos.Select(a => a.InvoiceNo).Count() > 0)
            {
                mcsPaymentPlanDtoList = _McsPaymentPlanDao.getMcsPaymentPlanDtos(cartInvoiceDtos.Select(a => a.InvoiceNo).ToArray());
            }
            foreach (McsPaymentPlanDto mcsPaymentPlanDto in mcsPaymentPlanDtoList)
            {
                List<McsPaymentPlanDto> mcsPaymentPlanDtosActivePlansForCurrentCart = _McsPaymentPlanDao.getPaymentPlanDtosforCart(mcsPaymentPlanDto.AccountNbr,
                                        mcsPaymentPlanDto.FlNbr,
                                        mcsPaymentPlanDto.FlExpCcyy,
                                        mcsPaymentPlanDto.FlExpMm,
                                        mcsPaymentPlanDto.SupNbr, mcsPaymentPlanDto.PlanNo);
                foreach (McsPaymentPlanDto planDto in mcsPaymentPlanDtosActivePlansForCurrentCart)
                {
                    if (!cartInvoiceDtos.Any(x =>(x.InvoiceNo == planDto.InvoiceNbr)))
                    {
                        // The message is filled with the plan number, account, FlNbr, expiry year
                        // and SupNbr, in that order; the expiry month is used in the lookup but
                        // not in the message.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY190, planDto.PlanNo.ToString(), planDto.AccountNbr.ToString(), planDto.FlNbr.ToString(), planDto.FlExpCcyy.ToString(), planDto.SupNbr.ToString()));
                    }
                }
            }
        }

    }

}
