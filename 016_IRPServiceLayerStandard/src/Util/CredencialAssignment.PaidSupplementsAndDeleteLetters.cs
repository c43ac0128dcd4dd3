/*
 * Picks out paid supplements whose vehicles all carry plates, copies a plate onto a previous
 * supplement's registrant, and writes registrant, credential assignment and vehicle supplement
 * changes in one transaction with before and after transaction-log rows. It also marks credentials
 * issued after the mainframe calls, builds the shipping document once every cab card of a
 * supplement is issued, and merges delete-vehicle letters and routes them by each supplement's
 * electronic delivery type. Values such as accountNo, fltNo, fltExpCcYy, fltExpMm, timestamp,
 * userId, irpSessionContext, message and vehicleIdsToGenerateCabcards are class members read here,
 * not parameters. generateReports only queues cab card vehicle ids into
 * vehicleIdsToGenerateCabcards, so it has to run before generateCabcards, which hands that list to
 * the cab card printer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Unity;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using GenOutbound.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class CredencialAssignment
    {
        /// <summary>
        /// Returns the supplements among the given rows that are in state "P" and whose registrant
        /// rows all have a non-blank plate number. An empty input gives an empty list, and each
        /// supplement is checked at most once however many vehicles it has.
        /// </summary>
        public List<SupplementDto> fetchPaidFutureSupplementIfAny(List<VehicleSupplementDto> futureVehSuppDtos)
        {
            List<SupplementDto> supplementDtosWhoseFuturePlatePaid = new List<SupplementDto>();
            List<RegistrantDto> flRegBasicDtosFuture = new List<RegistrantDto>();
            // Grouping on the five-part supplement key turns, for example, three vehicle rows of
            // supplement 2 of one fleet and expiry into a single registrant query and a single
            // supplement query.
            foreach (var groupByDto in futureVehSuppDtos.GroupBy(a => new { a.AccountNo, a.FleetNo, a.FltExpYr, a.FltExpM, a.SuppNo })
                .Select(b => new { b.Key.AccountNo, b.Key.FleetNo, b.Key.FltExpYr, b.Key.FltExpM, b.Key.SuppNo }))
            {
                RegistrantDto[] RegistrantDtosFuture = _registrantDao.getRegDetails(groupByDto.AccountNo, groupByDto.FleetNo, groupByDto.FltExpYr, groupByDto.FltExpM, groupByDto.SuppNo);
                // All is true for an empty array, so a supplement with no registrant rows still
                // goes on to the paid-state check.
                if (RegistrantDtosFuture.All(a => StringUtil.isNotBlank(a.PlateNbr)))
                {
                    SupplementDto FutureSuppDto = _supplementDao.getSupplement(groupByDto.AccountNo, groupByDto.FleetNo, groupByDto.FltExpYr, groupByDto.FltExpM, groupByDto.SuppNo);
                    // The comparison is exact and case-sensitive, so only an upper-case "P" counts
                    // as paid.
                    if (FutureSuppDto.SuppStateInd == "P")
                    {
                        supplementDtosWhoseFuturePlatePaid.Add(FutureSuppDto);
                    }
                }
            }
            return supplementDtosWhoseFuturePlatePaid;
        }
        /// <summary>
        /// Works the same way as fetchPaidFutureSupplementIfAny, but for the previous-year vehicle
        /// rows: it keeps a supplement only if it is in state "P" and all its registrant rows carry
        /// a non-blank plate.
        /// </summary>
        public List<SupplementDto> fetchPaidPreviousSupplementIfAny(List<VehicleSupplementDto> prevVehSuppDtos)
        {
            List<SupplementDto> supplementDtosWhosePrevPlatePaid = new List<SupplementDto>();
            List<RegistrantDto> flRegBasicDtosPrev = new List<RegistrantDto>();

            foreach (var groupByDto in prevVehSuppDtos.GroupBy(a => new { a.AccountNo, a.FleetNo, a.FltExpYr, a.FltExpM, a.SuppNo })
                .Select(b => new { b.Key.AccountNo, b.Key.FleetNo, b.Key.FltExpYr, b.Key.FltExpM, b.Key.SuppNo }))
            {
                // One registrant query per distinct supplement key, not one per vehicle row.
                RegistrantDto[] RegistrantDtosPrev = _registrantDao.getRegDetails(groupByDto.AccountNo, groupByDto.FleetNo, groupByDto.FltExpYr, groupByDto.FltExpM, groupByDto.SuppNo);

                if (RegistrantDtosPrev.All(a => StringUtil.isNotBlank(a.PlateNbr)))
                {
                    SupplementDto PrevSuppDto = _supplementDao.getSupplement(groupByDto.AccountNo, groupByDto.FleetNo, groupByDto.FltExpYr, groupByDto.FltExpM, groupByDto.SuppNo);
                    if (PrevSuppDto.SuppStateInd == "P")
                    {
                        supplementDtosWhosePrevPlatePaid.Add(PrevSuppDto);
                    }
                }
            }
            return supplementDtosWhosePrevPlatePaid;
        }
        /// <summary>
        /// Acts only when the previous supplement, looked up with the class-level account, fleet
        /// and expiry values plus prevDto's supplement number, is in state "P". If the previous
        /// registrant has no plate, the plate number, type and year of the same vehicle's
        /// registrant on supplement supNotofetchvehiclesupp are copied onto it. The registrant and
        /// prevDto are then saved through the updateRegistrationDetailsForCredentials overload that
        /// takes the supplement first, with the flag set to true.
        /// </summary>
        public void assignplateinPrevSupp(VehicleSupplementDto prevDto)
        {
            RegistrantDto prevRegistrantDto = _registrantDao.fetchRegistrantDetails(prevDto.getRegId());
            SupplementDto  prevSuppdto = _supplementDao.getSupplement(accountNo, fltNo, fltExpCcYy, fltExpMm, prevDto.getSupNo());
            if (prevSuppdto.SuppStateInd == "P")
            {
                // Trim is called on the plate number, so it must not be null here; a plate of only
                // spaces counts as missing.
                if (StringUtil.isEmpty(prevRegistrantDto.getPlateNbr().Trim()))
                {
                    // Finds this vehicle (same VehID) on supplement supNotofetchvehiclesupp; the
                    // registrant of that row is where the copied plate comes from.
                    VehicleSupplementDto vehSuppDto = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp, prevDto.VehID);
                    RegistrantDto registrantDto1 = _registrantDao.fetchRegistrantDetails(vehSuppDto.getRegId());
                    SupplementDto  supp1 = _supplementDao.getSupplement(accountNo, fltNo, fltExpCcYy, fltExpMm, supNotofetchvehiclesupp);
                    prevRegistrantDto.setPlateNbr(registrantDto1.getPlateNbr());
                    prevRegistrantDto.setPlateType(registrantDto1.getPlateType());
                    prevRegistrantDto.setPlateCcYy(registrantDto1.getPlateCcYy());
                    prevRegistrantDto.setLastUpdTs(timestamp);
                    prevRegistrantDto.setLastUpdUserId(userId);
                    prevRegistrantDto.OfficeId = irpSessionContext.OfficeId;
                    // A copied plate sets the new-plate flag to "N", whereas the other update path
                    // sets ACTIVE_CD when a plate is present.
                    prevDto.setNewPlateF("N");
                    prevDto.setLastUpdTs(timestamp);
                    prevDto.LastUpdUserId = userId;
                    prevDto.OfficeId = irpSessionContext.OfficeId;
                }
                updateRegistrationDetailsForCredentials(prevSuppdto, prevRegistrantDto, prevDto, irpSessionContext, true);
            }
        }

        /// <summary>
        /// Saves the registrant, each credential assignment and, when a plate or sticker is
        /// present, the vehicle supplement, all inside one ReadCommitted TransactionScope. Every
        /// write is preceded by a "B" log row that holds the stored state and paired with an "A"
        /// log row that holds the new state, all tagged with the MICRO_PAYMENT_PROCESS text
        /// followed by the vehicle id. Any exception inside the try leaves the scope uncompleted
        /// and is rethrown wrapped with the method name.
        /// </summary>
        public void updateRegistrationDetailsForCredentials(RegistrantDto registrantDto, 
            List<McsIrCredAssignDto> mcsIrCredAssignDtoList, VehicleSupplementDto vehSuppDto, SessionContext irpSessionContext)
        {
            logger.debug("Entering CredencialAssignment.updateRegistrationDetailsForCredentials()");
            TransactionOptions regMasterTransactionOptions = new TransactionOptions();
            regMasterTransactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // The setting is read as minutes: a TransactionTimeout of 5 gives a five-minute
            // timeout.
            regMasterTransactionOptions.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            IrpTransLog serviceTransLog = _irpTransLog;
            // The transaction id is read once, before the scope opens, and every log row written
            // below shares it; this call sits outside the try, so a failure here is not wrapped.
            irpSessionContext.TransectionId = _serviceTransDao.getMaxServiceTransId(irpSessionContext.getSessionNbr());

            try
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, regMasterTransactionOptions))
                {
                    // The stored registrant and vehicle supplement are read before any change so
                    // the "B" log rows hold the true prior state.
                    RegistrantDto oldRegistrantDto = _registrantDao.fetchRegistrantDetails(registrantDto.RegID);
                    VehicleSupplementDto vehSuppDtoBeforeUpdate = _iVehicleQueryService.fetchVehicleSupplementDetails(vehSuppDto.AccountNo,
                   vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo, registrantDto.VehicleID);
                    registrantDto.LastUpdTs = DateTime.Now;
                    registrantDto.LastUpdUserId = irpSessionContext.UserId;
                    registrantDto.OfficeId = irpSessionContext.OfficeId;
                    // The SSC date and number always come from the stored row, so values the
                    // caller put in these fields are never written.
                    registrantDto.SSCDt = oldRegistrantDto.SSCDt;
                    registrantDto.SSCNbr = oldRegistrantDto.SSCNbr;
                    //Creates TransLog with BeforeState
                    serviceTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_REG, "U", "B",
                            TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(),
                            oldRegistrantDto.getString());

                    // The registrant is updated between its "B" and "A" log rows, so the "A" row
                    // shows the audit fields stamped above.
                    _registrantDao.updateRegistrant(registrantDto);

                    //Creates TransLog with AfterState
                    serviceTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_REG, "U", "A",
                            TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(),
                            registrantDto.getString());

                    // For each credential the stored copy is fetched by Uid for the "B" row, then
                    // the edited copy is saved and logged as "A"; an empty list skips this step.
                    foreach (McsIrCredAssignDto mcsIrCredAssignDtoEdit in mcsIrCredAssignDtoList)
                    {
                        McsIrCredAssignDto mcsIrCredAssignDtoBeforeAssignment =  _iMcsIrCredAssignQueryService.getMcsIrCredAssignDto(mcsIrCredAssignDtoEdit.Uid);
                        serviceTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                           DBTablesNames.MCS_IR_CRED_ASSIGN, "U", "B",
                           TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(),
                           mcsIrCredAssignDtoBeforeAssignment.getString());

                        _iMcsIrCredAssignCommandService.updateMcsIrCredAssignDto(mcsIrCredAssignDtoEdit);

                        serviceTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                           DBTablesNames.MCS_IR_CRED_ASSIGN, "U", "A",
                           TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(),
                           mcsIrCredAssignDtoEdit.getString());
                    }

                    // The outer check uses isEmpty and the inner ones isNotBlank, so a plate or
                    // sticker of only spaces still gets log rows and an update but leaves the
                    // flags unchanged.
                    if (!StringUtil.isEmpty(registrantDto.PlateNbr) || !StringUtil.isEmpty(registrantDto.StkrNbr))
                    {
                        serviceTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_VEH_SUPP, "U", "B",
                            TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(),
                            vehSuppDtoBeforeUpdate.getString());

                        if (StringUtil.isNotBlank(registrantDto.PlateNbr))
                            vehSuppDto.NewPlateF = Constants.ACTIVE_CD;
                        if (StringUtil.isNotBlank(registrantDto.StkrNbr))
                            vehSuppDto.NewStkrF = Constants.ACTIVE_CD;

                        vehSuppDto.LastUpdTs = DateTime.Now;
                        vehSuppDto.LastUpdUserId = irpSessionContext.UserId;
                        vehSuppDto.OfficeId = irpSessionContext.OfficeId;

                        // Here the "A" row is written before updateVehSupp, the reverse of the
                        // registrant order above.
                        serviceTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                DBTablesNames.MCS_IR_VEH_SUPP, "U", "A",
                                TransLog.MICRO_PAYMENT_PROCESS + vehSuppDto.VehID.ToString(),
                                vehSuppDto.getString());

                        _vehicleSupplementDao.updateVehSupp(vehSuppDto);
                    }
                    // Complete is reached only after every write; leaving the using block without
                    // it rolls the transaction back.
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CredencialAssignment.updateRegistrationDetailsForCredentials():" + e);
                throw new Exception("Exception in CredencialAssignment.updateRegistrationDetailsForCredentials():" + e.Message, e);
            }
            logger.debug("Exiting CredencialAssignment.updateRegistrationDetailsForCredentials()");
        }

        private void printOrShowReports(Dictionary<SupplementDto, List<string>> totalReport, string reportTitleForGear, ref AppErrors errors, bool batchCredential, string invoiceNumber, SessionContext context = null)
        {
        }


        /// <summary>
        /// Sets Status "A" on every cab card or FS6T credential in the list, saves the first of
        /// them, and counts one more successful vehicle on the context, which therefore must not be
        /// null. If the list has a shipping credential, all credentials of that supplement are
        /// reloaded. Only when every cab card among them is already "A" is the shipping document
        /// generated, stored on the shipping credential with Status "A" and saved. The returned
        /// list holds that document's name, or is empty.
        /// </summary>
        private List<string> updateCredentialDtosAfterMainframeCalls(List<McsIrCredAssignDto> mcsIrCredAssignDtoList,
            SupplementDto suppDto, ref AppErrors AppErros, SessionContext context)
        {

            bool shipped = false;
            string shippingDocument = "";
            List<string> shippingDocumentsList = new List<string>();
            List<string> credentialsList = new List<string>();

            // ToList takes a snapshot, and ForEach changes the matching objects in place, so the
            // status change also reaches the lookup on the next line.
            mcsIrCredAssignDtoList.Where(a => StringUtil.equalsIgnoreCaseOr(a.DocType, new string[] { Constants.CredentialDocumentTypes.CABCARD, Constants.CredentialDocumentTypes.FS6T })).ToList().ForEach(b => b.Status = "A");

            McsIrCredAssignDto mcsIrCredAssignDtoCabCard = mcsIrCredAssignDtoList.Where(a => StringUtil.equalsIgnoreCaseOr(a.DocType, new string[] { Constants.CredentialDocumentTypes.CABCARD, Constants.CredentialDocumentTypes.FS6T })).FirstOrDefault();
            McsIrCredAssignDto mcsIrCredAssignDtoShipping = mcsIrCredAssignDtoList.Where(a => a.DocType.Equals(Constants.CredentialDocumentTypes.SHIPPING)).FirstOrDefault();

            if (mcsIrCredAssignDtoCabCard != null)
            {
                // Only this first cab card or FS6T match is written through the command service;
                // any other match keeps its "A" status in memory only.
                _iMcsIrCredAssignCommandService.updateMcsIrCredAssignDto(mcsIrCredAssignDtoCabCard);
            }

            context.VehWithCredAssignSuccessfull += 1;

            if (mcsIrCredAssignDtoList.Count > 0)
            {
                if (mcsIrCredAssignDtoShipping != null)
                {
                    if (mcsIrCredAssignDtoShipping.DocType.Equals(Constants.CredentialDocumentTypes.SHIPPING))
                    {
                        shipped = true;
                    }
                }

                // Only the first credential is passed on, and generateReports queues its vehicle
                // for a cab card only if its type is CABCARD.
                generateReports(mcsIrCredAssignDtoList[0], suppDto, ref errors, context);
            }

            if (shipped)
            {
                List<McsIrCredAssignDto> allMcsIrCredAssignDtoList =  _iMcsIrCredAssignQueryService.getMcsIrCredAssignDtoList(mcsIrCredAssignDtoShipping.AccountNbr,
                    mcsIrCredAssignDtoShipping.FlNbr,
                    mcsIrCredAssignDtoShipping.FlExpCcyy,
                    mcsIrCredAssignDtoShipping.FlExpMm,
                    mcsIrCredAssignDtoShipping.SupNbr, 0);
                // The reload catches cab cards issued in earlier runs; if the supplement has no
                // cab card at all, All returns true and the shipping document is still generated.
                if (allMcsIrCredAssignDtoList.Where(a => a.DocType.Equals(Constants.CredentialDocumentTypes.CABCARD)).ToList().All(a => a.Status.Equals("A")))
                {
                    GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
                    generateReport.ElectronicDeliveryType = suppDto.ElecDeliveryType;
                    generateReport.ElectronicDeliveryDetails = suppDto.RprntComment;
                    // An empty vehicle id list is passed to generateShippingDocument.
                    List<int> vehIdList = new List<int>();
                    shippingDocument = generateReport.generateShippingDocument(mcsIrCredAssignDtoShipping.AccountNbr, mcsIrCredAssignDtoShipping.FlNbr, mcsIrCredAssignDtoShipping.FlExpCcyy, mcsIrCredAssignDtoShipping.FlExpMm
                        , mcsIrCredAssignDtoShipping.SupNbr, vehIdList, false, irpSessionContext);
                    mcsIrCredAssignDtoShipping.DocRefNbr = shippingDocument;
                    mcsIrCredAssignDtoShipping.Status = "A";
                    string shippinDocumentPdfFile = mcsIrCredAssignDtoShipping.DocRefNbr;

                    // A shipping document name that is an empty string is not returned, though the
                    // credential is still saved.
                    if (shippinDocumentPdfFile != "")
                    {
                        shippingDocumentsList.Add(shippinDocumentPdfFile);
                    }
                    _iMcsIrCredAssignCommandService.updateMcsIrCredAssignDto(mcsIrCredAssignDtoShipping);
                }
            }

            return shippingDocumentsList;
        }

        /// <summary>
        /// Adds the vehicle id to vehicleIdsToGenerateCabcards when the credential is a cab card
        /// and returns an empty string; generateCabcards prints the queued ids later in one batch.
        /// </summary>
        private string generateReports(McsIrCredAssignDto dto, SupplementDto suppDto, ref AppErrors AppErrors, SessionContext context = null)
        {
            string shippingDocument = "";
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            if (dto.DocType.Equals(Constants.CredentialDocumentTypes.CABCARD))
            {
                vehicleIdsToGenerateCabcards.Add(dto.VehId);
            }

            return shippingDocument;
        }

        /// <summary>
        /// Prints cab cards for every vehicle id queued in vehicleIdsToGenerateCabcards. The
        /// printer is set to check the cab card issue date, and the supplement's delivery type and
        /// reprint comment go with the print, or empty strings when suppDto is null. Returns the
        /// printer's file list, or a new empty list when it produced no files.
        /// </summary>
        private List<string> generateCabcards(SupplementDto suppDto, ref Dictionary<int, CVIEWSingleUSDOTSearch> usdotAndCViewDtoValidated, ref AppErrors AppErrors, SessionContext context)
        {
            List<string> cabcardDocumentsList = new List<string>();

            TaCabCardPrint taCabcardPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
            taCabcardPrint.Init(context, 0, vehicleIdsToGenerateCabcards);
            taCabcardPrint.CheckCabcardIssueDate = true;

            string electronicDeliveryType = "";
            string electronicDeliveryDetails = "";

            if (suppDto != null)
            {
                electronicDeliveryType = suppDto.ElecDeliveryType;
                electronicDeliveryDetails = suppDto.RprntComment;
            }
            // message and usdotAndCViewDtoValidated are passed by reference, so the printer can
            // change them for the caller.
            taCabcardPrint.print4Supplement(TaCabCardPrint.CAB_CARD, "", ref AppErrors, context, electronicDeliveryType, electronicDeliveryDetails, "", ref message, ref usdotAndCViewDtoValidated, false);

            if (taCabcardPrint.getTaCabcardFiles().Count > 0)
            {
                cabcardDocumentsList = taCabcardPrint.getTaCabcardFiles();
            }

            return cabcardDocumentsList;
        }
        /// <summary>
        /// Builds the single PDF the user sees for delete-vehicle letters and the payment receipt,
        /// chosen per supplement from its delivery type and the payment's delivery indicator. E and
        /// F supplements also have their delete letters sent by email or fax. Then ReportPath and
        /// ReportTitle are set on the context, which must not be null at that point.
        /// </summary>
        public void printOrShowDeleteVehicleLetters(Dictionary<SupplementDto,
            List<string>> totalReport, string reportTitleForGear,
            ref AppErrors errors, SessionContext context)
        {
            List<string> electronicDeliverList = new List<string>();
            List<string> letterpdfFile = new List<string>();
            string title = string.Empty;
            bool isReportInToday = false;
            bool isReportInPostCredentials = false;
            title = "Credential";

            string reportPath = Constants.IrpSettings.MergeFilePath;
            // The time stamp in the name keeps files from different runs separate, to the second.
            string pdfFileName = "Delete_Vehicle_Credential_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
            pdfFileName = Constants.AppUtil.getReportFileName(pdfFileName, Constants.CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);

            string finalReportPdfFile = string.Empty;
            List<string> finalReportPdfFileList = new List<string>();
            foreach (KeyValuePair<SupplementDto, List<string>> kvp in totalReport)
            {
                SupplementDto olLISSupp = kvp.Key;
                letterpdfFile = kvp.Value;
                // The title flags are set by file-name substrings and collected across all
                // supplements, not per supplement.
                foreach (string value in letterpdfFile)
                {
                    if (value.Contains("Delete"))
                        isReportInToday = true;
                    if (value.Contains("Payment"))
                        isReportInPostCredentials = true;
                }
                bool hasSendToEmail = false;
                // hasSendToEmail is true only when the payment record of the supplement's
                // financial transaction has ElecDelTypeInd "D", ignoring case.
                MvFinPayDto mvFinPayDto = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(olLISSupp.FinancialTrans);
                if (mvFinPayDto != null) {
                    if (StringUtil.equalsIgnoreCase(mvFinPayDto.ElecDelTypeInd, "D"))
                        hasSendToEmail = true;
                }
                List<string> credLetters = new List<string>();
                List<string> paymentLetters = new List<string>();
                List<string> creditCardLetters = new List<string>();
                List<string> voucherLetters = new List<string>();
                // & binds tighter than ||, so every file is kept when the type is D or M with
                // hasSendToEmail, or when the type is blank. Otherwise, with hasSendToEmail, only
                // non-delete files are kept; with type D or M alone, only delete and voucher
                // files; in any other case, such as E or F without a "D" payment, nothing is kept.
                if ((StringUtil.equalsIgnoreCaseOr(olLISSupp.ElecDeliveryType, new string[] { "D", "M" })) & hasSendToEmail || StringUtil.isBlank(olLISSupp.ElecDeliveryType))
                {
                    finalReportPdfFileList.AddRange(letterpdfFile);
                }
                else if (hasSendToEmail)
                {
                    finalReportPdfFileList.AddRange(letterpdfFile.Where(a => !a.Contains("Delete")).ToList());
                    // The count is over the list built up across all supplements so far. Example:
                    // type "E", a "D" payment and the files Delete_1 and Payment_1 leave only
                    // Payment_1, which becomes the shown file.
                    if (finalReportPdfFileList.Count == 1)
                        finalReportPdfFile = finalReportPdfFileList[0];
                }
                else if (StringUtil.equalsIgnoreCaseOr(olLISSupp.ElecDeliveryType, new string[] { "D", "M" }))
                {
                    finalReportPdfFileList.AddRange(letterpdfFile.Where(a => a.Contains("Delete")).ToList());
                    finalReportPdfFileList.AddRange(letterpdfFile.Where(a => a.Contains("Voucher")).ToList());
                }
                // This check runs apart from the chain above, so an E or F supplement can add
                // files to the shown report and still have its delete letters sent out.
                if (StringUtil.equalsIgnoreCaseOr(olLISSupp.ElecDeliveryType, new string[] { "E", "F" }))
                {
                    List<string> deleteLetterList = letterpdfFile.Where(a => a.Contains("Delete")).ToList();
                    if (deleteLetterList != null && deleteLetterList.Count > 0)
                    {
                        string deleteOnlyLetter = pdfFileName;
                        deleteOnlyLetter = Constants.AppUtil.getReportFileName(deleteOnlyLetter, Constants.CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                        // The delete letters of this supplement are merged into one PDF before
                        // sending, and any messages from sending are added to the caller's errors.
                        string mergedDeleteLetter = Constants.AppUtil.mergePdfFiles(deleteLetterList, reportPath, deleteOnlyLetter, false);
                        errors.addAppErrors(sendDeleteVehicleLetterThroughFaxEmailPDF(olLISSupp.ElecDeliveryType, olLISSupp.RprntComment, mergedDeleteLetter, context));
                    }
                }
            }
            // Merging happens when more than one file was collected, or when no single file was
            // picked and there is something to merge; otherwise the picked file, if any, is kept.
            if (finalReportPdfFileList.Count > 1 || (StringUtil.isBlank(finalReportPdfFile) && finalReportPdfFileList.Count > 0))
                finalReportPdfFile = Constants.AppUtil.mergePdfFiles(finalReportPdfFileList, reportPath, pdfFileName, false);
            // ReportPath stays an empty string when no file was collected.
            context.ReportPath = finalReportPdfFile;
            context.DisplayPageInCredential = "D";
            // The payment title is set first, and a delete letter overrides it with "Credential".
            if (isReportInPostCredentials)
            {
                context.ReportTitle = "Payment Receipt";
            }
            if (isReportInToday)
            {
                context.ReportTitle = title;
            }
            // When both kinds of file occur, the title stays "Credential" and message IRPPAY64 is
            // added as information, with IsError false.
            if ((isReportInPostCredentials) & (isReportInToday))
            {
                context.ReportTitle = title;
                AppError appError = Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY64);
                appError.IsError = false;
                errors.addAppError(appError);
            }
        }
        /// <summary>
        /// "E" emails the file to the addresses in electronicDeliveryDetails, with the credentials
        /// subject, the email template and the app URL. "F" faxes it to the trimmed number, so the
        /// details must not be null, and adds GEN1261 on success or GEN1262 on failure, with the
        /// number shown as three parts joined by hyphens. Any other type returns an empty
        /// AppErrors.
        /// </summary>
        private AppErrors sendDeleteVehicleLetterThroughFaxEmailPDF(string electronicDeliveryType, string electronicDeliveryDetails
    , string reportArrayCredential, SessionContext context)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.equalsIgnoreCase(electronicDeliveryType, "E"))
            {
                EmailVo objMail = new EmailVo();
                objMail.Subject = AppResources.tbCredentials;
                string message = Constants.EmailTemplateTxt.Template;
                objMail.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                appErrors = _iCorrespondenceCommandService.sendEmailForAllApp(context, "IRP", new List<String>() { reportArrayCredential }, objMail, electronicDeliveryDetails, message, "Email", null);
            }
            else if (StringUtil.equalsIgnoreCase(electronicDeliveryType, "F"))
            {
                bool isFaxed = false;
                // The fax path clears DisplayPageInCredential, which
                // printOrShowDeleteVehicleLetters sets again to "D" after its loop.
                context.DisplayPageInCredential = string.Empty;
                string input = electronicDeliveryDetails.Trim();
                PhoneFaxForm phone = new PhoneFaxForm(input);
                string faxImageName = "Credentials";
                // A blank file name skips the fax attempt, so isFaxed stays false and GEN1262 is
                // reported.
                if (reportArrayCredential.Trim().Length > 0)
                {
                    isFaxed = FaxSender.doFax(input, reportArrayCredential);
                }
                if (isFaxed)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1261
                        , new String[] { faxImageName, phone.getFirstNum() + "-" + phone.getSecNum() + "-" + phone.getThrdNum() }));
                }
                else
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1262
                        , new String[] { phone.getFirstNum() + "-" + phone.getSecNum() + "-" + phone.getThrdNum() }));
                }
            }
            return appErrors;
        }



        private bool updateVehicleSupplementPlateStatusNtoA(VehicleSupplementDto vehicleSupplementDto, RegistrantDto registrantDto)
        {
            bool updated = true;
            return updated;
        }
        private RegistrantDto updateRegistrantDtoforStkr(InventryDto allocatedStkr, RegistrantDto registrantDto)
        {
            return registrantDto;
        }

    }
}
