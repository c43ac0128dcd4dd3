/*
 * Validates a cart payment before it is posted. It adds messages to the AppErrors passed in and
 * returns that same object, so the caller reads the whole list of findings at once. The checks run
 * in a fixed order: per-line reference and card rules, paid total against amount due, prepaid
 * invoice rules, business day and cash drawer state for the branch and resolved user, escrow
 * duplicate and balance checks, cash rounding, change limits, and last the escrow availability
 * read from the database. paymentTypeList is shared: the escrow duplicate scan fills it, and the
 * final escrow loop clears and refills it for each line. Any exception is logged with key inputs
 * and rethrown wrapped, so the caller gets no return value, though errors already holds whatever
 * was added before the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard.Dao;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class PaymentQueryService : IPaymentQueryService
    {
        #region Card Payment Transaction validation Method
        /// <summary>
        /// Only messages are added here; nothing is saved or changed. Several flags take part in
        /// the checks: isCCorECheckBtn waives reference numbers for card and eCheck lines,
        /// isNegativeEscrow turns off the escrow balance errors, and userType "W" from the context
        /// turns on the overpayment and escrow credit errors. The receipt and credential delivery,
        /// deliveryType/deliveryVal and paymentTypeMap parameters are not used by any check and
        /// appear only in the failure log.
        /// </summary>
        public AppErrors validateCardPaymt(string currencyType, AppErrors errors, decimal totPaymentAmt, decimal escrowCredit, decimal totAmtDue, List<MvFinPayMethodDto> paymentList, SessionContext context, bool consumeEscFlag, string receiptDelPrinterTyp, string receiptDelFax
            , string credDelPrinterTyp, string credDelFax, string deliveryType, string deliveryVal
            , List<MvFinPayMethodDto> escrowPaymentTypeAmountList, Dictionary<string, string> paymentTypeMap,
           List<InvoiceReportVO> invoiceVOs, decimal changeAmount, decimal overPayAmt, decimal netAmtPaid, int accountNo, string invoiceApplicationArea,
           bool isCCorECheckBtn, bool isNegativeEscrow, MvCartDto mvCartDto)
        {
            // Everything runs inside one try so that any lookup or data failure reaches the
            // logging catch below instead of leaving the method with a bare exception.
            try
            {
                // A working copy of the escrow credit. Only the comparison with the amount due
                // reads it; the escrow line checks further down use escrowCredit directly.
                decimal escrowCreditRemain = escrowCredit;
                string userType = context.UserType;
                string userId = context.UserId;

                // "CAD" gives the CAD label and any other value, null included, gives the USD
                // label. The label is the last argument of most messages below.
                string displayCurrencyType = currencyType == "CAD" ? AppResources.lblCAD : AppResources.lblUSD;
                // userId decides only which cash drawer is looked up further down. Internal
                // sessions take it from the cart creator's user record: type "W" maps to the
                // configured web user, "I" keeps the creator's id, and any other type leaves
                // context.UserId. External sessions always use the web user.
                if (context.IsInternal)
                {
                    MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(mvCartDto.CreateUserid);
                    if (mvUserDto.UserType == "W")
                    {
                        userId = UtilSettings.WebUserId;
                    }
                    else if (mvUserDto.UserType == "I")
                    {
                        userId = mvCartDto.CreateUserid;
                    }
                }
                else
                {
                    userId = UtilSettings.WebUserId;
                }

                // The kiosk check comes after the internal/external choice, so a kiosk session
                // always ends up with the kiosk user id, whatever the cart creator is.
                if (context.IsKIOSKWebUser)
                {
                    userId = UtilSettings.KIOSKUserId;
                }

                int numEmptyAmt = 0;
                int numEmpptyPaymentCode = 0;
                int totalEmptyPaymentType = 0;

                // Only lines with a positive amount are checked here. Cash lines (UICSH, CICSH)
                // skip both the reference check and the manual card check.
                if (paymentList != null && paymentList.Count > 0)
                {
                    foreach (MvFinPayMethodDto paymentDto in paymentList)
                    {
                        if (paymentDto != null)
                        {

                            if (paymentDto.PayAmt > 0.00M)
                            {
                                if (!StringUtil.equalsIgnoreCaseOr(paymentDto.PayType, "UICSH", "CICSH"))
                                {
                                    // A missing reference number is an error except when the
                                    // card/eCheck button was used and the line is one of the
                                    // listed card or eCheck types. For example, UICRD with a blank
                                    // reference and isCCorECheckBtn true adds nothing, while UICHQ
                                    // with a blank reference always adds ENTCASH60.
                                    if (!(isCCorECheckBtn && StringUtil.equalsIgnoreCaseOr(paymentDto.PayType, "UICRD", "UIDEC", "UIECH", "UIEWP", "CICRD", "CIDEC", "CIECH", "CIEWP")) && StringUtil.isBlank(paymentDto.PayRefNbr))
                                    {
                                        // The pay type description is read from the database for
                                        // the message, so each failing line costs one lookup.
                                        CdPayTypeDto cdPayTypeDto = _CdPayTypeDao.getCdPayTypeDto(paymentDto.PayType);

                                        numEmpptyPaymentCode++;
                                        errors.addAppError(UtilSettings.ApplicationMessages("ENTCASH60", AppResources.lblPaymentNo, cdPayTypeDto.PayTypeDesc,displayCurrencyType));
                                    }

                                    // When manual card payment is allowed by the setting and there
                                    // is any overpayment, every positive card or eCheck line adds
                                    // its own ENTCASH64. For example, two card lines with an
                                    // overpayment of 5.00 add two messages.
                                    if (StringUtil.equalsIgnoreCaseOr(paymentDto.PayType, new string[] { "UICRD", "UIECH", "UIEWP", "CICRD", "CIECH", "CIEWP" , "CIDEC"}) && StringUtil.equalsIgnoreCase(UtilSettings.AllowCardPaymentManually, "Y") && overPayAmt > 0.00M)
                                    {
                                        CdPayTypeDto cdPayDtos = new CdPayTypeDto();
                                        cdPayDtos = _CdPayTypeDao.getCdPayTypeDto(paymentDto.PayType);
                                        errors.addAppError(UtilSettings.ApplicationMessages("ENTCASH64", cdPayDtos.PayTypeDesc, displayCurrencyType));
                                    }
                                }
                                // A blank type is counted only for lines with a positive amount. A
                                // zero-amount line with no type is not reported.
                                if (StringUtil.isBlank(paymentDto.PayType))
                                {
                                    totalEmptyPaymentType++;
                                }
                            }
                        }
                    }
                }

                if (numEmptyAmt > 0)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCASH16", AppResources.lblPaymentAmt, displayCurrencyType));
                }
                // However many lines have a blank type, only one ENTCASH16 is added.
                if (totalEmptyPaymentType > 0)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCASH16", AppResources.lblPaymentType, displayCurrencyType));
                }
                // The ceiling is inclusive: 9999999.99 passes and 10000000.00 fails with ENTPAY01.
                if (totPaymentAmt > 9999999.99M)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY01", displayCurrencyType));
                }
                if (overPayAmt < 0.00M)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY59", displayCurrencyType));
                }

                // Each invoice marked PRE-PAID, exactly in TransDetails or anywhere in PgmArea
                // (case ignored), repeats the checks below. Two prepaid invoices therefore give
                // each offending payment line two ENTPAY60 messages.
                for (int j = 0; j < invoiceVOs.Count; j++)
                {
                    if (StringUtil.equalsIgnoreCase(invoiceVOs[j].TransDetails, "PRE-PAID") || StringUtil.containsIgnoreCase(invoiceVOs[j].PgmArea, "PRE-PAID"))
                    {
                        for (int i = 0; i < paymentList.Count; i++)
                        {
                            // Only the listed cash, cheque, card and transfer types may pay a
                            // prepaid invoice. For external sessions, only lines the customer
                            // selected are checked. For example, an unselected UIESCENT line on a
                            // web session adds nothing, while the same line on an internal session
                            // adds ENTPAY60.
                            if (!StringUtil.equalsIgnoreCaseOr(paymentList[i].PayType, "CICSH", "UICSH", "CICHQ", "UICHQ", "CICRD", "CIDEC", "CICEF", "UICEF", "CIEFT", "UIEFT") &&
                              (context.IsInternal || (!context.IsInternal && paymentList[i].SelectedFlag)))
                            {
                                CdPayTypeDto cdPayTypeDto = new CdPayTypeDto();
                                cdPayTypeDto = _CdPayTypeDao.getCdPayTypeDto(paymentList[i].PayType);
                                errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY60", cdPayTypeDto.PayTypeDesc, displayCurrencyType));
                            }
                        }
                        if (overPayAmt > 0.00M)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY03", displayCurrencyType));
                        }
                    }
                }

                // An escrow credit larger than the amount due blocks any further positive payment,
                // but only for users of type "W" in the session. For example, credit 120, due 100
                // and a paid total of 10 add ENTPAY03.
                if (escrowCreditRemain > totAmtDue)
                {
                    if (StringUtil.equalsIgnoreCase(userType, "W") && totPaymentAmt > 0.00M)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY03", displayCurrencyType));
                    }
                }

                // A single UICSH line is compared against the amount due rounded to whole units,
                // away from zero. For example, due 12.49 rounds to 12, so a cash payment of 12
                // passes; due 12.50 rounds to 13, so 12 adds ENTPAY04. With no payment at all the
                // GEN4291 message is used instead of ENTPAY04.
                if (paymentList.Count == 1 && StringUtil.equalsIgnoreCaseOr(paymentList[0].PayType, "UICSH"))
                {
                    if (Math.Round(totAmtDue, MidpointRounding.AwayFromZero) > totPaymentAmt)
                    {
                        if (totPaymentAmt > 0.00M)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY04", displayCurrencyType));
                        }
                        else
                        {
                            errors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages("GEN4291"), displayCurrencyType)));
                        }
                    }
                    else if (Math.Round(totAmtDue, MidpointRounding.AwayFromZero) < totPaymentAmt)
                    {
                        // Paying more than is due is reported only for users of type "W". Other
                        // users may overpay without an error.
                        if (StringUtil.equalsIgnoreCase(userType, "W"))
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY05", displayCurrencyType));
                        }
                    }
                }
                else
                {
                    // Any other mix of lines is compared without rounding. Due 100.00 with 99.99
                    // paid adds ENTPAY04, and with nothing paid ENTPAY33.
                    if (totAmtDue > totPaymentAmt)
                    {
                        if (totPaymentAmt > 0.00M)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY04", displayCurrencyType));
                        }
                        else
                        {
                            errors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages("ENTPAY33"), displayCurrencyType)));
                        }
                    }
                    else if (totAmtDue < totPaymentAmt)
                    {
                        if (StringUtil.equalsIgnoreCase(userType, "W"))
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY05", displayCurrencyType));
                        }
                    }
                }

                string branchId = context.LocId;
                CdLocationDto cdLocationDto = null;
                List<MvBusinessDayDto> mvBusinessDayDtos = null;

                string[] busDtStatusInd = { "O", "P" };
                // Business days for the session's branch are read with status "O" or "P". Only the
                // first row returned is checked further on.
                mvBusinessDayDtos = _mvBusinessDayDao.fetchBusinessDay(branchId, DateTime.MinValue, busDtStatusInd);

                // The location record is read for the current time. Its LocName is used in the
                // ENTPAY06 and ENTCASH05 messages.
                cdLocationDto = _CdLocationDao.getCdLocation(DateTime.Now, branchId);
                // With no matching business day, the message shows the first future business date.
                // If there is none, it shows today's date. Internal users get ENTPAY06 with that
                // date and the location name; external users get the plain ENTPAY169.
                if (mvBusinessDayDtos.Count == 0)
                {
                    List<MvBusinessDayDto> futureBusinessDayList = _mvBusinessDayDao.getFutureBusinessDays(branchId, DateTime.Now);
                    string date = "";
                    if (futureBusinessDayList != null && futureBusinessDayList.Count > 0)
                    {
                        date = StringUtil.DateToString(futureBusinessDayList[0].BusDt);
                    }
                    else
                    {
                        date = StringUtil.DateToString(DateTime.Now);
                    }
                    if (context.IsInternal)
                        errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY06", date, cdLocationDto.LocName));
                    else
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY169"));
                    }
                }
                else
                {
                    MvBusinessDayDto mvBusinessDayDto = mvBusinessDayDtos[0];
                    DateTime dt = DateTime.Now;
                    DateTime startTs = DateTime.Now;
                    startTs = mvBusinessDayDto.StartTs;
                    // A payment before the business day's start timestamp adds ENTPAY07 with the
                    // business date and start time.
                    if (dt < startTs)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY07"
                            , StringUtil.DateToString(mvBusinessDayDto.BusDt), StringUtil.DateTimeToString(startTs)));
                    }
                    string allowPayment = UtilSettings.allow_payment_after_bus_day_exp;
                    int severity = ServiceConstans.SEVERITY_ERROR;
                    if (StringUtil.equalsIgnoreCase(allowPayment, "E"))
                    {
                        severity = ServiceConstans.SEVERITY_ERROR;
                    }
                    else
                    {
                        severity = ServiceConstans.SEVERITY_WARN;
                    }
                    // A MinValue end timestamp means no end is recorded, so the expiry check is
                    // skipped. Otherwise, an end time already passed adds ENTCASH05.
                    if (mvBusinessDayDtos[0].EndTs != DateTime.MinValue)
                    {
                        if (mvBusinessDayDtos[0].EndTs < DateTime.Now)
                        {
                            string Endtimemsg = UtilSettings.EndTime_Payment_ErrorMesageType_Warrring;
                            bool Warrrningormsg = false;
                            // The second AppError argument is false when the end-time setting is
                            // "Y" and true for any other value, null included.
                            if (Endtimemsg == "Y")
                            {
                                Warrrningormsg = false;
                            }
                            else
                            {
                                Warrrningormsg = true;
                            }
                            errors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages("ENTCASH05"), StringUtil.DateToString(mvBusinessDayDtos[0].BusDt), cdLocationDto.LocName), Warrrningormsg));
                        }
                    }
                }

                MvCashDrDto cashDrDto;
                // The drawer lookup uses the userId resolved at the top, not the session's own id.
                // A missing drawer is an error only for internal sessions.
                cashDrDto = _mvCashDrDao.getOpenInprocessCashDrByUserId(userId);
                if (cashDrDto == null)
                {
                    if (context.IsInternal)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY64"));
                    }
                }
                List<string> paymentTypeList = new List<string>();

                if (paymentList != null)
                {
                    // Reset for every line, so a match found for one line does not carry over to
                    // the next.
                    bool isPaymentTypeFromEscrow = false;
                    List<MvFinPayMethodDto> method = paymentList;
                    // Lines with a null PayType are skipped here. Only "CI" lines
                    // that appear in the escrow full-forms map take part in the duplicate and
                    // escrow-balance checks.
                    List<MvFinPayMethodDto> a3 = method.Where(a => a.PayType != null && a.PayType.StartsWith("CI")).ToList();
                    for (int i = 0; i < a3.Count; i++)
                    {
                        isPaymentTypeFromEscrow = false;
                        MvFinPayMethodDto paymentDto = a3[i];
                        // A "CI" type missing from the full-forms map gets a null description. It
                        // is still added to paymentTypeList but skips the duplicate and escrow
                        // balance checks.
                        string Desc = Constants.EscrowPaymentType.FullForms.ContainsKey(paymentDto.PayType) ? Constants.EscrowPaymentType.FullForms[paymentDto.PayType] : null;
                        if (StringUtil.isNotBlank(Desc))
                        {
                            // On the first repeated mapped type, ENTPAY68 is added and break ends
                            // the whole scan. Lines after it get no escrow balance or ENTPAY12
                            // check.
                            if (paymentTypeList.Contains(paymentDto.PayType))
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY68", paymentDto.PayType));
                                break;
                            }
                        }

                        paymentTypeList.Add(paymentDto.PayType);
                        if (StringUtil.isNotBlank(Desc))
                        {
                            // Each escrow entry with the same type (case ignored) is compared. For
                            // example, an entry of 50.00 against a line of 70.00 gives -20.00 and
                            // adds ENTPAY11 showing 50.00. If no entry matches, ENTPAY12 is added.
                            foreach (MvFinPayMethodDto escrowPaymentDto in escrowPaymentTypeAmountList)
                            {
                                if (StringUtil.equalsIgnoreCase(escrowPaymentDto.PayType, paymentDto.PayType))
                                {
                                    isPaymentTypeFromEscrow = true;
                                    decimal calculatedAmount = escrowPaymentDto.PayAmt - paymentDto.PayAmt;
                                    if (calculatedAmount < 0.00M)
                                    {
                                        errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY11", paymentDto.PayType, escrowPaymentDto.PayAmt.ToString()));
                                    }
                                }
                            }
                            if (!isPaymentTypeFromEscrow)
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY12", paymentDto.PayType, displayCurrencyType));
                            }
                        }
                    }
                }


                decimal totalCashPaymentAmount = 0.00M;
                // UIPaymentList holds only the "UI" lines. paymentListForCa is a new list with
                // every line, so the checks below see both UI and CI types.
                List<MvFinPayMethodDto> UIPaymentList = paymentList.Where(a => a.PayType != null && a.PayType.StartsWith("UI")).ToList();
                List<MvFinPayMethodDto> paymentListForCa = paymentList.ToList();
                DateTime startDateTimeForIrp = DateTime.MinValue;
                // Only the first space-separated word of the application area is compared. For
                // example, "IRP Renewal" gives "IRP". For any other area the date stays MinValue,
                // so the cheque checks below can never fire.
                string invoiceAppArea = invoiceApplicationArea.Split(' ')[0];
                if (invoiceAppArea == "IRP")
                {
                    startDateTimeForIrp = _irpPostPaymentQueryService.getBadCheckDateByAccountNo(accountNo);
                }
                if (UIPaymentList.Count > 0)
                {
                    for (int i = 0; i < UIPaymentList.Count; i++)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(UIPaymentList[i].PayType, new string[] { "UIISC", "UIIPR" }))
                        {
                            // An interest line larger than the whole amount due adds ENTPAY199 for
                            // UIISC or ENTPAY197 for UIIPR.
                            if (Convert.ToDecimal(totAmtDue) < UIPaymentList[i].PayAmt)
                            {
                                if (UIPaymentList[i].PayType == "UIISC")  //Interest for a Sale Assumption   
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY199));
                                }
                                if (UIPaymentList[i].PayType == "UIIPR") //Interest for a Partial Return 
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY197));
                                }
                            }
                        }

                        // A cheque line is refused while the date returned for the account is now
                        // or later. ENTPAY43 names the account number.
                        if (UIPaymentList[i].PayType == "UICHQ" &&
                            startDateTimeForIrp >= DateTime.Now)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY43", accountNo.ToString()));
                        }
                        if (StringUtil.equalsIgnoreCase(UIPaymentList[i].PayType, "UICSH"))
                        {
                            // Cash must be in whole units. For example, 20.25 rounds to 20, a
                            // difference of -0.25, so ENTPAY61 is added. The change amount is
                            // checked the same way and gives ENTPAY101, once for each UICSH line.
                            decimal roundPaymentAmt = Math.Round(UIPaymentList[i].PayAmt, MidpointRounding.AwayFromZero);
                            decimal roundPaymentAmtDiff = roundPaymentAmt - UIPaymentList[i].PayAmt;

                            if (roundPaymentAmtDiff != 0.00M)
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY61"));
                            }
                            decimal roundChangeAmt = Math.Round(changeAmount, MidpointRounding.AwayFromZero);
                            decimal roundChangeAmt1 = roundChangeAmt - changeAmount;

                            if (roundChangeAmt1 != 0.00M)
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY101"));
                            }
                        }
                    }

                }

                if (paymentListForCa.Count > 0)
                {
                    decimal escrowPaymentMethodAmount = 0.00M;
                    for (int i = 0; i < paymentListForCa.Count; i++)
                    {
                        // Same rule for the CI interest types. CIISC and CIOSC add ENTPAY200, and
                        // CIIPR and CIOPR add ENTPAY198.
                        if (StringUtil.equalsIgnoreCaseOr(paymentListForCa[i].PayType, new string[] { "CIISC",  "CIIPR", "CIOSC", "CIOPR" }) )
                        {
                            if (Convert.ToDecimal(totAmtDue) < paymentListForCa[i].PayAmt)
                            {
                                if (paymentListForCa[i].PayType == "CIISC" || paymentListForCa[i].PayType == "CIOSC") //Interest for a Sale Assumption   
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY200));
                                }
                                if (paymentListForCa[i].PayType == "CIIPR" || paymentListForCa[i].PayType == "CIOPR")//Interest for a Partial Return 
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY198));
                                }
                            }
                        }

                        // Escrow and bond lines of both prefixes are summed. A positive line that
                        // leaves escrowCredit at zero or above adds ENTPAY123 with the remainder
                        // and the line amount. For example, credit 100 and a line of 40 give
                        // remainder 60, which is reported.
                        if (StringUtil.equalsIgnoreCaseOr(paymentListForCa[i].PayType, new string[] { "UIESCIRP", "UIESCENT", "UIESCIFT", "UIESCPMT", "UIESCLPG", "UIESCCNG", "UIBNDIFT", "UIBNDCNG", "UIBNDLPG", "UIBNDPMT"
                            , "CIESCIRP", "CIESCENT", "CIESCIFT", "CIESCPMT", "CIESCLPG", "CIESCCNG", "CIBNDIFT", "CIBNDCNG", "CIBNDLPG", "CIBNDPMT" }))
                        {
                            escrowPaymentMethodAmount = escrowPaymentMethodAmount + paymentListForCa[i].PayAmt;
                            if (paymentListForCa[i].PayAmt > 0.00M)
                            {
                                if ((Convert.ToDecimal(escrowCredit) - Convert.ToDecimal(paymentListForCa[i].PayAmt)) >= 0.00M)
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY123", (Convert.ToDecimal(escrowCredit) - Convert.ToDecimal(paymentListForCa[i].PayAmt)).ToString(), Convert.ToDecimal(paymentListForCa[i].PayAmt).ToString(), displayCurrencyType));
                                }
                            }
                        }
                        if (paymentListForCa[i].PayType == "CICHQ" &&
                            startDateTimeForIrp >= DateTime.Now)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY43", accountNo.ToString()));
                        }

                    }
                    // Any escrow or bond total above zero, together with an overpayment, adds
                    // ENTPAY49 once, after the loop.
                    if (escrowPaymentMethodAmount > 0.00M)
                    {
                        if (overPayAmt > 0.00M)
                        {
                            errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY49", displayCurrencyType));
                        }
                    }
                }

                // The pay type lookup gives the MaxAmtReturn limits summed below.
                List<CdPayTypeDto> cdPayTypeDtoLookUpList = _CdTabQueryService.getPayTypeDtos(context);

                int totalCashPaymentType = 0;
                int totalEscrowInterestPaymentType = 0;
                int totalEscrowPaymentType = 0;
                int totalEscrowBankTransferPaymentType = 0;
                int totalEscrowCheckPaymentType = 0;
                int totalEscrowChangePaymentType = 0;
                int totalEscrowProcessingPaymentType = 0;
                int totalInterestPartialReturnInWordsPaymentType = 0;
                int totalBondInterestPaymentType = 0;
                int totalBondPaymentPaymentType = 0;
                int totalBondEscrowPaymentPaymentType = 0;
                int totalBondEscrowChangePaymentType = 0;
                decimal MaximumAmountReturned = 0.00M;
                if (paymentList != null)
                {
                    // Each counter merges the UI and CI form of one type. For example, one
                    // UIESCENT line and one CIESCENT line make a count of 2, which triggers
                    // ENTPAY118. The counters also include zero-amount lines.
                    foreach (MvFinPayMethodDto payment in paymentListForCa)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UICSH", "CICSH"))
                        {
                            totalCashPaymentType++;
                            totalCashPaymentAmount += payment.PayAmt;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UIESCIRP", "CIESCIRP"))
                        {
                            totalEscrowInterestPaymentType++;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UIESCENT", "CIESCENT"))
                        {
                            totalEscrowPaymentType++;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UIESCIFT", "CIESCIFT"))
                        {
                            totalEscrowBankTransferPaymentType++;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UIESCLPG", "CIESCLPG"))
                        {
                            totalEscrowCheckPaymentType++;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UIESCCNG", "CIESCCNG"))
                        {
                            totalEscrowChangePaymentType++;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UIESCPMT", "CIESCPMT"))
                        {
                            totalEscrowProcessingPaymentType++;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UIIPR", "CIIPR"))
                        {
                            totalInterestPartialReturnInWordsPaymentType++;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UIBNDIFT", "CIBNDIFT"))
                        {
                            totalBondInterestPaymentType++;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UIBNDPMT", "CIBNDPMT"))
                        {
                            totalBondPaymentPaymentType++;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UIBNDLPG", "CIBNDLPG"))
                        {
                            totalBondEscrowPaymentPaymentType++;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(payment.PayType, "UIBNDCNG", "CIBNDCNG"))
                        {
                            totalBondEscrowChangePaymentType++;
                        }
                    }
                    // Lookup entries are matched to the lines by exact, case-sensitive type. Each
                    // lookup entry adds its limit once, so two cash lines of the same type add
                    // that type's MaxAmtReturn only once.
                    var PaymentList = cdPayTypeDtoLookUpList.Where(a => paymentListForCa.Any(b => b.PayType == a.PayType));
                    foreach (CdPayTypeDto payment in PaymentList)
                    {
                        MaximumAmountReturned += payment.MaxAmtReturn;
                    }
                }

                if (totalCashPaymentType > 1)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY45", displayCurrencyType));
                }
                if (totalInterestPartialReturnInWordsPaymentType > 1)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY150", displayCurrencyType));
                }

                if (totalEscrowInterestPaymentType > 1 ||
                    totalEscrowPaymentType > 1 ||
                    totalEscrowBankTransferPaymentType > 1 ||
                    totalEscrowCheckPaymentType > 1 ||
                    totalEscrowChangePaymentType > 1 ||
                    totalEscrowProcessingPaymentType > 1)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY118", displayCurrencyType));
                }

                if (totalBondInterestPaymentType > 1 ||
                    totalBondPaymentPaymentType > 1 ||
                    totalBondEscrowPaymentPaymentType > 1 ||
                    totalBondEscrowChangePaymentType > 1)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY161", displayCurrencyType));
                }
                // Change plus overpayment may not exceed what was paid beyond the net amount. For
                // example, paid 100.00, net 80.00 gives 20.00; change 15.00 plus overpayment 10.00
                // gives 25.00, so ENTPAY13 is added with "20.00". Only when this passes is the
                // change checked against the summed return limit.
                decimal DifferenceAmount = totPaymentAmt - netAmtPaid;
                decimal roundDifferenceAmt = decimal.Round(DifferenceAmount, 2);
                decimal addAmount = changeAmount + overPayAmt;
                decimal roundAddAmt = decimal.Round(addAmount, 2);

                if (roundAddAmt > roundDifferenceAmt)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY13", roundDifferenceAmt.ToString("0.00"),displayCurrencyType));
                }
                //TFS 6098 Cash with Checks-Cash is returned more than intended
                else if (changeAmount > MaximumAmountReturned)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY13", MaximumAmountReturned.ToString("0.00"),displayCurrencyType));
                }
                // Change equal to or above the total cash tendered adds ENTPAY62. For example,
                // cash 20.00 with change 20.00 fails. With no cash lines the check is skipped.
                if (changeAmount >= totalCashPaymentAmount && totalCashPaymentAmount != 0.00M)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY62"));
                }

                // These two lists are built once and passed unchanged to every escrow availability
                // query in the loop below.
                List<string> paymentTypeListForEscrow = new List<string>();
                List<int> lineItemNoEscrow = new List<int>();
                string customerPaymentTypesForEscrow = "";

                string[] selectedTypeArray = customerPaymentTypesForEscrow.Split(',');

                for (int i = 0; i < selectedTypeArray.Length; i++)
                {
                    paymentTypeListForEscrow.Add(selectedTypeArray[i]);
                }
                for (int i = 0; i < paymentList.Count; i++)
                {
                    if (StringUtil.equalsIgnoreCaseOr(paymentList[i].PayType, "UIESCIRP", "UIOPR", "UIESCPMT", "UIOPR", "CIESCIRP", "CIOPR", "CIESCPMT", "CIOPR"))
                    {
                        // paymentTypeList is reused as a one-item filter: it is cleared and
                        // refilled with this line's type, so the query reads only escrow records
                        // of that type for the account.
                        paymentTypeList.Clear();
                        paymentTypeList.Add(paymentList[i].PayType);
                        var escrowTypeForError = Constants.EscrowWithdescription.EscrowWithdesc;
                        // escrowTypeForError is read with the indexer, so a type missing from that
                        // map throws, and the catch below logs it and rethrows.
                        List<MvCustCrEscrowDto> custCrEscrowDtoList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(accountNo, paymentTypeListForEscrow, lineItemNoEscrow, paymentTypeList, Constants.paymentStatusInd.AVIALABLE, true, false);
                        if (custCrEscrowDtoList.Count > 0)
                        {
                            // The balance check runs only when the session's Name1 is null, and is
                            // skipped when isNegativeEscrow is set. It compares the line with
                            // CrAmtCur of the first record only. For example, 80.00 against 60.00
                            // adds ENTPAY37.
                            if (context.Name1 == null)
                            {
                                if (!isNegativeEscrow && !(paymentList[i].PayAmt <= custCrEscrowDtoList[0].CrAmtCur))
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY37",escrowTypeForError[paymentList[i].PayType],displayCurrencyType));
                                }
                            }
                        }else
                        {
                            // With no available escrow of this type, any positive amount is
                            // refused unless isNegativeEscrow is set.
                            if (!isNegativeEscrow && paymentList[i].PayAmt > 0.00M)
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY37", escrowTypeForError[paymentList[i].PayType],displayCurrencyType));
                            }
                        }


                    }
                    if (StringUtil.equalsIgnoreCaseOr(paymentList[i].PayType, "CIISC", "CIOSC"))
                    {
                        paymentTypeList.Clear();
                        paymentTypeList.Add(paymentList[i].PayType);
                        // The query runs for every CIISC or CIOSC line, but only positive amounts
                        // are checked. ENTPAY38 is added when no record exists or the amount
                        // exceeds the first record's CrAmtCur.
                        List<MvCustCrEscrowDto> custCrEscrowDtoList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(accountNo, paymentTypeListForEscrow, lineItemNoEscrow, paymentTypeList, Constants.paymentStatusInd.AVIALABLE, true, false);
                        if (paymentList[i].PayAmt > 0.00M)
                        {
                            if (custCrEscrowDtoList.Count > 0)
                            {
                                if (!(paymentList[i].PayAmt <= custCrEscrowDtoList[0].CrAmtCur))
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY38"));
                                }
                            }else
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY38"));
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // The log line reads the first element of paymentList, escrowPaymentTypeAmountList
                // and invoiceVOs when present; empty or null lists log blank values.
                logger.fatal("Exception while fetching PaymentCommandService.validateCardPaymt() from database." +
                    "totPaymentAmt" + totPaymentAmt + "escrowCredit" + escrowCredit + "totAmtDue" + totAmtDue +
                    "paymentList" + paymentList?.FirstOrDefault()?.PayType + "receiptDelPrinterTyp" + receiptDelPrinterTyp + "receiptDelFax" + receiptDelFax +
                    "credDelPrinterTyp" + credDelPrinterTyp + "escrowPaymentTypeAmountList" + escrowPaymentTypeAmountList?.FirstOrDefault()?.PayAmt + "invoiceVOs[0].TransDetail" +
                    invoiceVOs?.FirstOrDefault()?.TransDetails + "changeAmount" + changeAmount + "overPayAmt" + overPayAmt + "netAmtPaid" + netAmtPaid + "accountNo" + accountNo + "invoiceApplicationArea" + invoiceApplicationArea, ex);
                // The original exception is kept as the inner exception and its message is added
                // to the new one. Callers receive this exception rather than a return value.
                throw new Exception("Exception while fetching PaymentCommandService.validateCardPaymt() from database." + ex.Message, ex);
            }
            // The same AppErrors instance passed in is returned, with every message from this run
            // added to it.
            return errors;
        }
        #endregion Card Payment Transaction validation Method
    }
}
