/*
 * Runs the permit CVIEW baseline batch in two stages that callers invoke separately. The load
 * stage copies the current CVIEW driver rows into history and truncates them. It then fetches the
 * permit CVIEW records, validates each one and inserts it, counting successes and failures. The
 * generation stage reads permit driver rows from the DAO page by page and groups each page by
 * permit number. It writes each group as one PERMIT_DATA element into one XML file per page,
 * stamps the rows with a generation time and can zip each finished file. Both stages record
 * progress through insertBatchProcessDetail, which adds a detail row tied to the batch in the
 * shared OnlineBatchProcessDto, and write summaries into the caller's StringBuilder logs.
 */
using EntDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// No per-run state is kept in fields. Counters, file names and the XML writer are locals of
    /// each call, so only the injected DAOs and the query service are shared between calls.
    /// </summary>
    public class PermitDriverBaselineCommandService : IPermitDriverBaselineCommandService
    {
        private static AppLogger logger = new AppLogger(typeof(PermitDriverBaselineCommandService));
        /// <summary>
        /// In this class the query service is used only to check the mandatory fields of a fetched
        /// record.
        /// </summary>
        private readonly IPermitDriverDailyQueryService _permitDriverDailyQueryService;
        /// <summary>
        /// Copies the current CVIEW driver rows into the history table before the driver table is
        /// truncated.
        /// </summary>
        private readonly PermitCVIEWDriverHistDao _permitCVIEWDriverHistDao = null;
        /// <summary>
        /// Supplies a new id for each progress detail row and inserts that row.
        /// </summary>
        private readonly OnlineBatchProcessDao _batchProcessDao = null;
        /// <summary>
        /// Reads the source records, truncates and inserts driver rows, pages through them for XML,
        /// and saves each row's generation timestamp.
        /// </summary>
        private readonly PermitDriverDailyDao _permitDriverDao = null;
        public PermitDriverBaselineCommandService(PermitCVIEWDriverHistDao permitCVIEWDriverHistDao, OnlineBatchProcessDao batchProcessDao,
            PermitDriverDailyDao permitDriverDao, IPermitDriverDailyQueryService permitDriverDailyQueryService)
        {
            _permitDriverDao = permitDriverDao;
            _batchProcessDao = batchProcessDao;
            _permitCVIEWDriverHistDao = permitCVIEWDriverHistDao;
            _permitDriverDailyQueryService = permitDriverDailyQueryService;
        }

        /// <summary>
        /// Entry point for the load stage. Any exception is logged and replaced by a new Exception
        /// that carries only the original message text, so the inner exception is not attached.
        /// </summary>
        public bool InitializeDataforPermitCviewBaseline(StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            bool success = true;
            logger.debug("Entering PermitDriverBaselineQueryService.InitializeDataforPermitCviewBaseline()");


            try
            {
                // Execute Permit process
                success = executePermitDriverProcessForBaseLine(logString, onlineBatchProcessDto);
            }
            catch (Exception ex)
            {

                logger.fatal("Exception in PermitDriverBaselineQueryService.InitializeDataforPermitCviewBaseline(). Exception: " + ex.Message);

                throw new Exception("Exception in PermitDriverBaselineQueryService.InitializeDataforPermitCviewBaseline(). Exception: " + ex.Message);
            }

            logger.debug("Exiting PermitDriverBaselineQueryService.InitializeDataforPermitCviewBaseline()");

            return success;
        }


        /// <summary>
        /// The history move runs first and empties the driver table, so the inserts below start
        /// from an empty table. If the move fails, nothing is fetched. The method returns normally
        /// only with true; every other outcome is an exception.
        /// </summary>
        public bool executePermitDriverProcessForBaseLine(StringBuilder logString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logger.debug("Enters PermitDriverBaselineQueryService.executePermitDriverProcessForBaseLine()");
            bool success = true;
            int Record2Process = 0;
            DateTime stime = DateTime.MinValue;

            PermitDriverDailyDto permitDriverDaily = null;
            try
            {
                // The start time is taken before the history move, so the reported elapsed seconds
                // include the move, the fetch and all inserts.
                stime = DateTime.Now;
                string validateMessage = null;

               
                movePermitCviewDriverRecordsToHistory(onlineBatchProcessDto, logString);
                insertBatchProcessDetail(onlineBatchProcessDto, "Starting fetching Data for Permit Driver");
           
                List<PermitDriverDailyDto> permitDriverDailyDtoList = _permitDriverDao.getPermitCVIEWecords();
         
                insertBatchProcessDetail(onlineBatchProcessDto, "End fetching Data for Permit Driver");

                Record2Process = permitDriverDailyDtoList.Count;
                insertBatchProcessDetail(onlineBatchProcessDto, "Total records fetched for Permit :" + (Record2Process).ToString());

                insertBatchProcessDetail(onlineBatchProcessDto, " Inserting records in Permit Driver Table");

                int PermitsProcessed = 0;
                
                logString.AppendLine("");
                // Each record is handled in its own try block, so one bad record is logged and
                // skipped while the rest are still inserted.
                for (int i = 0; i < Record2Process; i++)
                {
                    try
                    {
                        permitDriverDaily = permitDriverDailyDtoList[i];
                        validateMessage = null;

                        // Validation runs only for records with a non-blank VehicleType. Records
                        // with a blank vehicle type go straight to the insert.
                        if (StringUtil.isNotBlank(permitDriverDaily.VehicleType))
                        {
                            validateMessage = _permitDriverDailyQueryService.validateMandatoryFields(permitDriverDaily);
                        }
                        // A validation message is thrown so that the per-record catch below logs
                        // it and moves to the next record. The record is not inserted.
                        if (!string.IsNullOrEmpty(validateMessage))
                        {
                            throw new Exception(validateMessage);
                        }

                        if (permitDriverDailyDtoList != null)
                        {
                            _permitDriverDao.insertPermitDriverDailyDto(permitDriverDaily);
                            // Only inserted rows are counted, and failures are derived as fetched
                            // minus inserted. For example, 10 fetched with 2 failing validation
                            // gives 8 successes and 2 failures.
                            PermitsProcessed++;
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.fatal("Error in  PermitDriverBaselineQueryService.executePermitDriverProcessForBaseLine() while Inserting record :" + permitDriverDaily.ToString() + " Error:" + ex.Message, ex);
                    }
                }

                insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in Permit Driver table completed.");


                // Elapsed wall-clock seconds since stime, written both to the log builder and to
                // the batch detail rows.
                double totalTimeConsumed = (DateTime.Now - stime).TotalSeconds;
                logString.AppendLine("Total Success records for Permit CView Baseline: " + PermitsProcessed.ToString());
                logString.AppendLine("Failure records for Permit CView Baseline: " + (Record2Process - PermitsProcessed).ToString());
                logString.AppendLine("Total time consumed for Permit CView Baseline " + totalTimeConsumed.ToString() + " sec");

                insertBatchProcessDetail(onlineBatchProcessDto, "Total Success records for Permit Driver Baseline: " + PermitsProcessed.ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Failure records for Permit Driver Baseline:" + (Record2Process - PermitsProcessed).ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalTimeConsumed.ToString() + " sec");
            }
            catch (Exception ex)
            {
                success = false;
                logger.fatal("Exception in PermitDriverBaselineQueryService.executePermitDriverProcessForBaseLine()",
                       ex);
                logString.AppendLine("Exception :" + ex?.ToString());
                throw new Exception(
                    "Exception PermitDriverBaselineQueryService.executePermitDriverProcessForBaseLine() while generating XML : " + ex.Message, ex);
            }

            logger.debug("Exits from PermitDriverBaselineQueryService.executePermitDriverProcessForBaseLine()");
            return success;
        }
        /// <summary>
        /// Only the transType "PERMIT" produces output; any other value returns true without
        /// writing anything. Failures during generation make the method return false rather than
        /// throw. Only an exception that escapes that inner handler is wrapped and rethrown.
        /// </summary>
        public bool generateXML(string transType, StringBuilder logString, StringBuilder logFilesString,
          OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logString.AppendLine("");
            logString.AppendLine("Start writing to xml for " + transType + ".");
            bool success = true;
            XmlMessageNew xwCommon = null;

            string fleetType = "ENT";
            // Files go under OutPutPath\PermitCviewBaseline\ENT\<XmlFileFolderName>\.
            // createZipFiles rebuilds this same path to find each file, so both places must change
            // together.
            string XmlFilePath = UtilSettings.OutPutPath + "PermitCviewBaseline" + "\\" + fleetType + "\\" +
                                  UtilSettings.XmlFileFolderName + "\\";
            // XmlFileSize is the page size in fetched rows, not a count of permits or bytes.
            int XmlFileSize = Convert.ToInt32(UtilSettings.XmlFileSize);

            StringBuilder fileName2Save = new StringBuilder();
            int fileCount = 1;
            string fileName = string.Empty;

         
            // offSet and upperOffSet bound an inclusive row window that moves by one page each
            // pass. With XmlFileSize 500, the first pass fetches rows 1 to 500 and the next pass
            // fetches rows 501 to 1000.
            int offSet = 1;
            int upperOffSet = StringUtil.ConvertToInt(UtilSettings.XmlFileSize);
            int inputRecordCount = StringUtil.ConvertToInt(UtilSettings.XmlFileSize);

            int totalInputRecords = 0;
            int totalProceedRecords = 0;
            int proceedRecords = 0;
            int iTotalPermitsRead = 0;
            int AccountNumber = 0;

                 XmlWriter xw = null;

           
            bool createNewFile = false;

            try
            {
                if (transType == "PERMIT")
                {
                    int Records_Written = 0;

                    // Errors during generation are written to logString and not rethrown, and the
                    // method then returns false.
                    try
                    {
                 

                        insertBatchProcessDetail(onlineBatchProcessDto, "Starting to Generate XML for Permit Daily");
                        bool flag = true;
                        createNewFile = true;
                       
                        iTotalPermitsRead = 0;
                        xw = null;

                        fileName = string.Empty;
                        fileName2Save = new StringBuilder();

                        // Loops over pages until a fetch yields no groups.
                        while (flag)
                        {
                            int itemcnt = 0;
                          
                            
                            List<PermitDriverDailyDto> permitDriverDailyDtos = _permitDriverDao.getPermitDriverDailyDtos(DateTime.MinValue, DateTime.MinValue, offSet, upperOffSet, false, "");
               
                            // Each permit number on a page becomes one group and so one
                            // PERMIT_DATA element. Rows of the same permit that fall on two pages
                            // form a separate group on each page.
                            var groupList = permitDriverDailyDtos.GroupBy(x => x.PermitNbr);
                                                       

                            // The window moves forward before the empty check, so its final values
                            // point past the last page.
                            offSet = upperOffSet + 1;
                            upperOffSet = upperOffSet + inputRecordCount;
                            itemcnt = groupList.Count();

                            // totalInputRecords counts permit groups, not rows, which keeps it
                            // comparable to Records_Written.
                            totalInputRecords = totalInputRecords + itemcnt;
                        
                            if (itemcnt == 0)
                             
                                break;

                            fileName2Save = new StringBuilder();

                            logString.AppendLine("");
                            logString.AppendLine("Actual number of records which will be written in the file:" + itemcnt);
                            // This page's group count sets when the current file closes, so each
                            // page produces exactly one file. For example, 500 rows forming 120
                            // permits yield one file holding 120 PERMIT_DATA elements.
                            totalProceedRecords = groupList.Count();

                            foreach (var itemGroup in groupList)
                            {

                                var List = itemGroup.ToList();
                                AccountNumber = List[0].AccountNbr;
                               
                                if (createNewFile)
                                {
                                    // The name is built from a fixed prefix, today's date as
                                    // yyyyMMdd, a counter starting at 1 and the XML extension
                                    // constant. fileCount ends one past the number of files made,
                                    // which is why the summary reports fileCount - 1.
                                    fileName = "PERMIT_CVIEW_BASELINE_" + DateTime.Now.ToString("yyyyMMdd") + "_" + fileCount.ToString() + Constants.FileFormats.XML;
                                    fileCount++;
                                    xw = XmlUtility.getXmlWriter(XmlFilePath + "\\\\", fileName);
                                    // Writes the declaration and opens the root element named
                                    // after transType. closeXmlFile later closes that root
                                    // element.
                                    xwCommon = new XmlMessageNew(transType, DateTime.Now, xw);
                                   
                                    createNewFile = false;

                                }
                                           
                                // writePermitCViewDtoInXML returns 1 or throws, so these counters
                                // advance by one per permit group.
                                proceedRecords = writePermitCViewDtoInXML(List, logString, xw);
                                Records_Written = Records_Written + proceedRecords;
                                iTotalPermitsRead = iTotalPermitsRead + proceedRecords;
                             
                                // The file is closed once every group on the page has been
                                // written.
                                if (iTotalPermitsRead == totalProceedRecords)
                                {

                                    createNewFile = true;
                                    iTotalPermitsRead = 0;
                                    // This value is replaced by the next page's group count before
                                    // it is compared again.
                                    totalProceedRecords = XmlFileSize;
                                    // Close and Cleanse

                               
                                    closeXmlFile(onlineBatchProcessDto, xw, logFilesString, fileName, XmlFilePath, fileName2Save,
                                       transType, logString, "PERMIT");


                                    // The writer and name are cleared so the next group opens a
                                    // new file.
                                    xw = null;
                                    fileName = string.Empty;
                                    
                                }
                                

                            }

                        }
                        insertBatchProcessDetail(onlineBatchProcessDto, "Number of files generated for Permit CVIEW Baseline. - " + (fileCount - 1));
                        logString.AppendLine("Number of records written successfully. - " + Records_Written);
                        logString.AppendLine("Total No. of success records for Permit CVIEW Baseline. - " + Records_Written);
                        logString.AppendLine("Total No. of failure records for Permit CVIEW Baseline. - " + Convert.ToString(totalInputRecords - Records_Written));
                        logString.AppendLine("All xml Files generation for Transaction - Permit CVIEW Baseline completed successfully.");

                        insertBatchProcessDetail(onlineBatchProcessDto, "Xml generation completed successfully for Permit CVIEW Baseline.");

                    }

                    catch (Exception ex)
                    {
                        success = false;
                        if (xw != null)
                        {
                            xw.Close();
                            xw = null;
                        }
                        logString.AppendLine(ex.Message);
                        logString.AppendLine("Number of records written successfully. - " + iTotalPermitsRead);

                    
                        logString.AppendLine("Process terminated.");
                    }

                }


            
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitDriverBaselineQueryService.generateXML():" + ex.Message, ex);
                throw new Exception("Exception at PermitDriverBaselineQueryService.generateXML() while generating XML : " + ex.Message, ex);
            }

            return success;
        }


        /// <summary>
        /// Copying comes before truncating, so rows already exist in history before they are
        /// removed. Any failure is logged and rethrown, which ends the load stage.
        /// </summary>
        private void movePermitCviewDriverRecordsToHistory(OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString)
        {
            int deletedRecords = 0;
            int copiedRecords = 0;

            try
            {
                logString.AppendLine("Moving All Permit CVIEW Driver Records to History.");
                logString.AppendLine("");
                insertBatchProcessDetail(onlineBatchProcessDto, "inside Permit CVIEW : Moving Permit CVIEW Driver records to history");
                copiedRecords = _permitCVIEWDriverHistDao.insertPermitCviewHist();
                deletedRecords = _permitDriverDao.truncatePermitCviewDriver();

                insertBatchProcessDetail(onlineBatchProcessDto, "No. of Records moved to history for Permit CVIEW : " + copiedRecords);
                logString.AppendLine("Total Permit CVIEW Driver Records copied to History:" + copiedRecords);
                logString.AppendLine("Total Permit CVIEW Driver Records deleted:" + deletedRecords);
                logString.AppendLine("");


            }
            catch (Exception ex)
            {
                logger.fatal("Error in PermitDriverBaselineQueryService.movePermitCviewDriverRecordsToHistory" + ex.Message, ex);
                throw new Exception("Error in PermitDriverBaselineQueryService.movePermitCviewDriverRecordsToHistory" + ex.Message, ex);
            }

        }

        /// <summary>
        /// The list must not be empty, because every permit-level value is read from its first row.
        /// Values in other rows are used only in the VEHICLE elements. The method returns 1 on
        /// success and otherwise logs the failure and throws.
        /// </summary>
        private int writePermitCViewDtoInXML(List<PermitDriverDailyDto> permitDriverDailyDto, StringBuilder logString, XmlWriter xw)
        {
            int success = 0;
            int accountNumber = 0;
            try
            {

                xw.WriteStartElement("PERMIT_DATA");

                int DOTNUM = permitDriverDailyDto[0].UsdotNbr;
                accountNumber = permitDriverDailyDto[0].AccountNbr;
                xw.WriteElementString("APP_TYPE", "CRS");
                xw.WriteElementString("ACCOUNT_NUMBER", permitDriverDailyDto[0].AccountNbr.ToString());
                xw.WriteElementString("PERMIT_NUMBER", permitDriverDailyDto[0].PermitNbr);
                xw.WriteElementString("PERMIT_TYPE", permitDriverDailyDto[0].PermitType.ToString());
                // A date equal to DateTime.MinValue is written as an empty element. Any other date
                // is written with DateTime.ToString() in the current culture's format.
                xw.WriteElementString("PERMIT_START_DATE", Convert.ToDateTime(permitDriverDailyDto[0].PermitStartDate) == DateTime.MinValue ? "" : Convert.ToDateTime(permitDriverDailyDto[0].PermitStartDate).ToString());
                xw.WriteElementString("PERMIT_END_DATE", Convert.ToDateTime(permitDriverDailyDto[0].PermitEndDate) == DateTime.MinValue ? "" : Convert.ToDateTime(permitDriverDailyDto[0].PermitEndDate).ToString());
                xw.WriteElementString("PERMIT_STATUS", permitDriverDailyDto[0].PermitStatus);
                xw.WriteElementString("ORIGIN", permitDriverDailyDto[0].PermitOrigin);
                xw.WriteElementString("DESTINATION", permitDriverDailyDto[0].PermitDestination);
                xw.WriteElementString("USDOT", permitDriverDailyDto[0].UsdotNbr.ToString());
                xw.WriteElementString("TIN", permitDriverDailyDto[0].TinNbr.ToString());
                xw.WriteElementString("DBA_NAME", permitDriverDailyDto[0].DBAName);
                xw.WriteElementString("REGISTRANT_NAME", permitDriverDailyDto[0].RegistrantName);
                // Writes one VEHICLE element per row, in list order, between the permit fields and
                // the address fields.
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
                xw.WriteElementString("ZIP_CODE", permitDriverDailyDto[0].ZipCode);
                xw.WriteElementString("COUNTY", permitDriverDailyDto[0].County);

                xw.WriteElementString("STATE", permitDriverDailyDto[0].State);

                // A null comment is written as an empty element.
                xw.WriteElementString("COMMENT", permitDriverDailyDto[0].Comment == null ? "" : permitDriverDailyDto[0].Comment);

                xw.WriteEndElement();

                // Every row of the group is stamped before it is updated.
                DateTime generationTs = DateTime.Now;
                             
                // The rows are updated only after the element is complete. If an update fails, the
                // element is already in the file, and the exception ends the whole generation run.
                for (int i = 0; i < permitDriverDailyDto.Count; i++)
                { 
                   permitDriverDailyDto[i].XmlGenerationTs = generationTs;
                   _permitDriverDao.updatePermitDriverDailyDto(permitDriverDailyDto[i]);
                }

                success = 1;

            }
            catch (Exception ex)
            {
                logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "FAILED Permit CVIEW Daliy for Account No:"
                   + accountNumber);
                logString.AppendLine("Exception Message:" + ex.Message);

               
                logString.AppendLine("Process terminated.");
                throw new Exception("Excception while writingPermitDailyXML-" + ex.Message);
            }

            return success;
        }
          /// <summary>
          /// Closes the root element opened by XmlMessageNew and then closes the writer, which also
          /// closes the file. It logs the file name and adds it to transFilename. When XmlFileName
          /// is blank, the file is neither logged nor zipped.
          /// </summary>
          private void closeXmlFile(OnlineBatchProcessDto onlineBatchProcessDto, XmlWriter xw, StringBuilder logFileString, string XmlFileName, 
            string XmlFilePath, StringBuilder transFilename,  string transType, StringBuilder logString, string transaction)
        {
            if (xw != null)
            {
                xw.WriteEndElement();
                xw.Close();
            }

            string transSubType = string.Empty;
            switch (transaction)
            {
                case "PERMIT":
                    transSubType = "PERMIT";
                    break;
            }

            if (StringUtil.isNotBlank(XmlFileName))
            {
                logFileString.AppendLine("");
                logFileString.AppendLine("File Name : " + XmlFilePath + XmlFileName + " generated successfully.");
                transFilename.AppendLine(XmlFileName);

                string xmlFileName = XmlFilePath + "\\\\" + XmlFileName;
                FileInfo file = new FileInfo(XmlFilePath + "\\\\" + XmlFileName);
                // Zipping happens only when the ZipFiles setting is "Y".
                if (UtilSettings.ZipFiles == "Y")
                {
                    //--Compressing file to a zip file
                    createZipFiles(XmlFileName, logString, logFileString, transaction);
                }
            }
        }
        /// <summary>
        /// Each call takes a fresh id from the batch DAO and inserts one detail row stamped with
        /// the current time, the batch, user and workstation from the DTO, and the configured
        /// office id. Every failure is logged and rethrown. A failed progress write therefore ends
        /// the load stage with an exception, and it makes generateXML return false when it happens
        /// inside the generation try block.
        /// </summary>
        public void insertBatchProcessDetail(OnlineBatchProcessDto batchProcessDto, string activity)
        {
            logger.debug("Entering PermitDriverBaselineQueryService.insertBatchProcessDetail()");

            try
            {
                OnlineBatchProcessDetailDto batchProcessDtlDto = new OnlineBatchProcessDetailDto();

                int UID1 = _batchProcessDao.getBatchUIdNo();

                batchProcessDtlDto.setActivity(activity);
                batchProcessDtlDto.setActivityTs(DateTime.Now);
                batchProcessDtlDto.setBatchId(batchProcessDto.getBatchId());
                batchProcessDtlDto.setLastUpdUserId(batchProcessDto.getLastUpdUserId());
                batchProcessDtlDto.setOfficeId(UtilSettings.BatchOffceId);
                batchProcessDtlDto.setWorkStationId(batchProcessDto.getWorkStationId());
                batchProcessDtlDto.setUID1(UID1);

                batchProcessDtlDto.LastUpdTs = DateTime.Now;

                _batchProcessDao.insertBatchProcessDetail(batchProcessDtlDto);
            }
            catch (DaoException dex)
            {
                logger.fatal("Exception while Fetching PermitDriverBaselineQueryService.insertBatchProcessDetail() from database."
                    + dex.Message, dex);
                throw new Exception("Exception while Fetching PermitDriverBaselineQueryService.insertBatchProcessDetail() from database."
                    + dex.Message, dex);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching PermitDriverBaselineQueryService.insertBatchProcessDetail() from database."
                    + ex.Message, ex);
                throw new Exception("Exception while Fetching PermitDriverBaselineQueryService.insertBatchProcessDetail() from database."
                    + ex.Message, ex);
            }

            logger.debug("Exiting PermitDriverBaselineQueryService.insertBatchProcessDetail()");
        }
        private void updateStatusCodeCount(string status, Dictionary<int, int> statusCount)
        {
            switch (status)
            {
                case "100":
                    statusCount[100]++;
                    break;

                case "900":
                    statusCount[900]++;
                    break;
                case "961":
                    statusCount[961]++;
                    break;
                case "950":
                    statusCount[950]++;
                    break;
            }
        }
       

        /// <summary>
        /// Rebuilds the XML folder path itself and does nothing when the file is missing. Errors
        /// are logged rather than rethrown, so a failed zip does not stop XML generation.
        /// </summary>
        private void createZipFiles(string filename, StringBuilder logString, StringBuilder logFilesString, string fleetType)
        {
            bool success = false;
            string zipFileName = string.Empty;

            try
            {
                string officeCode = "ENT";

                string XmlFilePath = UtilSettings.OutPutPath + "PermitCviewBaseline" + "\\" + officeCode + "\\" + UtilSettings.XmlFileFolderName + "\\";

                //--Get file and check if exists
                FileInfo file = new FileInfo(XmlFilePath + "\\\\" + filename);
                if (file.Exists)
                {
                    success = true;

                    logString.AppendLine(string.Empty);
                    logString.AppendLine("Proceeding for Compressing file: " + filename);

                    //--Check if source folder exists
                    DirectoryInfo sourceFolder = new DirectoryInfo(XmlFilePath);

                    if (sourceFolder.Exists)
                    {
                        // Archives go to a zip folder under OutPutPath\PermitCviewBaseline, which
                        // is created if it is missing.
                        string zipFilesPath = UtilSettings.OutPutPath + "PermitCviewBaseline" + "\\" + Constants.UtilSettings.ZipFilesFolderName + "\\";

                        //--Create folder for zip files if doesn't exits
                        DirectoryInfo zipFolder = new DirectoryInfo(zipFilesPath);
                        if (!zipFolder.Exists)
                            zipFolder.Create();

                        //--Get zip file name
                        zipFileName = filename.Replace(".xml", string.Empty) + Constants.FileFormats.ZIP;

                        AppUtil.AddFileToZip(zipFilesPath + zipFileName, file.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                logString.AppendLine("Exception while compressing file: " + filename + ". Exception: " + ex.Message);
                success = false;
            }

            // The completion lines are written only when the file was found and no exception
            // occurred.
            if (success)
            {
                logString.AppendLine("Compressing file: " + filename + " successfully completed.");

                logFilesString.AppendLine(filename + " file compressed and added to archive : " + zipFileName);

                logString.AppendLine(string.Empty);
            }
        }
    }
}
