/*
 * Writes trip-permit sales and their follow-up changes to the database through DAOs, and logs each
 * row change with TransLog. insertPermitDetails runs one ReadCommitted TransactionScope. Inside
 * it, it reserves an invoice number, adds the client if none exists, and inserts the supplement,
 * owner addresses, one permit row per requested permit, vehicles, fees and the invoice. For renew,
 * update or delete functions it then changes the earlier permit's status, and it finishes the
 * supplement with its permit range and status "I". Documents go through
 * TripPermitDocumentCollectionFromUpdateDocument, whose Required scope joins the caller's
 * transaction. doPermitPostPayment later sets the invoice and supplement to "P", while
 * cancelPermitDetails sets a permit to "I", and SessionContext carries the supplement and fleet
 * keys, ids, module name and DMS URL between these steps.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using CommentCommandService = GenServiceLayer.Standard.Service.Impl.CommandService.CommentCommandService;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// In the writing methods, DAO failures are logged as fatal and rethrown as a new Exception.
    /// Its message starts with the method name and its InnerException holds the original, so
    /// callers always catch the base Exception type.
    /// </summary>
    public class PermitCommandService : IPermitCommandService
    {
        /// <summary>
        /// One logger shared by every instance and tagged with this type.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(PermitCommandService));

        /// <summary>
        /// A TransactionScope rollback covers these DAO writes only if their connections enlist in
        /// the ambient System.Transactions transaction.
        /// </summary>
        private readonly PermitDao _PermitDao;
        private readonly PermitClientDao _PermitClientDao;
        private readonly PermitSuppDao _PermitSuppDao;
        private readonly McsPmtOwnerAddrDao _McsPmtOwnerAddrDao;
        private readonly CdPmtTypeDao _CdPmtTypeDao;
        private readonly McsPmtVehSupDao _McsPmtVehSupDao;
        private readonly McsPmtSupFeeDao _McsPmtSupFeeDao;
        private readonly EntInvoiceDao _EntInvoiceDao;
        private readonly McsDocumentDao _McsDocumentDao;
        private readonly McsDocumentRelIrpDao _McsDocumentRelIrpDao;
        /// <summary>
        /// Audit writer that takes the table name, "I" or "U", a "B" or "A" tag, a process tag and
        /// the row's getString() text. In this class the "B" row is written before an update and
        /// the "A" row after it, so each pair brackets one change.
        /// </summary>
        private readonly TransLog _TransLog;
        /// <summary>
        /// Writes business-event rows such as INVOICE and PAYMENT, separate from the per-table
        /// TransLog audit rows.
        /// </summary>
        private readonly ActivityLog _ActivityLog;
        private readonly IServiceUtil _ServiceUtil;
        private readonly MvSrvcTransFeeDao _MvSrvcTransFeeDao;
        private readonly McsInventoryDao _McsInventoryDao;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        /// <summary>
        /// Typed as the concrete class rather than an interface, pinned by the using alias at the
        /// top of the file.
        /// </summary>
        private readonly CommentCommandService _CommentCommandService;
        private readonly IDocumentCommandService _DocumentCommandService;
        private readonly IPermitQueryService _PermitQueryService;
        private readonly IUtilSettings _utilSettings;
        private readonly IDocumentQueryService _DocumentQueryService;

        /// <summary>
        /// Only stores the injected collaborators; nothing is read, called or checked here.
        /// </summary>
        public PermitCommandService(PermitDao permitDao, PermitClientDao permitClientDao, PermitSuppDao PermitSuppDao, CdPmtTypeDao cdPmtTypeDao,
                                McsPmtOwnerAddrDao mcsPmtOwnerAddrDao, McsPmtVehSupDao mcsPmtVehSupDao, McsPmtSupFeeDao mcsPmtSupFeeDao, EntInvoiceDao entInvoiceDao, McsDocumentDao mcsDocumentDao, McsDocumentRelIrpDao mcsDocumentRelIrpDao, TransLog transLog, ActivityLog activityLog, IServiceUtil serviceUtil, MvSrvcTransFeeDao mvSrvcTransFeeDao, McsInventoryDao mcsInventoryDao, IMcsSessionActivityCommandService mcsSessionActivityCommandService, CommentCommandService commentCommandService, IDocumentCommandService documentCommandService, IPermitQueryService permitQueryService,
                                IUtilSettings utilSettings, IDocumentQueryService documentQueryService)
        {

            _DocumentCommandService = documentCommandService;
            _PermitDao = permitDao;
            _PermitClientDao = permitClientDao;
            _PermitSuppDao = PermitSuppDao;
            _CdPmtTypeDao = cdPmtTypeDao;
            _McsPmtOwnerAddrDao = mcsPmtOwnerAddrDao;
            _McsPmtVehSupDao = mcsPmtVehSupDao;
            _McsPmtSupFeeDao = mcsPmtSupFeeDao;
            _EntInvoiceDao = entInvoiceDao;
            _McsDocumentDao = mcsDocumentDao;
            _McsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _ActivityLog = activityLog;
            _TransLog = transLog;
            _ServiceUtil = serviceUtil;
            _MvSrvcTransFeeDao = mvSrvcTransFeeDao;
            _McsInventoryDao = mcsInventoryDao;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _CommentCommandService = commentCommandService;
            _PermitQueryService = permitQueryService;
            _utilSettings = utilSettings;
            _DocumentQueryService = documentQueryService;
        }

        /// <summary>
        /// Saves a whole trip-permit sale in one transaction and returns the AppErrors that callers
        /// check. If any step throws, nothing enlisted is committed and a wrapped exception reaches
        /// the caller instead. mcsPmtOwnerAddrDtos, mcsPmtVehSupDtoList, mcsPmtSupFeeDtos,
        /// commentList and commentListFees are read directly, so they must be non-null;
        /// mcsDocumentDtoList and srvcTransFeeDtos may be null.
        /// </summary>
        public AppErrors insertPermitDetails(EntClientDto entClientDto, PermitClientDto permitClientDto, PermitSuppDto permitSuppDto, PermitDto permitDto, EntInvoiceDto invoiceDto, List<CommentDtoVO> commentList, List<CommentDtoVO> commentListFees, List<McsDocumentDto> mcsDocumentDtoList, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, List<McsPmtOwnerAddrDto> mcsPmtOwnerAddrDtos, List<MvSrvcTransFeeDto> srvcTransFeeDtos, List<McsPmtVehSupDto> mcsPmtVehSupDtoList, List<McsPmtSupFeeDto> mcsPmtSupFeeDtos, List<McsPmtHazClassDto> mcsPmtHazClassDtos, List<McsPmtInsuranceDto> mcsPmtInsuranceDtos, string scanDocumentsNowOrLater, SessionContext context)
        {
            logger.debug("Entering PermitServiceImpl.insertPermitDetails()");
            AppErrors appErrors = new AppErrors();


            long permitNbr_;
            long firstPermitNbr = 0;
            // Both ids start at 0 on every call. Later steps copy them into the invoice and fee
            // rows, and the error branch sets them back to 0.
            context.SessionNbr = 0;
            context.TransectionId = 0;
            try
            {
                {
                    // The timeout is TransactionTimeout minutes, because TimeSpan(0, m, 0) means
                    // hours, minutes, seconds: a setting of 5 gives 5 minutes, after which the
                    // open transaction aborts.
                    TransactionOptions options = new TransactionOptions
                    {
                        IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                        Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
                    };
                    TransactionScope trans = null;
                    // Required joins a caller's ambient transaction if one exists and otherwise
                    // starts a new one. Leaving this using block without trans.Complete() rolls
                    // back every enlisted write made inside it.
                    using (trans = new TransactionScope(TransactionScopeOption.Required, options))
                    {


                        // The invoice number is reserved first because the supplement, permit,
                        // invoice and micro-payment fee rows all carry it.
                        int invNo = _EntInvoiceDao.getInvNo();

                        //Enter the Plate client details into MCS_PMT_CLIENT table. if the client doesnot exists
                        PermitClientDto permitClientDto1 = _PermitClientDao.getPermitClient(permitClientDto.Can);
                        // The client is inserted only when no row exists for this account number.
                        // An existing client is left as it is, and no TransLog row is written for
                        // it.
                        if (permitClientDto1 == null)
                        {
                            _PermitClientDao.insertPermitClnt(permitClientDto);
                            _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PMT_CLIENT, "I",
                                "A", TransLog.BLANK, permitClientDto.getString());
                        }

                        //Enter the Supplement Data.
                        permitSuppDto.setInvoiceNbr(invNo);

                        // The supplement number is looked up by account and fleet expiry year,
                        // then copied into the context, the supplement, and later the owner,
                        // permit, vehicle and fee rows, so every row of this sale shares it.
                        int suppNbr = _PermitSuppDao.getSuppNbr(permitSuppDto.Can, permitSuppDto.FleetExpCcyy);
                        // Convert.ToInt16 throws OverflowException above 32767; that reaches the
                        // catch below and the whole sale rolls back.
                        context.SupplementNbr = Convert.ToInt16(suppNbr);
                        context.setFleetExpCcYy(Convert.ToInt16(permitSuppDto.FleetExpCcyy));
                        permitSuppDto.setSupNo(suppNbr);

                        // The supplement is inserted now and updated again near the end, once the
                        // permit number range is known.
                        _PermitSuppDao.insertPermitSupp(permitSuppDto);
                        _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PMT_SUP, "I", "A",
                            TransLog.BLANK, permitSuppDto.getString());


                        //Enter the Owner Data 
                        for (int i = 0; i < mcsPmtOwnerAddrDtos.Count; i++)
                        {
                            // Each owner address is tied to this supplement before insert; the
                            // caller's objects are changed in place.
                            mcsPmtOwnerAddrDtos[i].SupNbr = context.SupplementNbr;
                            _McsPmtOwnerAddrDao.insertMcsPmtOwnerAddrDto(mcsPmtOwnerAddrDtos[i]);
                            _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PMT_OWNER_ADDR,
                                "I", "A", TransLog.BLANK, mcsPmtOwnerAddrDtos[i].getString());
                        }

                        // permitDto gets the supplement and invoice numbers before the permit
                        // loop, so every permit row inserted below carries them.
                        permitDto.SupNo = suppNbr;
                        permitDto.InvoiceNbr = invNo;

                        // Inserts one permit row per requested permit, reusing the same permitDto
                        // with only PermitNbr changing, so all rows share every other field. With
                        // getPermitCount() = 3 and new numbers 501, 502 and 503, three rows are
                        // inserted, firstPermitNbr is 501 and permitDto.PermitNbr ends as "503".
                        for (int i = 0; i < permitSuppDto.getPermitCount(); i++)
                        {
                            // Each new number comes from the DAO for the current IrpFunction.
                            permitNbr_ = _PermitDao.getNewPermitNbr(context.IrpFunction);
                            if (i == 0)
                            {
                                firstPermitNbr = permitNbr_;
                            }

                            permitDto.PermitNbr = permitNbr_.ToString();

                            //Enter the Permit Details into Permit Table

                            _PermitDao.insertPermit(permitDto);
                            _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PMT_PERMIT, "I",
                                "A", TransLog.BLANK, permitDto.getString());
                        }

                        //Enter the Veh info in MCS_PMT_VEH_SUP

                        foreach (var vehSupDto in mcsPmtVehSupDtoList)
                        {
                            // Vehicles and fees take their supplement number from permitDto.SupNo,
                            // which was set to suppNbr above.
                            vehSupDto.SupNbr = (short)permitDto.SupNo;
                            _McsPmtVehSupDao.insertMcsPmtVehSupDto(vehSupDto);
                            _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PMT_VEH_SUP, "I",
                                "A", TransLog.BLANK, vehSupDto.getString());
                        }


                        //Enter into MCS_PMT_SUP_FEE
                        foreach (McsPmtSupFeeDto supFeeDto in mcsPmtSupFeeDtos)
                        {
                            supFeeDto.SupNbr = (short)permitDto.SupNo;
                            _McsPmtSupFeeDao.insertMcsPmtSupFeeDto(supFeeDto);
                            _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PMT_SUP_FEE, "I",
                                "A", TransLog.BLANK, supFeeDto.getString());
                        }

                        //Enter the invoice values into MCS_INVOICE
                        invoiceDto.InvoiceNo = invNo;
                        // Takes whatever session number the context holds at this point; this
                        // method set it to 0 on entry.
                        invoiceDto.SessionNbr = context.SessionNbr;
                        _EntInvoiceDao.insertInv(invoiceDto);

                        _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_INVOICE, "I", "A",
                            TransLog.BLANK, invoiceDto.getString());

                        //Enter the invoice details in the MCS_ACTIVITY_LOG tabls
                        _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.UserId,
                            context.OfficeId, context.WorkstationId, context.WorkstationId, "INVOICE",
                            invoiceDto.AccountNo, context.SupplementNbr, context.PermitCd, context.PermitCcYy,
                            0, 0, 0, context.PermitNo, string.Empty, invoiceDto.Description, 0, context, "INVOICE_NBR", invNo.ToString());

                        // Only these four functions touch an earlier permit; for any other
                        // IrpFunction the previous permit is left unchanged.
                        if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "IRPRENEWALPERMIT", "IRPUPDATEPERMIT", "IRPDELETEPERMIT", "IRPBULKRENEWALPERMIT"))
                        {
                            // The earlier permit is found by PreviousPermitNbr. If none exists,
                            // the block is skipped without adding an error.
                            PermitDto permitDto1 = _PermitDao.getPermitDto(permitDto.PreviousPermitNbr);

                            if (permitDto1 != null)
                            {
                                _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PMT_PERMIT, "U",
                                    "B", TransLog.BLANK, permitDto1.getString());

                                // The status depends on the function: IRPDELETEPERMIT gives "D",
                                // IRPUPDATEPERMIT gives "I", and IRPRENEWALPERMIT or
                                // IRPBULKRENEWALPERMIT give "R". The "B" audit row above was
                                // written before this change, so it holds the old status.
                                if (StringUtil.equalsIgnoreCase(context.IrpFunction, "IRPDELETEPERMIT"))
                                    permitDto1.PermitStatus = "D"; //deleted
                                else if (StringUtil.equalsIgnoreCase(context.IrpFunction, "IRPUPDATEPERMIT"))
                                    permitDto1.PermitStatus = "I"; //inactive gets replaced with updated
                                else if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "IRPRENEWALPERMIT", "IRPBULKRENEWALPERMIT"))
                                    permitDto1.PermitStatus = "R"; //renewedPermit

                                permitDto1.LastUpdTs = DateTime.Now;
                                permitDto1.LastUpdUserId = context.UserId;

                                _PermitDao.updatePermit(permitDto1);
                                _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PMT_PERMIT, "U",
                                    "A", TransLog.BLANK, permitDto1.getString());
                            }
                        }


                        // Second write to the supplement row, bracketed by "B" and "A" audit rows
                        // like the other updates.
                        _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PMT_SUP, "U", "B",
                            TransLog.BLANK, permitSuppDto.getString());
                        permitSuppDto.SessionNbr = context.SessionNbr;
                        // With one or more permits, StartPermitNbr is the first number issued and
                        // EndPermitNbr the last, e.g. "501" and "503". With a count of 0 the loop
                        // never ran, so both take whatever PermitNbr permitDto arrived with.
                        permitSuppDto.StartPermitNbr = permitSuppDto.getPermitCount() > 0 ? firstPermitNbr.ToString() : permitDto.PermitNbr;
                        permitSuppDto.EndPermitNbr = permitDto.PermitNbr;
                        // doPermitPostPayment in this class is the method that moves this row to
                        // "P".
                        permitSuppDto.SupStatInd = "I";//will be updated to P on complete payment.
                        _PermitSuppDao.updatePermitSupp(permitSuppDto);

                        _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PMT_SUP, "U", "A",
                            TransLog.BLANK, permitSuppDto.getString());

                        // Session activity for the supplement is recorded only when the global
                        // supplement-locking switch is on.
                        if (Constants.isSupplementlockingAllowed)
                        {
                            _mcsSessionActivityCommandService.addSessionActivityForSupplement(permitSuppDto, context);
                        }

                        #region Document update
                        string documentURL = string.Empty;
                        List<string> queueIdList = new List<string>();
                        // Document handling runs only when at least one document is supplied.
                        if (mcsDocumentDtoList != null && mcsDocumentDtoList.Count > 0)
                        {
                            //SP3-CAB IRP to DMS Integration
                            if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y", "L"))
                            {
                                // For "Y" or "L", the module name is set from the permit type;
                                // types other than UWT and TBT leave ModuleName as it was.
                                if (StringUtil.equalsIgnoreCase(permitDto.PermitType, "UWT"))
                                {
                                    context.ModuleName = "UWT";
                                }
                                else if (StringUtil.equalsIgnoreCase(permitDto.PermitType, "TBT"))
                                {
                                    context.ModuleName = "TBT";
                                }
                            }

                            // The helper opens its own Required scope, which joins this
                            // transaction, so its document writes commit or roll back together
                            // with the permit rows.
                            TripPermitDocumentCollectionFromUpdateDocument(mcsDocumentDtoList, mcsDocumentRelIrpDtoList, context, scanDocumentsNowOrLater, permitDto);

                            foreach (McsDocumentDto documentDto in mcsDocumentDtoList)
                            {
                                // Queue ids are gathered after the helper has run, and only
                                // positive ids are kept, so documents with a QueueId of 0 are
                                // skipped.
                                if (documentDto.QueueId > 0)
                                {
                                    queueIdList.Add(Convert.ToString(documentDto.QueueId));
                                }
                            }
                        }

                        // The DMS popup is built only for "Y"; for "L" the work ends after the
                        // helper. When built, the popup URL replaces any OpenDMSUrl the helper
                        // set.
                        if (StringUtil.equalsIgnoreCaseOr("Y", scanDocumentsNowOrLater))
                        {
                            if (queueIdList.Count > 0)
                            {
                                //SP3-CAB IRP to DMS Integration
                                string dmsPopupUrl = _DocumentQueryService.getDMSUrlPopup("Y", context.UserId, context.LocId, string.Empty, "QUEUE", queueIdList.ToArray(), string.Empty);
                                context.OpenDMSUrl = dmsPopupUrl;
                            }
                        }

                        #endregion 

                        //call addComment
                        if (commentList.Count > 0)
                        {
                            // Both comment lists go through the same call, with zeros for the two
                            // numeric arguments and the permit type; an empty list is skipped.
                            _CommentCommandService.insertupdateCommentDto(AppType.IRP, context, commentList, 0, 0, permitDto.PermitType, TransLog.BLANK);
                        }

                        if (commentListFees.Count > 0)
                        {
                            _CommentCommandService.insertupdateCommentDto(AppType.IRP, context, commentListFees, 0, 0, permitDto.PermitType, TransLog.BLANK);
                        }

                        //Enter the micro payment into MV_SRVC_TRANS_FEE and also in the mv_trans_tot_fee table
                        if (srvcTransFeeDtos != null && srvcTransFeeDtos.Count > 0)
                        {
                            // Before insert, each micro-payment fee row is stamped with the
                            // transaction id from the context, the invoice number, the user,
                            // office and workstation, and the current time. The caller's objects
                            // keep these values afterwards.
                            foreach (var srvcTransFeeDto in srvcTransFeeDtos)
                            {
                                srvcTransFeeDto.SrvcTransId = context.TransectionId;
                                srvcTransFeeDto.InvoiceNbr = invNo;
                                srvcTransFeeDto.CreateTs = DateTime.Now;
                                srvcTransFeeDto.LastUpdTs = DateTime.Now;
                                srvcTransFeeDto.LastUpdUserid = context.UserId;
                                srvcTransFeeDto.CreateUserid = context.UserId;
                                srvcTransFeeDto.OfficeId = context.OfficeId;
                                srvcTransFeeDto.WorkstationId = context.WorkstationId;
                                _MvSrvcTransFeeDao.insertMvSrvcTransFeeDto(srvcTransFeeDto);
                                _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MV_SRVC_TRANS_FEE,
                                    "I", "A", TransLog.MICRO_PAYMENT_PROCESS, srvcTransFeeDto.getString());
                            }
                        }


                        #region Update Inventory

                        // For a hand-issued permit, the inventory item is looked up by the
                        // hand-issued number and the inventory code for this permit type. If none
                        // is found, the sale still saves and no inventory row changes.
                        if (StringUtil.equalsIgnoreCase(permitDto.HandIssuedF, "Y")) //Y-hand issued, N-not hand issued
                        {
                            var invCd = _PermitQueryService.getInventoryTypebyPermitTypeWise(permitDto.PermitType);

                            McsInventoryDto _invtydto = _McsInventoryDao.getMcsInventoryDto(permitDto.HandIssuedNbr, invCd, 0, "PMT");

                            if (_invtydto != null)
                            {
                                _invtydto.AccountNbr = permitDto.Can;
                                _invtydto.FlExpCcyy = (short)permitDto.FleetExpCcyy;
                                _invtydto.SupNbr = (short)permitDto.SupNo;
                                // The unit number comes from the first vehicle, so
                                // mcsPmtVehSupDtoList must hold at least one entry when
                                // HandIssuedF is "Y" and an item is found.
                                _invtydto.UnitNbrInd = mcsPmtVehSupDtoList[0].UnitNbr;

                                // The "B" row is written after the account and supplement fields
                                // were set but before the status and user changes below, so the
                                // audit pair shows only those later fields changing.
                                _TransLog.insertTransLog(context, context.getTransectionId(),
                                    DBTablesNames.MCS_INVENTORY, "U", "B", TransLog.MICRO_PAYMENT_PROCESS,
                                    _invtydto.getString());

                                _invtydto.ProdStatusInd = "ALO";  //Issued to Plate Center
                                _invtydto.StatusEffDt = DateTime.Now;
                                _invtydto.UserIdInv = context.getUserId();
                                _invtydto.ProdIssueDt = DateTime.Now;
                                _invtydto.LastUpdTs = DateTime.Now;
                                _invtydto.LastUpdUserid = context.getUserId();
                                _invtydto.WorkStationId = context.getWorkstationId();

                                _McsInventoryDao.updateMcsInventoryDto(_invtydto);

                                _TransLog.insertTransLog(context, context.getTransectionId(),
                                    DBTablesNames.MCS_INVENTORY, "U", "A", TransLog.MICRO_PAYMENT_PROCESS,
                                    _invtydto.getString());
                            }
                        }
                        #endregion


                        // Commit happens only here. If appErrors held errors, the scope would be
                        // disposed uncompleted, undoing all writes, and the context ids would go
                        // back to 0.
                        if (!appErrors.isErrorFound())
                        {
                            trans.Complete();
                        }
                        else
                        { context.SessionNbr = 0; context.TransectionId = 0; }
                    }
                }
            }
            catch (Exception e)
            {
                // By the time this catch runs, the using block has disposed the uncompleted scope,
                // so all enlisted writes are already rolled back; the original exception stays as
                // the inner exception.
                logger.fatal("Exception in fetching IfFleetServiceImpl().insertPermitDetails() from database." + e.Message, e);
                throw new Exception("IfFleetServiceImpl.insertPermitDetails()" + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Ending PermitServiceImpl.insertPermitDetails()");

            return appErrors;
        }

        /// <summary>
        /// Saves documents and their links for the current fleet. If the fleet already has "FLT"
        /// links, incoming links whose DocType matches one are pointed at the existing document and
        /// updated, and documents are updated by position; otherwise every document and link is
        /// inserted as a new pair. The two lists are read by the same index, so they must be the
        /// same length and in the same order; insertPermitDetails calls this only with a non-empty
        /// document list.
        /// </summary>
        public void TripPermitDocumentCollectionFromUpdateDocument(List<McsDocumentDto> mcsDocumentDtoList, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, SessionContext context, string scanDocumentsNowOrLater, PermitDto permitDto)
        {
            logger.debug("Entering PermitServiceImpl.TripPermitDocumentCollectionFromUpdateDocument()");
            // Uses the same options as the outer scope: a nested Required scope whose isolation
            // level differs from the ambient transaction's makes TransactionScope throw.
            TransactionOptions options = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };
            try
            {
                using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    //SP3-CAB IRP to DMS Integration
                    if (mcsDocumentDtoList != null && mcsDocumentDtoList.Count > 0)
                    {
                        string documentUrl = "";
                        // For "Y" or "L", the DMS web service is asked for a scan redirection URL.
                        // Its errors are added to context.AppErrors rather than thrown, and the
                        // lists are passed by ref, so the service may replace the lists this
                        // method reads afterwards.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y", "L"))
                        {
                            if (StringUtil.equalsIgnoreCase(permitDto.PermitType, "UWT"))
                            {
                                context.ModuleName = "UWT";
                            }
                            else if (StringUtil.equalsIgnoreCase(permitDto.PermitType, "TBT"))
                            {
                                context.ModuleName = "TBT";
                            }
                            context.AppErrors.addAppErrors(_DocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(context, "IRP", string.Empty, string.Empty, out documentUrl, ref mcsDocumentDtoList, ref mcsDocumentRelIrpDtoList));
                        }
                        // The URL is stored for display only for "Y", and only when the service
                        // returned a non-blank one.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y") && StringUtil.isNotBlank(documentUrl))
                        {
                            context.OpenDMSUrl = documentUrl;
                        }
                    }

                    // Existing links are looked up with the account and fleet keys from the
                    // context, supplement 0 and type "FLT"; a non-empty result selects update mode
                    // instead of insert mode.
                    List<McsDocumentRelIrpDto> lstMcsDocumentRelIrpDtos = _DocumentQueryService.getMcsDocumentRelIrpDtoList(context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), 0, "FLT");

                    if (lstMcsDocumentRelIrpDtos.Count > 0)
                    {
                        // Every incoming link is compared with every existing one. On a
                        // case-insensitive DocType match, the link takes the existing DocNbr and
                        // fleet keys with SupNbr 0 and is saved as an update. If two existing
                        // links share a DocType, the later one wins, because each match writes
                        // again.
                        for (int x = 0; x < mcsDocumentRelIrpDtoList.Count; x++)
                        {
                            for (int y = 0; y < lstMcsDocumentRelIrpDtos.Count; y++)
                            {
                                if (StringUtil.equalsIgnoreCase(lstMcsDocumentRelIrpDtos[y].DocType, mcsDocumentRelIrpDtoList[x].DocType))
                                {
                                    _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "B", TransLog.BLANK, lstMcsDocumentRelIrpDtos[y].getString());

                                    mcsDocumentRelIrpDtoList[x].DocNbr = lstMcsDocumentRelIrpDtos[y].DocNbr;
                                    mcsDocumentRelIrpDtoList[x].SupNbr = 0;
                                    mcsDocumentRelIrpDtoList[x].FlNbr = lstMcsDocumentRelIrpDtos[y].FlNbr;
                                    mcsDocumentRelIrpDtoList[x].FlExpCcyy = lstMcsDocumentRelIrpDtos[y].FlExpCcyy;
                                    mcsDocumentRelIrpDtoList[x].FlExpMm = lstMcsDocumentRelIrpDtos[y].FlExpMm;

                                    _McsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[x]);

                                    _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "A", TransLog.BLANK, mcsDocumentRelIrpDtoList[x].getString());
                                }
                            }
                        }

                        for (int i = 0; i < mcsDocumentDtoList.Count; i++)
                        {
                            // The i-th document takes the DocNbr now held by the i-th link and is
                            // updated only when a document row with that number exists. A link
                            // that matched nothing keeps the DocNbr it arrived with.
                            McsDocumentDto mcsDocumentDto = _DocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDtoList[i].DocNbr);
                            if (mcsDocumentDto != null)
                            {
                                _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "B", TransLog.BLANK, mcsDocumentDto.getString());
                                mcsDocumentDtoList[i].DocNbr = mcsDocumentRelIrpDtoList[i].DocNbr;
                                _McsDocumentDao.updateMcsDocumentDto(mcsDocumentDtoList[i]);
                                _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "A", TransLog.BLANK, mcsDocumentDtoList[i].getString());
                            }
                        }
                    }
                    else
                    {
                        // With no existing links, each document is inserted first. Its link then
                        // copies the document's DocNbr as it stands after that insert, plus the
                        // supplement and fleet keys from the context, and is inserted too.
                        for (int i = 0; i < mcsDocumentDtoList.Count; i++)
                        {
                            _McsDocumentDao.insertMcsDocumentDto(mcsDocumentDtoList[i]);
                            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.BLANK, mcsDocumentDtoList[i].getString());

                            mcsDocumentRelIrpDtoList[i].SupNbr = context.SupplementNbr;
                            mcsDocumentRelIrpDtoList[i].FlNbr = context.getFleetNumber();
                            mcsDocumentRelIrpDtoList[i].FlExpCcyy = context.getFleetExpCcYy();
                            mcsDocumentRelIrpDtoList[i].FlExpMm = context.getFleetExpMm();
                            mcsDocumentRelIrpDtoList[i].DocNbr = mcsDocumentDtoList[i].DocNbr;
                            _McsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);
                            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", TransLog.BLANK, mcsDocumentRelIrpDtoList[i].getString());
                        }
                    }

                    // Completing a nested scope only votes to commit; rows are committed when the
                    // outermost scope completes, and an exception here dooms the whole
                    // transaction.
                    trans.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitServiceImpl.TripPermitDocumentCollectionFromUpdateDocument() " + e.Message);
                throw new Exception("PermitServiceImpl.TripPermitDocumentCollectionFromUpdateDocument() : " + e.Message, e);
            }
            finally
            {
                logger.debug("Entering PermitServiceImpl.TripPermitDocumentCollectionFromUpdateDocument()");
            }
        }

        /// <summary>
        /// Sets one permit to "I" inside its own transaction. A null permitDto writes nothing, yet
        /// the empty scope still completes and an empty AppErrors is returned.
        /// </summary>
        public AppErrors cancelPermitDetails(PermitDto permitDto, PermitSuppDto permitSuppDto, SessionContext context)
        {
            logger.debug("Entering PermitServiceImpl.cancelPermitDetails()");
            AppErrors appErrors = new AppErrors();

            context.SessionNbr = 0;
            context.TransectionId = 0;
            try
            {
                {
                    TransactionOptions options = new TransactionOptions
                    {
                        IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                        Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
                    };
                    TransactionScope trans = null;
                    using (trans = new TransactionScope(TransactionScopeOption.Required, options))
                    {
                        if (permitDto != null)
                        {
                            _TransLog.insertTransLog(context, context.getTransectionId(),
                                DBTablesNames.MCS_PMT_PERMIT, "U", "B", TransLog.MICRO_PAYMENT_PROCESS,
                                permitDto.getString());

                            // The status and audit fields are set on the caller's object, so both
                            // the "A" row and the caller see the new values.
                            permitDto.PermitStatus = "I";
                            permitDto.LastUpdTs = DateTime.Now;
                            permitDto.LastUpdUserId = context.UserId;

                            // Goes through this class's updatePermitInactive, which wraps DAO
                            // failures; the catch below then wraps that exception a second time.
                            updatePermitInactive(permitDto);

                            _TransLog.insertTransLog(context, context.getTransectionId(),
                                DBTablesNames.MCS_PMT_PERMIT, "U", "A", TransLog.MICRO_PAYMENT_PROCESS,
                                permitDto.getString());
                        }

                        if (!appErrors.isErrorFound())
                        {
                            trans.Complete();
                        }
                        else
                        { context.SessionNbr = 0; context.TransectionId = 0; }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching PermitServiceImpl().cancelPermitDetails() from database." + e.Message, e);
                throw new Exception("PermitServiceImpl.cancelPermitDetails()" + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Ending PermitServiceImpl.cancelPermitDetails()");
            return appErrors;
        }


        /// <summary>
        /// SP3- CAB update invoice status and permit supplement P
        /// </summary>
        public void doPermitPostPayment(int payCollFinancialTransId, PermitSuppDto permitSuppDto, SessionContext irpSessionContext, int invoiceNbr)
        {
            // Runs after payment. The invoice found by the supplement's invoice number becomes
            // "P". The supplement row, re-read using the account, fleet expiry, fleet and
            // supplement numbers from the session context, then gets the financial transaction id,
            // status "P" and payment date. No TransactionScope is opened here, so these updates
            // are grouped only if the caller has an ambient transaction.
            logger.debug("Entering in  PaymentServiceImpl.doPermitPostPayment()");
            var entInvHelper = _EntInvoiceDao;
            DateTime date = DateTime.Now;
            string userId = irpSessionContext.UserId;
            AppErrors appErrors = new AppErrors();
            int finTransNosToPost = 0;
            finTransNosToPost = payCollFinancialTransId;
            EntInvoiceDto invDto = null;
            try
            {
                // The read sits in its own try, so a lookup failure is reported separately from
                // failures in the updates that follow.
                invDto = entInvHelper.fetchInvDtls(permitSuppDto.getInvoiceNbr(), "");
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured at PermitServiceImpl().doPermitPostPayment()." + e.Message, e);
                throw new Exception("Exception occured at PermitServiceImpl().doPermitPostPayment()." + e.Message, e);
            }
            // A missing invoice stops the method before any write, so no payment is recorded
            // without an existing invoice.
            if (invDto == null)
            {
                throw new Exception("PermitServiceImpl().doPermitPostPayment()Payment only done after the invoice.");
            }
            try
            {
                _TransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId,
                            DBTablesNames.MCS_INVOICE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS,
                            invDto.getString());
                // The invoice is updated before the supplement. If the supplement step then fails,
                // the invoice stays "P" unless the caller's transaction rolls back.
                invDto.setInvoiceStatus("P");
                invDto.setLastUpdTs(date);
                invDto.setLastUpdUserId(userId);
                invDto.OfficeId = irpSessionContext.OfficeId;
                entInvHelper.updateEntInv(invDto);
                _TransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId,
                    DBTablesNames.MCS_INVOICE, "U", "A", TransLog.MICRO_PAYMENT_PROCESS,
                    invDto.getString());

                // If no supplement matches these context keys, permitSuppDto1 is null and its
                // getString() call below throws, which the catch wraps.
                PermitSuppDto permitSuppDto1 = _PermitSuppDao.getPermitSuppDto(irpSessionContext.AccountNumber,
                    (int)irpSessionContext.getFleetExpCcYy(), (int)irpSessionContext.getFleetNumber(),
                    (int)irpSessionContext.SupplementNbr);

                _TransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId,
                        DBTablesNames.MCS_PMT_SUP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS,
                        permitSuppDto1.getString());

                // Ties the supplement to the payment's financial transaction id passed in as
                // payCollFinancialTransId.
                permitSuppDto1.setFinancialTrans(finTransNosToPost);

                permitSuppDto1.setSupStatInd("P");
                permitSuppDto1.setLastUpdUserId(irpSessionContext.UserId);
                permitSuppDto1.setLastUpdTs(DateTime.Now);
                // PaymentDt is date-only (DateTime.Today), while LastUpdTs keeps the time of day.
                permitSuppDto1.setPaymentDt(DateTime.Today);
                _PermitSuppDao.updatePermitSupp(permitSuppDto1);

                _TransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId,
                   DBTablesNames.MCS_PMT_SUP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS,
                   permitSuppDto1.getString());

                // One PAYMENT activity row is written after both updates, using fleet keys from
                // the context rather than from permitSuppDto.
                _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT), irpSessionContext.UserId, irpSessionContext.WorkstationId, "PAYMENT", irpSessionContext.AccountNumber, (int)irpSessionContext.getFleetNumber(), (int)irpSessionContext.getFleetExpCcYy(), (int)irpSessionContext.getFleetExpMm(), (int)irpSessionContext.SupplementNbr, "", 0, irpSessionContext.IsInternal, irpSessionContext);

            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PermitServiceImpl().doPermitPostPayment()." + e.Message, e);
                throw new Exception("Exception occured at PermitServiceImpl.doPermitPostPayment() : " + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Ending PermitServiceImpl.doPermitPostPayment()");
        }

        /// <summary>
        /// Passes the permit to the DAO's inactive update and rethrows any failure wrapped with
        /// this method's name.
        /// </summary>
        public void updatePermitInactive(PermitDto permitDto)
        {
            logger.debug("Entering PermitServiceImpl.updatePermitInactive()");

            try
            {
                _PermitDao.updatePermitInactive(permitDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitServiceImpl.updatePermitInactive():" + e.Message, e);
                throw new Exception("Expeption in PermitServiceImpl.updatePermitInactive():" + e.Message, e);
            }
            logger.debug("Exiting PermitServiceImpl.updatePermitInactive()");
        }

        public AppErrors updatePermitDetails(EntClientDto entClientDto, PermitClientDto permitClientDto, PermitSuppDto permitSuppDto, PermitDto permitDto, EntInvoiceDto invoiceDto)
        {
            logger.debug("Entering PermitServiceImpl.updatePermitDetails()");
            AppErrors appErrors = new AppErrors();

            logger.debug("Ending PermitServiceImpl.updatePermitDetails()");
            return appErrors;
        }

        /// <summary>
        /// Writes the given permit as it stands; it opens no transaction and writes no TransLog
        /// rows, so any audit pair is the caller's job, as in insertPermitDetails.
        /// </summary>
        public void updatePermit(PermitDto permitDto)
        {
            logger.debug("Entering PermitServiceImpl.updatePermit()");

            try
            {
                _PermitDao.updatePermit(permitDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitServiceImpl.updatePermit():" + e.Message, e);
                throw new Exception("Expeption in PermitServiceImpl.updatePermit():" + e.Message, e);
            }
            logger.debug("Exiting PermitServiceImpl.updatePermit()");
        }
    }
}
