/*
 * Runs credential assignment for the invoices held in the session context, and supplies helpers
 * that fill in plates and alerts around it. CredentialAssignmentPageLoad loads each invoice's
 * supplement and runs a status check, then sorts invoices into regular, electronic and batch
 * groups. Electronic ones get reports and a supplement update, the first regular one goes through
 * DoDocNPlate, and batch ones become queued batch records through insertIntoBatchCred and
 * batchProcessInsertRecord. Messages are gathered in a local AppErrors and copied back into
 * context.AppErrors. The plate methods read instance fields such as accountNo, fltNo, userId and
 * irpSessionContext, so those must already hold the current fleet and session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using UtilConstants = Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Newtonsoft.Json.Linq;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Dto.Errorcorrection;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;

namespace IRPServiceLayer.Standard.Util
{
    public partial class CredencialAssignment
    {
        /// <summary>
        /// Reads context.InvoiceNbrs and context.IsDirectPayment, and leaves its results in
        /// context.Reports, context.AppErrors and a narrowed context.InvoiceNbrs. Invoices whose
        /// supplement lookup returns null are skipped without a message.
        /// </summary>
        public void CredentialAssignmentPageLoad(SessionContext context)
        {
            // The report generator is resolved once and shared by every electronic invoice, so the
            // delivery type and details set on it below apply to all reports it produces in this
            // call.
            GenerateReport objGenerateReport = _iUnityContainer.Resolve<GenerateReport>();
            Dictionary<SupplementDto, List<String>> ListSelectedVehSuppPrintLetters = new Dictionary<SupplementDto, List<String>>();
            // Holds seven empty strings. This tuple, the dictionary above and vehid are only
            // passed by ref to DoDocNPlate and are not read afterwards.
            Tuple<string, string, string, string, string, string, string> Items = new Tuple<string, string, string, string, string, string, string>(String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
            AppErrors errors = new AppErrors();
            string vehid = String.Empty;
            // Messages already on the context are copied first, so clearing context.AppErrors
            // below does not lose them; the context list is refilled from this local list later.
            errors.addAppErrors(context.AppErrors);

            if (context.IsDirectPayment == "Y")
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY57));
            context.AppErrors.clear();
            // Both counters restart at zero on each page load.
            context.VehRequestedForCredAssign = 0;
            context.VehWithCredAssignSuccessfull = 0;
            SupplementDto supplementDto = null;

            // Each invoice lands in at most one of these lists, and the order of the checks below
            // decides which. Example: a DEV supplement with BatchCredF "Y" goes to the batch list,
            // while the same type with BatchCredF "N" goes to the electronic list.
            List<int> regularInvoices = new List<int>();
            List<int> electronicInvoices = new List<int>();
            List<int> invoicesForBatchCredential = new List<int>();

            foreach (int invoiceNbr in context.InvoiceNbrs)
            {
                // supplementDto is reused across iterations. After the loop it holds the last
                // invoice's lookup result, which may be null even when earlier invoices were
                // found.
                supplementDto = _iSupplementQueryService.getSupplement(invoiceNbr);
                if (supplementDto != null)
                {
                    // The correction details are only consulted when the status check fails for an
                    // EOD supplement.
                    CorrectionDto correctionDto = _correctionDao.getCorrectionDetailsForTransmittal(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());

                    // AUD supplements skip the status check because they are rejected just below
                    // in any case.
                    if (!(supplementDto.SuppTypeInd == "AUD"))
                    {
                        MT_Status_Check MT_Status_Check = _MT_Status_Check;
                        // The errors from this status check are added to the errors gathered so
                        // far, including any errors carried in from context.
                        AppErrors statusErrors = MT_Status_Check.getStatusForIRP(context, "ICRD");
                        // An IRP-level error stops this invoice: it is placed in no group, and the
                        // loop moves on after its errors are recorded.
                        if (statusErrors.getIrpError() != null)
                        {
                            // For an EOD supplement created by a mileage correction, the failed
                            // check becomes a state change instead. The supplement is set to state
                            // C, and its status errors are cleared so nothing is reported for it.
                            // The invoice is still skipped.
                            if (supplementDto.SuppTypeInd == "EOD" && correctionDto != null && correctionDto.OperationType == UtilConstants.ErrorCorrectionModule.Mileage)
                            {
                                IrpTransLog IrpTransLog = _irpTransLog;
                                // The B entry captures the row before the update and the A entry
                                // after it, so these two log calls must stay on either side of
                                // updateSupplementForCredential.
                                IrpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, supplementDto.getString());
                                supplementDto.SuppStateInd = "C";
                                supplementDto.LastUpdTs = DateTime.Now;
                                supplementDto.LastUpdUserId = context.UserId;
                                supplementDto.OfficeId = context.OfficeId;
                                supplementDto.WorkStationId = context.WorkstationId;
                                _supplementDao.updateSupplementForCredential(supplementDto);
                                IrpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, supplementDto.getString());
                                statusErrors.clear();

                            }
                            errors.addAppErrors(statusErrors);
                            continue;
                        }
                        // Errors that carry no IRP-level error are kept as messages, and the
                        // invoice goes on to classification.
                        errors.addAppErrors(statusErrors);
                    }

                    // Every AUD supplement is rejected here with IRPAUD16. This comparison ignores
                    // case while the check before the status check does not, so a lowercase aud
                    // value would run the status check and still be rejected here.
                    if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD16));                                                
                        continue;
                    }

                    else if (supplementDto.BatchCredF == "Y")
                    {
                        // The batch flag is tested before the type, so a batch-flagged supplement
                        // of any non-AUD type is queued instead of being processed now.
                        invoicesForBatchCredential.Add(invoiceNbr);
                    }
                    else if (!StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "DEV", "EOU"))
                        regularInvoices.Add(invoiceNbr);
                    else
                    {
                        // Only DEV and EOU types reach the electronic group.
                        electronicInvoices.Add(invoiceNbr);
                    }
                }
            }
            // The list is replaced, so reports from earlier calls on the same context are not
            // kept.
            context.Reports = new List<string>();
            // Maps each electronic supplement to the reports produced for it; only supplements
            // with at least one report are added.
            var nofeeprntrap = new Dictionary<SupplementDto, List<String>>();
            // The delivery type and details come from the supplement the loop left behind, which
            // is the last invoice looked up and not necessarily an electronic one.
            if (supplementDto != null)
            {
                objGenerateReport.ElectronicDeliveryType = supplementDto.ElecDeliveryType;
                objGenerateReport.ElectronicDeliveryDetails = supplementDto.RprntComment;
            }
            /* Looking for Installment Payment */
            bool instalpaymentarray = false;
            // With electronic invoices present, the installment check runs on the last of them.
            // Without any, it runs on whatever supplement the loop left, and goes on only if that
            // one is DEV or EOU.
            if (electronicInvoices.Count > 0)
                supplementDto = _iSupplementQueryService.getSupplement(electronicInvoices[electronicInvoices.Count - 1]);
            if (supplementDto != null)
            {
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "DEV", "EOU"))
                {
                    // Walks the vehicles on that supplement and stops at the first one whose
                    // earlier supplement was paid by installment and that passes the fleet checks.
                    List<VehicleSupplementDto> listOfVehicleSupplements = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr).ToList();
                    FleetDto fleetdto = _iFleetQueryService.getFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                    if (listOfVehicleSupplements.Count > 0)
                    {

                        foreach (VehicleSupplementDto vehsupp in listOfVehicleSupplements)
                        {
                            bool add = false;
                            bool amt = true;
                            // Vehicles with a waived base jurisdiction credit play no part in the
                            // installment decision.
                            if (StringUtil.equalsIgnoreCase(vehsupp.BaseJurCreditWaiveF, "Y"))
                            {
                                continue;
                            }


                            // Finds the vehicle supplement in which this vehicle was added; a
                            // vehicle without one cannot set the flag.
                            VehicleSupplementDto prvat = _iVehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded(vehsupp.AccountNo, vehsupp.FleetNo, vehsupp.VehID);
                            if (prvat != null)
                            {
                                SupplementDto priorSP = _iSupplementQueryService.getSupplement(prvat.AccountNo, prvat.FleetNo, prvat.FltExpYr, prvat.FltExpM, prvat.SuppNo);
                                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(prvat.RegId);

                                // Any of the four trailer fleet types sets add, which blocks the
                                // flag whatever the prior payment option is.
                                if ((StringUtil.equalsIgnoreCaseOr(fleetdto.FltType, UtilConstants.CMVTrailerFleetTypes.Annual_Trailer_Fleet, UtilConstants.CMVTrailerFleetTypes.Logo_Fleet_Type, UtilConstants.CMVTrailerFleetTypes.Permanent_Trailer_Fleet, UtilConstants.CMVTrailerFleetTypes.Rental_Trailer_Fleet)))
                                {
                                    add = true;
                                }
                                else if (StringUtil.equalsIgnoreCase(fleetdto.CMVFleetType, UtilConstants.CMV_FLEET_TYPES.INTRASTATE))
                                {
                                    // For intrastate CMV fleets, a registrant under
                                    // MinimumWeightForInstallment clears amt and also blocks the
                                    // flag; other fleet types keep amt true. Example: an
                                    // intrastate fleet with a registrant at or above the minimum
                                    // and a prior installment supplement sets the flag.
                                    if (registrantDto.GrossWgtQ < UtilConstants.MinimumWeightForInstallment)
                                    {
                                        amt = false;
                                    }
                                }

                                // The flag needs all three conditions: a prior supplement paid by
                                // installment, a fleet outside the trailer types, and amt still
                                // true.
                                if ((priorSP != null && priorSP.PaymentOption == UtilConstants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE && add == false) && amt)
                                {
                                    instalpaymentarray = true;
                                    break; /*end for*/
                                }
                            }
                        }/*end foreach*/
                    }/*end if*/
                }
            }
            /* Checked the Installment payment *end* */
            foreach (int electronicInv in electronicInvoices.ToArray())
            {
                // Collects the reports for this one supplement so they can be grouped under it in
                // nofeeprntrap.
                List<String> reports = new List<string>();
                // Each electronic supplement is fetched again here instead of reusing an earlier
                // lookup.
                supplementDto = _iSupplementQueryService.getSupplement(electronicInv);

                if (supplementDto != null)
                {
                    // The single & evaluates both operands. A voucher report is produced for each
                    // electronic supplement only when installment plans are allowed and the check
                    // above found a prior installment.
                    if (UtilConstants.IsInstallmentPlanAllowed & instalpaymentarray)
                    {
                        string report = objGenerateReport.generateUpdatedVoucherReport(context, supplementDto);
                        if (!StringUtil.isEmptyTrim(report))
                        {
                            context.Reports.Add(report);
                            reports.Add(report);
                        }
                    }
                    // DeleteVehicleLetters can set this to false through ref, which stops the
                    // supplement update and the GEN1360 message below.
                    bool canUpdateSupplement = true;

                    // Only DEV supplements get past this test, since EOU is excluded and only DEV
                    // and EOU reach this list.
                    if (!StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "EOU"))                    
                    {
                        FleetDto fleetDto = _iFleetQueryService.getFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);                        
                        // Vehicle letters are produced only for fleets that are neither trailer
                        // fleets nor intrastate CMV fleets.
                        if (fleetDto.FltType != UtilConstants. FleetTypes.Trailer && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, UtilConstants.CMV_FLEET_TYPES.INTRASTATE))
                        {
                            string reportstr = string.Empty;
                            reportstr = objGenerateReport.DeleteVehicleLetters(supplementDto, errors, context, ref canUpdateSupplement);
                            if (!StringUtil.isEmptyTrim(reportstr))
                            {
                                context.Reports.Add(reportstr);
                                reports.Add(reportstr);
                            }
                        }
                    }
                    if (reports.Count > 0)
                    {
                        // Only supplements that yielded a report are recorded for the letter
                        // printing step.
                        nofeeprntrap.Add(supplementDto, reports);
                    }
                    if (canUpdateSupplement)
                    {
                        // GEN1360 is queued as a message for each supplement updated here.
                        _iSupplementCommandService.updateSupplementForCredential(supplementDto, context, false);
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1360));
                    }
                    // The whole local list is copied into the context on every iteration,
                    // including messages added on earlier passes.
                    context.AppErrors.addAppErrors(errors);                    
                }
            }
            /* Start: To print both unused and scan unused decal report*/
            if (nofeeprntrap.Count > 0)
            {
                // Letter printing gets its own error list, so its messages go to the context
                // without entering the local list that is copied again at the end.
                AppErrors lterr = new AppErrors();
                // Runs once for all electronic supplements that produced reports.
                printOrShowDeleteVehicleLetters(nofeeprntrap, "Credentials", ref lterr, context);
                context.AppErrors.addAppErrors(lterr);               
            }
            /* End: To print both unused and scan unused decal report*/

            context.InvoiceNbrs = regularInvoices;
            // Cleared so the following lookup starts from the first regular invoice rather than
            // from an electronic one.
            supplementDto = null;
            // From here on, context.InvoiceNbrs holds only the regular invoices, both during
            // findSupplements and after it.
            findSupplements(context, errors);

            if (context.InvoiceNbrs.Count > 0)
            {
                // Only the first remaining invoice goes through DoDocNPlate in this call.
                supplementDto = _iSupplementQueryService.getSupplement(context.InvoiceNbrs[0]);

                // The supplement keys are copied into the context only for a supplement in state
                // P. A fresh CredencialAssignment resolved from the container is then initialised
                // with that context before DoDocNPlate runs.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), "P"))
                {
                    context.AccountNumber = supplementDto.AccountNbr;
                    context.setFleetNumber(supplementDto.FltNbr);
                    context.setFleetExpCcYy(supplementDto.FltExpCcYy);
                    context.setFleetExpMm(supplementDto.FltExpMm);
                    context.setSupplementNbr(supplementDto.SuppNbr);
                    context.setSupplementNbr(supplementDto.SuppNbr);
                    context.setSessionNbr(supplementDto.SessionNbr);
                    CredencialAssignment credencialAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
                    credencialAssignment.Init(context);
                    // DoDocNPlate's messages join the local list.
                    errors.addAppErrors(credencialAssignment.DoDocNPlate(ref ListSelectedVehSuppPrintLetters, ref Items, ref vehid, context));
                }
            }
            // Batch invoices are queued after all other processing, and the local list is copied
            // into the context once more at the end.
            insertIntoBatchCred(invoicesForBatchCredential, context, errors);
            context.AppErrors.addAppErrors(errors);
        }

        /// <summary>
        /// For each batch-flagged invoice, checks its existing batch record and queues a new one
        /// only when none is pending with the credential action and none is running. Example:
        /// status N with BATCH_CREDENTIAL_ACTION gives IRPCRED19 and no insert, status R gives the
        /// running message, and a null record or any other status inserts a record.
        /// </summary>
        private void insertIntoBatchCred(List<int> invoicesForBatchCredential, SessionContext context, AppErrors errors)
        {
            List<SupplementDto> dtos = new List<SupplementDto>();
            foreach (int supplementNo in invoicesForBatchCredential)
            {
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(supplementNo);
                dtos.Add(supplementDto);
                BatchDto batchDto = _iBatchQueryService.fetchBatchRecord(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                // The status is turned into a string so it can be compared with "N" ignoring case.
                if (batchDto != null && StringUtil.equalsIgnoreCase(Convert.ToString(batchDto.getStatus()), "N") && batchDto.BATCH_ACTION_IND == UtilConstants.BATCH_CREDENTIAL_ACTION)
                {
                    errors.addAppError(new AppError("",
                        UtilSettings.ErrorMessages(ErrorMessages.IRPCRED19), "", false));
                }
                else if (batchDto != null && StringUtil.equalsIgnoreCase(Convert.ToString(batchDto.getStatus()), "R"))
                {
                    // The running case reports IRPBILL40 with the batch credential label filled
                    // in.
                    errors.addAppError(new AppError("BATCH CRED. RUNNG.",
                   string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPBILL40), AppResources.lblBatchCred), true, false, context.IsInternal));
                }
                else
                {
                    // Records queued from here always carry a shipping fee of zero.
                    batchProcessInsertRecord(supplementDto, context.UserId, context, 0.0M);
                    // Internal sessions get IRPBILL63 plus GEN1431; other sessions get IRPBILL65
                    // only.
                    if (context.IsInternal)
                    {
                        errors.addAppError(new AppError("",
                       UtilSettings.ErrorMessages(ErrorMessages.IRPBILL63), "", false, null));
                        errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1431));
                    }
                    else
                    {
                        errors.addAppError(new AppError("",
                        UtilSettings.ErrorMessages(ErrorMessages.IRPBILL65), "", false, null));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new batch record with status N and the credential action, and inserts it
        /// through the batch command service. The account number stored on the record is the
        /// account's Can value, while the input parameters carry the supplement's own account
        /// number.
        /// </summary>
        private void batchProcessInsertRecord(SupplementDto supplementDto, string userId, SessionContext SessionContext, decimal shippingFeeAmount)
        {
            AccountDto accountDto = _iAccountQueryService.getAccount(supplementDto.getAccountNbr());
            int canNumber = accountDto.Can;
            short fleetNo = supplementDto.FltNbr;
            short fleetExpMm = supplementDto.FltExpMm;
            short fleetExpCcYy = supplementDto.FltExpCcYy;
            short suppNumber = supplementDto.SuppNbr;
            BatchDto batchDto = new BatchDto();
            batchDto.setAccountNbr(canNumber); batchDto.setFltNbr(fleetNo); batchDto.setFltExpCcYy(fleetExpCcYy); batchDto.setFltExpMm(fleetExpMm); batchDto.setSuppNbr(suppNumber);
            batchDto.setBatchActionInd(UtilConstants.BATCH_CREDENTIAL_ACTION); batchDto.Description = "Credential Batch Process"; batchDto.setStatus('N');
            // Both dates go into the parameter string formatted as MM.dd.yyyy, and the invoice
            // date also becomes the submitted date.
            DateTime billReceiptDate = supplementDto.BillReceiptD; DateTime invoiceDate = supplementDto.InvoiceD;
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            // Each of the 23 values below is encrypted on its own and followed by "##", including
            // the last, so the string ends with the separator. The values are positional, so
            // adding, removing or reordering one shifts every later position.
            string inputParam = "";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(supplementDto.AccountNbr.ToString()) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(supplementDto.FltNbr.ToString()) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(supplementDto.FltExpCcYy.ToString()) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(supplementDto.FltExpMm.ToString()) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(supplementDto.SuppNbr.ToString()) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(SessionContext.getIrpFunction()) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(billReceiptDate.ToString("MM.dd.yyyy")) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(invoiceDate.ToString("MM.dd.yyyy")) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(SessionContext.getUserId()) + "##";
            // Written with decimal.ToString, so the 0.0M passed from insertIntoBatchCred becomes
            // "0.0" under a culture that uses a period.
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(shippingFeeAmount.ToString()) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(string.Empty) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption("N") + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(string.Empty) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption("N") + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(supplementDto.ManualAdjAmt.ToString()) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(string.Empty) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(supplementDto.BatchCredF) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(SessionContext.OfficeId) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(supplementDto.TempAuthDaysNbr.ToString()) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption("N") + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(supplementDto.QuatPaymF) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(SessionContext.WorkstationId) + "##";
            inputParam = inputParam + dtoEncryptDecrypt.stringEncryption(SessionContext.MainFrameUserId) + "##";
             
            batchDto.setInputParam(inputParam); batchDto.setSubmittedDt(invoiceDate); batchDto.OfficeId = SessionContext.OfficeId;
            // Records are marked not restartable and are submitted by the current user.
            batchDto.RESTARTABLE = "N"; batchDto.setSubmittedBy(SessionContext.getUserId()); batchDto.WorkStationId = SessionContext.WorkstationId;
            batchDto.LastUpdUserid = SessionContext.getUserId();
            _iBatchCommandService.insertBatchRecord(batchDto, SessionContext);
        }

        /// <summary>
        /// To fill the Alert DTO for Credential Generation
        /// </summary>
        /// <param name="suppDto">Supplement Dto</param>
        /// <param name="irpSessionContext">Session Context</param>
        public void fillAlertDtoForCredentialGeneration(SupplementDto suppDto, SessionContext irpSessionContext)
        {
            // Builds one mobile alert telling the account that credentials for a supplement are
            // ready, and inserts it.
            logger.info("Entering into fillAlertDtoForCredentialGeneration()");
            // The alert date is the last day of the fleet's expiry month: for month 2 of a leap
            // year DaysInMonth gives 29, and for month 4 it gives 30. A month outside 1 to 12
            // makes the DateTime constructor throw.
            DateTime actualExpirationDate=new DateTime(suppDto.FltExpCcYy,suppDto.FltExpMm,DateTime.DaysInMonth(suppDto.FltExpCcYy,suppDto.FltExpMm));
            // Content is formatted with the supplement and fleet numbers padded to three digits.
            // Example: supplement 7 and fleet 12 give 007 and 012.
            AlertDto alertDto = new AlertDto
            {
                AlertType = "CRED_DWNLD",
                AlertLevel = "INFO",

                // Set alert delivery status as pending by default.
                EmailStatus = "PEND",
                TextStatus = "PEND",
                MobileStatus = "PEND",
                Content =string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPALT008, false, true),suppDto.SuppNbr.ToString("000"),suppDto.FltNbr.ToString("000")),
                //** For Multi Language**
                ContentMultiLang = UtilSettings.GetMultiLanguageErrorMessages(ErrorMessages.IRPALT008, false, true).Select(x=>
                {
                    // Each language's message is formatted with the same two padded numbers as the
                    // main content.
                    return new MAlertMessageDto
                    {
                        LANGUAGE_PREFERENCE=x.LANGUAGE_PREFERENCE,
                        MESSAGE=string.Format(x.MESSAGE,suppDto.SuppNbr.ToString("000"),suppDto.FltNbr.ToString("000"))
                    };
                        }).ToList(),
                CommunicationType = "MBL",
                AccountNbr = suppDto.AccountNbr,
                AppType = "IRP",
                ProgrameTxnArea = Utility.Standard.Util.Constants.AppUtil.GetProgramTxnArea("IRP", "CRED_DWNLD", suppDto.AccountNbr, suppDto.FltNbr, actualExpirationDate, -1, -1, -1, String.Empty),
                ModuleId = "SUP",
                EmailFailureMessage = String.Empty,
                TextFailureMessage = String.Empty,
                MobileFailureMessage = String.Empty,

                CreateTs = DateTime.Now,
                CreateUserid = irpSessionContext.getUserId(),
                LastUpdTs = DateTime.Now,
                LastUpdUserid = irpSessionContext.getUserId(),
                WorkstationId = irpSessionContext.WorkstationId,
                OfficeId = irpSessionContext.getOfficeId(),
            };
            // Inserted through the alert command service once the DTO is complete.
            _iAlertCommandService.insertAlertDto(alertDto);

            logger.info("Exiting from fillAlertDtoForCredentialGeneration()");
        }

        /// <summary>
        /// Returns false for every argument; temp is not read.
        /// </summary>
        public  bool IsOverrideNoPlateNotChecked(VehicleSupplementDto temp)
        {
            bool isOverRide = false;
            return isOverRide;
        }

        /// <summary>
        /// Copies plate details from the vehicle's registrant on the current supplement to its
        /// registrants in the renewal year. It reads the instance fields accountNo, fltNo,
        /// fltExpCcYy, fltExpMm, supNotofetchvehiclesupp, suppType, timestamp, userId and
        /// irpSessionContext, so these must be set first. seqno is not read.
        /// </summary>
        public void assignPlateinRenewalYear(int vehid, int seqno, short renewalYear)
        {
            IrpTransLog IrpTransLog = _irpTransLog;
            // Renewal rows are fetched for the given renewal year combined with the current expiry
            // month.
            VehicleSupplementDto[] vehsupps = _vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(accountNo, fltNo, renewalYear, fltExpMm, vehid);

            foreach (VehicleSupplementDto vehSuppRen in vehsupps)
            {
                FleetDto fleetdto = _fleetDao.fetchFleetDto(vehSuppRen.AccountNo, vehSuppRen.FleetNo, vehSuppRen.FltExpYr, vehSuppRen.FltExpM);
                RegistrantDto registRen = _registrantDao.fetchRegistrantDetails(vehSuppRen.getRegId());
                // The current vehicle supplement is looked up again on every pass and is the
                // source of the plate values.
                VehicleSupplementDto vehSupp = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp, vehid);

                RegistrantDto Regist = _registrantDao.fetchRegistrantDetails(vehSupp.getRegId());

                // The plate is copied only when the renewal registrant has no cab card issue date
                // and either has a blank plate or the supplement type is RTG. Example: a renewal
                // registrant holding plate ABC under type RTG with no cab card date is
                // overwritten.
                if ((StringUtil.isEmpty(registRen.getPlateNbr().Trim()) || Utility.Standard.Util.StringUtil.equalsIgnoreCase(suppType,"RTG")) && registRen.CabCardIssueDate == DateTime.MinValue)
                {
                    registRen.setPlateNbr(Regist.getPlateNbr());
                    registRen.setPlateType(Regist.getPlateType());
                    registRen.setPlateCcYy(Regist.getPlateCcYy());
                    registRen.TitleNo = Regist.TitleNo;
                    registRen.setLastUpdTs(timestamp);
                    registRen.setLastUpdUserId(userId);
                    registRen.OfficeId = irpSessionContext.OfficeId;
                    // A new-plate flag of A is kept as it is. Otherwise the new-plate flag, and
                    // for trailer fleets the new-sticker flag, are set to N.
                    if (!string.Equals(vehSuppRen.getNewPlateF(), "A"))
                    {
                        vehSuppRen.setNewPlateF("N");

                        if (fleetdto.FltType == UtilConstants.FleetTypes.Trailer)
                            vehSuppRen.setNewStkrF("N");
                    }
                    vehSuppRen.setLastUpdTs(timestamp);
                    vehSuppRen.LastUpdUserId = userId;
                    vehSuppRen.OfficeId = irpSessionContext.OfficeId;

                    _vehicleSupplementDao.updateVehSupp(vehSuppRen);
                }
                // For trailer fleets the cab card date is set to today even when no plate was
                // copied, and the registrant is written on every pass either way.
                if (fleetdto.FltType == UtilConstants.FleetTypes.Trailer)
                    registRen.CabCardIssueDate = DateTime.Today;

                _registrantDao.updateRegistrant(registRen);
            }

        }

        /// <summary>
        /// Gives a vehicle on a future supplement the plate of the same vehicle on the current
        /// supplement, but only when its registrant has no plate. For RCC supplements it also sets
        /// the cab card date and title, and aligns document statuses.
        /// </summary>
        public void assignplateinfuturesupp(VehicleSupplementDto futureDto, SessionContext context)
        {
            IrpTransLog IrpTransLog = _irpTransLog;
            RegistrantDto registDao = _registrantDao.fetchRegistrantDetails(futureDto.getRegId());
            if (StringUtil.isEmpty(registDao.getPlateNbr().Trim()))
            {
                SupplementDto suppDao = _supplementDao.getSupplement(accountNo, fltNo, fltExpCcYy, fltExpMm, futureDto.getSupNo());
                VehicleSupplementDto vehSupp = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp, futureDto.VehID);
                RegistrantDto regist = _registrantDao.fetchRegistrantDetails(vehSupp.getRegId());
                // The registrant and vehicle log entries use the transaction id of the future
                // supplement's session and the irpSessionContext field. The document updates
                // further down use the context parameter's transaction id instead.
                int txnId = _iTransLogQueryService.getOldServiceTransId(suppDao.getSessionNbr());
                // The B entry is written before the change and the A entry after updateRegistrant,
                // so both images are logged.
                IrpTransLog.insertTransLog(irpSessionContext, txnId, DBTablesNames.MCS_IR_REG, "U", "B", " ", registDao.getString());
                registDao.setPlateNbr(regist.getPlateNbr());
                registDao.setPlateType(regist.getPlateType());
                registDao.setPlateCcYy(regist.getPlateCcYy());
                registDao.setLastUpdTs(timestamp);
                registDao.setLastUpdUserId(userId);
                registDao.OfficeId = irpSessionContext.OfficeId;
                // Only RCC supplements get a cab card issue date and have the title copied.
                if (StringUtil.equalsIgnoreCase(suppDao.SuppTypeInd, "RCC"))
                {
                    registDao.setCabCardIssDt(DateTime.Now);
                    registDao.setTitleNo(regist.TitleNo); //For title while doing Manual Credential Assignment
                }
                _registrantDao.updateRegistrant(registDao);
                IrpTransLog.insertTransLog(irpSessionContext, txnId, DBTablesNames.MCS_IR_REG, "U", "A", " ", registDao.getString());

                IrpTransLog.insertTransLog(irpSessionContext, txnId, DBTablesNames.MCS_IR_VEH_SUPP, "U", "B", " ", futureDto.getString());
                // The new-plate flag is always set to N here, unlike assignPlateinRenewalYear,
                // which keeps an A value.
                futureDto.setNewPlateF("N");
                futureDto.setLastUpdTs(timestamp);
                futureDto.LastUpdUserId = userId;
                futureDto.OfficeId = irpSessionContext.OfficeId;
                _vehicleSupplementDao.updateVehSupp(futureDto);
                IrpTransLog.insertTransLog(irpSessionContext, txnId, DBTablesNames.MCS_IR_VEH_SUPP, "U", "A", " ", futureDto.getString());
                if (StringUtil.equalsIgnoreCase(suppDao.SuppTypeInd, "RCC"))
                {
                    int p = -1;
                    int totalCount = -1;
                    try
                    {
                        // Both lists are queried with the same arguments apart from the supplement
                        // and vehicle keys, and totalCount is overwritten by each call.
                        List<McsDocumentTrackingVO> mcsDocumentVOListParent = _iDocumentQueryService.getMcsDocumentTrackingVos(suppDao.AccountNbr, StringUtil.ConvertToInt(suppDao.FltNbr), StringUtil.ConvertToInt(suppDao.FltExpCcYy), StringUtil.ConvertToInt(suppDao.FltExpMm), suppDao.SuppNbr, futureDto.VehID, null, string.Empty, SortDirection.NONE, p, UtilSettings.BlockSize, ref totalCount);
                        List<McsDocumentTrackingVO> mcsDocumentVOListCurrent = _iDocumentQueryService.getMcsDocumentTrackingVos(vehSupp.AccountNo, StringUtil.ConvertToInt(vehSupp.FleetNo), StringUtil.ConvertToInt(vehSupp.FltExpYr), StringUtil.ConvertToInt(vehSupp.FltExpM), vehSupp.SuppNo, vehSupp.VehID, null, string.Empty, SortDirection.NONE, p, UtilSettings.BlockSize, ref totalCount);
                        // Documents are paired by position, only up to the length of the shorter
                        // list, so a document whose counterpart sits at another index is never
                        // compared.
                        for (int i = 0; i < mcsDocumentVOListParent.Count && i < mcsDocumentVOListCurrent.Count; i++)
                        {
                            // The parent document takes the current status when the types match,
                            // the statuses differ and the parent's status is not blank. Example:
                            // parent status X and current status Y leave the parent at Y.
                            if (StringUtil.equalsIgnoreCase(mcsDocumentVOListParent[i].DocType, mcsDocumentVOListCurrent[i].DocType))
                            {
                                if (!StringUtil.equalsIgnoreCase(mcsDocumentVOListParent[i].DocStatus, mcsDocumentVOListCurrent[i].DocStatus))
                                {
                                    if (StringUtil.isNotBlank(mcsDocumentVOListParent[i].DocStatus))
                                    {
                                        // Only the keys, status and audit fields are set on the
                                        // DTO passed to updateMcsDocumentDto.
                                        McsDocumentDto mcsDocumentDto = new McsDocumentDto();
                                        mcsDocumentDto.AccountNbr = mcsDocumentVOListParent[i].AccountNbr;
                                        mcsDocumentDto.DocNbr = mcsDocumentVOListParent[i].DocNbr;
                                        mcsDocumentDto.DocRefNbr = mcsDocumentVOListParent[i].DocRefNbr;
                                        mcsDocumentDto.DocStatInd = mcsDocumentVOListCurrent[i].DocStatus;
                                        mcsDocumentDto.ApplicationType = "IRP";
                                        mcsDocumentDto.LastUpdTs = DateTime.Now;
                                        mcsDocumentDto.LastUpdUserid = context.UserId;
                                        mcsDocumentDto.OfficeId = context.OfficeId;
                                        mcsDocumentDto.WorkStationId = context.WorkstationId;
                                        _mcsDocumentDao.updateMcsDocumentDto(mcsDocumentDto);
                                        IrpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", "", mcsDocumentDto.getString());
                                        logger.info("McsDocumentDtoAfter : " + mcsDocumentDto.getString() + " in CredencialAssignment.assignplateinfuturesupp");
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception e)
                    {
                        // Any failure in the document step is rethrown with the method name
                        // prefixed and the original kept as the inner exception; the registrant
                        // and vehicle updates made earlier are not undone here.
                        throw new Exception("Exception in CredencialAssignment.assignplateinfuturesupp(): " + e.Message, e);
                    }
                }
            }
        }
    }
}
