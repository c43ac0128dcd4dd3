/*
 * Saves document tracking records for a vehicle account and keeps related vehicle and registrant
 * data in line with them. The main method first marks outstanding records as satisfied when a flag
 * asks for it. It then goes through the records one VIN at a time, inserting, updating or deleting
 * each document row together with its relation row. Each of these writes adds before and after
 * images to the transaction log, and every write shares one ReadCommitted TransactionScope so a
 * failure rolls all of them back. The temporary-document methods blank several flag fields and
 * write each row, and the list version wraps those writes in a single scope.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using ICommand = IRPServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.Impl.CommandService;
using Utility.Standard.Dto.Enterprise;
using GenDataLayer.Standard.Dao;
using static Utility.Standard.Util.Constants;
using Unity;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class DocumentTrackingCommandService : IDocumentTrackingCommandService
    {
        private AppLogger Applogger = new AppLogger(typeof(DocumentTrackingCommandService));
        /// <summary>
        /// Audit writer that receives an "I", "U" or "D" row, with a "B" (before) or "A" (after)
        /// marker, for each document and relation row this class changes.
        /// </summary>
        private readonly IrpTransLog _irpTransLog;
        private readonly RegistrantDao _registrantDao;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IVehicleCommandService _iVehicleCommandService;
        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly DocuTempDaoSql _docuTempDaoSql;
        public DocumentTrackingCommandService(RegistrantDao registrantDao, IVehicleQueryService iVehicleQueryService, IVehicleCommandService iVehicleCommandService, IDocumentTrackingQueryService iDocumentTrackingQueryService, IrpTransLog irpTransLog, McsDocumentDao mcsDocumentDao, McsDocumentRelIrpDao mcsDocumentRelIrpDao, DocuTempDaoSql docuTempDaoSql)
        {
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _mcsDocumentDao = mcsDocumentDao;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _irpTransLog = irpTransLog;
            _registrantDao = registrantDao;
            _iVehicleQueryService = iVehicleQueryService;
            _iVehicleCommandService = iVehicleCommandService;
            _docuTempDaoSql = docuTempDaoSql;
        }

        /// <summary>
        /// Changes the caller's VO objects in place, including DocStatus, DocRefNbr and the DocNbr
        /// given to new records. allDocs wins over allHvut2290 because of the else-if, so
        /// allHvut2290 only matters when allDocs is false.
        /// </summary>
        public void insertMcsDocumentTrackingVos(List<McsDocumentTrackingVO> updatedDocuments, SessionContext context, Boolean allDocs, Boolean allHvut2290)
        {
            Applogger.info("Entering DocumentTrackingServiceImpl.insertMcsDocumentTrackingVos()");
            IrpTransLog irpTransLog = _irpTransLog;
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // The constructor arguments are hours, minutes and seconds, so the setting counts
            // minutes: a value of 5 gives a five-minute limit.
            transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                // Required joins an ambient transaction when there is one, so a caller's scope can
                // also commit or roll back these writes.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    if (allDocs)
                    {
                        updatedDocuments.ForEach(a =>
                        {
                            // Every OUTSTANDING record becomes SATISFIED whatever its type.
                            if (a.DocStatus == Constants.DocumentStatus.OUTSTANDING)
                                a.DocStatus = Constants.DocumentStatus.SATISFIED;
                        });
                    }
                    else if (allHvut2290)
                    {
                        updatedDocuments.ForEach(a =>
                        {
                            // The type test uses ==, so only the exact text "HVUT" matches and
                            // "hvut" does not.
                            if (a.DocStatus == Constants.DocumentStatus.OUTSTANDING && a.DocType == "HVUT")
                                a.DocStatus = Constants.DocumentStatus.SATISFIED;
                        });
                    }
                    // Distinct keeps the order in which each VIN first appears, and all records
                    // with a null VIN form one group.
                    foreach (string vin in updatedDocuments.Select(a => a.Vin).Distinct())
                    {
                        List<McsDocumentTrackingVO> e = updatedDocuments.Where(a => a.Vin == vin).ToList();
                        // A map keyed by VIN whose entries pair a hyphenated name with a reference
                        // value, used below to fill DocRefNbr.
                        var documentNameMultiple = context.getdocumentNameMultiple;
                        foreach (McsDocumentTrackingVO mcsDocumentTrackingVO in e)
                        {
                            // If the map is null, Count is null and the comparison is false, so
                            // the block is skipped. The body does not depend on i, so each pass
                            // assigns the same values.
                            for (var i = 0; i < documentNameMultiple?.Count; i++)
                            {
                                if (documentNameMultiple.ContainsKey(vin))
                                {
                                    foreach (var doc in documentNameMultiple[vin])
                                     {
                                        var mcsDocumentNameMultipleType = "";
                                        // The type is the text before the first hyphen: the key
                                        // "HVUT-2" gives "HVUT", and a key with no hyphen is used
                                        // whole. When several keys match the record's type, the
                                        // last one enumerated sets DocRefNbr.
                                        mcsDocumentNameMultipleType = doc.Key.Split('-')[0];
                                        if (StringUtil.equalsIgnoreCase(mcsDocumentNameMultipleType, mcsDocumentTrackingVO.DocType))
                                        {
                                            mcsDocumentTrackingVO.DocRefNbr = doc.Value.ConvertToLongInt();
                                        }
                                    }
                                }
                            }
                            McsDocumentRelIrpDto mcsDocumentRelIrpDto = null;
                            McsDocumentDto mcsDocumentDto = null;
                            // A DocNbr of 0 marks a record that is not stored yet. It gets the
                            // next sequence number before the DTOs are built, so both DTOs can
                            // carry that number.
                            if (mcsDocumentTrackingVO.DocNbr == 0)
                            {
                                mcsDocumentTrackingVO.DocNbr = _mcsDocumentDao.getmcsDocumentNbrSeq();
                                // A null base tells the query service to build fresh DTOs from the
                                // VO and the session.
                                mcsDocumentRelIrpDto = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDto(mcsDocumentTrackingVO, context, null);
                                mcsDocumentDto = _iDocumentTrackingQueryService.getMcsDocumentDto(mcsDocumentTrackingVO, context, null);
                                // A blank status indicator leaves the new record unwritten, even
                                // though the VO has already taken a sequence number.
                                if (StringUtil.isNotBlank(mcsDocumentDto.DocStatInd))
                                {
                                    _mcsDocumentDao.insertMcsDocumentDto(mcsDocumentDto);
                                    // The document row is inserted and logged before its relation
                                    // row.
                                    irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", "", mcsDocumentDto.getString());
                                    _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDto);
                                    irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", "", mcsDocumentRelIrpDto.getString());
                                    Applogger.info("McsDocumentDto insert : " + mcsDocumentDto.getString());
                                }
                            }
                            else
                            {
                                // The fetched rows keep the before images for the log. New
                                // instances built from them are what the query service changes and
                                // what gets written back.
                                McsDocumentRelIrpDto mcsDocumentRelIrpDto_b = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDto(mcsDocumentTrackingVO.DocNbr);
                                mcsDocumentRelIrpDto = new McsDocumentRelIrpDto(mcsDocumentRelIrpDto_b);
                                McsDocumentDto mcsDocumentDto_b = _mcsDocumentDao.getMcsDocumentDto(mcsDocumentTrackingVO.DocNbr);
                                mcsDocumentDto = new McsDocumentDto(mcsDocumentDto_b);
                                mcsDocumentRelIrpDto = _iDocumentTrackingQueryService.getMcsDocumentRelIrpDto(mcsDocumentTrackingVO, context, mcsDocumentRelIrpDto);
                                mcsDocumentDto = _iDocumentTrackingQueryService.getMcsDocumentDto(mcsDocumentTrackingVO, context, mcsDocumentDto);
                                // A nonblank status updates both rows. A blank one deletes them,
                                // which logs only before images and removes the relation row
                                // first.
                                if (StringUtil.isNotBlank(mcsDocumentDto.DocStatInd))
                                {
                                    irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "B", "", mcsDocumentDto_b.getString());
                                    _mcsDocumentDao.updateMcsDocumentDto(mcsDocumentDto);
                                    irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "A", "", mcsDocumentDto.getString());
                                    Applogger.info("McsDocumentDtoBefore : " + mcsDocumentDto_b.getString() + " ,McsDocumentDtoAfter : " + mcsDocumentDto.getString());
                                    irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "B", "", mcsDocumentRelIrpDto_b.getString());
                                    _mcsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(mcsDocumentRelIrpDto);
                                    irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "U", "A", "", mcsDocumentRelIrpDto.getString());
                                }
                                else
                                {
                                    irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "D", "B", "", mcsDocumentRelIrpDto_b.getString());
                                    // The delete keys come from the rebuilt DTOs, not from the VO.
                                    _mcsDocumentRelIrpDao.deleteMcsDocumentRelIrpDto(mcsDocumentRelIrpDto.DocNbr);
                                    irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "D", "B", "", mcsDocumentDto_b.getString());
                                    _mcsDocumentDao.deleteMcsDocumentDto(mcsDocumentDto.DocNbr);
                                }
                            }
                            // Plate-return records carry a date that belongs on the vehicle
                            // supplement. The == test matches only the exact text "PLRTN".
                            if (mcsDocumentTrackingVO.DocType == "PLRTN")
                            {
                                // Convert.ToInt32 throws on a non-numeric account number. The
                                // catch below wraps that error, and the transaction is not
                                // completed.
                                VehicleSupplementDto vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetails(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr(), mcsDocumentTrackingVO.VehId);
                                // A missing supplement, a null date or DateTime.MinValue all leave
                                // the supplement unchanged.
                                if (vehicleSupplementDto != null && mcsDocumentTrackingVO.PlateReturnDate != null && mcsDocumentTrackingVO.PlateReturnDate != DateTime.MinValue)
                                {
                                    vehicleSupplementDto.PlateReturnDate = Convert.ToDateTime(mcsDocumentTrackingVO.PlateReturnDate);
                                    _iVehicleCommandService.updateVehSupp(vehicleSupplementDto);
                                }

                            }
                            // Title number sync runs only when the base jurisdiction setting
                            // equals "ID", ignoring case.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                            {
                                RegistrantDto registrantDto = _registrantDao.getAllRegDetails(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr, mcsDocumentTrackingVO.VehId);
                                // The compare ignores case, so a title that differs from the
                                // stored one only in case is not written. No transaction log row
                                // is added for this update.
                                if (registrantDto != null && !StringUtil.equalsIgnoreCase(registrantDto.TitleNo, mcsDocumentTrackingVO.TitleNo))
                                {
                                    registrantDto.TitleNo = mcsDocumentTrackingVO.TitleNo;
                                    registrantDto.LastUpdTs = DateTime.Now;
                                    registrantDto.LastUpdUserId = context.UserId;
                                    registrantDto.WorkstationId = context.WorkstationId;
                                    registrantDto.OfficeId = context.OfficeId;
                                    // A blank permit location or badge number is stored as an
                                    // empty string rather than passed through.
                                    registrantDto.PortLocation = StringUtil.isNotBlank(context.PermitIssueLocation) ? context.PermitIssueLocation : string.Empty;
                                    registrantDto.BadgeNumber = StringUtil.isNotBlank(context.BadgeNbr) ? context.BadgeNbr : string.Empty;
                                    _registrantDao.updateRegistrant(registrantDto);
                                }
                            }
                        }
                    }
                    // Reached only if every record succeeded. Leaving the using block without this
                    // call rolls back every write above, including the transaction log rows if
                    // they share the scope.
                    transactionScope.Complete();
                }
            }
            catch (Exception exp)
            {
                Applogger.fatal("Exception at DocumentTrackingServiceImpl.insertMcsDocumentTrackingVos(): ", exp);
                // Any failure is rethrown as a plain Exception that keeps the original as
                // InnerException and repeats its message after this prefix.
                throw new Exception("Exception at DocumentTrackingServiceImpl.insertMcsDocumentTrackingVos(): " + exp.Message, exp);
            }
            Applogger.info("exiting DocumentTrackingServiceImpl.insertMcsDocumentTrackingVos()");
        }

        /// <summary>
        /// Opens no transaction of its own, so when called from updateDocuTempDtosToDocuTemp the
        /// write joins that scope. Run alone, it commits on whatever connection behaviour the DAO
        /// uses.
        /// </summary>
        public void updateDocuTempTable(DocuTempDto docuTempDto)
        {
            Applogger.debug("Entering DocumentTrackingServiceImpl.updateDocuTempTable()");
            int docuTempCount = 0;
            try
            {
                // Six fields are set to empty strings on the caller's DTO before the write, so any
                // values the caller put in them are lost.
                docuTempDto.setFedVehUseTaxF("");
                docuTempDto.setMcs150F("");
                docuTempDto.setOverrideF("");
                docuTempDto.setUpdateF("");
                docuTempDto.setTitleJur("");
                docuTempDto.setTitleNbr("");
                docuTempCount = _docuTempDaoSql.updateDocuTempTableDetails(docuTempDto);
            }
            catch (Exception exp)
            {
                Applogger.fatal("Exception at DocumentTrackingServiceImpl.updateDocuTempTable() while updateDocuTempTable : ", exp);
                throw new Exception("Exception at DocumentTrackingServiceImpl.updateDocuTempTable() while updateDocuTempTable : " + exp.Message, exp);
            }
            Applogger.debug("Exiting DocumentTrackingServiceImpl.updateDocuTempTable()");
        }

        /// <summary>
        /// No timeout is set here, so the TransactionScope default applies, unlike the configured
        /// minutes used for document tracking. An empty list completes the scope with no writes.
        /// </summary>
        public void updateDocuTempDtosToDocuTemp(List<DocuTempDto> docuTempDtos, SessionContext context)
        {
            Applogger.debug("Entering DocumentTrackingServiceImpl.updateDocuTempDtosToDocuTemp()");
            try
            {
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    foreach (DocuTempDto docuTempDto in docuTempDtos)
                    {
                        // Each row is stamped with the session's office before it is written,
                        // replacing any office the DTO already had.
                        docuTempDto.OfficeId = context.OfficeId;
                        updateDocuTempTable(docuTempDto);
                    }
                    // One failing row leaves the scope uncompleted, so the updates already made to
                    // earlier rows roll back too.
                    scope.Complete();
                }
            }
            catch (Exception exp)
            {
                Applogger.fatal("Exception in DocumentTrackingServiceImpl.updateDocuTempDtosToDocuTemp()", exp);
                // A failure inside updateDocuTempTable arrives already wrapped, so the message
                // holds both prefixes, and the original error sits two InnerException levels down.
                throw new Exception("Exception in DocumentTrackingServiceImpl.updateDocuTempDtosToDocuTemp(): " + exp.Message, exp);
            }
            Applogger.debug("Exiting DocumentTrackingServiceImpl.updateDocuTempDtosToDocuTemp()");
        }
    }
}
