/*
 * Builds the audit selection reports (summary, stratification and detail), an originals-not-paid
 * report and a CMV vehicle registration report, and writes each one to disk as PDF, or as Excel
 * for the stratification report. Each method follows the same steps: it builds a timestamped file
 * path, creates the target folder if needed, loads an empty DataSet from the shared
 * CrystalReport.xsd schema, and adds a ReportInfo row that carries the watermark text from
 * irpSettings. It then fills one detail table and passes the DataSet to
 * appUtil.reportLoadAndExportToDisk. The audit selection methods also hand the finished file to
 * _serviceUtil.ShowOrPrintReport when pdforPrint is "P". Every failure inside a try block is
 * logged as fatal and rethrown as a new Exception that keeps the original as its inner exception.
 */
#region Control Using
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
#endregion

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        //Get Audit Selection Summary Report
        public String getAuditSelSummaryReportFile(List<AuditSchedulingFinalDataVO> AuditSchedulingFinalDataDtos, String userid, String pdforPrint, String printername, AppErrors appErrors, SessionContext context)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelSummaryReportFile()");            
            String SummaryReportFile = String.Empty;

            try
            {
                   String rptPath = Constants.ReportFolderPath.IRP.AuditSelectionReportFilepath;
                   // The timestamp appears three times: a dashed date-time, a compact date, and a
                   // 24-hour time with milliseconds. Reports produced in the same second still get
                   // distinct names. The extension and user ID are added by getReportFileName.
                   SummaryReportFile = rptPath + "AUDIT_SEL_SUMMARY_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

                    // The user ID goes into the name only when a session context exists; with a
                    // null context an empty string is passed, whatever userid holds.
                    SummaryReportFile = appUtil.getReportFileName(SummaryReportFile, Constants.CredentialFileSuffix.PDF, context == null ? "" : userid);

                    if (!System.IO.Directory.Exists(rptPath))
                    {
                        System.IO.Directory.CreateDirectory(rptPath);
                    }
                    DataSet ds = new DataSet();
                    // The schema supplies every table and column used below, so a column name
                    // missing from CrystalReport.xsd makes the matching indexer assignment throw.
                    ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                    DataTable table = ds.Tables["ReportInfo"];
                    DataRow drRowResult = null;
                    drRowResult = table.NewRow();
                    String watermarktext = string.Empty;
                    watermarktext = irpSettings.WaterMarkTxt;
                    // Each audit selection report gets exactly one ReportInfo row, and the
                    // watermark is its only field set here.
                    drRowResult["watermark"] = watermarktext;
                    table.Rows.Add(drRowResult);

                    DataTable dtCriteriaSel = ds.Tables["CriteriaSelection"];
                    DataRow drCriteriaSel = null;
                    
                    // The first entry's TotalWgtPoint is the denominator for every percentage. An
                    // empty list makes this index throw, and the catch block wraps that exception.
                    decimal totfleetwt = Convert.ToDecimal(AuditSchedulingFinalDataDtos[0].TotalWgtPoint);
                    if (!System.IO.Directory.Exists(rptPath))
                    {
                        System.IO.Directory.CreateDirectory(rptPath);
                    }

                    foreach (var AuditSchedulingFinalDataVO in AuditSchedulingFinalDataDtos)
                    {

                        decimal unweight = default(decimal);
                        // Entries whose weight is zero or negative keep an Unweight of 0. The rest
                        // get their weight as a percent of the first entry, rounded to two places:
                        // with a first weight of 200 and an entry weight of 50, the result is 50 /
                        // 200 * 100 = 25.00, and the first entry itself always reads 100.
                        if (Convert.ToDecimal(AuditSchedulingFinalDataVO.TotalWgtPoint) > decimal.Zero)
                            unweight = Math.Round(Convert.ToDecimal(AuditSchedulingFinalDataVO.TotalWgtPoint) / totfleetwt * 100, 2);

                        drCriteriaSel = dtCriteriaSel.NewRow();
                        drCriteriaSel["Account Number"] = AuditSchedulingFinalDataVO.AccountNbr;
                        // FlNbr is a string here, so it is padded rather than formatted: "7"
                        // becomes "007", and values of three or more characters are unchanged.
                        drCriteriaSel["Fleet Number"] = AuditSchedulingFinalDataVO.FlNbr.PadLeft(3, '0');
                        drCriteriaSel["weight"] = AuditSchedulingFinalDataVO.TotalWgtPoint;
                        drCriteriaSel["Unweight"] = unweight;
                        drCriteriaSel["Stratification"] = AuditSchedulingFinalDataVO.SizeF;

                        dtCriteriaSel.Rows.Add(drCriteriaSel);
                    }
                    // The PDF is written before any print step runs, so the file exists on disk
                    // whether or not it is printed.
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditSelection_summary, ds, String.Empty, String.Empty, SummaryReportFile, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, null, null);
                    string physicalPrintFile = string.Empty;

                    // The comparison is case-sensitive and only "P" sends the file on to
                    // ShowOrPrintReport. Any other value just leaves the PDF at the returned path.
                    if (pdforPrint.Equals("P"))
                    {
                        // Errors reported by ShowOrPrintReport are added to the caller's appErrors
                        // rather than thrown, and physicalPrintFile is not used afterwards.
                        appErrors.addAppErrors(_serviceUtil.ShowOrPrintReport(SummaryReportFile, AppResources.hdrAuditSelection, pdforPrint, "../", out physicalPrintFile, context, null));
                    }
                
            }

            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl : getAuditSelSummaryReportFile()" + e.Message, e);
                // Callers get a wrapped exception whose message names this method; the original
                // exception is kept as the inner exception.
                throw new Exception("Error in AuditSchedulingProcessServiceImpl:getAuditSelSummaryReportFile() " + e.Message, e);
            }
            finally { }
            // The returned path already carries whatever getReportFileName added, including the
            // PDF suffix.
            return SummaryReportFile;
        }
        //Get Audit Selection Stratification Report
        public String getAuditSelStratificationReportFile(McsAuditSamplingDto mcsAuditSamplingDto, int largeAccPer, int mediumAccPer, int smallAccPer, String userid, String pdforPrint, AppErrors appErrors, SessionContext context)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelStratificationReportFile()");            
            String SummaryReportFile = String.Empty;
            string excelreportpath = string.Empty;
            try
            {
                    string rptPath = Constants.ReportFolderPath.IRP.AuditSelectionReportFilepath;
                    // The PDF and Excel names are both built before the output format is known.
                    // Each one reads DateTime.Now again, so their timestamps can differ by a few
                    // milliseconds.
                    SummaryReportFile = rptPath + "AUDIT_SEL_STRATIFICATION_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

                    SummaryReportFile = appUtil.getReportFileName(SummaryReportFile, Constants.CredentialFileSuffix.PDF, context == null ? "" : userid);

                    excelreportpath = rptPath + "AUDIT_SEL_STRATIFICATION_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
                    excelreportpath = appUtil.getReportFileName(excelreportpath, Constants.CredentialFileSuffix.XLS, context == null ? "" : userid);

                    List<AuditSelectionIrpDtlsVO> SList = new List<AuditSelectionIrpDtlsVO>();
                    List<AuditSelectionIrpDtlsVO> MList = new List<AuditSelectionIrpDtlsVO>();
                    List<AuditSelectionIrpDtlsVO> LList = new List<AuditSelectionIrpDtlsVO>();

                    // All IRP detail rows of the sample are loaded. Their order decides which
                    // accounts fill each size quota below.
                    List<AuditSelectionIrpDtlsVO> irpLst = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDtos(mcsAuditSamplingDto.SampleId);

                    int L_total = 0;
                    int M_total = 0;
                    int S_total = 0;
                    // The first pass only counts accounts per size class, compared without regard
                    // to case. Sizes other than L, M or S are not counted and are never selected.
                    foreach (AuditSelectionIrpDtlsVO irpDto in irpLst)
                    {
                        if (StringUtil.equalsIgnoreCase(irpDto.getSizeF(), "L"))
                            L_total++;
                        else if (StringUtil.equalsIgnoreCase(irpDto.getSizeF(), "M"))
                            M_total++;
                        else if (StringUtil.equalsIgnoreCase(irpDto.getSizeF(), "S"))
                            S_total++;
                    }

                    // Each quota is the class count times its percentage, rounded with
                    // Math.Round's default to-even rule. For example, 7 large accounts at 30% give
                    // 2.1, so 2; 5 accounts at 50% give 2.5, which rounds to 2, not 3.
                    int l_val = Convert.ToInt32(Math.Round((L_total * largeAccPer / 100.0)));
                    int m_val = Convert.ToInt32(Math.Round((M_total * mediumAccPer / 100.0)));
                    int s_val = Convert.ToInt32(Math.Round((S_total * smallAccPer / 100.0)));

                    // The second pass takes accounts in list order until each class reaches its
                    // quota. A percentage of 0 excludes that class entirely, and this is a
                    // cut-off, not a random sample.
                    for (int i = 0; i < irpLst.Count; i++)
                    {
                        AuditSelectionIrpDtlsVO vo = irpLst[i];
                        if (StringUtil.equalsIgnoreCase(vo.getSizeF(), "L") && largeAccPer != 0 && LList.Count < (l_val))
                        {
                            LList.Add(vo);
                        }
                        else if (StringUtil.equalsIgnoreCase(vo.getSizeF(), "M") && mediumAccPer != 0 && MList.Count < m_val)
                        {
                            MList.Add(vo);
                        }
                        else if (StringUtil.equalsIgnoreCase(vo.getSizeF(), "S") && smallAccPer != 0 && SList.Count < s_val)
                        {
                            SList.Add(vo);
                        }
                    }

                    if (!System.IO.Directory.Exists(rptPath))
                    {
                        System.IO.Directory.CreateDirectory(rptPath);
                    }
                    DataSet ds = new DataSet();
                    ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                    DataTable table = ds.Tables["ReportInfo"];
                    DataRow drRowResult = null;
                    drRowResult = table.NewRow();
                    String watermarktext = string.Empty;
                    watermarktext = irpSettings.WaterMarkTxt;
                    drRowResult["watermark"] = watermarktext;
                    table.Rows.Add(drRowResult);

                    // The stratification report uses the Auditselection table, not
                    // CriteriaSelection. The three loops add large, then medium, then small
                    // accounts, so rows are grouped by size in that order.
                    DataTable detaildtCriteriaSel = ds.Tables["Auditselection"];
                    DataRow detaildrCriteriaSel = null;

                    foreach (AuditSelectionIrpDtlsVO vo in LList)
                    {
                        detaildrCriteriaSel = detaildtCriteriaSel.NewRow();
                        detaildrCriteriaSel["Acc No"] = vo.AccountNbr;
                        // FlNbr is numeric here, and the "000" format pads it to three digits, so
                        // 7 becomes "007".
                        detaildrCriteriaSel["Fleet No"] = vo.FlNbr.ToString("000");
                        detaildrCriteriaSel["size"] = vo.SizeF;
                        detaildtCriteriaSel.Rows.Add(detaildrCriteriaSel);
                    }

                    foreach (AuditSelectionIrpDtlsVO vo in MList)
                    {
                        detaildrCriteriaSel = detaildtCriteriaSel.NewRow();
                        detaildrCriteriaSel["Acc No"] = vo.AccountNbr;
                        detaildrCriteriaSel["Fleet No"] = vo.FlNbr.ToString("000");
                        detaildrCriteriaSel["size"] = vo.SizeF;
                        detaildtCriteriaSel.Rows.Add(detaildrCriteriaSel);
                    }


                    foreach (AuditSelectionIrpDtlsVO vo in SList)
                    {
                        detaildrCriteriaSel = detaildtCriteriaSel.NewRow();
                        detaildrCriteriaSel["Acc No"] = vo.AccountNbr;
                        detaildrCriteriaSel["Fleet No"] = vo.FlNbr.ToString("000");
                        detaildrCriteriaSel["size"] = vo.SizeF;
                        detaildtCriteriaSel.Rows.Add(detaildrCriteriaSel);
                    }

                    // "X" selects the Excel template and Excel export. Every other value,
                    // including "P", produces the PDF.
                    if (pdforPrint.Equals("X"))
                    {
                        appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditSelection_stratification_E, ds, string.Empty, string.Empty, excelreportpath, false, Utility.Standard.Vo.ExportFormatType.Excel, null, null);
                        // The returned path is switched to the Excel file, so the caller receives
                        // whichever file was actually written.
                        SummaryReportFile = excelreportpath;
                    }
                    else
                    {
                        appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditSelection_stratification, ds, String.Empty, String.Empty, SummaryReportFile, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, null, null);
                        string physicalPrintFile = string.Empty;

                        // Printing is only reachable on the PDF branch, so an Excel export is
                        // never printed.
                        if (pdforPrint.Equals("P"))
                        {
                            appErrors.addAppErrors(_serviceUtil.ShowOrPrintReport(SummaryReportFile, AppResources.hdrAuditSelection, pdforPrint, "../", out physicalPrintFile, context, null));
                        }
                    }
                    
            }

            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl : getAuditSelStratificationReportFile()" + e.Message, e);
                throw new Exception("Error in AuditSchedulingProcessServiceImpl:getAuditSelStratificationReportFile() " + e.Message, e);
            }
            finally { }
            return SummaryReportFile;
        }

        //Get Audit Selection Detail Report
        public String getAuditSelDetailReportFile(int L_limit, int M_limit, int S_limit, McsAuditSamplingDto mcsAuditSamplingDto, String userid, String pdforPrint, String printername, AppErrors appErrors, SessionContext context)
        {
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelDetailReportFile()");            
            String SummaryReportFile = string.Empty;
            try
            {
                    // The detail report is written to the merge folder from irpSettings, not to
                    // the audit selection folder used by the two methods above.
                    string rptPath = irpSettings.MergeFilePath;
                    // This name adds the .pdf extension directly and skips getReportFileName, so
                    // no user ID is added, and its time part stops at seconds.
                    SummaryReportFile = rptPath + "AUDIT_SEL_DETAIL_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";
                    if (!System.IO.Directory.Exists(rptPath))
                    {
                        System.IO.Directory.CreateDirectory(rptPath);
                    }
                    DataSet ds = new DataSet();
                    ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                    DataTable table = ds.Tables["ReportInfo"];
                    DataRow drRowResult = null;
                    drRowResult = table.NewRow();
                    String watermarktext = string.Empty;
                    watermarktext = irpSettings.WaterMarkTxt;
                    drRowResult["watermark"] = watermarktext;
                    table.Rows.Add(drRowResult);

                    DataTable dtCriteriaSel = ds.Tables["CriteriaSelection"];
                    DataRow drCriteriaSel = null;

                    // The L, M and S limits are passed straight to the DAO, which returns the rows
                    // for this sample. No selection or percentage is computed in this method.
                    List<AuditSchedulingFinalDataVO> AuditSchedulingFinalDataDtos = _auditSelectionCalcDtlsDao.getAuditSelectionVOforDetailReport(mcsAuditSamplingDto.SampleId, L_limit, M_limit, S_limit);

                    foreach (var AuditSchedulingFinalDataVO in AuditSchedulingFinalDataDtos)
                    {

                        drCriteriaSel = dtCriteriaSel.NewRow();
                        drCriteriaSel["Account Number"] = AuditSchedulingFinalDataVO.AccountNbr;
                        drCriteriaSel["Fleet Number"] = AuditSchedulingFinalDataVO.FlNbr.PadLeft(3, '0');
                        // Unweight comes from the stored TotalUnWgtPoint, not from the percentage
                        // computed in the summary report.
                        drCriteriaSel["Unweight"] = AuditSchedulingFinalDataVO.TotalUnWgtPoint;
                        // The sample's from and to values are copied onto every row so the report
                        // can show the period next to each account.
                        drCriteriaSel["To dt"] = mcsAuditSamplingDto.ToCcyy;
                        // The size class goes into the Criteria desc column of the shared
                        // CriteriaSelection table.
                        drCriteriaSel["Criteria desc"] = AuditSchedulingFinalDataVO.SizeF;
                        drCriteriaSel["weight"] = AuditSchedulingFinalDataVO.TotalWgtPoint;
                        drCriteriaSel["From dt"] = mcsAuditSamplingDto.FromCcyy;
                        dtCriteriaSel.Rows.Add(drCriteriaSel);
                    }
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditSelection_Detail, ds, String.Empty, String.Empty, SummaryReportFile, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, null, null);
                    string physicalPrintFile = string.Empty;

                    if (pdforPrint.Equals("P"))
                    {
                        appErrors.addAppErrors(_serviceUtil.ShowOrPrintReport(SummaryReportFile, AppResources.hdrAuditSelection, pdforPrint, "../", out physicalPrintFile, context, null));
                    }
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl : getAuditSelDetailReportFile()" + e.Message, e);
                throw new Exception("Error in AuditSchedulingProcessServiceImpl:getAuditSelDetailReportFile() " + e.Message, e);
            }
            finally { }
            return SummaryReportFile;
        }

        //Generate Originals Not Paid Report
        public String generateOriginalsNOtPaidReport(Int16 fleetExpYr, Int16 fleetExpMM, string fltype,SessionContext context, ref bool isDatafound)

        {
            logger.debug("Entering GenerateReport.generateOriginalsNOtPaidReport()");
            String rptPath = Constants.ReportFolderPath.IRP.OriginalsNotPaidReportPath;
            String rptFile = rptPath + "ORIGINALS_NOT_PAID_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The cast and this path building run before the try block, so a null context or a
            // failure here reaches the caller unwrapped and is not logged.
            rptFile = appUtil.getReportFileName(rptFile, Constants.CredentialFileSuffix.PDF, ((BaseSessionContext)context).UserId==null ? "" : ((BaseSessionContext)context).UserId);
            try
            {
                    if (!System.IO.Directory.Exists(rptPath))
                    {
                        System.IO.Directory.CreateDirectory(rptPath);
                    }
                    DataSet ds = new DataSet();
                    // The helper fills ds itself, and isDatafound is passed through by ref so the
                    // caller sees its result. The PDF is exported in either case.
                    getOriginalsNOtPaidReportDataSet(ds, fleetExpYr, fleetExpMM, fltype, ref isDatafound, context.UserLanguagePref);
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.OriginalsNotPaidTemplatePath, ds, string.Empty, string.Empty, rptFile, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, null, null);
                
            }
            catch (Exception e)
            {
                // Unlike the audit methods, this log line includes the full exception text and
                // stack trace.
                logger.fatal("Exception in GenerateReport.generateOriginalsNOtPaidReport():" + e.ToString());
                throw new Exception("Exception in GenerateReport.generateOriginalsNOtPaidReport():" + e.Message, e);
            }
            finally { }
            // The exit message is logged only when no exception was thrown.
            logger.debug("Exiting GenerateReport.generateOriginalsNOtPaidReport()");
            return rptFile;
        }
        //generate CMV Vehicele Registration Report
        /// <summary>
        /// Exports the vehicles of the intrastate (CMV) fleets registered in runYear (account, fleet, fleet type, unit, VIN,
        /// plate, body style, gross weight) as a PDF and returns its path; isDatafound tells whether any was found.
        /// </summary>
        public String generateCMVVehiceleRegistrationReport(Int16 runYear, Boolean chkForPrefrdLoc, ref bool isDatafound)
        {
            logger.debug("Entering GenerateReport.generateCMVVehiceleRegistrationReport()");
            String folderPath = Constants.ReportFolderPath.IRP.AccountListReportPath;
            // String.Empty is passed as the user ID, so this name never depends on a session.
            String returnFile = appUtil.getReportFileName(folderPath + "CMV_Vehicle_Registration_Report_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff"), Constants.CredentialFileSuffix.PDF, String.Empty);
            try
            {
                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }
                DataSet dataSet = new DataSet();
                dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                // Only the first table of the DAO result is read.
                DataTable registrations = _vehicleDao.fetchCMVVehicleRegistrations(runYear).Tables[0];
                // The flag is set before the export, and the PDF is still written when no rows
                // exist, with a count of 0.
                isDatafound = registrations.Rows.Count > 0;

                // Besides the watermark, this ReportInfo row carries the header, run date, year
                // and row count that the other reports leave unset.
                DataRow reportInfoRow = dataSet.Tables[CRTables.ReportInfo].NewRow();
                reportInfoRow["Header1"] = AppResources.lblCMVVehRegistration;
                reportInfoRow["RunDate"] = StringUtil.DateToString(DateTime.Now);
                reportInfoRow["Key1"] = runYear;
                reportInfoRow["count"] = registrations.Rows.Count;
                reportInfoRow["watermark"] = irpSettings.WaterMarkTxt;
                dataSet.Tables[CRTables.ReportInfo].Rows.Add(reportInfoRow);
                DataTable vehicleTable = dataSet.Tables["CMVVehicleRegistration"];
                // Each database column is copied to its schema column by name. A column missing
                // from either side throws, and the catch block below wraps it.
                foreach (DataRow registration in registrations.Rows)
                {
                    DataRow row = vehicleTable.NewRow();
                    row["AccountNo"] = registration["ACCOUNT_NBR"];
                    row["FleetNo"] = registration["FL_NBR"];
                    row["FleetType"] = registration["FL_CARRIER_TYPE_IND"];
                    row["UnitNo"] = registration["UNIT_NBR"];
                    row["VIN"] = registration["VIN_ID"];
                    row["PlateNo"] = registration["PLATE_NBR"];
                    row["BodyStyle"] = registration["BODY_STYLE_IND"];
                    row["GrossWeight"] = registration["GROSS_WGT_LBS"];
                    vehicleTable.Rows.Add(row);
                }
                // This call omits the two trailing null arguments the other exports pass.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.CMVVehicleRegistrationReport, dataSet, string.Empty, string.Empty, returnFile, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat);
            }
            catch (Exception e)
            {
                // The whole exception is appended to the log message before it is rethrown
                // wrapped.
                logger.fatal("Exception in GenerateReport.generateCMVVehiceleRegistrationReport():" + e);
                throw new Exception("Exception in GenerateReport.generateCMVVehiceleRegistrationReport():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateCMVVehiceleRegistrationReport()");
            return returnFile;
        }
    }
}
