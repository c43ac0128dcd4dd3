/*
 * Copies permit rows for a date range into the permit daily table, writes them out as XML files
 * grouped by permit number, optionally zips each file, and uploads files through the connector
 * service. InitializeDataforPermitDaily settles the date range and passes it to
 * executePermitDriverProcess, which validates and inserts the rows one by one. generateXML reads
 * permit rows back from the same DAO in windows and streams them through writePermitCViewDtoInXML
 * into files; closeXmlFile finishes each file and hands it to createZipFiles. sendZipFilesToAPI
 * sends whatever files sit in its folder and archives the ones the service accepts. Progress is
 * reported in two ways: lines appended to the caller's StringBuilder logs, and rows stored through
 * insertBatchProcessDetail against the caller's batch run.
 */
#region namespace

using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;

using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;

using System;

using System.Collections.Generic;
using System.Text;
using Utility.Standard.Util;

using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.SendFile;

using static Utility.Standard.Util.Constants;
using System.Xml;

using System.IO;
using System.Linq;

using Newtonsoft.Json;
using Utility.Standard.Dto.Enterprise;

#endregion
namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Besides UtilSettings values, the only state is the four injected collaborators, assigned
    /// once in the constructor. Each public method takes its run record and log builders as
    /// arguments, so nothing carries over between calls.
    /// </summary>
    public class PermitDriverDailyCommandService : IPermitDriverDailyCommandService
    {
        /// <summary>
        /// Supplies the default start date for a run and the mandatory-field check applied to rows
        /// before insert.
        /// </summary>
        private readonly IPermitDriverDailyQueryService _permitDriverDailyQueryService = null;

        /// <summary>
        /// Used only by sendZipFilesToAPI for the upload call; its output is expected to carry a
        /// SendFileResponse.
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService = null;

        /// <summary>
        /// Used only by insertBatchProcessDetail, to draw a new detail id and store each progress
        /// row.
        /// </summary>
        private readonly OnlineBatchProcessDao _batchProcessDao = null;

        /// <summary>
        /// Reads rows for a date range, inserts them one at a time, pages them back out for XML,
        /// and updates each row once it is written to a file.
        /// </summary>
        private readonly PermitDriverDailyDao _permitDriverDailyDao = null;
        #region Constructor
        /// <summary>
        /// Entire Service Implementation constructor
        /// </summary>
        public PermitDriverDailyCommandService(OnlineBatchProcessDao batchProcessDao,
                    PermitDriverDailyDao permitDriverDailyDao, IPermitDriverDailyQueryService permitDriverDailyQueryService, IUICConnectorQueryService iUICConnectorQueryService)
        {
            // Dependencies are stored as given, with no null checks, so a missing one shows up
            // only when the method that uses it runs.
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _permitDriverDailyDao = permitDriverDailyDao;
            _batchProcessDao = batchProcessDao;
            _permitDriverDailyQueryService = permitDriverDailyQueryService;
        }
        #endregion

        #region LOGGER FOR THIS CLASS

        /// <summary>
        /// Shared by all instances. Debug lines mark entry and exit; fatal lines record failures
        /// before they are rethrown or turned into a false result.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitDriverDailyCommandService));

        #endregion

        #region InitializeDataforPermitDaily
        /// <summary>
        /// This Method Intitalizes Data for Permit.
        /// </summary>
        /// <returns></returns>
        public bool InitializeDataforPermitDaily(DateTime fromDate, DateTime toDate, StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto, bool isoffline)
        {
            bool success = true;
           
            logger.debug("Entering PermitDailyServiceImpl.InitializeDataforPermitDaily()");

            try
            {
                // A fromDate equal to DateTime.MinValue means no range was supplied: the start
                // comes from the query service for this batch code and the end is chosen below. A
                // supplied fromDate uses toDate exactly as given.
                DateTime runDate;
                DateTime toDateFinal;
                if (fromDate == DateTime.MinValue)
                {
                    runDate = _permitDriverDailyQueryService.getFromDateforPermitCviewDaily(onlineBatchProcessDto.BatchCode);
                    // Offline runs end at DateTime.Now, so today's rows up to this moment are
                    // included. Online runs end at DateTime.Today (midnight), so a stored start
                    // of, say, 09:00 today fails the range check below.
                    if (isoffline)
                        toDateFinal = DateTime.Now;
                    else
                        toDateFinal = DateTime.Today;
                }
                else
                {
                    runDate = fromDate;
                    toDateFinal = toDate;
            }

                // An inverted range is reported both as a batch detail row and in the log, and the
                // method returns false without touching the permit DAO. Equal dates pass.
                if (runDate > toDateFinal)
                {
                    insertBatchProcessDetail(onlineBatchProcessDto, "From Date is greater than to date for Initialization. Process cannot be executed.");
                    logString.AppendLine("From Date is greater than to date for Initialization. Process cannot be executed.");
                    return false;
                }

                // The same start message goes to the batch detail table and to the log, so both
                // show the range actually used.
                insertBatchProcessDetail(onlineBatchProcessDto, "Starting the Initialization process for Date " +
                    StringUtil.ConvertToDateTime(runDate).ToString() + " to " +  StringUtil.ConvertToDateTime(toDateFinal).ToString());
                logString.AppendLine("Starting the Initialization process for Date " + 
                    StringUtil.ConvertToDateTime(runDate).ToString() + " to " + StringUtil.ConvertToDateTime(toDateFinal).ToString());

                // success is still true at this point, so the insert step always runs and its
                // result becomes the method's result.
                if (success)
                {

                    success = executePermitDriverProcess(runDate,toDateFinal, onlineBatchProcessDto , logString);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one rethrown by executePermitDriverProcess or
                // insertBatchProcessDetail, is logged and rethrown as a new Exception carrying
                // only the original message text.
                logger.fatal("Exception in PermitDailyServiceImpl.InitializeDataforPermitDaily(). Exception: " + ex.Message);
                throw new System.Exception("Exception in PermitDailyServiceImpl.InitializeDataforPermitDaily(). Exception: " + ex.Message);
            }
            logger.debug("Exiting PermitDailyServiceImpl.InitializeDataforPermitDaily()");
            return success;
        }
        #endregion

        #region executePermitDriverProcess
        /// <summary>
        /// Method to get data and insert to PERMIT_DAILY table.
        /// </summary>
        /// <param name="runDate"></param>
        /// <param name="onlineBatchProcessDto"></param>
        public bool executePermitDriverProcess(DateTime runDate,DateTime toDate, OnlineBatchProcessDto onlineBatchProcessDto
                                                                           , StringBuilder logString)
        {
            bool success = true;
            int totalRecordCount = 0;
            PermitDriverDailyDto driverDailyDto = null;
            DateTime startTime = DateTime.MinValue;
            int insertCount = 0;
            try
            {
                startTime = DateTime.Now;
                String validation = null;

                // All rows for the range arrive in one call and are held in memory for the loop.
                PermitDriverDailyDto[] driverDailyDtoList = _permitDriverDailyDao.getPermitDriverDailyRunDateFromTo(runDate, toDate);
                logString.AppendLine("");
                // totalRecordCount is the base for the failure count below, which is computed as
                // total minus successful inserts.
                totalRecordCount = driverDailyDtoList.Count();
                logString.AppendLine("Starting inserting records of Permit Daily in Driver Table:" + totalRecordCount.ToString());
                // The column header is written only when there is at least one row, so an empty
                // run logs just the count and the summary lines.
                if (driverDailyDtoList.Length > 0)
                {
                    StringBuilder sbHeader1 = new StringBuilder();
                    int strLen = 74;
                    var sHeaderLine1 = sbHeader1.Append('-', strLen).ToString();
                    StringBuilder sbHeader2 = new StringBuilder();
                    int strLen2 = 88;
                    var sHeaderLine2 = sbHeader2.Append('-', strLen2).ToString();
                    logString.AppendLine(sHeaderLine1);
                    logString.AppendLine(StringUtil.center("ACCOUNT NO.", 15) + StringUtil.center("PERMIT NO.", 17) + StringUtil.center("VIN", 24) + StringUtil.center("STATUS", 9) 
                        );
                    logString.AppendLine(StringUtil.center("____________", 15) + StringUtil.center("_______________", 17) + StringUtil.center("_____________________", 24) + StringUtil.center("________", 9) 
                        );
                }
                // Each row has its own try, so a bad row is logged, marks the run as failed and
                // the loop moves on. For example, 10 rows with 2 rejected give 8 successes, 2
                // failures and a false result.
                for (int i = 0; i < driverDailyDtoList.Length; i++)
                {
                    try
                    {
                        driverDailyDto = driverDailyDtoList[i];
                        validation = null;
                        // The mandatory-field check runs only when VehicleType is non-blank; a row
                        // with a blank VehicleType goes straight to insert.
                        if(StringUtil.isNotBlank(driverDailyDto.VehicleType))
                        validation = _permitDriverDailyQueryService.validateMandatoryFields(driverDailyDto);

                        // A non-empty validation message is thrown so that the per-row catch
                        // handles it like any insert failure.
                        if (!String.IsNullOrEmpty(validation))
                        {
                            throw new System.Exception(validation);
                        }
                        if (driverDailyDto != null)
                        {
                            // insertCount rises only after the insert returns, so a row whose
                            // insert throws is counted as a failure.
                            _permitDriverDailyDao.insertPermitDriverDailyDto(driverDailyDto);
                            insertCount++;
                            // getRecordDetailForLog writes its own error into the same log and
                            // returns an empty string if formatting fails, so a bad field only
                            // produces a blank line here.
                            logString.AppendLine(getRecordDetailForLog(driverDailyDto, logString));
                        }
                    }
                    catch (Exception e)
                    {
                        logger.fatal("Exception in PermitDriverDailyCommandService.executePermitDriverProcess()" + e.Message, e);
                        logString.AppendLine("Exception :" + e);
                        success = false;
                    }
                }
                if (driverDailyDtoList.Length > 0)
                {
                    logString.AppendLine("");
                }
                // The summary runs even when some rows failed. Each insertBatchProcessDetail call
                // here can still throw, and that exception reaches the outer catch.
                logString.AppendLine("Finished inserting records of Permit CVIEW Daily in Driver Table");
                insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in Permit CVIEW Daily in Driver Table completed.");
                insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of success records for Permit CVIEW Daily :" + insertCount.ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of failure records for Permit CVIEW Daily :" + (totalRecordCount - insertCount).ToString());
                logString.AppendLine("Total No. of success records for Permit CVIEW Daily  :" + insertCount.ToString());
                logString.AppendLine("Total No. of failure records for Permit CVIEW Daily  :" + (totalRecordCount - insertCount).ToString());
                // Elapsed seconds are measured from just before the fetch, so they cover the
                // query, every insert and the summary rows written so far.
                double totalSecondslowBalance = ((DateTime.Now) - startTime).TotalSeconds;
                logString.AppendLine("Total time consumed " + totalSecondslowBalance.ToString() + " sec");
                insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalSecondslowBalance.ToString() + " sec");
            }
            catch (Exception e)
            {
                // Errors outside the per-row try, such as a failed fetch or detail insert, are
                // logged and rethrown with the original as inner exception, so the false set here
                // is never returned.
                logger.fatal("Exception in PermitDriverDailyCommandService.executePermitDriverProcess():" + e.Message, e);
                logString.AppendLine("Exception :" + e);
                success = false;
                throw new System.Exception("Exception at PermitDriverDailyCommandService.executePermitDriverProcess() while generating XML : " + e.Message, e);
            }
            return success;
        }
        #endregion

        #region generate XML
        /// <summary>
        /// Writes permit rows in the range to XML files when transType is "PERMIT"; any other value
        /// only logs the start line and returns true. Rows are fetched in windows sized by
        /// XmlFileSize and grouped by permit number, and each non-empty window becomes one file.
        /// Returns false if writing fails partway, after closing the open writer; only failures
        /// outside that inner block are rethrown.
        /// </summary>
        public bool generateXML(DateTime fromDate, DateTime toDate, String transType
                          , StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto, string currentTransaction)
        {
            logString.AppendLine("");
            logString.AppendLine("Start writing to xml for " + transType + ".");
            bool success = true;
            XmlMessageNew message = null;
            string jurisdiction = "ENT";
            // Output folder is OutPutPath\PermitCviewDaily\ENT\<XmlFileFolderName>\.
            // createZipFiles builds this folder again from the same settings, so the two paths
            // must change together.
            string location = UtilSettings.OutPutPath + "PermitCviewDaily\\" + jurisdiction + "\\" + UtilSettings.XmlFileFolderName + "\\";
            int fileRecords = Convert.ToInt32(UtilSettings.XmlFileSize);
            StringBuilder sbFileNames = new StringBuilder();
            // seed numbers the files within one call, starting at 1; seed - 1 is reported as the
            // number of files generated.
            int seed = 1;
            string currentXmlFile = String.Empty;
            // batchStart and batchEnd form the window passed to the DAO. With XmlFileSize 500, the
            // first window is 1 to 500.
            int batchStart = 1;
            int batchSize = StringUtil.ConvertToInt(UtilSettings.XmlFileSize);
            int batchEnd = StringUtil.ConvertToInt(UtilSettings.XmlFileSize);
            
            int recordCount = 0;
            int totalRecords = 0;
            int accountNumber = 0;
            int actualRecordCount = 0;
            int writtenRecords = 0;
            XmlWriter xw = null;
            // isFileClosed set to true means no writer is open, so the next permit group starts a
            // new file.
            bool isFileClosed = false;

            try
            {
                if (transType == "PERMIT")
                {
                    recordCount = 0;
                    try
                    {
                        insertBatchProcessDetail(onlineBatchProcessDto, "Starting to Generate XML for Permit Daily");

                        bool firstRecord = true;
                        isFileClosed = true;
                        actualRecordCount = 0;
                        xw = null;
                        currentXmlFile = String.Empty;
                        sbFileNames = new StringBuilder();

                        // firstRecord is never set to false. The loop ends only through the break
                        // when a window yields no permit groups, or through an exception.
                        while (firstRecord)
                        {
                            List<PermitDriverDailyDto> permitDriverDailyDtoList = _permitDriverDailyDao.getPermitDriverDailyDtos(fromDate, toDate, batchStart, batchEnd, true, currentTransaction);
                            // Rows are grouped by PermitNbr, so a permit with several vehicles
                            // becomes one group; the counts that follow are group counts, not row
                            // counts.
                            var pDailyDtoList = permitDriverDailyDtoList.GroupBy(x => x.PermitNbr);
                            int pDailyCount = pDailyDtoList.Count();

                            // totalRecords sums group counts over all windows and becomes the base
                            // for the failure count after the loop.
                            totalRecords = totalRecords + pDailyDtoList.Count();

                            // An empty window ends the run. closeXmlFile receives whatever writer
                            // is current; after a normal window that writer is null and the file
                            // name empty, so nothing is written or zipped.
                            if (pDailyCount == 0)
                            {
                                closeXmlFile(onlineBatchProcessDto, xw, logFileString, currentXmlFile, location, sbFileNames, transType, logString, "PERMIT");
                                break;
                            }

                            // Outside ALL mode the window moves forward by batchSize: 1–500, then
                            // 501–1000 for a size of 500. In ALL mode it stays at 1 to batchSize,
                            // so the loop finishes only once that same window comes back empty.
                            if (currentTransaction != PermitCviewDailyModes.ALL)
                            {
                                batchStart = batchEnd + 1;
                                batchEnd = batchEnd + batchSize;
                            }

                            if (writtenRecords == 0)
                            {
                                actualRecordCount = batchSize > pDailyCount ? pDailyCount : batchSize;
                            }
                            else if (writtenRecords > 0)
                            {
                                actualRecordCount = (batchSize - writtenRecords) > pDailyCount ? (writtenRecords + pDailyCount) : actualRecordCount;
                            }


                            logString.AppendLine("");
                            // The close check below compares writtenRecords with this group count,
                            // so each non-empty window produces exactly one file. With 480 permits
                            // in a window, the file closes after the 480th group.
                            actualRecordCount = pDailyDtoList.Count();
                            logString.AppendLine("Actual number of records which will be written in the file:" + pDailyCount.ToString());
                            if (pDailyDtoList.Count() > 0)
                            {
                                StringBuilder sbHeader1 = new StringBuilder();
                                int strLen = 74;
                                var sHeaderLine1 = sbHeader1.Append('-', strLen).ToString();
                                StringBuilder sbHeader2 = new StringBuilder();
                                int strLen25 = 88;
                                var sHeaderLine2 = sbHeader2.Append('-', strLen25).ToString();
                                logString.AppendLine(sHeaderLine1);
                                logString.AppendLine(StringUtil.center("ACCOUNT NO.", 15) + StringUtil.center("PERMIT NO.", 17) + StringUtil.center("VIN", 24) + StringUtil.center("STATUS", 9));
                                logString.AppendLine(StringUtil.center("____________", 15) + StringUtil.center("_______________", 17) + StringUtil.center("_____________________", 24) + StringUtil.center("________", 9));
                            }

                            foreach (var objpDaily in pDailyDtoList)
                            {
                                List<PermitDriverDailyDto> permitDailyDtoList = objpDaily.ToList();
                                // accountNumber keeps the latest group's account so the inner
                                // catch can name it in the failure line.
                                accountNumber = permitDailyDtoList[0].AccountNbr;
                                // A new writer opens on the first group after a close. The file
                                // name carries today's date and the running seed, such as
                                // PERMIT_CVIEW_DAILY_<yyyyMMdd>_1 with the XML extension.
                                if (isFileClosed)
                                {
                                    currentXmlFile = "PERMIT_CVIEW_DAILY_" + DateTime.Now.ToString("yyyyMMdd") + "_" + seed + FileFormats.XML;
                                    seed = seed + 1;
                                    xw = XmlUtility.getXmlWriter(location + "\\\\", currentXmlFile);
                                    message = new XmlMessageNew(transType, fromDate, xw);
                                    isFileClosed = false;
                                }
                                // writePermitCViewDtoInXML returns 1 per permit group, however
                                // many vehicles the group holds, or throws.
                                int batchRecordCount = writePermitCViewDtoInXML(permitDailyDtoList, logString, xw);
                                recordCount = recordCount + batchRecordCount;
                                writtenRecords = writtenRecords + batchRecordCount;

                                // Once all groups in the window are written, the file is finished,
                                // zipped if configured, and the counters reset for the next
                                // window.
                                if (writtenRecords == actualRecordCount)
                                {
                                    isFileClosed = true;
                                    writtenRecords = 0;
                                    actualRecordCount = batchSize;

                                    closeXmlFile(onlineBatchProcessDto, xw, logFileString, currentXmlFile, location, sbFileNames, transType, logString, "PERMIT");
                                    xw = null;
                                    currentXmlFile = String.Empty;
                                }
                            }
                        }
                        insertBatchProcessDetail(onlineBatchProcessDto, "Number of files generated for Permit CVIEW Daily. - " + (seed - 1).ToString());
                        logString.AppendLine("Number of records written successfully. - " + recordCount.ToString());
                        logString.AppendLine("Total No. of success records for Permit CVIEW Daily. - " + recordCount.ToString());
                        // Failures here are permit groups fetched but not written; after a normal
                        // run the two counts match and this is zero.
                        logString.AppendLine("Total No. of failure records for Permit CVIEW Daily. - " + Convert.ToString(totalRecords - recordCount));
                        logString.AppendLine("All xml Files generation for Transaction - Permit CVIEW Daily completed successfully.");
                        logFileString.AppendLine("");
                        insertBatchProcessDetail(onlineBatchProcessDto, "Xml generation completed successfully for Permit CView Daily.");
                    }
                    catch (Exception itd)
                    {
                        // A failure stops the whole run. The open writer is closed without ending
                        // its elements, the failing account and the count written to the current
                        // file are logged, and false is returned instead of rethrowing.
                        success = false;
                        if (xw != null)
                        {
                            xw.Close();
                            xw = null;
                        }
                        logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "FAILED Permit CVIEW Daily for Account No.:" + accountNumber.ToString());
                        logString.AppendLine(itd.Message);
                        logString.AppendLine("Number of records written successfully. - " + writtenRecords.ToString());
                        logString.AppendLine("Process terminated.");
                    }
                }
            }
            catch (Exception e)
            {
                // Reached only by errors outside the inner try; rethrown with the original as
                // inner exception.
                logger.fatal("Exception in CViewDriverServiceImpl.generateXML():" + e.Message, e);
                throw new Exception("Exception at CViewDriverServiceImpl.generateXML() while generating XML : " + e.Message, e);
            }
            return success;
        }

        /// <summary>
        /// Finishes one XML file and, when a file name is set, records it and optionally zips it.
        /// The single WriteEndElement closes an element left open outside writePermitCViewDtoInXML,
        /// whose own start and end calls balance; a null writer skips this step. A blank file name
        /// skips logging, the file list and zipping, which is what happens on the final empty
        /// window.
        /// </summary>
        private void closeXmlFile(OnlineBatchProcessDto onlineBatchProcessDto, XmlWriter xw, StringBuilder logFileString, String XmlFileName
            , String XmlFilePath, StringBuilder transFilename, String transType, StringBuilder logString ,string transaction)
        {
            if (xw != null)
            {
                xw.WriteEndElement();
                xw.Close();
            }

            string currentTransCode = string.Empty;
            switch (transaction)
            {
                
                case "PERMIT":
                    currentTransCode = "PERMIT";
                    break;
                
            }

            if (StringUtil.isNotBlank(XmlFileName))
            {
                logString.AppendLine("");
                logString.AppendLine("File Name : " + XmlFilePath + XmlFileName + " generated successfully.");
                // transFilename collects the names of finished files, one per line, in the builder
                // passed by generateXML.
                transFilename.AppendLine(XmlFileName);

                string XmlFileNameAndLoc = XmlFilePath + "\\\\" + XmlFileName;

                FileInfo file = new FileInfo(XmlFilePath + "\\\\" + XmlFileName);

                // Compression happens only when the ZipFiles setting is exactly "Y".
                // createZipFiles reports its own errors to the log and does not throw.
                if (UtilSettings.ZipFiles == "Y")
                {
                    createZipFiles(XmlFileName, logString, logFileString, transaction);
                }
            }
        }

        
        #endregion

        #region GetRecordDetailForLog
        /// <summary>
        /// Method to get record detail.
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="logString"></param>
        /// <returns>String, Record detail</returns>
        private String getRecordDetailForLog(Object dto, StringBuilder logString)
        {
            // Only PermitDriverDailyDto values are formatted; null or any other type gives an
            // empty string.
            String recordDetail = String.Empty;
            try
            {
                if (dto != null)
                {
                    if (dto is Utility.Standard.Dto.Enterprise.PermitDriverDailyDto)
                    {
                        Utility.Standard.Dto.Enterprise.PermitDriverDailyDto driverDetDto = (Utility.Standard.Dto.Enterprise.PermitDriverDailyDto)dto;
                        // Builds one fixed-layout line: account, permit number, VIN and status,
                        // each left-padded to its width and separated by padded blanks. A null
                        // PermitNbr, Vin or PermitStatus throws on ToString and lands in the
                        // catch.
                        recordDetail = StringUtil.leftPad(driverDetDto.AccountNbr.ToString(), 10) + StringUtil.leftPad(string.Empty, 7) + StringUtil.leftPad(driverDetDto.PermitNbr.ToString(), 12) + StringUtil.leftPad(string.Empty, 6) + StringUtil.leftPad(driverDetDto.Vin.ToString(), 17) + StringUtil.leftPad(string.Empty, 7) + StringUtil.leftPad(driverDetDto.PermitStatus.ToString(), 1) + StringUtil.leftPad(string.Empty, 3);
                    }
                }
            }
            catch (Exception e)
            {
                // The error goes to both the logger and the caller's log, and the empty string is
                // returned, so the caller appends a blank line instead of failing.
                logger.fatal("Exception in PermitDriverDailyCommandService.getRecordDetailForLog(). Exception e: " + e?.ToString(), e);
                logString.AppendLine("Exception in PermitDriverDailyCommandService.getRecordDetailForLog(). Exception e: " + e?.ToString());
            }
            return recordDetail;
        }
        #endregion

        /// <summary>
        /// Writes one PERMIT_DATA element for one permit group: permit and carrier fields from the
        /// first row, one VEHICLE child per row, then address fields from the first row again.
        /// Every row in the group is then updated through the DAO. Returns 1 on success. Any error
        /// is logged with the account number and rethrown with only its message, leaving a partly
        /// written element for the caller. The list must be non-empty, since the first row is read
        /// by index.
        /// </summary>
        private int writePermitCViewDtoInXML(List<PermitDriverDailyDto> permitDriverDailyDto, StringBuilder logString, XmlWriter xw)
        {
            int messagesWritten = 0;
            int accountNo = 0;

            try
            {
                accountNo = permitDriverDailyDto[0].AccountNbr;
                xw.WriteStartElement("PERMIT_DATA");

                int accountNo1 = permitDriverDailyDto[0].UsdotNbr;

                xw.WriteElementString("APP_TYPE", "CRS");

                xw.WriteElementString("ACCOUNT_NUMBER", permitDriverDailyDto[0].AccountNbr.ToString());
                xw.WriteElementString("PERMIT_NUMBER", permitDriverDailyDto[0].PermitNbr);
                xw.WriteElementString("PERMIT_TYPE", permitDriverDailyDto[0].PermitType.ToString());
                // A start or end date that converts to DateTime.MinValue, which includes a null
                // value, is written as an empty element; any other date uses its default ToString
                // form.
                xw.WriteElementString("PERMIT_START_DATE", Convert.ToDateTime(permitDriverDailyDto[0].PermitStartDate) == DateTime.MinValue ? "" : Convert.ToDateTime(permitDriverDailyDto[0].PermitStartDate).ToString());
                xw.WriteElementString("PERMIT_END_DATE", Convert.ToDateTime(permitDriverDailyDto[0].PermitEndDate) == DateTime.MinValue ? "" : Convert.ToDateTime(permitDriverDailyDto[0].PermitEndDate).ToString());
                xw.WriteElementString("PERMIT_STATUS", permitDriverDailyDto[0].PermitStatus);
                xw.WriteElementString("ORIGIN", permitDriverDailyDto[0].PermitOrigin);
                xw.WriteElementString("DESTINATION", permitDriverDailyDto[0].PermitDestination);
                xw.WriteElementString("USDOT", permitDriverDailyDto[0].UsdotNbr.ToString());
                xw.WriteElementString("TIN", permitDriverDailyDto[0].TinNbr.ToString());
                xw.WriteElementString("DBA_NAME", permitDriverDailyDto[0].DBAName);
                xw.WriteElementString("REGISTRANT_NAME", permitDriverDailyDto[0].RegistrantName);

                // Each row in the group contributes one VEHICLE, so a permit with three rows gets
                // three VEHICLE children.
                for (int i = 0; i < permitDriverDailyDto.Count; i++)
                {
                    xw.WriteStartElement("VEHICLE");
                    xw.WriteElementString("VIN", permitDriverDailyDto[i].Vin);
                    xw.WriteElementString("PLATE_NBR", permitDriverDailyDto[i].PlateNbr);
                    xw.WriteElementString("PLATE_STATE", permitDriverDailyDto[i].PlateState);
                    xw.WriteElementString("VEH_TYPE", permitDriverDailyDto[i].VehicleType);
                    xw.WriteElementString("VEH_MAKE", permitDriverDailyDto[i].ModelMake);
                    xw.WriteElementString("VEH_CCYY", permitDriverDailyDto[i].ModelCCYY.ToString());
                    xw.WriteElementString("VEH_UNIT_NBR", permitDriverDailyDto[i].VehicleUnitNbr);
                    xw.WriteEndElement();
                }

                xw.WriteElementString("STREET_ADDR", permitDriverDailyDto[0].StreetAddress);
                xw.WriteElementString("CITY", permitDriverDailyDto[0].City);
                xw.WriteElementString("COUNTY", permitDriverDailyDto[0].County);
                xw.WriteElementString("ZIP_CODE", permitDriverDailyDto[0].ZipCode);
                xw.WriteElementString("STATE", permitDriverDailyDto[0].State);
                // A null Comment is written as an empty string.
                xw.WriteElementString("COMMENT", (permitDriverDailyDto[0].Comment)==null ? "" : permitDriverDailyDto[0].Comment);

                xw.WriteEndElement();
                logString.AppendLine(getRecordDetailForLog(permitDriverDailyDto[0], logString));
                
                // Only the first row's XmlGenerationTs is set here. Each row in the group is
                // passed to the update only after its XML has been written.
                permitDriverDailyDto[0].XmlGenerationTs = System.DateTime.Now;
                for (int i = 0; i < permitDriverDailyDto.Count; i++)
                {
                    _permitDriverDailyDao.updatePermitDriverDailyDto(permitDriverDailyDto[i]);
                }

                messagesWritten = 1;

            }
            catch (Exception e)
            {
                logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "FAILED Permit CVIEW Daliy for Account No:" + accountNo.ToString());
                logString.AppendLine("Exception Message:" + e.Message);
                logString.AppendLine("Process terminated.");
                throw new System.Exception("Excception while writingPermitDailyXML-" + e.Message);
            }
            return messagesWritten;
        }

        #region sendZipFilesToAPI

        /// <summary>
        /// Method to call API.
        /// </summary>
        /// <returns></returns>
        public bool sendZipFilesToAPI(OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString, StringBuilder logFileString, SessionContext context, String fleetType)
        {
            bool success = true;

            logger.debug("Entering in PermitDriverDailyCommandService.sendZipFilesToAPI()");

            try
            {
                // Files are taken from OutPutPath\PermitCviewDaily\<MainFrameFilesFolderName>\.
                // Every file there is sent whatever its extension, and a missing folder leaves
                // FilesInfo null.
                String FilesPath = UtilSettings.OutPutPath + "PermitCviewDaily\\" + UtilSettings.MainFrameFilesFolderName + "\\";
                FileInfo[] FilesInfo = null;
                DirectoryInfo diFilesIn = new DirectoryInfo(FilesPath);

                if ((diFilesIn.Exists))
                {
                    FilesInfo = diFilesIn.GetFiles("*.*");
                }

                // A timestamped archive folder is created on every call, even when there is
                // nothing to send.
                DirectoryInfo diFilesArchive = new DirectoryInfo(FilesPath + "\\Archive\\ " + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff"));

                if (!diFilesArchive.Exists)
                {
                    diFilesArchive.Create();
                }

                if (FilesInfo != null && FilesInfo.Length > 0)
                {
                    logString.AppendLine("Starting to Send XML ZIP files.");
                    logString.AppendLine(" ");
                    // All files go in a single request. Each is marked as compressed and
                    // identified by its full path, which is how responses are matched back to
                    // local files.
                    SendFileRequest sendFileRequest = new SendFileRequest();
                    sendFileRequest.PutFileRequestList = new List<PutFileRequest>();

                    foreach (FileInfo file in FilesInfo)
                    {
                        PutFileRequest putFileRequest = new PutFileRequest();

                        putFileRequest.ApplicationUser = "Reg-File-Send-Process";
                        putFileRequest.IsCompressed = true;
                        putFileRequest.FileName = file.FullName;
                        sendFileRequest.PutFileRequestList.Add(putFileRequest);

                    }

                    // The upload goes through the connector with interface SendFile and operation
                    // SendFileAPI, under the session's user id.
                    UICInput uICInput = new UICInput()
                    {
                        ParameterDto = sendFileRequest,
                        InterfaceName = "SendFile",
                        UNAME = context.UserId,
                        OperationName = "SendFileAPI",
                        Enitity = Entity.BATCH
                    };

                    UICOutput uICOutput = _iUICConnectorQueryService.execute(uICInput, context);

                    int successRecords = 0;

                    // A null output or response skips the loop, so every file is then counted as a
                    // failure and none is archived.
                    if (uICOutput != null && uICOutput.ResponseDto != null)
                    {
                        SendFileResponse sendFileResponse = (SendFileResponse)uICOutput.ResponseDto;


                        foreach (Utility.Standard.Dto.UIC.SendFile.APIResponseDto apiResponseDto in sendFileResponse.APIResponseDtoList)
                        {

                            if (apiResponseDto.IsSuccessStatusCode)
                            {
                                successRecords++;
                                logString.AppendLine("File " + apiResponseDto.FileName + " sent sucessfully. Time Elapsed for Processing " + apiResponseDto.PutFileResposeDto.ElapsedMilliseconds);

                                // The local file is found by exact full-path match with the name
                                // in the response, then moved to the archive folder so the next
                                // call does not send it again.
                                FileInfo file = FilesInfo.Where(a => a.FullName.Equals(apiResponseDto.FileName)).FirstOrDefault();

                                if (file.Exists)
                                {
                                    //Move the file to Archive folder since we have already uploaded the file to the MF system
                                    file.MoveTo(diFilesArchive.FullName + "\\" + file.Name);
                                }
                            }
                            else
                            {
                                logString.AppendLine("File " + apiResponseDto.FileName + " not sent. Return Message from API -  " + apiResponseDto.ReasonPhrase);
                            }
                        }
                    }

                    logString.AppendLine(" ");
                    logString.AppendLine("Total No. Files- " + FilesInfo.Length.ToString());
                    logString.AppendLine("Sucessful No. of Files- " + successRecords);
                    // Failures are total files minus successes, so files the response never
                    // mentions also count as failures. For example, 5 files with 3 successful
                    // responses give 3 and 2.
                    logString.AppendLine("Failure No. of Files- " + (FilesInfo.Length - successRecords).ToString());

                    logString.AppendLine(" ");
                    logString.AppendLine("End - Sending XML ZIP files.");
                }
                else
                {
                    logString.AppendLine("No Zip Files found to Send.");
                }

            }
            catch (Exception e)
            {
                // Unlike the other public methods, errors here are logged and turned into a false
                // result rather than rethrown.
                logger.fatal("Exception while sending FIle to API in PermitDriverDailyCommandService.generateXML():" + e.Message, e);
                logString.AppendLine("Process terminated.");
                logFileString.AppendLine("");
                logFileString.AppendLine("Error occured while sending Files to API." + e.Message);
                success = false;
            }
            logger.debug("Entering in PermitDriverDailyCommandService.sendZipFilesToAPI()");
            return success;

        }

        #endregion
        #region createZipFiles
        /// <summary>
        /// Compresses one generated XML file into the zip folder. Does nothing when the file is not
        /// present, and reports success or failure only through the logs.
        /// </summary>
        private void createZipFiles(String filename, StringBuilder logString, StringBuilder logFilesString, string transaction)
        {
            bool isZipCreated = false;
            String zipFileName = String.Empty;
            try
            {
                string currentTransDirName = "PermitCviewDaily";

                String location = UtilSettings.OutPutPath + "\\" + currentTransDirName + "\\ENT\\" + UtilSettings.XmlFileFolderName + "\\";
                FileInfo file = new FileInfo(location + "\\\\" + filename);
                if (file.Exists)
                {
                    // isZipCreated is set before the work starts and cleared by the catch, so the
                    // success lines below appear only when the file exists and no exception was
                    // thrown.
                    isZipCreated = true;
                    logString.AppendLine(string.Empty);
                    logString.AppendLine("Proceeding for Compressing file: " + filename);
                    DirectoryInfo info = new DirectoryInfo(location);
                    if (info.Exists)
                    {
                        // Zip files go to OutPutPath\PermitCviewDaily\<ZipFilesFolderName>\, which
                        // is created on first use.
                        String destLocation = UtilSettings.OutPutPath + currentTransDirName + "\\" + UtilSettings.ZipFilesFolderName + "\\";
                        DirectoryInfo infoDir = new DirectoryInfo(destLocation);
                        if (!infoDir.Exists)
                            infoDir.Create();

                        // The zip is named after the XML file with ".xml" removed (case-sensitive)
                        // plus the ZIP extension, so PERMIT_CVIEW_DAILY_<date>_2.xml becomes
                        // PERMIT_CVIEW_DAILY_<date>_2 with that extension.
                        zipFileName = filename.Replace(".xml", string.Empty) + FileFormats.ZIP;
                        AppUtil.AddFileToZip(destLocation + zipFileName, file.FullName);
                    }
                }
            }
            catch (Exception e)
            {
                logString.AppendLine("Exception while compressing file: " + filename + ". Exception: " + e.Message);
                isZipCreated = false;
            }
            if (isZipCreated)
            {
                logString.AppendLine("Compressing file: " + filename + " successfully completed.");
                logFilesString.AppendLine(filename + " file compressed and added to archive : " + zipFileName);
                logString.AppendLine(string.Empty);
            }
        }
        #endregion

        #region InsertToBatchProcessDetail

        /// <summary>
        /// Function to insert data to Batch_Process_Detail table
        /// </summary>
        /// <param name="batchProcessDto">Batch program run (BATCH_PROCESS)</param>
        /// <param name="activity">Description for Batch Program</param>
        public void insertBatchProcessDetail(OnlineBatchProcessDto batchProcessDto, string activity)
        {
            logger.debug("Entering EntOnlineBatchProcesssServiceImpl.insertBatchProcessDetail()");

            try
            {
                OnlineBatchProcessDetailDto batchProcessDetailDto = new OnlineBatchProcessDetailDto();

                // Each detail row takes a new id from the batch DAO. Batch id, user and
                // workstation come from the caller's run record, and the office id comes from
                // settings.
                int UID1 = _batchProcessDao.getBatchUIdNo();

                batchProcessDetailDto.setActivity(activity);

                batchProcessDetailDto.setActivityTs(System.DateTime.Now);

                batchProcessDetailDto.setBatchId(batchProcessDto.getBatchId());

                batchProcessDetailDto.setLastUpdUserId(batchProcessDto.getLastUpdUserId());

                batchProcessDetailDto.setOfficeId(UtilSettings.BatchOffceId);

                batchProcessDetailDto.setWorkStationId(batchProcessDto.getWorkStationId());

                batchProcessDetailDto.setUID1(UID1);

                batchProcessDetailDto.LastUpdTs = DateTime.Now;

                // Any failure is logged and rethrown, so progress rows are not optional. A failed
                // detail insert ends executePermitDriverProcess and InitializeDataforPermitDaily
                // with an exception, while inside generateXML's inner try it only makes the result
                // false.
                _batchProcessDao.insertBatchProcessDetail(batchProcessDetailDto);
            }
            catch (DaoException daoException)
            {
                logger.fatal("Exception while Fetching EntOnlineBatchProcesssServiceImpl.insertBatchProcessDetail() from database." + daoException.Message, daoException);

                throw new Exception("Exception while Fetching EntOnlineBatchProcesssServiceImpl.insertBatchProcessDetail() from database." + daoException.Message, daoException);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching EntOnlineBatchProcesssServiceImpl.insertBatchProcessDetail() from database." + e.Message, e);

                throw new Exception("Exception while Fetching EntOnlineBatchProcesssServiceImpl.insertBatchProcessDetail() from database." + e.Message, e);
            }

            logger.debug("Exiting EntOnlineBatchProcesssServiceImpl.insertBatchProcessDetail()");
        }
        #endregion
    }

}
