/*
 * Handles the payment steps around permits and carts: it closes a paid permit supplement and
 * delivers its report, removes an invoice's cart link and marks its invoice payment unpaid,
 * finishes post payment for every payable invoice in a cart, and places an invoice in a cart with
 * its service transaction fees. CompletePostPayment reads the cart's payable rows once. It checks
 * that a service provider acting for the account owns every invoice and marks IRP supplement
 * sessions as active. It then either generates credentials for each invoice or hands each invoice
 * to the out-of-state post-payment service. The methods share state through the SessionContext:
 * session and transaction ids, the Reports list that CompletePostPayment empties on entry and
 * hands back through reportsPath, AppErrors, InvoiceNbrs and the O/O result fields. Changes to
 * permit supplements and service fees are written to the transaction log, with before-images for
 * updates and deletes and after-images for updates and inserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {

        #region Public methods

        //Baseline: UNFIT-273 IRP-- Unladen Weigh Location Activity ( This will update the permit status)

        
        public void updateUnladenPermitSuppCloseAndGenerateReport(PermitSuppDto permitSuppDto, SessionContext context, ref AppErrors errors, int cashDrwerId)//openpermitSuppactivitybatchjob
        {
            // Closes one permit supplement after payment. Unless the supplement is a DPMT type, it
            // builds the permit's report and delivers it by the requested channel; it then marks
            // the supplement closed and stamps the permit's issue time. The permit is read by the
            // supplement's StartPermitNbr, and the permit's type, not the supplement's PermitType,
            // picks which report is built.
            PermitDto dtoPermitDto = new PermitDto();
            string reportPath = string.Empty;

            dtoPermitDto = _PermitQueryService.getPermitDto(permitSuppDto.StartPermitNbr);

            // The context is switched to the supplement's own session and to the transaction id
            // looked up for that session, so the activity and transaction log entries below are
            // filed under it rather than under the caller's session.
            context.setSessionNbr(permitSuppDto.SessionNbr);
            context.setTransectionId(_TransLogQueryService.getOldServiceTransId(permitSuppDto.SessionNbr));
            // The delivery type and details are set on the shared report generator before either
            // report call, so they are in place when it runs.
            _EntGenerateReport.ElectronicDeliveryType = permitSuppDto.ElecDelType;
            _EntGenerateReport.ElectronicDeliveryDetails = permitSuppDto.ElecDelDetail;
            // DPMT supplements skip both report generation and delivery but are still closed
            // below. A permit type other than UWT or TBT leaves reportPath empty.
            if (!permitSuppDto.SupTypeInd.equalsIgnoreCase("DPMT"))
            {
                if (dtoPermitDto.PermitType.equalsIgnoreCase("UWT"))
                {
                    reportPath = _EntGenerateReport.GenerateUnladenWeightPmtReport(permitSuppDto.Can, dtoPermitDto.PermitNbr, dtoPermitDto.PermitYear, permitSuppDto.PermitType, permitSuppDto.SupNo, errors, context);
                }
                else if (dtoPermitDto.PermitType.equalsIgnoreCase("TBT"))
                {
                    reportPath = _EntGenerateReport.generateTemporaryBreakDownReport(permitSuppDto.Can, dtoPermitDto.PermitNbr, dtoPermitDto.PermitYear, permitSuppDto.PermitType, permitSuppDto.SupNo, dtoPermitDto.DisabledVehID, dtoPermitDto.FleetExpCcyy, errors, context);
                }

                // The delivery codes are compared in two ways: D and E must match exactly, while P
                // ignores case. D only queues the path in context.Reports for the caller to
                // collect, and any other value delivers nothing.
                if (permitSuppDto.ElecDelType == "D")
                {
                    context.Reports.Add(reportPath);
                }
                else if (permitSuppDto.ElecDelType == "E")
                {
                    // The report path is the only file handed to the email call, which sends it to
                    // ElecDelDetail with the permit subject and the shared text template.
                    EmailVo dtoEmailVo = new EmailVo();
                    dtoEmailVo.Subject = AppResources.lblhunterpermit;
                    string eTxt = Constants.EmailTemplateTxt.Template;
                    // The email call's result is added to the errors passed in by ref, so errors
                    // added earlier by report generation are kept.
                    errors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(context, AppDefaults.ENT, new List<string>() { reportPath }, dtoEmailVo, permitSuppDto.ElecDelDetail, eTxt, AppResources.tbCredentials, null));
                }
                else if (permitSuppDto.ElecDelType.equalsIgnoreCase("P"))
                {
                    // For P, nothing is sent here; only the ENTUSER23 message is added to errors
                    // for the caller to show.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTUSER23, AppResources.tbCredentials));
                }
            }
            #region write it back in permit close batch

            // The before-image is logged first because the assignments that follow change this
            // same object; logged later, it would record the closed state.
            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PMT_SUP, Constants.UPDATE, Constants.BEFORE, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, permitSuppDto.getString());
            // C marks the supplement closed. The payment date takes today's date with no time,
            // while LastUpdTs keeps the full clock time, and CashDrId ties the payment to the
            // drawer the caller passes.
            permitSuppDto.SupStatInd = "C";
            permitSuppDto.LastUpdTs = DateTime.Now;
            permitSuppDto.LastUpdUserId = context.getUserId();
            permitSuppDto.CashDrId = cashDrwerId;
            permitSuppDto.setPaymentDt(DateTime.Today);
            _PermitSuppCommandService.updatePermitSupp(permitSuppDto);
            dtoPermitDto.PermitIssueTs = DateTime.Now;
            // Only the permit's issue time is changed, so every other field is written back as it
            // was read at the start.
            _PermitCommandService.updatePermit(dtoPermitDto);
            _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENT_PERMIT), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.getWorkstationId(), "PMT-POST PAYMENT", permitSuppDto.Can, permitSuppDto.SupNo, permitSuppDto.PermitType, (short)permitSuppDto.FleetExpCcyy, 0, 0, 0, permitSuppDto.StartPermitNbr, string.Empty, string.Empty, 0, context);

            // The after-image is taken once both updates and the activity entry are done, so it
            // holds status C, the new timestamps and the drawer id.
            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PMT_SUP, Constants.UPDATE, Constants.AFTER, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, permitSuppDto.getString());

            #endregion
        }

        /// <summary>
        /// Deletes the cart-to-invoice payment link, sets the matching invoice payment row back to
        /// U, and then leaves it to closeIfRequiredCart whether the cart closes. A null
        /// mvCartInvpayDto skips both row changes, but mvCartDto is read in every case and must not
        /// be null.
        /// </summary>
        public void deleteOldCartDetails(MvCartDto mvCartDto, MvCartInvPayDto mvCartInvpayDto, SessionContext context)
        {
            //deleting the mv_cart_inv_pay 
            if (mvCartInvpayDto != null)
            {
                _MvCartInvPayDao.deleteMvCartInvPayDto(mvCartInvpayDto.CartId, mvCartInvpayDto.InvId);
            }

            if (mvCartInvpayDto != null)
            {
                // The invoice payment row is found by invoice and cart id, which are still
                // available from the DTO even though the link row was just deleted.
                MvInvPayDto dtoMvInvPayDto = _MvInvPayDao.getMvInvPayDtoByInvAndCartI(mvCartInvpayDto.InvId, mvCartInvpayDto.CartId);
              
                


                //updating the inv_pay_stat to unpaid if a exception occures
                if (dtoMvInvPayDto != null)
                {
                    // U marks the invoice payment unpaid; when no row is found, nothing is
                    // created.
                    dtoMvInvPayDto.InvPayStat = "U";
                    _MvInvPayDao.updateMvInvPayDto(dtoMvInvPayDto);
                }
            }
            // The cart check runs even when no invoice link was passed, so the cart is checked
            // even when nothing was removed.
            closeIfRequiredCart(mvCartDto.CartId, context);
        }

        //Baseline:401-CMV Post payment
        public  AppErrors CompletePostPayment(int can, int cartId,SessionContext context, ref List<string> reportsPath,ref bool isErrorFound,bool isFromResubmitBatch = false)
        {
            // Returns the errors gathered. reportsPath and isErrorFound are reset on entry, so a
            // caller never sees values from an earlier call. isErrorFound ends true only when the
            // service-provider checks reject the cart, and then no credentials are generated and
            // ENTPAY170 is returned. isFromResubmitBatch skips supplement locking and is passed on
            // to generateCredentials.
            logger.debug("Entering PaymentCommandService.CompletePostPayment()");
            AppErrors errors = new AppErrors();
            reportsPath = new List<string>();
            isErrorFound = false;

            try
            {
                PostPaymentSearchDto postPaymentSearchDto = new PostPaymentSearchDto();
                postPaymentSearchDto.CartId = cartId;
                PostPaymentActivityResponse paymentActivityResponse = null;
                List<string> invPaystat = new List<string>();
                //Documents created only for the Calc and Invoices.
                invPaystat.Add("P");
                invPaystat.Add("I");
                List<string> invoiceStatus = new List<string>();
                invoiceStatus.Add("CALC");
                invoiceStatus.Add("INVC");
                var lPostPaymentSearchDto = _paymentQueryService.getPostPaymentDtosSearch(postPaymentSearchDto, invPaystat, invoiceStatus, context,SortExpression:"C.CART_ID");

                // Reports is emptied here so that the list handed back through reportsPath at the
                // end holds only report paths added during this call.
                context.Reports = new List<string>();

                // A positive SrvcProviderCan means a service provider is acting for the account;
                // zero or less skips the ownership checks and leaves isErrorFound false.
                bool isServiceProviderInTit = context.SrvcProviderCan > 0;

                List<PostPaymentSearchDto> lpostPaymentSearchDto1 = new List<PostPaymentSearchDto>();

                // Both names now refer to the same list, so the checks above and the posting below
                // see exactly the same rows.
                lpostPaymentSearchDto1 = lPostPaymentSearchDto;

                if (isServiceProviderInTit)
                {
                    //check whether EmpId is mismatched on post payment.
                    isErrorFound = lPostPaymentSearchDto.Where(a => a.ApplicationType == "FTAX").ToList().Count > 0;

                    if (!isErrorFound)
                    {
                        List<int> invNbrs2 = lPostPaymentSearchDto.Select(a => a.InvoiceNbr).ToList();
                        List<int> serviceProviderInv = new List<int>();

                        // The IRP lookup is given the account, the provider and every invoice
                        // number in the cart, and its result seeds the list that the later lookups
                        // append to.
                        serviceProviderInv = _irpQueryService.IRPinvoicetAssociatedForUser(can, context.SrvcProviderCan, invNbrs2.ToArray());
                        // Ownership is settled by count. Each lookup appends the invoice numbers
                        // it recognises, IRP first, then IFTA when that app is present, then
                        // enterprise invoices whose permit supplements are the provider's. Only if
                        // the combined list still differs in size from the search results is the
                        // cart flagged as an error.
                        if (serviceProviderInv.Count != lPostPaymentSearchDto.Count)
                        {
                            if (Constants.IsIFTAAppPresent)
                            {
                                serviceProviderInv.AddRange(_iIFTAQueryServices.invoiceAssociatedForUser(context.SrvcProviderCan, invNbrs2.ToArray()));
                            }
                            if (serviceProviderInv.Count != lPostPaymentSearchDto.Count)
                            {
                                // The map gives, for each invoice number, a flag, and only
                                // invoices whose flag is true are added from the enterprise
                                // invoice list.
                                Dictionary<int, bool> providerPermitInv = _ooQueryService.getInvoiceNosByServiceProvider(invNbrs2, context.SrvcProviderCan);
                                serviceProviderInv.AddRange(_EntInvoiceQueryService.getInvoiceDtos(invNbrs2.ToArray()).Where(a => providerPermitInv[a.InvoiceNo]).Select(a => a.InvoiceNo).ToList());
                                if (serviceProviderInv.Count != lPostPaymentSearchDto.Count)
                                {
                                    // For example, with three cart rows, the count reaches three
                                    // and the cart passes only when the IRP, IFTA and provider
                                    // permit lookups together return three numbers. If they return
                                    // only two, the cart is rejected.
                                    isErrorFound = true;
                                }
                            }
                        }
                    }

                }
                // These invoice numbers drive the supplement locking below, which runs whether or
                // not the ownership checks rejected the cart.
                List<int> invNbs = lPostPaymentSearchDto.Select(a => a.InvoiceNbr).ToList();
                #region United-4169 : Supplement Locking for IRP Postpayment
                // Calls from the resubmit batch skip locking entirely; otherwise locking runs only
                // when it is enabled and its post-payment duration is above zero.
                if (!isFromResubmitBatch)
                {
                    if (Constants.isSupplementlockingAllowed && Constants.UtilSettings.SupplementLockingDurationForPostpayment > 0)
                    {
                        foreach (int invId in invNbs)
                        {
                            EntInvoiceDto dtoEntinvoice = _EntInvoiceQueryService.fetchInvDtls(invId);

                            if (dtoEntinvoice != null)
                            {
                                // Only IRP invoices are locked; invoices that are not found or
                                // that belong to other program areas are passed over.
                                if (dtoEntinvoice.ProgramArea.equalsIgnoreCase("IRP"))
                                {
                                    List<SupplementDto> supplementsOfInvoice = _irpQueryService.getSupplementByInvoiceNbrs(new List<int>() { dtoEntinvoice.InvoiceNo });

                                    if (supplementsOfInvoice != null && supplementsOfInvoice.Count > 0)
                                    {
                                        // The session of the first supplement stands for the whole
                                        // invoice; any further supplements on that invoice are not
                                        // looked at.
                                        McsSessionActivityDto mcsSessionActivityDto = _mcsSessionActivityQueryService.getMcsSessionActivityDto(supplementsOfInvoice[0].SessionNbr);
                                        if (mcsSessionActivityDto != null)
                                        {
                                            // An existing session activity row is set to A and
                                            // restamped with the current user, office and time,
                                            // with the IP address stored as WorkstationId. When no
                                            // row exists, a new one is created from the
                                            // supplement.
                                            mcsSessionActivityDto.Status = "A";
                                            mcsSessionActivityDto.LastUpdUserid = context.UserId;
                                            mcsSessionActivityDto.LastUpdTs = DateTime.Now;
                                            mcsSessionActivityDto.WorkstationId = context.IPAddress;
                                            mcsSessionActivityDto.OfficeId = context.OfficeId;
                                            _mcsSessionActivityCommandService.updateMcsSessionActivityDto(mcsSessionActivityDto);
                                        }
                                        else
                                        {
                                            _mcsSessionActivityCommandService.addSessionActivityForSupplement(supplementsOfInvoice[0], context);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                // IRP rows take precedence. If any row is IRP, the IRP branch handles the whole
                // cart, O/O rows included, and the O/O branch runs only for carts with no IRP
                // rows. A cart with neither kind posts nothing and returns no error.
                if (!isErrorFound)
                {
                    if (lpostPaymentSearchDto1.Any(a => a.ApplicationType.Equals("IRP")))
                    {
                        // These numbers keep the search's cart-id order until they are sorted for
                        // the context on success.
                        List<int> invNbrs = lpostPaymentSearchDto1.Select(a => a.InvoiceNbr).ToList();
                        foreach (var dto in lpostPaymentSearchDto1)
                        {
                            //Baseline code UNFIT-3061 IRP-- UNFIT-3062 Re-Validation of Permits and Plates at Post Payment step
                            EntInvoiceDto dtoEntinvoice = _EntInvoiceQueryService.fetchInvDtls(dto.InvoiceNbr);
                            // The payment row with the highest financial id gives the FinTransId,
                            // and that financial payment's CashDrId is passed on to
                            // generateCredentials.
                            MvInvPayDto dtoMvInvPayDto = _CartQueryService.getMvInvPayByInvoiceIDForMaxFinID(dto.InvoiceNbr);
                            MvFinPayDto dtoMvFinPayDto = _paymentQueryService.getMvFinPayDto(StringUtil.ConvertToInt(dtoMvInvPayDto.FinTransId));

                            AppErrors invErrors = new AppErrors();
                            // When the invoice is not found, invErrors stays empty and the row
                            // adds nothing.
                            if(dtoEntinvoice != null)
                            invErrors = generateCredentials(dtoEntinvoice.InvoiceNo, (int)dtoMvInvPayDto.FinTransId, dtoEntinvoice.ProgramArea, context, dtoMvFinPayDto.CashDrId,false,isFromResubmitBatch);

                            // A non-null result from either extract call means there is something
                            // to report; empty results are not merged.
                            if (Constants.AppUtil.extractErrors(invErrors) != null || Constants.AppUtil.extractMessages(invErrors) != null)
                            {
                                errors.addAppErrors(invErrors);
                            }
                        }

                        // One failing invoice is enough to send the whole accumulated set to the
                        // context and leave InvoiceNbrs unset, even though credentials were
                        // already generated for the other invoices.
                        if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
                        {
                            context.AppErrors.addAppErrors(errors);
                        }
                        else
                        {
                            //United Defect 2141: Order invoice in descending order
                            invNbrs = invNbrs.OrderByDescending(a => a).ToList();
                            // For example, invoices 105, 101 and 103 are stored as 105, 103, 101.
                            context.InvoiceNbrs = invNbrs;
                        }
                    }
                    else if (lpostPaymentSearchDto1.Any(a => a.ApplicationType.Equals("O/O")))
                    {
                        // Credentials were generated in OutOfState Post Payment Command Service
                        PostpaymentActivityRequest postpaymentActivityRequest = new PostpaymentActivityRequest();
                        // The numbers keep the search's cart-id order, which decides which invoice
                        // is flagged as last.
                        List<int> invNbrs1 = (from element in lpostPaymentSearchDto1.Select(a => a.InvoiceNbr) select element).ToList();
                        // counter is one-based, so it equals the count only on the final pass;
                        // with three invoices, IsLastInvRecord is false, false, then true.
                        int counter = 0;
                        foreach (int invNbr in invNbrs1)
                        {
                            counter++;
                            // One request object is reused for every invoice, and each of its
                            // fields is set again on every pass, so nothing from the previous
                            // invoice carries over.
                            postpaymentActivityRequest.LocationId = context.LocId.ToString();
                            postpaymentActivityRequest.InvoiceId = invNbr;
                            postpaymentActivityRequest.ProcessUserID = context.UserId;
                            postpaymentActivityRequest.UserLangPref = context.UserLanguagePref;
                            postpaymentActivityRequest.Isinternal = context.IsInternal;

                            context.CartId = cartId;
                            if (counter == invNbrs1.Count)
                            {
                                postpaymentActivityRequest.IsLastInvRecord = true;
                            }
                            else
                            {
                                postpaymentActivityRequest.IsLastInvRecord = false;
                            }

                            paymentActivityResponse = _ooPostPaymentCommandService.doPostPayment(postpaymentActivityRequest);

                            // These context fields are overwritten on each pass, so after the loop
                            // they hold the last invoice's script and merged permit report path.
                            context.ScriptToOpenActiveXForCredential = paymentActivityResponse.ScriptToOpenActiveXForCredential;
                            context.CurrentData2 = paymentActivityResponse.MergePermitReportPath;

                            // Only responses that carry messages are merged into errors.
                            if (Constants.AppUtil.extractMessages(paymentActivityResponse.ApplErrors) != null)
                            {
                                errors.addAppErrors(paymentActivityResponse.ApplErrors);
                            }

                            // Once errors holds any error, every later response's errors are also
                            // copied into context.AppErrors, even if that response has none of its
                            // own.
                            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(paymentActivityResponse.ApplErrors) != null)
                            {
                                context.AppErrors.addAppErrors(paymentActivityResponse.ApplErrors);
                            }
                        }
                        // IrpMessage is built from everything gathered across all invoices, and
                        // Action marks the context as an O/O post payment.
                        context.IrpMessage = Constants.AppUtil.extractString(errors);
                        context.Action = "O/O POST PAYMENT";
                    }
                }
                else
                {
                    // ENTPAY170 is returned when an FTAX row or the ownership count rejected the
                    // cart; nothing was posted in that case.
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTPAY170"), true));
                }

                // The returned list is the same object that collected the paths, and the context
                // gets a fresh one, so later additions to context.Reports do not change what was
                // returned. With no reports, reportsPath stays the empty list set on entry.
                if (context.Reports != null && context.Reports.Count > 0)
                {
                    reportsPath = context.Reports;
                    context.Reports = new List<string>();
                }

            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown wrapped with the method name, so the caller
                // gets an exception instead of the errors object, and the ref arguments keep
                // whatever was set before the failure.
                logger.fatal("Exception while fetching PaymentCommandService.CompletePostPayment()", ex);
                throw new Exception("Exception in PaymentCommandService.CompletePostPayment():" + ex.Message, ex);
            }
            logger.debug("Exiting PaymentCommandService.CompletePostPayment()");


            return errors;
        }

        #endregion

        #region private methods
        /// <summary>
        /// This method will add the invoice to a cart and record the service transaction fees
        /// </summary>
        /// <returns>AppErrors</returns>
        public AppErrors initPayment(PayButton payButton, ref bool showDialogFor, int invoiceNbr,
                                        List<MvSrvcTransFeeDto> srvcTransFeeDtos, ref int cartId,SessionContext context)
        {
            // Only ADD and PAY place the invoice in a cart. Other buttons leave cartId as passed
            // in and only replace the fees and log activity, and an open-cart status other than
            // the three handled also leaves cartId unchanged.
            logger.debug("Entering PaymentCommandService.initPayment()");
            AppErrors errors = new AppErrors();
            try
            {
                int oldSessionNbr = context.getSessionNbr();
                int oldTransId = context.getTransectionId();

                if (payButton == PayButton.ADD || payButton == PayButton.PAY)
                {
                    // The open cart is judged by account and user. A cart for the same account is
                    // reused with USE_EXISTING, while no cart, or one for a different account,
                    // leads to CREATE_NEW_AND_USE; every push uses application type IRP.
                    string statusCode = _paymentQueryService.getOpenCartGivenCanUserId(context.AccountNumber, context.getUserId());
                    if (statusCode == Constants.CartStatusTemp.NO_OPEN_CART_FOUND)
                    {
                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                                                  context.WorkstationId, context.UserId, "IRP", string.Empty, "CREATE_NEW_AND_USE", string.Empty, string.Empty, context.UserType, context);
                    }
                    else if (statusCode == Constants.CartStatusTemp.OPEN_CART_WITH_SAME_CAN_FOUND)
                    {
                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                                               context.WorkstationId, context.UserId, "IRP", string.Empty, "USE_EXISTING", string.Empty, string.Empty, context.UserType, context);
                    }
                    else if (statusCode == Constants.CartStatusTemp.OPEN_CART_WITH_DIFF_CAN_FOUND)
                    {
                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                                                 context.WorkstationId, context.UserId, "IRP", string.Empty, "CREATE_NEW_AND_USE", string.Empty, string.Empty, context.UserType, context);

                    }
                }

                // Every fee already stored for the current transaction is deleted, each after its
                // before-image is logged. The list passed in therefore replaces the old set rather
                // than adding to it, and a null or empty list leaves the transaction with no fees.
                List<MvSrvcTransFeeDto> oldTransFeeDtos = _MvSrvcTransFeeDao.getBySrvcTransId(context.getTransectionId());
                foreach (MvSrvcTransFeeDto dtoMvSrvcTransFeeDto in oldTransFeeDtos)
                {
                    _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE, Constants.DELETE, Constants.BEFORE, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, dtoMvSrvcTransFeeDto.getString());
                    _MvSrvcTransFeeDao.deleteMvSrvcTransFeeDto(dtoMvSrvcTransFeeDto.SrvcTransFeeNm, dtoMvSrvcTransFeeDto.SrvcTransId);
                }

                if (srvcTransFeeDtos != null && srvcTransFeeDtos.Count > 0)
                {
                    foreach (MvSrvcTransFeeDto dtoMvSrvcTransFeeDto in srvcTransFeeDtos)
                    {
                        // Each fee passed in is stamped in place with the current transaction,
                        // invoice, user, office and workstation, so the caller's list carries
                        // these values afterwards.
                        dtoMvSrvcTransFeeDto.SrvcTransId = context.getTransectionId();
                        dtoMvSrvcTransFeeDto.InvoiceNbr = invoiceNbr;
                        dtoMvSrvcTransFeeDto.CreateTs = DateTime.Now;
                        dtoMvSrvcTransFeeDto.LastUpdTs = DateTime.Now;
                        dtoMvSrvcTransFeeDto.LastUpdUserid = context.getUserId();
                        dtoMvSrvcTransFeeDto.CreateUserid = context.getUserId();
                        dtoMvSrvcTransFeeDto.OfficeId = context.getOfficeId();
                        dtoMvSrvcTransFeeDto.WorkstationId = context.getWorkstationId();
                        _MvSrvcTransFeeDao.insertMvSrvcTransFeeDto(dtoMvSrvcTransFeeDto);

                        // Inserts are logged as after-images, the reverse of the deletes above,
                        // which are logged before removal.
                        _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE, Constants.INSERT, Constants.AFTER, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, dtoMvSrvcTransFeeDto.getString());
                    }
                }
                // Either the long name or the short code of the function triggers the temporary
                // breakdown activity entry, keyed by fleet, expiry and supplement.
                if (context.IrpFunction == "TEMPORARY BREAKDOWN PERMIT" || context.IrpFunction == "TBT")
                    _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENTERPRISE), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.getWorkstationId(), "TEMPBRKPERMIT", context.getAccountNumber(), (int)context.getFleetNumber(), (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm(), (int)context.getSupplementNbr(), 0, string.Empty, context);

                if (context.IrpFunction == "IRPUNLADENWGTPERMIT" || context.IrpFunction == "UWT")
                {
                    string startPermitcode = String.Empty;

                    // The permit code is the first three characters of PermitNo; a shorter or
                    // blank PermitNo is used as it stands. For example, ABC12345 gives ABC, and AB
                    // stays AB.
                    startPermitcode = StringUtil.isNotBlank(context.PermitNo) && context.PermitNo.Length >= 3 ? context.PermitNo.Substring(0, 3) : context.PermitNo;

                    _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENT_PERMIT), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.getWorkstationId(), "WIP_PMT", context.getAccountNumber(), (int)context.getSupplementNbr(), startPermitcode, context.getFleetExpCcYy(), 0, 0, 0, context.PermitNo, string.Empty, string.Empty, (short)0, context);
                }
             
            }
            catch (Exception ex)
            {
                // The whole context is serialized into the log message before the exception is
                // rethrown wrapped with the method name.
                logger.fatal("Exception in PaymentCommandService.initPayment()-Data[" + SerializationUtil.InvokeMethods(context) + "]" + ex.Message, ex);
                throw new Exception("Exception in PaymentCommandService.initPayment():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting DlPaymentCommandService.initPayment()");
            return errors;
        }

        /// <summary>
        /// This method will add the invoice to a cart and record the service transaction fees
        /// </summary>
        /// <returns>AppErrors</returns>
        public AppErrors initPayment(PayButton payButton, ref bool showDialogFor, int invoiceNbr,
                                       List<MvSrvcTransFeeDto> srvcTransFeeDtos, ref int cartId, Int16 PermitYear,
                                       string PermitNbr, string PermitType, string PermitCode, SessionContext context)
        {
            // Runs the same cart and fee steps as the other overload. Only the activity logging
            // differs: it uses the permit year, number, type and code passed in instead of values
            // read from the context.
            logger.debug("Entering PaymentCommandService.initPayment()");
            AppErrors errors = new AppErrors();
            try
            {
                int oldSessionNbr = context.getSessionNbr();
                int oldTransId = context.getTransectionId();

                if (payButton == PayButton.ADD || payButton == PayButton.PAY)
                {
                    string statusCode = _paymentQueryService.getOpenCartGivenCanUserId(context.AccountNumber, context.getUserId());
                    if (statusCode == Constants.CartStatusTemp.NO_OPEN_CART_FOUND)
                    {
                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                                                  context.WorkstationId, context.UserId, "IRP", string.Empty, "CREATE_NEW_AND_USE", string.Empty, string.Empty, context.UserType, context);
                    }
                    else if (statusCode == Constants.CartStatusTemp.OPEN_CART_WITH_SAME_CAN_FOUND)
                    {
                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                                               context.WorkstationId, context.UserId, "IRP", string.Empty, "USE_EXISTING", string.Empty, string.Empty, context.UserType, context);
                    }
                    else if (statusCode == Constants.CartStatusTemp.OPEN_CART_WITH_DIFF_CAN_FOUND)
                    {
                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                                                 context.WorkstationId, context.UserId, "IRP", string.Empty, "CREATE_NEW_AND_USE", string.Empty, string.Empty, context.UserType, context);

                    }
                }

                List<MvSrvcTransFeeDto> oldTransFeeDtos = _MvSrvcTransFeeDao.getBySrvcTransId(context.getTransectionId());
                foreach (MvSrvcTransFeeDto dtoMvSrvcTransFeeDto in oldTransFeeDtos)
                {
                    _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE, Constants.DELETE, Constants.BEFORE, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, dtoMvSrvcTransFeeDto.getString());
                    _MvSrvcTransFeeDao.deleteMvSrvcTransFeeDto(dtoMvSrvcTransFeeDto.SrvcTransFeeNm, dtoMvSrvcTransFeeDto.SrvcTransId);
                }

                if (srvcTransFeeDtos != null && srvcTransFeeDtos.Count > 0)
                {
                    foreach (MvSrvcTransFeeDto dtoMvSrvcTransFeeDto in srvcTransFeeDtos)
                    {
                        dtoMvSrvcTransFeeDto.SrvcTransId = context.getTransectionId();
                        dtoMvSrvcTransFeeDto.InvoiceNbr = invoiceNbr;
                        dtoMvSrvcTransFeeDto.CreateTs = DateTime.Now;
                        dtoMvSrvcTransFeeDto.LastUpdTs = DateTime.Now;
                        dtoMvSrvcTransFeeDto.LastUpdUserid = context.getUserId();
                        dtoMvSrvcTransFeeDto.CreateUserid = context.getUserId();
                        dtoMvSrvcTransFeeDto.OfficeId = context.getOfficeId();
                        dtoMvSrvcTransFeeDto.WorkstationId = context.getWorkstationId();
                        _MvSrvcTransFeeDao.insertMvSrvcTransFeeDto(dtoMvSrvcTransFeeDto);

                        _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE, Constants.INSERT, Constants.AFTER, GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, dtoMvSrvcTransFeeDto.getString());
                    }
                }
                if (context.IrpFunction == "TEMPORARY BREAKDOWN PERMIT" || context.IrpFunction == "TBT")
                    _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENTERPRISE), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.getWorkstationId(), "TEMPBRKPERMIT", context.getAccountNumber(), (int)context.getFleetNumber(), (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm(), (int)context.getSupplementNbr(), 0, string.Empty, context);

                // Any of the five permit functions, matched ignoring case, writes two activity
                // entries for the same permit: one under the permit type and one under INVOICE.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction,AppDefaults.IRPRENEWALPERMIT,AppDefaults.IRPUNLADENWGTPERMIT,AppDefaults.IRPUPDATEPERMIT,AppDefaults.IRPDELETEPERMIT,AppDefaults.IRPBULKRENEWALPERMIT))
                {
                    _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENT_PERMIT), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.getWorkstationId(), PermitType, context.getAccountNumber(), (int)context.getSupplementNbr(), PermitCode, PermitYear, 0, 0, 0, PermitNbr, string.Empty, string.Empty, 0, context);
                    _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENT_PERMIT), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.getWorkstationId(), AppDefaults.INVOICE, context.getAccountNumber(), (int)context.getSupplementNbr(), PermitCode, PermitYear, 0, 0, 0, PermitNbr, string.Empty, string.Empty, 0, context);
                }
            }
            catch (Exception ex)
            {
                // Failures are handled as in the other overload: the context is logged, and the
                // exception is wrapped and rethrown.
                logger.fatal("Exception in PaymentCommandService.initPayment()-Data[" + SerializationUtil.InvokeMethods(context) + "]" + ex.Message, ex);
                throw new Exception("Exception in PaymentCommandService.initPayment():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting DlPaymentCommandService.initPayment()");
            return errors;
        }

        #endregion
    }
}
