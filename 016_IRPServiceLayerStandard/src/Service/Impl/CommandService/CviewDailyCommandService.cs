/*
 * Runs one step of a daily CVIEW batch, chosen by an operation code string, and turns the outcome
 * into a numeric return code. The public entry point picks a date range, sends the step to the
 * injected driver service (data setup, XML generation per record code, or sending zips), and then
 * archives files on disk. A shared output root from the config manager, plus UtilSettings flags
 * and folder names, decides which steps run and where the archives go. Every run that does not
 * throw ends by zipping and then deleting the IDR bad-file folder. After a successful run, the
 * plain IDR output folder is also zipped when the code asks for IDR output.
 */
using IRPServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Holds no state of its own beyond the two injected services, so each call depends only on its
    /// arguments, UtilSettings and the file system.
    /// </summary>
    public class CviewDailyCommandService : ICviewDailyCommandService
    {
        /// <summary>
        /// Does the real work for each operation code: data setup, XML generation and sending zip
        /// files.
        /// </summary>
        private readonly ICviewDriverDailyCommandService _iCviewDriverDailyCommandService;
        /// <summary>
        /// Used here only to read the "output.path" root that both archive methods build their
        /// folder paths from.
        /// </summary>
        private readonly IConfigManager _configManager;

        public CviewDailyCommandService(ICviewDriverDailyCommandService iCviewDriverDailyCommandService, IConfigManager configManager)
        {
            _iCviewDriverDailyCommandService= iCviewDriverDailyCommandService;
            _configManager= configManager;
        }

        /// <summary>
        /// Returns ReturnCode.NoError or ReturnCode.Error, or throws when a driver call throws. The
        /// caller's StringBuilders collect the run log, the list of archived files and bad-file
        /// messages; every step called here appends to them.
        /// </summary>
        public int executeCVIEWSAFERWDaily(DateTime fromDate, DateTime toDate, string CviewOperationCode,StringBuilder logString,
            StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto, string fleetType, SessionContext context,
            bool isOffline,StringBuilder badLogString)
        {
            bool bReturn = true;
            int returnCode = 0;
            DateTime sDate;
            DateTime eDate;
            // An offline run with both dates unset covers today: for example, sDate is today at
            // 00:00 and eDate is tomorrow at 00:00. If only one date is MinValue, or the run is
            // online, the given dates pass through unchanged.
            if ((fromDate == DateTime.MinValue && toDate == DateTime.MinValue) && isOffline)
            {
                sDate = DateTime.Today;
                eDate = DateTime.Today.AddDays(1);
            }
            else
            {
                sDate = fromDate;
                eDate = toDate;
            }
            try
            {
                // A code that matches no case runs nothing, so bReturn stays true and the method
                // reports NoError. Codes 2 to 6 also call nothing here.
                switch (CviewOperationCode)
                {
                    case "1":
                        // Gets the raw fromDate and toDate plus isOffline, not the defaulted sDate
                        // and eDate used by the XML steps.
                        bReturn = _iCviewDriverDailyCommandService.InitializeDataforCviewDaily(fromDate, toDate, logString, logFileString, onlineBatchProcessDto, isOffline);
                        break;

                    case "2":

                        break;
                    case "3":
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateTFiles, "Y"))
                        {
                        }
                        break;
                    case "4":
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateTFiles, "Y"))
                        {
                        }
                        break;
                    case "5":
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateTFiles, "Y"))
                        {
                        }
                        break;
                    case "6":
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateTFiles, "Y"))
                        {
                        }
                        break;
                    case "7":
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                        {
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0020", logString, logFileString, onlineBatchProcessDto,fleetType, CviewOperationCode,true, badLogString);
                        }
                        break;
                    case "8":
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                        {
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0021", logString, logFileString, onlineBatchProcessDto,fleetType, CviewOperationCode,true, badLogString);
                        }
                        break;
                    case "9":
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                        {
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0022", logString, logFileString, onlineBatchProcessDto,fleetType, CviewOperationCode,true, badLogString);
                        }
                        break;
                    case "10":
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                        {
                            logString.AppendLine("");
                            // The banner goes into the run log before the three XML passes, so
                            // their messages appear under it.
                            logString.AppendLine("----------------------------- Logs For IDR Files--------------------------------------");
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0020", logString, logFileString, onlineBatchProcessDto,fleetType, CviewOperationCode, true, badLogString);
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0021", logString, logFileString, onlineBatchProcessDto,fleetType, CviewOperationCode,true,badLogString);
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0022", logString, logFileString, onlineBatchProcessDto,fleetType, CviewOperationCode,true, badLogString);
                        }
                        break;
                    case "11":
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateTFiles, "Y"))
                        {
                        }
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                        {
                            logString.AppendLine("");
                            logString.AppendLine("----------------------------- Logs For IDR Files--------------------------------------");
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0020", logString, logFileString, onlineBatchProcessDto,fleetType, CviewOperationCode, true, badLogString);
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0021", logString, logFileString, onlineBatchProcessDto,fleetType, CviewOperationCode,true, badLogString);
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0022", logString, logFileString, onlineBatchProcessDto,fleetType, CviewOperationCode,true, badLogString);
                        }
                        break;

                    case "12":
                        // The setup result feeds bReturn, so when setup fails, the XML passes
                        // below are skipped even if IDR generation is on.
                        bReturn = _iCviewDriverDailyCommandService.InitializeDataforCviewDaily(fromDate, toDate, logString, logFileString, onlineBatchProcessDto,isOffline);
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateTFiles, "Y"))
                        {
                        }
                        if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                        {
                            logString.AppendLine("");
                            logString.AppendLine("----------------------------- Logs For IDR Files--------------------------------------");
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0020", logString, logFileString, onlineBatchProcessDto,fleetType, CviewOperationCode, true, badLogString);
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0021", logString, logFileString, onlineBatchProcessDto, fleetType, CviewOperationCode, true, badLogString);
                            if (bReturn)
                                bReturn = _iCviewDriverDailyCommandService.generateXML(sDate, eDate, "T0022", logString, logFileString, onlineBatchProcessDto, fleetType, CviewOperationCode, true, badLogString);
                        }
                        break;
                    case "13":
                        // The only step that uses the session context. It does not take the date
                        // range.
                        bReturn = _iCviewDriverDailyCommandService.sendZipFilesToMainframe(onlineBatchProcessDto, logString, logFileString, context, fleetType);
                        break;
                }

            }
            catch (System.Exception ex)
            {
                // The exception is logged and rethrown with the original as the inner exception.
                // Because of that, the return code set here is never returned and the bad-file
                // archiving after the try block does not run.
                returnCode = ReturnCode.Error;
                logger.fatal("Exception in  CviewDailyCommandService.executeCVIEWSAFERWDaily()  Exception @ " + ex);
                throw new System.Exception("Exception @ CviewDailyCommandService.executeCVIEWSAFERWDaily() @ " + ex.Message, ex);
            }
            if (!bReturn)
                returnCode = ReturnCode.Error;
            else
            {
                returnCode = ReturnCode.NoError;
                if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                {
                    // IDR output is archived only after a successful run, with the IDR flag set,
                    // and with a code equal (ignoring case) to one of the two codes listed here.
                    if (StringUtil.equalsIgnoreCaseOr(CviewOperationCode, new String[] { CviewOperationCodes.ALL_IDRXMLs, CviewOperationCodes.ALL }))
                    {
                        this.createIDRZipFiles(logString, logFileString);
                    }
                }
            }
            // Runs for both Error and NoError results. Passing "CviewDaily" picks the "ud" archive
            // suffix.
            this.createBadFilesZipFiles(logString, logFileString, "CviewDaily", badLogString);
            return returnCode;
        }

        /// <summary>
        /// Zips every file at the top level of the CviewDaily IDR output folder into one new
        /// timestamped archive and then deletes those files. Errors are written to the log and not
        /// rethrown.
        /// </summary>
        private void createIDRZipFiles(StringBuilder logString, StringBuilder logFilesString)
        {
            bool zipSt = false;
            string zipFileName = string.Empty;
            try
            {
                string fleetType = "IDR";

                // The input folder and the zip folder are the same path. The file list is taken
                // before the archive exists, so the new zip is not added to itself and not
                // deleted, and it stays in the folder.
                string outputInputFolder = _configManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + fleetType + "\\";
                string outputZipFolder = _configManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + fleetType + "\\";
                // The name is "IDR_" plus BaseJuris, a 14-digit local timestamp and "_ud", plus
                // the ZIP extension. The timestamp has one-second resolution, so two calls in the
                // same second produce the same name.
                zipFileName = "IDR_" + UtilSettings.BaseJuris + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_ud" + FileFormats.ZIP;
                List<FileInfo> reportFilesList = new List<FileInfo>();
                DirectoryInfo dirInfoxml = new DirectoryInfo(outputInputFolder);
                // GetFiles throws on a missing directory, so a missing folder is treated as having
                // no files.
                if (dirInfoxml.Exists)
                {
                    getFiles(reportFilesList, dirInfoxml);
                }
                if (reportFilesList.Count > 0)
                {
                    // Only the first listed file is checked. If it has already vanished, nothing
                    // is zipped and no success lines are written.
                    if (reportFilesList[0].Exists)
                    {
                        zipSt = true;
                        DirectoryInfo dirInfoZip = new DirectoryInfo(outputZipFolder);
                        if (!dirInfoZip.Exists)
                        {
                            dirInfoZip.Create();
                        }
                        if (reportFilesList != null && reportFilesList.Count > 0)
                        {
                            for (int j = 0; j < reportFilesList.Count; j++)
                            {
                                // Each file is added to the same archive path one at a time, so
                                // AppUtil.AddFileToZip must add to an existing archive rather than
                                // replace it.
                                AppUtil.AddFileToZip(outputZipFolder + zipFileName, reportFilesList[j].FullName);
                            }
                        }
                    }
                    // The delete loop is outside the Exists check, so it runs whenever any files
                    // were listed.
                    if (reportFilesList != null && reportFilesList.Count > 0)
                    {
                        for (int j = 0; j < reportFilesList.Count; j++)
                        {
                            reportFilesList[j].Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Files deleted before the failure stay deleted. zipSt is cleared so no success
                // lines are written.
                logString.AppendLine("Exception while compressing file: IDR Files. Exception: " + ex.Message);
                zipSt = false;
            }



            if (zipSt)
            {
                logString.AppendLine("Compressing file: IDR Files successfully completed.");
                // The archive name is recorded in the file-list log, apart from the run log.
                logFilesString.AppendLine("IDR Files compressed and added to archive : " + zipFileName);
                logString.AppendLine(string.Empty);
            }
        }
        /// <summary>
        /// Does the same zip-then-delete as the IDR archive, but on the bad-file subfolder under
        /// the named batch's IDR folder. It is public, so other batch names can use it.
        /// </summary>
        public void createBadFilesZipFiles(StringBuilder logString, StringBuilder logFilesString, string BatchprocessName, StringBuilder badLogString)
        {
            logger.debug("Entering CviewDailyServiceImpl.createBadFilesZipFiles()");

            bool zipSt = false;
            string zipFileName = string.Empty;
            // The suffix is "ud" when the batch name is "CviewDaily" (any case) and "bl" for any
            // other name.
            string zipFileExtension=StringUtil.equalsIgnoreCase("CviewDaily", BatchprocessName)?"ud":"bl";
            try
            {
                string fleetType = "IDR";

                // Path example: output root + "CviewDaily\IDR\" + XmlBadFileFolder + "\". As in
                // the IDR method, files are read from and zipped into the same folder, and only
                // the files listed first are deleted.
                string outputInputFolder = _configManager.getProperty("outPutFiles", "output.path") + BatchprocessName + "\\" + fleetType
                    + "\\" + UtilSettings.XmlBadFileFolder + "\\";
                string outputZipFolder = _configManager.getProperty("outPutFiles", "output.path") + BatchprocessName + "\\" + fleetType
                    + "\\" + UtilSettings.XmlBadFileFolder + "\\";
                zipFileName = "BadFiles_IDR_" + UtilSettings.BaseJuris + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + zipFileExtension + FileFormats.ZIP;
                List<FileInfo> reportFilesList = new List<FileInfo>();
                DirectoryInfo dirInfoxml = new DirectoryInfo(outputInputFolder);
                if (dirInfoxml.Exists)
                {
                    getFiles(reportFilesList, dirInfoxml);
                }
                if (reportFilesList.Count > 0)
                {
                    // The zip is skipped when the first listed file is missing, but the deletes
                    // below still run for a non-empty list.
                    if (reportFilesList[0].Exists)
                    {
                        zipSt = true;
                        DirectoryInfo dirInfoZip = new DirectoryInfo(outputZipFolder);
                        if (!dirInfoZip.Exists)
                        {
                            dirInfoZip.Create();
                        }
                        if (reportFilesList != null && reportFilesList.Count > 0)
                        {
                            for (int j = 0; j < reportFilesList.Count; j++)
                            {
                                AppUtil.AddFileToZip(outputZipFolder + zipFileName, reportFilesList[j].FullName);
                            }
                        }
                    }
                    if (reportFilesList != null && reportFilesList.Count > 0)
                    {
                        for (int j = 0; j < reportFilesList.Count; j++)
                        {
                            reportFilesList[j].Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logString.AppendLine("Exception while compressing IDR Bad files: Exception: " + ex.Message);
                // The error is also written to the bad-file log, so that log shows when archiving
                // failed.
                badLogString.AppendLine("Exception while compressing IDR Bad files: Exception: " + ex.Message);
                zipSt = false;
            }

            if (zipSt)
            {
                logString.AppendLine("Compressing file: IDR Bad Files successfully completed.");
                logFilesString.AppendLine("IDR Bad Files compressed and added to archive : " + zipFileName);
                logString.AppendLine(string.Empty);
            }
            logger.debug("Exiting CviewDailyServiceImpl.createBadFilesZipFiles()");
        }
        /// <summary>
        /// Adds only the files directly inside the directory, not those in subfolders, to the
        /// caller's list. The caller must make sure the directory exists, since GetFiles throws on
        /// a missing path.
        /// </summary>
        private void getFiles(List<FileInfo> reportFilesList, DirectoryInfo dirInfoxml)
        {
            FileInfo[] fileInfoList = dirInfoxml.GetFiles("*.*");
            if (fileInfoList != null)
            {
                reportFilesList.AddRange(fileInfoList);
            }
        }

        /// <summary>
        /// Shared by all instances and created once, when the type is initialized.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CviewDailyCommandService));
    }
}
