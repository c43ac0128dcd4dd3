/*
 * Builds the permit daily detail ledger report as a PDF and then sends it to printing. Ledger
 * records come from the supplement DAO for the date range, office and ledger option. They are
 * ordered by office and then grouped by permit type and last-update user. Each record becomes one
 * SummaryLedger row carrying its invoice amount and nine fee buckets summed from its permit
 * supplements' admin fees. The filled DataSet is passed to the Crystal report export under a
 * time-stamped file name, and that path is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Ionic.Zip;
using System.Linq.Expressions;
using NPOI.HSSF.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the full path of the exported report file and sets totalCount through ref to the
        /// number of real ledger rows found, which is zero when the placeholder row is used.
        /// </summary>
        public string GeneratePermitDailyDetailLedgerReport(
            DateTime fromdate, DateTime toDate, string officeID, ref int totalCount, string printerName, string reportByOption,
            string reportType, string ledgerReportOption, SessionContext context)

        {
            logger.debug("Entering GenerateReport.GeneratePermitDailyDetailLedgerReport()");
            // The configured ledger report folder is both the directory that is created below if
            // missing and the prefix of the file name.
            string newPath = Constants.ReportFolderPath.IRP.LegderDailyReport;
            String reportname = newPath + "PERMIT_DAILY_DETAIL_LEDGER" + DateTime.Now.ToString("yyyyMMdd") + "_" +
                                DateTime.Now.ToString("HHmmssfff");
            try
            {
                // The file name includes the user ID, or an empty string when there is no user,
                // plus a date and a millisecond time stamp to keep each run's file separate. The
                // "HH" format is a 24-hour clock, so AM and PM runs get different hour digits.
                reportname = appUtil.getReportFileName(reportname, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
                // Creating the folder here, before any data is read, means the export step always
                // has a directory to write into.
                if (!Directory.Exists(newPath))
                {
                    //If No any such directory then creates the new one 
                    Directory.CreateDirectory(newPath);
                }
                DataSet reportDataset = new DataSet();
                // The typed tables used below (ReportInfo, SummaryLedger and the others) come from
                // this schema, so a column named in code must exist in the xsd or the assignment
                // fails at run time.
                reportDataset.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                //Creating Data Tables  
                DataTable dtReportInfo = reportDataset.Tables["ReportInfo"];
                DataRow drReportInfo;
                // ReportInfo always gets exactly one row, which carries the header text, the
                // watermark and the date-range caption used as the report title.
                drReportInfo = dtReportInfo.NewRow();
                drReportInfo["Header1"] = utilSettings.CMVReportHeader;
                string wartermark = "";
                wartermark = irpSettings.WaterMarkTxt;
                drReportInfo["watermark"] = wartermark;
                // RunDate holds whatever getLedgerReportName builds from the ledger option and the
                // two dates, not the actual time of the run.
                drReportInfo["RunDate"] = getLedgerReportName(ledgerReportOption, fromdate, toDate);
                dtReportInfo.Rows.Add(drReportInfo);
                string acctStatus = string.Empty;
                DataTable tableLedger = reportDataset.Tables["SummaryLedger"];
                DataTable refundLedger = reportDataset.Tables["SummaryRefund"];
                DataTable feeInfo = reportDataset.Tables["FeesInfoProd"];
                DataRow summaryData = null;
                // This is declared outside the loops but overwritten at the start of every ledger
                // record, so each row shows only its own payment date.
                DateTime accountPaymentReportedDate = DateTime.MinValue;
                // Adds up the USD amount due of every invoice found, across all offices, users and
                // permit types.
                decimal invoiceCertAmount = 0;

                LedgerReportAdditionalData details = new LedgerReportAdditionalData();
                // The query gets the date range, DateTime.MinValue as its third date, an empty
                // account status, the office, two fixed flags and the ledger option. An empty
                // result skips straight to the placeholder row below.
                List<LedgerSummaryDtoVO> lstTestHeaderXref = _supplementDao
                    .getAllHuntersupplementforLedgerReport(fromdate, toDate, DateTime.MinValue, acctStatus,
                        officeID, true, false, ledgerReportOption);
                if (lstTestHeaderXref.Count > 0)
                {
                    // Sorting before GroupBy makes offices come out in ascending order. GroupBy
                    // keeps first-appearance order, so permit types and users within an office
                    // follow the order in which they occur in this sorted list.
                    lstTestHeaderXref = lstTestHeaderXref.OrderBy(a => a.OfficeId).ToList();
                    List<IGrouping<string, LedgerSummaryDtoVO>> OFFICE_IDS =
                        lstTestHeaderXref.GroupBy(y => y.OfficeId).ToList();
                    List<int> listperTypePgrp = new List<int>();
                    foreach (IGrouping<string, LedgerSummaryDtoVO> office_IDS in OFFICE_IDS)
                    {

                        // Filtering the full list again by the group key selects the same records
                        // as the group itself. Each nesting level therefore narrows to office,
                        // then permit type, then user.
                        List<LedgerSummaryDtoVO> lstFORModuleType =
                            lstTestHeaderXref.Where(y => y.OfficeId.Equals(office_IDS.Key)).ToList();
                        List<IGrouping<string, LedgerSummaryDtoVO>> GetModuleType =
                            lstFORModuleType.GroupBy(y => y.permittype).ToList();
                        foreach (IGrouping<string, LedgerSummaryDtoVO> permit in GetModuleType)
                        {
                            List<LedgerSummaryDtoVO> lstFORpermitsupptype =
                                lstFORModuleType.Where(y => y.permittype.Equals(permit.Key)).ToList();
                            List<IGrouping<string, LedgerSummaryDtoVO>> GETUPDTUSERID =
                                lstFORpermitsupptype.GroupBy(y => y.LastUpdUserid).ToList();

                            foreach (IGrouping<string, LedgerSummaryDtoVO> user in GETUPDTUSERID)
                            {
                                // Every record in this innermost list yields exactly one
                                // SummaryLedger row, so a record is emitted once under its own
                                // office, permit type and user.
                                List<LedgerSummaryDtoVO> lstFORpermitModule =
                                    lstFORpermitsupptype.Where(y => y.LastUpdUserid.Equals(user.Key)).ToList();

                                foreach (LedgerSummaryDtoVO ledgerSummary in lstFORpermitModule)
                                {
                                    // All amounts are reset for each ledger record, so a row's fee
                                    // columns total only that record's supplements and never carry
                                    // over from the previous row.
                                    decimal certAmountUsd = 0.00m;
                                    decimal certAmountCad = 0.00m;
                                    decimal totalFees = 0;
                                    decimal reInstamentFees = 0.00m;
                                    decimal inspectionFees = 0.00m;
                                    decimal reInspectionFees = 0.00m;
                                    decimal PenaltyFees = 0.00m;

                                    decimal lateInspectionFees = 0.00m;
                                    decimal subragefee = 0.00m;
                                    decimal kscmvfee = 0.00m;
                                    decimal kscmvinterfee = 0.00m;
                                    decimal kscmvinterregfee = 0.00m;

                                    accountPaymentReportedDate = ledgerSummary.PaymentD;
                                    EntInvoiceDto entInvoiceDto = null;
                                    // The invoice is looked up by invoice number and account
                                    // number. When none is found, CertiAmt stays 0 and the running
                                    // invoice total is unchanged.
                                    entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(
                                        ledgerSummary.InvoiceNbr, ledgerSummary.AccountNbr);
                                    if (entInvoiceDto != null)
                                    {
                                        decimal usd = 0;
                                        decimal cad = 0;
                                        // Only the USD amount reaches the report row and the
                                        // running total; the CAD amount is accumulated but not
                                        // written to any column.
                                        usd = entInvoiceDto.InvoiceAmtDueUsd;
                                        cad = entInvoiceDto.InvoiceAmtDueCad;
                                        certAmountUsd += usd;
                                        certAmountCad += cad;
                                        invoiceCertAmount = invoiceCertAmount + usd;
                                    }

                                    // Session number and financial transaction number are passed
                                    // as strings. When no supplements come back, every fee bucket
                                    // for this row stays 0.
                                    List<PermitSuppDto> pmtSuppResu = _iPermitSuppQueryService.getPermitDtosForPermitLedgerReport(ledgerSummary.SessionNbr.ToString(), ledgerSummary.FinTrans.ToString());
                                    if (pmtSuppResu.Count > 0)
                                    {
                                        foreach (PermitSuppDto permitSupp in pmtSuppResu)
                                        {
                                            // The permit is fetched by the supplement's starting
                                            // permit number. A supplement whose permit is not
                                            // found, or whose fee record is null, adds nothing to
                                            // any bucket.
                                            PermitDto permitDto = _iPermitQueryService.getPermitDto(permitSupp.getStartPermitNbr());
                                            if (permitDto != null)
                                            {
                                                // The fee type list comes from the permit and the
                                                // supplement type indicator, and is passed along
                                                // with the fee record to CalCombinationPmtTypesFees.
                                                List<string> feeTypeList = GetFeeTypeList(permitDto, permitSupp.SupTypeInd);
                                                // The fee record is keyed by account, fleet
                                                // expiration year, fleet number and supplement
                                                // number, each number narrowed to short for the
                                                // call.
                                                McsPmtSupFeeDto supFeeDto = _iPermitSupFeeQueryService.getMcsPmtSupFeeDtoForLedger(
                                                    permitSupp.Can, (short)permitSupp.FleetExpCcyy, (short)permitSupp.FleetNbr,
                                                    (short)permitSupp.SupNo);
                                                if (supFeeDto != null)
                                                {
                                                    // This runs before the switch reads AdmFeeType and
                                                    // AdmFeeM from the same fee record.
                                                    CalCombinationPmtTypesFees(permitSupp, feeTypeList, supFeeDto);
                                                    // Each supplement's AdmFeeM is added to exactly one
                                                    // of nine buckets chosen by its admin fee type. For
                                                    // example, two supplements on one record with types
                                                    // HMP at 10.00 and HAP_D at 5.00 give
                                                    // ReInstatementFee 10.00 and InspectionFee 5.00,
                                                    // with the other columns at 0.
                                                    switch (supFeeDto.AdmFeeType)
                                                    {
                                                        case "HMP":
                                                        case "HMP_D":
                                                        case "HMP_R":
                                                        case "HMP_U":
                                                            reInstamentFees = reInstamentFees + supFeeDto.AdmFeeM;
                                                            break;
                                                        case "HAP":
                                                        case "HAP_D":
                                                        case "HAP_R":
                                                        case "HAP_U":
                                                            inspectionFees = inspectionFees + supFeeDto.AdmFeeM;
                                                            break;
                                                        case "HSP_1":
                                                        case "HSP_2":
                                                        case "HSP_D_1":
                                                        case "HSP_D_2":
                                                        case "HSP_U_1":
                                                        case "HSP_U_2":
                                                            reInspectionFees = reInspectionFees + supFeeDto.AdmFeeM;
                                                            break;
                                                        case "FTP":
                                                        case "FTP_D":
                                                        case "FTP_U":
                                                        case "CFT":
                                                        case "CFT_D":
                                                        case "CFT_U":
                                                        case "SFT":
                                                        case "SFT_D":
                                                        case "SFT_U":
                                                            lateInspectionFees = lateInspectionFees + supFeeDto.AdmFeeM;
                                                            break;
                                                        case "WIP":
                                                        case "WIP_D":
                                                        case "WIP_U":
                                                        case "W30_1":
                                                        case "W30_2":
                                                        case "W30_3":
                                                        case "W30_4":
                                                        case "W30_5":
                                                        case "W30_6":
                                                        case "W30_D_1":
                                                        case "W30_D_2":
                                                        case "W30_D_3":
                                                        case "W30_D_4":
                                                        case "W30_D_5":
                                                        case "W30_D_6":
                                                        case "W30_U_1":
                                                        case "W30_U_2":
                                                        case "W30_U_3":
                                                        case "W30_U_4":
                                                        case "W30_U_5":
                                                        case "W30_U_6":
                                                            PenaltyFees = PenaltyFees + supFeeDto.AdmFeeM;
                                                            break;
                                                        case "CVT":
                                                        case "CVT_D":
                                                        case "CVT_U":
                                                            subragefee = subragefee + supFeeDto.AdmFeeM;
                                                            break;
                                                        case "SVT":
                                                        case "SVT_D":
                                                        case "SVT_U":
                                                            kscmvfee = kscmvfee + supFeeDto.AdmFeeM;
                                                            break;
                                                        case "UWT":
                                                        case "UWT_D":
                                                        case "UWT_U":
                                                            kscmvinterfee = kscmvinterfee + supFeeDto.AdmFeeM;
                                                            break;
                                                        case "DLT":
                                                        case "DLT_D":
                                                        case "DLT_U":
                                                        case "OTA":
                                                        case "OTA_D":
                                                        case "OTA_U":
                                                        case "TTP":
                                                        case "TTP_D":
                                                        case "TTP_U":
                                                        case "WTP":
                                                        case "WTP_D":
                                                        case "WTP_U":
                                                            kscmvinterregfee = kscmvinterregfee + supFeeDto.AdmFeeM;
                                                            break;
                                                        // Any admin fee type not listed above falls through
                                                        // here, so its amount appears in no column of the
                                                        // report.
                                                        default:
                                                            break;
                                                    }
                                                }
                                            }
                                        }

                                        totalFees += reInstamentFees + inspectionFees + reInspectionFees + PenaltyFees +
                                                     lateInspectionFees + subragefee + kscmvfee + kscmvinterfee + kscmvinterregfee;
                                    }

                                    // The office, user and permit-type columns take the group
                                    // keys, so every row in one group repeats the same values for
                                    // the report's grouping.
                                    summaryData = tableLedger.NewRow();
                                    summaryData["OFFICEIDL"] = office_IDS.Key;
                                    summaryData["UserIdL"] = user.Key;
                                    summaryData["PermittypeL"] = permit.Key;
                                    summaryData["ReInstatementFee"] = reInstamentFees;
                                    summaryData["InspectionFee"] = inspectionFees;
                                    summaryData["ReInspectionFee"] = reInspectionFees;
                                    summaryData["PenaltyFee"] = PenaltyFees;
                                    summaryData["LateInspectionFee"] = lateInspectionFees;
                                    summaryData["Subragefee"] = subragefee;
                                    summaryData["KSCMVFee"] = kscmvfee;
                                    summaryData["KSInterCMV"] = kscmvinterfee;
                                    summaryData["KSInterReg"] = kscmvinterregfee;
                                    summaryData["SuppTypeL"] = ledgerSummary.SupType;
                                    summaryData["AccountNoL"] = ledgerSummary.AccountNbr;
                                    summaryData["InvoiceNO"] = ledgerSummary.InvoiceNbr;
                                    summaryData["PaymentDateL"] =
                                        StringUtil.DateToString(accountPaymentReportedDate);
                                    summaryData["PermitnoL"] = ledgerSummary.Permitno;
                                    // CertiAmt is the single matched invoice's USD amount due,
                                    // because certAmountUsd starts at 0 for each record and is
                                    // added to at most once.
                                    summaryData["CertiAmt"] = certAmountUsd;

                                    tableLedger.Rows.Add(summaryData);
                                }
                            }
                        }
                    }
                }

                // The count is taken before a placeholder row can be added, so callers see 0 when
                // no data was found even though the table then holds one row.
                totalCount = tableLedger.Rows.Count;
 
                // An empty table would leave the report with no row to bind to. One row with only
                // the office column set lets the report still render, for example showing the
                // office ID with blank amounts.
                if (tableLedger.Rows.Count == 0)
                {
                    summaryData = tableLedger.NewRow();
                    // When the office ID is "O" the placeholder shows an empty office; any other
                    // value is shown as given.
                    summaryData["OFFICEIDL"] = officeID.Equals("O") ? string.Empty : officeID;

                    tableLedger.Rows.Add(summaryData);
                }

                // The export writes the populated DataSet through the PERMIT daily detail ledger
                // report template to reportname. The default export format and null options are
                // passed through unchanged.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PERMITDailyDetailLedgerReport, reportDataset, string.Empty,
                    string.Empty, reportname, false, default(ExportFormatType), null, null);

                // The printer name is stored in the class field elecDelDetails just before
                // printing, so the field holds this run's printer when printReport is called.
                elecDelDetails = printerName;
                string reportHeader = string.Empty;
                // Report type "D", in either case, selects the daily detail supplement fee label;
                // any other value, including null, selects the general supplement fee label.
                if (StringUtil.equalsIgnoreCase(reportType, "D"))
                {
                    reportHeader = AppResources.lbldailydetailsuppfee;
                }
                else
                {
                    reportHeader = AppResources.lblSupplementFeeReport;
                }

                // Printing happens only after the export call has returned, so it works on the
                // file just written under reportname.
                printReport(reportname, reportHeader, context);
            }
            catch (Exception ex)
            {
                // Any failure, from the schema read through printing, is logged and rethrown as a
                // new Exception. The new exception carries the original message and keeps the
                // original as its inner exception.
                logger.fatal("Exception in GenerateReport.GeneratePermitDailyDetailLedgerReport():" + ex);
                throw new Exception("Exception in GenerateReport.GeneratePermitDailyDetailLedgerReport():" + ex.Message,
                   ex);
            }
            finally
            {
               
            }

            logger.debug("Exiting GenerateReport.GeneratePermitDailyDetailLedgerReport()");
            // The exit log and this return are reached only on success, because the catch block
            // always rethrows.
            return reportname;
        }
    }
}
