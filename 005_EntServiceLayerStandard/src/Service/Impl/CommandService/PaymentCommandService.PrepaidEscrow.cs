/*
 * Handles prepaid account-credit escrow for enterprise accounts. It takes a prepaid deposit,
 * refunds from an available escrow balance, backs out a prepaid payment and deletes a web payment
 * row. The deposit and refund paths each run inside a ReadCommitted TransactionScope that is
 * completed only after the last write. If an exception occurs before that point, the scope is
 * disposed uncompleted and its ambient transaction rolls back. Balances change by appending: an
 * existing available row is marked Consumed and a new row is inserted with the resulting balance,
 * and CrAmtPrev keeps the balance it replaced. Every method logs entry and exit, and rethrows any
 * failure wrapped in a new Exception that names the method.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Linq;
using System.Data;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using CartStatus = Utility.Standard.Util.Constants.CartStatus;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {
        /// <summary>
        /// Records a prepaid deposit. From the input it takes at most one CI-prefixed and one
        /// UI-prefixed escrow row, and folds in the balance of a matching available escrow row. It
        /// then creates a new invoice and writes the new escrow rows, an optional service fee and a
        /// cart line for the invoice, then logs activity. Only the first CI row and the first UI
        /// row of mvCustCrEscrowDtos are used; the other rows only receive audit stamps.
        /// </summary>
        public void initPrePaidDeposit(List<MvCustCrEscrowDto> mvCustCrEscrowDtos, EntInvoiceDto entInvoiceDto, SessionContext context)
        {
            logger.debug("Entering PaymentCommandService.initPrePaidDeposit()");
            // The timeout is TimeSpan(hours, minutes, seconds), so UtilSettings.TransactionTimeout
            // counts minutes. A setting of 5 gives a five-minute limit, after which the
            // transaction aborts.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);

            try
            {
                // Creating new trasaction scope
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required,
                        transactionOptions))
                {
                    // Resets the context's session number before any write; the invoice update
                    // further down copies getSessionNbr() onto the invoice.
                    context.setSessionNbr(0);
                    // Default label for the final activity entry; it is replaced later only when a
                    // UI row is present.
                    string paymentType = AppResources.lblAccountCredit;

                    // Stamps office, user, workstation and timestamps on every input row before
                    // the CI and UI rows are picked out, so whichever row is inserted later
                    // already carries them.
                    for (int i = 0; i < mvCustCrEscrowDtos.Count; i++)
                    {
                        mvCustCrEscrowDtos[i].OfficeId = context.OfficeId;
                        mvCustCrEscrowDtos[i].LastUpdTs = DateTime.Now;
                        mvCustCrEscrowDtos[i].LastUpdUserid = context.UserId;
                        mvCustCrEscrowDtos[i].CreateTs = DateTime.Now;
                        mvCustCrEscrowDtos[i].CreateUserid = context.UserId;
                        mvCustCrEscrowDtos[i].WorkstationId = context.WorkstationId;
                    }

                    #region "CI"

                    // Takes the first row whose EscrowPayType begins with "CI". It is null when
                    // there is none, and then every CI step below is skipped.
                    MvCustCrEscrowDto maxPrepaidInterestCi =
                        mvCustCrEscrowDtos.Where(a => a.EscrowPayType.StartsWith("CI"))
                            .FirstOrDefault();

                    // Existing escrow rows whose balance gets merged into the CI deposit; only
                    // element 0 is ever read.
                    var esEscrowListIrpCi = new List<MvCustCrEscrowDto>();

                    List<int> escrowReasonCodesCi = new List<int>();
                    List<string> appTypesCi = new List<string>();
                    List<string> escrowPaymTypesCi = new List<string>();
                    // The invoice's program area is the only application type filter for the CI
                    // lookup; the reason-code list stays empty.
                    appTypesCi.Add(entInvoiceDto.getProgramArea());

                    if (maxPrepaidInterestCi != null)
                    {
                        // CIIPR looks up one row by account, pre-pay session and pay type, with
                        // the PAYMENT_DEPOSIT reason and "IRP". Any other CI type asks for the
                        // available processed rows of the invoice account, program area and that
                        // pay type.
                        if (maxPrepaidInterestCi.EscrowPayType == "CIIPR")
                        {
                            escrowPaymTypesCi.Add(maxPrepaidInterestCi.EscrowPayType);
                            MvCustCrEscrowDto drsEnterpriseEscrowCi = new MvCustCrEscrowDto();

                            // PrePaySessionId is converted to int for the lookup. The DTO created
                            // just above is simply replaced by this result.
                            drsEnterpriseEscrowCi =
                                _MvCustCrEscrowDao.getMvCustCrEscrowForPrePaymentByPayType(
                                    maxPrepaidInterestCi.Can,
                                    StringUtil.ConvertToInt(maxPrepaidInterestCi.PrePaySessionId),
                                    EscrowReasonCodes.PAYMENT_DEPOSIT, "IRP", maxPrepaidInterestCi.EscrowPayType);

                            // A null result leaves the merge list empty, so the deposit keeps only
                            // its own amount.
                            if (drsEnterpriseEscrowCi != null)
                            {
                                esEscrowListIrpCi.Add(drsEnterpriseEscrowCi);
                            }
                        }
                        else
                        {
                            escrowPaymTypesCi.Add(maxPrepaidInterestCi.EscrowPayType);
                            // Replaces the empty list with the DAO's list; an empty result means
                            // there is no balance to merge.
                            esEscrowListIrpCi = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(
                                entInvoiceDto.getAccountNo(), appTypesCi, escrowReasonCodesCi, escrowPaymTypesCi,
                                paymentStatusInd.AVIALABLE, true, false);
                        }
                    }

                    #endregion

                    #region "UI"

                    // Same selection as the CI block, for the first row whose EscrowPayType begins
                    // with "UI". It uses its own filter lists so the two lookups share nothing.
                    MvCustCrEscrowDto maxPrepaidInterestUi =
                        mvCustCrEscrowDtos.Where(a => a.EscrowPayType.StartsWith("UI"))
                            .FirstOrDefault();

                    var esEscrowListIrp = new List<MvCustCrEscrowDto>();

                    List<int> escrowReasonCodes = new List<int>();
                    List<string> appTypes = new List<string>();
                    List<string> escrowPaymTypes = new List<string>();
                    appTypes.Add(entInvoiceDto.getProgramArea());

                    if (maxPrepaidInterestUi != null)
                    {
                        // UIIPR mirrors CIIPR with a single-row lookup by session and pay type;
                        // other UI types use the account-wide available list.
                        if (maxPrepaidInterestUi.EscrowPayType == "UIIPR")
                        {
                            MvCustCrEscrowDto drsEnterpriseEscrow = new MvCustCrEscrowDto();
                            escrowPaymTypes.Add(maxPrepaidInterestUi.EscrowPayType);

                            drsEnterpriseEscrow =
                                _MvCustCrEscrowDao.getMvCustCrEscrowForPrePaymentByPayType(
                                    maxPrepaidInterestUi.Can,
                                    StringUtil.ConvertToInt(maxPrepaidInterestUi.PrePaySessionId),
                                    EscrowReasonCodes.PAYMENT_DEPOSIT, "IRP", maxPrepaidInterestUi.EscrowPayType);

                            if (drsEnterpriseEscrow != null)
                            {
                                esEscrowListIrp.Add(drsEnterpriseEscrow);
                            }
                        }
                        else
                        {
                            escrowPaymTypes.Add(maxPrepaidInterestUi.EscrowPayType);
                            esEscrowListIrp = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(
                                entInvoiceDto.getAccountNo(), appTypes, escrowReasonCodes, escrowPaymTypes,
                                paymentStatusInd.AVIALABLE, true, false);
                        }
                    }

                    #endregion

                    // Carries an existing balance into the new CI deposit row: CrAmtPrev becomes
                    // the old row's balance and CrAmtCur the sum. For example, a 100 deposit over
                    // an available 250 gives CrAmtPrev 250 and CrAmtCur 350. The list is only
                    // filled when the CI row exists, so maxPrepaidInterestCi is not null here.
                    if (esEscrowListIrpCi.Count > 0)
                    {
                        maxPrepaidInterestCi.CrAmtPrev = esEscrowListIrpCi[0].CrAmtCur;
                        maxPrepaidInterestCi.CrAmtCur = maxPrepaidInterestCi.CrAmtCur +
                                                        esEscrowListIrpCi[0].CrAmtCur;
                    }
                    // Same merge for the UI deposit row, which is likewise non-null whenever its
                    // list has a row.
                    if (esEscrowListIrp.Count > 0)
                    {
                        maxPrepaidInterestUi.CrAmtPrev = esEscrowListIrp[0].CrAmtCur;
                        maxPrepaidInterestUi.CrAmtCur = maxPrepaidInterestUi.CrAmtCur +
                                                        esEscrowListIrp[0].CrAmtCur;
                    }

                    // Draws a new invoice number before the insert; the same number is later
                    // written on the escrow rows, the cart line and the activity entry.
                    int invoiceId = _EntInvoiceDao.getInvNo();
                    entInvoiceDto.InvoiceNo = invoiceId;
                    entInvoiceDto.OfficeId = context.OfficeId;
                    entInvoiceDto.setLastUpdUserId(context.getUserId());
                    entInvoiceDto.setLastUpdTs(DateTime.Now);
                    // The insert is logged as an "I"/"A" entry. The update that follows is
                    // bracketed by a "B" entry before and an "A" entry after, each holding the
                    // invoice's getString() at that point.
                    _EntInvoiceDao.insertInv(entInvoiceDto);

                    _TransLog.insertTransLog(context, context.getTransectionId(),
                        DBTablesNames.MCS_INVOICE, "I", "A", "",
                        entInvoiceDto.getString());


                    _TransLog.insertTransLog(context, context.getTransectionId(),
                        DBTablesNames.MCS_INVOICE, "U", "B", "",
                        entInvoiceDto.getString());
                    // Second write of the same invoice, now carrying the session number taken from
                    // the context.
                    entInvoiceDto.SessionNbr = context.getSessionNbr();
                    _EntInvoiceDao.updateEntInv(entInvoiceDto);

                    _TransLog.insertTransLog(context, context.getTransectionId(),
                        DBTablesNames.MCS_INVOICE, "U", "A", "",
                        entInvoiceDto.getString());
                    // Rebuilds the activity description from the first two ';' parts of the
                    // invoice description, with the program area inserted. For example, "A;B" with
                    // program area IRP becomes "A;IRP-B", and any parts after the second are
                    // dropped. A description without ';' splits into one part, so index 1 throws
                    // and the scope rolls back. A null description gives an empty string.
                    string description = entInvoiceDto.Description != null
                        ? (entInvoiceDto.Description.Split(';')[0] + ";" + entInvoiceDto.ProgramArea + "-" +
                           entInvoiceDto.Description.Split(';')[1])
                        : string.Empty;
                    // Activity entry for the invoice, keyed by the new invoice number under
                    // "INVOICE_NBR".
                    _ActivityLog.addActivityToLog(
                        Convert.ToChar(AppType.ENTERPRISE), context.getUserId(), context.getOfficeId(),
                        context.getWorkstationId(), context.getWorkstationId(),
                        "INVOICE", entInvoiceDto.getAccountNo(), (int)context.getSupplementNbr(),
                        context.PermitCd, context.PermitCcYy, 0, 0, 0,
                        context.PermitNo, string.Empty, description, 0, context, "INVOICE_NBR",
                        invoiceId.ToString());

                    // UI rows are written before CI rows. Each is written only when its merged
                    // balance is above zero, so a zero or negative total neither consumes the old
                    // row nor inserts a new one.
                    if (maxPrepaidInterestUi != null)
                    {
                        if (maxPrepaidInterestUi.CrAmtCur > 0)
                        {
                            if (esEscrowListIrp.Count > 0)
                            {
                                // Logs the existing row's before-image, marks it Consumed with the
                                // deposit's AppType, then logs the after-image. From here on, the
                                // merged amount lives only on the new row inserted below.
                                _TransLog.insertTransLog(context, context.getTransectionId(),
                                    DBTablesNames.MV_CUST_CR_ESCROW,
                                    "U", "B", "",
                                    esEscrowListIrp[0].getString());
                                esEscrowListIrp[0].EscrowStatInd = paymentStatusInd.Consumed;
                                esEscrowListIrp[0].CrAmtPrev = esEscrowListIrp[0].CrAmtPrev;
                                esEscrowListIrp[0].CrAmtCur = esEscrowListIrp[0].CrAmtCur;
                                esEscrowListIrp[0].AppType = maxPrepaidInterestUi.AppType;
                                _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(
                                    esEscrowListIrp[0],
                                    Convert.ToDecimal(esEscrowListIrp[0].CrAmtCur));

                                _TransLog.insertTransLog(context, context.getTransectionId(),
                                    DBTablesNames.MV_CUST_CR_ESCROW,
                                    "U", "A", "",
                                    esEscrowListIrp[0].getString());
                            }

                            // The new UI row gets the invoice number, fresh create and update
                            // stamps and the office, then is inserted and logged as an insert.
                            maxPrepaidInterestUi.InvoiceId = entInvoiceDto.InvoiceNo;
                            maxPrepaidInterestUi.CreateTs = DateTime.Now;
                            maxPrepaidInterestUi.CreateUserid = context.UserId;
                            maxPrepaidInterestUi.LastUpdTs = DateTime.Now;
                            maxPrepaidInterestUi.LastUpdUserid = context.UserId;
                            maxPrepaidInterestUi.OfficeId = context.OfficeId;
                            maxPrepaidInterestUi.InvoiceId = invoiceId;
                            _MvCustCrEscrowDao.insertMvCustCrEscrowDto(maxPrepaidInterestUi);
                            _TransLog.insertTransLog(context, context.getTransectionId(),
                                DBTablesNames.MV_CUST_CR_ESCROW,
                                "I", "A", "",
                                maxPrepaidInterestUi.getString());
                        }
                    }

                    // The CI path repeats the UI steps, using the CI row and its own merge list.
                    if (maxPrepaidInterestCi != null)
                    {
                        if (maxPrepaidInterestCi.CrAmtCur > 0)
                        {
                            if (esEscrowListIrpCi.Count > 0)
                            {
                                _TransLog.insertTransLog(context, context.getTransectionId(),
                                    DBTablesNames.MV_CUST_CR_ESCROW,
                                    "U", "B", "",
                                    esEscrowListIrpCi[0].getString());
                                esEscrowListIrpCi[0].EscrowStatInd = paymentStatusInd.Consumed;
                                esEscrowListIrpCi[0].CrAmtPrev = esEscrowListIrpCi[0].CrAmtPrev;
                                esEscrowListIrpCi[0].CrAmtCur = esEscrowListIrpCi[0].CrAmtCur;
                                esEscrowListIrpCi[0].AppType = maxPrepaidInterestCi.AppType;
                                _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(
                                    esEscrowListIrpCi[0],
                                    Convert.ToDecimal(esEscrowListIrpCi[0].CrAmtCur));

                                _TransLog.insertTransLog(context, context.getTransectionId(),
                                    DBTablesNames.MV_CUST_CR_ESCROW,
                                    "U", "A", "",
                                    esEscrowListIrpCi[0].getString());
                            }

                            // entInvoiceDto.InvoiceNo was set to invoiceId above, so both rows
                            // carry the same invoice number.
                            maxPrepaidInterestCi.InvoiceId = entInvoiceDto.InvoiceNo;
                            maxPrepaidInterestCi.CreateTs = DateTime.Now;
                            maxPrepaidInterestCi.CreateUserid = context.UserId;
                            maxPrepaidInterestCi.LastUpdTs = DateTime.Now;
                            maxPrepaidInterestCi.LastUpdUserid = context.UserId;
                            maxPrepaidInterestCi.OfficeId = context.OfficeId;
                            _MvCustCrEscrowDao.insertMvCustCrEscrowDto(maxPrepaidInterestCi);
                            _TransLog.insertTransLog(context, context.getTransectionId(),
                                DBTablesNames.MV_CUST_CR_ESCROW,
                                "I", "A", "",
                                maxPrepaidInterestCi.getString());
                        }
                    }

                    // Looks for an enterprise ("E") service fee type whose code description
                    // appears, ignoring case, inside the invoice description. The first match
                    // wins; a null description matches nothing, and then no fee row is written.
                    List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDto =
                            _CodeTableQueryService.getCdSrvcFeeTypeDtoList();
                    CdSrvcFeeTypeDto selectedSrvcFeeType =
                        cdSrvcFeeTypeDto.Where(
                            a =>
                                a.ApplicationType.Equals("E") && entInvoiceDto.Description != null &&
                                StringUtil.containsIgnoreCase(entInvoiceDto.Description.ToUpper(), a.CdDesc.ToUpper()))
                            .FirstOrDefault();
                    if (selectedSrvcFeeType != null)
                    {
                        // The fee row charges the invoice's USD amount due under the fee type's
                        // name and GL code, with no override (OrAmt 0, OverF "N"), tagged with the
                        // current transaction id.
                        MvSrvcTransFeeDto mvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                        mvSrvcTransFeeDto.SrvcTransFeeNm = selectedSrvcFeeType.SrvcFeeType;
                        mvSrvcTransFeeDto.SrvcTransGlCd = selectedSrvcFeeType.FeeGlCd;
                        mvSrvcTransFeeDto.SrvcFeeAmt = entInvoiceDto.InvoiceAmtDueUsd;
                        mvSrvcTransFeeDto.SrvcTransDt = DateTime.Today;
                        mvSrvcTransFeeDto.OrAmt = 0.00m;
                        mvSrvcTransFeeDto.OrAuth = string.Empty;
                        mvSrvcTransFeeDto.OverF = "N";
                        mvSrvcTransFeeDto.SrvcTransId = context.getTransectionId();
                        mvSrvcTransFeeDto.CreateTs = DateTime.Now;
                        mvSrvcTransFeeDto.LastUpdTs = DateTime.Now;
                        mvSrvcTransFeeDto.LastUpdUserid = context.UserId;
                        mvSrvcTransFeeDto.CreateUserid = context.UserId;
                        mvSrvcTransFeeDto.OfficeId = context.OfficeId;
                        mvSrvcTransFeeDto.WorkstationId = context.WorkstationId;
                        _MvSrvcTransFeeDao.insertMvSrvcTransFeeDto(mvSrvcTransFeeDto);
                        _TransLog.insertTransLog(context, context.getTransectionId(),
                            DBTablesNames.MV_SRVC_TRANS_FEE, "I", "A",
                            TransLog.MICRO_PAYMENT_PROCESS, mvSrvcTransFeeDto.getString());
                    }
                    // Cart expiry is today plus the configured day count parsed from a string; for
                    // example, "7" gives a date seven days from today.
                    string cartExpirationDays = Constants.UtilSettings.CartExpDays;
                    // Header for an open cart in which the account is both payer and owner and
                    // several invoices may share the cart. It is inserted only when this account
                    // and user have no cart yet.
                    MvCartDto mvCartHeader = new MvCartDto();
                    mvCartHeader.CartId = 0; //CSSP-2270
                    mvCartHeader.UserId = context.UserId;
                    mvCartHeader.LocId = context.LocId.ToString(); //MD-269
                    mvCartHeader.CartTs = DateTime.Now;
                    mvCartHeader.CartExpDt =
                        DateTime.Today.AddDays(StringUtil.ConvertToDouble(cartExpirationDays));
                    mvCartHeader.PayerCan = entInvoiceDto.getAccountNo();
                    mvCartHeader.Can = entInvoiceDto.getAccountNo();
                    mvCartHeader.CartStatInd = CartStatus.OPEN;
                    mvCartHeader.WorkstationId = context.WorkstationId;
                    mvCartHeader.LastUpdTs = DateTime.Now;
                    mvCartHeader.LastUpdUserid = context.UserId;
                    mvCartHeader.CreateTs = DateTime.Now;
                    mvCartHeader.CreateUserid = context.UserId;
                    mvCartHeader.OfficeId = context.OfficeId;
                    mvCartHeader.MultipleInvAllowedF = "Y";
                    // Cart line that pays this invoice's full CAD and USD amounts due, with no
                    // escrow use and no under or over payment allowed.
                    MvCartInvPayDto mvCartInvPayDto = new MvCartInvPayDto();
                    mvCartInvPayDto.CartId = 0; //CSSP-2270
                    mvCartInvPayDto.InvId = entInvoiceDto.InvoiceNo;
                    mvCartInvPayDto.ValidDt = DateTime.Now;
                    mvCartInvPayDto.CartPayAmtCad = entInvoiceDto.InvoiceAmtDueCad;
                    mvCartInvPayDto.CartPayAmtUsd = entInvoiceDto.InvoiceAmtDueUsd;
                    mvCartInvPayDto.RectDt = DateTime.Now;
                    mvCartInvPayDto.DepInvId = 0;
                    mvCartInvPayDto.UnderOverPayAllow_F = "N";
                    mvCartInvPayDto.UtilizeEscrowF = "N";
                    mvCartInvPayDto.PriorityId = 0;
                    mvCartInvPayDto.CreateTs = DateTime.Now;
                    mvCartInvPayDto.CreateUserid = context.UserId;
                    mvCartInvPayDto.WorkstationId = context.WorkstationId;
                    mvCartInvPayDto.LastUpdTs = DateTime.Now;
                    mvCartInvPayDto.LastUpdUserid = context.UserId;
                    mvCartInvPayDto.OfficeId = context.OfficeId;
                    // A result of 0 means no cart exists for this account and user. Otherwise that
                    // cart is reused, and the header built above is never inserted.
                    int cartId = _paymentQueryService.getCartIdGivenCanUserId(entInvoiceDto.getAccountNo(),
                        context.UserId);
                    if (cartId == 0)
                    {
                        //CSSP-2270 - Start
                        _MvCartDao.insertMvCartDto(mvCartHeader);
                    }
                    else
                    {
                        mvCartHeader.CartId = cartId;
                    } //CSSP-2270 - Start
                    // CartId is read after the insert, so for a new cart it holds whatever
                    // insertMvCartDto left on the header.
                    mvCartInvPayDto.CartId = mvCartHeader.CartId;
                    mvCartInvPayDto.InvId = entInvoiceDto.InvoiceNo;
                    // Puts the direct-payment flag, payer account and cart id on the session
                    // context, where the caller can read them after this method returns.
                    context.IsDirectPayment = "Y";
                    //CSSP-1512 - Start - Setting IsDirectPayment flag for displaying browser back button in verify and receipt pages
                    context.AccountNumber = StringUtil.ConvertToInt(mvCartHeader.PayerCan); //CSSP-1702
                    context.CartId = mvCartHeader.CartId; //MD-269
                    // The cart line is inserted only after CartId is settled, because it
                    // references the header.
                    _MvCartInvPayDao.insertMvCartInvPayDto(mvCartInvPayDto);
                    _TransLog.insertTransLog(context, context.getTransectionId(),
                        DBTablesNames.MV_CART_INVOICE_PAY, "I", "A",
                        ProgArea.INV, mvCartInvPayDto.getString());
                    // ActivityLog - CSSP-2167
                    _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.getUserId(),
                        context.getOfficeId(), context.getWorkstationId(), context.IPAddress, "PRE PAID",
                        entInvoiceDto.AccountNo, context);
                    // Chooses the activity label from the UI row's pay type: UIESCIRP and UIESCENT
                    // get their escrow labels. Any other UI type, or no UI row at all, keeps
                    // account credit; the CI row never affects the label.
                    if (maxPrepaidInterestUi != null)      // MD-1006 - Existing PrePaid ActivityLog not showing correct description
                    {
                        if (maxPrepaidInterestUi.EscrowPayType == "UIESCIRP")
                        {
                            paymentType = AppResources.lblIRPEscrow;
                        }
                        else if (maxPrepaidInterestUi.EscrowPayType == "UIESCENT")
                        {
                            paymentType = AppResources.lblEnterpriseEscrow;
                        }
                        else
                        {
                            paymentType = AppResources.lblAccountCredit;
                        }
                    }

                    // A bond-deposit function logs "BOND DEPOSIT" instead of the pay-type label.
                    // Either way this is a second activity entry, after the "PRE PAID" one.
                    if (context.IrpFunction == "BOND_DEPOSIT") //CSSP-3106
                    {
                        _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.getUserId(),
                        context.getOfficeId(), context.getWorkstationId(), context.IPAddress, "BOND DEPOSIT",
                        entInvoiceDto.AccountNo, context);
                    }
                    else //MD-1006
                    {
                        _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.getUserId(),
                                context.getOfficeId(), context.getWorkstationId(), context.IPAddress, 
                                paymentType.ToUpper(), entInvoiceDto.AccountNo, context);
                    }

                    // Completing only here means an exception anywhere above leaves the scope
                    // uncompleted, and its transaction rolls back on dispose.
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                // The failure is logged and rethrown with the original as the inner exception; the
                // exit log line is reached only on success.
                logger.fatal("Exception in PaymentCommandService.initPrePaidDeposit():" + e);
                throw new Exception("Exception in PaymentCommandService.initPrePaidDeposit():" + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting PaymentCommandService.initPrePaidDeposit()");
        }

        /// <summary>
        /// Returns the available processed escrow rows for one account, application type and
        /// payment type. The single app type and payment type are each wrapped in a one-element
        /// list for the DAO.
        /// </summary>
        public List<MvCustCrEscrowDto> getPrepaidEscrowDto(int can, string paymentType, string appType,
            List<int> sessionId)
        {
            logger.debug("Entering PaymentCommandService.getPrepaidEscrowDto()");
            // This stays null only if the DAO throws, and that exception is rethrown, so callers
            // always receive the DAO's own list.
            List<MvCustCrEscrowDto> esEscrowList = null;
            List<string> appTypes = new List<string>();
            List<string> paymentTypes = new List<string>();
            try
            {
                appTypes.Add(appType);
                paymentTypes.Add(paymentType);
                esEscrowList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(can,
                    appTypes, sessionId,
                    paymentTypes, paymentStatusInd.AVIALABLE, true, false);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentCommandService.getPrepaidEscrowDto():" + e);
                throw new Exception("Exception in PaymentCommandService.getPrepaidEscrowDto():" + e.Message, e);
            }
            logger.debug("Exiting PaymentCommandService.getPrepaidEscrowDto()");
            return esEscrowList;
        }

        /// <summary>
        /// Refunds entAmt from the account's available escrow for one payment and application type.
        /// It consumes the current row, inserts a row with the reduced balance and creates a
        /// pending refund transaction. It returns PREPAID15 when the balance is missing or too
        /// small, and PREPAID09 on success.
        /// </summary>
        public AppErrors initEscrowToRefund(int can, string paymentType, string appType, decimal entAmt,
            List<int> sessionId, SessionContext context)
        {
            logger.debug("Entering PaymentCommandService.initEscrowToRefund()");

            AppErrors appErrors = new AppErrors();
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            try
            {
                // Creating new trasaction scope
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required,
                        transactionOptions))
                {
                    // Uses the query service's lookup and treats only the first returned row as
                    // the balance to refund from.
                    var esEscrowList = _paymentQueryService.getPrepaidEscrowDto(can,
                        paymentType, appType, sessionId);
                    MvCustCrEscrowDto custCrEscrowDto = esEscrowList.FirstOrDefault();
                    // A refund larger than the current balance, or with no available row, returns
                    // PREPAID15 before Complete.
                    // Nothing has been written yet at this point, so the scope simply disposes.
                    if (custCrEscrowDto == null || custCrEscrowDto.CrAmtCur < entAmt)
                    {
                        appErrors.addAppError(
                            Constants.UtilSettings.ApplicationMessages("PREPAID15", AppResources.lblRefundAmt));
                        return appErrors;
                    }
                    custCrEscrowDto.CrAmtPrev = custCrEscrowDto.CrAmtPrev;
                    custCrEscrowDto.CrAmtCur = custCrEscrowDto.CrAmtCur;
                    // Closes out the current row: it is marked refunded and Consumed, and written
                    // with its own balance as the amount.
                    custCrEscrowDto.RefundInd = "R";
                    custCrEscrowDto.LastUpdTs = DateTime.Now;
                    custCrEscrowDto.LastUpdUserid = context.UserId;
                    custCrEscrowDto.EscrowStatInd = paymentStatusInd.Consumed;
                    custCrEscrowDto.AppType = appType;
                    custCrEscrowDto.WorkstationId = context.WorkstationId;
                    _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(custCrEscrowDto,
                        StringUtil.ConvertToDecimal(custCrEscrowDto.CrAmtCur.ToString()));

                    // Reuses the same object as the new row. With a balance of 300 and entAmt 120,
                    // CrAmtPrev becomes 300 and CrAmtCur 180, with status available and reason
                    // REFUND. CrAmtPrev must be set before CrAmtCur changes, or the old balance is
                    // lost. A refund equal to the balance passes the check above and leaves an
                    // available row at 0.
                    custCrEscrowDto.CrAmtPrev = custCrEscrowDto.CrAmtCur;
                    custCrEscrowDto.CrAmtCur = custCrEscrowDto.CrAmtCur - entAmt;
                    custCrEscrowDto.RefundInd = "R";
                    custCrEscrowDto.CreateTs = DateTime.Now;
                    custCrEscrowDto.CreateUserid = context.UserId;
                    custCrEscrowDto.EscrowStatInd = paymentStatusInd.AVIALABLE;
                    custCrEscrowDto.EscrowNbr = 0;
                    custCrEscrowDto.EscrowReason = EscrowReasonCodes.REFUND;
                    custCrEscrowDto.TransDt = DateTime.Now;
                    custCrEscrowDto.AppType = appType;
                    _MvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDto);
                    // From here on, appType holds the refund type code: "I" for IRP and "O" for
                    // any other value. The escrow row above was already written with the original
                    // value.
                    if (appType == "IRP")
                    {
                        appType = "I";
                    }
                    else
                    {
                        appType = "O";
                    }
                    McsRefundTransDto mcsRefundTransDto = new McsRefundTransDto();
                    mcsRefundTransDto.CAN = can;
                    mcsRefundTransDto.RefundStatusDt = DateTime.Today;
                    mcsRefundTransDto.RefundStatusInd = "PEN";
                    // CI payment types put the amount in the CAD column and UI types in the USD
                    // column; a type with neither prefix records 0 in both.
                    if (paymentType.StartsWith("CI"))
                    {
                        mcsRefundTransDto.RefundMCad = entAmt;
                    }
                    else
                    {
                        mcsRefundTransDto.RefundMCad = 0.00m;
                    }
                    if (paymentType.StartsWith("UI"))
                    {
                        mcsRefundTransDto.RefundMUsd = entAmt;
                    }
                    else
                    {
                        mcsRefundTransDto.RefundMUsd = 0.00m;
                    }
                    mcsRefundTransDto.RefundAppvUserid = context.UserId;
                    // This is read after the insert, from the object whose EscrowNbr was set to 0
                    // just before it.
                    mcsRefundTransDto.Escrow_Nbr = custCrEscrowDto.EscrowNbr;
                    mcsRefundTransDto.WarrantNbr = " ";
                    mcsRefundTransDto.RefundTypeInd = appType;
                    mcsRefundTransDto.CreateUserid = context.UserId;
                    mcsRefundTransDto.LastUpdUserid = context.UserId;
                    mcsRefundTransDto.LastUpdTs = DateTime.Now;
                    mcsRefundTransDto.CreateTs = DateTime.Now;
                    mcsRefundTransDto.OfficeId = context.OfficeId;
                    mcsRefundTransDto.WorkStationId = context.WorkstationId;
                    // The four listed types, compared without regard to case, are marked "SC";
                    // every other type is "PP".
                    if (StringUtil.equalsIgnoreCaseOr(paymentType, new string[] { "CIISC", "UIISC", "UIOSC", "CIOSC" }))
                    {
                        mcsRefundTransDto.TransTypeInd = "SC";
                    }
                    else
                    {
                        mcsRefundTransDto.TransTypeInd = "PP";
                    }
                    // A null FinTransId is stored as 0.
                    mcsRefundTransDto.FinancialTrans = custCrEscrowDto.FinTransId != null
                        ? custCrEscrowDto.FinTransId.Value
                        : 0;
                    // A new refund transaction id is drawn just before the insert; the refund
                    // starts in status PEN, dated today.
                    mcsRefundTransDto.RefundTrans = _McsRefundTransDao.getNewRefundTransId();
                    _McsRefundTransDao.insertMcsRefundTransDto(mcsRefundTransDto);

                    //CSSP-2940
                    if (StringUtil.equalsIgnoreCaseOr(paymentType, new string[] { "UIESCIFT" }))
                    {
                        // UIESCIFT refunds also pass the account and amount to
                        // _iIFTACommandServices inside the same scope, so a failure there rolls
                        // back the refund too.
                        _iIFTACommandServices.UpdateTaxRetunRefundAmount(can, entAmt);
                    }

                    // UIESCCNG and UIESCLPG refunds go to _iFTAXCommandService, which also
                    // receives the pay type.
                    if (StringUtil.equalsIgnoreCaseOr(paymentType, new string[] { "UIESCCNG", "UIESCLPG" }))
                    {
                        _iFTAXCommandService.UpdateTaxRetunRefundAmount(can, paymentType, entAmt);
                    }
                    
                    // The success message goes into the same AppErrors object used for failures,
                    // so callers tell the outcome apart by message code.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID09"));
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentCommandService.initEscrowToRefund():" + e);
                throw new Exception("Exception in PaymentCommandService.initEscrowToRefund():" + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting PaymentCommandService.initEscrowToRefund()");
            return appErrors;
        }

        /// <summary>
        /// Cancels the prepaid payment behind a financial transaction by finding its cart and
        /// running cancelPayment on it. It opens no TransactionScope of its own.
        /// </summary>
        public AppErrors prepaidBackout(int fintranId, SessionContext context)
        {
            logger.debug("Entering PaymentCommandService.prepaidBackout()");
            AppErrors appErrors = new AppErrors();
            try
            {
                int cartId = 0;
                // CurrentAction is set on the shared context around the cancel and cleared
                // afterwards. If an exception escapes, the context keeps the "CANCEL PRE PAID"
                // value.
                context.CurrentAction = "CANCEL PRE PAID";
                cartId = _MvInvPayDao.getCartIdbyFinTran(fintranId);
                // The cancel's messages are merged into this result, and the activity entry below
                // is written whether or not they contain errors.
                appErrors.addAppErrors(cancelPayment(cartId, false, context));
                _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.getUserId(),
                    context.getOfficeId(), context.getWorkstationId(), context.IPAddress,
                    "CANCEL PRE PAID", context.getAccountNumber(), context);
                context.CurrentAction = "";
                // PREPAID14 is added only when extractErrors returns null for the combined
                // messages.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID14"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentCommandService.prepaidBackout():" + e);
                throw new Exception("Exception in PaymentCommandService.prepaidBackout():" + e.Message, e);
            }
            logger.debug("Exiting PaymentCommandService.prepaidBackout()");
            return appErrors;
        }

        /// <summary>
        /// Deletes one web payment row by its id through the DAO, with the same log-and-wrap error
        /// handling as the other methods.
        /// </summary>
        public void deleteMvWebPay(int webPayUid)
        {
            logger.debug("Entering PaymentCommandService.deleteMvWebPay()");

            try
            {
                _MvWebPayDao.deleteMvWebPayDto(webPayUid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PaymentCommandService.deleteMvWebPay() from database.", e);
                throw new Exception("Exception while fetching PaymentCommandService.deleteMvWebPay() from database." + e.Message, e);
            }

            logger.debug("Exiting PaymentCommandService.deleteMvWebPay()");
        }
    }
}
