/*
 * Two initPayment overloads prepare a service transaction for payment. For a cash or check button,
 * each looks up the open cart for the account and user, then adds the invoice to a new or existing
 * cart through pushInvoiceToCart and hands back the cart id through the ref parameter. Both then
 * delete every fee row stored under the session's transaction id, logging each one, and insert
 * fresh rows built from the caller's input. Last, each writes activity-log entries chosen by
 * context.IrpFunction. Any exception is logged with the serialized context and rethrown wrapped,
 * and the AppErrors returned is the empty instance created at entry.
 */
namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    using EntServiceLayer.Standard.Service.ICommand;
    using EntServiceLayer.Standard.Service.IQuery;
    using GenDataLayer.Standard.Dao;
    using GenServiceLayer.Standard.Util;
    using System;
    using System.Collections.Generic;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Util;
    using Utility.Standard.Vo.Enterprise;

    public partial class PaymentCommandService : IPaymentCommandService
    {
        /// <summary>
        /// This overload handles miscellaneous fees. After the cart step it rebuilds the
        /// transaction's fee rows from miscellaneousFeeVo.FeeDetailRows, writing one row per detail
        /// entry by reusing the single srvcTransFeeDto object. Each pass overwrites its fields and
        /// inserts it before the next entry is applied.
        /// </summary>
        public AppErrors initPayment(PayButton payButton, ref bool showDialogFor, int invoiceNbr, MvSrvcTransFeeDto srvcTransFeeDto, ref int cartId, 
            MiscellaneousFeeVo miscellaneousFeeVo, SessionContext context)
        {
            logger.debug("Entering PaymentCommandService.initPayment()");
            AppErrors appErrors = new AppErrors();
            try
            {

                int sessionNbr = context.getSessionNbr();
                int transectionId = context.getTransectionId();

                //=============================================================
                // For Cash and Check payment
                // If no cart found, create and insert into lb_cart and 
                // lb_cart_item records and push invoices to the cart.	
                // If a cart is found for the same customer using 
                // Canconfirm6 screen, insert new cart_item and 
                //  transaction records and push invoice to the cart.
                // If a cart is found for another customer, push the invoice  
                // to the cart, insert into cart_item and transaction records.
                //=============================================================

                if (payButton == PayButton.CASH || payButton == PayButton.CHECK)
                {
                    // The returned status string picks the cart action. Only three statuses are
                    // handled, so any other status leaves cartId holding whatever the caller
                    // passed in. That is also the case for every pay button other than cash or
                    // check.
                    string retCartStatus = _paymentQueryService.getOpenCartGivenCanUserId(context.AccountNumber, context.getUserId());

                    if (retCartStatus == Constants.CartStatusTemp.NO_OPEN_CART_FOUND)
                    {

                        // With no open cart, the mode "CREATE_NEW_AND_USE" makes pushInvoiceToCart
                        // start a cart. Its id is what gets written back to the caller's cartId.
                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                            context.WorkstationId, context.UserId, "IRP", "", "CREATE_NEW_AND_USE", "", "", context.UserType, context,0,"");

                    }
                    else if (retCartStatus == Constants.CartStatusTemp.OPEN_CART_WITH_SAME_CAN_FOUND)
                    {

                        // The open cart already belongs to this account, so "USE_EXISTING" adds
                        // the invoice to that cart rather than starting another.
                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                                context.WorkstationId, context.UserId, "IRP", "", "USE_EXISTING", "", "", context.UserType, context,0,"");

                    }
                    else if (retCartStatus == Constants.CartStatusTemp.OPEN_CART_WITH_DIFF_CAN_FOUND)
                    {
                        // An open cart held for a different account gets the same
                        // "CREATE_NEW_AND_USE" mode as the no-cart case, so this account's invoice
                        // goes to a new cart.
                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                                context.WorkstationId, context.UserId, "IRP", "", "CREATE_NEW_AND_USE", "", "", context.UserType, context,0,"");

                    }
                }


                // The fee rows are replaced, not merged. Every row already under this transaction
                // id is removed before the new ones are inserted, so calling initPayment again on
                // the same transaction does not pile up duplicate fees.
                List<MvSrvcTransFeeDto> srvcTransFeeDtos = this._MvSrvcTransFeeDao.getBySrvcTransId(context.getTransectionId());
                foreach (MvSrvcTransFeeDto srvcTransFeeDto1 in srvcTransFeeDtos)
                {
                    // The log entry is written before the delete, so the row's string form is
                    // recorded while the row still exists.
                    this._TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE, "D", "B", TransLog.MICRO_PAYMENT_PROCESS, srvcTransFeeDto1.getString());
                    // Rows are deleted by the pair of fee name and transaction id read from the
                    // fetched row.
                    this._MvSrvcTransFeeDao.deleteMvSrvcTransFeeDto(srvcTransFeeDto1.SrvcTransFeeNm, srvcTransFeeDto1.SrvcTransId);
                }
                // An empty FeeDetailRows leaves the transaction with no fee rows at all, since the
                // old ones were already deleted above.
                foreach (var feeDetail in miscellaneousFeeVo.FeeDetailRows)
                {
                    srvcTransFeeDto.SrvcTransFeeNm = feeDetail.FeeCode;
                    srvcTransFeeDto.SrvcTransGlCd = feeDetail.GlCode;
                    srvcTransFeeDto.OfficeId = context.OfficeId;
                    // The fee amount arrives as a string and is converted to decimal here.
                    // SrvcTransDt gets today's date only, while the audit timestamps below carry
                    // the full current time.
                    srvcTransFeeDto.SrvcFeeAmt = StringUtil.ConvertToDecimal(feeDetail.FeeAmount);
                    srvcTransFeeDto.SrvcTransDt = DateTime.Today;
                    srvcTransFeeDto.OrAmt = 0.0M;
                    srvcTransFeeDto.OrAuth = "";
                    srvcTransFeeDto.OverF = "N";
      
                    if(srvcTransFeeDto!=null)
                    {
                        // The key and audit fields are stamped from the session context on every
                        // pass. Because the same object is reused, each insert carries the current
                        // fee's values together with these shared fields.
                        srvcTransFeeDto.SrvcTransId = context.getTransectionId();
                        srvcTransFeeDto.InvoiceNbr = invoiceNbr;
                        srvcTransFeeDto.CreateTs = DateTime.Now;
                        srvcTransFeeDto.LastUpdTs = DateTime.Now;
                        srvcTransFeeDto.LastUpdUserid = context.UserId;
                        srvcTransFeeDto.CreateUserid = context.UserId;
                        srvcTransFeeDto.OfficeId = context.OfficeId;
                        srvcTransFeeDto.WorkstationId = context.WorkstationId;

                        // The insert is followed by a log entry holding the row's string form.
                        // This pairs with the pre-delete entry above, so both the removed and the
                        // added fees are recorded.
                        this._MvSrvcTransFeeDao.insertMvSrvcTransFeeDto(srvcTransFeeDto);
                        this._TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, srvcTransFeeDto.getString());
                    }

                   
                }
                // The match is exact and case-sensitive. Only the function name "MISCELLANEOUS
                // FEE" produces the activity entry, under the code "MISCELLANEOUSFEE". The
                // workstation id fills two argument positions, and the fleet number, expiry and
                // supplement values are cast to int.
                if (context.IrpFunction == "MISCELLANEOUS FEE")
                {
                    this._ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.getUserId(), context.getOfficeId(), context.getWorkstationId(),
                        context.getWorkstationId(), "MISCELLANEOUSFEE", context.getAccountNumber(), (int)context.getFleetNumber(),
                        (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm(), (int)context.getSupplementNbr(), 0, "", context);
                }

            }
            catch (Exception Exp)
            {
                // The fatal log adds the context's serialized data to the exception message to
                // help trace the failing session.
                logger.fatal("Exception in PaymentCommandService.initPayment()" + "-Data[" + SerializationUtil.InvokeMethods(context) + "]" + Exp.Message, Exp);
                // The rethrow wraps the failure in a plain Exception. Callers therefore see one
                // exception type, and the original stays available as InnerException.
                throw new Exception("Exception in PaymentCommandService.initPayment():" + Exp.Message, Exp);
            }
            finally
            {

            }

            logger.debug("Exiting DlPaymentCommandService.initPayment()");
            return appErrors;
        }

        /// <summary>
        /// This overload handles permits and temporary permits. It uses the same cart step, then
        /// replaces the transaction's fee rows with at most one row: the caller's srvcTransFeeDto.
        /// PermitYear, PermitNbr, PermitType and PermitCode are used only in the permit activity
        /// entries.
        /// </summary>
        public AppErrors initPayment(PayButton payButton, ref bool showDialogFor, int invoiceNbr, MvSrvcTransFeeDto srvcTransFeeDto,
              ref int cartId, short PermitYear, string PermitNbr, string PermitType, string PermitCode, SessionContext context)
        {
            logger.debug("Entering PaymentCommandService.initPayment()");
            AppErrors appErrors = new AppErrors();

            try
            {

                int sessionNbr = context.getSessionNbr();
                int transectionId = context.getTransectionId();

                //=============================================================
                // For Cash and Check payment
                // If no cart found, create and insert into lb_cart and 
                // lb_cart_item records and push invoices to the cart.	
                // If a cart is found for the same customer using 
                // Canconfirm6 screen, insert new cart_item and 
                //  transaction records and push invoice to the cart.
                // If a cart is found for another customer, push the invoice  
                // to the cart, insert into cart_item and transaction records.
                //=============================================================

                if (payButton == PayButton.CASH || payButton == PayButton.CHECK)
                {
                    string retCartStatus = _paymentQueryService.getOpenCartGivenCanUserId(context.AccountNumber, context.getUserId());

                    if (retCartStatus == Constants.CartStatusTemp.NO_OPEN_CART_FOUND)
                    {

                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                            context.WorkstationId, context.UserId, "IRP", "", "CREATE_NEW_AND_USE", "", "", context.UserType, context,0,"");

                    }
                    else if (retCartStatus == Constants.CartStatusTemp.OPEN_CART_WITH_SAME_CAN_FOUND)
                    {

                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                                context.WorkstationId, context.UserId, "IRP", "", "USE_EXISTING", "", "", context.UserType, context,0,"");

                    }
                    else if (retCartStatus == Constants.CartStatusTemp.OPEN_CART_WITH_DIFF_CAN_FOUND)
                    {
                        cartId = pushInvoiceToCart(context.getSessionNbr(), invoiceNbr, context.AccountNumber, context.LocId,
                                context.WorkstationId, context.UserId, "IRP", "", "CREATE_NEW_AND_USE", "", "", context.UserType, context,0,"");

                    }
                }

                List<MvSrvcTransFeeDto> srvcTransFeeDtos = this._MvSrvcTransFeeDao.getBySrvcTransId(context.getTransectionId());
                foreach (MvSrvcTransFeeDto srvcTransFeeDto1 in srvcTransFeeDtos)
                {
                    this._TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE, "D", "B", TransLog.MICRO_PAYMENT_PROCESS, srvcTransFeeDto1.getString());
                    this._MvSrvcTransFeeDao.deleteMvSrvcTransFeeDto(srvcTransFeeDto1.SrvcTransFeeNm, srvcTransFeeDto1.SrvcTransId);
                }
                // A null srvcTransFeeDto means the old fee rows are deleted and nothing is
                // inserted, leaving the transaction without fees.
                if (srvcTransFeeDto != null)
                {


                    // Unlike the miscellaneous overload, the fee name, GL code, amount and date
                    // are taken from the caller as they are. Only the key and audit fields are set
                    // here.
                    srvcTransFeeDto.SrvcTransId = context.getTransectionId();
                    srvcTransFeeDto.InvoiceNbr = invoiceNbr;
                    srvcTransFeeDto.CreateTs = DateTime.Now;
                    srvcTransFeeDto.LastUpdTs = DateTime.Now;
                    srvcTransFeeDto.LastUpdUserid = context.UserId;
                    srvcTransFeeDto.CreateUserid = context.UserId;
                    srvcTransFeeDto.OfficeId = context.OfficeId;
                    srvcTransFeeDto.WorkstationId = context.WorkstationId;

                    this._MvSrvcTransFeeDao.insertMvSrvcTransFeeDto(srvcTransFeeDto);
                    this._TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, srvcTransFeeDto.getString());
                }

                // Either function name, matched exactly, logs one "TEMPBRKPERMIT" activity with
                // the fleet-based arguments.
                if (context.IrpFunction == "TEMPORARY BREAKDOWN PERMIT" || context.IrpFunction == "TBT")
                {
                    this._ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.getUserId(), context.getOfficeId(), context.getWorkstationId(),
                        context.getWorkstationId(), "TEMPBRKPERMIT", context.getAccountNumber(), (int)context.getFleetNumber(),
                        (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm(), (int)context.getSupplementNbr(), 0, "", context);
                }

                // These five permit functions are matched case-insensitively. None of them can
                // equal the two names tested above, so at most one of these activity branches runs
                // per call.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "IRPRENEWALPERMIT", "IRPUNLADENWGTPERMIT", "IRPUPDATEPERMIT", "IRPDELETEPERMIT", "IRPBULKRENEWALPERMIT"))
                {
                    // The first permit entry uses PermitType as its activity code under the
                    // ENT_PERMIT app type, passing the supplement number, permit code, year and
                    // number.
                    this._ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT), context.getUserId(), context.getOfficeId(), context.getWorkstationId(),
                           context.getWorkstationId(), PermitType, context.getAccountNumber(), (int)context.getSupplementNbr(), PermitCode,
                           PermitYear, 0, 0, 0, PermitNbr, string.Empty, string.Empty, 0, context);

                    // A second entry with the same arguments but the activity code "INVOICE"
                    // records the invoice for the same permit.
                    this._ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT), context.getUserId(), context.getOfficeId(), context.getWorkstationId(),
                                       context.getWorkstationId(), "INVOICE", context.getAccountNumber(), (int)context.getSupplementNbr(), PermitCode,
                                       PermitYear, 0, 0, 0, PermitNbr, string.Empty, string.Empty, 0, context);

                }
            }
            catch (Exception Exp)
            {
                // As in the other overload, the context is serialized into the fatal log and the
                // failure is rethrown wrapped, with the original as InnerException.
                logger.fatal("Exception in PaymentCommandService.initPayment()" + "-Data[" + SerializationUtil.InvokeMethods(context) + "]" + Exp.Message, Exp);
                throw new Exception("Exception in PaymentCommandService.initPayment():" + Exp.Message, Exp);
            }
            finally
            {

            }

            logger.debug("Exiting DlPaymentCommandService.initPayment()");
            return appErrors;
        }

    }

}
