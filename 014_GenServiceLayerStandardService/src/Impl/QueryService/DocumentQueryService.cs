/*
 * Serves document lookups for a service layer and hands documents off to the DMS system. Most
 * public methods forward to one of the document DAOs inside the same block: log entry, call, log
 * and wrap any exception, log exit. checkForDocuments combines several of those lookups into a
 * pass/fail check against a required-document list. The scan methods keep only satisfied or
 * outstanding documents and send them as an "InsertToScanDocQueue" request through the UIC
 * connector. They then copy the returned queue ids onto the caller's objects and build a DMS popup
 * script with getDMSUrlPopup. Upload and download move file content as base64 through the same
 * connector, and DMSFileExportToDisk writes downloaded files under a fixed folder.
 */
using Utility.Standard.Dto.Enterprise;
using System;
using System.Collections.Generic;
using System.Data;
using GenDataLayer.Standard.Dao;
using System.Linq;
using GenServiceLayer.Standard.Interface;
using System.Web;
using Utility.Standard.Util;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.DMS;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Interface;
using GenOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.OO;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Public methods here do not return empty results on failure: a DAO or connector exception
    /// escapes as a new Exception whose message starts with a method label and whose InnerException
    /// is the original. Apart from the injected collaborators and the static logger, no state is
    /// kept between calls.
    /// </summary>
    public class DocumentQueryService : IDocumentQueryService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance; the method labels it writes mostly
        /// read DocumentServiceImpl, and a few read McsCommentRelIrpDaoSql, so search logs by those
        /// labels rather than by this class name.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(DocumentQueryService));
        private readonly McsCommentRelIrpDao _McsCommentRelIrpDao;
        private readonly McsDocumentDao _McsDocumentDao;
        private readonly McsDocumentRelIrpDao _McsDocumentRelIrpDao;
        /// <summary>
        /// Supplies getCelticEncrypted for user id and time values and getTokenId for the tokenId
        /// parameter of every DMS link and download request.
        /// </summary>
        private readonly IServiceUtil _ServiceUtil;
        private readonly McsDocumentRelIftaDao _McsDocumentRelIftaDao;
        private readonly McsDocumentRelCparsDao _McsDocumentRelCparsDao;
        /// <summary>
        /// Every DMS exchange goes through this connector's execute call with InterfaceName "DMS";
        /// only OperationName and the parameter DTO change between scan-queue insert, upload and
        /// download.
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        /// <summary>
        /// Settings read here: DocumentCollectionCollectedFlag for checkForDocuments, and DMSUrl,
        /// AppUrl, RequestTimeOut and BaseJuris for DMS requests and links. ApplicationMessages
        /// turns an error code into the message added to AppErrors.
        /// </summary>
        private readonly IUtilSettings utilSettings;
        /// <summary>
        /// Used for extractErrors, which decides whether a connector response counts as failed, and
        /// getTimeAccordingToTimeZone, which anchors the start and end times placed in DMS links.
        /// </summary>
        private readonly IAppUtil appUtil;
        /// <summary>
        /// Only read by the scan overload that takes DocumentsVo; its client record provides NscNo
        /// for the USDOT field on "O/O" requests.
        /// </summary>
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;

        /// <summary>
        /// Stores the collaborators without checks; a null one only shows up when a method first
        /// uses it, and most uses sit inside try blocks, so it arrives as the wrapped Exception of
        /// that method.
        /// </summary>
        public DocumentQueryService(McsCommentRelIrpDao mcsCommentRelIrpDao,
            IServiceUtil serviceUtil, McsDocumentDao mcsDocumentDao,
            McsDocumentRelIrpDao mcsDocumentRelIrpDao, McsDocumentRelIftaDao mcsDocumentRelIftaDao,
            McsDocumentRelCparsDao mcsDocumentRelCparsDao, IUICConnectorQueryService iUICConnectorQueryService, IUtilSettings utilSettings,
            IAppUtil appUtil, IEntCustomerQueryService iEntCustomerQueryService)
        {
            _iUICConnectorQueryService = iUICConnectorQueryService;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
            _McsCommentRelIrpDao = mcsCommentRelIrpDao;
            _ServiceUtil = serviceUtil;
            _McsDocumentDao = mcsDocumentDao;
            _McsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _McsDocumentRelIftaDao = mcsDocumentRelIftaDao;
            _McsDocumentRelCparsDao = mcsDocumentRelCparsDao;
            _iEntCustomerQueryService = iEntCustomerQueryService;
        }
        
        /// <summary>
        /// Returns the IRP document relation rows for one account, fleet, supplement, fleet expiry
        /// year/month and module. checkForDocuments calls it once, or three times for an invoice
        /// check.
        /// </summary>
        public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoList(int accountNbr, short FltNbr,
            short suppNbr, short fltExpYear, short fltExpMonth, string moduleName)
        {
            // Each entry and exit line uses the DocumentServiceImpl label, so a missing "Exiting"
            // line in the log marks the call that threw.
            Applogger.debug("Entering DocumentServiceImpl.getMcsDocumentRelIrpDtoList()");
            var mcsDocIrp = new List<McsDocumentRelIrpDto>();
            try
            {
                // The DAO takes expiry year and month before the supplement number, while this
                // method takes the supplement number first; keep that reordering if either
                // signature changes.
                mcsDocIrp = _McsDocumentRelIrpDao.getMcsDocumentRelIrpDtoList(accountNbr, FltNbr, fltExpYear, fltExpMonth, suppNbr, moduleName);
            }
            catch (Exception ee)
            {
                // Logs the full exception text, stack included, at fatal level before the rethrow,
                // so the log keeps the detail even if a caller only shows the message.
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDtoList()" + ee);
                // The new message is the label glued to the inner message with no separator, e.g.
                // a DAO failure "Timeout expired" becomes "Exception in
                // DocumentServiceImpl.getMcsDocumentRelIrpDtoList()Timeout expired"; the original
                // stays reachable through InnerException.
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDtoList()" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelIrpDtoList()");
            return mcsDocIrp;
        }

        /// <summary>
        /// Same lookup narrowed to one vehicle and one document type. It takes int keys rather than
        /// short and passes them to the DAO in signature order.
        /// </summary>
        public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpLastUpdateDtoList(int accountNbr, int FltNbr, int fltExpYear, int fltExpMonth, int vehicleID, string documentType)
        {
            Applogger.debug("Entering DocumentServiceImpl.getMcsDocumentRelIrpLastUpdateDtoList()");
            var mcsDocIrp = new List<McsDocumentRelIrpDto>();
            try
            {
                // Whatever list the DAO returns replaces the empty list created above and is
                // passed back unchanged.
                mcsDocIrp = _McsDocumentRelIrpDao.getMcsDocumentRelIrpLastUpdateDtoList(accountNbr, FltNbr, fltExpYear, fltExpMonth, vehicleID, documentType);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelIrpLastUpdateDtoList()" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelIrpLastUpdateDtoList()" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelIrpLastUpdateDtoList()");
            return mcsDocIrp;
        }

        /// <summary>
        /// Fleet-level variant with no supplement number, so rows for every supplement of the fleet
        /// year and month in the module are in scope as far as the DAO applies them.
        /// </summary>
        public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForFleet(int accountNbr, short FltNbr,
            short fltExpYear, short fltExpMonth, string moduleName)
        {
            Applogger.debug("Entering DocumentServiceImpl.getMcsDocumentRelIrpDtoListForFleet()");

            var mcsDocIrp = new List<McsDocumentRelIrpDto>();
            try
            {
                mcsDocIrp = _McsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListForFleet(accountNbr, FltNbr, fltExpYear, fltExpMonth, moduleName);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDtoListForFleet()" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDtoListForFleet()" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelIrpDtoListForFleet()");
            return mcsDocIrp;
        }

        /// <summary>
        /// Fetches one document row by its number. getDocumentsVosForAuditTracking and
        /// checkForDocuments call it once per relation row they hold.
        /// </summary>
        public McsDocumentDto getMcsDocumentDto(int docNbr)
        {
            Applogger.debug("Entering DocumentServiceImpl.getMcsDocumentDto()");

            // Starts as null, so the method returns exactly what the DAO returns for a document
            // number it cannot find.
            McsDocumentDto mcsDocumentDto = null;
            try
            {
                mcsDocumentDto = _McsDocumentDao.getMcsDocumentDto(docNbr);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentDto():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentDto():" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentDto()");
            return mcsDocumentDto;
        }


        /// <summary>
        /// getMcsDocumentDtoByQueueId
        /// </summary>
        /// <param name="queueId"></param>
        /// <returns></returns>
        public McsDocumentDto getMcsDocumentDtoByQueueId(long queueId)
        {
            // Lookup keyed by a queue id of type long rather than by document number; apart from
            // the key, it follows the same log-and-wrap pattern.
            Applogger.debug("Entering DocumentServiceImpl.getMcsDocumentDtoByQueueId()");

            McsDocumentDto mcsDocumentDto = null;
            try
            {
                mcsDocumentDto = _McsDocumentDao.getMcsDocumentDtoByQueueId(queueId);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentDtoByQueueId():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentDtoByQueueId():" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentDtoByQueueId()");
            return mcsDocumentDto;
        }

        /// <summary>
        /// Vehicle-scoped relation lookup with int keys; getDocumentsVosForAuditTracking reuses the
        /// same DAO call with zeros for the fleet keys.
        /// </summary>
        public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithVehId(int accountNbr,
            int fltNbr, int year, int month, int suppNbr, int vehId, string moduleName)
        {
            // Entry and exit logging uses the DocumentServiceImpl label like the other wrappers,
            // so log searches by that label cover this method too.
            Applogger.debug("Entering DocumentServiceImpl.getMcsDocumentRelIrpDtoListWithVehId()");

            var mcsDocIrp = new List<McsDocumentRelIrpDto>();
            try
            {
                mcsDocIrp = _McsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(accountNbr, fltNbr, year, month, suppNbr, vehId, moduleName);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDtoListWithVehId()" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDtoListWithVehId()" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelIrpDtoListWithVehId()");
            return mcsDocIrp;
        }

        /// <summary>
        /// Get DocumentsVos For AuditTracking
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public List<DocumentsVo> getDocumentsVosForAuditTracking(int accountNbr, int vehId)
        {
            Applogger.debug("Entering DocumentServiceImpl.getDocumentsVosForAuditTracking()");

            // Built up one entry per relation row, so the result is empty when the account and
            // vehicle have no "AT" rows.
            List<DocumentsVo> documentsVos = new List<DocumentsVo>();
            try
            {
                // Passes 0 for fleet number, year, month and supplement and the fixed module "AT",
                // so only the account, vehicle and module select rows, as far as the DAO treats
                // zeros as unused keys.
                var listMcsDocumentsRelIrpDto = _McsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(accountNbr, 0, 0, 0, 0, vehId, "AT");
                foreach (McsDocumentRelIrpDto mcsDocumentsRelIrpDto in listMcsDocumentsRelIrpDto)
                {
                    // One document lookup per relation row, so N rows cost N+1 database calls; an
                    // exception from any lookup aborts the whole list.
                    McsDocumentDto mcsDocumentDto = _McsDocumentDao.getMcsDocumentDto(mcsDocumentsRelIrpDto.DocNbr);
                    // The relation row is passed along because the document code comes from it
                    // rather than from the document row.
                    documentsVos.Add(convertToDocumentsVo(mcsDocumentDto, mcsDocumentsRelIrpDto));
                }
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getDocumentsVosForAuditTracking()" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getDocumentsVosForAuditTracking()" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getDocumentsVosForAuditTracking()");
            return documentsVos;
        }

        /// <summary>
        /// Convert To Documents Vo
        /// </summary>
        /// <param name="mcsDocumentDto"></param>
        /// <param name="mcsDocumentsRelIrpDto"></param>
        /// <returns></returns>
        private DocumentsVo convertToDocumentsVo(McsDocumentDto mcsDocumentDto, McsDocumentRelIrpDto mcsDocumentsRelIrpDto)
        {
            // Copies four fields only; QueueId and other DocumentsVo members keep their defaults
            // until a scan method assigns them.
            DocumentsVo documentsVo = new DocumentsVo();
            documentsVo.DocNo = mcsDocumentDto.DocNbr;
            // The numeric reference becomes text, e.g. 4512 becomes "4512";
            // getDmsRedirectionUrlForScanUsingWebService later parses it back with
            // ConvertToLongInt and sends 0 when the text is blank.
            documentsVo.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();
            documentsVo.Status = mcsDocumentDto.DocStatInd;
            // The type code is taken from the IRP relation row, and the scan overload for
            // DocumentsVo matches returned queue details on this value.
            documentsVo.DocumentCode = mcsDocumentsRelIrpDto.DocType;
            return documentsVo;
        }

        /// <summary>
        /// Relation rows for a deleted vehicle; it takes the same keys as the vehicle-id variant
        /// but calls a separate DAO query.
        /// </summary>
        public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForDelVeh(int accountNbr,
            int fltNbr, int year, int month, int suppNbr, int vehId, string moduleName)
        {
            Applogger.debug("Entering DocumentServiceImpl.getMcsDocumentRelIrpDtoListForDelVeh()");

            var mcsDocIrp = new List<McsDocumentRelIrpDto>();
            try
            {
                mcsDocIrp = _McsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListForDelVeh(accountNbr, fltNbr, year, month, suppNbr, vehId, moduleName);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDtoListForDelVeh()" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDtoListForDelVeh()" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelIrpDtoListForDelVeh()");
            return mcsDocIrp;
        }

        /// <summary>
        /// Returns true when no required document is flagged as absent; the required list comes
        /// from RequiredDocumentList for the given status and supplement type. Any exception from
        /// the inner lookups propagates already wrapped, since this method adds no try block of its
        /// own.
        /// </summary>
        public bool checkForDocuments(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn, 
            string moduleName, string suppType, string requiredDocStatus)
        {
            List<string> absentDocument = new List<string>();
            List<McsDocumentDto> documentDtoList = new List<McsDocumentDto>();
            // A value of "Y" switches the check from "each required type must have a
            // non-outstanding document" to "no required type may have an outstanding document";
            // any other value, including null, selects the first rule.
            var collectAll = utilSettings.DocumentCollectionCollectedFlag;

            // Retrieve document list
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = getMcsDocumentRelIrpDtoList(accountNo, fleetNo, suppNo,
                    fleetExpYr, fleetExpMn, moduleName);


            // Only the invoice status widens the search: rows from modules "FLT" and "MLG" for the
            // same fleet keys are appended. If moduleName is itself "FLT" or "MLG", those rows
            // appear twice, which the Any checks below tolerate.
            if (requiredDocStatus == RequiredDocumentStatus.INVOICE)
            {
                // Fetch details through Fleet and Module
                var fltDocList = getMcsDocumentRelIrpDtoList(accountNo, fleetNo, suppNo,
                    fleetExpYr, fleetExpMn, "FLT");
                // Fetch details through Mileage and Module
                var mlgDocList = getMcsDocumentRelIrpDtoList(accountNo, fleetNo, suppNo,
                    fleetExpYr, fleetExpMn, "MLG");
                // Concatenate the list
                mcsDocumentRelIrpDtoList.AddRange(fltDocList);
                mcsDocumentRelIrpDtoList.AddRange(mlgDocList);
            }
            
            // Iterate the required document list from constants
            List<string> documentListRequired = RequiredDocumentList.getRequiredDocumnets(requiredDocStatus, suppType);

            // Fetch document details
            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
            {
                // The document number from each relation row is resolved to its document row, so
                // the status used below is the document's DocStatInd.
                McsDocumentDto mcsDocumentDto = getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                // The type is copied from the relation row because the required-list checks below
                // compare DocType on the document DTO.
                mcsDocumentDto.DocType = mcsDocumentRelIrpDto.DocType;
                documentDtoList.Add(mcsDocumentDto);
            }
            
            // Iterate the required docs
            foreach (string documentRequired in documentListRequired)
            {
                // The flag is tested inside the loop, so every required type is judged by the same
                // rule within one call.
                if (collectAll == "Y")
                {
                    // With "Y" and no fetched documents, no type is flagged and the method returns
                    // true even if types are required.
                    if (documentDtoList.Count > 0)
                    {
                        // Fetch if document is in outstanding or not
                        if (documentDtoList.Any(a => a.DocType.Equals(documentRequired)
                            && a.DocStatInd.Equals("O")))
                        {
                            // Example with "Y": required types A and B, fetched documents A with
                            // status "O" and B with status "S"; A is flagged and the result is
                            // false.
                            absentDocument.Add(documentRequired);
                        }
                    }
                }
                else
                {
                    // Fetch if document is in outstanding or not
                    if (!documentDtoList.Any(a => a.DocType.Equals(documentRequired)
                        && !a.DocStatInd.Equals("O")))
                    {
                        // Example without "Y": required A and B, fetched A with "S" only; B has no
                        // document at all, so it is flagged. A type whose only documents have
                        // status "O" is flagged too.
                        absentDocument.Add(documentRequired);
                    }
                }                
            }

            bool IsPermit;

            // Any flagged type makes the result false; an empty required list always yields true.
            if (absentDocument.Count > 0)
            {
                IsPermit = false;
            }
            else
            {
                IsPermit = true;
            }
            return IsPermit;
        }

        /// <summary>
        /// CPARS relation rows keyed by account, year, permit code, sequence, supplement, permit
        /// number, permit month and module, passed to the DAO in that order.
        /// </summary>
        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr,
            int year, string permitCd, int seqNbr, int suppNbr, string permitNo, short permitMm, string moduleName)
        {
            Applogger.debug("Entering DocumentServiceImpl.getMcsDocumentRelCparsDtoList()");

            var mcsDocCpars = new List<McsDocumentRelCparsDto>();
            try
            {
                mcsDocCpars = _McsDocumentRelCparsDao.getMcsDocumentRelCparsDtoList(accountNbr, year, permitCd, seqNbr, suppNbr, permitNo, permitMm,moduleName);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelCparsDtoList()" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelCparsDtoList()" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelCparsDtoList()");
            return mcsDocCpars;
        }

        /// <summary>
        /// Account-wide CPARS rows for one module, with no permit keys.
        /// </summary>
        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListForAccount(int accountNbr, string moduleName)
        {
            Applogger.debug("Entering DocumentServiceImpl.getMcsDocumentRelCparsDtoListForAccount()");

            var mcsDocCpars = new List<McsDocumentRelCparsDto>();
            try
            {
                mcsDocCpars = _McsDocumentRelCparsDao.getMcsDocumentRelCparsDtoListForAccount(accountNbr,moduleName);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelCparsDtoListForAccount()" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelCparsDtoListForAccount()" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelCparsDtoListForAccount()");
            return mcsDocCpars;
        }        

        /// <summary>
        /// Returns the DAO's answer for the fleet keys without changes; it stays false only when
        /// the DAO call throws, and then the exception is rethrown anyway.
        /// </summary>
        public bool CheckDocumentForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)
        {
            Applogger.debug("Entering DocumentServiceImpl.CheckDocumentForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)()");
            bool criteria = false;
            try
            {
                // Calls the five-key overload of GetAnyDocumentFromOutStanding;
                // CheckDocumentForCredentialForVehicle uses the overload that adds a vehicle id.
                criteria = _McsCommentRelIrpDao.GetAnyDocumentFromOutStanding(accountNo, fleetNo, suppNo, fleetExpYr, fleetExpMn);

            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.CheckDocumentForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.CheckDocumentForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)():" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.CheckDocumentForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)()");
            return criteria;
        }


        /// <summary>
        /// CheckDocumentOutStandingForCredential
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="suppNo"></param>
        /// <param name="fleetExpYr"></param>
        /// <param name="fleetExpMn"></param>
        /// <returns></returns>
        public bool CheckDocumentOutStandingForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)
        {
            Applogger.debug("Entering DocumentServiceImpl.CheckDocumentOutStandingForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)()");
            bool criteria = false;
            try
            {
                // Uses a separate DAO query, GetAnyDocumentFromOutStandingFrCred, for the same
                // five keys.
                criteria = _McsCommentRelIrpDao.GetAnyDocumentFromOutStandingFrCred(accountNo, fleetNo, suppNo, fleetExpYr, fleetExpMn);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.CheckDocumentOutStandingForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.CheckDocumentOutStandingForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)():" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.CheckDocumentOutStandingForCredential(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn)()");
            return criteria;
        }



        /// <summary>
        /// Single IRP relation row by document number, returned as the DAO gives it.
        /// </summary>
        public McsDocumentRelIrpDto getMcsDocumentRelIrpDto(int docNbr)
        {
            Applogger.debug("Entering DocumentServiceImpl.getMcsDocumentRelIrpDto()");

            McsDocumentRelIrpDto mcsDocumentRelIrpDto = null;
            try
            {
                mcsDocumentRelIrpDto = _McsDocumentRelIrpDao.getMcsDocumentRelIrpDto(docNbr);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDto():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDto():" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelIrpDto()");
            return mcsDocumentRelIrpDto;
        }

        /// <summary>
        /// Vehicle-level form of CheckDocumentForCredential; the extra vehId selects the
        /// six-argument DAO overload.
        /// </summary>
        public bool CheckDocumentForCredentialForVehicle(int accountNo, short fleetNo, short suppNo, short fleetExpYr, short fleetExpMn, int vehId)
        {
            Applogger.debug("Entering DocumentServiceImpl.CheckDocumentForCredentialForVehicle()");
            bool criteria = false;
            try
            {
                criteria = _McsCommentRelIrpDao.GetAnyDocumentFromOutStanding(accountNo, fleetNo, suppNo, fleetExpYr, fleetExpMn, vehId);

            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.CheckDocumentForCredentialForVehicle():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.CheckDocumentForCredentialForVehicle():" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.CheckDocumentForCredentialForVehicle()");
            return criteria;
        }

        /// <summary>
        /// Returns comment relation rows for an invoice. The logging and exception labels name
        /// McsCommentRelIrpDaoSql rather than this class, so search logs by that label.
        /// </summary>
        public List<McsCommentRelIrpDto> getDocumentListForInvoice(int accNo, short flNo,
            short flExpYr, short supNo, int vehId)
        {
            Applogger.debug("Entering McsCommentRelIrpDaoSql().getDocumentListForInvoice()");

            var mcsCommentRelIrp = new List<McsCommentRelIrpDto>();
            try
            {
                mcsCommentRelIrp = _McsCommentRelIrpDao.getDocumentListForInvoice(accNo, flNo, flExpYr, supNo, vehId);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in McsCommentRelIrpDaoSql().getDocumentListForInvoice():" + ee);
                throw new Exception("Exception in McsCommentRelIrpDaoSql().getDocumentListForInvoice():" + ee.Message, ee);
            }
            Applogger.debug("Exiting McsCommentRelIrpDaoSql().getDocumentListForInvoice()");
            return mcsCommentRelIrp;
        }

        /// <summary>
        /// Paged document tracking list. totalCount is passed by ref straight to the DAO, so its
        /// value after the call is whatever the DAO sets, independent of pageNbr and pageSize.
        /// </summary>
        public List<McsDocumentTrackingVO> getMcsDocumentTrackingVos(int accountNbr, int fltNbr, int year,
            int month, int suppNbr, int vehId, string documentStatus, string SortExpression,
            SortDirection SortDirection, int pageNbr, int pageSize, ref int totalCount)
        {
            Applogger.debug("Entering McsCommentRelIrpDaoSql().getMcsDocumentTrackingVos()");

            var mcsDocTrackVo = new List<McsDocumentTrackingVO>();
            try
            {
                mcsDocTrackVo = _McsDocumentRelIrpDao.getMcsDocumentTrackingVos(accountNbr, fltNbr, year, month, suppNbr,
                    vehId, documentStatus, SortExpression, SortDirection, pageNbr, pageSize, ref totalCount);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in McsCommentRelIrpDaoSql().getMcsDocumentTrackingVos():" + ee);
                throw new Exception("Exception in McsCommentRelIrpDaoSql().getMcsDocumentTrackingVos():" + ee.Message, ee);
            }
            Applogger.debug("Exiting McsCommentRelIrpDaoSql().getMcsDocumentTrackingVos()");
            return mcsDocTrackVo;
        }

        /// <summary>
        /// Unpaged search returning a DataSet. Nullable account and application numbers let callers
        /// leave those criteria out as far as the DAO honours null.
        /// </summary>
        public DataSet getDataSetForDocumentUpdateSearch(int? accountNbr, string permitCd, int? applicationNbr, string legalName)
        {
            Applogger.debug("Entering in DocumentServiceImpl.getDataSetForDocumentUpdateSearch()");
            var dataSet = new DataSet();
            try
            {
                dataSet = _McsDocumentRelCparsDao.getDataSetForDocumentUpdateSearch(accountNbr, permitCd, applicationNbr, legalName);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getDataSetForDocumentUpdateSearch():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getDataSetForDocumentUpdateSearch():" + ee.Message, ee);
            }
            Applogger.debug("Ending in DocumentServiceImpl.getDataSetForDocumentUpdateSearch()");
            return dataSet;
        }

        /// <summary>
        /// Paged overload of the same search: it adds DBA name, start index, sort and page size,
        /// and returns the overall row count through totalCount.
        /// </summary>
        public DataSet getDataSetForDocumentUpdateSearch(int? accountNbr, string permitCd, int? applicationNbr, string legalName, string dbaName,
                                                        int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            Applogger.debug("Entering in DocumentServiceImpl.getDataSetForDocumentUpdateSearch()");
            var dataSet = new DataSet();
            try
            {
                dataSet = _McsDocumentRelCparsDao.getDataSetForDocumentUpdateSearch(accountNbr, permitCd, applicationNbr, legalName, dbaName, currentindex, sortExpression,
                    SortDirection, count, ref totalCount);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getDataSetForDocumentUpdateSearch():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getDataSetForDocumentUpdateSearch():" + ee.Message, ee);
            }
            Applogger.debug("Ending in DocumentServiceImpl.getDataSetForDocumentUpdateSearch()");
            return dataSet;
        }

        /// <summary>
        /// IFTA relation row by document number; it starts from null, so a missing row comes back
        /// as whatever the DAO returns.
        /// </summary>
        public McsDocumentRelIftaDto getMcsDocumentRelIftaDtoByDocNbr(int DocumentNbr)
        {
            Applogger.debug("Entering in DocumentServiceImpl.getMcsDocumentRelIftaDtoByDocNbr()");
            McsDocumentRelIftaDto mcsDocRelIftaDto = null;
            try
            {
                mcsDocRelIftaDto = _McsDocumentRelIftaDao.getMcsDocumentRelIftaDtoByDocNbr(DocumentNbr);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelIftaDtoByDocNbr():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelIftaDtoByDocNbr():" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelIftaDtoByDocNbr()");
            return mcsDocRelIftaDto;
        }

        /// <summary>
        /// IFTA relation rows for one tax return, identified by account, fleet, return year,
        /// quarter, amendment number, fuel type and module.
        /// </summary>
        public List<McsDocumentRelIftaDto> getMcsDocumentRelIftaDtoByTaxReturn(int can, int fleetNbr, int returnYear,
            int returnQtr, int amendmentNbr, string FuelType, string moduleName)
        {
            Applogger.debug("Entering in DocumentServiceImpl.getMcsDocumentRelIftaDtoByTaxReturn()");
            List<McsDocumentRelIftaDto> mcsDocRelIftaDtoList = null;
            try
            {
                mcsDocRelIftaDtoList = _McsDocumentRelIftaDao.getMcsDocumentRelIftaDtoByTaxReturn(can, fleetNbr,
                    returnYear, returnQtr, amendmentNbr, FuelType, moduleName);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelIftaDtoByTaxReturn():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelIftaDtoByTaxReturn():" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelIftaDtoByTaxReturn()");
            return mcsDocRelIftaDtoList;
        }

        /// <summary>
        /// IFTA relation rows for a supplement; the year argument is the fleet expiry year in
        /// four-digit form.
        /// </summary>
        public List<McsDocumentRelIftaDto> getMcsDocumentRelIftaDtoBySupplement(int can, int fleetNbr,
            int flExpCCyy, int supplementNbr, string moduleName)
        {
            Applogger.debug("Entering in DocumentServiceImpl.getMcsDocumentRelIftaDtoBySupplement()");
            List<McsDocumentRelIftaDto> mcsDocRelIftaDtoList = null;
            try
            {
                mcsDocRelIftaDtoList =  _McsDocumentRelIftaDao.getMcsDocumentRelIftaDtoBySupplement(can, fleetNbr,flExpCCyy, supplementNbr, moduleName);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelIftaDtoBySupplement():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelIftaDtoBySupplement():" + ee.Message, ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelIftaDtoBySupplement()");
            return mcsDocRelIftaDtoList;
        }

        /// <summary>
        /// Paged supplement search; outstandingOnlyF and the sort and paging values pass to the DAO
        /// unchanged, and totalCount comes back by ref.
        /// </summary>
        public DataSet getDataSetForDocumentUpdateSearchBySupplement(int can, int fleetNo, int flExpCcyy, int supNo, int tin, string outstandingOnlyF, string sortExpression, SortDirection sortDirection, 
            int currentIndex, int count, ref int totalCount)
        {
            Applogger.debug("Entering in DocumentServiceImpl.getDataSetForDocumentUpdateSearchBySupplement()");
            var dataSet = new DataSet();
            try
            {
                dataSet = _McsDocumentRelIftaDao.getDataSetForDocumentUpdateSearchBySupplement(can, fleetNo, flExpCcyy, supNo, tin, outstandingOnlyF, sortExpression, sortDirection, 
                                                                                                    currentIndex, count, ref totalCount);
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getDataSetForDocumentUpdateSearchBySupplement():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getDataSetForDocumentUpdateSearchBySupplement():" + ee.Message, ee);
            }
            Applogger.debug("Ending in DocumentServiceImpl.getDataSetForDocumentUpdateSearchBySupplement()");
            return dataSet;
        }

        #region MUE_DMS_BRIDGE
        /// <summary>
        /// getDmsRedirectionUrlForScan
        /// </summary>
        /// <param name="context"></param>
        /// <param name="documents"></param>
        /// <param name="appType"></param>
        /// <param name="module"></param>
        /// <param name="moduleKey"></param>
        /// <param name="dmsRedirectionUrl"></param>
        /// <returns></returns>
        public AppErrors getDmsRedirectionUrlForScan(SessionContext context, List<McsDocumentDto> documents,
            string appType, string module, string moduleKey, out string dmsRedirectionUrl)
        {
            // Builds a direct DMS URL. The later overloads build a popup script through
            // getDMSUrlPopup instead.
            Applogger.debug("Entering in DocumentServiceImpl.getDmsRedirectionUrlForScan()");
            // Errors are collected here rather than thrown; a non-empty result with an empty
            // dmsRedirectionUrl means nothing was queued.
            var appErrors = new AppErrors();
            
            // Assigned first so the out value is defined on every path that returns normally.
            dmsRedirectionUrl = string.Empty;

            try
            {
                // For Oustanding or Satisfied for Edit Document Only
                var filteredDocuments = documents.Where(a => a.DocStatInd.equalsIgnoreCaseOr(new String[] { 
                    Constants.DocumentStatus.SATISFIED, Constants.DocumentStatus.OUTSTANDING })).ToList();

                // Created before the count check but only filled and sent when at least one
                // document qualifies.
                var documentQueueUpdateRequestDto = new DocumentScanQueueUpdateRequestDto();

                // When no document is satisfied or outstanding, no connector call is made and only
                // the GEN1447 message is returned.
                if (filteredDocuments.Count > 0)
                {
                    documentQueueUpdateRequestDto.Context = context;
                    // Comparison ignores case, so "irp" and "IRP" both map to "IRP"; an app type
                    // matching none of the three leaves AppType and SupplementType at the DTO
                    // defaults.
                    if (appType.equalsIgnoreCase("ENT"))
                    {
                        documentQueueUpdateRequestDto.AppType = "ENT";
                        // Enterprise requests always carry the fixed supplement type "NCS".
                        documentQueueUpdateRequestDto.SupplementType = "NCS";
                    }
                    else if (appType.equalsIgnoreCase("IRP"))
                    {
                        documentQueueUpdateRequestDto.AppType = "IRP";
                        // For IRP the supplement type is the session's IrpFunction, and for IFTA
                        // below it is the session's SuppType.
                        documentQueueUpdateRequestDto.SupplementType = context.IrpFunction;
                    }
                    else if (appType.equalsIgnoreCase("IFTA"))
                    {
                        documentQueueUpdateRequestDto.AppType = "IFTA";
                        documentQueueUpdateRequestDto.SupplementType = context.SuppType;
                    }

                    documentQueueUpdateRequestDto.Can = context.AccountNumber;
                    documentQueueUpdateRequestDto.AccountName = context.RegistrantName;
                    // Convert.ToInt32 turns a null FleetNumber into 0 and throws on non-numeric
                    // text, which then surfaces through the catch block as the wrapped Exception.
                    documentQueueUpdateRequestDto.FleetNo = Convert.ToInt32(context.FleetNumber);
                    documentQueueUpdateRequestDto.FleetExpCcYy = context.FleetExpCcYy;
                    documentQueueUpdateRequestDto.SuppNo = context.SupplementNbr;
                    documentQueueUpdateRequestDto.TIN = context.Tin;
                    documentQueueUpdateRequestDto.USDOT = StringUtil.numberToString(context.UsdotNo);
                    documentQueueUpdateRequestDto.Module = context.ModuleName;
                    // module and moduleKey become the unique-id type and value that the queue
                    // entries are filed under.
                    documentQueueUpdateRequestDto.UniqueIdType = module;
                    documentQueueUpdateRequestDto.UniqueId = moduleKey;
                    documentQueueUpdateRequestDto.Jur = utilSettings.BaseJuris;
                    // The token is left empty in the request body; the token used for the redirect
                    // comes from getTokenId when the URL is built.
                    documentQueueUpdateRequestDto.TokenId = "";                    
                    // Each qualifying document becomes one detail with QueueId 0; the response is
                    // expected to return the assigned ids in DocumentDetails.
                    documentQueueUpdateRequestDto.DocumentDetails = filteredDocuments.Select(a => new DocumentScanQueueUpdateDocDetailDto()
                        {
                            DocStatusInd = a.DocStatInd,
                            DocRefNbr = a.DocRefNbr,
                            DocType = a.DocType,
                            QueueId = 0
                        }).ToList();

                    // The user id goes both into UNAME and, through the context, into the request
                    // DTO.
                    var uicInput = new UICInput()
                    {
                        InterfaceName = "DMS",
                        OperationName = "InsertToScanDocQueue",
                        ParameterDto = documentQueueUpdateRequestDto,
                        UNAME = context.UserId
                    };

                    var uicOutput = _iUICConnectorQueryService.execute(uicInput, context);

                    var base64Encoder = new Base64Encoder();

                    // Both the output and its ResponseDto must exist before the response is cast;
                    // the cast throws if the connector returns a different DTO type.
                    if (uicOutput != null && uicOutput.ResponseDto != null)
                    {
                        var response = (DocumentScanQueueUpdateResponseDto)uicOutput.ResponseDto;

                        // extractErrors returning non-null marks the call as failed; all of the
                        // connector's AppErrors are then copied, not only the extracted ones.
                        var errors = appUtil.extractErrors(uicOutput.AppErrors);

                        if (errors != null)
                        {
                            appErrors.addAppErrors(uicOutput.AppErrors);
                        }
                        else
                        {
                            // Queue ids are kept in response order and later joined with commas,
                            // e.g. ids 501 and 502 become "501,502" before encoding.
                            var queueIdArray = response.DocumentDetails.Select(a => a.QueueId.ToString()).ToArray();

                            // Times are current zone time minus and plus RequestTimeOut seconds in
                            // ddMMyyyyHHmmss form; with 300 seconds and 10:00:00, the window is
                            // 09:55:00 to 10:05:00 that day. Encrypted values are URL-encoded,
                            // while Base64Encoder values are appended as they are.
                            dmsRedirectionUrl = string.Concat(utilSettings.DMSUrl, "?fromWeb=Y&uId=",
                                System.Web.HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(context.UserId)),
                               "&startTime=", System.Web.HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(appUtil.getTimeAccordingToTimeZone().AddSeconds(utilSettings.RequestTimeOut * -1).ToString("ddMMyyyyHHmmss"))),
                               "&endTime=", System.Web.HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(appUtil.getTimeAccordingToTimeZone().AddSeconds(utilSettings.RequestTimeOut).ToString("ddMMyyyyHHmmss"))),
                               "&tokenId=", System.Web.HttpUtility.UrlEncode(_ServiceUtil.getTokenId()),
                               "&opr=", base64Encoder.getEncoded("QUEUE"),
                               "&returnUrl=", base64Encoder.getEncoded(utilSettings.AppUrl + "General/ProcessRequest/DMSReceiver?a=Y"),
                                "&queueIdArray=", base64Encoder.getEncoded(queueIdArray.join(",")),
                                "&userLocationId=", base64Encoder.getEncoded(context.LocId.ToString()),
                                "&encryptionMethod=", base64Encoder.getEncoded("C"));
                        }
                    }
                    else
                    {
                        // Reached when the output or its ResponseDto is null; the connector's
                        // AppErrors are copied into the result.
                        appErrors.addAppErrors(uicOutput.AppErrors);
                    }
                }
                else
                {
                    // GEN1447 is the message used whenever no document qualifies for the queue.
                    appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1447));
                }
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getDmsRedirectionUrlForScan():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getDmsRedirectionUrlForScan():" + ee.Message, ee);
            }
            Applogger.debug("Ending in DocumentServiceImpl.getDmsRedirectionUrlForScan()");
            return appErrors;
        }

        /// <summary>
        /// The DocumentsVo overload is the only one that accepts "O/O" and "AT". It writes queue
        /// ids back onto the caller's list, and the ref keyword adds nothing because the list
        /// object itself is changed.
        /// </summary>
        public AppErrors getDmsRedirectionUrlForScanUsingWebService(SessionContext context,
            string appType, string module, string moduleKey, out string dmsRedirectionUrl, ref List<DocumentsVo> documents)
        {
            Applogger.debug("Entering in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService()");
            var appErrors = new AppErrors();

            dmsRedirectionUrl = string.Empty;

            try
            {
                // The client record is fetched on every call, but only the "O/O" branch reads it;
                // a failed fetch still aborts the whole method through the catch block.
                var entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(context.Can);

                // For Oustanding or Satisfied for Edit Document Only
                var filteredDocuments = documents.Where(a => a.Status.equalsIgnoreCaseOr(new String[] { 
                    Constants.DocumentStatus.SATISFIED, Constants.DocumentStatus.OUTSTANDING })).ToList();

                var documentQueueUpdateRequestDto = new DocumentScanQueueUpdateRequestDto();

                if (filteredDocuments.Count > 0)
                {
                    documentQueueUpdateRequestDto.Context = context;
                    // Unlike getDmsRedirectionUrlForScan, SupplementType is not set here for ENT,
                    // IRP, IFTA or AT; only the "O/O" branch fills it.
                    if (appType.equalsIgnoreCase("ENT"))
                    {
                        documentQueueUpdateRequestDto.AppType = "ENT";                        
                    }
                    else if (appType.equalsIgnoreCase("IRP"))
                    {
                        documentQueueUpdateRequestDto.AppType = "IRP";                        
                    }
                    else if (appType.equalsIgnoreCase("O/O"))
                    {
                        documentQueueUpdateRequestDto.AppType = "O/O";                        
                    }
                    else if (appType.equalsIgnoreCase("IFTA"))
                    {
                        documentQueueUpdateRequestDto.AppType = "IFTA";                        
                    }
                    else if (appType.equalsIgnoreCase("AT"))
                    {
                        documentQueueUpdateRequestDto.AppType = "AT";                        
                    }

                    // For "O/O" the fleet fields carry permit data instead: application number as
                    // fleet number, permit code as supplement type, DBA name as account name and
                    // permit year as expiry year.
                    if (appType.equalsIgnoreCase("O/O"))
                    {
                        documentQueueUpdateRequestDto.FleetNo = context.ApplNbr;
                        documentQueueUpdateRequestDto.SupplementType = context.PermitCd;
                        documentQueueUpdateRequestDto.AccountName = context.DbaName;
                        // Convert.ToInt16 throws for a permit year that does not fit a short or is
                        // not numeric.
                        documentQueueUpdateRequestDto.FleetExpCcYy = Convert.ToInt16(context.PermitYear);
                        // The USDOT field takes the enterprise client's NscNo here instead of the
                        // session's UsdotNo.
                        documentQueueUpdateRequestDto.USDOT = entClientDto.NscNo;
                    }
                    else
                    {
                        documentQueueUpdateRequestDto.AccountName = context.RegistrantName;
                        documentQueueUpdateRequestDto.FleetNo = Convert.ToInt32(context.FleetNumber);
                        documentQueueUpdateRequestDto.FleetExpCcYy = context.FleetExpCcYy;
                        documentQueueUpdateRequestDto.USDOT = StringUtil.numberToString(context.UsdotNo);
                    }

                    documentQueueUpdateRequestDto.Can = context.AccountNumber;                    
                    documentQueueUpdateRequestDto.SuppNo = context.SupplementNbr;
                    documentQueueUpdateRequestDto.TIN = context.Tin;
                    documentQueueUpdateRequestDto.Module = context.ModuleName;
                    documentQueueUpdateRequestDto.UniqueIdType = module;
                    documentQueueUpdateRequestDto.UniqueId = moduleKey;
                    documentQueueUpdateRequestDto.Jur = utilSettings.BaseJuris;
                    documentQueueUpdateRequestDto.TokenId = "";
                    // Filtering and mapping use Status, DocumentRefNo and DocumentCode, the fields
                    // convertToDocumentsVo fills.
                    documentQueueUpdateRequestDto.DocumentDetails = filteredDocuments.Select(a => new DocumentScanQueueUpdateDocDetailDto()
                    {
                        DocStatusInd = a.Status,
                        DocRefNbr = a.DocumentRefNo.trimToEmpty().isBlank() ? 0 : a.DocumentRefNo.ConvertToLongInt(),
                        DocType = a.DocumentCode,
                        QueueId = 0
                    }).ToList();

                    var uicInput = new UICInput()
                    {
                        InterfaceName = "DMS",
                        OperationName = "InsertToScanDocQueue",
                        ParameterDto = documentQueueUpdateRequestDto,
                        UNAME = context.UserId
                    };

                    var uicOutput = _iUICConnectorQueryService.execute(uicInput, context);

                    var base64Encoder = new Base64Encoder();

                    if (uicOutput != null && uicOutput.ResponseDto != null)
                    {
                        var response = (DocumentScanQueueUpdateResponseDto)uicOutput.ResponseDto;

                        // Same failure test as the other scan methods: a non-null extractErrors
                        // result copies all connector errors and skips the queue-id copy and the
                        // script.
                        var errors = appUtil.extractErrors(uicOutput.AppErrors);

                        if (errors != null)
                        {
                            appErrors.addAppErrors(uicOutput.AppErrors);
                        }
                        else
                        {
                            // Kept in response order for the popup's queueIdArray parameter.
                            var queueIdArray = response.DocumentDetails.Select(a => a.QueueId.ToString()).ToArray();

                            // Assigning QueueId to documentsVo
                            foreach (var documentQueue in response.DocumentDetails)
                            {
                                // The loop runs over the full caller list, not the filtered one,
                                // and matches on document code ignoring case, stopping at the
                                // first hit. When two documents share a code, each detail with
                                // that code writes to the first of them only.
                                foreach (var document in documents)
                                {
                                    if (document.DocumentCode.equalsIgnoreCase(documentQueue.DocType))
                                    {
                                        document.QueueId = documentQueue.QueueId;
                                        break;
                                    }
                                }
                            }                                       
                          
                            // pId and documentNo are passed empty, so getDMSUrlPopup leaves those
                            // parameters out; the result is a script call, not a plain URL.
                            dmsRedirectionUrl = getDMSUrlPopup("Y", context.UserId,
                                context.LocId, string.Empty, "QUEUE", queueIdArray, string.Empty);
                        }
                    }
                    else
                    {
                        appErrors.addAppErrors(uicOutput.AppErrors);
                    }
                }
                else
                {
                    appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1447));
                }
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService():" + ee.Message, ee);
            }
            Applogger.debug("Ending in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService()");
            return appErrors;
        }

        /// <summary>
        /// Overload for McsDocumentDto lists that accepts ENT, IRP and IFTA. Queue ids are written
        /// onto the DTOs in mcsDocumentDtoList and matched on DocType.
        /// </summary>
        public AppErrors getDmsRedirectionUrlForScanUsingWebService(SessionContext context,
            string appType, string module, string moduleKey, out string dmsRedirectionUrl,
            ref List<McsDocumentDto> mcsDocumentDtoList, ref List<McsDocumentRelIrpDto> mcsDocumentRelIRPDtoList)
        {
            Applogger.debug("Entering in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService()");
            var appErrors = new AppErrors();

            dmsRedirectionUrl = string.Empty;

            try
            {
                // For Oustanding or Satisfied for Edit Document Only
                var filteredDocuments = mcsDocumentDtoList.Where(a => a.DocStatInd.equalsIgnoreCaseOr(new String[] { 
                    Constants.DocumentStatus.SATISFIED, Constants.DocumentStatus.OUTSTANDING })).ToList();

                // Filled from the session just like getDmsRedirectionUrlForScan, but with no
                // supplement type.
                var documentQueueUpdateRequestDto = new DocumentScanQueueUpdateRequestDto();

                if (filteredDocuments.Count > 0)
                {
                    documentQueueUpdateRequestDto.Context = context;
                    if (appType.equalsIgnoreCase("ENT"))
                    {
                        documentQueueUpdateRequestDto.AppType = "ENT";                        
                    }
                    else if (appType.equalsIgnoreCase("IRP"))
                    {
                        documentQueueUpdateRequestDto.AppType = "IRP";                        
                    }
                    else if (appType.equalsIgnoreCase("IFTA"))
                    {
                        documentQueueUpdateRequestDto.AppType = "IFTA";                        
                    }

                    documentQueueUpdateRequestDto.Can = context.AccountNumber;
                    documentQueueUpdateRequestDto.AccountName = context.RegistrantName;
                    documentQueueUpdateRequestDto.FleetNo = Convert.ToInt32(context.FleetNumber);
                    documentQueueUpdateRequestDto.FleetExpCcYy = context.FleetExpCcYy;
                    documentQueueUpdateRequestDto.SuppNo = context.SupplementNbr;
                    documentQueueUpdateRequestDto.TIN = context.Tin;
                    documentQueueUpdateRequestDto.USDOT = StringUtil.numberToString(context.UsdotNo);
                    documentQueueUpdateRequestDto.Module = context.ModuleName;
                    documentQueueUpdateRequestDto.UniqueIdType = module;
                    documentQueueUpdateRequestDto.UniqueId = moduleKey;
                    documentQueueUpdateRequestDto.Jur = utilSettings.BaseJuris;
                    documentQueueUpdateRequestDto.TokenId = "";
                    // DocRefNbr is copied as stored on the DTO, with no blank-text handling.
                    documentQueueUpdateRequestDto.DocumentDetails = filteredDocuments.Select(a => new DocumentScanQueueUpdateDocDetailDto()
                    {
                        DocStatusInd = a.DocStatInd,
                        DocRefNbr = a.DocRefNbr,
                        DocType = a.DocType,
                        QueueId = 0
                    }).ToList();

                    var uicInput = new UICInput()
                    {
                        InterfaceName = "DMS",
                        OperationName = "InsertToScanDocQueue",
                        ParameterDto = documentQueueUpdateRequestDto,
                        UNAME = context.UserId
                    };

                    var uicOutput = _iUICConnectorQueryService.execute(uicInput, context);

                    var base64Encoder = new Base64Encoder();

                    if (uicOutput != null && uicOutput.ResponseDto != null)
                    {
                        var response = (DocumentScanQueueUpdateResponseDto)uicOutput.ResponseDto;

                        // A non-null extraction marks failure, and then the caller's list keeps
                        // its existing queue ids.
                        var errors = appUtil.extractErrors(uicOutput.AppErrors);

                        if (errors != null)
                        {
                            appErrors.addAppErrors(uicOutput.AppErrors);
                        }
                        else
                        {
                            var queueIdArray = response.DocumentDetails.Select(a => a.QueueId.ToString()).ToArray();

                            // Assigning QueueId to documentsVo
                            foreach (var documentQueue in response.DocumentDetails)
                            {
                                // As in the DocumentsVo overload, the match runs over the whole
                                // unfiltered list and stops at the first DTO whose DocType equals
                                // the returned type, ignoring case.
                                foreach (var document in mcsDocumentDtoList)
                                {
                                    if (document.DocType.equalsIgnoreCase(documentQueue.DocType))
                                    {
                                        document.QueueId = documentQueue.QueueId;
                                        break;
                                    }
                                }
                            }   
                            
                            dmsRedirectionUrl = getDMSUrlPopup("Y", context.UserId,
                                context.LocId, string.Empty, "QUEUE", queueIdArray, string.Empty);
                        }
                    }
                    else
                    {
                        appErrors.addAppErrors(uicOutput.AppErrors);
                    }
                }
                else
                {
                    appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1447));
                }
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService():" + ee.Message, ee);
            }
            Applogger.debug("Ending in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService()");
            return appErrors;
        }


        /// <summary>
        /// getDmsRedirectionUrlForScanUsingWebService
        /// </summary>
        /// <param name="context"></param>
        /// <param name="dmsRedirectionUrl"></param>
        /// <param name="mcsDocumentTrackingVOList"></param>
        /// <returns></returns>
        public AppErrors getDmsRedirectionUrlForScanUsingWebService(SessionContext context,
            out string dmsRedirectionUrl,
            ref List<McsDocumentTrackingVO> mcsDocumentTrackingVOList)
        {
            // Sends one queue request per distinct VIN and then builds a single popup for every
            // queue id returned.
            Applogger.debug("Entering in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService()");
            var appErrors = new AppErrors();
            dmsRedirectionUrl = string.Empty;
            // Collects queue ids across every VIN whose request succeeded; a VIN that fails adds
            // errors but does not stop the others.
            var queueIdArray = new List<string>();
            try
            {
                // Unique VIN
                foreach (var vin in mcsDocumentTrackingVOList.Select(a=> a.Vin).Distinct())
                {
                    // Fetching all dto's with similar VIN's
                    var mcsDocumentTrackingVOListFilteredByVin = mcsDocumentTrackingVOList.Where(a => a.Vin == vin).ToList();

                    // Groups preserve list order, and a null Vin forms its own group because
                    // equality with null is used for the match.
                    if (mcsDocumentTrackingVOListFilteredByVin.Count > 0)
                    {
                        // Fetching all document dto's with similar VIN's with Required Status
                        var mcsDocumentTrackingVOListFilteredByVinAndDocStatus = mcsDocumentTrackingVOListFilteredByVin.Where(a => ((McsDocumentRelIrpDto)a).DocStatus.equalsIgnoreCaseOr(new String[] {
                            Constants.DocumentStatus.SATISFIED, Constants.DocumentStatus.OUTSTANDING })).ToList();

                        var documentQueueUpdateRequestDto = new DocumentScanQueueUpdateRequestDto();

                        // A VIN whose documents are all outside the two statuses is skipped
                        // without any error being recorded.
                        if (mcsDocumentTrackingVOListFilteredByVinAndDocStatus.Count > 0)
                        {
                            documentQueueUpdateRequestDto.Context = context;                           
                            // The app type is always "IRP" and the unique id is always the VIN,
                            // whatever module the session is in.
                            documentQueueUpdateRequestDto.AppType = "IRP";                                                       
                            documentQueueUpdateRequestDto.Can = context.AccountNumber;
                            documentQueueUpdateRequestDto.AccountName = context.RegistrantName;
                            documentQueueUpdateRequestDto.FleetNo = Convert.ToInt32(context.FleetNumber);
                            documentQueueUpdateRequestDto.FleetExpCcYy = context.FleetExpCcYy;
                            documentQueueUpdateRequestDto.SuppNo = context.SupplementNbr;
                            // TIN and USDOT come from the first qualifying tracking row of the
                            // VIN, not from the session, so rows with differing values for one VIN
                            // send only the first.
                            documentQueueUpdateRequestDto.TIN = mcsDocumentTrackingVOListFilteredByVinAndDocStatus[0].Tin;
                            documentQueueUpdateRequestDto.USDOT = StringUtil.numberToString(mcsDocumentTrackingVOListFilteredByVinAndDocStatus[0].UsdotNo);                           
                            documentQueueUpdateRequestDto.Module = context.ModuleName;
                            documentQueueUpdateRequestDto.UniqueIdType = "VIN";
                            documentQueueUpdateRequestDto.UniqueId = vin;
                            documentQueueUpdateRequestDto.Jur = utilSettings.BaseJuris;
                            documentQueueUpdateRequestDto.TokenId = "";
                            // Every element is cast to McsDocumentRelIrpDto for status, reference
                            // and type, so each tracking object must be of that runtime type or
                            // the cast throws and the whole call fails.
                            documentQueueUpdateRequestDto.DocumentDetails = mcsDocumentTrackingVOListFilteredByVinAndDocStatus.Select(a => new DocumentScanQueueUpdateDocDetailDto()
                            {
                                DocStatusInd = ((McsDocumentRelIrpDto)a).DocStatus,
                                DocRefNbr = ((McsDocumentRelIrpDto)a).DocRefNbr,
                                DocType = ((McsDocumentRelIrpDto)a).DocType,
                                QueueId = 0
                            }).ToList();

                            var uicInput = new UICInput()
                            {
                                InterfaceName = "DMS",
                                OperationName = "InsertToScanDocQueue",
                                ParameterDto = documentQueueUpdateRequestDto,
                                UNAME = context.UserId
                            };

                            // One connector call per qualifying VIN, e.g. three VINs give three
                            // InsertToScanDocQueue requests and one combined list of queue ids.
                            var uicOutput = _iUICConnectorQueryService.execute(uicInput, context);                        

                            if (uicOutput != null && uicOutput.ResponseDto != null)
                            {
                                var response = (DocumentScanQueueUpdateResponseDto)uicOutput.ResponseDto;

                                var errors = appUtil.extractErrors(uicOutput.AppErrors);

                                if (errors != null)
                                {
                                    appErrors.addAppErrors(uicOutput.AppErrors);
                                }
                                else
                                {
                                    var queueIdList = response.DocumentDetails.Select(a => a.QueueId.ToString()).ToList();

                                    // Appends in VIN order, so the final popup lists queue ids
                                    // grouped by VIN as they were first seen.
                                    queueIdArray.AddRange(queueIdList);

                                    // Assigning QueueId to documentsVo
                                    foreach (var documentQueue in response.DocumentDetails)
                                    {
                                        // Queue ids are written only onto rows of the current VIN,
                                        // matched on DocType ignoring case and stopping at the
                                        // first hit.
                                        foreach (var document in mcsDocumentTrackingVOListFilteredByVin)
                                        {
                                            if (((McsDocumentRelIrpDto)document).DocType.equalsIgnoreCase(documentQueue.DocType))
                                            {
                                                document.QueueId = documentQueue.QueueId;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A null output or ResponseDto for one VIN adds that call's errors
                                // and moves on to the next VIN.
                                appErrors.addAppErrors(uicOutput.AppErrors);
                            }
                        }
                    }
                }

                // Check if the queue list has entries or not
                if (queueIdArray.Count > 0)
                {
                    var base64Encoder = new Base64Encoder();

                    // With no collected ids the script stays empty; callers must check both the
                    // errors and an empty string.
                    var queueIdArrayFiltered = queueIdArray.ToArray();

                    dmsRedirectionUrl = getDMSUrlPopup("Y", context.UserId,
                                context.LocId, string.Empty, "QUEUE", queueIdArrayFiltered, 
                                string.Empty);
                }
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService():" + ee.Message, ee);
            }
            Applogger.debug("Ending in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService()");
            return appErrors;
        }

        /// <summary>
        /// IFTA relation overload with the same flow as the IRP relation overload: it filters,
        /// sends, writes queue ids onto mcsDocumentDtoList and builds a popup script.
        /// </summary>
        public AppErrors getDmsRedirectionUrlForScanUsingWebService(SessionContext context,
            string appType, string module, string moduleKey, out string dmsRedirectionUrl,
            ref List<McsDocumentDto> mcsDocumentDtoList, ref List<McsDocumentRelIftaDto> mcsDocumentRelIftaDtoList)
        {
            Applogger.debug("Entering in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService()");
            var appErrors = new AppErrors();

            dmsRedirectionUrl = string.Empty;

            try
            {
                // For Oustanding or Satisfied for Edit Document Only
                var filteredDocuments = mcsDocumentDtoList.Where(a => a.DocStatInd.equalsIgnoreCaseOr(new String[] { 
                    Constants.DocumentStatus.SATISFIED, Constants.DocumentStatus.OUTSTANDING })).ToList();

                var documentQueueUpdateRequestDto = new DocumentScanQueueUpdateRequestDto();

                if (filteredDocuments.Count > 0)
                {
                    documentQueueUpdateRequestDto.Context = context;
                    if (appType.equalsIgnoreCase("ENT"))
                    {
                        documentQueueUpdateRequestDto.AppType = "ENT";                        
                    }
                    else if (appType.equalsIgnoreCase("IRP"))
                    {
                        documentQueueUpdateRequestDto.AppType = "IRP";                        
                    }
                    else if (appType.equalsIgnoreCase("IFTA"))
                    {
                        documentQueueUpdateRequestDto.AppType = "IFTA";                        
                    }

                    documentQueueUpdateRequestDto.Can = context.AccountNumber;
                    documentQueueUpdateRequestDto.AccountName = context.RegistrantName;
                    documentQueueUpdateRequestDto.FleetNo = Convert.ToInt32(context.FleetNumber);
                    documentQueueUpdateRequestDto.FleetExpCcYy = context.FleetExpCcYy;
                    documentQueueUpdateRequestDto.SuppNo = context.SupplementNbr;
                    // Session TIN and USDOT are used, unlike the VIN overload, which reads them
                    // from the documents.
                    documentQueueUpdateRequestDto.TIN = context.Tin;
                    documentQueueUpdateRequestDto.USDOT = StringUtil.numberToString(context.UsdotNo);
                    documentQueueUpdateRequestDto.Module = context.ModuleName;
                    documentQueueUpdateRequestDto.UniqueIdType = module;
                    documentQueueUpdateRequestDto.UniqueId = moduleKey;
                    documentQueueUpdateRequestDto.Jur = utilSettings.BaseJuris;
                    documentQueueUpdateRequestDto.TokenId = "";
                    documentQueueUpdateRequestDto.DocumentDetails = filteredDocuments.Select(a => new DocumentScanQueueUpdateDocDetailDto()
                    {
                        DocStatusInd = a.DocStatInd,
                        DocRefNbr = a.DocRefNbr,
                        DocType = a.DocType,
                        QueueId = 0
                    }).ToList();

                    var uicInput = new UICInput()
                    {
                        InterfaceName = "DMS",
                        OperationName = "InsertToScanDocQueue",
                        ParameterDto = documentQueueUpdateRequestDto,
                        UNAME = context.UserId
                    };

                    var uicOutput = _iUICConnectorQueryService.execute(uicInput, context);

                    var base64Encoder = new Base64Encoder();

                    // A null output or ResponseDto goes to the else branch, where the connector's
                    // AppErrors are copied and no script is built.
                    if (uicOutput != null && uicOutput.ResponseDto != null)
                    {
                        var response = (DocumentScanQueueUpdateResponseDto)uicOutput.ResponseDto;

                        var errors = appUtil.extractErrors(uicOutput.AppErrors);

                        if (errors != null)
                        {
                            appErrors.addAppErrors(uicOutput.AppErrors);
                        }
                        else
                        {
                            var queueIdArray = response.DocumentDetails.Select(a => a.QueueId.ToString()).ToArray();

                            // Assigning QueueId to documentsVo
                            foreach (var documentQueue in response.DocumentDetails)
                            {
                                // Matching runs over the whole mcsDocumentDtoList, including
                                // documents the status filter left out of the request.
                                foreach (var document in mcsDocumentDtoList)
                                {
                                    if (document.DocType.equalsIgnoreCase(documentQueue.DocType))
                                    {
                                        document.QueueId = documentQueue.QueueId;
                                        break;
                                    }
                                }
                            }                            

                            // Passes empty pId and documentNo so those parameters are omitted from
                            // the popup request.
                            dmsRedirectionUrl = getDMSUrlPopup("Y", context.UserId,
                                context.LocId, string.Empty, "QUEUE", queueIdArray, string.Empty);
                        }
                    }
                    else
                    {
                        appErrors.addAppErrors(uicOutput.AppErrors);
                    }
                }
                else
                {
                    appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1447));
                }
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService():" + ee.Message, ee);
            }
            Applogger.debug("Ending in DocumentServiceImpl.getDmsRedirectionUrlForScanUsingWebService()");
            return appErrors;
        }

        /// <summary>
        /// getDmsRedirectionUrlForView
        /// </summary>
        /// <param name="context"></param>
        /// <param name="documentNo"></param>
        /// <param name="dmsRedirectionUrl"></param>
        /// <returns></returns>
        public AppErrors getDmsRedirectionUrlForView(SessionContext context, long documentNo,
            out string dmsRedirectionUrl)
        {
            // Builds a direct URL that opens one stored document; no connector call is made and no
            // error is ever added, so the returned AppErrors is always empty.
            Applogger.debug("Entering in DocumentServiceImpl.getDmsRedirectionUrlForView()");
            var appErrors = new AppErrors();
                             
            try
            {
                var base64Encoder = new Base64Encoder();

                // Same parameter scheme as getDmsRedirectionUrlForScan, but opr is "QUEUE_VIEW"
                // and the document number replaces the queue ids and the return URL.
                dmsRedirectionUrl = string.Concat(utilSettings.DMSUrl, "?fromWeb=Y&uId=",
                    System.Web.HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(context.UserId)),
                   "&startTime=", System.Web.HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(appUtil.getTimeAccordingToTimeZone().
                   AddSeconds(utilSettings.RequestTimeOut * -1).ToString("ddMMyyyyHHmmss"))),
                   "&endTime=", System.Web.HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted(appUtil.getTimeAccordingToTimeZone().
                   AddSeconds(utilSettings.RequestTimeOut).ToString("ddMMyyyyHHmmss"))),
                    "&tokenId=", System.Web.HttpUtility.UrlEncode(_ServiceUtil.getTokenId()),
                   "&opr=", base64Encoder.getEncoded("QUEUE_VIEW"),
                   "&documentNbr=", base64Encoder.getEncoded(documentNo.ToString()),
                   "&userLocationId=", base64Encoder.getEncoded(context.LocId.ToString()),
                   "&encryptionMethod=", base64Encoder.getEncoded("C"));
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getDmsRedirectionUrlForView():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getDmsRedirectionUrlForView():" + ee.Message, ee);
            }
            Applogger.debug("Ending in DocumentServiceImpl.getDmsRedirectionUrlForView()");
            return appErrors;
        }

        /// <summary>
        /// Produces JavaScript text, not a URL: a call to openPopupofDMSUsingFormPost with the DMS
        /// address and a JSON list of name/value pairs, which the page is expected to post as a
        /// form.
        /// </summary>
        public string getDMSUrlPopup(string fromWeb, string uId, string userLocationId, string pId, 
            string opr, string[] queueIdArray, string documentNo)
        {
            // "C" is sent encoded as encryptionMethod, the same value the direct-URL builders
            // send.
            string encryptionMethod = "C";
            string dmsRedirectionUrl = "";
            try
            {
                var base64Encoder = new Base64Encoder();
                // Pairs are kept in insertion order, so the JSON lists them in the order they are
                // added below.
                var requestParameters = new List<Tuple<string, string>>();
                // fromWeb is the one value added as given, without encoding or a blank check.
                requestParameters.Add(new Tuple<string, string>("fromWeb", fromWeb));

                // Blank optional values are left out entirely rather than sent empty; uId, when
                // present, is encrypted with getCelticEncrypted.
                if (uId.isNotBlank())
                {
                    requestParameters.Add(new Tuple<string, string>("uId", _ServiceUtil.getCelticEncrypted(uId)));
                }

                // pId is sent only when the identity server setting is off; with it on, pId is
                // dropped even when given.
                if (!Constants.UtilSettings.IdentityServerEnabled)
                {
                    if (pId.isNotBlank())
                    {
                        requestParameters.Add(new Tuple<string, string>("pId", _ServiceUtil.getCelticEncrypted(pId)));
                    }
                }

                if (opr.isNotBlank())
                {
                    requestParameters.Add(new Tuple<string, string>("opr", base64Encoder.getEncoded(opr)));
                }

                // Example: ids {"501","502"} are joined to "501,502" and then encoded; a null or
                // empty array omits the parameter.
                if (queueIdArray != null && queueIdArray.Length > 0)
                {
                    requestParameters.Add(new Tuple<string, string>("queueIdArray", base64Encoder.getEncoded(StringUtil.join(queueIdArray, ","))));
                }

                // documentNo is already a string, so the ToString call leaves the value as it is
                // before encoding.
                if (documentNo.isNotBlank())
                {
                    requestParameters.Add(new Tuple<string, string>("documentNbr", base64Encoder.getEncoded(documentNo.ToString())));
                }

                if (userLocationId.isNotBlank())
                {
                    requestParameters.Add(new Tuple<string, string>("userLocationId", base64Encoder.getEncoded(userLocationId)));
                }

				// The return address is always AppUrl followed by the DMSReceiver path with a=Y,
				// so AppUrl must end with a slash for the path to join correctly.
				requestParameters.Add(new Tuple<string, string>("returnUrl", base64Encoder.getEncoded(utilSettings.AppUrl + "General/ProcessRequest/DMSReceiver?a=Y")));
                // Values here are encrypted but not URL-encoded, unlike the direct URL builders,
                // because they travel inside JSON rather than a query string.
                requestParameters.Add(new Tuple<string, string>("startTime", _ServiceUtil.getCelticEncrypted(appUtil.getTimeAccordingToTimeZone().AddSeconds(utilSettings.RequestTimeOut * -1).ToString("ddMMyyyyHHmmss"))));
                // Together with startTime this makes a window of twice RequestTimeOut seconds
                // centred on the current zone time, e.g. 600 seconds in total for a setting of
                // 300.
                requestParameters.Add(new Tuple<string, string>("endTime", _ServiceUtil.getCelticEncrypted(appUtil.getTimeAccordingToTimeZone().AddSeconds(utilSettings.RequestTimeOut).ToString("ddMMyyyyHHmmss"))));
                // The token is sent as returned by getTokenId, with no encryption or encoding.
                requestParameters.Add(new Tuple<string, string>("tokenId", _ServiceUtil.getTokenId()));
                requestParameters.Add(new Tuple<string, string>("encryptionMethod", base64Encoder.getEncoded(encryptionMethod)));

                var jsonRequestParam = SerializationUtil.JsonSerializeObject(requestParameters);

                // The JSON is placed inside single quotes in the script, so the string only stays
                // valid while the serialized text contains no unescaped single quote.
                dmsRedirectionUrl = "openPopupofDMSUsingFormPost('" + utilSettings.DMSUrl + "','" + jsonRequestParam + "');";
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getDMSrlPopup():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getDMSrlPopup():" + ee.Message, ee);
            }
            return dmsRedirectionUrl;
        }

        /// <summary>
        /// Sends one file to DMS against a queue id. docRefNo is the new file id, or the linked
        /// reference id when linkedQueueId is positive, and stays 0 when the response does not
        /// report success.
        /// </summary>
        public AppErrors uploadFileToDMSUsingWebService(SessionContext context, string filePath, 
            long queueId, long linkedQueueId, out long docRefNo)
        {
            Applogger.debug("Entering in DocumentServiceImpl.uploadFileToDMSUsingWebService()");
            var appErrors = new AppErrors();
            // Set before the try so the out value is defined even when nothing is uploaded.
            docRefNo = 0;
            try
            {
                var scanQueueFileUploadRequestDto = new ScanQueueFileUploadRequestDto();

                scanQueueFileUploadRequestDto.UserId = context.UserId;
                scanQueueFileUploadRequestDto.QueueId = queueId;
                
                // A blank path sends the request with no file content, and only the queue and link
                // ids are used.
                if (filePath.isNotBlank())
                {                    
                    // The path goes through StringUtil.resolvePath first, and the whole file is
                    // read into memory before encoding.
                    var imageBytes = System.IO.File.ReadAllBytes(StringUtil.resolvePath(filePath));
                    var imageBase64Str = Convert.ToBase64String(imageBytes);

                    // The type is detected from the first five characters of the encoded text.
                    // Only png, jpg, gif and pdf get a BASE_64_FILE_PREFIX value; any other
                    // detected type or no match adds an empty prefix, so the content is sent bare.
                    imageBase64Str = GetBase64ImagePrefixFromFileExtension(GetFileExtensionForBase64File(imageBase64Str)) + imageBase64Str;

                    scanQueueFileUploadRequestDto.FileContent = imageBase64Str;
                }

                // Zero or negative means no link; the field is then left at its DTO default.
                if (linkedQueueId > 0)
                {
                    scanQueueFileUploadRequestDto.LinkQueueId = linkedQueueId;
                }

                var uicInput = new UICInput()
                {
                    InterfaceName = "DMS",
                    OperationName = "UploadFileToDMS",
                    ParameterDto = scanQueueFileUploadRequestDto,
                    UNAME = context.UserId
                };

                var uicOutput = _iUICConnectorQueryService.execute(uicInput, context);

                var base64Encoder = new Base64Encoder();

                if (uicOutput != null && uicOutput.ResponseDto != null)
                {
                    var response = (ScanQueueFileUploadResponseDto)uicOutput.ResponseDto;

                    // A Success value of 0 is the only case in which an id is read back; any other
                    // value returns with docRefNo still 0 and no error added.
                    if (response.Success == 0)
                    {
                        if (linkedQueueId > 0)
                        {
                            // With a link, the reference id is the value used, e.g. FileRefId
                            // "7781" gives docRefNo 7781.
                            docRefNo = response.FileRefId.ConvertToLongInt();
                        }
                        else
                        {
                            // Without a link, the DMS FileId is converted to the long reference
                            // number instead.
                            docRefNo = response.FileId.ConvertToLongInt();
                        }
                    }
                }
                else
                {
                    appErrors.addAppErrors(uicOutput.AppErrors);
                }
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.uploadFileToDMSUsingWebService():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.uploadFileToDMSUsingWebService():" + ee.Message, ee);
            }
            Applogger.debug("Ending in DocumentServiceImpl.uploadFileToDMSUsingWebService()");
            return appErrors;
        }

        /// <summary>
        /// Maps a lower-case extension to a data prefix constant; the match is case-sensitive, so
        /// "PNG" or "jpeg" gives an empty string.
        /// </summary>
        public static string GetBase64ImagePrefixFromFileExtension(string fileExtension)
        {
            var prefix = "";

            // Only these four extensions produce a prefix, even though
            // GetFileExtensionForBase64File can return other names.
            switch (fileExtension)
            {
                case "png":
                    prefix = BASE_64_FILE_PREFIX.PNG;
                    break;
                case "jpg":
                    prefix = BASE_64_FILE_PREFIX.JPEG;
                    break;
                case "gif":
                    prefix = BASE_64_FILE_PREFIX.GIF;
                    break;
                case "pdf":
                    prefix = BASE_64_FILE_PREFIX.PDF;
                    break;
            }

            return prefix;
        }

        /// <summary>
        /// Guesses a file type from the start of base64 text using a fixed lookup table and returns
        /// an empty string when nothing matches. The input must be at least five characters long,
        /// or Substring throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetFileExtensionForBase64File(string base64String)
        {
            var signaturePieces = base64String.Substring(0, 5);

            // The five characters are upper-cased before the switch, so every case label must be
            // written in upper case to be reachable; two labels share the "srt" result.
            switch (signaturePieces.ToUpper())
            {
                case "IVBOR":
                    return "png";
                case "/9J/4":
                    return "jpg";
                case "R0LGO":
                    return "gif";
                case "AAAAF":
                    return "mp4";
                case "JVBER":
                    return "pdf";
                case "AAABA":
                    return "ico";
                case "UMFYI":
                    return "rar";
                case "E1XYD":
                    return "rtf";
                case "U1PKC":
                    return "txt";
                case "MQOWM":
                case "77U/M":
                    return "srt";
                default:
                    return string.Empty;
            }
        }
        #endregion MUE_DMS_BRIDGE


        /// <summary>
        /// Relation rows for one document type and status within a fleet year, month and
        /// supplement, passed to the DAO in signature order.
        /// </summary>
        public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForSeparateDoc(int accountNbr, int fltNbr, int year, int month, int suppNbr, string docType, string DocStatus, string moduleName)
        {
            Applogger.debug("Entering DocumentServiceImpl.getMcsDocumentRelIrpDtoListForSeparateDoc()");
            var MCDRIList = new List<McsDocumentRelIrpDto>();
            try
            {
                MCDRIList = _McsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListForSeparateDoc(accountNbr, fltNbr, year, month, suppNbr, docType, DocStatus, moduleName); 
              
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDtoListForSeparateDoc()" + ee);
                throw new Exception("Exception in DocumentServiceImpl.getMcsDocumentRelIrpDtoListForSeparateDoc()" + ee.Message,ee);
            }
            Applogger.debug("Exiting DocumentServiceImpl.getMcsDocumentRelIrpDtoListForSeparateDoc()");
            return MCDRIList;
        }



        /// <summary>
        /// downloadFileFromDMS
        /// </summary>
        /// <param name="context"></param>
        /// <param name="documentNbr"></param>
        /// <param name="pathList"></param>
        /// <returns></returns>
        public AppErrors downloadFileFromDMS(SessionContext context,string documentNbr, out List<string> pathList)
        {
            // Downloads every file that DMS returns for one document number and writes each to
            // disk. The paths written are returned through pathList.
            Applogger.debug("Entering in DocumentServiceImpl.downloadFileFromDMS()");
            var appErrors = new AppErrors();
            // Created before the try so callers always get a list, empty when nothing was written.
            pathList = new List<string>();
            try
            {
                var docRequestModel = new DocumentDownloadRequestDto();
                // Unlike the scan requests, the download request body carries the token from
                // getTokenId.
                docRequestModel.TokenId = _ServiceUtil.getTokenId();
                docRequestModel.DocumentNbr = documentNbr;
                docRequestModel.UserId = context.UserId;
                var uicInput = new UICInput()
                {
                    InterfaceName = "DMS",
                    OperationName = "DownloadFileToDMS",
                    ParameterDto = docRequestModel,
                    UNAME = context.UserId
                };

                var uicOutput = _iUICConnectorQueryService.execute(uicInput, context);

                var base64Encoder = new Base64Encoder();

                if (uicOutput != null && uicOutput.ResponseDto != null)
                {
                    var response = (DocumentDownloadResponseDto)uicOutput.ResponseDto;

                    // A non-null extraction means failure; the connector's errors are copied and
                    // no file is written.
                    var errors = appUtil.extractErrors(uicOutput.AppErrors);

                    if (errors != null)
                    {
                        appErrors.addAppErrors(uicOutput.AppErrors);
                    }
                    else
                    { 
                        // A 1-based counter added to each file name, so two files written in the
                        // same millisecond still get distinct names.
                        int i = 0;
                        foreach (DocumentDownloadDetailDto ab in response.DocumentDownloadDetails)
                        {
                            i++;
                            var format = ab.FileFormate;
                            var content = ab.FileContent;
                            // documentNbr is overwritten with each detail's own number, so folder
                            // and file names follow the returned numbers rather than the requested
                            // one.
                            documentNbr = ab.DocumentNbr;
                            var destinyPath = DMSFileExportToDisk(format, documentNbr, content, i);                          
                            // Paths are added only when non-blank; a write failure does not return
                            // blank, because DMSFileExportToDisk rethrows.
                            if (!destinyPath.isBlank())
                            {
                                pathList.Add(destinyPath);
                            }
                            
                        }
                    }
                }
                else
                {
                    appErrors.addAppErrors(uicOutput.AppErrors);
                }
                // No written file adds GEN1447, including after the error branches, so a failed
                // call can return both connector errors and GEN1447.
                if (pathList.Count == 0)
                {
                    appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1447));
                }
                
                                
            }
            catch (Exception ee)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.downloadFileFromDMS():" + ee);
                throw new Exception("Exception in DocumentServiceImpl.downloadFileFromDMS():" + ee.Message, ee);
            }
            Applogger.debug("Ending in DocumentServiceImpl.downloadFileFromDMS()");
            return appErrors;
        }



        /// <summary>
        /// DMSFileExportToDisk
        /// </summary>
        /// <param name="fileFormate"></param>
        /// <param name="documentNbr"></param>
        /// <param name="fileContent"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public String DMSFileExportToDisk(string fileFormate, string documentNbr, string fileContent, int count)
        {
            // The target folder is the configured download root plus the document number and a
            // backslash, e.g. root + "123\\".
            var path = Constants.ReportFolderPath.DMS.DMSFileDownload + documentNbr + "\\";
            string outputFilePath = string.Empty;
            try
            {
                var baseFolder = Constants.ReportFolderPath.DMS.DMSFileDownload;
                // An empty root resolves against the process's current directory ("."), and that
                // full path is the bound every output must stay under.
                var baseFullPath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
                // Example: document "123", count 2, format "pdf" gives root + "123\\" + timestamp
                // + "_123_2.pdf". The hh pattern is a 12-hour clock, so 02 and 14 o'clock produce
                // the same hour digits.
                outputFilePath = path + System.DateTime.Now.ToString("yyyyMMdd_hhmmssfff") + "_" + documentNbr + "_" + count.ToString() + "." + fileFormate;
                // Rejects a document number or format that resolves outside the root, e.g. one
                // that climbs out through "..". The comparison ignores case and checks only the
                // prefix of the full paths.
                if (!System.IO.Path.GetFullPath(path).StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase)
                    || !System.IO.Path.GetFullPath(outputFilePath).StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("Invalid document number or file format for DMS file export.");
                }
                // The per-document folder is created on first use; CreateDirectory also creates
                // any missing parents.
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // Throws FormatException on content that is not valid base64, and WriteAllBytes
                // replaces any existing file with the same name.
                byte[] bytes = Convert.FromBase64String(fileContent);
                System.IO.File.WriteAllBytes(outputFilePath, bytes);
            }
            catch (System.Exception ee)
            {
                Applogger.fatal("Exception in DocumentQueryService.DMSFileExportToDisk: " + ee, ee);
                // Rethrows the original exception unwrapped, unlike the other methods;
                // downloadFileFromDMS then wraps it with its own label.
                throw;
            }
            return outputFilePath;
        }
    }
}
