/*
 * Saves billing document records, moves transfer-from supplements to a new state, reinstates a
 * supplement, splits half-payment amounts and turns denial data from an external service into
 * supplement fees. insertUpdateDocuments converts incoming document views into document and
 * relation DTOs. It matches them by document type against the relation rows stored for the current
 * fleet supplement, then updates, inserts or deletes rows in both tables. Fleet-level document
 * DTOs go first to fleetDocumentCollectionFromUpdateDocument, which runs the same type matching
 * inside a ReadCommitted TransactionScope. The session context supplies the account, fleet, expiry
 * and supplement keys, and several methods write results back into it (Tin, UsdotNo,
 * RegistrantName, OpenDMSUrl, IrpMessage).
 */
using IRPDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

using Utility.Standard.Vo;
using System.Resources;

using static Utility.Standard.Util.AppErrors;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /*
    * BillingCommandService serves as the Service for Billing related command that involve adding,
    * updating and deleting records in the database.
    */
  public partial class BillingCommandService: IBillingCommandService
    {

        /// <summary>
        /// mcsDocumentDtos receives every converted entry from allDocuments, so it must be a
        /// non-null list whenever allDocuments has items. After the saves, every stored
        /// invoice-module relation whose type matches no incoming relation is deleted, provided its
        /// type is a BLDOCTYP code. For example, with incoming types {A} and stored invoice types
        /// {A, B}, A is updated in place and B is deleted only if B is one of those codes.
        /// </summary>
        public void insertUpdateDocuments(List<DocumentsVo> allDocuments, List<McsDocumentDto> mcsDocumentDtos, SessionContext context, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtosForm, bool docSp5, string scanDocumentsNowOrLater)
        {
            // Local alias for the injected transaction logger; every before and after image in
            // this method goes through it.
            IrpTransLog _irpTransLog = this._irpTransLog;
            logger.info("Entering BillingServiceImpl.insertUpdateDocuments()");
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();
            string[] docTypesInDBForInvoice;
            String s = "";
            // Loads the BLDOCTYP code table in the user's language; its code values become the
            // only document types this method is allowed to delete.
            Dictionary<string, string> reg = _iCodeTableQueryService.getAllCodeTable("BLDOCTYP", context.UserLanguagePref);
            List<SelectListItemVo> dropdownValues = AppUtil.getSelectListItemsWithCode(reg, false, "");
            // Joins the code values with a '#' after each one. For codes X and Y the string
            // becomes "X#Y#", and the split below yields three elements, the last one empty.
            for (int i = 0; i < dropdownValues.Count; i++)
            {
                s = s + dropdownValues[i].Value + "#";
            }
            // Used only by the deletion pass at the end, which compares stored relation types
            // against this array case-insensitively.
            docTypesInDBForInvoice = s.Split('#');

            try
            {
                // queueIds collects the DMS queue ids from both document lists, so the scan popup
                // can cover all of them in one URL.
                string dMSUrl = "";
                List<string> queueIds = new List<string>();
                if (allDocuments != null && allDocuments.Count > 0)
                {
                    // "Y" means scan now: fleet details go into the context before the DMS
                    // web-service call, and that call receives allDocuments by ref. The list it
                    // leaves behind is the one the later loops read.
                    if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y"))
                    {
                        // The account number is converted to int for the fleet lookup; the fleet
                        // number and expiry year and month come straight from the context.
                        FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());
                        context.Tin = fleetDto.TinNbr;
                        context.UsdotNo = fleetDto.UsdotNbr;
                        context.RegistrantName = fleetDto.RegistrantName;
                        context.ModuleName = "BILLING";
                        List<McsDocumentRelIrpDto> irpMcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();
                        // Errors returned by the DMS redirection call are merged into the
                        // context's AppErrors rather than thrown, so processing goes on after a
                        // failed scan request.
                        context.AppErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(context, "IRP", "", "", out dMSUrl, ref allDocuments));
                    }
                    // Only positive queue ids are kept, as strings, because the popup builder
                    // takes a string array.
                    foreach (DocumentsVo doc in allDocuments)
                    {
                        if (doc.QueueId > 0)
                        {
                            queueIds.Add(doc.QueueId + "");
                        }

                    }
                }

                // Fleet-level documents are handed to fleetDocumentCollectionFromUpdateDocument
                // before any invoice document is saved, and that method commits or rolls back in
                // its own transaction scope.
                if (mcsDocumentDtos != null && mcsDocumentDtos.Count > 0)
                {
                    // Refreshes the fleet fields on the context for "Y". The called method loads
                    // them again for "Y" or "L".
                    if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y"))
                    {
                        FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());
                        context.Tin = fleetDto.TinNbr;
                        context.UsdotNo = fleetDto.UsdotNbr;
                        context.RegistrantName = fleetDto.RegistrantName;
                        context.ModuleName = "BILLING";
                    }
                    fleetDocumentCollectionFromUpdateDocument(mcsDocumentDtos, mcsDocumentRelIrpDtosForm, context, scanDocumentsNowOrLater);

                    // Queue ids are read from the same DTO objects after the fleet-level call, so
                    // ids set on those objects during that call are included.
                    foreach (McsDocumentDto doc in mcsDocumentDtos)
                    {

                        if (doc.QueueId > 0)
                        {
                            queueIds.Add(doc.QueueId + "");
                        }

                    }

                }

                // One popup URL in QUEUE mode is built for all collected queue ids. It is built
                // only when scanning now and at least one id exists; otherwise OpenDMSUrl is left
                // as it was.
                if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y"))
                {
                    if (queueIds.Count > 0)
                    {
                        string scanUrl = _iDocumentQueryService.getDMSUrlPopup("Y", context.UserId,
                                                                                  context.LocId,
                                                                                  string.Empty, "QUEUE",
                                                                                  queueIds.ToArray(), string.Empty);
                        context.OpenDMSUrl = scanUrl;
                    }
                }

                //saveing document
                foreach (DocumentsVo documentVo in allDocuments ?? new List<DocumentsVo>())
                {
                    // A null allDocuments is treated as empty. Each converted DTO is stamped with
                    // the account, office, user, workstation and current time and appended to
                    // mcsDocumentDtos, so the type matching below searches fleet-level and invoice
                    // DTOs together.
                    McsDocumentDto mcsDocumentDto = convertDocumentvoToMcsDocumentDto(documentVo);
                    mcsDocumentDto.AccountNbr = context.AccountNumber;
                    mcsDocumentDto.ApplicationType = "IRP";
                    mcsDocumentDto.LastUpdTs = DateTime.Now;
                    mcsDocumentDto.OfficeId = context.OfficeId;
                    mcsDocumentDto.LastUpdUserid = context.UserId;
                    mcsDocumentDto.WorkStationId = context.WorkstationId;
                    mcsDocumentDtos.Add(mcsDocumentDto);


                    // The relation row is keyed to the current account, fleet, expiry and
                    // supplement. It gets VehId 0, the same vehicle value both stored-relation
                    // lookups below filter on.
                    McsDocumentRelIrpDto mcsDocumentRelIrpDto = convertDocumentVotoMcsDocumentRelIrp(documentVo);
                    mcsDocumentRelIrpDto.AccountNbr = context.AccountNumber;
                    mcsDocumentRelIrpDto.FlExpCcyy = context.getFleetExpCcYy();
                    mcsDocumentRelIrpDto.FlExpMm = context.getFleetExpMm();
                    mcsDocumentRelIrpDto.FlNbr = context.getFleetNumber();
                    mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
                    mcsDocumentRelIrpDto.OfficeId = context.OfficeId;
                    mcsDocumentRelIrpDto.LastUpdUserid = context.UserId;
                    mcsDocumentRelIrpDto.VehId = 0;
                    // Document types PBQUE, BSREG and LAUTH are filed under module FLT and every
                    // other type under INV. The module decides which stored set is searched for a
                    // match.
                    if (mcsDocumentDto.DocType == "PBQUE" || mcsDocumentDto.DocType == "BSREG" || mcsDocumentDto.DocType == "LAUTH")
                        mcsDocumentRelIrpDto.ModuleName = "FLT";
                    else
                        mcsDocumentRelIrpDto.ModuleName = "INV";
                    mcsDocumentRelIrpDto.SupNbr = context.getSupplementNbr();
                    mcsDocumentRelIrpDto.WorkStationId = context.WorkstationId;
                    mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDto);

                }
                // Stored relations for this fleet supplement at vehicle 0 are loaded once per
                // module, INV here and FLT next. The short keys from the context are cast to int
                // for the DAO.
                IList<McsDocumentRelIrpDto> mcDocumentRelIrpDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(context.AccountNumber, (int)context.getFleetNumber(), (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm()
                     , (int)context.getSupplementNbr(), 0, "INV");
                IList<McsDocumentRelIrpDto> mcsVehicleMcsDocumentRelIrpDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(context.AccountNumber, (int)context.getFleetNumber(), (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm()
                     , (int)context.getSupplementNbr(), 0, "FLT");

                // isInsertDocument becomes true when a stored relation of the same type (ignoring
                // case) exists in the matching module set; in that case no insert happens. Only
                // the first stored match is used, because of the break.
                foreach (McsDocumentRelIrpDto mdri in mcsDocumentRelIrpDtos)
                {
                    bool isInsertDocument = false;
                    if (mdri.ModuleName == "INV")
                    {

                        foreach (McsDocumentRelIrpDto dbmcsDoc in mcDocumentRelIrpDtos)
                        {
                            if (StringUtil.equalsIgnoreCase(dbmcsDoc.DocType, mdri.DocType))
                            {
                                isInsertDocument = true;
                                mdri.DocNbr = dbmcsDoc.DocNbr;
                                // The stored row is logged as the before image, the incoming
                                // relation takes over its DocNbr and is updated, and then it is
                                // logged as the after image. The order keeps both states in the
                                // transaction log.
                                _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, TableNamesPkValues.TABLE_OPERATION_IND_U, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_B, "", dbmcsDoc.getString());
                                _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(mdri);
                                _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, TableNamesPkValues.TABLE_OPERATION_IND_U, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_A, "", mdri.getString());
                                break;
                            }

                        }
                    }
                    else if (mdri.ModuleName == "FLT")
                    {
                        foreach (McsDocumentRelIrpDto dbmcsDoc in mcsVehicleMcsDocumentRelIrpDtos)
                        {
                            if (StringUtil.equalsIgnoreCase(dbmcsDoc.DocType, mdri.DocType))
                            {
                                isInsertDocument = true;
                                mdri.DocNbr = dbmcsDoc.DocNbr;
                                _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, TableNamesPkValues.TABLE_OPERATION_IND_U, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_B, "", dbmcsDoc.getString());
                                _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(mdri);
                                _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, TableNamesPkValues.TABLE_OPERATION_IND_U, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_A, "", mdri.getString());
                                break;
                            }
                        }
                    }

                    // The first DTO with the same document type receives the relation's DocNbr.
                    // When no stored relation matched, that DocNbr is still the DocNo that came
                    // from the view.
                    foreach (McsDocumentDto mcsDoc in mcsDocumentDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(mcsDoc.DocType, mdri.DocType))
                        {
                            mcsDoc.DocNbr = mdri.DocNbr;
                            // The document row is updated only if one exists for that DocNbr. When
                            // none is found nothing is written here, and the break below still
                            // ends the search.
                            McsDocumentDto dbmcsDoc = _iDocumentQueryService.getMcsDocumentDto(mdri.DocNbr);
                            if (dbmcsDoc != null)
                            {
                                _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, TableNamesPkValues.TABLE_OPERATION_IND_U, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_B, "", dbmcsDoc.getString());
                                _mcsDocumentDao.updateMcsDocumentDto(mcsDoc);
                                _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, TableNamesPkValues.TABLE_OPERATION_IND_U, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_A, "", mcsDoc.getString());
                                logger.info("McsDocumentDtoBefore : " + dbmcsDoc.getString() + " ,McsDocumentDtoAfter : " + mcsDoc.getString());
                            }
                            break;

                        }
                    }

                    // With no stored relation, the document is inserted first. The relation then
                    // takes the document's DocNbr as it stands after insertMcsDocumentDto, so the
                    // two inserts must keep this order.
                    if (!isInsertDocument)
                    {
                        foreach (McsDocumentDto mcsDoc in mcsDocumentDtos)
                        {
                            if ((StringUtil.equalsIgnoreCase(mcsDoc.DocType, mdri.DocType)))
                            {
                                _mcsDocumentDao.insertMcsDocumentDto(mcsDoc);
                                _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, TableNamesPkValues.TABLE_OPERATION_IND_I, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_A, "", mcsDoc.getString());
                                logger.info("McsDocumentDto insert : " + mcsDoc.getString());
                                mdri.DocNbr = mcsDoc.DocNbr;
                                _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mdri);
                                _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, TableNamesPkValues.TABLE_OPERATION_IND_I, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_A, "", mdri.getString());

                                break;
                            }
                        }
                    }
                }//outerloop
                // The deletion pass walks only the stored INV relations; stored FLT relations are
                // never removed here.
                foreach (McsDocumentRelIrpDto dbmcsDoc in mcDocumentRelIrpDtos)
                {
                    bool isDelete = false;
                    foreach (McsDocumentRelIrpDto mdri in mcsDocumentRelIrpDtos)
                    {
                        if (StringUtil.equalsIgnoreCase(dbmcsDoc.DocType, mdri.DocType))
                        {
                            isDelete = true;
                            break;
                        }
                    }
                    if (!isDelete)
                    {
                        // A stored type missing from the incoming list is removed only if it is
                        // one of the BLDOCTYP code values. Any other type stays in the database.
                        if (StringUtil.equalsIgnoreCaseOr(dbmcsDoc.DocType, docTypesInDBForInvoice))
                        {
                            // The relation and the document are each re-read by DocNbr to capture
                            // a before image, and the relation is deleted before its document.
                            McsDocumentRelIrpDto focus = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDto(dbmcsDoc.DocNbr);
                            _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, TableNamesPkValues.TABLE_OPERATION_IND_D, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_B, "", focus.getString());
                            _mcsDocumentRelIrpDao.deleteMcsDocumentRelIrpDto(dbmcsDoc.DocNbr);

                            McsDocumentDto mcsDocumentDto = _mcsDocumentDao.getMcsDocumentDto(dbmcsDoc.DocNbr);
                            _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, TableNamesPkValues.TABLE_OPERATION_IND_D, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_B, "", mcsDocumentDto.getString());
                            _mcsDocumentDao.deleteMcsDocumentDto(dbmcsDoc.DocNbr);

                        }
                    }
                }

            }
            catch(Exception e)
            {
                // The failure is logged and rethrown with the original exception as the inner
                // exception, so callers see one exception type.
                logger.fatal("Exception in VehicleServiceImpl.insertUpdateDocuments():" + e);
                throw new Exception("Exception in VehicleServiceImpl.insertUpdateDocuments():"+e.Message,e);
            }

            finally
            {

                }

            logger.info("Exiting BillingServiceImpl.insertUpdateDocuments()");
        }
        /// <summary>
        /// The two lists are paired by index: mcsDocumentDtoList[i] belongs with
        /// mcsDocumentRelIrpDtoList[i]. The relation list must therefore be at least as long as the
        /// document list and in the same order. Every relation written here gets supplement number
        /// 0 and the fleet keys.
        /// </summary>
        public void fleetDocumentCollectionFromUpdateDocument(List<McsDocumentDto> mcsDocumentDtoList, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, SessionContext context, string scanDocumentsNowOrLater)
        {

            logger.info("Entering BillingServiceImpl.fleetDocumentCollectionFromUpdateDocument()");
            IrpTransLog _irpTransLog = this._irpTransLog;
            // TransactionScope with Required joins an existing ambient transaction or starts a new
            // one. ReadCommitted isolation and a timeout from IrpSettings apply when a new
            // transaction is started.
            TransactionOptions transOptions = new TransactionOptions();
            transOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds): IrpSettings.TransactionTimeout is read as
            // minutes.
            transOptions.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope transScope = new TransactionScope(TransactionScopeOption.Required, transOptions))
                {

                    if (mcsDocumentDtoList != null && mcsDocumentDtoList.Count > 0)
                    {
                        String dmsUrl = "";
                        // Both "Y" (scan now) and "L" (scan later) trigger the DMS call, but only
                        // "Y" opens the returned URL. In insertUpdateDocuments only "Y" triggers
                        // it.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y", "L"))
                        {
                            FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());
                            context.Tin = fleetDto.TinNbr;
                            context.UsdotNo = fleetDto.UsdotNbr;
                            context.RegistrantName = fleetDto.RegistrantName;
                            context.ModuleName = "BILLING";
                            // Both lists are passed by ref, so the service may change them. The
                            // index pairing below uses whatever lists it leaves.
                            context.AppErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(context, "IRP", "", "", out dmsUrl, ref mcsDocumentDtoList, ref mcsDocumentRelIrpDtoList));
                        }

                        // A blank URL does not replace OpenDMSUrl, so a failed call leaves any
                        // earlier value in place.
                        if (StringUtil.equalsIgnoreCaseOr(scanDocumentsNowOrLater, "Y") && StringUtil.isNotBlank(dmsUrl))
                        {
                            context.OpenDMSUrl = dmsUrl;
                        }

                    }


                    // Stored FLT relations are fetched through getMcsDocumentRelIrpDtoList without
                    // the current supplement number. The presence or absence of any such row picks
                    // the update-only or insert-only branch.
                    IList<McsDocumentRelIrpDto> dbMcsDocumentRelIrpDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoList(context.AccountNumber, (int)context.getFleetNumber(),
                            (int)context.getFleetExpCcYy(), (int)context.getFleetExpMm(), 0, "FLT");

                    // Update-only branch: each incoming relation is compared with every stored
                    // row, and there is no break, so when several stored rows share a type the
                    // last one decides the DocNbr. An incoming type with no stored match is
                    // neither updated nor inserted here.
                    if (dbMcsDocumentRelIrpDtos.Count > 0)
                    {
                        foreach (McsDocumentRelIrpDto mdri in mcsDocumentRelIrpDtoList)
                        {
                            foreach (McsDocumentRelIrpDto dbMcsDocRel in dbMcsDocumentRelIrpDtos)
                            {
                                if (StringUtil.equalsIgnoreCase(dbMcsDocRel.DocType, mdri.DocType))
                                {
                                    _irpTransLog.insertTransLog(
                                        context,
                                        context.getTransectionId(),
                                        DBTablesNames.MCS_DOCUMENT_REL_IRP,
                                        TableNamesPkValues.TABLE_OPERATION_IND_U,
                                        TableNamesPkValues.TABLE_AFTER_BEFORE_IND_B,
                                        TransLog.BLANK,
                                        dbMcsDocRel.getString());
                                    // The incoming relation takes the stored DocNbr and fleet
                                    // keys, and SupNbr is forced to 0 so the row stays at fleet
                                    // level.
                                    mdri.DocNbr = dbMcsDocRel.DocNbr;
                                    mdri.SupNbr = 0;
                                    mdri.FlNbr = dbMcsDocRel.FlNbr;
                                    mdri.FlExpCcyy = dbMcsDocRel.FlExpCcyy;
                                    mdri.FlExpMm = dbMcsDocRel.FlExpMm;
                                    _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(mdri);
                                    _irpTransLog.insertTransLog(
                                        context,
                                        context.getTransectionId(),
                                        DBTablesNames.MCS_DOCUMENT_REL_IRP,
                                        TableNamesPkValues.TABLE_OPERATION_IND_U,
                                        TableNamesPkValues.TABLE_AFTER_BEFORE_IND_A,
                                        TransLog.BLANK,
                                        mdri.getString());

                                }
                            }
                        }
                        // Each document is updated only when a row exists for the DocNbr of the
                        // relation at the same index. The document then takes that DocNbr before
                        // the update.
                        for (int i = 0; i < mcsDocumentDtoList.Count; i++)
                        {
                            McsDocumentDto dbMcsDoc = _mcsDocumentDao.getMcsDocumentDto((mcsDocumentRelIrpDtoList[i]).DocNbr);
                            if (dbMcsDoc != null)
                            {
                                _irpTransLog.insertTransLog(
                                    context,
                                    context.getTransectionId(),
                                    DBTablesNames.MCS_DOCUMENT,
                                    TableNamesPkValues.TABLE_OPERATION_IND_U,
                                    TableNamesPkValues.TABLE_AFTER_BEFORE_IND_B,
                                    TransLog.BLANK,
                                    dbMcsDoc.getString());
                                mcsDocumentDtoList[i].DocNbr = (mcsDocumentRelIrpDtoList[i]).DocNbr;
                                _mcsDocumentDao.updateMcsDocumentDto(mcsDocumentDtoList[i]);
                                _irpTransLog.insertTransLog(
                                    context,
                                    context.getTransectionId(),
                                    DBTablesNames.MCS_DOCUMENT,
                                    TableNamesPkValues.TABLE_OPERATION_IND_U,
                                    TableNamesPkValues.TABLE_AFTER_BEFORE_IND_A,
                                    TransLog.BLANK,
                                    mcsDocumentDtoList[i].getString());
                                logger.info("McsDocumentDtoBefore : " + dbMcsDoc.getString() + " ,McsDocumentDtoAfter : " + mcsDocumentDtoList[i].getString());
                            }
                        }

                    }
                    else
                    {
                        // Insert-only branch: every document is inserted, then its paired relation
                        // gets SupNbr 0, the fleet keys from the context and the document's DocNbr
                        // as it stands after the insert.
                        for (int i = 0; i < mcsDocumentDtoList.Count; i++)
                        {
                            _mcsDocumentDao.insertMcsDocumentDto(mcsDocumentDtoList[i]);
                            _irpTransLog.insertTransLog(
                                context,
                                context.getTransectionId(),
                                DBTablesNames.MCS_DOCUMENT,
                                TableNamesPkValues.TABLE_OPERATION_IND_I,
                                TableNamesPkValues.TABLE_AFTER_BEFORE_IND_A,
                                TransLog.BLANK,
                                mcsDocumentDtoList[i].getString());
                            mcsDocumentRelIrpDtoList[i].SupNbr = 0;
                            mcsDocumentRelIrpDtoList[i].FlNbr = context.getFleetNumber();
                            mcsDocumentRelIrpDtoList[i].FlExpCcyy = context.getFleetExpCcYy();
                            mcsDocumentRelIrpDtoList[i].FlExpMm = context.getFleetExpMm();
                            mcsDocumentRelIrpDtoList[i].DocNbr = mcsDocumentDtoList[i].DocNbr;
                            _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);
                            _irpTransLog.insertTransLog(
                                context,
                                context.getTransectionId(),
                                DBTablesNames.MCS_DOCUMENT_REL_IRP,
                                TableNamesPkValues.TABLE_OPERATION_IND_I,
                                TableNamesPkValues.TABLE_AFTER_BEFORE_IND_A,
                                TransLog.BLANK,
                                mcsDocumentRelIrpDtoList[i].getString());
                            logger.info("McsDocumentDto insert : " + mcsDocumentDtoList[i].getString());
                        }
                    }


                    // Complete marks the scope to commit when it is disposed. If an exception
                    // skips this call, all inserts, updates and log rows written in the scope roll
                    // back.
                    transScope.Complete();
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in BillingServiceImpl.fleetDocumentCollectionFromUpdateDocument() " + e.Message);
                throw new Exception("BillingServiceImpl.fleetDocumentCollectionFromUpdateDocument() : " + e.Message, e);
            }
            finally
            {
                logger.info("Entering BillingServiceImpl.fleetDocumentCollectionFromUpdateDocument()");
            }
        }
        /// <summary>
        /// DocRefNbr becomes 0 when the view's reference is null or blank after trimming; otherwise
        /// it is parsed with StringUtil.ConvertToLongInt. For example, " " gives 0 and "123" gives
        /// 123.
        /// </summary>
        private McsDocumentDto convertDocumentvoToMcsDocumentDto(DocumentsVo documentVo)
        {
            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.DocNbr = documentVo.DocNo;
            mcsDocumentDto.DocRefNbr = documentVo.DocumentRefNo == null ? 0 : (StringUtil.isBlank(documentVo.DocumentRefNo.Trim()) ? 0 : StringUtil.ConvertToLongInt(documentVo.DocumentRefNo));
            mcsDocumentDto.DocStatInd = documentVo.Status;
            mcsDocumentDto.DocType = documentVo.DocumentCode;
            mcsDocumentDto.QueueId = documentVo.QueueId;
            return mcsDocumentDto;
        }
        /// <summary>
        /// Copies only DocNbr and DocType; the caller fills in the fleet keys, module, audit fields
        /// and VehId.
        /// </summary>
        private McsDocumentRelIrpDto convertDocumentVotoMcsDocumentRelIrp(DocumentsVo documentVo)
        {
            McsDocumentRelIrpDto mcsDocumentDto = new McsDocumentRelIrpDto();
            mcsDocumentDto.DocNbr = documentVo.DocNo;
            mcsDocumentDto.DocType = documentVo.DocumentCode;
            return mcsDocumentDto;
        }

        /// <summary>
        /// For each vehicle-supplement row of the current supplement whose service type is AFT, the
        /// transfer-from supplement is loaded and its state set to supplementStatus. A row is
        /// skipped when its service type is not AFT, when the transfer-from supplement is not
        /// found, or when that supplement already has the target state (ignoring case).
        /// Transaction-log images are written only when supplementStatus is not "F".
        /// </summary>
        public void updateFromSupplementStatus(SessionContext irpContext, string supplementStatus)
        {
            logger.debug("Entering into BillingCommandService.updateFromSupplementStatus()");

            VehicleSupplementDto vSuppDto = null;
            string vSuppDtoStr = "";
            int accountNbr = irpContext.getAccountNumber();
            short fltNbr = irpContext.getFleetNumber();
            short fltExpcCYY = irpContext.getFleetExpCcYy();
            short fltExpMM = irpContext.getFleetExpMm();
            short supplementNbr = irpContext.getSupplementNbr();

            AppErrors appErrors = new AppErrors();
            TransLog eTransLog = _transLog;

            try
            {
                VehicleSupplementDto[] vSuppDtos = null;
                vSuppDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fltNbr, fltExpcCYY, fltExpMM, supplementNbr);
                // A null array from the DAO yields no iterations, so the method simply returns.
                for (int intCounter = 0; vSuppDtos != null && intCounter < vSuppDtos.Length; intCounter++)
                {
                    // The serialized row is kept only for the fatal log; after a failure it holds
                    // the row being processed when the exception occurred.
                    vSuppDtoStr = SerializationUtil.InvokeMethods(vSuppDtos[intCounter]);
                    vSuppDto = vSuppDtos[intCounter];
                    string srvcTypeInd = vSuppDto.getSrvcTypeInd();
                    if (!StringUtil.equalsIgnoreCase(srvcTypeInd, "AFT"))
                    {
                        continue;
                    }
                    int tfrFrmAcNbr = vSuppDto.getTfrFrmAcNbr();
                    short tfrFrmFleetNbr = vSuppDto.getTfrFrmFleetNbr();
                    short tfrFrmFleetCcYy = vSuppDto.getTfrFrmFleetCcYy();
                    short tfrFrmFleetMm = vSuppDto.getTfrFrmFleetMm();
                    short tfrFrmSupNbr = vSuppDto.getTfrFrmSupNbr();
                    SupplementDto tfrFrmSuppDto = _supplementDao.getSupplement(tfrFrmAcNbr, tfrFrmFleetNbr, tfrFrmFleetCcYy, tfrFrmFleetMm, tfrFrmSupNbr);
                    if (tfrFrmSuppDto == null)
                    {
                        continue;
                    }
                    if (StringUtil.equalsIgnoreCase(tfrFrmSuppDto.getSuppStateInd(), supplementStatus))
                    {
                        continue;
                    }
                    // A stored state of F is switched to O before the before image is taken, so
                    // the logged before state then shows O. For example, with target R and stored
                    // F, the log shows O before and R after.
                    if (StringUtil.equalsIgnoreCase(tfrFrmSuppDto.getSuppStateInd(), "F"))
                    {
                        tfrFrmSuppDto.setSuppStateInd("O");
                    }
                    if (!StringUtil.equalsIgnoreCase(supplementStatus, "F"))
                    {
                        eTransLog.insertTransLog(irpContext, irpContext.getTransectionId(), DBTablesNames.MCS_IR_SUP, TableNamesPkValues.TABLE_OPERATION_IND_U, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_B, TransLog.INVOICE_PROGRAM_IND, tfrFrmSuppDto.getString());
                    }
                    tfrFrmSuppDto.setSuppStateInd(supplementStatus);
                    // The update is written whether or not logging happens, so an "F" target is
                    // saved without before or after images.
                    _supplementDao.updateSupplementFor(tfrFrmSuppDto);

                    if (!StringUtil.equalsIgnoreCase(supplementStatus, "F"))
                    {
                        eTransLog.insertTransLog(irpContext, irpContext.getTransectionId(), DBTablesNames.MCS_IR_SUP, TableNamesPkValues.TABLE_OPERATION_IND_U, TableNamesPkValues.TABLE_AFTER_BEFORE_IND_A, TransLog.INVOICE_PROGRAM_IND, tfrFrmSuppDto.getString());
                    }
                }

            }
            catch (Exception e)
            {
                logger.fatal("BillingCommandService.updateFromSupplementStatus() - Data before error : " + vSuppDtoStr);
                logger.fatal("Exception while updating BillingCommandService.updateFromSupplementStatus() from database.", e);
                throw new Exception("Exception in BillingCommandService.updateFromSupplementStatus() :" + e.Message, e);
            }
            logger.debug("Exit BillingCommandService.updateFromSupplementStatus()");
        }
        /// <summary>
        /// Returns true only when the current supplement exists and was updated. Exceptions are
        /// rethrown, so false means only that no supplement was found.
        /// </summary>
        public bool reinstatementProcess(SessionContext irpSessionContext)
        {
            logger.debug("Entering in BillingCommandService.reinstatementProcess()");
            bool status = false;
            // Negative transaction ids and session numbers are set to 0 before they are used for
            // logging and for the supplement's session number.
            if (irpSessionContext.getTransectionId() < 0)
            {
                irpSessionContext.setTransectionId(0);
            }
            if (irpSessionContext.getSessionNbr() < 0)
            {
                irpSessionContext.setSessionNbr(0);
            }
            try
            {
                int accountNbr = irpSessionContext.getAccountNumber();
                short flNbr = irpSessionContext.getFleetNumber();
                short flExpCcYy = irpSessionContext.getFleetExpCcYy();
                short flExpMm = irpSessionContext.getFleetExpMm();
                short supNbr = irpSessionContext.getSupplementNbr();

                IrpTransLog irpTransLog = _irpTransLog;
                SupplementDto suppTfrMaster = _supplementDao.getSupplement(accountNbr, flNbr, flExpCcYy, flExpMm, supNbr);
                if (suppTfrMaster != null)
                {
                    irpTransLog.insertTransLog(
                        irpSessionContext,
                        irpSessionContext.getTransectionId(),
                        DBTablesNames.MCS_IR_SUP,
                        TableNamesPkValues.TABLE_OPERATION_IND_U,
                        TableNamesPkValues.TABLE_AFTER_BEFORE_IND_B,
                        "",
                        suppTfrMaster.getString());

                    // Reinstatement stamps the remitted date and the last-update time with the
                    // current time, sets the state to R and records the user, session and office.
                    // The update is then written between a before image and an after image.
                    suppTfrMaster.setRemmitedD(DateTime.Now);
                    suppTfrMaster.setSuppStateInd("R");
                    suppTfrMaster.setLastUpdUserId(irpSessionContext.UserId);
                    suppTfrMaster.setLastUpdTs(DateTime.Now);
                    suppTfrMaster.setSessionNbr(Convert.ToInt32(irpSessionContext.SessionNbr));
                    suppTfrMaster.OfficeId = irpSessionContext.OfficeId;

                    _supplementDao.updateSupplementFor(suppTfrMaster);
                    irpTransLog.insertTransLog(
                        irpSessionContext,
                        irpSessionContext.getTransectionId(),
                        DBTablesNames.MCS_IR_SUP,
                        TableNamesPkValues.TABLE_OPERATION_IND_U,
                        TableNamesPkValues.TABLE_AFTER_BEFORE_IND_A,
                        "",
                        suppTfrMaster.getString());
                    status = true;

                }

            }
            catch (Exception e)
            {
                status = false;
                logger.fatal("Exception at  BillingCommandService.reinstatementProcess() while fetching Exch Rate Details : " + e);
                throw new Exception("Exception at BillingCommandService.reinstatementProcess() while fetching Invoice Details : " + e.Message, e);
            }

            logger.debug("exiting BillingCommandService.reinstatementProcess()");


            return status;

        }

        public decimal getShippingFeeByType(int vehPlateCount, int vehStkrCount, DateTime suppEffDate)
        {
            decimal shippingFees = 0;
            decimal convVehiclesShippingFees = 0.00m;
            decimal baseVehiclesShippingFees = 0.00m;

            shippingFees = convVehiclesShippingFees + baseVehiclesShippingFees;
            return shippingFees;
        }

        /*
        * This method returns remaining half amounts of total invoice amount.
        * 
        * IRP Calcutions (Invoice and Fee Calculation (business rules)
        * 7.Invoice Fee Amount
        * 7.3Reinstatement Fee  in Wrie Off an Fleet  
        *    
        * @param irpSessionContext
        */
        public void getHalfPaymentAmounts(SessionContext irpSessionContext, ref decimal firstHalfM, ref decimal secondHalfM)
        {
            // All keys come from the session context. The DAO calls below take the expiry month
            // before the expiry year.
            int accountNbr = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short fltNbr = irpSessionContext.getFleetNumber();
            short fltExpMM = irpSessionContext.getFleetExpMm();
            short fltExpcCYY = irpSessionContext.getFleetExpCcYy();
            short supNbr = irpSessionContext.getSupplementNbr();
            int invoiceNbr = irpSessionContext.getInvoicenumber();
            logger.debug("Entering BillingCommandService.getHalfPaymentAmounts()");
            try
            {

                decimal firstHalf_Amount = 0m;

                // The DAO fills firstHalf_Amount and secondHalfM through ref. secondHalfM is then
                // replaced by the base-vehicle second-half fees, and firstHalfM is the remainder.
                // For example, 300 from the DAO and 120 in base-vehicle fees give a first half of
                // 180 and a second half of 120.
                _vehicleFeeDao.getHalfPaymentAmount(accountNbr, fltNbr, fltExpMM, fltExpcCYY, supNbr, ref firstHalf_Amount, ref secondHalfM);
                secondHalfM = _vehicleFeeDao.getBaseVehiclesSecondHalfFees(
                        accountNbr, fltNbr, fltExpMM, fltExpcCYY, supNbr);
                firstHalfM = (firstHalf_Amount - secondHalfM);
            }

            catch (Exception e)
            {
                logger.fatal("Exception in BillingCommandService.getHalfPaymentAmounts():" + e.Message, e);
                throw new Exception("Exception in BillingCommandService.getHalfPaymentAmounts():" + e.Message, e);
            }
            logger.debug("Exiting BillingCommandService.getHalfPaymentAmounts()");
        }

        /// <summary>
        /// Requests denial information for the fleet's RIN from the VELLENOService GetDenialInfo
        /// operation and converts it to supplement fees, applying the denial fee override.
        /// </summary>
        private List<SuppFeeDto> getDenialSuppFeeDto(SessionContext irpSessionContext, SupplementDto supplementDto, OverrideSupfeeDto overrideSupFeeDto, AppErrors errors)
        {
            // The fleet is loaded by the supplement's own keys rather than the context's, and its
            // RIN is the parent RIN sent to the denial service.
            List<SuppFeeDto> suppFeeDtosList = null;

            AppErrors tempErrors = new AppErrors();
            FleetDto fleetDto = _fleetDao.fetchFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
            // lcsDenialInfo starts as an empty instance, so the fee conversion still receives an
            // object when the service returns no response.
            LcsDenialInfo lcsDenialInfo = new LcsDenialInfo();

            UICInput uicInput = null;
            UICOutput uicOutput = null;
            GetDenialInfoRequest denialRequest = new GetDenialInfoRequest
            {
                parentRin = fleetDto.FlFleetRin
            };
            uicInput = new UICInput
            {
                ParameterDto = denialRequest,
                InterfaceName = "VELLENOService",
                UNAME = irpSessionContext.UserId,
                OperationName = "GetDenialInfo"
            };
            uicOutput = _iUICConnectorQueryService.execute(uicInput, irpSessionContext);
            // Any errors or messages from the service are copied into IrpMessage as text; a
            // non-null response below replaces that text with the IRPPAY62 message.
            if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null || Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
            {
                irpSessionContext.IrpMessage = Constants.AppUtil.extractString(uicOutput.AppErrors);
            }
            if (uicOutput != null)
            {
                if (uicOutput.ResponseDto != null)
                {

                    // The response must be an LcsDenialInfo; any other response type raises
                    // InvalidCastException here.
                    lcsDenialInfo = (LcsDenialInfo)uicOutput.ResponseDto;
                    if (lcsDenialInfo != null)
                    {
                        irpSessionContext.IrpMessage = Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY62);
                    }
                }
            }
            // The denial fee override from overrideSupFeeDto is applied during the conversion; the
            // resulting list is returned unchanged.
            suppFeeDtosList = getSuppFeeDtosFromLcsDenialInfo(lcsDenialInfo, irpSessionContext, overrideSupFeeDto.DenialFeeOverride);
            return suppFeeDtosList;


        }

    }
}
