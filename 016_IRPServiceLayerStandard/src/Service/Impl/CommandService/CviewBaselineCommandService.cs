/*
 * Runs one baseline CVIEW operation, chosen by an operation code string, and turns the result into
 * a return code. executeCVIEWSAFERWBaseLine sends each code to the injected driver baseline
 * service, either to initialize data or to generate the T0020, T0021 and T0022 XML sets, and
 * passes the same log builders through every call. Three things must hold before createIDRZipFiles
 * runs: every step succeeded, GenerateIDRFiles is Y, and the code matches BaseLineALL, ALL or
 * ALL_XMLs. It then archives whatever sits in the IDR output folder and deletes the source files.
 * The daily service's bad-files zipping runs last, after both success and failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IRPServiceLayer.Standard.Service.ICommand;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Holds no state of its own besides three injected collaborators, so every outcome depends on
    /// what they return.
    /// </summary>
    public class CviewBaselineCommandService : ICviewBaselineCommandService
    {
        /// <summary>
        /// Does the data initialization and the per-message XML generation for every case in the
        /// switch.
        /// </summary>
        private readonly ICviewDriverBaseLineCommandService _iCviewDriverBaseLineCommandService;
        /// <summary>
        /// Used only for the final bad-files zip step.
        /// </summary>
        private readonly ICviewDailyCommandService _iCviewDailyCommandService;
        /// <summary>
        /// Supplies the output.path base under which the IDR folder is found.
        /// </summary>
        private readonly IConfigManager _configManager;

        public CviewBaselineCommandService(ICviewDriverBaseLineCommandService iCviewDriverBaseLineCommandService,
            ICviewDailyCommandService iCviewDailyCommandService, IConfigManager configManager) 
        {
            _iCviewDriverBaseLineCommandService = iCviewDriverBaseLineCommandService;
            _iCviewDailyCommandService = iCviewDailyCommandService;
            _configManager = configManager;
        }

        /// <summary>
        /// Returns ReturnCode.Error if any called step reported false, and ReturnCode.NoError
        /// otherwise. An unmatched code calls nothing in the switch, so status stays true and
        /// NoError is returned. A known code whose setting gate is off behaves the same way. The
        /// bad-files zip still runs in both cases.
        /// </summary>
        public int executeCVIEWSAFERWBaseLine(string CviewOperationCode, StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto, SessionContext context, string fleetType, StringBuilder badLogString)
        { 

            // Starts true for two reasons: codes that do no work count as success, and the first
            // status-guarded call in each chained case is allowed to run.
            bool status = true;
            int returnValue = 0;

            switch (CviewOperationCode)
            {
                case "2":
                    // Code 2 only initializes data and writes no XML, whatever the file-generation
                    // settings are.
                    status = _iCviewDriverBaseLineCommandService.InitializeDataforCviewBaselineOtherThanT0019(logString, logFileString, onlineBatchProcessDto);                    
                    break;
                // Codes 3 through 7 check GenerateTFiles but call no step, so they leave status
                // true.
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
                    if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateTFiles, "Y"))
                    {
                    }
                    break;
                // Codes 8, 9 and 10 each write a single message type (T0020, T0021 or T0022), and
                // only when GenerateIDRFiles is Y. With the setting off, status stays true.
                case "8":
                    if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                    {
                        status = _iCviewDriverBaseLineCommandService.generateXML("T0020", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                    }
                    break;
                case "9":
                    if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                    {
                        status = _iCviewDriverBaseLineCommandService.generateXML("T0021", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                    }
                    break;
                case "10":
                    if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                    {
                        status = _iCviewDriverBaseLineCommandService.generateXML("T0022", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                    }
                    break;
                // Code 11 writes all three message types in order under one log header. Each call
                // is guarded by status, so the first failure skips the rest. For example, if T0021
                // returns false, T0022 is never attempted and the method returns Error.
                case "11":
                    if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                    {
                        logString.AppendLine("");
                        logString.AppendLine("----------------------------- Logs For IDR Files--------------------------------------");
                        if (status)
                            status = _iCviewDriverBaseLineCommandService.generateXML("T0020", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                        if (status)
                            status = _iCviewDriverBaseLineCommandService.generateXML("T0021", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                        if (status)
                            status = _iCviewDriverBaseLineCommandService.generateXML("T0022", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                    }
                    break;
                // Code 12 checks GenerateTFiles and then runs the same guarded T0020, T0021, T0022
                // chain as code 11.
                case "12":
                    if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateTFiles, "Y"))
                    {
                    }
                    if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                    {
                        logString.AppendLine("");
                        logString.AppendLine("----------------------------- Logs For IDR Files--------------------------------------");
                        if (status)
                            status = _iCviewDriverBaseLineCommandService.generateXML("T0020", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                        if (status)
                            status = _iCviewDriverBaseLineCommandService.generateXML("T0021", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                        if (status)
                            status = _iCviewDriverBaseLineCommandService.generateXML("T0022", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                    }
                    break;
                // Code 13 initializes data first and then runs the IDR chain. A false from
                // initialization skips all three XML calls, because each one is guarded by status.
                case "13":
                    if (status)
                    {
                        status = _iCviewDriverBaseLineCommandService.InitializeDataforCviewBaselineOtherThanT0019(logString, logFileString, onlineBatchProcessDto);
                    }
                    // The separator is written whether or not initialization succeeded.
                    logString.AppendLine("");
                    logString.AppendLine("-------------------------------------------------------------------------------------");
                    if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateTFiles, "Y"))
                    {
                    }
                   
                   
                    if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                    {
                        logString.AppendLine("");
                        logString.AppendLine("----------------------------- Logs For IDR Files--------------------------------------");
                        if (status)
                            status = _iCviewDriverBaseLineCommandService.generateXML("T0020", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                        if (status)
                            status = _iCviewDriverBaseLineCommandService.generateXML("T0021", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                        if (status)
                            status = _iCviewDriverBaseLineCommandService.generateXML("T0022", logString, logFileString, onlineBatchProcessDto, fleetType, true, badLogString);
                    }
                    break;
            }

            if (!status)
            {
                returnValue = ReturnCode.Error;
            }
            else
            {
                returnValue = ReturnCode.NoError;

                // Zipping needs success, GenerateIDRFiles set to Y and one of the three combined
                // codes. Any other code leaves its generated files in the folder without archiving
                // them.
                if (StringUtil.equalsIgnoreCase(UtilSettings.GenerateIDRFiles, "Y"))
                {
                    if (StringUtil.equalsIgnoreCaseOr(CviewOperationCode, CviewOperationCodes.BaseLineALL, CviewOperationCodes.ALL, CviewOperationCodes.ALL_XMLs))
                    {
                        createIDRZipFiles(logString, logFileString);
                    }
                }
            }

            
                // Runs after every outcome, including Error, with the "CviewBaseline" label and
                // the bad-record log.
                _iCviewDailyCommandService.createBadFilesZipFiles(logString, logFileString, "CviewBaseline", badLogString);
            
            return returnValue;
        }

        /// <summary>
        /// Collects every file in output.path plus CviewBaseline\IDR\, appends each one to a single
        /// timestamped zip in that same folder, and then deletes the collected files. Exceptions
        /// are caught and logged rather than thrown, so the caller's return code is already fixed
        /// and stays unchanged.
        /// </summary>
        private void createIDRZipFiles(StringBuilder logString, StringBuilder logFilesString)
        {
            // Stays false unless files were found and the first one still exists. A missing or
            // empty folder therefore writes no log lines at all.
            bool status = false;
            string zipFilename = string.Empty;

            try
            {
                // output.path is concatenated directly, so it must end with a path separator. Both
                // paths name the same folder, so the zip is written next to the files it contains.
                // The file list is taken before the zip exists, so the zip is not added to itself.
                string xmlFileInSucDir = _configManager.getProperty("outPutFiles", "output.path") + "CviewBaseline\\IDR\\";
                string zipFileInSucDir = _configManager.getProperty("outPutFiles", "output.path") + "CviewBaseline\\IDR\\";

                // The timestamp has whole seconds, so two runs within the same second produce the
                // same zip name.
                zipFilename = "IDR_" + UtilSettings.BaseJuris + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_bl" + FileFormats.ZIP;

                List<FileInfo> reportFiles = new List<FileInfo>();

                DirectoryInfo sibXmlDirinfo = new DirectoryInfo(xmlFileInSucDir);

                // A missing folder leaves the list empty, and the method then ends without logging
                // anything.
                if (sibXmlDirinfo.Exists)
                {
                    getFiles(reportFiles, sibXmlDirinfo);
                }

                if (reportFiles.Count > 0)
                {
                    // Only the first listed file is rechecked before zipping begins.
                    if (reportFiles[0].Exists)
                    {
                        status = true;

                        DirectoryInfo sibZipDirinfo = new DirectoryInfo(zipFileInSucDir);

                        if (!sibZipDirinfo.Exists)
                        {
                            sibZipDirinfo.Create();
                        }

                        if ((reportFiles != null) && (reportFiles.Count > 0))
                        {
                            for (int i = 0; i < reportFiles.Count; i++)
                            {
                                // Each file is added by a separate call to the same zip path, so
                                // the archive gathers all of them.
                                AppUtil.AddFileToZip(zipFileInSucDir + zipFilename, reportFiles[i].FullName);
                            }

                        }
                    }
                    // Deletion sits outside the Exists check, so the files are removed even when
                    // nothing was zipped. An exception while zipping jumps to the catch before
                    // this loop and leaves the files in place.
                    if ((reportFiles != null) && (reportFiles.Count > 0))
                    {
                        for (int i = 0; i < reportFiles.Count; i++)
                        {
                            reportFiles[i].Delete();
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message is kept, and the method returns normally afterward.
                logString.AppendLine("Exception while compressing file: IDR Files. Exception: " + e.Message);
                status = false;

            }
            // The success lines go to both builders. logFilesString records the archive name for
            // the file log.
            if (status)
            {
                logString.AppendLine("Compressing file: IDR Files successfully completed.");
                logFilesString.AppendLine("IDR Files compressed and added to archive : " + zipFilename);
                logString.AppendLine(string.Empty);
            }

        }

        /// <summary>
        /// Adds every file directly inside the folder to the caller's list. Subdirectories are not
        /// searched, and the pattern matches files of any name.
        /// </summary>
        private void getFiles(List<FileInfo> reportFilesList, DirectoryInfo dirInfoxml)
        {

            FileInfo[] fileList = null;

            fileList = dirInfoxml.GetFiles("*.*");

            if (fileList != null)
            {
                reportFilesList.AddRange(fileList);
            }
        }
    }
}
