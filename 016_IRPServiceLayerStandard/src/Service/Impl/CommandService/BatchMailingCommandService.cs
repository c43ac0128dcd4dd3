/*
 * Builds the batch-mail document packages for one run date. processBatchMailing picks the invoice
 * pass, the credential pass or both. Each pass asks the supplement DAO for its records and
 * prepares one output folder, moving any files already in it to an archive folder. For each
 * supplement it then builds a list of generated PDF paths, hands that list to MergeandStoreFiles
 * and writes one log row per document type produced through LogToTable. Record counts are added to
 * the shared BatchResponse, and any exception is wrapped and rethrown, so one failing supplement
 * ends the whole pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPUICOutbound.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;

using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class BatchMailingCommandService : IBatchMailingCommandService
    {
        readonly IVehicleQueryService _IVehicleQueryService;
        readonly IMcsIrWebProcessDocQueryService _IMcsIrWebProcessDocQueryService;
        readonly IAccountQueryService _IAccountQueryService;
        readonly IFleetQueryService _IFleetQueryService;
        /// <summary>
        /// Used to resolve TaCabCardPrint and GenerateReport inside each call rather than having
        /// them injected once.
        /// </summary>
        readonly IUnityContainer _IUnityContainer;
        readonly IIRPUICPaymentQueryService _IRPUICPaymentQueryService;
        readonly ICartQueryService _ICartQueryService;
        readonly IFleetSupplementQueryService _IFleetSupplementQueryService;
        readonly McsBatchMailLogDao _McsBatchMailLogDao;
        readonly SupplementDao _SupplementDao;
        AppLogger logger = new AppLogger(typeof(BatchMailingCommandService));

        /// <summary>
        /// Every dependency arrives through the constructor. No member is replaced later, so one
        /// instance keeps the same collaborators for all runs.
        /// </summary>
        public BatchMailingCommandService(IVehicleQueryService iVehicleQueryService, IMcsIrWebProcessDocQueryService iMcsIrWebProcessDocQueryService, IAccountQueryService iAccountQueryService, IFleetQueryService iFleetQueryService, IUnityContainer iUnityContainer, IIRPUICPaymentQueryService iRPUICPaymentQueryService, ICartQueryService iCartQueryService, IFleetSupplementQueryService iFleetSupplementQueryService, McsBatchMailLogDao mcsBatchMailLogDao, SupplementDao supplementDao)
        {
            _IVehicleQueryService = iVehicleQueryService;
            _IMcsIrWebProcessDocQueryService = iMcsIrWebProcessDocQueryService;
            _IAccountQueryService = iAccountQueryService;
            _IFleetQueryService = iFleetQueryService;
            _IUnityContainer = iUnityContainer;
            _IRPUICPaymentQueryService = iRPUICPaymentQueryService;
            _ICartQueryService = iCartQueryService;
            _IFleetSupplementQueryService = iFleetSupplementQueryService;
            _McsBatchMailLogDao = mcsBatchMailLogDao;
            _SupplementDao = supplementDao;
        }

        /// <summary>
        /// Dispatches on operationMode. "ALL" runs the invoice pass and then the credential pass,
        /// "CRD" runs only credentials and "INV" only invoices. Any other non-blank value matches
        /// no case, so nothing is generated, but the entry and exit lines are still appended to
        /// batchResponse. A blank mode only writes a log line.
        /// </summary>
        public void processBatchMailing(SessionContext context, DateTime rundate, string operationMode, BatchResponse batchResponse)
        {
            logger.info("Entering BatchMailingCommandService.processBatchMailing()");
            batchResponse.Info.AppendLine("Entering BatchMailingCommandService.processBatchMailing()");
            try
            {
                if (StringUtil.isNotBlank(operationMode))
                {
                    switch (operationMode)
                    {
                        case "ALL":
                            // Invoices come first, so if the invoice pass throws, the credential
                            // pass in an "ALL" run never starts.
                            generateInvoiceForBatchMailing(context, rundate, operationMode, batchResponse);
                            generateCredentialForBatchMailing(context, rundate, operationMode, batchResponse);
                            break;
                        case "CRD":
                            generateCredentialForBatchMailing(context, rundate, operationMode, batchResponse);
                            break;
                        case "INV":
                            generateInvoiceForBatchMailing(context, rundate, operationMode, batchResponse);
                            break;
                    }
                }
                else
                {
                    logger.info("Operation code is blank");
                }
            }
            catch (Exception ex)
            {
                // The generate methods have already appended and recorded their own exception
                // before rethrowing. An error from them is therefore recorded in batchResponse a
                // second time here and wrapped once more.
                batchResponse.Info.AppendLine("Exception occured at BatchMailingCommandService.processBatchMailing() : " + ex.Message);
                batchResponse.InsertException(ex);
                throw new Exception("Exception in BatchMailingCommandService.processBatchMailing():" + ex.Message, ex);
            }
            batchResponse.Info.AppendLine("Exiting BatchMailingCommandService.processBatchMailing():");
            logger.info("Exiting BatchMailingCommandService.processBatchMailing()");
        }

        /// <summary>
        /// Credential pass. For each supplement returned for rundate it collects a payment receipt,
        /// TA files and cab card files in that order. Any of these counts the supplement as
        /// successful. The collected paths are passed to MergeandStoreFiles as type "CRD", and one
        /// log row is written per document type added.
        /// </summary>
        public void generateCredentialForBatchMailing(SessionContext context, DateTime rundate, string operationMode, BatchResponse batchResponse)
        {
            logger.info("Entering BatchMailingCommandService.generateCredentialForBatchMailing()");
            batchResponse.Info.AppendLine("Entering BatchMailingCommandService.generateCredentialForBatchMailing()");
            try
            {
                int totalRecords = 0;
                int successRecords = 0;
                List<SupplementDto> suppDtosForCred = _SupplementDao.fetchSuppForBatchMailCredential(rundate);
                if (suppDtosForCred != null && suppDtosForCred.Count > 0)
                {
                    totalRecords = suppDtosForCred.Count;
                    // The folder is prepared only when at least one record exists, so a run with
                    // no records leaves files from an earlier run where they are.
                    string FinalFolderPath = InitilizePath(context, rundate, "CRD");
                    foreach (SupplementDto suppForCred in suppDtosForCred)
                    {
                        // completed becomes true once any document is produced for this
                        // supplement. PrintedPaymentReceipt is true only when the receipt passed
                        // the payment-date and delivery-type check on the first attempt.
                        bool completed = false;
                        bool PrintedPaymentReceipt = false;
                        // Each entry holds account, fleet, expiry year, expiry month, supplement
                        // number, run date and document type. The delivery type goes in Rest,
                        // because an eight-item Tuple requires its last component to be a tuple
                        // itself. LogToTable reads the items in this same order.
                        List<Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>> CLT_WEBPROCESSING = new List<Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>>();
                        List<VehicleSupplementDto> vehicleSupplementDtos = _IVehicleQueryService.fetchVehicleSuppDetails(suppForCred.AccountNbr, suppForCred.FltNbr, suppForCred.FltExpCcYy, suppForCred.FltExpMm, suppForCred.SuppNbr).ToList();
                        List<string> reportStrings = new List<string>();
                        string basePdfFile = string.Empty;
                        // First attempt with the checks on: a receipt is produced only if the
                        // payment date equals rundate and its delivery type is "M".
                        basePdfFile = GeneratePaymentReceipt(rundate, suppForCred, false, context);
                        if (StringUtil.isNotBlank(basePdfFile))
                        {
                            reportStrings.Add(basePdfFile);
                            Tuple<int, short, short, short, short, DateTime, string, Tuple<string>> PAYRCPT = new Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>(suppForCred.AccountNbr, suppForCred.getFltNbr(), suppForCred.getFltExpCcYy(), suppForCred.getFltExpMm(), suppForCred.SuppNbr, rundate, "PAYRCPT", new Tuple<string>("M"));
                            CLT_WEBPROCESSING.Add(PAYRCPT);
                            completed = true;
                            PrintedPaymentReceipt = true;
                        }
                        string taPdfFiles = string.Empty;
                        List<string> comboFiles1 = new List<string>();
                        // The TA files are appended after any receipt, so the merged package keeps
                        // the order receipt, TA, cab card.
                        printTAForBatchMailing(context, rundate, suppForCred, vehicleSupplementDtos, comboFiles1);
                        if (comboFiles1 != null && comboFiles1.Count > 0)
                        {
                            reportStrings.AddRange(comboFiles1);
                            Tuple<int, short, short, short, short, DateTime, string, Tuple<string>> TAC = new Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>(suppForCred.AccountNbr, suppForCred.getFltNbr(), suppForCred.getFltExpCcYy(), suppForCred.getFltExpMm(), suppForCred.SuppNbr, rundate, "TA", new Tuple<string>("M"));
                            CLT_WEBPROCESSING.Add(TAC);
                            completed = true;
                        }

                        List<string> comboFiles = new List<string>();
                        GenerateCabCardForBatchMailing(context, rundate, suppForCred, vehicleSupplementDtos, comboFiles);
                        if (comboFiles != null && comboFiles.Count > 0)
                        {
                            reportStrings.AddRange(comboFiles);
                            Tuple<int, short, short, short, short, DateTime, string, Tuple<string>> CAB = new Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>(suppForCred.AccountNbr, suppForCred.getFltNbr(), suppForCred.getFltExpCcYy(), suppForCred.getFltExpMm(), suppForCred.SuppNbr, rundate, "CAB", new Tuple<string>("M"));
                            CLT_WEBPROCESSING.Add(CAB);
                            completed = true;
                        }
                        // A supplement counts once, however many document types it produced. With
                        // none produced it stays in totalRecords but not in successRecords.
                        if (completed)
                        {
                            successRecords = successRecords + 1;
                        }
                        // When a TA or cab card was produced but the checked receipt was not, the
                        // receipt is generated again with the checks skipped. It is inserted at
                        // index 0 so the package still starts with it. For example, a payment on
                        // an earlier day with a TA issued on rundate gives [TA], which becomes
                        // [receipt, TA]. Its log row then follows the TA row.
                        if (completed && !PrintedPaymentReceipt)
                        {
                            string basePdfFileRe = string.Empty;
                            basePdfFileRe = GeneratePaymentReceipt(rundate, suppForCred, true, context);
                            if (StringUtil.isNotBlank(basePdfFileRe))
                            {
                                reportStrings.Insert(0, basePdfFileRe);
                                Tuple<int, short, short, short, short, DateTime, string, Tuple<string>> PMNTRCPT = new Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>(suppForCred.AccountNbr, suppForCred.getFltNbr(), suppForCred.getFltExpCcYy(), suppForCred.getFltExpMm(), suppForCred.SuppNbr, rundate, "PAYRCPT", new Tuple<string>("M"));
                                CLT_WEBPROCESSING.Add(PMNTRCPT);
                            }
                        }
                        // Runs for every supplement, including one whose list is still empty.
                        MergeandStoreFiles(context, suppForCred, FinalFolderPath, reportStrings, "CRD");
                        // Only the document types actually added are logged. An empty list writes
                        // no rows.
                        LogToTable(context, CLT_WEBPROCESSING);
                    }
                }
                batchResponse.Info.AppendLine();
                batchResponse.Info.AppendLine("Total records for Credentials : " + totalRecords.ToString());
                batchResponse.Info.AppendLine("Successful records for Credentials : " + successRecords.ToString());
                batchResponse.Info.AppendLine();
                // The counts are added to, not assigned, so an "ALL" run reports invoice and
                // credential totals combined.
                batchResponse.TotalRecords = batchResponse.TotalRecords + totalRecords;
                batchResponse.SuccessRecords = batchResponse.SuccessRecords + successRecords;
            }
            catch (Exception ex)
            {
                batchResponse.Info.AppendLine("Exception occured at BatchMailingCommandService.generateCredentialForBatchMailing() : " + ex.Message);
                batchResponse.InsertException(ex);
                throw new Exception("Exception in BatchMailingCommandService.generateCredentialForBatchMailing():" + ex.Message, ex);
            }
            batchResponse.Info.AppendLine("Exiting BatchMailingCommandService.generateCredentialForBatchMailing():");
            logger.info("Exiting BatchMailingCommandService.generateCredentialForBatchMailing()");
        }

        /// <summary>
        /// Invoice pass. Each supplement returned for rundate gets its invoice reports generated,
        /// merged as type "INV" and logged under type "INV" when at least one report was produced.
        /// </summary>
        public void generateInvoiceForBatchMailing(SessionContext context, DateTime rundate, string operationMode, BatchResponse batchResponse)
        {
            logger.info("Entering BatchMailingCommandService.generateInvoiceForBatchMailing()");
            batchResponse.Info.AppendLine("Entering BatchMailingCommandService.generateInvoiceForBatchMailing()");
            try
            {
                int totalRecords = 0;
                int successRecords = 0;
                List<SupplementDto> suppDtosForINV = _SupplementDao.fetchSuppForBatchMailInvoice(rundate);
                if (suppDtosForINV != null && suppDtosForINV.Count > 0)
                {
                    totalRecords = suppDtosForINV.Count;
                    string FinalFolderPath = InitilizePath(context, rundate, "INV");
                    foreach (SupplementDto suppForINV in suppDtosForINV)
                    {
                        List<Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>> CLT_WEBPROCESSING = new List<Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>>();
                        // Supplements of type "AFF" produce no file, no merge and no log row. They
                        // still count toward totalRecords but never toward successRecords.
                        if (StringUtil.equalsIgnoreCaseOr(suppForINV.getSuppTypeInd(), "AFF"))
                        {
                        }
                        else
                        {
                            List<string> reportStrings = new List<string>();
                            GenerateInvoiceReportForBatchMail(context, suppForINV, reportStrings);
                            // Success means GenerateInvoiceReportForBatchMail added at least one
                            // path. A supplement whose InvoiceNbrInd is 0 adds none and so is
                            // counted as unsuccessful.
                            if (reportStrings != null && reportStrings.Count > 0)
                            {
                                Tuple<int, short, short, short, short, DateTime, string, Tuple<string>> INV = new Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>(suppForINV.AccountNbr, suppForINV.getFltNbr(), suppForINV.getFltExpCcYy(), suppForINV.getFltExpMm(), suppForINV.SuppNbr, rundate, "INV", new Tuple<string>("M"));
                                CLT_WEBPROCESSING.Add(INV);
                                successRecords = successRecords + 1;
                            }
                            MergeandStoreFiles(context, suppForINV, FinalFolderPath, reportStrings, "INV");
                            LogToTable(context, CLT_WEBPROCESSING);
                        }
                    }
                }
                batchResponse.Info.AppendLine();
                batchResponse.Info.AppendLine("Total records for Invoice : " + totalRecords.ToString());
                batchResponse.Info.AppendLine("Successful records for Invoice : " + successRecords.ToString());
                batchResponse.Info.AppendLine();
                batchResponse.TotalRecords = batchResponse.TotalRecords + totalRecords;
                batchResponse.SuccessRecords = batchResponse.SuccessRecords + successRecords;
            }
            catch (Exception ex)
            {
                batchResponse.Info.AppendLine("Exception occured at BatchMailingCommandService.generateInvoiceForBatchMailing() : " + ex.Message);
                batchResponse.InsertException(ex);
                throw new Exception("Exception in BatchMailingCommandService.generateInvoiceForBatchMailing():" + ex.Message, ex);
            }
            batchResponse.Info.AppendLine("Exiting BatchMailingCommandService.generateInvoiceForBatchMailing():");
            logger.info("Exiting BatchMailingCommandService.generateInvoiceForBatchMailing()");
        }

        /// <summary>
        /// Adds cab card files only when the supplement's delivery type is "M" and at least one of
        /// its vehicles has a registrant whose cab card issue date falls on rundate. Only the
        /// registrant date is truncated to its date part, so rundate must carry no time of day for
        /// any vehicle to match.
        /// </summary>
        private void GenerateCabCardForBatchMailing(SessionContext context, DateTime rundate, SupplementDto suppForCred, List<VehicleSupplementDto> vehicleSupplementDtos, List<string> cabPdfFiles)
        {
            try
            {
                if (vehicleSupplementDtos != null && vehicleSupplementDtos.Count > 0 && StringUtil.equalsIgnoreCase(suppForCred.ElecDeliveryType, "M"))
                {

                    // The collected vehicle IDs are not passed to the printer. They only decide
                    // whether the print call runs.
                    List<int> lstVehIDs = new List<int>();
                    foreach (VehicleSupplementDto vehSuppDto in vehicleSupplementDtos)
                    {
                        RegistrantDto registrantDto = _IVehicleQueryService.fetchRegistrantDetails(vehSuppDto.RegId);

                        // DateTime.MinValue stands for "never issued" and is excluded before the
                        // date comparison.
                        if (registrantDto != null && registrantDto.getCabCardIssDt() != DateTime.MinValue && registrantDto.getCabCardIssDt().Date.Equals(rundate))
                        {

                            lstVehIDs.Add(vehSuppDto.VehID);
                        }
                    }
                    if (lstVehIDs != null && lstVehIDs.Count > 0)
                    {
                        // The supplement's account, fleet, expiry and supplement numbers are set
                        // on the object MakeClone returns, and that object initialises the
                        // printer.
                        SessionContext suppSessionContext = (SessionContext)Constants.AppUtil.MakeClone(context);
                        suppSessionContext.setAccountNumber(suppForCred.AccountNbr);
                        suppSessionContext.setFleetNumber(suppForCred.FltNbr);
                        suppSessionContext.setFleetExpCcYy(suppForCred.FltExpCcYy);
                        suppSessionContext.setFleetExpMm(suppForCred.FltExpMm);
                        suppSessionContext.setSupplementNbr(suppForCred.SuppNbr);

                        TaCabCardPrint TaCabcardprint = _IUnityContainer.Resolve<TaCabCardPrint>();
                        TaCabcardprint.Init(suppSessionContext, 0, null);
                        AppErrors appErrors = new AppErrors();
                        string warningMessage = "";
                        Dictionary<int, Utility.Standard.Dto.UIC.CVIEWSingleUSDOTSearch> lstVehicles = new Dictionary<int, Utility.Standard.Dto.UIC.CVIEWSingleUSDOTSearch>();
                        TaCabcardprint.print4Supplement(TaCabCardPrint.CAB_CARD, "", ref appErrors, context, "D", string.Empty, "", ref warningMessage, ref lstVehicles);
                        // Files are copied into cabPdfFiles only when the printer returns a
                        // non-empty list. Otherwise the caller's list stays empty and no CAB row
                        // is logged.
                        if (TaCabcardprint != null && TaCabcardprint.getTaCabcardFiles() != null && TaCabcardprint.getTaCabcardFiles().Count > 0)
                        {
                            cabPdfFiles.AddRange(TaCabcardprint.getTaCabcardFiles());
                            TaCabcardprint = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in BatchMailingCommandService.GenerateCabCardForBatchMailing():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds TA files under the same gate as the cab card path, using the registrant's temporary
        /// authority issue date instead. The printer is put in reprint mode through RePrintFlag and
        /// the "REP" argument, and it receives the supplement-specific context for both Init and
        /// the print call.
        /// </summary>
        private void printTAForBatchMailing(SessionContext context, DateTime rundate, SupplementDto suppForCred, List<VehicleSupplementDto> vehicleSupplementDtos, List<string> taPdfFiles)
        {
            try
            {
                if (vehicleSupplementDtos != null && vehicleSupplementDtos.Count > 0 && StringUtil.equalsIgnoreCase(suppForCred.ElecDeliveryType, "M"))
                {
                    List<int> lstVehIDs = new List<int>();
                    foreach (VehicleSupplementDto vehSuppDto in vehicleSupplementDtos)
                    {
                        RegistrantDto registrantDto = _IVehicleQueryService.fetchRegistrantDetails(vehSuppDto.RegId);

                        if (registrantDto != null && registrantDto.getTmpAuthIssDt() != DateTime.MinValue && registrantDto.getTmpAuthIssDt().Date.Equals(rundate))
                        {

                            lstVehIDs.Add(vehSuppDto.VehID);
                        }
                    }
                    if (lstVehIDs != null && lstVehIDs.Count > 0)
                    {
                        SessionContext suppSessionContext = (SessionContext)Constants.AppUtil.MakeClone(context);
                        suppSessionContext.setAccountNumber(suppForCred.AccountNbr);
                        suppSessionContext.setFleetNumber(suppForCred.FltNbr);
                        suppSessionContext.setFleetExpCcYy(suppForCred.FltExpCcYy);
                        suppSessionContext.setFleetExpMm(suppForCred.FltExpMm);
                        suppSessionContext.setSupplementNbr(suppForCred.SuppNbr);

                        TaCabCardPrint TaCabcardprint = _IUnityContainer.Resolve<TaCabCardPrint>();
                        TaCabcardprint.Init(suppSessionContext, 0, null);
                        // Set after Init and before print4Supplement, so the print call runs in
                        // reprint mode.
                        TaCabcardprint.RePrintFlag = true;
                        AppErrors appErrors = new AppErrors();
                        string warningMessage = "";
                        Dictionary<int, Utility.Standard.Dto.UIC.CVIEWSingleUSDOTSearch> lstVehicles = new Dictionary<int, Utility.Standard.Dto.UIC.CVIEWSingleUSDOTSearch>();
                        TaCabcardprint.print4Supplement(TaCabCardPrint.TA, string.Empty, ref appErrors, suppSessionContext, "D", string.Empty, "REP", ref warningMessage, ref lstVehicles);
                        taPdfFiles.AddRange(TaCabcardprint.getTaCabcardFiles());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in BatchMailingCommandService.printTAForBatchMailing():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the path string from generatePaymentDetailForBatchMail, or an empty string when
        /// there is no payment record for the supplement's financial transaction, no cart, or the
        /// checks fail. The checks require the payment date to equal rundate and the delivery type
        /// to be "M". Passing skipDateAndDeliveryTypeCheck as true bypasses both, but a payment
        /// record and a cart are still required.
        /// </summary>
        private string GeneratePaymentReceipt(DateTime rundate, SupplementDto suppForCred, bool skipDateAndDeliveryTypeCheck, SessionContext context)
        {
            string PaymentReceiptPDFs = "";
            try
            {
                MvFinPayDto mvFinPayDto = _IRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(suppForCred.FinancialTrans);
                if (mvFinPayDto != null && ((mvFinPayDto.FinPayDt.Date.Equals(rundate) && StringUtil.equalsIgnoreCase(mvFinPayDto.ElecDelTypeInd, "M")) || skipDateAndDeliveryTypeCheck))
                {
                    // The cart is found from the payment's financial transaction ID. Its payer,
                    // office, invoice number and transaction ID then feed the receipt generator.
                    int CartId = _ICartQueryService.getCartIdbyFinTran(mvFinPayDto.FinTransId);
                    MvCartDto mvCartDto = _ICartQueryService.getMvCartDtoForPaymentReceipt(CartId);
                    if (mvCartDto != null)
                    {
                        int payerCan = mvCartDto.PayerCan;
                        string officeid = mvCartDto.OfficeId;
                        string invoiceNbr = mvCartDto.InvoiceNbr.ToString();
                        int finTransId = mvCartDto.FinTransId;
                        AppErrors appErrorArray = new AppErrors();

                        PaymentReceiptPDFs = _IRPUICPaymentQueryService.generatePaymentDetailForBatchMail(
                                                                            officeid,
                                                                            payerCan,
                                                                            invoiceNbr,
                                                                            finTransId,
                                                                            CartId,
                                                                            "",
                                                                            "",
                                                                            context);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in BatchMailingCommandService.GeneratePaymentReceipt():" + ex.Message, ex);
            }
            return PaymentReceiptPDFs;
        }

        /// <summary>
        /// Appends invoice report paths for one supplement, choosing the reports by supplement
        /// type. Nothing is added when InvoiceNbrInd is 0. "EOD"/"EOU" add one error-correction
        /// report. "AUD" adds an optional cover letter plus the audit report. "SHP" adds one
        /// invoice. Every other type adds an invoice plus the jurisdiction and unit fee reports,
        /// unless it is "CVN", "RCC", "RTG" or "VCV". For example, an ordinary type yields three
        /// paths, "CVN" yields one, and "AUD" with the cover letter enabled yields two.
        /// </summary>
        private void GenerateInvoiceReportForBatchMail(SessionContext context, SupplementDto suppForINV, List<string> Files)
        {
            try
            {
                // The generator is resolved before the InvoiceNbrInd check, so it is created even
                // for supplements that produce nothing.
                GenerateReport generateReport = _IUnityContainer.Resolve<GenerateReport>();
                // fileNameParmIndex is passed by ref, so successive reports for the same
                // supplement share one counter that starts at 0.
                int fileNameParmIndex = 0;
                if (suppForINV != null && suppForINV.InvoiceNbrInd != 0)
                {
                    SessionContext suppSessionContext = (SessionContext)Constants.AppUtil.MakeClone(context);
                    suppSessionContext.setCorUid(suppForINV.getUId());
                    suppSessionContext.setAccountNumber(suppForINV.AccountNbr);
                    suppSessionContext.setFleetNumber(suppForINV.FltNbr);
                    suppSessionContext.setFleetExpCcYy(suppForINV.FltExpCcYy);
                    suppSessionContext.setFleetExpMm(suppForINV.FltExpMm);
                    suppSessionContext.setSupplementNbr(suppForINV.SuppNbr);
                    // The FRP flag is looked up from the clone's account, fleet and expiry and
                    // stored on it before any report runs. The account number is converted with
                    // Convert.ToInt32, which throws if it is not numeric.
                    Boolean isFRPFleet = _IFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(suppSessionContext.AccountNumber), suppSessionContext.FleetNumber, suppSessionContext.FleetExpCcYy, suppSessionContext.FleetExpMm);
                    suppSessionContext.IsFRPFleet = isFRPFleet;
                    if (StringUtil.equalsIgnoreCaseOr(suppForINV.getSuppTypeInd(), "EOD", "EOU"))
                    {
                        Files.Add(generateReport.generateErrorCorrectionInvoiceReport(suppSessionContext));
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppForINV.getSuppTypeInd(), "AUD"))
                    {
                        // Audit reports run with the old supplement number set to 0 on the clone.
                        suppSessionContext.setOldSupplementNbr(0);
                        // Constants.GenerateAuditInvoiceCoverLetter decides whether the cover
                        // letter is added, and when it is, it comes before the audit report.
                        if (Constants.GenerateAuditInvoiceCoverLetter == true)
                        {
                            Files.Add(generateReport.generateAuditCoverLetterInvoiceReport(suppSessionContext, ref fileNameParmIndex));
                        }
                        Files.Add(generateReport.generateAuditReport(suppSessionContext, ref fileNameParmIndex));
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(suppForINV.getSuppTypeInd(), "SHP"))
                    {
                        Files.Add(generateReport.generateInvoiceReport(suppSessionContext, ref fileNameParmIndex, true, 0, 0, null, true));
                    }
                    else
                    {
                        // For Renewal, TP, UP, Full, Upgrade, Downgrade, Change Entity

                        Files.Add(generateReport.generateInvoiceReport(suppSessionContext, ref fileNameParmIndex, false,0,0,null,true));
                        if (!StringUtil.equalsIgnoreCaseOr(suppForINV.SuppTypeInd, "CVN", "RCC", "RTG", "VCV"))
                        {
                            Files.Add(generateReport.generateIrpJurisReport(suppSessionContext, ref fileNameParmIndex, null, true));
                            Files.Add(generateReport.generateUnitJurisFeesReport(suppSessionContext, ref fileNameParmIndex, null, true));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in BatchMailingCommandService.GenerateInvoiceForBatchMail():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Names the output file for one supplement and passes the path list to mergePdfFiles in
        /// FinalFolderPath. The name is a type prefix followed by
        /// account.fleet.expiry-year.supplement.timestamp, for example
        /// Invoice_1234.2.&lt;year&gt;.5.&lt;dd-MM-yyyy-HH-mm-ss-fff&gt; for account 1234, fleet 2,
        /// supplement 5. The expiry month is not part of the name. The millisecond timestamp keeps
        /// repeated runs for the same supplement from producing the same name. A reporttype other
        /// than "CRD", "INV" or "LOR" does nothing.
        /// </summary>
        private void MergeandStoreFiles(SessionContext context, SupplementDto suppDto, string FinalFolderPath, List<string> reportArray, string reporttype)
        {
            logger.info("Entering BatchMailingCommandService.MergeandStoreFiles()");
            try
            {
                if (StringUtil.equalsIgnoreCase(reporttype, "CRD"))
                {
                    string fileName = "CredenetialReport_" + suppDto.getAccountNbr().ToString() + "." + suppDto.getFltNbr().ToString() + "." + suppDto.getFltExpCcYy().ToString() + "." + suppDto.getSuppNbr().ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
                    // The user ID is passed to getReportFileName except when BaseJuris is "OH" or
                    // context is null. In those cases an empty string is passed.
                    fileName = Constants.AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context != null ? StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "OH") ? "" : context.UserId : string.Empty);
                    string filePath = string.Empty;
                    filePath = Constants.AppUtil.mergePdfFiles(reportArray, FinalFolderPath, fileName, false);
                }
                else if (StringUtil.equalsIgnoreCase(reporttype, "INV"))
                {
                    string fileName = "Invoice_" + suppDto.getAccountNbr().ToString() + "." + suppDto.getFltNbr().ToString() + "." + suppDto.getFltExpCcYy().ToString() + "." + suppDto.getSuppNbr().ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
                    fileName = Constants.AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context != null ? StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "OH") ? "" : context.UserId : string.Empty);
                    string filePath = string.Empty;
                    filePath = Constants.AppUtil.mergePdfFiles(reportArray, FinalFolderPath, fileName, false);
                }
                else if (StringUtil.equalsIgnoreCase(reporttype, "LOR"))
                {
                    string fileName = "WebProcessingRejectLetter_" + suppDto.getAccountNbr().ToString() + "." + suppDto.getFltNbr().ToString() + "." + suppDto.getFltExpCcYy().ToString() + "." + suppDto.getSuppNbr().ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
                    // The "LOR" name uses the user ID without the "OH" exception applied to
                    // credentials and invoices.
                    fileName = Constants.AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                    string filePath = string.Empty;
                    filePath = Constants.AppUtil.mergePdfFiles(reportArray, FinalFolderPath, fileName, false);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in BatchMailingCommandService.MergeandStoreFiles() For : " + reporttype + " : " + ex.Message, ex);
            }
            logger.info("Exiting BatchMailingCommandService.MergeandStoreFiles()");
        }
        /// <summary>
        /// Returns &lt;root&gt;&lt;rundate as
        /// MM-dd-yyyy&gt;\&lt;Credential|Invoice|LetterOfRejection&gt;\ and creates any folder that
        /// is missing. BatchMailingRootPath is concatenated directly, so it must end with a
        /// separator. If the subfolder already holds files at any depth, they are all moved flat
        /// into &lt;root&gt;Archive\&lt;date&gt;\&lt;subfolder&gt;\, leaving the output folder
        /// empty for this run. An unknown reporttype still creates the date folder but returns an
        /// empty string.
        /// </summary>
        private string InitilizePath(SessionContext context, DateTime rundate, string reporttype)
        {
            logger.info("Entering BatchMailingCommandService.InitilizePath()");
            string path = string.Empty;
            try
            {
                string credPath = Constants.UtilSettings.BatchMailingRootPath;

                string todayFolderPath = credPath + rundate.ToString("MM-dd-yyyy") + "\\";
                //If today's Folder is not available, create one
                if (!Directory.Exists(todayFolderPath))
                {
                    Directory.CreateDirectory(todayFolderPath);
                }
                if (StringUtil.equalsIgnoreCase(reporttype, "CRD"))
                {
                    string archiveFolderPath = credPath + "Archive\\" + rundate.ToString("MM-dd-yyyy") + "\\Credential\\";
                    string FinalFolderPath = todayFolderPath + "Credential\\";
                    if (!Directory.Exists(FinalFolderPath))
                    {
                        Directory.CreateDirectory(FinalFolderPath);
                    }
                    else
                    {
                        // The count only decides whether an archive pass is needed. The same
                        // search is repeated below to get the actual list.
                        int fileCount = Directory.GetFiles(FinalFolderPath, "*", SearchOption.AllDirectories).Length;
                        if (fileCount > 0)
                        {
                            if (!Directory.Exists(archiveFolderPath))
                            {
                                Directory.CreateDirectory(archiveFolderPath);
                            }

                            string[] fileList = Directory.GetFiles(FinalFolderPath, "*", SearchOption.AllDirectories);
                            foreach (string eachFile in fileList)
                            {
                                string fileName = Path.GetFileName(eachFile);
                                string newFileName = archiveFolderPath + fileName;
                                // File.Move throws when the archive already holds a file with the
                                // same name. That exception is wrapped and rethrown, and it ends
                                // the pass.
                                File.Move(eachFile, newFileName);
                            }
                        }
                    }
                    path = FinalFolderPath;
                }
                else if (StringUtil.equalsIgnoreCase(reporttype, "INV"))
                {
                    string archiveFolderPath = credPath + "Archive\\" + rundate.ToString("MM-dd-yyyy") + "\\Invoice\\";
                    string FinalFolderPath = todayFolderPath + "Invoice\\";
                    if (!Directory.Exists(FinalFolderPath))
                    {
                        Directory.CreateDirectory(FinalFolderPath);
                    }
                    else
                    {
                        int fileCount = Directory.GetFiles(FinalFolderPath, "*", SearchOption.AllDirectories).Length;
                        if (fileCount > 0)
                        {
                            if (!Directory.Exists(archiveFolderPath))
                            {
                                Directory.CreateDirectory(archiveFolderPath);
                            }

                            string[] fileList = Directory.GetFiles(FinalFolderPath, "*", SearchOption.AllDirectories);
                            foreach (string eachFile in fileList)
                            {
                                string fileName = Path.GetFileName(eachFile);
                                string newFileName = archiveFolderPath + fileName;
                                File.Move(eachFile, newFileName);
                            }
                        }
                    }
                    path = FinalFolderPath;
                }
                else if (StringUtil.equalsIgnoreCase(reporttype, "LOR"))
                {
                    string archiveFolderPath = credPath + "Archive\\" + rundate.ToString("MM-dd-yyyy") + "\\LetterOfRejection\\";
                    string FinalFolderPath = todayFolderPath + "LetterOfRejection\\";
                    if (!Directory.Exists(FinalFolderPath))
                    {
                        Directory.CreateDirectory(FinalFolderPath);
                    }
                    else
                    {
                        int fileCount = Directory.GetFiles(FinalFolderPath, "*", SearchOption.AllDirectories).Length;
                        if (fileCount > 0)
                        {
                            if (!Directory.Exists(archiveFolderPath))
                            {
                                Directory.CreateDirectory(archiveFolderPath);
                            }

                            string[] fileList = Directory.GetFiles(FinalFolderPath, "*", SearchOption.AllDirectories);
                            foreach (string eachFile in fileList)
                            {
                                string fileName = Path.GetFileName(eachFile);
                                string newFileName = archiveFolderPath + fileName;
                                File.Move(eachFile, newFileName);
                            }
                        }
                    }
                    path = FinalFolderPath;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in BatchMailingCommandService.InitilizePath() For : " + reporttype + " : " + ex.Message, ex);
            }
            logger.info("Exiting BatchMailingCommandService.InitilizePath()");
            return path;
        }

        /// <summary>
        /// Inserts one batch-mail log row per tuple, unpacking the items in the order the generate
        /// methods build them. The workstation, user and office come from context, and the
        /// timestamp is DateTime.Now at insert time. A null or empty list inserts nothing.
        /// </summary>
        public void LogToTable(SessionContext context, List<Tuple<int, short, short, short, short, DateTime, string, Tuple<string>>> logToTable)
        {
            logger.info("Entering BatchMailingCommandService.LogToTable()");
            try
            {
                if (logToTable != null && logToTable.Count > 0)
                {
                    foreach (Tuple<int, short, short, short, short, DateTime, string, Tuple<string>> item in logToTable)
                    {
                        McsBatchMailLogDto mcsBatchMailLogDto = new McsBatchMailLogDto();
                        mcsBatchMailLogDto.AccountNbr = item.Item1;
                        mcsBatchMailLogDto.FlNbr = item.Item2;
                        mcsBatchMailLogDto.FlExpCcyy = item.Item3;
                        mcsBatchMailLogDto.FlExpMm = item.Item4;
                        mcsBatchMailLogDto.SupNbr = item.Item5;
                        mcsBatchMailLogDto.RunDt = item.Item6;
                        mcsBatchMailLogDto.MailDocType = item.Item7;
                        mcsBatchMailLogDto.WorkstationId = context.getWorkstationId();
                        mcsBatchMailLogDto.LastUpdTs = DateTime.Now;
                        mcsBatchMailLogDto.LastUpdUserid = context.getUserId();
                        mcsBatchMailLogDto.OfficeId = context.getOfficeId();
                        // The delivery type is read from Rest, the nested eighth component of the
                        // tuple.
                        mcsBatchMailLogDto.ElecDelTypeInd = item.Rest.Item1;
                        _McsBatchMailLogDao.insertMcsBatchMailLogDto(mcsBatchMailLogDto);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in BatchMailingCommandService.LogToTable():" + ex.Message, ex);
            }
            logger.info("Exiting BatchMailingCommandService.LogToTable()");
        }
    }
}
