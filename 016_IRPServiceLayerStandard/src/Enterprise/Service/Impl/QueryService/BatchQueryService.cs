/*
 * Runs queued batch jobs and reads batch records, passing each read straight to BatchDao.
 * performCredential decodes a job's encrypted parameter string into a SessionContext and loads the
 * supplement. It then moves the batch row to status 'R', then to 'D' or 'F', adds a line per
 * outcome to the shared BatchResponse, and replaces this supplement's entry in the caller's detail
 * list. The fetch methods wrap each DAO call with entry and exit debug logging and rethrow any
 * failure as a new Exception carrying the inner message. fetchBatchRecordsForInterface counts
 * first only when the caller passes a zero total, and may widen the page to hold every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.UIC;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Interface;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Service.IQuery;
using Unity;
using System.Data;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService
{
    public class BatchQueryService : IBatchQueryService
    {
        private readonly BatchDao _batchDao;
        private readonly ServiceTransDao _serviceTransDao;
        /// <summary>
        /// Used only to resolve CredencialAssignment instances inside performCredential.
        /// </summary>
        private IUnityContainer _iUnityContainer;
        private readonly IrpTransLog _irpTransLog;
        private readonly MileageDao _mileageDao;
        private readonly RegistrantDao _registrantDao;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        /// <summary>
        /// Turns the accumulated AppErrors into text for the failure message when no supplement is
        /// found.
        /// </summary>
        private readonly IAppUtil appUtil;

        public BatchQueryService(BatchDao batchDao, MileageDao mileageDao, RegistrantDao registrantDao,
            IrpTransLog irpTransLog, ISupplementQueryService iSupplementQueryService, IFleetQueryService iFleetQueryService, IUnityContainer iUnityContainer, ServiceTransDao serviceTransDao, IFleetSupplementQueryService iFleetSupplementQueryService, IAppUtil appUtil)
        {
            _iUnityContainer = iUnityContainer;
            _serviceTransDao = serviceTransDao;
            _iFleetQueryService = iFleetQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _batchDao = batchDao;
            _irpTransLog = irpTransLog;
            _mileageDao = mileageDao;
            _registrantDao = registrantDao;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            this.appUtil = appUtil;
        }

        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(BatchQueryService));
        public BatchDto[] getPendingBatchJob()
        {
            // Returns the DAO result unchanged; a DAO exception is logged as fatal and rethrown as
            // a new Exception whose text appends the inner message and whose InnerException is the
            // original.
            logger.debug("Entering BatchQueryService.getPendingBatchJob()");
            BatchDto[] dtos = null;
            try
            {
                dtos = _batchDao.getPendingBatchJob();

            }
            catch (Exception exc)
            {
                logger.fatal("Exception while fetching BatchQueryService.getPendingBatchJob() from database.", exc);
                throw new Exception("Exception while BatchQueryService.getPendingBatchJob() from database." + exc.Message, exc);
            }
            logger.debug("Exiting BatchQueryService.getPendingBatchJob()");
            return dtos;
        }

        /// <summary>
        /// method that performs Credential operation
        /// </summary>
        /// <param name="batchDto"></param>
        /// <param name="irpErrors"></param>
        /// <param name="batchResponse"></param>
        /// <returns></returns>
        public AppErrors performCredential(BatchDto batchDto, AppErrors irpErrors, BatchResponse batchResponse, ref List<Tuple<string, string, string, string, string, string, Tuple<string, string, string, string, string>>> detailForAccount)
        {
            // Returns the same irpErrors object it receives, with errors from DoDocNPlate added.
            // detailForAccount is ref because the filtered list built near the end replaces the
            // caller's list object.
            logger.debug("Entering BatchQueryService.performCredential()");

            // The context is filled only from the decoded job parameters and the fleet lookups
            // below, marked internal with language "E", with no live user session.
            SessionContext irpContext = new SessionContext();
            string strMsg = null;
            bool valid = false;

            Dictionary<int, string> expiredOrInvalidFleetDic = new Dictionary<int, string>();
            // Passed by ref to DoDocNPlate, which may fill it.
            Dictionary<SupplementDto, List<string>> supplementDocs = new Dictionary<SupplementDto, List<string>>();

            Dictionary<int, CVIEWSingleUSDOTSearch> reqJurRptIdx = new Dictionary<int, CVIEWSingleUSDOTSearch>();
            try
            {
                // The input parameter is decrypted into 23 positional fields; positions 0 to 9,
                // 17, 21 and 22 are read below. A non-numeric value in a numeric position makes
                // Convert throw, which reaches the catch and marks the batch 'F'.
                int numOfArgs = 23;
                string[] values = new string[numOfArgs];

                DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
                values = enc.stringDecryption(batchDto.getInputParam(), numOfArgs);

                int acctNbr = Convert.ToInt32(values[0]);
                short flNbr = Convert.ToInt16(values[1]);
                short fleetExpCcyy = Convert.ToInt16(values[2]);
                short fleetExpMm = Convert.ToInt16(values[3]);
                short suppNbr = Convert.ToInt16(values[4]);
                string irpFunction = values[5];
                DateTime dbTransIdTs = StringUtil.ConvertToDateTime(values[6]);
                DateTime userActionTs = StringUtil.ConvertToDateTime(values[7]);
                string userId = values[8];
                decimal payAmount = Convert.ToDecimal(values[9]);
                string officeId = values[17];
                string workstationId = values[21];
                string mainFrameUserId = values[22];

                irpContext.setIrpFunction(irpFunction);
                irpContext.setAccountNumber(Convert.ToInt32(acctNbr));
                irpContext.setFleetNumber(flNbr);
                irpContext.setFleetExpCcYy(fleetExpCcyy);
                irpContext.setFleetExpMm(fleetExpMm);
                irpContext.setSupplementNbr(suppNbr);
                irpContext.setUserId(userId);
                irpContext.setOfficeId(officeId);
                irpContext.setWorkstationId(workstationId);
                irpContext.IsInternal = true;
                irpContext.MainFrameUserId = mainFrameUserId;
                irpContext.IPAddress = workstationId;
                irpContext.UserLanguagePref = "E";
                bool isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(acctNbr, flNbr, fleetExpCcyy, fleetExpMm);
                var fleetDto = _iFleetQueryService.getFleet(acctNbr, flNbr, fleetExpCcyy, fleetExpMm);
                // The fleet counts as intrastate only when its CMVFleetType matches INTRASTATE,
                // ignoring case; a missing fleet counts as not intrastate.
                if (fleetDto != null && StringUtil.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE, fleetDto.CMVFleetType))
                { irpContext.IsIntrastateFleet = true; }
                else { irpContext.IsIntrastateFleet = false; }
                irpContext.IsFRPFleet = isFRPFleet;
                List<int> invoiceNbrInd = new List<int>();
                // Defaults: Item1 "N" means not credentialed until DoDocNPlate sets it to "Y"
                // through the ref parameter; Items 2 to 4 also start at "N".
                var detail = new Tuple<string, string, string, string, string, string, string>("N", "N", "N", "N", string.Empty, string.Empty, string.Empty);
                // Copies Items 2, 3, 4, 6 and 7 of detail, skipping Item5.
                Tuple<string, string, string, string, string> processingIssue = new Tuple<string, string, string, string, string>(detail.Item2, detail.Item3, detail.Item4, detail.Item6, detail.Item7);
                // This first value is replaced before anything is added to detailForAccount; the
                // later one pads fleet month to "00" and supplement to "000".
                var detailInner = new Tuple<string, string, string, string, string, string, Tuple<string, string, string, string, string>>(acctNbr.ToString(), flNbr.ToString("000"), fleetExpCcyy.ToString(), fleetExpMm.ToString(), suppNbr.ToString(), detail.Item1, processingIssue);
                string ack = string.Empty;
                DateTime responseTimestamp = DateTime.Now;
                // A null supplement leaves InvoiceNbrs as an empty list and sends the job to the
                // failure branch without running any credential step.
                var supplement = _iSupplementQueryService.getSupplement(acctNbr, flNbr, fleetExpCcyy, fleetExpMm, suppNbr);
                if (supplement != null)
                    invoiceNbrInd.Add(supplement.InvoiceNbrInd);
                irpContext.InvoiceNbrs = invoiceNbrInd;
                if (supplement != null)
                {
                    // Status 'R' and the start time are persisted through updateBatchByBatchId
                    // before any credential work starts.
                    batchDto.setStatus('R');
                    batchDto.BATCH_START_TIME = DateTime.Now;
                    _batchDao.updateBatchByBatchId(batchDto);
                    // Only supplement states "C" and "P" run the credential steps. Any other state
                    // leaves the row at 'R', adds no message, leaves detailForAccount untouched
                    // and returns irpErrors.
                    if (supplement.getSuppStateInd() == "C" || supplement.getSuppStateInd() == "P")
                    {
                        // The first instance only runs findSupplements, which can add to
                        // irpErrors.
                        CredencialAssignment credencialAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
                        credencialAssignment.Init(irpContext);
                        credencialAssignment.findSupplements(irpContext, irpErrors);

                        // Set before the second instance's Init so that its Init receives the
                        // supplement's session number.
                        irpContext.setSessionNbr(supplement.SessionNbr);

                        CredencialAssignment cc = _iUnityContainer.Resolve<CredencialAssignment>();
                        cc.Init(irpContext);
                        // DoDocNPlate fills supplementDocs, detail and ack by ref; its returned
                        // errors are merged into irpErrors, and detail.Item1 "Y" is the sole
                        // success test.
                        irpErrors.addAppErrors(cc.DoDocNPlate(ref supplementDocs, ref detail, ref ack, irpContext));
                        valid = detail.Item1 == "Y" ? true : false;

                        if (valid)
                        {
                            // Success persists through updateBatchByBatchId, while the failure
                            // paths use updateBatchJobStatus, except for the exception path.
                            batchDto.setStatus('D');
                            batchDto.BATCH_END_TIME = DateTime.Now;
                            _batchDao.updateBatchByBatchId(batchDto);

                            // SuccessRecords is raised only here, so failed or skipped jobs leave
                            // the count unchanged.
                            batchResponse.SuccessRecords = batchResponse.SuccessRecords + 1;
                            // For fleet 7, month 3 and supplement 1 the message shows "007", "03"
                            // and "001"; it is cut to its first 256 characters.
                            strMsg = "Batch Credential process completed successfully. [Account Number : " + batchDto.ACCOUNT_NBR + ", Fleet Number : " + batchDto.FL_NBR.ToString("000") +
                                   ", Fleet Expiration Year : " + batchDto.FL_EXP_CCYY + ", Fleet Expiration Month : " + batchDto.getFltExpMm().ToString("00") + ", Supplement Number : " + batchDto.SUP_NBR.ToString("000") + "]";
                            if (strMsg.Length > 256)
                                strMsg = strMsg.Substring(0, 256);

                            if (strMsg.Length > 0)
                            {
                                batchResponse.Info.AppendLine(strMsg);
                            }
                        }
                        else
                        {
                            batchDto.setStatus('F');
                            batchDto.BATCH_END_TIME = DateTime.Now;
                            _batchDao.updateBatchJobStatus(batchDto);

                            // One line is added per error in irpErrors, including any errors the
                            // caller already held, and these lines are not shortened to 256
                            // characters.
                            foreach (AppError error in irpErrors.getIrpError())
                            {
                                strMsg = "Batch Credential failed. [Account Number : " + batchDto.ACCOUNT_NBR + ", Fleet Number : " + batchDto.FL_NBR.ToString("000") +
                                   ", Fleet Expiration Year : " + batchDto.FL_EXP_CCYY + ", Fleet Expiration Month : " + batchDto.getFltExpMm().ToString("00") + ", Supplement Number : " + batchDto.SUP_NBR.ToString("000") + "] [" + error.Message + "]";
                                if (strMsg.Length > 0)
                                {
                                    batchResponse.Info.AppendLine(strMsg);
                                }
                            }
                        }
                        // Rebuilt so that it carries the values DoDocNPlate wrote into detail.
                        processingIssue = new Tuple<string, string, string, string, string>(detail.Item2, detail.Item3, detail.Item4, detail.Item6, detail.Item7);
                        // Drops every entry whose five key strings all match this job. The formats
                        // must match those used at the Add below: fleet 7, month 3, supplement 1
                        // compare as "007", "03" and "001", while account and year stay unpadded.
                        detailForAccount = detailForAccount.Where(x => x.Item1 != irpContext.getAccountNumber().ToString() || x.Item2 != irpContext.getFleetNumber().ToString("000") || x.Item3 != irpContext.getFleetExpCcYy().ToString() || x.Item4 != irpContext.getFleetExpMm().ToString("00") || x.Item5 != irpContext.getSupplementNbr().ToString("000")).ToList();

                        detailInner = new Tuple<string, string, string, string, string, string, Tuple<string, string, string, string, string>>(acctNbr.ToString(), flNbr.ToString("000"), fleetExpCcyy.ToString(), fleetExpMm.ToString("00"), suppNbr.ToString("000"), detail.Item1, processingIssue);
                        // The filter and this Add leave one entry per account, fleet, expiration
                        // and supplement, holding the latest result at the end of the list.
                        detailForAccount.Add(detailInner);
                    }
                }
                else
                {
                    // With no supplement, status 'F' is saved through updateBatchJobStatus. The
                    // message carries the flattened irpErrors text, cut to 256 characters.
                    batchDto.setStatus('F');
                    batchDto.BATCH_END_TIME = DateTime.Now;
                    _batchDao.updateBatchJobStatus(batchDto);

                    strMsg = "Batch Credential failed. [Account Number : " + batchDto.ACCOUNT_NBR + ", Fleet Number : " + batchDto.FL_NBR.ToString("000") +
                               ", Fleet Expiration Year : " + batchDto.FL_EXP_CCYY + ", Fleet Expiration Month : " + batchDto.getFltExpMm().ToString("00") + ", Supplement Number : " + batchDto.SUP_NBR.ToString("000") + "] [" + appUtil.extractString(irpErrors) + "]";
                    if (strMsg.Length > 256)
                        strMsg = strMsg.Substring(0, 256);
                    batchResponse.Info.AppendLine(strMsg);
                }
            }
            catch (Exception exc)
            {
                // Any exception in the try, including a parse failure or a DAO or credential
                // error, saves status 'F' through updateBatchByBatchId. A message is appended
                // before the rethrow, so the caller gets both the response line and the exception.
                batchDto.setStatus('F');
                batchDto.BATCH_END_TIME = DateTime.Now;
                _batchDao.updateBatchByBatchId(batchDto);

                strMsg = "Batch Credential failed. [Account Number : " + batchDto.ACCOUNT_NBR + ", Fleet Number : " + batchDto.FL_NBR.ToString("000") +
                           ", Fleet Expiration Year : " + batchDto.FL_EXP_CCYY + ", Fleet Expiration Month : " + batchDto.getFltExpMm().ToString("00") + ", Supplement Number : " + batchDto.SUP_NBR.ToString("000") + "] [" + exc.Message + "]";
                // The message is cut to its first 256 characters and appended to batchResponse.Info.
                if (strMsg.Length > 256)
                {
                    strMsg = strMsg.Substring(0, 256);
                }
                batchResponse.Info.AppendLine(strMsg);

                // Wrapped so that the original exception stays as InnerException while its message
                // is appended to the new text.
                logger.fatal("Exception while fetching BatchQueryService.performCredential().", exc);
                throw new Exception("Exception while BatchQueryService.performCredential() ." + exc.Message, exc);
            }
            finally
            {
            }
            logger.debug("Exiting BatchQueryService.performCredential()");
            return irpErrors;

        }

        private bool CheckForMV1(VehicleSupplementDto vehSuppDto)
        {
            // Returns false whatever vehSuppDto holds.
            bool strResult = false;

            return strResult;

        }

        private bool CheckForMV2(VehicleSupplementDto vehSuppDto)
        {
            // Returns false whatever vehSuppDto holds.
            bool strResult = false;
            return strResult;
        }

        /// <summary>
        /// method that fetches Batch record based on Account,Fleet and Supplement number
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fl_nbr"></param>
        /// <param name="fl_exp_ccyy"></param>
        /// <param name="fl_exp_mm"></param>
        /// <param name="sup_nbr"></param>
        /// <returns></returns>
        public BatchDto fetchBatchRecord(int accountNbr, short fl_nbr, short fl_exp_ccyy, short fl_exp_mm, short sup_nbr)
        {
            // Returns the DAO's record unchanged for the given account, fleet, expiration and
            // supplement; failures are logged and rethrown wrapped.
            logger.debug("Entering BatchQueryService.fetchBatchRecord()");
            BatchDto batchDto = null;
            try
            {
                batchDto = _batchDao.fetchBatchRecord(accountNbr, fl_nbr, fl_exp_ccyy, fl_exp_mm, sup_nbr);
            }
            catch (Exception exc)
            {
                logger.fatal("Exception while fetching BatchQueryService.fetchBatchRecord().", exc);
                throw new Exception("Exception while BatchQueryService.fetchBatchRecord() ." + exc.Message, exc);
            }
            finally
            {
            }
            logger.debug("Exiting BatchQueryService.fetchBatchRecord()");
            return batchDto;
        }


        /// <summary>
        /// method that fetches Batch record based on Account,Fleet and Supplement number
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fl_nbr"></param>
        /// <param name="fl_exp_ccyy"></param>
        /// <param name="fl_exp_mm"></param>
        /// <param name="sup_nbr"></param>
        /// <returns></returns>
        public BatchDto fetchBatchRecords(int accountNbr, short fl_nbr, short fl_exp_ccyy, short fl_exp_mm, short sup_nbr,string billingType)
        {
            // Same lookup as fetchBatchRecord, with billingType passed through to the DAO as an
            // added filter.
            logger.debug("Entering BatchQueryService.fetchBatchRecords()");
            BatchDto batchDto = null;
            try
            {
                batchDto = _batchDao.fetchBatchRecords(accountNbr, fl_nbr, fl_exp_ccyy, fl_exp_mm, sup_nbr,billingType);

            }
            catch (Exception exc)
            {
                logger.fatal("Exception while fetching BatchQueryService.fetchBatchRecords().", exc);
                throw new Exception("Exception while BatchQueryService.fetchBatchRecords() ." + exc.Message, exc);
            }
            logger.debug("Exiting BatchQueryService.fetchBatchRecords()");
            return batchDto;
        }

        /// <summary>
        /// method that fetches Batch record based on Batch_Id
        /// </summary>
        /// <param name="BatchId"></param>
        /// <returns></returns>
        public BatchDto fetchBatchRecordByBatchID(int BatchId)
        {
            // Returns the DAO's record for the id unchanged; failures are logged and rethrown
            // wrapped.
            logger.debug("Entering BatchQueryService.fetchBatchRecordByBatchID()");
            BatchDto batchDto = null;
            try
            {
                batchDto = _batchDao.fetchBatchRecordByBatchID(BatchId);             
            }
            catch (Exception exc)
            {
                logger.fatal("Exception while fetching BatchQueryService.fetchBatchRecordByBatchID().", exc);
                throw new Exception("Exception while BatchQueryService.fetchBatchRecordByBatchID() ." + exc.Message, exc);
            }
            logger.debug("Exiting BatchQueryService.fetchBatchRecordByBatchID()");
            return batchDto;
        }

        /// <summary>
        /// Method that fetches all the batch records
        /// </summary>
        /// <param name="SortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="Account_nbr"></param>
        /// <param name="FlNbr"></param>
        /// <param name="FlExpYear"></param>
        /// <param name="supNbr"></param>
        /// <param name="billingType"></param>
        /// <param name="supStatus"></param>
        /// <param name="pageNbr"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalNbr"></param>
        /// <returns></returns>
        public List<BatchDto> fetchBatchRecordsForInterface(string SortExpression, SortDirection SortDirection, int Account_nbr, short FlNbr, short FlExpYear, short supNbr, string billingType, string supStatus, int pageNbr, int pageSize,String batchType,bool fetchAllRecords, ref int totalNbr)
        {
            logger.debug("Entering BatchQueryService.fetchBatchRecordsForInterface()");
            List<BatchDto> batchDto = new List<BatchDto>();
            try
            {
                // A zero total means it has not been counted yet, so the count query runs; a
                // nonzero value from the caller is reused and the count is skipped.
                if (totalNbr == 0)
                {
                    totalNbr = _batchDao.fetchBatchRecordsForInterfaceCount(Account_nbr, FlNbr, FlExpYear, supNbr, billingType, supStatus, batchType);
                }
                    // When all rows are wanted, or the count is within CLIENT_SIDE_MAX_RECORDS,
                    // pageSize becomes the total so one page holds every row. For example, with a
                    // limit of 500, a total of 40 and a page size of 10, the page size becomes 40.
                    if (fetchAllRecords || totalNbr <= Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
                {
                    pageSize = totalNbr;
                }
                // totalNbr is passed by ref, so the DAO can change the total the caller receives.
                batchDto = _batchDao.fetchBatchRecordsForInterface(SortExpression, SortDirection, Account_nbr, FlNbr, FlExpYear, supNbr, billingType, supStatus, pageNbr, pageSize,batchType, ref totalNbr);

            }
            catch (Exception exc)
            {
                logger.fatal("Exception while fetching BatchQueryService.fetchBatchRecordsForInterface().", exc);
                throw new Exception("Exception while BatchQueryService.fetchBatchRecordsForInterface() ." + exc.Message, exc);
            }
            finally
            {
            }
            logger.debug("Exiting BatchQueryService.fetchBatchRecordsForInterface()");
            return batchDto;
        }
    }
}
