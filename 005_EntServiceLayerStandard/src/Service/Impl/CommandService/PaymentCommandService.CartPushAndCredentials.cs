/*
 * Checks cart and invoice search input, adds an invoice to a user's shopping cart, runs the
 * post-payment step that produces credentials for each invoice area, writes web-pay rows and
 * replaces a transaction's service fee. initPayment asks whether an open cart exists and calls
 * pushInvoiceToCart, which opens a ReadCommitted transaction scope and leaves the inserts to
 * addInvoicesToCart; that method can close the old cart and move its invoices into a new one
 * first. validateInvSearch runs validateCartSearchPage first and returns its errors at once if
 * there are any. The SessionContext is shared state: pushInvoiceToCart writes its session number
 * and transaction id, addInvoicesToCart and initPayment read them afterwards, and
 * generateCredentials adds report paths to its Reports list.
 */
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using System.Transactions;
using Unity;
using GenServiceLayer.Standard;
using EntData = EntDataLayer.Standard;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using UI = Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {
        ///<summary> This method is used to make validations before Inserting the data into the database.
        /// </summary>
        ///<param name="cartId">cartId as String</param>
        ///<param name="can">can as String</param>
        ///<param name="invoiceNo">invoiceNo as String</param>
        ///<param name="invStartDt">invStartDt as Date</param>
        ///<param name="invEndDt">invEndDt as Date</param>
        ///<param name="name">name as String</param>
        ///<param name="name2">name2 as String</param>
        ///<param name="userId">userId as String</param>
        ///<param name="allTransFlag">allTransFlag as boolean</param>
        ///<param name="firstName">firstName as String</param>
        ///<param name="lastName">lastName as String</param>
        ///<param name="context">context as SessionContext</param>

        public AppErrors validateInvSearch(String cartId, String can, String invoiceNo, DateTime invStartDt, DateTime invEndDt, String name, String name2, String userId, bool allTransFlag, String firstName, String lastName, SessionContext context)
        {
            // Builds a list of search-page messages and returns it instead of throwing.
            // Field-format errors end the check early; otherwise the checks run one after another,
            // so several messages can come back together. It also needs a database lookup of the
            // user's cash drawer.
            logger.info("Entering PaymentCommandService.validateInvSearch()");

            // Starts empty and is returned as is when every check passes.
            AppErrors applErrors = new AppErrors();
            try
            {
                // Numeric-format problems in cartId, can or invoiceNo take precedence over all
                // later rules, including the date and cash-drawer checks.
                AppErrors cartSearchErrors = validateCartSearchPage(cartId, can, name, name2, invoiceNo);

                // A non-null result from AppUtil.extractErrors counts as failure, and the caller
                // then gets only the field-format errors.
                if (AppUtil.extractErrors(cartSearchErrors) != null)
                {
                    return cartSearchErrors;
                }
                // DateTime.MinValue is compared as the "no date entered" value. allTransFlag
                // counts as a search criterion, so setting only that flag passes this check.
                if (StringUtil.isBlank(cartId) && StringUtil.isBlank(can) &&
                    StringUtil.isBlank(invoiceNo) && StringUtil.isBlank(name) &&
                    StringUtil.isBlank(name2) && invStartDt == DateTime.MinValue && invEndDt == DateTime.MinValue && !allTransFlag && StringUtil.isBlank(firstName) && StringUtil.isBlank(lastName))
                {
                    // The message is chosen by the key ENTPAY67 through
                    // UtilSettings.ApplicationMessages.
                    applErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY67"));

                }
                //CR 32 BR 04 Entered C/A# can not be empty or zero.
                else if (StringUtil.ConvertToInt(cartId) == 0 && StringUtil.ConvertToInt(can) == 0 &&
                        StringUtil.ConvertToInt(invoiceNo) == 0 && StringUtil.isBlank(name) &&
                        StringUtil.isBlank(name2) && invStartDt == DateTime.MinValue && invEndDt == DateTime.MinValue && !allTransFlag && StringUtil.isBlank(firstName) && StringUtil.isBlank(lastName))
                {
                    // Reached only when the first test fails. With every other criterion empty,
                    // that means one of cartId, can or invoiceNo is not blank. For example, cartId
                    // "0" is not blank but converts to 0, so this message is added instead.
                    applErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT104"));

                }
                // CR 32 BR 04 Either Start or End date is missing 
                if ((invStartDt != DateTime.MinValue && invEndDt == DateTime.MinValue) || (invStartDt == DateTime.MinValue && invEndDt != DateTime.MinValue))
                {
                    // Added when exactly one of the two dates is set. This check runs whatever the
                    // branches above decided.
                    applErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY66"));

                }

                // CR 32 BR 05 End date less than start date
                if (invStartDt > invEndDt && invStartDt != DateTime.MinValue && invEndDt != DateTime.MinValue)
                {
                    // Applies only when both dates are set and the start is later than the end,
                    // for example a start one day after the end. The from and to date labels are
                    // passed as message arguments.
                    applErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1356, new[] { UI.Resources.AppResources.lblInvoiceFromDate, UI.Resources.AppResources.lblInvoiceToDate })); ;

                }

                // set user id to WEB_USER if is web session.
                if (context.UserType == "W")
                {
                    // For web sessions the cash drawer is looked up under the configured web user
                    // id rather than the caller's. Only the local parameter changes.
                    userId = UtilSettings.WebUserId;
                }

                // A null result means no open in-process cash drawer exists for that user id.
                if (_mvCashDrDao.getOpenInprocessCashDrByUserId(userId) == null)
                {
                    // Only internal contexts get the missing-drawer message, so external sessions
                    // pass without a drawer.
                    if (context.IsInternal)
                    {
                        applErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY64"));
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are logged at fatal level before being wrapped.
                logger.fatal("Exception while fetching PaymentCommandService.validateInvSearch() from database.", ex);
                // Wraps any failure, including one from validateCartSearchPage, in a new
                // Exception. The new message ends with the original message, and the original is
                // kept as the inner exception.
                throw new Exception("Exception while fetching PaymentCommandService.validateInvSearch() from database." + ex.Message, ex);
            }

            // Logged only on the normal path, because the catch above always rethrows.
            logger.info("Exiting PaymentCommandService.validateInvSearch()");

            return applErrors;
        }


        ///<summary> This method is to validate PaymentCommandService.validateCartSearchPage()
        /// </summary>
        ///<param name="cartId">cartId as String</param>
        ///<param name="can">can as String</param>
        ///<param name="name">name as String</param>
        ///<param name="name2">name2 as String</param>
        ///<param name="invNo">invNo as String</param>

        public AppErrors validateCartSearchPage(String cartId, String can, String name, String name2, String invNo)
        {
            // Checks only the fields that are not blank: can, then cartId, then invNo, so errors
            // are added in that order. A value goes to AppUtil.ValidateNumeric only when
            // ConvertToInt gives 0, as for "0". A value that converts to a non-zero number, such
            // as "123", gets no further check here.
            logger.info("Entering PaymentCommandService.validateCartSearchPage()");

            // An empty result means none of the three values converted to zero.
            AppErrors applErrors = new AppErrors();
            try
            {

                // The payer customer label names the field in any message ValidateNumeric returns.
                if (StringUtil.isNotBlank(can) && StringUtil.ConvertToInt(can) == 0)
                {
                    // addAppErrors merges the whole result of ValidateNumeric rather than a single
                    // error.
                    applErrors.addAppErrors(AppUtil.ValidateNumeric(can, UI.Resources.AppResources.lblPayerCustomer));
                }

                //Values can not be zero and must be numeric only
                if (StringUtil.isNotBlank(cartId) && StringUtil.ConvertToInt(cartId) == 0)
                {
                    // Same rule as for can, with the cart id label.
                    applErrors.addAppErrors(AppUtil.ValidateNumeric(cartId,
                            UI.Resources.AppResources.lblCartId));
                }

                if (StringUtil.isNotBlank(invNo) && StringUtil.ConvertToInt(invNo) == 0)
                {
                    // Same rule again for the invoice number, with its own label.
                    applErrors.addAppErrors(AppUtil.ValidateNumeric(invNo,
                            UI.Resources.AppResources.lblInvoiceNo));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCommandService.validateCartSearchPage: " + ex.Message, ex);
                // Rethrown wrapped, so validateInvSearch then wraps it a second time.
                throw new Exception("Exception in PaymentCommandService.validateCartSearchPage: " + ex.Message, ex);
            }

            logger.info("Exiting PaymentCommandService.validateCartSearchPage()");

            // Callers such as validateInvSearch test this with AppUtil.extractErrors.
            return applErrors;
        }

        ///<summary> pushInvoiceToCart
        /// </summary>
        ///<param name="sessionNbr">sessionNbr as int</param>
        ///<param name="invoiceNbr">invoiceNbr as int</param>
        ///<param name="can">can as int</param>
        ///<param name="locId">locId as int</param>
        ///<param name="workstationId">workstationId as String</param>
        ///<param name="userId">userId as String</param>
        ///<param name="progArea">progArea as String</param>
        ///<param name="srvcTransType">srvcTransType as String</param>
        ///<param name="createNewCartStatus">createNewCartStatus as String</param>
        ///<param name="vin">vin as String</param>
        ///<param name="plateNbr">plateNbr as String</param>
        ///<param name="userType">userType as String</param>
        ///<param name="context">context as SessionContext</param>
        ///<param name="depInvId">depInvId as int</param>
        ///<param name="PayAmt">PayAmt as String</param>

        public int pushInvoiceToCart(int sessionNbr, int invoiceNbr,
            int can, string locId, string workstationId, string userId,
            String progArea, String srvcTransType, String createNewCartStatus,
            String vin, String plateNbr, String userType,
            SessionContext context, int depInvId = 0, String PayAmt = "")
        {

            // The braces that follow only group the settings. TimeSpan(hours, minutes, seconds)
            // takes the configured value as minutes: a setting of 5 gives a five-minute timeout.
            var options = new TransactionOptions();
            {
                // ReadCommitted lets the cart lookups see only data already committed by other
                // transactions.
                options.IsolationLevel = IsolationLevel.ReadCommitted;
                // If the scope runs past this timeout, the transaction is aborted and the writes
                // are not committed.
                options.Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0);
            }
            // Stays 0 when the user has no open cart. addInvoicesToCart then receives 0 as the
            // cart to close.
            int cartId = 0;

            // Every step below runs inside the scope, so a failure in any of them rolls back the
            // writes that enlisted in it.
            try
            {

                // TransactionScopeOption.Required joins a caller's ambient transaction if one
                // exists and creates a new one otherwise. Nothing commits until Complete is
                // reached and the scope is disposed.
                using (TransactionScope txScope = new TransactionScope(
                    TransactionScopeOption.Required,
                    options))
                {

                    // insert into mv_invoice
                    MvCartDto mvCartDto = _paymentQueryService.getOpenCartGivenUserId(userId);
                    // The open cart is found by user id only, not by account number.
                    if (mvCartDto != null)
                    {
                        // This id is the cart that a CREATE_NEW_AND_USE call closes, or the cart
                        // that other statuses add to.
                        cartId = mvCartDto.CartId;
                    }

                    // The invoice details are fetched once and passed on to fill the new
                    // cart-invoice-pay row.
                    EntInvoiceDto invoice = _EntInvoiceQueryService.fetchInvDtls(invoiceNbr);

                    // get max service trans id
                    int servcTransId = _ServiceTransDao.getMaxServiceTransId(sessionNbr);
                    // These must be set before addInvoicesToCart, because that method reads the
                    // session number back from the context to find the service transaction id for
                    // its log entry. initPayment also reads the transaction id after this call.
                    // Both values stay in the context even if the transaction rolls back.
                    context.setSessionNbr(sessionNbr);
                    // The id is the highest service transaction id for the session at this moment.
                    context.setTransectionId(servcTransId);

                    // add current inv to mv_cart
                    cartId = addInvoicesToCart(can, locId, workstationId, userId, createNewCartStatus,
                           cartId, DateTime.Now, invoice, srvcTransType, userType, context, depInvId, PayAmt);

                    // Without this call, disposing the scope rolls everything back, including the
                    // cart status change and the moved invoices.
                    txScope.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.pushInvoiceToCart() from database.", ex);
                // Callers such as initPayment catch this and wrap it again.
                throw new Exception("Exception while fetching PaymentCommandService.pushInvoiceToCart() from database." + ex.Message, ex);
            }
            finally
            {

            }

            // Either the id of a newly created cart or the open cart's id, as addInvoicesToCart
            // returns it.
            return cartId;
        }






        /// <summary>
        /// Adds one invoice to a cart and returns the cart id it used. When the status equals
        /// CREATE_NEW_AND_USE, the given cart, if found, is set to "S", each invoice in it gets a
        /// fresh mv_inv_pay row under one shared PayRefId, and createNewCart builds a new cart
        /// whose id replaces cartId. For any other status the invoice goes into the passed cartId.
        /// Either way a cart-invoice-pay row and its log entry are written. Runs inside
        /// pushInvoiceToCart's transaction.
        /// </summary>
        private int addInvoicesToCart(int can, string locId, string workstationId, string userId,
            String createNewCartStatus,
            int cartId, DateTime currTs, EntInvoiceDto entInvoiceDto,
            String srvcTransType, String userType, SessionContext context, int depInvId, String PayAmt = "")
        {
            try
            {

                // An ordinal string comparison with the constant; every other value, including
                // null, takes the use-existing path.
                if (createNewCartStatus == CreateNewCartStatus.CREATE_NEW_AND_USE)
                {
                    // Stays empty when no old cart is found, and createNewCart then gets an empty
                    // list.
                    List<MvInvPayDto> mvInvPayDtoList = new List<MvInvPayDto>();
                    // cartId can be 0 here when pushInvoiceToCart found no open cart. If nothing
                    // is found, the move step is skipped.
                    MvCartDto cartDto = _MvCartDao.getByKey(cartId);
                    if (cartDto != null)
                    {
                        //update status
                        cartDto.CartStatInd = "S";
                        // The old cart's timestamps and user fields are refreshed together with
                        // the status change.
                        cartDto.LastUpdTs = currTs;
                        cartDto.WorkstationId = workstationId;
                        cartDto.LastUpdUserid = userId;
                        // Office id comes from the session, not from the stored cart.
                        cartDto.OfficeId = context.OfficeId;
                        // A zero escrow lock number is stored as null rather than 0 before the
                        // update.
                        if (cartDto.EscrowLckNbr == 0)
                        {
                            cartDto.EscrowLckNbr = null;
                        }
                        // The old cart is updated before its invoices are read, all inside the
                        // same transaction.
                        _MvCartDao.updateMvCartDto(cartDto);


                        // first get all invoices in cart and move it over to next cart
                        // get invs
                        List<EntInvoiceDto> invoiceInCart = _EntInvoiceDao
                                .getMvInvoiceDtosGivenCartId(cartId);
                        // One sequence value is drawn before the loop, so all invoices moved in
                        // this call share the same PayRefId.
                        int payRefId = _MvInvPayDao.getInvPayRefIdSeq();
                        // If the old cart holds no invoices, no mv_inv_pay rows are written and
                        // the list stays empty.
                        foreach (EntInvoiceDto invoiceInCartDto in invoiceInCart)
                        {



                            // add new inv to mv_inv_pay
                            MvInvPayDto mvInvPayDto = new MvInvPayDto();
                            // Each row keeps the old cart's id with status "I" and the invoice
                            // number of the invoice being moved.
                            mvInvPayDto.PayRefId = (payRefId);
                            mvInvPayDto.InvId = (invoiceInCartDto.InvoiceNo);
                            mvInvPayDto.InvPayStat = ("I");
                            mvInvPayDto.CartId = (cartId);
                            // Create and update timestamps both use the single currTs passed in,
                            // so all rows of one call match.
                            mvInvPayDto.CreateTs = (currTs);
                            mvInvPayDto.CreateUserid = (userId);
                            mvInvPayDto.LastUpdTs = (currTs);
                            mvInvPayDto.WorkstationId = (workstationId);
                            mvInvPayDto.LastUpdUserid = (userId);
                            //DLT INC000000725470: Office Id is blank in Cart/Shopping
                            mvInvPayDto.OfficeId = context.OfficeId;

                            // The row is written first so that its serialized form can go into the
                            // log.
                            _MvInvPayDao.insertMvInvPayDto(mvInvPayDto);

                            // The log uses the highest service transaction id of that invoice's
                            // own session, not the current session.
                            int servcTransId1 = _ServiceTransDao
                                    .getMaxServiceTransId(invoiceInCartDto.SessionNbr);

                            // Writes a log entry for the MV_INVOICE_PAY table under the
                            // micro-payment process, with the row serialized by getString.
                            _TransLog.insertTransLog(context, servcTransId1, DBTablesNames.MV_INVOICE_PAY,
                            "I",
                            "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS,
                                    mvInvPayDto.getString());

                            // Collected so createNewCart can attach these payment rows to the new
                            // cart.
                            mvInvPayDtoList.Add(mvInvPayDto);

                        }
                    }

                    // insert into mv_cart
                    cartId = createNewCart(context, entInvoiceDto,
                            mvInvPayDtoList, userId, locId, workstationId,
                            can, userType, context.OfficeId);

                }
                // insert into the table
                MvCartInvPayDto mvCartInvPayDto = setCartInvPayDto(entInvoiceDto, cartId, workstationId,
               userId, currTs, context.OfficeId, context, PayAmt);
                // depInvId is 0 unless the caller passes one; pushInvoiceToCart's default is 0.
                mvCartInvPayDto.DepInvId = depInvId;
                // The new row points at the new cart when one was just created, otherwise at the
                // existing cartId.
                _MvCartInvPayDao.insertMvCartInvPayDto(mvCartInvPayDto);

                // Depends on pushInvoiceToCart having stored the session number in the context
                // first.
                int servcTransId2 = _ServiceTransDao
                        .getMaxServiceTransId(context.getSessionNbr());

                // Logs the cart-invoice-pay insert in the same way as the moved invoice rows.
                _TransLog.insertTransLog(context, servcTransId2, DBTablesNames.MV_CART_INVOICE_PAY,
                "I",
                "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS,
                        mvCartInvPayDto.getString());

                // The "Update Cart" user activity is recorded only when an existing cart was
                // reused.
                if (createNewCartStatus != CreateNewCartStatus.CREATE_NEW_AND_USE)
                {
                    _userActivityLogCommandService.insertUserActivity(userId, 0, 0, "Update Cart", "Cart", userType,
                            workstationId, null, null);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.addInvoicesToCart() from database.", ex);
                // Rethrown wrapped; pushInvoiceToCart wraps it again and its transaction scope
                // rolls back.
                throw new Exception("Exception while fetching PaymentCommandService.addInvoicesToCart() from database." + ex.Message, ex);

            }
            finally
            {

            }

            // Callers receive the new cart id only through this return value.
            return cartId;
        }

        /// <summary>
        /// This method is used to generate credentials for Renewals, UCRs,Temp and Unladen Permits 
        /// </summary>
        /// <exception cref="Exception"></exception>
        /// <param name="invoiceNo"></param>
        /// <param name="financialTransId"></param>
        /// <param name="invoiceApplicationArea"></param>
        /// <param name="context"></param>      
        /// <param name="cashDrawID"></param>
        /// <returns></returns>

        public AppErrors generateCredentials(int invoiceNo, int financialTransId,
                    string invoiceApplicationArea, SessionContext context, int cashDrawID,
                    bool isICCBatchProcess = false,
                    bool isFromResubmitBatch = false,
                    bool Skiprecord = false,
                    string LastUpdUserId = "")

        {
            // Builds one post-payment request from the session and invoice, then hands it to the
            // service that matches the first word of invoiceApplicationArea. Report paths are
            // added to context.Reports and errors or messages to the returned AppErrors. Unlike
            // the other methods here, exceptions are caught and returned as an error rather than
            // rethrown, so callers must inspect the result.
            logger.debug("Entering PaymentCommandService.generateCredentials()");

            // Collects messages from whichever service runs, plus any exception turned into a
            // message.
            AppErrors appErrors = new AppErrors();
            try
            {
                // create postprayment activity request
                PostpaymentActivityRequest postpaymentActivityRequest = new PostpaymentActivityRequest();
                // Most request fields are copied straight from the session context.
                postpaymentActivityRequest.LocationId = context.LocId.ToString();
                postpaymentActivityRequest.InvoiceId = invoiceNo;
                postpaymentActivityRequest.ProcessUserID = context.UserId;
                postpaymentActivityRequest.UserLangPref = context.UserLanguagePref;
                postpaymentActivityRequest.FinTransId = financialTransId;
                // This may be replaced below by the invoice's own session number.
                postpaymentActivityRequest.SessionNbr = context.getSessionNbr();
                // The transaction id that pushInvoiceToCart or other code left in the context.
                postpaymentActivityRequest.TransId = context.getTransectionId();
                postpaymentActivityRequest.MainFrameUserId = context.MainFrameUserId;
                postpaymentActivityRequest.IPAddress = context.IPAddress;
                postpaymentActivityRequest.IsQuarterlyPayment = context.IsQuarterlyPayment;
                postpaymentActivityRequest.RemainingQuarters = context.RemainingQuarters;
                postpaymentActivityRequest.PlanNo = context.PlanNo;
                // For ICC batch runs the internal flag comes from the user in LastUpdUserId
                // instead of the session. That user counts as internal only when its UserType is
                // "I", and a blank LastUpdUserId gives false.
                if (isICCBatchProcess)
                {
                    // get usertype from use id 
                    if (!string.IsNullOrEmpty(LastUpdUserId))
                    {
                        // The user record is looked up by the last-updating user id passed in.
                        var mvUserDto = _MvUserQueryService.getMvUserDto(LastUpdUserId);
                        if (!string.IsNullOrEmpty(mvUserDto.UserType) && mvUserDto.UserType == "I")
                        {
                            postpaymentActivityRequest.Isinternal = true;
                        }
                        else
                        {
                            postpaymentActivityRequest.Isinternal = false;
                        }
                    }
                    else
                    {
                        postpaymentActivityRequest.Isinternal = false;
                    }
                }
                else
                {
                    // Outside batch runs the session's own flag is used.
                    postpaymentActivityRequest.Isinternal = context.IsInternal;
                }
                postpaymentActivityRequest.CashDrawId =  cashDrawID;
                postpaymentActivityRequest.OfficeId = context.OfficeId;
                // Resubmit-batch calls ask for delivery type "M"; other calls leave it empty.
                postpaymentActivityRequest.DeliveryType = isFromResubmitBatch ? "M" : string.Empty;
                // The function name is trimmed and upper-cased before comparing, so " postpayment
                // " matches. A null IrpFunction gives false.
                postpaymentActivityRequest.IsFromPostPaymentSearch = context.IrpFunction != null && context.IrpFunction.Trim().ToUpper() == "PostPayment".ToUpper();
                postpaymentActivityRequest.IsICCBatch = isICCBatchProcess;
                //irp_202310_href_credentialIssue
                postpaymentActivityRequest.IsSkipRecord = Skiprecord;
                postpaymentActivityRequest.WorkStationId = context.WorkstationId;

                // Stays null when no branch below calls a service, for example for the IRP permit
                // path or an unknown area. The final ErrorMessage check is then skipped.
                PostPaymentActivityResponse postpaymentActivityResponse = null;
                // Takes the first space-separated token: "IRP Renewal" gives "IRP", and a value
                // without spaces is used whole. A null area throws and ends in the catch below as
                // an error message.
                String invClassification = invoiceApplicationArea.Split(' ')[0];
                 
                bool isTransferIRPStandardPermit = false;
                bool isTransferIRPTBTPermit = false;
                // The invoice is read once; its session number and description drive the choices
                // below.
                var invoeDetail = _EntInvoiceQueryService.fetchInvDtls(invoiceNo);
                if(invoeDetail != null)
                {
                    // When the invoice exists, its own session number replaces the one copied from
                    // the context.
                    postpaymentActivityRequest.SessionNbr = invoeDetail.SessionNbr;
                }
                if (invoeDetail != null)
                {
                    // A description containing any listed permit phrase, or the breakdown permit
                    // phrase, sends an IRP invoice to the permit path instead of doIRPPostPayment.
                    isTransferIRPStandardPermit = CheckInvDescByPermitType(invoeDetail.Description);
                    isTransferIRPTBTPermit = CheckInvDescByPermitTypeForTBT(invoeDetail.Description);
                }
                if (invClassification == "IRP" && !(isTransferIRPStandardPermit || isTransferIRPTBTPermit))
                {
                    // Standard IRP invoices, without a matching permit phrase, go to the IRP
                    // post-payment service.
                    postpaymentActivityResponse = _irpPostPaymentCommandService.doIRPPostPayment(
                    postpaymentActivityRequest);

                    if (postpaymentActivityResponse != null)
                    {

                        // The merged IRP report path is added to the session's report list, which
                        // is created on first use.
                        if (StringUtil.isNotBlank(postpaymentActivityResponse.MergeIRPReportPath))
                        {
                            if (context.Reports == null) context.Reports = new List<String>();
                            context.Reports.Add(postpaymentActivityResponse.MergeIRPReportPath);
                        }

                        // Both errors and informational messages from the service are passed back
                        // to the caller.
                        if (AppUtil.extractErrors(postpaymentActivityResponse.ApplErrors) != null
                                || AppUtil.extractMessages(postpaymentActivityResponse.ApplErrors) != null)
                        {
                            appErrors.addAppErrors(postpaymentActivityResponse.ApplErrors);

                        }
                    }
                }
                // For unladen and wit permit
                if (invClassification == "IRP" && (isTransferIRPStandardPermit || isTransferIRPTBTPermit))
                {
                    // get permit supp dto for the invoice.
                    PermitSuppDto permitSuppDto = _PermitSuppQueryService.getPermitDto(invoiceNo);
                    // Without a permit record for the invoice nothing happens on this path and no
                    // message is added.
                    if (permitSuppDto != null)
                    {
                        // The permit record is stamped with this payment's financial transaction
                        // before it is closed.
                        permitSuppDto.FinancialTrans = financialTransId;
                        // That method adds its messages straight into appErrors through the ref
                        // parameter.
                        updateUnladenPermitSuppCloseAndGenerateReport(
                                permitSuppDto, context, ref appErrors,cashDrawID);
                    }
                }

                // IFTA, FTAX, TTL and O/O form one else-if chain. IRP and LIC are separate ifs,
                // but since invClassification holds one value, at most one service runs.
                if (invClassification == "IFTA")
                {

                    postpaymentActivityResponse = _iIFTACommandServices.doPostPayment(
                     postpaymentActivityRequest);

                    if (postpaymentActivityResponse != null)
                    {
                        // IFTA contributes only its final report path here; its ErrorMessage is
                        // handled after the chain.
                        if (StringUtil.isNotBlank(postpaymentActivityResponse.FinalPath))
                        {

                            if (context.Reports == null) context.Reports = new List<String>();
                            context.Reports.Add(postpaymentActivityResponse.FinalPath);

                        }
                    }
                }
                else if (invClassification == "FTAX")
                {
                    // FTAX is handled exactly like IFTA, only through the FTAX service.
                    postpaymentActivityResponse = _iFTAXQueryService.doPostPayment(
                     postpaymentActivityRequest);

                    if (postpaymentActivityResponse != null)
                    {
                        if (StringUtil.isNotBlank(postpaymentActivityResponse.FinalPath))
                        {

                            if (context.Reports == null) context.Reports = new List<String>();
                            context.Reports.Add(postpaymentActivityResponse.FinalPath);

                        }
                    }
                }
                else if (invClassification == "TTL") // For title records
                {
                    // Title post-payment needs the cart id, which is found from the financial
                    // transaction id.
                    postpaymentActivityRequest.CartId = _MvInvPayDao.getCartIdbyFinTran(postpaymentActivityRequest.FinTransId);

                    postpaymentActivityResponse = _titlePostPaymentCommandService.doTitlePostPayment(postpaymentActivityRequest);

                    // The title response's final path is added to the report list, created on
                    // first use.
                    if (StringUtil.isNotBlank(postpaymentActivityResponse.FinalPath))
                    {
                        if (context.Reports == null) context.Reports = new List<String>();
                        context.Reports.Add(postpaymentActivityResponse.FinalPath);

                    }
                }
                else if (invClassification == "O/O")
                {
                    // for in case of online payment we are not generating decal 
                    if (invoeDetail == null || !StringUtil.containsIgnoreCase(invoeDetail.Description, "PRE-PAID"))
                    {
                        // Skipped when the invoice description contains "PRE-PAID" in any case. A
                        // missing invoice still goes through.
                        postpaymentActivityRequest.ScriptToOpenActiveXForCredential = context.ScriptToOpenActiveXForCredential;
                        // CurrentData2 carries the merged permit report path from one call to the
                        // next. Each call passes in the previous path and stores the new one, so a
                        // sequence of invoices marked by IsLastInvRecord keeps building the same
                        // report.
                        postpaymentActivityRequest.MergePermitReportPath = context.CurrentData2 == null ? string.Empty : context.CurrentData2.ToString();
                        postpaymentActivityRequest.IsLastInvRecord = context.IsLastInvRecord;
                        postpaymentActivityResponse = _ooPostPaymentCommandService.doPostPayment(
                        postpaymentActivityRequest);
                        // The script returned by the service replaces the one in the session.
                        context.ScriptToOpenActiveXForCredential = postpaymentActivityResponse.ScriptToOpenActiveXForCredential;
                        if (StringUtil.isNotBlank(postpaymentActivityResponse.MergePermitReportPath))
                        {
                            if (context.Reports == null) context.Reports = new List<String>();
                            context.Reports.Add(postpaymentActivityResponse.MergePermitReportPath);
                            // Stored so the next invoice's call receives this merged path.
                            context.CurrentData2 = postpaymentActivityResponse.MergePermitReportPath;
                        }


                        // Errors and messages from the O/O service are passed back to the caller.
                        if (AppUtil.extractErrors(postpaymentActivityResponse.ApplErrors) != null
                                || AppUtil.extractMessages(postpaymentActivityResponse.ApplErrors) != null)
                        {
                            appErrors.addAppErrors(postpaymentActivityResponse.ApplErrors);
                        }

                    }
                }

                // LIC runs as its own if, after the else-if chain.
                if (invClassification == "LIC")
                {
                    postpaymentActivityResponse = _licenseCommandService.doPostPayment(
                    postpaymentActivityRequest);

                    if (postpaymentActivityResponse != null)
                    {

                        if (StringUtil.isNotBlank(postpaymentActivityResponse.FinalPath))
                        {

                            if (context.Reports == null) context.Reports = new List<String>();
                            context.Reports.Add(postpaymentActivityResponse.FinalPath);

                        }


                    }

                    // Errors and messages are merged only when the license service returned a
                    // response.
                    if (postpaymentActivityResponse != null && (AppUtil.extractErrors(postpaymentActivityResponse.ApplErrors) != null
                             || AppUtil.extractMessages(postpaymentActivityResponse.ApplErrors) != null))
                    {
                        appErrors.addAppErrors(postpaymentActivityResponse.ApplErrors);
                    }
                }



                // Handles a plain error string from whichever service ran.
                if (postpaymentActivityResponse != null
                        && StringUtil.isNotBlank(postpaymentActivityResponse.ErrorMessage))
                {
                    // TTL always takes this branch. IFTA and FTAX take it only when Success is
                    // "Y": an IFTA response with Success "N" goes to the else branch instead.
                    if (invClassification == "TTL" || ((StringUtil.isNotBlank(postpaymentActivityResponse.ErrorMessage)
                            && postpaymentActivityResponse.Success == "Y" && invClassification == "IFTA")
                            || (StringUtil.isNotBlank(postpaymentActivityResponse.ErrorMessage)
                                    && postpaymentActivityResponse.Success == "Y" && invClassification == "FTAX")))
                    {

                        // The message is wrapped in an AppError built with false as its second
                        // argument.
                        appErrors.addAppError(new AppError(postpaymentActivityResponse.ErrorMessage, false));
                    }
                    else
                    {
                        // In every other case the string is added directly.
                        appErrors.addAppError(postpaymentActivityResponse.ErrorMessage);

                    }

                }

            }
            catch (Exception ex)
            {
                // The exception is logged and its message becomes an application message in the
                // returned errors. Nothing is rethrown, so the caller carries on.
                logger.fatal("Exception in PaymentCommandService.generateCredentials():" + ex, ex);
                appErrors.addAppError(UtilSettings.ApplicationMessages(ex.Message));

            }
            finally
            {

            }

            logger.debug("Exiting PaymentCommandService.generateCredentials()");

            return appErrors;
        }

        /// <summary>
        /// Returns true if the description contains any listed phrase, ignoring case. Every check
        /// runs; later matches only set true again. Several phrases contain shorter ones from the
        /// list, for example "Fuel Permit &amp; Single Vehicle Permit" contains "Fuel Permit", so a
        /// description matching the longer phrase also matches the shorter.
        /// </summary>
        private Boolean CheckInvDescByPermitType(string invDescription)
        {
            bool Validate = false;

            if (StringUtil.containsIgnoreCase(invDescription, "Fuel Permit & Combination Vehicles Permit"))
                Validate = true;

            if (StringUtil.containsIgnoreCase(invDescription, "Combination Vehicle Permit"))
                Validate = true;

            if (StringUtil.containsIgnoreCase(invDescription, "Fuel Permit"))
                Validate = true;

            if (StringUtil.containsIgnoreCase(invDescription, "Fuel Permit & Single Vehicle Permit"))
                Validate = true;

            if (StringUtil.containsIgnoreCase(invDescription, "Dealer Laden Permit"))
                Validate = true;

            if (StringUtil.containsIgnoreCase(invDescription, "Transporter Permit"))
                Validate = true;

            if (StringUtil.containsIgnoreCase(invDescription, "Weight Increase Permit"))
                Validate = true;

            if (StringUtil.containsIgnoreCase(invDescription, "Wrecker Permit"))
                Validate = true;

            if (StringUtil.containsIgnoreCase(invDescription, "Single Vehicle Permit"))
                Validate = true;
            if (StringUtil.containsIgnoreCase(invDescription, "Unladen Permit"))
                Validate = true;
            if (StringUtil.containsIgnoreCase(invDescription, "Off Load Travel Authorization Permit"))
                Validate = true;
            if (StringUtil.containsIgnoreCase(invDescription, "TWIP30 Weight Increase Permit"))
                Validate = true;
            if (StringUtil.containsIgnoreCase(invDescription, "Hazardous Waste Annual Permit"))
                Validate = true;
            if (StringUtil.containsIgnoreCase(invDescription, "Hazardous Waste Single Permit"))
                Validate = true;
            if (StringUtil.containsIgnoreCase(invDescription, "Hazardous Materials Endorsement"))
                Validate = true;
            return Validate;
        }

        /// <summary>
        /// Matches only the temporary breakdown permit phrase, ignoring case. generateCredentials
        /// ORs this with CheckInvDescByPermitType to pick the permit path.
        /// </summary>
        private Boolean CheckInvDescByPermitTypeForTBT(string invDescription)
        {
            bool Validate = false;
            if (StringUtil.containsIgnoreCase(invDescription, "Temporary Breakdown Permit"))
                Validate = true;
            return Validate;
        }

        // Site_UI16_irp_IE11
        ///<summary> This method is used to insert the material of MvWebPay dto into the database.
        /// </summary>
        ///<param name="mvWebPayDto">mvWebPayDto as MvWebPayDto</param>
        ///<param name="context">context as SessionContext</param>
        public int insertMvWebPay(MvWebPayDto mvWebPayDto, SessionContext context)
        {
            // Assigns a new id from the DAO and uses it both as the row key and as the return
            // value. It stamps creation, update and send times with one shared timestamp and
            // inserts the row. Failures are rethrown wrapped, so a successful call never returns
            // the initial 0.
            logger.info("Entering in PaymentCommandService.insertMvWebPay()");

            int newWebPayId = 0;
            DateTime now = DateTime.Now;
            try
            {

                // The new id is taken before the insert so it can also serve as the token.
                newWebPayId = _MvWebPayDao.getNewWebPayId();
                mvWebPayDto.WebPayUid = newWebPayId;
                // A new web-pay row starts with financial transaction 0.
                mvWebPayDto.FinTransId = 0;
                mvWebPayDto.CreateUserid = context.UserId;
                // Create, update and send times all use the same now value, so they are equal.
                mvWebPayDto.CreateTs = now;
                mvWebPayDto.OfficeId = context.OfficeId;
                mvWebPayDto.LastUpdTs = now;
                mvWebPayDto.LastUpdUserid = context.UserId;
                mvWebPayDto.SendTs = now;
                // A workstation id already on the DTO is kept; only a blank one is filled from the
                // session.
                mvWebPayDto.WorkstationId = (StringUtil.isBlank(mvWebPayDto.WorkstationId)) ? context.WorkstationId : mvWebPayDto.WorkstationId;
                // The check uses substring matching against either configured client type. A null
                // InterfaceType throws and is rethrown wrapped.
                if (mvWebPayDto.InterfaceType.Contains(UtilSettings.WebPayClientTypeForExternalUsers)
                    || mvWebPayDto.InterfaceType.Contains(UtilSettings.WebPayClientTypeForInternalUsers))
                {
                    // The token is the id as text: id 1234 gives the token "1234".
                    mvWebPayDto.Token = newWebPayId+"";
                }

                _MvWebPayDao.insertMvWebPayDto(mvWebPayDto);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching PaymentCommandService.insertMvWebPay() from database.", ex);
                // Callers get a wrapped exception with the original as its inner exception.
                throw new Exception("Exception while fetching PaymentCommandService.insertMvWebPay() from database." + ex.Message, ex);
            }

            logger.info("Exiting from PaymentCommandService.insertMvWebPay()");

            return newWebPayId;
        }
        ///<summary> This method is used to update the material of MvWebPay into the database based on the MvWebPayDto dto.
        /// </summary>
        ///<param name="mvWebPayDto">mvWebPayDto as MvWebPayDto</param>
        ///<param name="context">context as SessionContext</param>
        public void updateMvWebPay(MvWebPayDto mvWebPayDto, SessionContext context)
        {
            // Refreshes the update timestamp and, when the session has a user id, the updating
            // user, then saves the whole DTO.
            logger.info("Entering in PaymentCommandService.updateMvWebPay()");

            DateTime now = DateTime.Now;
            try
            {

                mvWebPayDto.LastUpdTs = (now);
                // When the session user id is empty or only spaces, the DTO's existing
                // LastUpdUserid is kept.
                if (!StringUtil.isEmptyTrim(context.UserId))
                {
                    mvWebPayDto.LastUpdUserid = (context.UserId);
                }

                // Every other field is saved exactly as the caller set it.
                _MvWebPayDao.updateMvWebPayDto(mvWebPayDto);



            }
            catch (Exception ex)
            {
                logger.fatal("Exception while updating PaymentCommandService.updateMvWebPay() into database.", ex);
                // Rethrown wrapped with the original as its inner exception.
                throw new Exception("Exception while updating PaymentCommandService.updateMvWebPay() from into." + ex.Message, ex);
            }

            logger.info("Exiting in PaymentCommandService.updateMvWebPay()");
        }

        /// <summary>
        /// Initiate Payment will handle srvcTransFee and IRP/Web credential generation for shopping cart based on pay button 
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        /// <param name="payButton"></param>
        /// <param name="showDialogFor">return value</param>
        /// <param name="invoiceNbr"></param>
        /// <param name="srvcTransFeeDto"></param>
        /// <param name="cartId">return value</param> 
        /// <param name="context"></param>
        /// <return></return>
        public AppErrors initPayment(PayButton payButton,
                        ref bool showDialogFor, int invoiceNbr, MvSrvcTransFeeDto srvcTransFeeDto, ref int cartId,
                        SessionContext context)
        {

            // For the IRP and web credential buttons this first adds the invoice to a cart
            // according to the open-cart status. It then replaces the service fee rows of the
            // current transaction with the given fee and logs an activity for the breakdown and
            // unladen permit functions. Any failure is rethrown wrapped rather than returned.
            logger.debug("Entering PaymentCommandService.initPayment()");
            // Nothing in this method adds to it, so a normal return holds no errors.
            AppErrors appErrors = new AppErrors();
            try
            {



                // These values are read before pushInvoiceToCart runs, and that call overwrites
                // the transaction id in the context.
                int sessionNbr = context.getSessionNbr();
                int transId = context.getTransectionId();
                // Other buttons skip the cart step and go straight to the fee handling.
                if (payButton == PayButton.BTN_IRP_CREDENTIALS || payButton == PayButton.BTN_WEB_CREDENTIALS)
                {
                    // find existing open cart for the can
                    string openCartExist = _paymentQueryService.getOpenCartGivenCanUserId(context.AccountNumber,
                        context.getUserId());

                    // With no open cart, the invoice is pushed with "CREATE_NEW_AND_USE", which
                    // starts a new cart. An open cart for the same account is reused with
                    // "USE_EXISTING". Status values other than these three push nothing, and
                    // cartId keeps the caller's value.
                    if (openCartExist == CartStatusTemp.NO_OPEN_CART_FOUND)
                    {
                        // 3. push service credential to cart
                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber,
                                context.LocId, context.WorkstationId, context.UserId, "IRP", "",
                                "CREATE_NEW_AND_USE", "", "",
                                context.UserType, context, 0, "");
                    }
                    else if (openCartExist == CartStatusTemp.OPEN_CART_WITH_SAME_CAN_FOUND)
                    {
                        // 3. push service credential to cart
                        cartId = pushInvoiceToCart(context.getSessionNbr(),
                                invoiceNbr, context.AccountNumber,
                                context.LocId,
                                context.WorkstationId,
                                context.UserId,
                                "IRP", "",
                                "USE_EXISTING", "",
                                "", context.UserType, context, 0, "");

                    }
                    else if (openCartExist == CartStatusTemp.OPEN_CART_WITH_DIFF_CAN_FOUND)
                    {
                        // An open cart for a different account is treated like no cart: the push
                        // again asks for a new cart.
                        cartId = pushInvoiceToCart(context.getSessionNbr(),
                                invoiceNbr,
                                context.AccountNumber,
                                context.LocId,
                                context.WorkstationId,
                                context.UserId,
                                "IRP", "",
                                "CREATE_NEW_AND_USE",
                                "", "", context.UserType,
                                context, 0, "");

                    }
                }

                // Reads the transaction id from the context again, so after a push the fees follow
                // the id that pushInvoiceToCart stored.
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = _MvSrvcTransFeeDao
                        .getBySrvcTransId(context.getTransectionId());
                // Each existing fee row for the transaction is logged and then deleted.
                foreach (MvSrvcTransFeeDto mvSrvcTransFeeDto in mvSrvcTransFeeDtoList)
                {
                    // The row is serialized before the delete so that the log keeps its content.
                    _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE,
                    "D", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS,
                            mvSrvcTransFeeDto.getString());

                    // Rows are deleted one at a time by fee name and service transaction id.
                    _MvSrvcTransFeeDao.deleteMvSrvcTransFeeDto(mvSrvcTransFeeDto.SrvcTransFeeNm,
                            mvSrvcTransFeeDto.SrvcTransId);
                }

                // With a null fee only the deletion above happens, and the transaction is left
                // without fee rows.
                if (srvcTransFeeDto != null)
                {
                    // The fee is tied to the current transaction and invoice. CreateTs and
                    // LastUpdTs come from two separate DateTime.Now calls and may differ slightly.
                    srvcTransFeeDto.SrvcTransId = context.getTransectionId();
                    srvcTransFeeDto.InvoiceNbr = invoiceNbr;
                    srvcTransFeeDto.CreateTs = DateTime.Now;
                    srvcTransFeeDto.LastUpdTs = DateTime.Now;
                    srvcTransFeeDto.LastUpdUserid = context.UserId;
                    srvcTransFeeDto.CreateUserid = context.UserId;
                    srvcTransFeeDto.OfficeId = context.OfficeId;
                    //DLT INC000000722699: Workstationd id is not  populating during top0tal driver registration 
                    srvcTransFeeDto.WorkstationId = context.WorkstationId;

                    // Inserted first and then logged, matching how the cart rows are logged.
                    _MvSrvcTransFeeDao.insertMvSrvcTransFeeDto(srvcTransFeeDto);
                    _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE,
                    "I",
                    "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS,
                            srvcTransFeeDto.getString());

                }

                // Both the long and the short function name count. The activity is recorded under
                // "TEMPBRKPERMIT" for the enterprise application type.
                if (context.IrpFunction == "TEMPORARY BREAKDOWN PERMIT" || context.IrpFunction == "TBT")
                {
                    // Fleet values from the context are cast to int for the activity record.
                    _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE),
                    context.getUserId(), context.getOfficeId(), context.getWorkstationId(),
                            context.getWorkstationId(),
                            "TEMPBRKPERMIT", context.getAccountNumber(
                                    ),
                            (int)context.getFleetNumber(),
                            (int)context.getFleetExpCcYy(),
                            (int)context.getFleetExpMm(),
                            (int)context.getSupplementNbr(), 0, "",
                            context);

                }

                // Again both the long and the short name count, here for the unladen weight
                // permit.
                if (context.IrpFunction == "IRPUNLADENWGTPERMIT" || context.IrpFunction == "UWT")
                {
                    string transType = string.Empty;
                    // Takes the first three characters of PermitNo: "WIP12345" gives "WIP". A
                    // shorter or blank value, including null, is used as it is.
                    transType = StringUtil.isNotBlank(context.PermitNo) && context.PermitNo.Length >= 3 ? context.PermitNo.Substring(0, 3) : context.PermitNo;

                    // The activity code comes out as "WIP_PMT", and the permit number is recorded
                    // with it.
                    _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT),
                           context.getUserId(), context.getOfficeId(), context.getWorkstationId(),
                           context.getWorkstationId(),
                           string.Format("{0}_{1}", "WIP", "PMT"), context.getAccountNumber(),
                           (int)context.getSupplementNbr(), transType,
                           context.getFleetExpCcYy(),
                           0, 0, 0, context.PermitNo, string.Empty, string.Empty, 0,
                           context);

                }

            }
            catch (Exception ex)
            {
                // The log line includes the context serialized by SerializationUtil.InvokeMethods,
                // together with the exception message.
                logger.fatal("Exception in PaymentCommandService.initPayment()" + "-Data[" + SerializationUtil.InvokeMethods(context) + "]" + ex.Message, ex);
                // Rethrown wrapped, unlike generateCredentials, which turns failures into returned
                // messages.
                throw new Exception("Exception in PaymentCommandService.initPayment():" + ex.Message, ex);
            }
            finally
            {
            }

            logger.debug("Exiting DlPaymentCommandService.initPayment()");
            // cartId has already been returned to the caller through the ref parameter when a push
            // happened.
            return appErrors;

        }

    }
}
