/*
 * Writes XML export files for one transaction code per call, chosen by transType among T0019,
 * T0020, T0021, T0022 and T0028. Each code fetches driver records from its DAO a page at a time,
 * bounded by initial and maxRows. Every record goes to a per-type write helper, and a new file is
 * started whenever the count that helper reports reaches the per-file target. T0021, T0022 and
 * T0028 first extend toDate by a grace period and mark duplicate records with status "D". Writers,
 * file names, paging bounds and fileCount are method locals shared by both passes of a code, and
 * closeWriterAfterError closes a writer on the error path.
 */
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.ICommand;
using Microsoft.AspNetCore.Hosting;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Ionic.Zip;
using Unity;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class CviewDriverDailyCommandService : ICviewDriverDailyCommandService
    {
        /// <summary>
        /// This method generates XML for MCSCVIEWD19, MCSCVIEWD20, MCSCVIEWD21, MCSCVIEWD22 and MCSCVIEWD28 records.
        /// </summary>
        public bool generateXML(DateTime fromDate, DateTime toDate, string transType, StringBuilder logString,
           StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto,
           string fleetType, string currentTransaction, bool isForIDR, StringBuilder badLogString)
        {

            // The first pass of each record type below writes deleted or inactive records (fetch
            // flag true) and the second writes added or updated ones (fetch flag false). Both
            // passes share fileCount, so every file written in one call gets a distinct sequence
            // suffix.
            logString.AppendLine("");
            // The IDR header only names the three codes that have IDR file patterns further down.
            // For T0019 or T0028 with isForIDR true, only the three blank lines are logged and no
            // start line follows.
            if (isForIDR)
            {
                logString.AppendLine("");
                logString.AppendLine("");
                // These header checks ignore case. The transType blocks further down compare with
                // ==, so they match case-sensitively. A value such as "t0020" therefore gets the
                // IDR1 header here, but no block below runs for it.
                if (StringUtil.equalsIgnoreCase(transType, "T0020"))
                {
                    logString.AppendLine("Start writing to xml for IDR1.");
                }
                else if (StringUtil.equalsIgnoreCase(transType, "T0021"))
                {
                    logString.AppendLine("Start writing to xml for IDR2.");
                }
                else if (StringUtil.equalsIgnoreCase(transType, "T0022"))
                {
                    logString.AppendLine("Start writing to xml for IDR3.");
                }
            }
            else
                logString.AppendLine("Start writing to xml for " + transType + ".");
            // Always true when this method returns. Failures inside a record type are caught and
            // logged, and that type is then abandoned. Any other failure is rethrown from the
            // outer catch.
            bool returnTypeBool = true;
            // Declared at method scope because the added/updated passes of T0019, T0020 and T0021
            // each assign it when they open a file. The delete wrappers and the versioned wrappers
            // are declared inside their own blocks instead.
            XmlMessageNew xmlNew = null;
            // This IRP value only shapes the path built just below. The T0028 block reassigns it
            // to "INTRASTATE" and then rebuilds outputFilePath from the configured base.
            var xmlfolderName = "IRP";
            // Used twice: as the output folder for IDR runs, and as the prefix of IDR file names
            // and message types. For example, "IDR" joined with "2" gives the message type "IDR2".
            var idrFolderName = "IDR";
            //Creating the XML file path.
            var outputFilePath = "";
            // Both paths start from the output.path property of the outPutFiles section, under
            // CviewDaily. IDR output goes directly into the IDR folder. Other runs go into the IRP
            // folder plus the configured XmlFileFolderName level, so IDR and non-IDR files never
            // share a folder.
            if (isForIDR)
                outputFilePath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + idrFolderName + "\\";
            else
                outputFilePath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + xmlfolderName + "\\" + UtilSettings.XmlFileFolderName + "\\";

            // xmlFileSize is not read again. fileLimit, parsed from the same setting, is the cap
            // that is actually applied.
            int xmlFileSize = Convert.ToInt32(UtilSettings.XmlFileSize);
            // One buffer is passed to every close call of a pass. Each pass replaces it with a new
            // instance before its first fetch, so whatever the close helpers put into it during
            // one pass is not handed to the next.
            System.Text.StringBuilder singleLineXmlSB = new StringBuilder();
            // Starts at 1 and goes up by one for each opened file, or for each pair of files in
            // T0028. The increment comes after the name is built, so the first file carries 1. It
            // is not reset anywhere in the call.
            int fileCount = 1;
            // Holds the name of the open file for the close helpers and for the message each catch
            // writes. It is empty between files, so an error raised then reports only the folder
            // path.
            String curXmlfileName = string.Empty;

            // initial and maxRows are 1-based inclusive row bounds for the DAO page. With a size
            // of 500, the first window is 1..500, the next is 501..1000, and so on.
            int initial = 1;
            int maxRows = StringUtil.ConvertToInt(UtilSettings.XmlFileSize);
            // fileLimit is both the page size and the most records one XML file may hold, so a
            // file never spans more than two fetched pages.
            int fileLimit = StringUtil.ConvertToInt(UtilSettings.XmlFileSize);
            // Sums the row counts of every fetch in the current pass, including rows the write
            // helper skips. The logged failure figure is this total minus the written count.
            int totalRecCount = 0;
            // xtw is the open writer for the current file. It is null between files, so each close
            // must be followed by resetting it and the file name.
            XmlWriter xtw = null;
            // Set to true whenever the next record must start a new file. It is cleared once the
            // writer and message header object exist.
            bool createXmlFile = false;
            // Only one of the transType blocks below can match in a call because they compare
            // against distinct literals. A code that matches none of them skips every block, so no
            // file is written and nothing is fetched.
            try
            {
                // T0019 applies no grace period and marks no duplicates. Both of its passes query
                // the exact fromDate to toDate window passed in by the caller.
                if (transType == "T0019")
                {
                    try
                    {
                        // totalRecordsWritten counts what the write helpers report, not what was
                        // fetched. "failures" in the logs is the fetched count minus this count.
                        int totalRecordsWritten = 0;
                        // Neither flag is changed inside its loop. Each while loop in this method
                        // ends only through the break in its empty-page branch or through an
                        // exception, which jumps to the block's catch.
                        bool active = true;
                        bool inactive = true;
                        XmlMessageDeleteNew xmlDelete = null;
                        // Counts the records written into the file that is open now. It is set
                        // back to zero whenever that file is closed on reaching its target.
                        int recodsInSingleFile = 0;
                        createXmlFile = true;
                        // Target count at which the open file is closed. It is recomputed when
                        // each page arrives and set back to fileLimit after each target close, so
                        // a later file on the same page aims for a full fileLimit.
                        int intrastateMaxNoOfRows = 0;
                        xtw = null;
                        curXmlfileName = string.Empty;
                        singleLineXmlSB = new StringBuilder();
                        // The start marker for T0019 goes only to insertBatchProcessDetail with
                        // onlineBatchProcessDto. The separate "Start writing" line was already
                        // appended to logString before the outer try.
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                            "Starting to Generate XML for T0019");
                        while (inactive)
                        {
                            // currentTransaction is passed to the DAO and also decides, just
                            // below, whether the window advances. Each iteration replaces the
                            // previous list with the newly fetched page.
                            var mcsCviewDriver19DtoList = _mcsCviewDriver19Dao.getT0019DriverDtos(fromDate, toDate, initial, maxRows, true, currentTransaction);
                            int curCount = mcsCviewDriver19DtoList.Count;
                            // The page count is added before the empty check. An empty page
                            // therefore adds zero, and the total still equals the number of rows
                            // returned.
                            totalRecCount = totalRecCount + curCount;
                            if (curCount > 0)
                            {
                                // Paging only advances when a single operation code is run. Under
                                // ALL, every iteration re-queries the same 1..fileLimit window,
                                // and the loop only ends when that query returns no rows.
                                if (!StringUtil.equals(currentTransaction,
                                    Constants.CviewOperationCodes.ALL))
                                {
                                    initial = maxRows + 1;
                                    maxRows = maxRows + fileLimit;
                                }
                                // Sets how many records the current file will take before it is
                                // closed. For a fresh file, this is the smaller of the page size
                                // and fileLimit. With fileLimit 500 and 120 rows fetched, the file
                                // closes after 120.
                                if (recodsInSingleFile == 0)
                                {
                                    intrastateMaxNoOfRows = fileLimit > curCount ? curCount : fileLimit;
                                }
                                else if (recodsInSingleFile > 0)
                                {
                                    // Applies when a file is still open at page start, which
                                    // happens when skipped records kept the count below its
                                    // target. Trace with fileLimit 500: page 1 has 500 rows,
                                    // target 500, two are skipped, so 498 remain open. Page 2 has
                                    // 300 rows: 500 - 498 = 2 is not above 300, so the target
                                    // stays 500. The file closes after two more records, and 298
                                    // records carry into a new file. If page 3 had 100 rows, 202 >
                                    // 100 would give a target of 398.
                                    intrastateMaxNoOfRows = (fileLimit - recodsInSingleFile) > curCount ? recodsInSingleFile + curCount : intrastateMaxNoOfRows;
                                }
                                logString.AppendLine("");
                                // This logs the fetched page size, not the number the helper will
                                // accept. Records the helper skips show up only in the failure
                                // count at the end of the pass.
                                logString.AppendLine("Number of Deleted/Inactive records to write for T0019:" + curCount.ToString());
                                foreach (var mcsCviewDriver19Dto in mcsCviewDriver19DtoList)
                                {
                                    // Files are opened lazily on the first record, so an empty
                                    // pass creates no file.
                                    if (createXmlFile == true)
                                    {
                                        // Without the SAFER schema, the name carries a seconds
                                        // timestamp and the common prefix. With it, only the date
                                        // is used, so the fileCount suffix alone separates files
                                        // made on the same day.
                                        if (!StringUtil.equals(UtilSettings.SAFERSCHEMA, CviewDriverConstant.Y))
                                        {
                                            // With transType T0019 and fileCount 3, this joins
                                            // T0019, commonPrefix, the yyyyMMddHHmmss timestamp
                                            // and 3 with the underscore constant, then appends the
                                            // XML extension constant. Two files opened in the same
                                            // second still differ by the count.
                                            curXmlfileName = transType + CviewDriverConstant.UNDERSCORE +
                                                         UtilSettings.commonPrefix + CviewDriverConstant.UNDERSCORE +
                                                         DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                         CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                         FileFormats.XML;
                                        }
                                        else
                                        {
                                            // In this pattern "CVIEW" comes before the transaction
                                            // code, and commonPrefix is left out.
                                            curXmlfileName = "CVIEW" + transType + CviewDriverConstant.UNDERSCORE +
                                                        DateTime.Now.ToString("yyyyMMdd") +
                                                        CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                        FileFormats.XML;
                                        }
                                        // The name already holds the old value. The second file of
                                        // the call is numbered 2 whichever pass opens it.
                                        fileCount++;
                                        // The message object is bound to this writer. A new one is
                                        // created per file, so each file gets its own wrapper.
                                        xtw = XmlUtility.getXmlWriter(outputFilePath + "\\\\", curXmlfileName);
                                        // Only fromDate is given to the wrapper, together with the
                                        // message type, the writer and the IDR flag; toDate is not
                                        // passed.
                                        xmlDelete = new XmlMessageDeleteNew(transType, fromDate, xtw, isForIDR);
                                        createXmlFile = false;
                                    }

                                    // The write helper returns the number of records actually
                                    // written. That is 0 when a record is skipped, so the per-file
                                    // count may lag the number of records processed.
                                    int recordsWritten = writeT19DtoInXML(mcsCviewDriver19Dto, logString, xtw);
                                    // Both counters add the helper's return value rather than one
                                    // per record. The per-file count and the pass total therefore
                                    // move together, and a skipped record affects neither.
                                    totalRecordsWritten = totalRecordsWritten + recordsWritten;
                                    recodsInSingleFile = recodsInSingleFile + recordsWritten;
                                    // The check is equality, not >=. If a skipped record keeps the
                                    // count below the target, the file stays open and is closed by
                                    // the empty-page branch instead.
                                    if (recodsInSingleFile == intrastateMaxNoOfRows)
                                    {
                                        // The flag is set before the close, so the next record on
                                        // this page or a later one opens a new file. The target
                                        // goes back to fileLimit because the next file starts
                                        // empty. When the next page arrives with the count at
                                        // zero, the target is recomputed from that page's size.
                                        createXmlFile = true;
                                        recodsInSingleFile = 0;
                                        intrastateMaxNoOfRows = fileLimit;
                                        // Closing takes the shared singleLineXmlSB and the
                                        // bad-record log, so it must run before xtw and the file
                                        // name are cleared.
                                        closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                            outputFilePath, singleLineXmlSB, transType, logString, "T0019", isForIDR, badLogString);
                                        xtw = null;
                                        curXmlfileName = string.Empty;
                                    }
                                }
                            }
                            else
                            {
                                // An empty page ends the pass. This also closes a file that is
                                // still open because the last page did not reach its target. xtw
                                // may be null here when nothing was written.
                                closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                       outputFilePath, singleLineXmlSB, transType, logString, "T0019", isForIDR, badLogString);
                                break;
                            }
                        }
                        // These totals are recorded only after the loop ends. If anything inside
                        // the loop throws, control jumps to the catch and none of the deleted-pass
                        // totals are recorded.
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                      onlineBatchProcessDto, "Total deleted IFTA fleets fetched for T0019 XML:" +
                        totalRecCount.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                        onlineBatchProcessDto, "Number of deleted IFTA fleets written successfully for T0019. - " +
                        totalRecordsWritten.ToString());
                        // Failures are the difference of the two counters. With 500 fetched and
                        // 497 written, the recorded figure is 3.
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                       onlineBatchProcessDto, "Number of deleted IFTA fleets failures for T0019. - " +
                                                        Convert.ToString(totalRecCount - totalRecordsWritten));
                        logString.AppendLine("Total deleted IFTA fleets fetched for T0019 XML:" +
                        totalRecCount.ToString());
                        logString.AppendLine("Number of deleted IFTA fleets written successfully for T0019. - " +
                        totalRecordsWritten.ToString());
                        logString.AppendLine("Number of deleted IFTA fleets failures for T0019. - " +
                           Convert.ToString(totalRecCount - totalRecordsWritten));
                        // All counters and the writer are reset so the added/updated pass starts a
                        // new file series. fileCount is deliberately not reset, so suffixes
                        // continue.
                        totalRecCount = 0;
                        totalRecordsWritten = 0;
                        initial = 1;
                        maxRows = StringUtil.ConvertToInt(UtilSettings.XmlFileSize);
                        createXmlFile = true;
                        xtw = null;
                        intrastateMaxNoOfRows = 0;
                        curXmlfileName = string.Empty;
                        singleLineXmlSB = new StringBuilder();
                        // This pass checks for an empty page before advancing the window or adding
                        // to the total, unlike the deleted pass. The outcome is the same: the open
                        // file is closed and the loop breaks.
                        while (active)
                        {
                            // The same date window is used, with fetch flag false to select the
                            // non-deleted records.
                            List<McsCviewDriver19Dto> mcsCviewDriver19DtoList = _mcsCviewDriver19Dao.getT0019DriverDtos(fromDate, toDate, initial, maxRows, false, currentTransaction);
                            int curCount = 0;

                            curCount = mcsCviewDriver19DtoList.Count;

                            if (curCount == 0)
                            {
                                // If the very first fetch of this pass is empty, no file was
                                // opened. This close then receives a null writer and an empty
                                // name.
                                closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                       outputFilePath, singleLineXmlSB, transType, logString, "T0019", isForIDR, badLogString);
                                break;
                            }
                            if (!StringUtil.equals(currentTransaction,
                                Constants.CviewOperationCodes.ALL))
                            {
                                initial = maxRows + 1;
                                maxRows = maxRows + fileLimit;
                            }

                            // The single-line buffer is replaced per page in this pass. Closes
                            // made later in the same page share this buffer.
                            singleLineXmlSB = new StringBuilder();
                            totalRecCount = totalRecCount + curCount;
                            if (recodsInSingleFile == 0)
                            {
                                // A page of 80 rows arriving with no file open sets the target to
                                // 80, so the file closes on the 80th record the helper writes.
                                intrastateMaxNoOfRows = fileLimit > curCount ? curCount : fileLimit;
                            }
                            else if (recodsInSingleFile > 0)
                            {
                                intrastateMaxNoOfRows = (fileLimit - recodsInSingleFile) > curCount ? recodsInSingleFile + curCount : intrastateMaxNoOfRows;
                            }
                            // Clears the name and writer at the start of a page that will open a
                            // new file. After a target close, and before the first page, both
                            // already hold these values.
                            if (createXmlFile)
                            {
                                curXmlfileName = string.Empty;
                                xtw = null;
                            }
                            logString.AppendLine("");
                            logString.AppendLine("Number of records fetched to write for T0019:" + curCount.ToString());
                            foreach (var mcsCviewDriver19Dto in mcsCviewDriver19DtoList)
                            {
                                if (createXmlFile == true)
                                {
                                    if (!StringUtil.equals(UtilSettings.SAFERSCHEMA, CviewDriverConstant.Y))
                                    {
                                        curXmlfileName = transType + CviewDriverConstant.UNDERSCORE +
                                                         UtilSettings.commonPrefix + CviewDriverConstant.UNDERSCORE +
                                                         DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                         CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                         FileFormats.XML;
                                    }
                                    else
                                    {
                                        curXmlfileName = "CVIEW" + transType + CviewDriverConstant.UNDERSCORE +
                                        DateTime.Now.ToString("yyyyMMdd") +
                                        CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                        FileFormats.XML;
                                    }

                                    fileCount++;
                                    xtw = XmlUtility.getXmlWriter(outputFilePath + "\\\\", curXmlfileName);
                                    // Added and updated records use the XmlMessageNew wrapper. The
                                    // deleted pass above uses XmlMessageDeleteNew.
                                    xmlNew = new XmlMessageNew(transType, fromDate, xtw, isForIDR);
                                    createXmlFile = false;
                                }

                                int recordsWritten = writeT19DtoInXML(mcsCviewDriver19Dto, logString, xtw);
                                totalRecordsWritten = totalRecordsWritten + recordsWritten;
                                recodsInSingleFile = recodsInSingleFile + recordsWritten;
                                // As in the deleted pass, the file closes only on an exact match.
                                // A file one record short when the page ends stays open and
                                // receives records from the next page.
                                if (recodsInSingleFile == intrastateMaxNoOfRows)
                                {
                                    createXmlFile = true;
                                    recodsInSingleFile = 0;
                                    intrastateMaxNoOfRows = fileLimit;
                                    closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                       outputFilePath, singleLineXmlSB, transType, logString, "T0019", isForIDR, badLogString);
                                    xtw = null;
                                    curXmlfileName = string.Empty;
                                }
                            }
                        }
                        // The fetched total for this pass goes only to the batch details.
                        // logString receives just the written and failure counts below.
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                       onlineBatchProcessDto, "Total records fetched for T0019 XML:" +
                        totalRecCount.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                         onlineBatchProcessDto, "Number of records written successfully for T0019 - " +
                        totalRecordsWritten.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                        onlineBatchProcessDto, "Number of failures for T0019 - " +
                                                         Convert.ToString(totalRecCount - totalRecordsWritten));
                        logString.AppendLine("Number of records written successfully for T0019. - " +
                        totalRecordsWritten.ToString());
                        logString.AppendLine("Number of failures T0019. - " +
                        Convert.ToString(totalRecCount - totalRecordsWritten));
                        // The completion line is reached only when both passes finish without an
                        // exception. After a failure, the catch runs instead and no completion is
                        // recorded.
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                        onlineBatchProcessDto, "Xml generation completed successfully for T0019.");
                    }
                    catch (Exception ex)
                    {
                        // Only the folder and the current file name are logged, and an empty name
                        // means the error happened between files. The open writer, if any, is
                        // closed. The method then carries on past the remaining transType checks.
                        logFileString.AppendLine("");
                        logFileString.AppendLine("Error occured : File Name : " + outputFilePath + curXmlfileName);
                        closeWriterAfterError(xtw);
                    }

                }

                if (transType == "T0020")
                {
                    // Declared outside the try so they stay in scope across both passes of T0020.
                    int totalRecordsWritten = 0;
                    XmlMessageDeleteNew xmlDelete = null;
                    try
                    {
                        // isForIDR changes the labels, the file names and the message type. It is
                        // also handed to the DAO, the write helper and the close helper. Paging
                        // and file splitting run the same way for IDR and non-IDR runs.
                        if (isForIDR)
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                      onlineBatchProcessDto, "Starting to Generate XML for IDR1");
                        else
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                      onlineBatchProcessDto, "Starting to Generate XML for T0020");

                        bool active = true;
                        bool inactive = false;
                        int recodsInSingleFile = 0;
                        createXmlFile = true;
                        int intrastateMaxNoOfRows = 0;
                        xtw = null;
                        curXmlfileName = string.Empty;
                        singleLineXmlSB = new StringBuilder();
                        // inactive is initialized false for T0020, so this deleted-records pass
                        // does not run and only the second pass below executes.
                        while (inactive)
                        {
                            List<McsCviewDriver20Dto> mcsCviewDriver20DtoList = _mcsCviewDriver20Dao.getT0020DriverDtos(fromDate, toDate, initial, maxRows, true, currentTransaction, isForIDR);
                            int curCount = mcsCviewDriver20DtoList.Count;
                            totalRecCount = totalRecCount + curCount;
                            if (curCount == 0)
                            {
                                closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                          outputFilePath, singleLineXmlSB, transType, logString, "T0020", isForIDR, badLogString);
                                break;
                            }
                            if (!StringUtil.equals(currentTransaction,
                                Constants.CviewOperationCodes.ALL))
                            {
                                initial = maxRows + 1;
                                maxRows = maxRows + fileLimit;
                            }

                            if (recodsInSingleFile == 0)
                            {
                                intrastateMaxNoOfRows = fileLimit > curCount ? curCount : fileLimit;
                            }
                            else if (recodsInSingleFile > 0)
                            {
                                intrastateMaxNoOfRows = (fileLimit - recodsInSingleFile) > curCount ? recodsInSingleFile + curCount : intrastateMaxNoOfRows;
                            }
                            logString.AppendLine("");
                            if (isForIDR)
                            {
                                logString.AppendLine("Number of Deleted Accounts records to write for IDR1:" + curCount.ToString());
                            }
                            else
                                logString.AppendLine("Number of Deleted Accounts records to write for T0020:" + curCount.ToString());
                            foreach (var mcsCviewDriver20Dto in mcsCviewDriver20DtoList)
                            {
                                if (createXmlFile == true)
                                {
                                    if (!StringUtil.equals(UtilSettings.SAFERSCHEMA, CviewDriverConstant.Y))
                                    {
                                        curXmlfileName = transType + CviewDriverConstant.UNDERSCORE +
                                                         UtilSettings.commonPrefix + CviewDriverConstant.UNDERSCORE +
                                                         DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                         CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                         FileFormats.XML;
                                    }
                                    else
                                    {
                                        curXmlfileName = "CVIEW" + transType + CviewDriverConstant.UNDERSCORE +
                                        DateTime.Now.ToString("yyyyMMdd") +
                                        CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                        FileFormats.XML;
                                    }

                                    // For IDR runs, the file name is replaced entirely with the
                                    // IDR1 pattern: base jurisdiction, timestamp, and a
                                    // three-digit sequence, so 7 becomes "007".
                                    if (isForIDR)
                                        curXmlfileName = idrFolderName + "1_" + UtilSettings.BaseJuris + CviewDriverConstant.UNDERSCORE +
                                                            DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                            CviewDriverConstant.UNDERSCORE + fileCount.ToString("000") +
                                                            FileFormats.XML;
                                    fileCount++;
                                    xtw = XmlUtility.getXmlWriter(outputFilePath + "\\\\", curXmlfileName);
                                    // The message type passed to the wrapper is "IDR1" for IDR
                                    // runs, and the transaction code otherwise.
                                    string checkForIDR = string.Empty;
                                    if (isForIDR)
                                        checkForIDR = idrFolderName + "1";
                                    else
                                        checkForIDR = transType;
                                    xmlDelete = new XmlMessageDeleteNew(checkForIDR, fromDate, xtw, isForIDR);
                                    createXmlFile = false;
                                }
                                int recordsWritten = writeT20DtoInXML(mcsCviewDriver20Dto, logString, xtw, isForIDR);
                                totalRecordsWritten = totalRecordsWritten + recordsWritten;
                                recodsInSingleFile = recodsInSingleFile + recordsWritten;
                                if (recodsInSingleFile == intrastateMaxNoOfRows)
                                {
                                    createXmlFile = true;
                                    recodsInSingleFile = 0;
                                    intrastateMaxNoOfRows = fileLimit;
                                    closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                          outputFilePath, singleLineXmlSB, transType, logString, "T0020", isForIDR, badLogString);
                                    xtw = null;
                                    curXmlfileName = string.Empty;
                                }
                            }
                        }
                        // Reset before the added/updated pass. The totals logged afterwards
                        // therefore cover only that pass.
                        totalRecCount = 0;
                        totalRecordsWritten = 0;
                        initial = 1;
                        maxRows = StringUtil.ConvertToInt(UtilSettings.XmlFileSize);
                        createXmlFile = true;
                        xtw = null;
                        intrastateMaxNoOfRows = 0;
                        curXmlfileName = string.Empty;
                        singleLineXmlSB = new StringBuilder();
                        // For T0020 this is the only pass that runs. Here totalRecCount is
                        // increased after the empty check and after the window advance.
                        while (active)
                        {
                            // Fetch flag false selects this pass's records. fromDate and toDate
                            // are used unchanged because T0020 applies no grace period.
                            List<McsCviewDriver20Dto> mcsCviewDriver20DtoList = _mcsCviewDriver20Dao.getT0020DriverDtos(fromDate, toDate, initial, maxRows, false, currentTransaction, isForIDR);
                            int curCount = mcsCviewDriver20DtoList.Count;
                            if (curCount == 0)
                            {
                                closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                           outputFilePath, singleLineXmlSB, transType, logString, "T0020", isForIDR, badLogString);
                                break;
                            }
                            if (!StringUtil.equals(currentTransaction,
                                Constants.CviewOperationCodes.ALL))
                            {
                                initial = maxRows + 1;
                                maxRows = maxRows + fileLimit;
                            }
                            totalRecCount = totalRecCount + curCount;

                            if (recodsInSingleFile == 0)
                            {
                                // With fileLimit 500 and a page of 320 rows arriving with no file
                                // open, the target becomes 320. One file then holds the whole page
                                // unless records are skipped.
                                intrastateMaxNoOfRows = fileLimit > curCount ? curCount : fileLimit;
                            }
                            else if (recodsInSingleFile > 0)
                            {
                                intrastateMaxNoOfRows = (fileLimit - recodsInSingleFile) > curCount ? recodsInSingleFile + curCount : intrastateMaxNoOfRows;
                            }
                            logString.AppendLine("");
                            if (isForIDR)
                            {
                                logString.AppendLine("Number of records fetched to write for IDR1:" + curCount.ToString());
                            }
                            else
                                logString.AppendLine("Number of records fetched to write for T0020:" + curCount.ToString());
                            foreach (var mcsCviewDriver20Dto in mcsCviewDriver20DtoList)
                            {
                                if (createXmlFile == true)
                                {
                                    if (!StringUtil.equals(UtilSettings.SAFERSCHEMA, CviewDriverConstant.Y))
                                    {
                                        curXmlfileName = transType + CviewDriverConstant.UNDERSCORE +
                                                         UtilSettings.commonPrefix + CviewDriverConstant.UNDERSCORE +
                                                         DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                         CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                         FileFormats.XML;
                                    }
                                    else
                                    {
                                        curXmlfileName = "CVIEW" + transType + CviewDriverConstant.UNDERSCORE +
                                        DateTime.Now.ToString("yyyyMMdd") +
                                        CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                        FileFormats.XML;
                                    }

                                    // For IDR runs, the non-IDR name built just above is
                                    // overwritten here. Only the IDR1 pattern reaches the writer.
                                    if (isForIDR)
                                        curXmlfileName = idrFolderName + "1_" + UtilSettings.BaseJuris + CviewDriverConstant.UNDERSCORE +
                                                                                                   DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                                                                   CviewDriverConstant.UNDERSCORE + fileCount.ToString("000") +
                                                                                                   FileFormats.XML;
                                    fileCount++;
                                    xtw = XmlUtility.getXmlWriter(outputFilePath + "\\\\", curXmlfileName);
                                    string checkForIDR = string.Empty;
                                    if (isForIDR)
                                        checkForIDR = idrFolderName + "1";
                                    else
                                        checkForIDR = transType;
                                    // The added/updated wrapper gets the same message type the
                                    // delete wrapper would: IDR1 for IDR runs, and the transaction
                                    // code otherwise.
                                    xmlNew = new XmlMessageNew(checkForIDR, fromDate, xtw, isForIDR);
                                    createXmlFile = false;
                                }
                                // isForIDR is forwarded to the T0020 write helper, unlike the
                                // T0019 helper, which takes no such flag. The return value still
                                // drives the per-file count.
                                int recordsWritten = writeT20DtoInXML(mcsCviewDriver20Dto, logString, xtw, isForIDR);
                                totalRecordsWritten = totalRecordsWritten + recordsWritten;
                                recodsInSingleFile = recodsInSingleFile + recordsWritten;

                                if (recodsInSingleFile == intrastateMaxNoOfRows)
                                {
                                    createXmlFile = true;
                                    recodsInSingleFile = 0;
                                    intrastateMaxNoOfRows = fileLimit;
                                    closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                          outputFilePath, singleLineXmlSB, transType, logString, "T0020", isForIDR, badLogString);
                                    xtw = null;
                                    curXmlfileName = string.Empty;
                                }
                            }
                        }
                        // These summary counts cover only this pass because the counters were
                        // zeroed before it. The logString lines carry no code label, while the
                        // batch detail lines name IDR1 or T0020.
                        logString.AppendLine("");
                        if (isForIDR)
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                          onlineBatchProcessDto, "Total records fetched for IDR1 XML:" +
                            totalRecCount.ToString());
                        else
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                          onlineBatchProcessDto, "Total records fetched for T0020 XML:" +
                            totalRecCount.ToString());
                        logString.AppendLine("Number of records written successfully. - " +
                            totalRecordsWritten.ToString());
                        logString.AppendLine("Number of failures. - " +
                            Convert.ToString(totalRecCount - totalRecordsWritten));
                        if (isForIDR)
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                     onlineBatchProcessDto, "Number of records written successfully. for IDR1 - " +
                                totalRecordsWritten.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                     onlineBatchProcessDto, "Number of failures for IDR1. - " +
                                                      Convert.ToString(totalRecCount - totalRecordsWritten));
                        }
                        else
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                     onlineBatchProcessDto, "Number of records written successfully. for T0020 - " +
                                totalRecordsWritten.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                     onlineBatchProcessDto, "Number of failures for T0020. - " +
                                                      Convert.ToString(totalRecCount - totalRecordsWritten));
                        }
                        logString.AppendLine("");
                        if (isForIDR)
                            logString.AppendLine("Xml generation completed successfully for IDR1");
                        else
                            logString.AppendLine("Xml generation completed successfully for T0020.");
                        logFileString.AppendLine("");
                        if (isForIDR)
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                          onlineBatchProcessDto, "Xml generation completed successfully for IDR1.");
                        else
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                        onlineBatchProcessDto, "Xml generation completed successfully for T0020.");
                    }
                    catch (Exception ex)
                    {
                        // A failure here leaves the batch details without the completion line,
                        // because that line is recorded only at the end of the try.
                        logFileString.AppendLine("");
                        logFileString.AppendLine("Error occured : File Name : " + outputFilePath + curXmlfileName);
                        closeWriterAfterError(xtw);
                    }
                }

                if (transType == "T0021")
                {
                    int totalRecordsWritten = 0;
                    XmlMessageDeleteNew xmlDelete = null;
                    try
                    {
                        // The grace period extends toDate by this many days, so future-effective
                        // fleets fall inside the window. With a toDate of the 10th and a grace of
                        // 5, the queries below run through the 15th. The change only applies to
                        // this call's local copy of toDate.
                        int gracePeriod = StringUtil.ConvertToInt(Constants.UtilSettings.FUTURE_EFF_GRACE_PERIOD);
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                     onlineBatchProcessDto, "Grace Period For Future Effective Fleets: " + gracePeriod.ToString());
                        toDate = toDate.AddDays(gracePeriod);
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                        onlineBatchProcessDto, "Updating Duplicate Fleet Records ");
                        // Duplicate fleets are marked with status "D" before any XML is fetched,
                        // so the status change is in place when the fetch loops read the driver
                        // table.
                        List<McsCviewDriver21Dto> mcsCviewDriver21Dtos =
                            _mcsCviewDriver21Dao.getDuplicateFleetRecordsFromDriverTable(fromDate, toDate);
                        int totalDuplicates = 0;

                        foreach (McsCviewDriver21Dto mcsCviewDriver21Dto in
                            mcsCviewDriver21Dtos)
                        {
                            // Rows that are already "D" are neither re-saved nor counted. The
                            // logged total is therefore newly marked duplicates only.
                            if (!StringUtil.equalsIgnoreCase(mcsCviewDriver21Dto.Status, "D"))
                            {
                                mcsCviewDriver21Dto.Status = "D";
                                // Each duplicate is saved on its own before the next one is
                                // examined. If an update throws, the catch runs and XML generation
                                // for T0021 is skipped entirely.
                                _mcsCviewDriver21Dao.updateMcsCviewDriver21Dto(mcsCviewDriver21Dto);
                                // The timestamp comes from DateTime.Now at the moment of each
                                // update. getRecordDetailForLog also receives logString.
                                logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "DUPLICATE FLEET:" +
                                    _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver21Dto, logString));
                                totalDuplicates++;
                            }
                        }
                        // The count covers only rows changed in this run. It is zero when every
                        // duplicate returned was already "D".
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                        onlineBatchProcessDto, "Total " + totalDuplicates.ToString() + " duplicate fleet's status updated successfully.");
                        if (isForIDR)
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                      onlineBatchProcessDto, "Starting to Generate XML for IDR2");
                        else
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                      onlineBatchProcessDto, "Starting to Generate XML for T0021");
                        bool active = true;
                        bool inactive = false;
                        int recodsInSingleFile = 0;
                        createXmlFile = true;
                        int intrastateMaxNoOfRows = 0;
                        xtw = null;
                        curXmlfileName = string.Empty;
                        singleLineXmlSB = new StringBuilder();
                        // inactive is initialized false for T0021, so this pass does not run.
                        while (inactive)
                        {
                            List<McsCviewDriver21Dto> mcsCviewDriver21DtoList =
                                _mcsCviewDriver21Dao.getT0021DriverDtos(fromDate, toDate, initial, maxRows, true, currentTransaction, isForIDR);
                            int curCount =
                                mcsCviewDriver21DtoList.Count();
                            totalRecCount = totalRecCount + curCount;
                            if (curCount == 0)
                            {
                                closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                          outputFilePath, singleLineXmlSB, transType, logString, "T0021", isForIDR, badLogString);
                                break;
                            }
                            if (!StringUtil.equals(currentTransaction,
                                Constants.CviewOperationCodes.ALL))
                            {
                                initial = maxRows + 1;
                                maxRows = maxRows + fileLimit;
                            }
                            logString.AppendLine("");
                            // Logs the number the next opened file will carry, because fileCount
                            // already points past the last file opened.
                            logString.AppendLine("Proceeding for XML File: " + fileCount.ToString() + " generation.");
                            if (isForIDR)
                            {
                                logString.AppendLine("Number of Deleted records to write for IDR2:" + curCount.ToString());
                            }
                            else
                                logString.AppendLine("Number of Deleted records to write for T0021:" + curCount.ToString());
                            if (recodsInSingleFile == 0)
                            {
                                intrastateMaxNoOfRows = fileLimit > curCount ? curCount : fileLimit;
                            }
                            else if (recodsInSingleFile > 0)
                            {
                                intrastateMaxNoOfRows = (fileLimit - recodsInSingleFile) > curCount ? recodsInSingleFile + curCount : intrastateMaxNoOfRows;
                            }
                            foreach (var mcsCviewDriver21Dto in mcsCviewDriver21DtoList)
                            {
                                if (createXmlFile == true)
                                {
                                    if (!StringUtil.equals(UtilSettings.SAFERSCHEMA, CviewDriverConstant.Y))
                                    {
                                        curXmlfileName = transType + CviewDriverConstant.UNDERSCORE +
                                                         UtilSettings.commonPrefix + CviewDriverConstant.UNDERSCORE +
                                                         DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                         CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                         FileFormats.XML;
                                    }
                                    else
                                    {
                                        curXmlfileName = "CVIEW" + transType + CviewDriverConstant.UNDERSCORE +
                                                    DateTime.Now.ToString("yyyyMMdd") +
                                                    CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                    FileFormats.XML;
                                    }
                                    if (isForIDR)
                                        curXmlfileName = idrFolderName + "2_" + UtilSettings.BaseJuris + CviewDriverConstant.UNDERSCORE +
                                                                DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                                CviewDriverConstant.UNDERSCORE + fileCount.ToString("000") +
                                                                FileFormats.XML;
                                    fileCount++;
                                    xtw = XmlUtility.getXmlWriter(outputFilePath + "\\\\", curXmlfileName);
                                    string checkForIDR = string.Empty;
                                    if (isForIDR)
                                        checkForIDR = idrFolderName + "2";
                                    else
                                        checkForIDR = transType;
                                    xmlDelete = new XmlMessageDeleteNew(checkForIDR, fromDate, xtw, isForIDR);
                                    createXmlFile = false;
                                }
                                // No close happens inside this loop, so every record of a page
                                // lands in the same file.
                                int recordsWritten = writeT21DtoInXML(mcsCviewDriver21Dto, logString, xtw, isForIDR);
                                totalRecordsWritten = totalRecordsWritten + recordsWritten;
                                recodsInSingleFile = recodsInSingleFile + recordsWritten;

                            }
                            // In this pass, the file-size check sits after the whole page instead
                            // of after each record.
                            if (recodsInSingleFile == intrastateMaxNoOfRows)
                            {
                                createXmlFile = true;
                                recodsInSingleFile = 0;
                                intrastateMaxNoOfRows = fileLimit;
                                closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                              outputFilePath, singleLineXmlSB, transType, logString, "T0021", isForIDR, badLogString);
                                xtw = null;
                                curXmlfileName = string.Empty;
                            }
                        }
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                onlineBatchProcessDto, "Total deleted fleets fetched for T0021 XML:" +
                            totalRecCount.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                         onlineBatchProcessDto, "Number of deleted fleets written successfully for T0021. - " +
                            totalRecordsWritten.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                        onlineBatchProcessDto, "Number of deleted fleets failures for T0021. - " +
                                                         Convert.ToString(totalRecCount - totalRecordsWritten));
                        logString.AppendLine("Total fleets vehicles fetched for T0021 XML:" +
                            totalRecCount.ToString());
                        logString.AppendLine("Number of fleets vehicles written successfully for T0021. - " +
                            totalRecordsWritten.ToString());
                        logString.AppendLine("Number of fleets vehicles failures for T0021. - " +
                            Convert.ToString(totalRecCount - totalRecordsWritten));
                        totalRecCount = 0;
                        totalRecordsWritten = 0;
                        initial = 1;
                        maxRows = StringUtil.ConvertToInt(UtilSettings.XmlFileSize);
                        createXmlFile = true;
                        xtw = null;
                        intrastateMaxNoOfRows = 0;
                        curXmlfileName = string.Empty;
                        singleLineXmlSB = new StringBuilder();
                        // The added/updated pass for fleets follows the same paging,
                        // file-splitting and close-on-empty rules as the other record types.
                        while (active)
                        {
                            List<McsCviewDriver21Dto> mcsCviewDriver21DtoList =
                                _mcsCviewDriver21Dao.getT0021DriverDtos(fromDate, toDate, initial, maxRows, false, currentTransaction, isForIDR);
                            // Count() on a List uses the list's Count property, so the page is not
                            // enumerated a second time.
                            int curCount = mcsCviewDriver21DtoList.Count();
                            totalRecCount = totalRecCount + curCount;
                            if (curCount == 0)
                            {
                                closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                          outputFilePath, singleLineXmlSB, transType, logString, "T0021", isForIDR, badLogString);
                                break;
                            }
                            if (!StringUtil.equals(currentTransaction,
                                Constants.CviewOperationCodes.ALL))
                            {
                                initial = maxRows + 1;
                                maxRows = maxRows + fileLimit;
                            }
                            logString.AppendLine("");
                            // As in the deleted pass, this logs the number the next file would
                            // take, even when a file from the previous page is still open.
                            logString.AppendLine("Proceeding for XML File: " + fileCount.ToString() + " generation.");
                            if (isForIDR)
                            {
                                logString.AppendLine("Number of records to write for IDR2:" + curCount.ToString());
                            }
                            else
                                logString.AppendLine("Number of records to write for T0021:" + curCount.ToString());

                            if (recodsInSingleFile == 0)
                            {
                                // With fileLimit 250 and a first page of 250 rows, the target is
                                // 250. A full page with no skips fills and closes exactly one
                                // file.
                                intrastateMaxNoOfRows = fileLimit > curCount ? curCount : fileLimit;
                            }
                            else if (recodsInSingleFile > 0)
                            {
                                intrastateMaxNoOfRows = (fileLimit - recodsInSingleFile) > curCount ? recodsInSingleFile + curCount : intrastateMaxNoOfRows;
                            }
                            foreach (var mcsCviewDriver21Dto in mcsCviewDriver21DtoList)
                            {
                                if (createXmlFile == true)
                                {
                                    if (!StringUtil.equals(UtilSettings.SAFERSCHEMA, CviewDriverConstant.Y))
                                    {
                                        curXmlfileName = transType + CviewDriverConstant.UNDERSCORE +
                                                         UtilSettings.commonPrefix + CviewDriverConstant.UNDERSCORE +
                                                         DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                         CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                         FileFormats.XML;
                                    }
                                    else
                                    {
                                        curXmlfileName = "CVIEW" + transType + CviewDriverConstant.UNDERSCORE +
                                          DateTime.Now.ToString("yyyyMMdd") +
                                           CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                          FileFormats.XML;
                                    }

                                    // With fileCount 12, the sequence part is "012". The name
                                    // starts with "IDR2_" followed by BaseJuris, then the
                                    // timestamp.
                                    if (isForIDR)
                                        curXmlfileName = idrFolderName + "2_" + UtilSettings.BaseJuris + CviewDriverConstant.UNDERSCORE +
                                                                                                   DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                                                                   CviewDriverConstant.UNDERSCORE + fileCount.ToString("000") +
                                                                                                   FileFormats.XML;
                                    fileCount++;
                                    xtw = XmlUtility.getXmlWriter(outputFilePath + "\\\\", curXmlfileName);
                                    string checkForIDR = string.Empty;
                                    if (isForIDR)
                                        checkForIDR = idrFolderName + "2";
                                    else
                                        checkForIDR = transType;
                                    xmlNew = new XmlMessageNew(checkForIDR, fromDate, xtw, isForIDR);
                                    createXmlFile = false;
                                }
                                int recordsWritten = writeT21DtoInXML(mcsCviewDriver21Dto, logString, xtw, isForIDR);
                                totalRecordsWritten = totalRecordsWritten + recordsWritten;
                                recodsInSingleFile = recodsInSingleFile + recordsWritten;

                                if (recodsInSingleFile == intrastateMaxNoOfRows)
                                {
                                    createXmlFile = true;
                                    recodsInSingleFile = 0;
                                    intrastateMaxNoOfRows = fileLimit;
                                    closeXmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                             outputFilePath, singleLineXmlSB, transType, logString, "T0021", isForIDR, badLogString);
                                    xtw = null;
                                    curXmlfileName = string.Empty;
                                }
                            }
                        }
                        logString.AppendLine("");

                        // Both branches log the same counts under different labels. In each
                        // branch, the completion line goes to the batch details and to logString.
                        if (isForIDR)
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                        onlineBatchProcessDto, "Total records fetched for IDR2 XML:" +
                            totalRecCount.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                          onlineBatchProcessDto, "Number of records written successfully for IDR2 - " +
                               totalRecordsWritten.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                             onlineBatchProcessDto, "Number of failures for IDR2 - " +
                                                              Convert.ToString(totalRecCount - totalRecordsWritten));
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                      onlineBatchProcessDto, "Xml generation completed successfully for IDR2.");
                            logString.AppendLine("Total records fetched for IDR2 XML:" +
                                totalRecCount.ToString());
                            logString.AppendLine("Number of records written successfully for IDR2. - " +
                                totalRecordsWritten.ToString());
                            logString.AppendLine("Number of failures records for IDR2 - " +
                                Convert.ToString(totalRecCount - totalRecordsWritten));
                            logString.AppendLine("Xml generation completed successfully for IDR2.");
                            logFileString.AppendLine("");
                        }
                        else
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                        onlineBatchProcessDto, "Total records fetched for T0021 XML:" +
                            totalRecCount.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                              onlineBatchProcessDto, "Number of records written successfully for T0021 - " +
                               totalRecordsWritten.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                             onlineBatchProcessDto, "Number of failures for T0021 - " +
                                                              Convert.ToString(totalRecCount - totalRecordsWritten));
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                      onlineBatchProcessDto, "Xml generation completed successfully for T0021.");
                            logString.AppendLine("Total records fetched for T0021 XML:" +
                                totalRecCount.ToString());
                            logString.AppendLine("Number of records written successfully for T0021. - " +
                                totalRecordsWritten.ToString());
                            logString.AppendLine("Number of failures records for T0021 - " +
                                Convert.ToString(totalRecCount - totalRecordsWritten));
                            logString.AppendLine("Xml generation completed successfully for T0021.");
                            logFileString.AppendLine("");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Duplicate status updates saved before a failure stay saved, because this
                        // catch does nothing to reverse them. Only the output path is logged and
                        // the writer closed.
                        logFileString.AppendLine("");
                        logFileString.AppendLine("Error occured : File Name : " + outputFilePath + curXmlfileName);
                        closeWriterAfterError(xtw);
                    }
                }

                if (transType == "T0022")
                {
                    int totalRecordsWritten = 0;
                    // Declared outside the try, while the update wrapper for T0022 is declared
                    // inside the update loop.
                    XmlMessageDeleteVer xmlDeleteVer = null;
                    try
                    {
                        // T0022 applies the same FUTURE_EFF_GRACE_PERIOD setting as T0021. A value
                        // of 0 leaves toDate unchanged.
                        int gracePeriod = StringUtil.ConvertToInt(Constants.UtilSettings.FUTURE_EFF_GRACE_PERIOD);
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                   onlineBatchProcessDto, "Grace Period For Future Effective Fleets: " + gracePeriod.ToString());
                        toDate = toDate.AddDays(gracePeriod);
                        // Duplicate vehicles in the extended window are marked "D" before XML is
                        // generated, as for fleets in T0021.
                        List<McsCviewDriver22Dto> mcsCviewDriver22DuplicateList = _mcsCviewDriver22Dao.getDuplicateVehiclesFromDriverTable(fromDate, toDate);
                        int totalDuplicates = 0;

                        foreach (McsCviewDriver22Dto mcsCviewDriver22Dto in
                            mcsCviewDriver22DuplicateList)
                        {
                            if (!StringUtil.equalsIgnoreCase(mcsCviewDriver22Dto.Status, "D"))
                            {
                                mcsCviewDriver22Dto.Status = "D";
                                // Saved one by one before the next duplicate is checked. The XML
                                // passes below call the DAO again instead of reusing this list.
                                _mcsCviewDriver22Dao.updateMcsCviewDriver22Dto(mcsCviewDriver22Dto);
                                logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "DUPLICATE VEHICLE:" +
                                    _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver22Dto, logString));
                                totalDuplicates++;
                            }
                        }
                        // When the setting allows future-effective changes on the same day,
                        // duplicates found among future-effective vehicles are also marked "D".
                        // They are added to the same totalDuplicates count.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.ALLOW_FUTURE_EFF_ON_SAME_DAY, CviewDriverConstant.Y))
                        {
                            List<McsCviewDriver22Dto> mcsCviewDriver22DtoListFromFu = _mcsCviewDriver22Dao.getDuplicateVehiclesFromFutureEffective(fromDate, toDate);
                            foreach (McsCviewDriver22Dto mcsCviewDriver22Dto in
                                mcsCviewDriver22DtoListFromFu)
                            {
                                // A row this lookup returns with status "D" is skipped, as in the
                                // first loop. A vehicle is counted a second time only if this
                                // lookup returns it with a status other than "D".
                                if (!StringUtil.equalsIgnoreCase(mcsCviewDriver22Dto.Status, "D"))
                                {
                                    mcsCviewDriver22Dto.Status = "D";
                                    _mcsCviewDriver22Dao.updateMcsCviewDriver22Dto(mcsCviewDriver22Dto);
                                    logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "DUPLICATE FUTURE EFFECTIVE VEHICLE:" +
                                        _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver22Dto, logString));
                                    totalDuplicates++;
                                }
                            }
                        }
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                   onlineBatchProcessDto, "Total " + totalDuplicates.ToString() + " duplicate fleet's status updated successfully.");
                        if (isForIDR)
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                          onlineBatchProcessDto, "Starting to Generate XML for IDR3");
                        else
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                      onlineBatchProcessDto, "Starting to Generate XML for T0022");
                        bool active = true;
                        // Unlike T0020 and T0021, both T0022 passes run, because inactive starts
                        // true.
                        bool inactive = true;
                        int recodsInSingleFile = 0;
                        createXmlFile = true;
                        int intrastateMaxNoOfRows = 0;
                        xtw = null;
                        curXmlfileName = string.Empty;
                        singleLineXmlSB = new StringBuilder();
                        while (inactive)
                        {
                            List<McsCviewDriver22Dto> mcsCviewDriver22DtoList =
                            _mcsCviewDriver22Dao.getT0022DriverDtosByDateRange(fromDate, toDate, initial, maxRows, true, currentTransaction, isForIDR);
                            int curCount =
                                mcsCviewDriver22DtoList.Count();
                            totalRecCount = totalRecCount + curCount;
                            if (curCount == 0)
                            {
                                // T0022 files are closed through closeT22XmlFile, which takes no
                                // record-type label, unlike closeXmlFile.
                                closeT22XmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                           outputFilePath, singleLineXmlSB, transType, logString, isForIDR, badLogString);
                                break;
                            }
                            if (!StringUtil.equals(currentTransaction,
                                Constants.CviewOperationCodes.ALL))
                            {
                                initial = maxRows + 1;
                                maxRows = maxRows + fileLimit;
                            }

                            if (recodsInSingleFile == 0)
                            {
                                // A page of 40 deleted vehicles with no file open sets the target
                                // to 40, so the file closes on the 40th written record.
                                intrastateMaxNoOfRows = fileLimit > curCount ? curCount : fileLimit;
                            }
                            else if (recodsInSingleFile > 0)
                            {
                                intrastateMaxNoOfRows = (fileLimit - recodsInSingleFile) > curCount ? recodsInSingleFile + curCount : intrastateMaxNoOfRows;
                            }
                            logString.AppendLine("");
                            if (isForIDR)
                            {
                                logString.AppendLine("Number of records to write for IDR3:" + curCount.ToString());
                            }
                            else
                                logString.AppendLine("Number of records to write for T0022:" + curCount.ToString());
                            foreach (var mcsCviewDriver22Dto in mcsCviewDriver22DtoList)
                            {
                                if (createXmlFile == true)
                                {
                                    if (!StringUtil.equals(UtilSettings.SAFERSCHEMA, CviewDriverConstant.Y))
                                    {
                                        curXmlfileName = transType + CviewDriverConstant.UNDERSCORE +
                                                         UtilSettings.commonPrefix + CviewDriverConstant.UNDERSCORE +
                                                         DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                         CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                         FileFormats.XML;
                                    }
                                    else
                                    {
                                        curXmlfileName = "CVIEW" + transType + CviewDriverConstant.UNDERSCORE +
                                                        DateTime.Now.ToString("yyyyMMdd") +
                                                        CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                        FileFormats.XML;
                                    }

                                    if (isForIDR)
                                        curXmlfileName = idrFolderName + "3_" + UtilSettings.BaseJuris + CviewDriverConstant.UNDERSCORE +
                                                               DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                               CviewDriverConstant.UNDERSCORE + fileCount.ToString("000") +
                                                               FileFormats.XML;
                                    fileCount++;
                                    xtw = XmlUtility.getXmlWriter(outputFilePath + "\\\\", curXmlfileName);
                                    string checkForIDR = string.Empty;
                                    if (isForIDR)
                                        checkForIDR = idrFolderName + "3";
                                    else
                                        checkForIDR = transType;
                                    // Deleted vehicles use the versioned delete wrapper with
                                    // version "V3".
                                    xmlDeleteVer = new XmlMessageDeleteVer(checkForIDR, fromDate, xtw, "V3", isForIDR, false);
                                    createXmlFile = false;
                                }

                                // The same write helper and arguments serve both passes. What
                                // differs between the passes here is the fetch flag and the
                                // wrapper built when a file opens.
                                int recordsWritten = writeT22DtoInXML(mcsCviewDriver22Dto, logString, xtw, isForIDR);
                                totalRecordsWritten = totalRecordsWritten + recordsWritten;
                                recodsInSingleFile = recodsInSingleFile + recordsWritten;

                                if (recodsInSingleFile == intrastateMaxNoOfRows)
                                {
                                    createXmlFile = true;
                                    recodsInSingleFile = 0;
                                    intrastateMaxNoOfRows = fileLimit;
                                    closeT22XmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                              outputFilePath, singleLineXmlSB, transType, logString, isForIDR, badLogString);
                                    xtw = null;
                                    curXmlfileName = string.Empty;
                                }

                            }
                        }

                        // Deleted-vehicle totals are recorded in both logString and the batch
                        // details before the counters are zeroed for the update pass.
                        if (isForIDR)
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                onlineBatchProcessDto, "Total deleted vehicles fetched for IDR3 XML:" +
                                totalRecCount.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                onlineBatchProcessDto, "Number of deleted vehicles written successfully for IDR3. - " +
                                totalRecordsWritten.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                               onlineBatchProcessDto, "Number of deleted vehicles failures for IDR3. - " +
                                                Convert.ToString(totalRecCount - totalRecordsWritten));
                            logString.AppendLine("Total deleted vehicles fetched for IDR3 XML:" +
                            totalRecCount.ToString());
                            logString.AppendLine("Number of deleted vehicles written successfully for IDR3. - " +
                            totalRecordsWritten.ToString());
                            logString.AppendLine("Number of deleted vehicles failures for IDR3. - " +
                                Convert.ToString(totalRecCount - totalRecordsWritten));
                        }
                        else
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                              onlineBatchProcessDto, "Total deleted vehicles fetched for T0022 XML:" +
                            totalRecCount.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                onlineBatchProcessDto, "Number of deleted vehicles written successfully for T0022. - " +
                                totalRecordsWritten.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                               onlineBatchProcessDto, "Number of deleted vehicles failures for T0022. - " +
                                                Convert.ToString(totalRecCount - totalRecordsWritten));
                            logString.AppendLine("Total deleted vehicles fetched for T0022 XML:" +
                            totalRecCount.ToString());
                            logString.AppendLine("Number of deleted vehicles written successfully for T0022. - " +
                            totalRecordsWritten.ToString());
                            logString.AppendLine("Number of deleted vehicles failures for T0022. - " +
                                Convert.ToString(totalRecCount - totalRecordsWritten));
                        }
                        totalRecCount = 0;
                        totalRecordsWritten = 0;
                        initial = 1;
                        maxRows = StringUtil.ConvertToInt(UtilSettings.XmlFileSize);
                        createXmlFile = true;
                        xtw = null;
                        intrastateMaxNoOfRows = 0;
                        curXmlfileName = string.Empty;
                        singleLineXmlSB = new StringBuilder();
                        while (active)
                        {
                            List<McsCviewDriver22Dto> mcsCviewDriver22DtoList =
                                _mcsCviewDriver22Dao.getT0022DriverDtosByDateRange(fromDate, toDate, initial, maxRows, false, currentTransaction, isForIDR);
                            int curCount =
                                mcsCviewDriver22DtoList.Count();
                            totalRecCount = totalRecCount + curCount;
                            if (curCount == 0)
                            {
                                closeT22XmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                           outputFilePath, singleLineXmlSB, transType, logString, isForIDR, badLogString);
                                break;
                            }
                            if (!StringUtil.equals(currentTransaction,
                                Constants.CviewOperationCodes.ALL))
                            {
                                initial = maxRows + 1;
                                maxRows = maxRows + fileLimit;
                            }
                            // Declared per page, and it is only assigned when a new file starts on
                            // this page.
                            XmlMessageUpdVer xmlUpdVer = null;

                            if (recodsInSingleFile == 0)
                            {
                                // If the deleted pass closed its last file at zero, a first update
                                // page of 600 rows with fileLimit 500 sets the target to 500.
                                // Every record then still goes to the write helper.
                                intrastateMaxNoOfRows = fileLimit > curCount ? curCount : fileLimit;
                            }
                            else if (recodsInSingleFile > 0)
                            {
                                intrastateMaxNoOfRows = (fileLimit - recodsInSingleFile) > curCount ? recodsInSingleFile + curCount : intrastateMaxNoOfRows;
                            }
                            logString.AppendLine("");
                            if (isForIDR)
                            {
                                logString.AppendLine("Number of records to write for IDR3:" + curCount.ToString());
                            }
                            else
                                logString.AppendLine("Number of records to write for T0022:" + curCount.ToString());
                            foreach (var mcsCviewDriver22Dto in mcsCviewDriver22DtoList)
                            {
                                if (createXmlFile == true)
                                {
                                    if (!StringUtil.equals(UtilSettings.SAFERSCHEMA, CviewDriverConstant.Y))
                                    {
                                        curXmlfileName = transType + CviewDriverConstant.UNDERSCORE +
                                                         UtilSettings.commonPrefix + CviewDriverConstant.UNDERSCORE +
                                                         DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                         CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                         FileFormats.XML;
                                    }
                                    else
                                    {
                                        curXmlfileName = "CVIEW" + transType + CviewDriverConstant.UNDERSCORE +
                                                    DateTime.Now.ToString("yyyyMMdd") +
                                                    CviewDriverConstant.UNDERSCORE + fileCount.ToString() +
                                                    FileFormats.XML;
                                    }

                                    if (isForIDR)
                                        curXmlfileName = idrFolderName + "3_" + UtilSettings.BaseJuris + CviewDriverConstant.UNDERSCORE +
                                                               DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                               CviewDriverConstant.UNDERSCORE + fileCount.ToString("000") +
                                                               FileFormats.XML;
                                    fileCount++;
                                    xtw = XmlUtility.getXmlWriter(outputFilePath + "\\\\", curXmlfileName);
                                    string checkForIDR = string.Empty;
                                    if (isForIDR)
                                        checkForIDR = idrFolderName + "3";
                                    else
                                        checkForIDR = transType;
                                    // Updated vehicles use the versioned update wrapper with the
                                    // same "V3" version as the deleted pass.
                                    xmlUpdVer = new XmlMessageUpdVer(checkForIDR, fromDate, xtw, "V3", isForIDR, false);
                                    createXmlFile = false;
                                }

                                int recordsWritten = writeT22DtoInXML(mcsCviewDriver22Dto, logString, xtw, isForIDR);
                                totalRecordsWritten = totalRecordsWritten + recordsWritten;
                                recodsInSingleFile = recodsInSingleFile + recordsWritten;

                                // The update pass closes through closeT22XmlFile as well, with the
                                // same arguments as the deleted pass.
                                if (recodsInSingleFile == intrastateMaxNoOfRows)
                                {
                                    createXmlFile = true;
                                    recodsInSingleFile = 0;
                                    intrastateMaxNoOfRows = fileLimit;
                                    closeT22XmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                               outputFilePath, singleLineXmlSB, transType, logString, isForIDR, badLogString);
                                    xtw = null;
                                    curXmlfileName = string.Empty;
                                }
                            }
                        }
                        // The batch details get the fetched total first, while logString gets it
                        // last, after the completion line.
                        if (isForIDR)
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                   onlineBatchProcessDto, "Total updated vehicle records fetched for IDR3 XML:" +
                            totalRecCount.ToString());
                            logString.AppendLine("Number of records written successfully for IDR3. - " +
                                totalRecordsWritten.ToString());
                            logString.AppendLine("Number of failures for IDR3. - " +
                                Convert.ToString(totalRecCount - totalRecordsWritten));
                            logString.AppendLine("");
                            logString.AppendLine("Xml generation completed successfully for IDR3.");
                            logFileString.AppendLine("");
                            logString.AppendLine("No. of updated records fetched for IDR3 XML:" +
                                totalRecCount.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                    onlineBatchProcessDto, "Number of records written successfully for IDR3. - " +
                                totalRecordsWritten.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                onlineBatchProcessDto, "Number of failures for IDR3. - " +
                                                 Convert.ToString(totalRecCount - totalRecordsWritten));
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                onlineBatchProcessDto, "Xml generation completed successfully for IDR3.");
                        }
                        else
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                   onlineBatchProcessDto, "Total updated vehicle records fetched for T0022 XML:" +
                                totalRecCount.ToString());
                            logString.AppendLine("Number of records written successfully for T0022. - " +
                                totalRecordsWritten.ToString());
                            logString.AppendLine("Number of failures for T0022. - " +
                                Convert.ToString(totalRecCount - totalRecordsWritten));
                            logString.AppendLine("");
                            logString.AppendLine("Xml generation completed successfully for T0022.");
                            logFileString.AppendLine("");
                            logString.AppendLine("No. of updated records fetched for T0022 XML:" +
                                totalRecCount.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                    onlineBatchProcessDto, "Number of records written successfully for T0022. - " +
                                totalRecordsWritten.ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                onlineBatchProcessDto, "Number of failures for T0022. - " +
                                                 Convert.ToString(totalRecCount - totalRecordsWritten));
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                onlineBatchProcessDto, "Xml generation completed successfully for T0022.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The T0022 catch logs the path and closes the writer. The duplicate
                        // updates made earlier are not reversed.
                        logFileString.AppendLine("");
                        logFileString.AppendLine("Error occured : File Name : " + outputFilePath + curXmlfileName);
                        closeWriterAfterError(xtw);
                    }
                }

                if (transType == "T0028")
                {
                    // T0028 writes to its own INTRASTATE folder. Reassigning outputFilePath here
                    // also changes the path reported by this block's catch.
                    xmlfolderName = "INTRASTATE";
                    outputFilePath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + xmlfolderName + "\\" + UtilSettings.XmlFileFolderName + "\\";
                    // Second output tree used only when CreateT0028FileForCviewIntrastate is set.
                    // Every T0028 record is then written to both files.
                    var outputFilePathForCviewIntrastate = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\CVIEW_INTRASTATE\\" + UtilSettings.XmlFileFolderName + "\\";
                    var curCviewIntrastateXmlfileName = "";
                    int totalRecordsWritten = 0;
                    // Declared outside the try so the catch can close the intrastate writer as
                    // well as the main one.
                    XmlWriter xtwForCviewIntrastate = null;
                    XmlMessageDeleteVer xmlDeleteVer = null;
                    XmlMessageDeleteVer xmlDeleteVerCviewIntrastate = null;
                    try
                    {
                        int gracePeriod = StringUtil.ConvertToInt(Constants.UtilSettings.FUTURE_EFF_GRACE_PERIOD);
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                        onlineBatchProcessDto, "Grace Period For Future Effective Fleets: " + gracePeriod.ToString());
                        toDate = toDate.AddDays(gracePeriod);
                        // T0028 marks duplicates only from the driver table. It has no
                        // future-effective lookup like T0022's.
                        List<McsCviewDriver28Dto> mcsCviewDriver28DuplicateList = _mcsCviewDriver28Dao.getDuplicateVehiclesFromDriverTable(fromDate, toDate);
                        int totalDuplicates = 0;

                        foreach (McsCviewDriver28Dto mcsCviewDriver28Dto in
                            mcsCviewDriver28DuplicateList)
                        {
                            if (!StringUtil.equalsIgnoreCase(mcsCviewDriver28Dto.Status, "D"))
                            {
                                mcsCviewDriver28Dto.Status = "D";
                                _mcsCviewDriver28Dao.updateMcsCviewDriver28Dto(mcsCviewDriver28Dto);
                                logString.AppendLine("[" + DateTime.Now.ToString() + "]" + "DUPLICATE VEHICLE:" +
                                    _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver28Dto, logString));
                                totalDuplicates++;
                            }
                        }

                        // The status updates are counted and logged before the XML passes start,
                        // in the same order as in T0021 and T0022.
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                                       onlineBatchProcessDto, "Total " + totalDuplicates.ToString() + " duplicate fleet's status updated successfully.");
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                          onlineBatchProcessDto, "Starting to Generate XML for T0028");
                        bool active = true;
                        // Both T0028 passes run, as in T0022.
                        bool inactive = true;
                        int recodsInSingleFile = 0;
                        createXmlFile = true;
                        int intrastateMaxNoOfRows = 0;
                        xtw = null;
                        curXmlfileName = string.Empty;
                        xtwForCviewIntrastate = null;
                        curCviewIntrastateXmlfileName = string.Empty;

                        singleLineXmlSB = new StringBuilder();
                        while (inactive)
                        {
                            List<McsCviewDriver28Dto> mcsCviewDriver28DtoList =
                                _mcsCviewDriver28Dao.getT0028DriverDtosByDateRange(fromDate, toDate, initial, maxRows, true, currentTransaction);
                            // This is the size of the current page, not a running total; the
                            // running total is totalRecCount.
                            int totalRecCounts =
                                mcsCviewDriver28DtoList.Count();
                            totalRecCount = totalRecCount + totalRecCounts;
                            // On an empty page, both the main file and, when enabled, the parallel
                            // intrastate file are closed. This keeps the two series in step.
                            if (totalRecCounts == 0)
                            {
                                closeT28XmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                               outputFilePath, singleLineXmlSB, transType, logString, badLogString, isForIDR);
                                if (Constants.CreateT0028FileForCviewIntrastate)
                                {
                                    // The intrastate close receives the same singleLineXmlSB as
                                    // the main close and takes no isForIDR argument.
                                    closeT28CviewIntrastateXmlFile(onlineBatchProcessDto, xtwForCviewIntrastate, logFileString, curCviewIntrastateXmlfileName,
                                                            outputFilePathForCviewIntrastate, singleLineXmlSB, transType, logString, badLogString);
                                }
                                break;
                            }
                            if (!StringUtil.equals(currentTransaction,
                                Constants.CviewOperationCodes.ALL))
                            {
                                initial = maxRows + 1;
                                maxRows = maxRows + fileLimit;
                            }

                            if (recodsInSingleFile == 0)
                            {
                                // With fileLimit 500 and a page of 75 rows, both the main file and
                                // its intrastate copy are set to close after 75 main-file writes.
                                intrastateMaxNoOfRows = fileLimit > totalRecCounts ? totalRecCounts : fileLimit;
                            }
                            else if (recodsInSingleFile > 0)
                            {
                                intrastateMaxNoOfRows = (fileLimit - recodsInSingleFile) > totalRecCounts ? recodsInSingleFile + totalRecCounts : intrastateMaxNoOfRows;
                            }
                            logString.AppendLine("");
                            logString.AppendLine("Number of records to write for T0028:" + totalRecCounts.ToString());
                            foreach (var mcsCviewDriver28Dto in mcsCviewDriver28DtoList)
                            {
                                if (createXmlFile == true)
                                {
                                    // The T0028 name always uses the "VI3" pattern with a
                                    // timestamp, regardless of the SAFER schema setting.
                                    curXmlfileName = transType + "VI3" + CviewDriverConstant.UNDERSCORE +
                                                                    DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                                    CviewDriverConstant.UNDERSCORE + fileCount.ToString() + FileFormats.UD + FileFormats.XML;

                                    // With fileCount 4, the main name joins T0028VI3, the
                                    // timestamp and 4 with the underscore constant, then appends
                                    // FileFormats.UD and FileFormats.XML.
                                    xtw = XmlUtility.getXmlWriter(outputFilePath + "\\\\", curXmlfileName);

                                    // The main delete wrapper uses version "VI3" and the caller's
                                    // isForIDR, with a final argument of false as in T0022.
                                    xmlDeleteVer = new XmlMessageDeleteVer(transType, fromDate, xtw, "VI3", isForIDR, false);

                                    // The intrastate copy is opened at the same moment as the main
                                    // file and shares its fileCount value. fileCount is only
                                    // incremented after both names are built.
                                    if (Constants.CreateT0028FileForCviewIntrastate)
                                    {
                                        // Each name calls DateTime.Now separately, so the two
                                        // timestamps can differ if a second boundary falls between
                                        // them. The shared fileCount still pairs the files.
                                        curCviewIntrastateXmlfileName = transType + "VI3" + "_" + "INTRA" + CviewDriverConstant.UNDERSCORE +
                                                                 DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                                 CviewDriverConstant.UNDERSCORE + fileCount.ToString() + FileFormats.UD + FileFormats.XML;
                                        xtwForCviewIntrastate = XmlUtility.getXmlWriter(outputFilePathForCviewIntrastate + "\\\\", curCviewIntrastateXmlfileName);

                                        // The intrastate wrapper is always built with the IDR flag
                                        // true, whatever isForIDR is.
                                        xmlDeleteVerCviewIntrastate = new XmlMessageDeleteVer(transType, fromDate, xtwForCviewIntrastate, "VI3", true, false);
                                    }
                                    fileCount++;
                                    createXmlFile = false;
                                }
                                // Only the main file's result drives totals and file splitting.
                                // The intrastate copy's result is ignored, so both files close
                                // together based on the main count.
                                int recordsWritten = writeT28DtoInXML(mcsCviewDriver28Dto, logString, xtw, false);
                                // The setting is checked again for each record. Each intrastate
                                // write therefore runs only under the same setting that opened the
                                // intrastate writer.
                                if (Constants.CreateT0028FileForCviewIntrastate)
                                {
                                    int recordsWrittenForIntrastate = writeT28DtoInXML(mcsCviewDriver28Dto, logString, xtwForCviewIntrastate, true);
                                }
                                totalRecordsWritten = totalRecordsWritten + recordsWritten;
                                recodsInSingleFile = recodsInSingleFile + recordsWritten;

                                if (recodsInSingleFile == intrastateMaxNoOfRows)
                                {
                                    createXmlFile = true;
                                    recodsInSingleFile = 0;
                                    intrastateMaxNoOfRows = fileLimit;
                                    // The main file is closed first and the intrastate copy
                                    // second, both with the same buffer.
                                    closeT28XmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                              outputFilePath, singleLineXmlSB, transType, logString, badLogString, isForIDR);
                                    xtw = null;
                                    curXmlfileName = string.Empty;

                                    // The intrastate file is closed and reset together with the
                                    // main file, so the next record opens a new pair.
                                    if (Constants.CreateT0028FileForCviewIntrastate)
                                    {
                                        closeT28CviewIntrastateXmlFile(onlineBatchProcessDto, xtwForCviewIntrastate, logFileString, curCviewIntrastateXmlfileName,
                                                          outputFilePathForCviewIntrastate, singleLineXmlSB, transType, logString, badLogString);
                                        xtwForCviewIntrastate = null;
                                        curCviewIntrastateXmlfileName = string.Empty;
                                    }
                                }
                            }
                        }
                        // Deleted-pass totals cover main-file writes only, because writes to the
                        // intrastate copy are not added to any counter.
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                      onlineBatchProcessDto, "Total deleted vehicles fetched for T0028 XML:" +
                        totalRecCount.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                            onlineBatchProcessDto, "Number of deleted vehicles written successfully for T0028. - " +
                            totalRecordsWritten.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                           onlineBatchProcessDto, "Number of deleted vehicles failures for T0028. - " +
                                            Convert.ToString(totalRecCount - totalRecordsWritten));
                        logString.AppendLine("Total deleted vehicles fetched for T0028 XML:" +
                            totalRecCount.ToString());
                        logString.AppendLine("Number of deleted vehicles written successfully for T0028. - " +
                            totalRecordsWritten.ToString());
                        logString.AppendLine("Number of deleted vehicles failures for T0028. - " +
                            Convert.ToString(totalRecCount - totalRecordsWritten));
                        totalRecCount = 0;
                        totalRecordsWritten = 0;
                        initial = 1;
                        maxRows = StringUtil.ConvertToInt(UtilSettings.XmlFileSize);
                        createXmlFile = true;
                        xtw = null;
                        // Both writers are reset so the update pass opens a new pair of files.
                        xtwForCviewIntrastate = null;
                        intrastateMaxNoOfRows = 0;
                        curXmlfileName = string.Empty;
                        singleLineXmlSB = new StringBuilder();
                        curCviewIntrastateXmlfileName = string.Empty;
                        while (active)
                        {
                            // The update pass uses the same extended toDate. The T0028 DAO call
                            // takes no isForIDR argument in either pass.
                            List<McsCviewDriver28Dto> mcsCviewDriver28DtoList =
                                _mcsCviewDriver28Dao.getT0028DriverDtosByDateRange(fromDate, toDate, initial, maxRows, false, currentTransaction);
                            int totalCurCount =
                                mcsCviewDriver28DtoList.Count();
                            totalRecCount = totalRecCount + totalCurCount;
                            if (totalCurCount == 0)
                            {
                                closeT28XmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                               outputFilePath, singleLineXmlSB, transType, logString, badLogString, isForIDR);
                                if (Constants.CreateT0028FileForCviewIntrastate)
                                {
                                    closeT28CviewIntrastateXmlFile(onlineBatchProcessDto, xtwForCviewIntrastate, logFileString, curCviewIntrastateXmlfileName,
                                                            outputFilePathForCviewIntrastate, singleLineXmlSB, transType, logString, badLogString);
                                }
                                break;
                            }
                            if (!StringUtil.equals(currentTransaction,
                                Constants.CviewOperationCodes.ALL))
                            {
                                initial = maxRows + 1;
                                maxRows = maxRows + fileLimit;
                            }
                            // Both update wrappers are declared per page and assigned only when a
                            // pair of files opens on this page.
                            XmlMessageUpdVer xmlUpdVer = null;
                            XmlMessageUpdVer xmlUpdVerForIntrastate = null;
                            if (recodsInSingleFile == 0)
                            {
                                intrastateMaxNoOfRows = fileLimit > totalCurCount ? totalCurCount : fileLimit;
                            }
                            else if (recodsInSingleFile > 0)
                            {
                                intrastateMaxNoOfRows = (fileLimit - recodsInSingleFile) > totalCurCount ? recodsInSingleFile + totalCurCount : intrastateMaxNoOfRows;
                            }
                            logString.AppendLine("");
                            logString.AppendLine("Number of records to write for T0028:" + totalCurCount.ToString());
                            foreach (var mcsCviewDriver28Dto in mcsCviewDriver28DtoList)
                            {
                                if (createXmlFile == true)
                                {
                                    curXmlfileName = transType + "VI3" + CviewDriverConstant.UNDERSCORE +
                                                                    DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                                    CviewDriverConstant.UNDERSCORE + fileCount.ToString() + FileFormats.UD + FileFormats.XML;

                                    xtw = XmlUtility.getXmlWriter(outputFilePath + "\\\\", curXmlfileName);
                                    // The main update wrapper uses "VI3" and the caller's
                                    // isForIDR.
                                    xmlUpdVer = new XmlMessageUpdVer(transType, fromDate, xtw, "VI3", isForIDR, false);

                                    if (Constants.CreateT0028FileForCviewIntrastate)
                                    {
                                        curCviewIntrastateXmlfileName = transType + "VI3" + "_" + "INTRA" + CviewDriverConstant.UNDERSCORE +
                                                                 DateTime.Now.ToString("yyyyMMddHHmmss") +
                                                                 CviewDriverConstant.UNDERSCORE + fileCount.ToString() + FileFormats.UD + FileFormats.XML;
                                        xtwForCviewIntrastate = XmlUtility.getXmlWriter(outputFilePathForCviewIntrastate + "\\\\", curCviewIntrastateXmlfileName);

                                        // Like the delete pass, the intrastate update wrapper is
                                        // always built with the IDR flag true.
                                        xmlUpdVerForIntrastate = new XmlMessageUpdVer(transType, fromDate, xtwForCviewIntrastate, "VI3", true, false);
                                    }
                                    fileCount++;
                                    createXmlFile = false;
                                }
                                // The same flags as the deleted pass apply: false for the main
                                // file, and true for the intrastate copy below.
                                int recordsWritten = writeT28DtoInXML(mcsCviewDriver28Dto, logString, xtw, false);
                                if (Constants.CreateT0028FileForCviewIntrastate)
                                {
                                    int recordsWrittenForIntrastate = writeT28DtoInXML(mcsCviewDriver28Dto, logString, xtwForCviewIntrastate, true);
                                }
                                totalRecordsWritten = totalRecordsWritten + recordsWritten;
                                recodsInSingleFile = recodsInSingleFile + recordsWritten;

                                if (recodsInSingleFile == intrastateMaxNoOfRows)
                                {
                                    createXmlFile = true;
                                    recodsInSingleFile = 0;
                                    intrastateMaxNoOfRows = fileLimit;
                                    closeT28XmlFile(onlineBatchProcessDto, xtw, logFileString, curXmlfileName,
                                                              outputFilePath, singleLineXmlSB, transType, logString, badLogString, isForIDR);
                                    xtw = null;
                                    curXmlfileName = string.Empty;

                                    if (Constants.CreateT0028FileForCviewIntrastate)
                                    {
                                        closeT28CviewIntrastateXmlFile(onlineBatchProcessDto, xtwForCviewIntrastate, logFileString, curCviewIntrastateXmlfileName,
                                                          outputFilePathForCviewIntrastate, singleLineXmlSB, transType, logString, badLogString);
                                        xtwForCviewIntrastate = null;
                                        curCviewIntrastateXmlfileName = string.Empty;
                                    }
                                }
                            }
                        }
                        // Only the fetched total goes to the batch details before the logString
                        // lines. The written and failure counts are recorded after them.
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                          onlineBatchProcessDto, "Total updated vehicle records fetched for T0028 XML:" +
                        totalRecCount.ToString());
                        logString.AppendLine("Number of records written successfully for T0028. - " +
                            totalRecordsWritten.ToString());
                        logString.AppendLine("Number of failures for T0028. - " +
                            Convert.ToString(totalRecCount - totalRecordsWritten));
                        logString.AppendLine("");
                        logString.AppendLine("Xml generation completed successfully for T0028.");
                        logFileString.AppendLine("");
                        logString.AppendLine("No. of updated records fetched for T0028 XML:" +
                            totalRecCount.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                                onlineBatchProcessDto, "Number of records written successfully for T0028. - " +
                            totalRecordsWritten.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                            onlineBatchProcessDto, "Number of failures for T0028. - " +
                                             Convert.ToString(totalRecCount - totalRecordsWritten));
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(
                            onlineBatchProcessDto, "Xml generation completed successfully for T0028.");
                    }
                    catch (Exception ex)
                    {
                        logFileString.AppendLine("");
                        logFileString.AppendLine("Error occured : File Name : " + outputFilePath + curXmlfileName);
                        // Either writer may be null here, which closeWriterAfterError ignores. The
                        // intrastate writer is still closed even if closing the main writer fails.
                        closeWriterAfterError(xtw);
                        closeWriterAfterError(xtwForCviewIntrastate);
                    }

                }
            }
            catch (Exception e)
            {
                // Any exception outside the per-type catches is logged as fatal and rethrown
                // wrapped, with the original kept as the inner exception.
                logger.fatal("Exception in CViewDriverServiceImpl.generateXML():" + e.Message, e);
                throw new Exception("Exception at CViewDriverServiceImpl.generateXML() while generating XML : " +
                    e.Message, e);
            }
            return returnTypeBool;
        }

        /// <summary>
        /// Closes a writer on the error path without letting a second exception escape. A null
        /// writer is ignored, and any exception from Close is discarded. The per-type catch blocks
        /// therefore always finish, and the method goes on to its remaining checks and its return.
        /// </summary>
        private static void closeWriterAfterError(XmlWriter writer)
        {
            try
            {
                if (writer != null)
                    writer.Close();
            }
            catch (Exception)
            {
            }
        }

    }
}
