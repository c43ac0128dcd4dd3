/*
 * Manages which invoices sit in a payment cart and what happens to them when they join or leave
 * it. payInvoiceInCart moves each listed invoice into the session's cart: it builds cart-pay rows
 * through setCartInvPayDto, writes pay and audit-log rows, cleans up invoices no longer listed,
 * and marks the cart, all in one transaction. removeInvoiceToCart runs a program-area-specific
 * backout or cancel for each invoice, then calls cartCleanup to drop its cart rows, and finally
 * calls closeIfRequiredCart. The SessionContext is shared, mutable state: each branch loads
 * account, session, fleet and return keys into it before calling a backout service that receives
 * it, so values from one invoice can remain for the next. Most methods log a fatal message and
 * rethrow a new Exception that wraps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using EntDataLayer.Standard;
using EntServiceLayer.Standard.Service.ICommand;
using System.Transactions;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.Impl.QueryService;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.IFTA;
using EntUICOutbound.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.FTAX;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {
        /// <summary>
        /// Set the CartInvPay DTO.
        /// </summary>
        /// <param name="invoiceDto"></param>
        /// <param name="cartId"></param>
        /// <param name="workStationId"></param>
        /// <param name="userId"></param>
        /// <param name="currTs"></param>
        /// <param name="officeId"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private MvCartInvPayDto setCartInvPayDto(EntInvoiceDto invoiceDto,
             int cartId, String workStationId,
            String userId, DateTime currTs, String officeId, SessionContext context, String PayAmt = "")
        {
            MvCartInvPayDto cartInvPayDto = new MvCartInvPayDto();
            try
            {
                // The CAD amount starts as the full CAD amount due. Only the PayAmt branch below
                // replaces it; the audit branch and the other two branches leave it unchanged.
                cartInvPayDto.CartId = cartId;
                cartInvPayDto.InvId = invoiceDto.InvoiceNo;
                cartInvPayDto.ValidDt = DateTime.Now;
                cartInvPayDto.CartPayAmtCad = invoiceDto.InvoiceAmtDueCad;
                //Bond Enhancement Point #12 starts
                List<int> invNos = new List<int>();
                // The list is built from the single invoice number.
                invNos.Add(invoiceDto.InvoiceNo);

                // The supplement is looked up only for IRP invoices, matched case-insensitively.
                // For every other program area suppDto stays null, so the else branch decides the
                // USD amount.
                SupplementDto suppDto = null;
                if (StringUtil.equalsIgnoreCase(invoiceDto.ProgramArea, "IRP"))
                {
                    suppDto = _irpCancelPaymentQueryService.getSupplemtDto(invoiceDto.InvoiceNo);
                }
                // This is the audit case. The USD amount is the amount due read back from the DAO,
                // minus CrAmtCur from the escrow record. For example, an amount due of 500 with
                // CrAmtCur of -120 gives 500 + 120 = 620. If no escrow record is found, the amount
                // is the plain 500.
                if (suppDto != null && suppDto.SuppTypeInd == "AUD" && suppDto.PSCForm4 != "Y")
                {
                    EntInvoiceDto tempInvoiceDto = _EntInvoiceDao.getEntInvoiceForCANandInvoiceNbr(invoiceDto.InvoiceNo, invoiceDto.AccountNo);
                    MvCustCrEscrowDto AEDto = _MvCustCrEscrowDao.getNegativeAvlBalForAudit(invoiceDto.AccountNo);
                    cartInvPayDto.CartPayAmtUsd = (AEDto == null) ? tempInvoiceDto.InvoiceAmtDueUsd : (tempInvoiceDto.InvoiceAmtDueUsd + (decimal.MinusOne * AEDto.CrAmtCur));
                }
                else
                {
                    // An explicit, non-blank PayAmt takes priority. The jurisdiction flag decides
                    // which currency receives it and sets the other to zero. For example, PayAmt
                    // "250.00" outside a Canadian jurisdiction gives USD 250 and CAD 0. A string
                    // that Convert.ToDecimal cannot parse throws, and the catch below wraps that
                    // exception.
                    if (!StringUtil.isEmptyTrim(PayAmt))
                    {
                        cartInvPayDto.CartPayAmtUsd = Constants.IsCanadianJurisdiction ? 0 : Convert.ToDecimal(PayAmt);
                        cartInvPayDto.CartPayAmtCad = Constants.IsCanadianJurisdiction ? Convert.ToDecimal(PayAmt) : 0;
                    }
                    else if (invoiceDto.CART_PAY_AMT_USD != 0)
                    {
                        // A nonzero precomputed cart amount on the incoming DTO is used as is. A
                        // value of exactly 0 falls through to the full amount due.
                        cartInvPayDto.CartPayAmtUsd = invoiceDto.CART_PAY_AMT_USD;
                    }
                    else
                    {
                        cartInvPayDto.CartPayAmtUsd = invoiceDto.InvoiceAmtDueUsd;
                    }
                }
                //Bond Enhancement Point #12 ends
                cartInvPayDto.RectDt = DateTime.Now;
                cartInvPayDto.WorkstationId = workStationId;
                cartInvPayDto.CreateTs = currTs;
                cartInvPayDto.CreateUserid = userId;
                cartInvPayDto.LastUpdTs = currTs;
                cartInvPayDto.LastUpdUserid = userId;
                cartInvPayDto.OfficeId = officeId;
                // Both flags are always written as "N" here. Callers that insert the row do not
                // change them.
                cartInvPayDto.UnderOverPayAllow_F = "N";
                cartInvPayDto.UtilizeEscrowF = "N";
                cartInvPayDto.DepInvId = invoiceDto.DepInvId;//Surcharge Changes
            }
            catch (Exception e)
            {
                // The rethrown exception keeps the original as its inner exception, so the stack
                // trace is preserved. Callers see only the general Exception type.
                this.logger.fatal(" Exception in PaymentCommandService.setCartInvPayDto(): ", e);
                throw new Exception("Exception in PaymentCommandService.setCartInvPayDto(): " + e.Message, e);
            }
            return cartInvPayDto;
        }

        /// <summary>
        /// Close the cart if all the invoices in the cart are paid/removed
        /// </summary>
        /// <param name="cartId"></param>
        /// <param name="context"></param>
        private void closeIfRequiredCart(int cartId, SessionContext context)
        {
            MvCartDto mvCartDto = null;
            try
            {
                // The cart counts as finished only when no invoices are still associated with it.
                // Any remaining invoice leaves the cart untouched.
                List<EntInvoiceDto> invoiceDtos = _EntInvoiceDao.getMvInvoiceDtosGivenCartId(cartId);
                if (invoiceDtos.Count == 0)
                {
                    mvCartDto = _CartQueryService.getMvCartDto(cartId);
                    // If the cart record cannot be found, the method does nothing and raises no
                    // error.
                    if (mvCartDto != null)
                    {
                        // The status, time, workstation and user are written from the current
                        // context. Other cart fields are saved back exactly as they were read.
                        mvCartDto.CartStatInd = "D";
                        mvCartDto.LastUpdTs = DateTime.Now;
                        mvCartDto.WorkstationId = context.WorkstationId;
                        mvCartDto.LastUpdUserid = context.UserId;
                        _MvCartDao.updateMvCartDto(mvCartDto);
                    }
                }
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception while fetching PaymentCommandService.closeIfRequiredCart() from database.", e);
                throw new Exception("Exception while fetching PaymentCommandService.closeIfRequiredCart() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Remove invoice from cart.
        /// </summary>
        /// <param name="cartInvoiceDtos"></param>
        /// <param name="cartId"></param>
        /// <param name="context"></param>
        /// <param name="error"></param>
        public void removeInvoiceToCart(List<EntInvoiceDto> cartInvoiceDtos,
            int cartId, SessionContext context, AppErrors error)
        {
            EntInvoiceDto dtos;
            try
            {
                // These three values stay fixed for the whole loop and are passed to every backout
                // call below. The amendment number is always 0 and the source is always "PAY".
                int amendmentNbr = 0;
                string transSource = "PAY";
                string deptStateCd = "";
                // This single dictionary is shared by the O/O, IFTA and FTAX backout calls for all
                // invoices in the loop. Anything a service adds to it is seen by later invoices.
                Dictionary<object, object> customTransLvlParams = new Dictionary<object, object>();
                // FromProgram is set once, before the loop, and stays set on the caller's context
                // after the method returns.
                context.FromProgram = "CART_PAYMENT";
                foreach (EntInvoiceDto cartInvoiceDto in cartInvoiceDtos)
                {
                    // Each invoice is re-read by number, so the branch is chosen from the stored
                    // Description, ProgramArea and program transaction. The caller's DTO is used
                    // only for a few keys, such as the invoice and session numbers in the TTL
                    // branch.
                    dtos = _EntInvoiceDao.fetchInvDtls(cartInvoiceDto.InvoiceNo, "");
                    // A prepay description, or an escrow or bond program transaction, takes
                    // precedence over the program-area checks. An IRP invoice that matches here
                    // never reaches the IRP branch.
                    if (StringUtil.containsIgnoreCase(dtos.Description, Constants.PayTypedESC.PRE_PAY) ||
                        StringUtil.containsIgnoreCase(dtos.getProgramTxn(), Constants.PayTypedESC.ESCROW) || StringUtil.containsIgnoreCase(dtos.getProgramTxn(), Constants.PayTypedESC.BOND))
                    {
                        //if escrow we must call CancelPaymentforEscrow
                        if (!StringUtil.containsIgnoreCase(dtos.getProgramTxn(), Constants.PayTypedESC.MISCELLSNEOUDFEE))
                        {
                            CancelPaymentRequestDto request = new CancelPaymentRequestDto();
                            // The service transaction id is found from the invoice's session
                            // number. It is passed, together with the context values, to
                            // cancelPaymentForEscrow, and the errors that call returns are merged
                            // into the caller's AppErrors.
                            int serviceId = _ServiceTransDao.getOldServiceTransId(dtos.SessionNbr);

                            request.SessionId = dtos.SessionNbr;
                            request.SrvcTransId = serviceId;
                            request.UserId = context.UserId;
                            request.WorkStationId = context.WorkstationId;
                            request.UserLanguagePref = context.UserLanguagePref;
                            request.InvoiceNbr = dtos.InvoiceNo;
                            request.Ipaddress = context.getipAddress();
                            request.OfficeId = context.getOfficeId();

                            CancelPaymentResponseDto response = new CancelPaymentResponseDto();
                            error.addAppErrors(cancelPaymentForEscrow(dtos.SessionNbr, serviceId,
                                context.UserId, context.WorkstationId, dtos.InvoiceNo, context.UserLanguagePref, context.IPAddress, "", context.OfficeId, false, true, context));
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(dtos.ProgramArea, "IRP", "CMV", "ENT"))
                    {
                        if (dtos.InvoiceNo > 0)
                        {
                            if (Constants.IsIRPAppPresent)
                            {
                                // The supplement and the permit are both looked up before
                                // branching. The order of precedence is supplement, then PRE-PAID
                                // text, then permit, then the legacy payment-plan fallback.
                                SupplementDto dto = _irpCancelPaymentQueryService.getSupplemtDto(cartInvoiceDto.InvoiceNo);
                                PermitSuppDto pDto = _PermitSuppQueryService.getPermitDto(cartInvoiceDto.InvoiceNo);
                                //Quarterly Escrow Changes
                                if (dto != null)
                                {
                                    // getTransBackOut reads its keys from the context. Account,
                                    // session, fleet, expiry and supplement must therefore be
                                    // loaded before the call.
                                    context.setAccountNumber(dto.AccountNbr);
                                    context.setSessionNbr(dto.SessionNbr);
                                    context.setFleetNumber(dto.FltNbr);
                                    context.setFleetExpMm(dto.FltExpMm);
                                    context.setFleetExpCcYy(dto.FltExpCcYy);
                                    context.setSupplementNbr(dto.SuppNbr);

                                    error.addAppErrors(_irpCancelPaymentQueryService.getTransBackOut(amendmentNbr, transSource, deptStateCd, false, context));
                                }
                                else if (StringUtil.containsIgnoreCase(dtos.Description, "PRE-PAID") ||
                                         StringUtil.containsIgnoreCase(dtos.getProgramTxn(), "PRE-PAID"))
                                {
                                    // PRE-PAID invoices with no IRP supplement are cancelled
                                    // through the IRP cancel service, not backed out. The result
                                    // is not merged into the caller's AppErrors.
                                    CancelPaymentRequestDto request = new CancelPaymentRequestDto();
                                    int serviceId = _ServiceTransDao.getOldServiceTransId(dtos.SessionNbr);

                                    request.SessionId = dtos.SessionNbr;
                                    request.SrvcTransId = serviceId;
                                    request.UserId = context.UserId;
                                    request.WorkStationId = context.WorkstationId;
                                    request.UserLanguagePref = context.UserLanguagePref;
                                    request.InvoiceNbr = dtos.InvoiceNo;
                                    request.Ipaddress = context.getipAddress();
                                    request.OfficeId = context.getOfficeId();

                                    CancelPaymentResponseDto response = new CancelPaymentResponseDto();

                                    response = _irpCancelPaymentCommandService.CancelPaymentIRP(request);

                                }
                                else if (pDto != null)
                                {
                                    // Errors from the permit backout are collected in a local
                                    // AppErrors, not in the caller's, so they do not reach the
                                    // caller.
                                    AppErrors permitResponse = new AppErrors();
                                    context.setAccountNumber(pDto.getCan());
                                    // Convert.ToInt16 throws if a permit value is outside the
                                    // short range or not numeric. That failure is wrapped by the
                                    // outer catch and stops the remaining invoices.
                                    context.setFleetNumber(Convert.ToInt16(pDto.getFleetNbr()));
                                    context.setFleetExpCcYy(Convert.ToInt16(pDto.getFleetExpCcyy()));
                                    context.setInvoicenumber(pDto.getInvoiceNbr());
                                    context.setSupplementNbr(Convert.ToInt16(pDto.getSupNo()));
                                    context.setSessionNbr(pDto.getSessionNbr());
                                    permitResponse.addAppErrors(_irpCancelPaymentQueryService.getTransBackOut(amendmentNbr, transSource, deptStateCd, false, context));

                                    // The second-stage permit backout runs only when the first
                                    // backout reported no errors and the supplement comment is
                                    // "BRPMT". Only its messages are then merged into the caller's
                                    // errors.
                                    if (Constants.AppUtil.extractErrors(permitResponse) == null)
                                    {
                                        if (StringUtil.equalsIgnoreCase(pDto.SupComment, "BRPMT"))
                                        {
                                            int serviceId = _ServiceTransDao.getOldServiceTransId(pDto.getSessionNbr());
                                            permitResponse = _TransLogCommandService.permitBackOut(serviceId, "", context, "", Constants.UtilSettings.BaseJuris, null);
                                            if (Constants.AppUtil.extractMessages(permitResponse) != null)
                                            {
                                                error.addAppErrors(permitResponse, false);
                                            }
                                        }
                                    }
                                }
                                //Escrow - For Legacy Data
                                else if (dto == null)
                                {
                                    List<McsPaymentPlanDto> mpplist = _McsPaymentPlanDao.getMcsPaymentPlanDto(cartInvoiceDto.InvoiceNo);
                                    // When no payment-plan rows exist for the invoice, nothing is
                                    // backed out.
                                    if (mpplist.Count > 0)
                                    {
                                        // The first plan row supplies all the keys.
                                        // IsQuarterlyPayment is set to true and is never reset in
                                        // this method, so it stays true for later invoices in the
                                        // loop.
                                        context.setAccountNumber(mpplist[0].AccountNbr);
                                        context.setSessionNbr(mpplist[0].SessionNbr);
                                        context.setFleetNumber(mpplist[0].FlNbr);
                                        context.setFleetExpMm(mpplist[0].FlExpMm);
                                        context.setFleetExpCcYy(mpplist[0].FlExpCcyy);
                                        context.setSupplementNbr(mpplist[0].SupNbr);
                                        context.IsQuarterlyPayment = true;
                                        // More than one plan row selects the all-quarter plan
                                        // number; otherwise the row's own plan number is used. For
                                        // example, three rows give AllQuarter, and a single row
                                        // with PlanNo 2 gives "2".
                                        if (mpplist.Count > 1)
                                        {
                                            context.PlanNo = Constants.PlanNos.AllQuarter;
                                        }
                                        else
                                        {
                                            context.PlanNo = mpplist[0].PlanNo.ToString();
                                        }
                                        // The list is cleared first so that invoice numbers from
                                        // an earlier iteration do not go into this backout.
                                        context.InvoiceNbrs.Clear();
                                        context.InvoiceNbrs.Add(cartInvoiceDto.InvoiceNo);
                                        context.RemainingQuarters = _mcsPaymentPlanQueryService.getRamainingQuarterList(mpplist[0].AccountNbr,
                                        mpplist[0].FlExpCcyy, mpplist[0].FlExpMm, mpplist[0].FlNbr, mpplist[0].SupNbr, context);
                                        error.addAppErrors(_irpCancelPaymentQueryService.getTransBackOut(amendmentNbr, transSource, deptStateCd, false, context));
                                    }
                                }
                            }
                        }
                    }
                    else if (dtos.ProgramArea == "TTL")
                    {
                        CancelPaymentRequestDto request = new CancelPaymentRequestDto();
                        request.SessionId = cartInvoiceDto.SessionNbr;
                        request.UserId = context.UserId;
                        request.WorkStationId = context.WorkstationId;
                        request.UserLanguagePref = context.UserLanguagePref;
                        request.InvoiceNbr = cartInvoiceDto.InvoiceNo;
                        request.Ipaddress = context.getipAddress();
                        request.OfficeId = context.getOfficeId();
                        request.CartId = cartId;
                        var response = new CancelPaymentResponseDto();
                        //backout
                        response = this.CancelPaymentTitle(request);
                    }
                    else if (dtos.ProgramArea == "O/O")
                    {
                        // The O/O supplement is looked up by the caller's invoice number. If no
                        // supplement is found, PRE-PAID invoices go to the O/O cancel service
                        // instead.
                        if (dtos.InvoiceNo > 0)
                        {
                            ODSupplementDto dto = _ooQueryService.getSupplementByInvoiceNo(cartInvoiceDto.InvoiceNo);
                            if (dto != null)
                            {
                                context.setAccountNumber(dto.AccountNbr);
                                context.setSessionNbr(dto.SessionNbr);
                                context.setSupplementNbr(dto.SuppNbr);
                                error.addAppErrors(_ooCommandService.getTransBackOut(amendmentNbr, transSource, context, deptStateCd, customTransLvlParams, dtos.InvoiceNo));
                            }
                            else if (StringUtil.containsIgnoreCase(dtos.Description, "PRE-PAID") ||
                                         StringUtil.containsIgnoreCase(dtos.getProgramTxn(), "PRE-PAID"))
                            {
                                CancelPaymentRequestDto request = new CancelPaymentRequestDto();
                                int serviceId = _ServiceTransDao.getOldServiceTransId(dtos.SessionNbr);

                                request.SessionId = dtos.SessionNbr;
                                request.SrvcTransId = serviceId;
                                request.UserId = context.UserId;
                                request.WorkStationId = context.WorkstationId;
                                request.UserLanguagePref = context.UserLanguagePref;
                                request.InvoiceNbr = dtos.InvoiceNo;
                                request.Ipaddress = context.getipAddress();
                                request.OfficeId = context.getOfficeId();

                                CancelPaymentResponseDto response = new CancelPaymentResponseDto();

                                // The result of the O/O cancel is not merged into the caller's
                                // AppErrors.
                                response =  _ooCommandService.CancelPaymentOO(request);
                            }
                        }
                    }
                    else if (dtos.ProgramArea == "IFTA")
                    {
                        if (dtos.InvoiceNo > 0)
                        {
                            // The service transaction ids come from the fee rows of the whole
                            // cart, not only this invoice. The list is re-read for each IFTA
                            // invoice.
                            List<int> srvcTransIds = _MvCartSrvcFeeDao.getSrvcTransIdByCartId(cartId);
                            IfTaxReturnDto[] ifTaxReturnDtos = _iIFTAQueryServices.GetTaxReturnDtosForInvoiceNbr(new int[] { dtos.InvoiceNo });

                            IfFleetSupplementDto[] supplementDtos = _iIFTAQueryServices.GetSupplementDtosForInvoiceNbr(new int[] { dtos.InvoiceNo });
                            // If both a fleet supplement and a tax return exist, both blocks run,
                            // so getTransBackOut is called twice for one invoice.
                            if (supplementDtos != null && supplementDtos.Length > 0)
                            {
                                context.setAccountNumber(supplementDtos[0].Can);
                                context.setFleetNumber((short)supplementDtos[0].FlNbr);
                                context.FleetExpCcYy = (short)supplementDtos[0].FlExpCcyy;
                                context.SupplementNbr = (short)supplementDtos[0].SupNbr;
                                context.SessionNbr = supplementDtos[0].SessionNbr;

                                // The return-specific fields are reset so that values left by an
                                // earlier IFTA or FTAX invoice do not leak into a supplement
                                // backout.
                                context.ReturnYear = 0;
                                context.QtrNo = 0;
                                context.FuelType = string.Empty;
                                context.setAmendNbr(0);
                                // An empty list is replaced by a single 0, so the backout always
                                // receives at least one id. If the supplement block already added
                                // the 0, the tax-return block does not add it again.
                                if (srvcTransIds.Count == 0) srvcTransIds.Add(0);
                                error.addAppErrors(_iIFTAQueryServices.getTransBackOut(srvcTransIds,transSource, context, deptStateCd, customTransLvlParams, false));
                            }

                            if (ifTaxReturnDtos != null && ifTaxReturnDtos.Length > 0)
                            {
                                // The first tax return overwrites the account and fleet values
                                // that the supplement block may have set.
                                context.setAccountNumber(ifTaxReturnDtos[0].Can);
                                context.setFleetNumber(ifTaxReturnDtos[0].FleetNo);                                
                                context.ReturnYear = ifTaxReturnDtos[0].ReturnYear;
                                context.QtrNo = ifTaxReturnDtos[0].ReturnQtr;
                                context.FuelType = ifTaxReturnDtos[0].FuelType;
                                context.setAmendNbr(ifTaxReturnDtos[0].AmendNbr);
                                // For audit returns, the audit uid is passed twice: prefixed in
                                // CurrentData and as plain text in Token. For example, uid 77
                                // gives "AuditUID77" and "77".
                                if (ifTaxReturnDtos[0].ReturnType == "AUDT")
                                {
                                    context.CurrentData = "AuditUID" + ifTaxReturnDtos[0].AutditUid;
                                    context.Token = Convert.ToString(ifTaxReturnDtos[0].AutditUid);
                                }

                                context.SessionNbr = ifTaxReturnDtos[0].SessionNbr;
                                if (srvcTransIds.Count == 0) srvcTransIds.Add(0);
                                error.addAppErrors(_iIFTAQueryServices.getTransBackOut(srvcTransIds, transSource, context, deptStateCd, customTransLvlParams, false));
                            }
                        }
                        else if (StringUtil.containsIgnoreCase(dtos.Description, "PRE-PAID") ||
                                         StringUtil.containsIgnoreCase(dtos.getProgramTxn(), "PRE-PAID"))
                        {
                            CancelPaymentRequestDto request = new CancelPaymentRequestDto();
                            int serviceId = _ServiceTransDao.getOldServiceTransId(dtos.SessionNbr);

                            request.SessionId = dtos.SessionNbr;
                            request.SrvcTransId = serviceId;
                            request.UserId = context.UserId;
                            request.WorkStationId = context.WorkstationId;
                            request.UserLanguagePref = context.UserLanguagePref;
                            request.InvoiceNbr = dtos.InvoiceNo;
                            request.Ipaddress = context.getipAddress();
                            request.OfficeId = context.getOfficeId();

                            CancelPaymentResponseDto response = new CancelPaymentResponseDto();

                            response = _iIFTACommandServices.CancelPaymentIFTA(request);
                        }
                    }
                    else if (dtos.ProgramArea == "FTAX")
                    {
                        if (dtos.InvoiceNo > 0)
                        {
                            // The FTAX backout uses the same cart-wide service transaction ids and
                            // the same rule of adding 0 to an empty list as the IFTA backout.
                            List<int> srvcTransIds = _MvCartSrvcFeeDao.getSrvcTransIdByCartId(cartId);
                            FtTaxReturnDto[] ftTaxReturnDtos = _iFTAXQueryService.GetTaxReturnDtosForInvoiceNbrs(new int[] { dtos.InvoiceNo });
                            if (ftTaxReturnDtos != null && ftTaxReturnDtos.Length > 0)//Escrow Enhancement Story 2 start
                            {
                                context.setAccountNumber(ftTaxReturnDtos[0].Can);
                                // For FTAX, the location number goes into the context's fleet
                                // number field.
                                context.setFleetNumber(ftTaxReturnDtos[0].LocNo);
                                context.ReturnYear = ftTaxReturnDtos[0].ReturnYear;
                                context.QtrNo = ftTaxReturnDtos[0].ReturnQtr;
                                context.FuelType = ftTaxReturnDtos[0].FuelType;
                                context.setAmendNbr(ftTaxReturnDtos[0].AmendNbr);
                                context.SessionNbr = ftTaxReturnDtos[0].SessionNbr;
                                
                                if (srvcTransIds.Count == 0) srvcTransIds.Add(0);
                                error.addAppErrors(_iFTAXQueryService.getTransBackOut(srvcTransIds, transSource, context, deptStateCd, customTransLvlParams, false));
                            }
                            //Escrow Enhancement Story 2 end
                        }
                        else if (StringUtil.containsIgnoreCase(dtos.Description, "PRE-PAID") ||
                                         StringUtil.containsIgnoreCase(dtos.getProgramTxn(), "PRE-PAID"))
                        {
                            CancelPaymentRequestDto request = new CancelPaymentRequestDto();
                            int serviceId = _ServiceTransDao.getOldServiceTransId(dtos.SessionNbr);

                            request.SessionId = dtos.SessionNbr;
                            request.SrvcTransId = serviceId;
                            request.UserId = context.UserId;
                            request.WorkStationId = context.WorkstationId;
                            request.UserLanguagePref = context.UserLanguagePref;
                            request.InvoiceNbr = dtos.InvoiceNo;
                            request.Ipaddress = context.getipAddress();
                            request.OfficeId = context.getOfficeId();

                            CancelPaymentResponseDto response = new CancelPaymentResponseDto();
                            response = _iFTAXCommandService.CancelPaymentFTAX(request);
                        }
                    }
                    // The timeout is set in minutes. For example, a TransactionTimeout setting of
                    // 5 gives TimeSpan(0, 5, 0), which is five minutes.
                    var options = new TransactionOptions
                    {
                        IsolationLevel = IsolationLevel.ReadCommitted,
                        Timeout = new System.TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0)
                    };
                    // Only the cart cleanup is inside this scope; the backout above runs before it
                    // is opened. Required joins an ambient transaction if the caller has one.
                    // Otherwise a new one is committed at Complete.
                    using (var scope = new TransactionScope(TransactionScopeOption.Required, options))
                    {
                        cartCleanup(cartInvoiceDto);
                        scope.Complete();
                    }
                }
                // The cart is checked for closing only once, after every invoice has been handled.
                // If any invoice throws, the cart is not checked, although cleanups already
                // committed for earlier invoices stay committed.
                closeIfRequiredCart(cartId, context);
            }
            catch (Exception e)
            {
                this.logger.fatal(" Exception in PaymentCommandService.removeInvoiceToCart(): ", e);
                throw new Exception("Exception in PaymentCommandService.removeInvoiceToCart(): " + e.Message, e);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Reset the partial payment amounts after removing it from cart.
        /// </summary>
        /// <param name="invoiceDto"></param>
        private void cartCleanup(EntInvoiceDto invoiceDto)
        {
            try
            {
                // A null invoice, or an invoice number of zero or less, makes the cleanup do
                // nothing.
                if (invoiceDto != null && invoiceDto.InvoiceNo > 0)
                {
                    // The cart-pay row is found by invoice number alone, whatever its cart, and
                    // that row's cart id then drives both the delete and the pay-row lookup.
                    MvCartInvPayDto cartInvPayDto = _MvCartInvPayDao.getMvCartInvPayDtobyInvId(invoiceDto.InvoiceNo);
                    if (cartInvPayDto != null)
                    {
                        int cartID = cartInvPayDto.CartId;
                        _MvCartInvPayDao.deleteMvCartInvPayDto(cartInvPayDto.CartId, invoiceDto.InvoiceNo);
                    }
                    if (cartInvPayDto != null)
                    {
                        // The deleted row's CartId is still held in memory, so it can be used here
                        // to find the matching pay row, which is then marked "U" instead of being
                        // deleted.
                        MvInvPayDto mvInvPayDto = _MvInvPayDao.getMvInvPayDtoByInvAndCartI(invoiceDto.InvoiceNo, cartInvPayDto.CartId);
                        if (mvInvPayDto != null)
                        {
                            mvInvPayDto.InvPayStat = "U";
                            _MvInvPayDao.updateMvInvPayDto(mvInvPayDto);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception  in PaymentCommandService.cartCleanup() from database.", e);
                throw new Exception("Exception in PaymentCommandService.cartCleanup() from database." + e.Message, e);
            }
            finally
            {

            }
        }

        public void cartCleanup(int invoiceNo)
        {
            // If the invoice lookup returns null, the cleanup does nothing. This overload has no
            // catch of its own, so exceptions from the lookup reach the caller unwrapped.
            EntInvoiceDto invoiceDto = _EntInvoiceDao.fetchInvDtls(invoiceNo, "");
            cartCleanup(invoiceDto);
        }

        /// <summary>
        /// Insert the cart invoice association. The association is made in CART_INV_PAY, MV_INV_PAY
        /// tables.
        /// </summary>
        /// <param name="cartInvoiceDtos"></param>
        /// <param name="context"></param>
        /// <param name="payerCan"></param>
        public void payInvoiceInCart(List<EntInvoiceDto> cartInvoiceDtos, SessionContext context, int payerCan)
        {
            // All rows written in this call share this one timestamp.
            DateTime currTs = DateTime.Now;
            var options = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new System.TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0)
            };
            try
            {
                // Every delete, insert, log and cart update below runs in one scope. An exception
                // before Complete disposes the scope without committing, so the whole call is
                // rolled back.
                using (var scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    // One pay reference id is taken from the sequence for the call and shared by
                    // every invoice in it.
                    int payRefId = _MvInvPayDao.getInvPayRefIdSeq();

                    int cartId = context.CartId;
                    string workStationId = context.WorkstationId;
                    string userId = context.getUserId();

                    // The priority counter increases only for invoices moved in from another cart.
                    // The first moved invoice gets 1 and the second gets 2, while invoices already
                    // in this cart keep their existing rows.
                    int priorityId = 0;
                    foreach (EntInvoiceDto invKeyDto in cartInvoiceDtos)
                    {
                        if (invKeyDto.CartId != cartId)
                        {
                            int oldCartId = 0;
                            oldCartId = invKeyDto.CartId;
                            // Cart-pay rows for this invoice whose status is neither P nor D are
                            // removed, whichever cart they belong to, and each removal is written
                            // to the transaction log.
                            List<MvCartInvPayDto> cardPayList = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdNotInStatus(invKeyDto.InvoiceNo, new string[] { "P", "D" });

                            // Session and transaction are zeroed on the caller's context before
                            // the log id is read. They stay zero for the rest of the call,
                            // including the pay-row log below.
                            context.SessionNbr = 0;
                            context.TransectionId = 0;

                            int maxServiceTransId = _ServiceTransDao.getMaxServiceTransId(context.getSessionNbr());

                            if (cardPayList != null)
                            {
                                foreach (MvCartInvPayDto cartPayDto in cardPayList)
                                {
                                    _MvCartInvPayDao.deleteMvCartInvPayDto(cartPayDto.CartId, invKeyDto.InvoiceNo);
                                    _TransLog.insertTransLog(context, maxServiceTransId, DBTablesNames.MV_CART_INVOICE_PAY,
                                            "D", "B", Constants.ProgArea.INV,
                                            cartPayDto.getString());
                                }
                            }
                            // The invoice's previous cart is closed if removing the invoice left
                            // it empty.
                            closeIfRequiredCart(oldCartId, context);
                            // No PayAmt is passed, so the amount follows the default rules in
                            // setCartInvPayDto, including the audit case.
                            MvCartInvPayDto cartInvPayDto = setCartInvPayDto(invKeyDto, cartId,
                                workStationId, userId, currTs, context.OfficeId, context);

                            cartInvPayDto.PriorityId = ++priorityId;
                            _MvCartInvPayDao.insertMvCartInvPayDto(cartInvPayDto);
                            _TransLog.insertTransLog(context, maxServiceTransId, DBTablesNames.MV_CART_INVOICE_PAY,
                                    "I", "A", Constants.ProgArea.INV,
                                    cartInvPayDto.getString());
                        }
                        MvInvPayDto mvInvPayDto = new MvInvPayDto();
                        // Any pay row this invoice already has under the cart's existing pay
                        // reference is deleted first. Without that, the invoice would carry a pay
                        // row under both the old and the new reference.
                        int payRefIdGivenCartId = _MvInvPayDao.getPayRefIdGivenCartId(cartId);
                        if (payRefIdGivenCartId > 0) _MvInvPayDao.deleteMvInvPayDto(invKeyDto.InvoiceNo, payRefIdGivenCartId);
                        mvInvPayDto.PayRefId = payRefId;
                        mvInvPayDto.InvId = invKeyDto.InvoiceNo;
                        mvInvPayDto.InvPayStat = "I";
                        mvInvPayDto.CartId = cartId;
                        mvInvPayDto.CreateTs = currTs;
                        mvInvPayDto.CreateUserid = userId;
                        mvInvPayDto.LastUpdTs = currTs;
                        mvInvPayDto.WorkstationId = workStationId;
                        mvInvPayDto.LastUpdUserid = userId;
                        mvInvPayDto.OfficeId = context.OfficeId;
                        _MvInvPayDao.insertMvInvPayDto(mvInvPayDto);
                        // The log id is read again for each invoice, using the context's current
                        // session number.
                        int maxSeriveTransId = _ServiceTransDao.getMaxServiceTransId(context.getSessionNbr());
                        _TransLog.insertTransLog(context, maxSeriveTransId, DBTablesNames.MV_INVOICE_PAY,
                                "I", "A", Constants.ProgArea.INV,
                                mvInvPayDto.getString());

                        // The program area is matched case-insensitively: O/O maps to PERMIT, ENT
                        // to ENTERPRISE, IRP to IRP, and AUDIT to Audit. Any other area, such as
                        // TTL or IFTA, gives an empty application type.
                        String applType = StringUtil.equalsIgnoreCase(invKeyDto.ProgramArea, "O/O") ? AppType.PERMIT
                            : StringUtil.equalsIgnoreCase(invKeyDto.ProgramArea, "ENT") ? AppType.ENTERPRISE
                            : StringUtil.equalsIgnoreCase(invKeyDto.ProgramArea, "IRP") ? AppType.IRP
                            : StringUtil.equalsIgnoreCase(invKeyDto.ProgramArea, "AUDIT") ? AppType.Audit
                            : string.Empty;
                        // The activity record for the invoice is reused with a "CART SELECT" code.
                        // VehId holds the shared pay reference id, and the entry is always logged
                        // under the enterprise application code.
                        McsUserActivityDto mau = _userActivityLogQueryService.getMcsUserActivity("INVOICE", mvInvPayDto.InvId);
                        mau.ActivityCode = "CART SELECT";
                        mau.UserId = context.UserId;
                        mau.VehId = mvInvPayDto.PayRefId;
                        mau.ApplicationType = applType;
                        _userActivityLogCommandService.setActivityLogService(Convert.ToChar(AppType.ENTERPRISE), mau, context);
                    }
                    // Invoices still tied to the cart but missing from the list are cleaned up.
                    // For example, if the cart holds 101, 102 and 103 and the list has 101 and
                    // 103, only 102 is cleaned up.
                    List<EntInvoiceDto> invoiceDtos = _EntInvoiceDao.getMvInvoiceDtosGivenCartId(cartId);
                    foreach (EntInvoiceDto invDto in invoiceDtos)
                    {
                        bool add = true;
                        foreach (EntInvoiceDto cartInvDto in cartInvoiceDtos)
                        {
                            if (cartInvDto.InvoiceNo == invDto.InvoiceNo)
                            {
                                add = false;
                                break;
                            }
                        }
                        if (add)
                        {
                            cartCleanup(invDto);
                        }
                    }
                    // The cart is re-read after all the changes above. Its payer is set, its
                    // status becomes "S" and its escrow lock number is cleared. It is saved
                    // through the cart command service inside the same scope.
                    MvCartDto cartDto = _CartQueryService.getMvCartDto(cartId);
                    cartDto.PayerCan = payerCan;
                    cartDto.CartStatInd = "S";
                    cartDto.LastUpdTs = currTs;
                    cartDto.WorkstationId = workStationId;
                    cartDto.LastUpdUserid = userId;
                    cartDto.EscrowLckNbr = null;
                    _CartCommandService.updateMvCartDto(cartDto);
                    // Complete is the last step, so the cart status is committed only together
                    // with every invoice row above.
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                // Wrapping keeps the original exception as the inner exception, but it also turns
                // a rollback cause of any type into a general Exception.
                this.logger.fatal(" Exception in PaymentCommandService.payInvoiceInCart(): ", e);
                throw new Exception("Exception in PaymentCommandService.payInvoiceInCart(): " + e.Message, e);
            }
            finally
            {

            }
        }
    }
}
