/*
 * Builds PDF reports by filling tables of a DataSet whose structure is read from a shared XML
 * schema, then passing that DataSet and a report template constant to
 * appUtil.reportLoadAndExportToDisk, which writes the file whose path each public method returns.
 * The supplement tracking report fetches supplement counts grouped by type and state, and
 * addOneRawForSupplementType turns them into one row per supplement type. printReport then reads
 * the instance fields elecDelType and elecDelDetails and sets Message, AppErrors_ and isprint. The
 * three audit selection methods follow one pattern: build a timestamped name, create the folder if
 * missing, add a watermark row, add one row per input item, export, and print when pdforPrint is
 * "P". Every public method logs any exception and rethrows it wrapped, with the original kept as
 * the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Interface;
using Utility.Standard.Vo;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;

namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// This Class cantains all the methods tha handles all the 
    /// real time reports functionality.
    /// </summary>
    public partial class GenerateReport
   {
        public string GenerateSupplementTrackingReport(DateTime fromDate, DateTime toDate, string CMVFleetType,
          ref bool isDataFound, SessionContext context)
        {
            // Returns the path of the exported PDF and sets isDataFound through the ref parameter
            // so the caller can tell whether the period had any supplements.
            logger.debug("Entering GenerateReport.GenerateSupplementTrackingReport()");
            // The folder path is used twice: as the name prefix, and below to create the folder on
            // first use.
            string supplementRptPath = Constants.ReportFolderPath.IRP.SupplementTrackingReportPath;
            // The date and a millisecond-resolution time are both in the name, so two reports made
            // by the same call path a few seconds apart get different files.
            string supplementRptFileName = supplementRptPath + "SUPPLEMENT_TRACKING_REPORT_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // getReportFileName adds the PDF suffix and the user id; a null UserId is replaced by
            // an empty string so the helper never receives null.
            supplementRptFileName = appUtil.getReportFileName(supplementRptFileName, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
            try
            {
                // The export writes into this folder, so it has to exist before
                // reportLoadAndExportToDisk runs; CreateDirectory also creates missing parent
                // folders.
                if (!Directory.Exists(supplementRptPath))
                {
                    Directory.CreateDirectory(supplementRptPath);
                }
                DataSet dsReport = new DataSet();
                // Loading the schema creates the empty SupplementTracking and ReportInfo tables
                // that are looked up by name below; a missing table name would give null and fail
                // on the first NewRow.
                dsReport.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable dt = dsReport.Tables["SupplementTracking"];
                DataTable dtReportInfo = dsReport.Tables["ReportInfo"];

                // ReportInfo holds a single header row: the date range, the fleet type filter, the
                // configured report header and the watermark text, which the report template reads
                // by column name.
                DataRow dr_reportinfo = dtReportInfo.NewRow();
                dr_reportinfo["Key1"] = StringUtil.DateToString(fromDate);
                dr_reportinfo["DataColumn1"] = StringUtil.DateToString(toDate);
                dr_reportinfo["CabCardID"] = CMVFleetType;
                dr_reportinfo["Header1"] = utilSettings.CMVReportHeader;
                string waterMarkTxt = "";

                waterMarkTxt = irpSettings.WaterMarkTxt;
                dr_reportinfo["watermark"] = waterMarkTxt;

                dtReportInfo.Rows.Add(dr_reportinfo);

                // Each returned DTO carries a supplement type code, a state code and a TotalCount,
                // so one type can appear several times, once per state.
                List<SupplementDto> suppData = _supplementDao.getSuppCountbySuppStatusAndSupType(fromDate, toDate, CMVFleetType);

                // isDataFound reflects only whether the query returned rows; the report is still
                // built and exported when the list is empty, with every count at zero.
                if (suppData.Count != 0)
                {
                    isDataFound = true;
                }
                else
                {
                    isDataFound = false;
                }

                // Each call filters the query result to one type code and adds exactly one row, so
                // the report lists every type below in this fixed order even when a type has no
                // supplements. A type code returned by the query but not listed here is left out
                // of the report.
                addOneRawForSupplementType(dt, Constants.SupplementType["AAC"], suppData.Where(x => x.SuppTypeInd == "AAC").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["AFL"], suppData.Where(x => x.SuppTypeInd == "AFL").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["RWC"], suppData.Where(x => x.SuppTypeInd == "RWC").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["AVE"], suppData.Where(x => x.SuppTypeInd == "AVE").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["AXV"], suppData.Where(x => x.SuppTypeInd == "AXV").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["CFN"], suppData.Where(x => x.SuppTypeInd == "CFN").ToList());

                // Only the CMB row gets extra text appended to its display name; the others use
                // the name from Constants.SupplementType unchanged.
                addOneRawForSupplementType(dt, Constants.SupplementType["CMB"] + " (ADD VEHICLE/AMEND VEHICLE WITH FEE)", suppData.Where(x => x.SuppTypeInd == "CMB").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["CVF"], suppData.Where(x => x.SuppTypeInd == "CVF").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["CVN"], suppData.Where(x => x.SuppTypeInd == "CVN").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["DEV"], suppData.Where(x => x.SuppTypeInd == "DEV").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["VCV"], suppData.Where(x => x.SuppTypeInd == "VCV").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["RCC"], suppData.Where(x => x.SuppTypeInd == "RCC").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["RTG"], suppData.Where(x => x.SuppTypeInd == "RTG").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["REI"], suppData.Where(x => x.SuppTypeInd == "REI").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["AJU"], suppData.Where(x => x.SuppTypeInd == "AJU").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["XFF"], suppData.Where(x => x.SuppTypeInd == "XFF").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["CFF"], suppData.Where(x => x.SuppTypeInd == "CFF").ToList());
                addOneRawForSupplementType(dt, Constants.SupplementType["CWT"], suppData.Where(x => x.SuppTypeInd == "CWT").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["EOD"], suppData.Where(x => x.SuppTypeInd == "EOD").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["EOU"], suppData.Where(x => x.SuppTypeInd == "EOU").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["AUD"], suppData.Where(x => x.SuppTypeInd == "AUD").ToList());

                addOneRawForSupplementType(dt, Constants.SupplementType["RST"], suppData.Where(x => x.SuppTypeInd == "RST").ToList());

                // The template constant picks the report layout, and the file name set above is
                // the export target.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.SupplementTrackingReport, dsReport, string.Empty, string.Empty, supplementRptFileName, false, ExportFormatType.NoFormat, null, null);
                // Printing happens only when the instance's electronic delivery fields ask for it;
                // otherwise this call changes nothing.
                printReport(supplementRptFileName, AppResources.hdrSuppTrackingRpt, context);

                int noOfPages = XmlFileUtility.getNoOfPagesOfPdfReport(supplementRptFileName);

                logger.debug("Exiting GenerateReport.GenerateSupplementTrackingReport()");
                return supplementRptFileName;
            }
            catch (Exception e)
            {
                // The original exception is logged as text and then rethrown wrapped, so callers
                // get a single exception type with this method's name in the message.
                logger.fatal("Exception in GenerateReport.GenerateSupplementTrackingReport():" + e);
                throw new Exception("Exception in GenerateReport.GenerateSupplementTrackingReport():" + e.Message, e);
            }

        }

        /// <summary>
        /// this class adds one row for supplement type 
        /// </summary>
        /// <param name="dt"> get dataTable </param>
        /// <param name="supplementName"> get supplement name </param>
        /// <param name="SuppDtos"> get Supplement details </param>
        private void addOneRawForSupplementType(DataTable dt, string supplementName, List<SupplementDto> SuppDtos)
        {

            // Turns one type's per-state counts into the five state columns plus a total. The five
            // counters start at zero, so an empty list gives a row of zeros with Total "0".
            DataRow dr = dt.NewRow();
            dr["SuppType"] = supplementName;
            long TotalCount = 0;
            long Opened = 0, Invoiced = 0, Paid = 0, Completed = 0, Remitted = 0;
            foreach(SupplementDto suppDto in SuppDtos)
            {
                // States are tested in order O, I, P, C, then R. The last branch also matches any
                // other state whose remitted date is set, that is, not DateTime.MinValue. A DTO
                // with another state and no remitted date adds nothing to any column or to the
                // total. Example: DTOs (O, 3) and (I, 2) give Opened 3, Invoiced 2 and TotalCount
                // 5.
                if(suppDto.SuppStateInd == "O") { Opened = suppDto.TotalCount; TotalCount += suppDto.TotalCount; }
                else if(suppDto.SuppStateInd == "I") { Invoiced = suppDto.TotalCount; TotalCount += suppDto.TotalCount; }
                else if (suppDto.SuppStateInd == "P") { Paid = suppDto.TotalCount; TotalCount += suppDto.TotalCount; }
                else if (suppDto.SuppStateInd == "C") { Completed = suppDto.TotalCount; TotalCount += suppDto.TotalCount; }
                else if (suppDto.SuppStateInd == "R" || suppDto.RemmitedD != DateTime.MinValue) { Remitted = suppDto.TotalCount; TotalCount += suppDto.TotalCount; }
            }
            dr["Opened"] = Opened;
            dr["Invoiced"] = Invoiced;
            dr["Paid"] = Paid;
            dr["Completed"] = Completed;
            dr["Remitted"] = Remitted;

            // Total is written as a string while the state columns are written as long values.
            dr["Total"] = TotalCount.ToString();
            dt.Rows.Add(dr);
        }
        /// <summary>
        /// Shows or prints the report when the electronic delivery type asks for it.
        /// </summary>
        private void printReport(string completeFilePath, string reportTitle, SessionContext sessionContext)
        {
            // Receives the message returned by ShowOrPrintReport; nothing below reads it.
            string msg = string.Empty;
            // Printing runs only when the delivery type is "P", compared ignoring case, and both
            // delivery fields are set; in every other case Message, AppErrors_ and isprint keep
            // their previous values.
            if (elecDelType != null && elecDelDetails != null && StringUtil.equalsIgnoreCase(elecDelType, "P"))
            {
                // The result of ShowOrPrintReport is gathered into a local AppErrors first, so the
                // same set can be merged into AppErrors_ and also turned into the Message text.
                AppErrors apperr = new AppErrors();
                apperr.addAppErrors(_serviceUtil.ShowOrPrintReport(completeFilePath, reportTitle, elecDelType, "../", out msg, null, null));
                AppErrors_.addAppErrors(apperr);
                Message = Convert.ToString(appUtil.extractString(apperr));
                // isprint becomes false only when errors were extracted and their text contains
                // the GEN1134 message; any other outcome, including other errors, sets it to true.
                if (appUtil.extractErrors(apperr) != null && (appUtil.extractString(apperr).Contains(Constants.ErrorMessages.GEN1134)))
                {
                    isprint = false;
                }
                else
                {
                    isprint = true;
                }
            }
        }

        /// <summary>
        /// Generate Audit Selection Report For SampleSelection
        /// </summary>
        public string getAuditSelectionReportFile(Dictionary<String, decimal> criteriaDtls, McsAuditSamplingDto mcsAuditSamplingDto, String userid, string pdforPrint, AppErrors appErrors, SessionContext context)
        {
            // Writes the criteria selection report for an audit sample: one row per weighted
            // criterion, with the sample's header fields repeated on each row, and returns the
            // file path.
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelectionReportFile()");
            string fileName = string.Empty;
            string folderPath = string.Empty;
            string physicalPath = string.Empty;

            try
            {
                folderPath = Constants.ReportFolderPath.IRP.AuditSelectionReportFilepath;
                // The name has the timestamp in two formats plus milliseconds, which keeps
                // repeated runs apart.
                fileName = folderPath + "AUDIT_SEL_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
                // userid goes into the file name only when a session context is present; with a
                // null context an empty string is passed instead.
                fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context == null ? "" : userid);
                physicalPath = appUtil.getPhysicalPath("~/Enterprise/Audit/Report/AuditSel.rxl");
                string countyName = string.Empty;
                // "ALL" is shown as is. Any other county code is parsed as an integer to look up
                // its name, so "12" becomes "12-" followed by the looked-up name. A code that is
                // not numeric throws in Convert.ToInt32, which the catch below wraps.
                if (mcsAuditSamplingDto.CntyCd.Equals("ALL"))
                    countyName = "ALL";
                else
                    countyName = mcsAuditSamplingDto.CntyCd + "-" + _iCdCountyQueryService.getCntyNameByCntyCd(Convert.ToInt32(mcsAuditSamplingDto.CntyCd));
                // Creates the audit report folder if it is missing, because the export writes into
                // it.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                DataSet dsReport = new DataSet();
                dsReport.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                // This report's ReportInfo row carries only the watermark; no date range or header
                // is set here.
                DataTable dtReportInfo = dsReport.Tables["ReportInfo"];
                DataRow dr_reportinfo = null;
                dr_reportinfo = dtReportInfo.NewRow();
                string waterMarkTxt = "";

                waterMarkTxt = irpSettings.WaterMarkTxt;

                dr_reportinfo["watermark"] = waterMarkTxt;
                dtReportInfo.Rows.Add(dr_reportinfo);

                DataTable dt1 = dsReport.Tables["CriteriaSelection"];
                DataRow dr = null;
                // Each dictionary entry becomes one row: the key is the criterion description and
                // the value is its weight, converted to text. An empty dictionary exports a report
                // with no criteria rows.
                foreach (KeyValuePair<string, decimal> entry in criteriaDtls)
                {
                    dr = dt1.NewRow();
                    dr["Criteria desc"] = entry.Key.ToString();
                    dr["weight"] = entry.Value.ToString();
                    dr["From dt"] = mcsAuditSamplingDto.FromCcyy;
                    dr["To dt"] = mcsAuditSamplingDto.ToCcyy;
                    dr["Audit yr"] = mcsAuditSamplingDto.AuditCcyy;
                    dr["county"] = countyName;
                    dr["Auditor Name"] = mcsAuditSamplingDto.AuditorName;
                    dr["Sample Name"] = mcsAuditSamplingDto.SampleName;
                    dr["Stratification"] = mcsAuditSamplingDto.StratificationPerc;
                    dt1.Rows.Add(dr);
                }
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditSelection_sampling, dsReport, string.Empty, string.Empty, fileName, false, ExportFormatType.NoFormat, null, null);
                string msg = string.Empty;
                // Unlike printReport, this check is case-sensitive and reads the parameter, not
                // the instance field. Print errors are added to the caller's appErrors instead of
                // being thrown.
                if (pdforPrint.Equals("P"))
                {
                    appErrors.addAppErrors(_serviceUtil.ShowOrPrintReport(fileName, AppResources.hdrAuditSelection, pdforPrint, "../", out msg, context, null));
                }
            }
            catch (Exception e)
            {
                // Failures in county lookup, schema loading, export or printing all end here and
                // are rethrown wrapped, so no file path is returned on failure.
                logger.fatal("Exception in ActivityLogServiceImpl : getAuditSelectionReportFile()" + e.Message, e);
                throw new Exception("Error in ActivityLogServiceImpl:getAuditSelectionReportFile() " + e.Message, e);
            }
            finally
            {

            }
            // The path is returned in both print and file mode, so the caller can use the exported
            // PDF either way.
            return fileName;
        }

        /// <summary>
        /// Generate Audit Selection Report For AccountbyWeight
        /// </summary>
        public string getAuditSelAccByWeightReportFile(List<AuditSchedulingFinalDataVO> AuditSchedulingFinalDataDtos, McsAuditSamplingDto mcsAuditSamplingDto, String userid, string pdforPrint, AppErrors appErrors, SessionContext context)
        {
            // Writes the account-by-weight audit selection report: one row per selected account
            // and fleet with its total weight points, under the same sampling year range, and
            // returns the file path.
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelAccByWeightReportFile()");
            string fileName = string.Empty;
            string folderPath = string.Empty;

            try
            {
                folderPath = Constants.ReportFolderPath.IRP.AuditSelectionReportFilepath;
                // Uses the same folder as the other audit reports; the distinct prefix and the
                // timestamp keep the files apart.
                fileName = folderPath + "AUDIT_SEL_ACC_BY_WEIGHT_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
                fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context == null ? "" : userid);
                // The folder has to exist before the export writes the file.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                DataSet dsReport = new DataSet();
                dsReport.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable dtReportInfo = dsReport.Tables["ReportInfo"];
                DataRow dr_reportinfo = null;

                dr_reportinfo = dtReportInfo.NewRow();
                string waterMarkTxt = "";

                waterMarkTxt = irpSettings.WaterMarkTxt;

                dr_reportinfo["watermark"] = waterMarkTxt;
                dtReportInfo.Rows.Add(dr_reportinfo);

                // The same CriteriaSelection table is filled as in the sample report, but with
                // account, fleet and weight columns; the criterion description and county columns
                // are left unset.
                DataTable dt1 = dsReport.Tables["CriteriaSelection"];
                DataRow dr = null;
                // Rows follow the order of the input list; an empty list exports a report with no
                // account rows.
                foreach (AuditSchedulingFinalDataVO auditSchedulingFinalDataDto in AuditSchedulingFinalDataDtos)
                {
                    dr = dt1.NewRow();
                    dr["From dt"] = mcsAuditSamplingDto.FromCcyy;
                    dr["To dt"] = mcsAuditSamplingDto.ToCcyy;
                    dr["Audit yr"] = mcsAuditSamplingDto.AuditCcyy;
                    dr["Account Number"] = auditSchedulingFinalDataDto.AccountNbr;
                    // Fleet numbers are zero-padded to three characters, so "7" becomes "007";
                    // values of three or more characters are unchanged.
                    dr["Fleet Number"] = auditSchedulingFinalDataDto.FlNbr.PadLeft(3, '0');
                    dr["weight"] = auditSchedulingFinalDataDto.TotalWgtPoint;
                    dt1.Rows.Add(dr);
                }
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditSelection_AcByWeight, dsReport, string.Empty, string.Empty, fileName, false, ExportFormatType.NoFormat, null, null);
                string msg = string.Empty;
                // Printing is requested only for an exact "P"; any other value leaves just the PDF
                // on disk.
                if (pdforPrint.Equals("P"))
                {
                    appErrors.addAppErrors(_serviceUtil.ShowOrPrintReport(fileName, AppResources.hdrAuditSelection, pdforPrint, "../", out msg, context, null));
                }
            }
            catch (Exception e)
            {
                // Logs the error and rethrows it wrapped with the original as the inner exception.
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.getAuditSelAccByWeightReportFile()" + e.Message, e);
                throw new Exception("Error in AuditSchedulingProcessServiceImpl.getAuditSelAccByWeightReportFile() " + e.Message, e);
            }
            finally
            {

            }
            return fileName;
        }
        
        /// <summary>
        /// Generate Audit Selection Report For SampleVeh
        /// </summary>
        public string getAuditSelSampleVehReportFile(AuditReportVO[] auditReportVOs, String userid, string pdforPrint, AppErrors appErrors, SessionContext context)
        {
            // Writes the sampled-vehicle audit report: one row per vehicle with its account,
            // fleet, expiry, dates and vehicle details, and returns the file path.
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelSampleVehReportFile()");
            string fileName = string.Empty;
            string folderPath = string.Empty;
            try
            {
                folderPath = Constants.ReportFolderPath.IRP.AuditSelectionReportFilepath;
                // Same naming pattern as the other audit reports, with a vehicle-specific prefix.
                fileName = folderPath + "AUDIT_SEL_SAMPLE_VEH_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
                fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context == null ? "" : userid);
                // Creates the folder on first use so the export can write into it.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                DataSet dsReport = new DataSet();
                dsReport.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable dtReportInfo = dsReport.Tables["ReportInfo"];
                DataRow dr_reportinfo = null;
                dr_reportinfo = dtReportInfo.NewRow();
                string waterMarkTxt = "";

                waterMarkTxt = irpSettings.WaterMarkTxt;

                dr_reportinfo["watermark"] = waterMarkTxt;
                dtReportInfo.Rows.Add(dr_reportinfo);

                // Vehicle rows go into the Auditselection table, which is a different table from
                // the one the two criteria reports fill.
                DataTable dt1 = dsReport.Tables["Auditselection"];
                DataRow dr = null;
                // One row per array element, in array order; an empty array exports a report with
                // no vehicle rows.
                foreach (AuditReportVO auditReportVO in auditReportVOs)
                {
                    dr = dt1.NewRow();
                    dr["Acc No"] = auditReportVO.getAccountNo();
                    // The fleet number is formatted to at least three digits and the expiry month
                    // to two, so 7 becomes "007" and 3 becomes "03".
                    dr["Fleet No"] = auditReportVO.getFleetNo().ToString("000");
                    dr["FL exp yr"] = auditReportVO.getFleetExpYr();
                    dr["FL exp mn"] = auditReportVO.getFleetExpMm().ToString("00");
                    dr["Unit No"] = auditReportVO.getUnitNo();
                    // An empty added date stays empty in the report; any other value is parsed and
                    // reformatted by StringUtil so dates look the same across rows.
                    if (auditReportVO.getAddedDate() != "")
                    {
                        dr["Added date"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(auditReportVO.getAddedDate()));
                    }
                    else
                    {
                        dr["Added date"] = auditReportVO.getAddedDate();
                    }
                    // The deleted date follows the same rule: an empty string is kept as is, and
                    // any other value is parsed and reformatted.
                    if (auditReportVO.getDeletedDate() != "")
                    {
                        dr["Delete date"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(auditReportVO.getDeletedDate()));
                    }
                    else
                    {
                        dr["Delete date"] = auditReportVO.getDeletedDate();
                    }
                    dr["VIN"] = auditReportVO.getVin();
                    dr["Weight"] = auditReportVO.getWeight();
                    dr["USDOT"] = auditReportVO.getUsDotNbr();
                    dr["Model yr"] = auditReportVO.getModelYr();
                    dr["Type"] = auditReportVO.getType();
                    dr["Make"] = auditReportVO.getMake();
                    dr["Fuel"] = auditReportVO.getFuelTypeInd();
                    dt1.Rows.Add(dr);
                }
                // Exported with the vehicle-scheduling template constant; the DataSet holds the
                // watermark row and the vehicle rows filled above.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditSelection_schedulingVeh, dsReport, string.Empty, string.Empty, fileName, false, ExportFormatType.NoFormat, null, null);
                string msg = string.Empty;
                // As in the other audit reports, only an exact "P" sends the file to
                // ShowOrPrintReport, and its errors are added to the caller's appErrors.
                if (pdforPrint.Equals("P"))
                {
                    appErrors.addAppErrors(_serviceUtil.ShowOrPrintReport(fileName, AppResources.hdrAuditSelection, pdforPrint, "../", out msg, context, null));
                }
            }
            catch (Exception e)
            {
                // Any failure while building, exporting or printing is logged and rethrown
                // wrapped, so the file path is returned only on success.
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl.getAuditSelSampleVehReportFile()" + e.Message, e);
                throw new Exception("Error in AuditSchedulingProcessServiceImpl.getAuditSelSampleVehReportFile() " + e.Message, e);
            }
            finally
            {

            }
            return fileName;
        }

    }
}
