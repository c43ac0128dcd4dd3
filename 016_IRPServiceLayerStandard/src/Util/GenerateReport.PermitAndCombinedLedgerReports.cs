/*
 * Builds IRP ledger PDF reports. Rows from supplement, invoice and client lookups go into the
 * "SummaryLedger" table of a DataSet whose schema is read from CrystalReport.xsd, and the DataSet
 * is then exported through a Crystal report template to a file stamped with the date and time.
 * Each generator returns a two-slot string array: slot 0 holds a count as text and slot 1 the
 * written file path. The combined method calls the daily ledger, summary receipt, daily permit and
 * web summary generators in a fixed order and merges their four PDFs into one file. In the permit
 * and web summary queries a clerk passes their own user id and every other role passes an empty
 * id. A small helper builds the heading text for a ledger report option.
 */
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport

    {
        /// <summary>
        /// Builds the daily permit ledger PDF for a payment date or a date range and an office.
        /// Slot 0 gets the number of supplements the DAO returned, taken before any placeholder row
        /// is added, so it reads "0" even though the PDF then holds one blank row. Slot 1 gets the
        /// exported path. appType is not read here. Any failure is logged and rethrown as a new
        /// Exception that keeps the original as its inner exception.
        /// </summary>
        public string[] generateDailyPermitReport(DateTime paymentDate, string officeID, DateTime fromDate, DateTime toDate, string ledgerReportOption, string appType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateDailyPermitReport()");

            string[] reportdata;
            reportdata = new string[2];
            String reportPath = Constants.ReportFolderPath.IRP.LedgerDailyPermit;
            // The time part uses "HHmmss", a 24-hour clock, so a report made at 01:05 and one made
            // at 13:05 on the same day get different stamps before getReportFileName adds its
            // suffix.
            string tdReport = reportPath + "IRP_DAILY_PERMIT" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss");
            // The stamped base name, the PDF suffix and the user id go to getReportFileName, which
            // returns the final name that is used as the export target; an empty id is passed when
            // there is no context.
            tdReport = appUtil.getReportFileName(tdReport, Constants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());
            try
            {
                // The folder is created before export so reportLoadAndExportToDisk has somewhere
                // to write. Directory.CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(reportPath))
                {
                    Directory.CreateDirectory(reportPath);
                }
                System.Data.DataSet ds = new System.Data.DataSet();
                // The schema gives the DataSet its tables and columns. Without it
                // ds.Tables["SummaryLedger"] would be null and the row-building steps below could
                // not add rows.
                ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                string userId = string.Empty;
                // Both sides are uppercased, so "clerk", "Clerk" and "CLERK" all count as the
                // clerk role. A clerk's own id is passed to the DAO; for any other role the id
                // stays an empty string.
                if (!context.Role.ToUpper().Equals("Clerk".ToUpper()))
                {
                    userId = String.Empty;
                }
                else
                {
                    userId = context.getUserId();
                }
                List<LedgerSummaryDtoVO> summaryLedgerDetails = _supplementDao.getAllsupplementforPermitLedger(fromDate, toDate, paymentDate, officeID, userId, ledgerReportOption);
                reportdata[0] = summaryLedgerDetails.Count.ToString();

                System.Data.DataTable ldgrDetail = ds.Tables["SummaryLedger"];
                System.Data.DataRow ldgrDetailRow = null;
                if (summaryLedgerDetails.Count > 0)
                {
                    foreach(LedgerSummaryDtoVO i in summaryLedgerDetails)
                    {
                        // Each supplement gets its own invoice lookup by invoice number and
                        // account number, so n supplements cost n extra DAO calls. The account
                        // number, issue date and permit fee come from the invoice, while the
                        // supplement number, payment date, office, user, type and invoice number
                        // come from the supplement itself.
                        EntInvoiceDto entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(i.InvoiceNbr, i.AccountNbr);
                        ldgrDetailRow = ldgrDetail.NewRow();
                        ldgrDetailRow["AccountNoL"] = entInvoiceDto.AccountNo;
                        ldgrDetailRow["IssueDate"] = StringUtil.DateToString(entInvoiceDto.InvoiceDt);
                        ldgrDetailRow["SuppNoL"] = i.SuppNbr;
                        ldgrDetailRow["PaymentDateL"] = StringUtil.DateToString(i.PaymentD);
                        ldgrDetailRow["PemitFee"] = entInvoiceDto.InvoiceAmtDueCad;
                        ldgrDetailRow["OFFICEIDL"] = i.OfficeId;
                        ldgrDetailRow["UserIdL"] = i.LastUpdUserid;
                        ldgrDetailRow["TripPermit"] = i.SupType;
                        ldgrDetailRow["InvoiceNO"] = i.InvoiceNbr;
                        ldgrDetail.Rows.Add(ldgrDetailRow);
                    }
                }
                else
                {
                    // With no supplements, one row carrying only the payment date and office is
                    // added so the report still renders its heading. An office id of "O" is shown
                    // blank, so "O" becomes "" and "12" stays "12".
                    ldgrDetailRow = ldgrDetail.NewRow();
                    ldgrDetailRow["PaymentDateL"] = StringUtil.DateToString(paymentDate);
                    ldgrDetailRow["OFFICEIDL"] = (officeID.Equals("O") ? String.Empty : officeID);
                    ldgrDetail.Rows.Add(ldgrDetailRow);
                }
                // The filled DataSet is exported through the daily permit template to tdReport.
                // Slot 1 is set only after the export returns. If the export throws, the catch
                // rethrows and no array is returned.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DailyPermitReport, ds, "",
                "", tdReport, true, ExportFormatType.NoFormat, null, null);
                reportdata[1] = tdReport;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateDailyPermitReport():" + ex);
                throw new Exception("Exception in GenerateReport.generateDailyPermitReport():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.generateDailyPermitReport()");

            return reportdata;
        }

        /// <summary>
        /// Builds one merged ledger PDF from four sub-reports that all get the same filters and run
        /// in a fixed order. An exception thrown by any step here is logged, then rethrown wrapped
        /// with the original as its inner exception.
        /// </summary>
        public string[] generateCombimedLedgerReports(DateTime paymentDate, string officeID, DateTime fromDate, DateTime toDate, string ledgerReportOption, string appType, SessionContext context)
        {
            /* before function start add log*/
            logger.debug("Entering GenerateReport.generateCombimedLedgerReports()");

            string[] reportdata;
            reportdata = new string[2];

            String reportPath = Constants.ReportFolderPath.IRP.DailyAllLedger;
            // Unlike the other generators, this base name has no folder prefix; reportPath is
            // handed to mergePdfFiles separately.
            string tdReport = "IRP_ALL" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss");
            tdReport = appUtil.getReportFileName(tdReport, Constants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());
            try
            {
                if (!Directory.Exists(reportPath))
                {
                    Directory.CreateDirectory(reportPath);
                }
                List<string> allpdfFiles = new List<string>();

                string[] report1 = new string[2];
                string[] report2 = new string[2];
                string[] report3 = new string[2];
                string[] report4 = new string[2];
                // Each sub-report writes its own PDF in its own folder before the merge. The two
                // daily ledger generators get false as their fifth argument.
                report1 = this.GenerateDailyLedgerReport(paymentDate, officeID, fromDate, toDate, false, ledgerReportOption, appType, context);
                report2 = this.GenerateSummaryDailyRecieptReport(paymentDate, officeID, fromDate, toDate, false, ledgerReportOption, appType, context);
                report3 = this.generateDailyPermitReport(paymentDate, officeID, fromDate, toDate, ledgerReportOption, appType, context);
                report4 = this.generateWebSummaryReports(fromDate, toDate, officeID, paymentDate, appType, context);

                // count tallies the sub-reports whose slot 0 is "0". Both branches below give 4
                // minus count, which is the number of sub-reports that had rows, not a total of
                // rows. For example, counts of "3", "0", "5" and "0" give count 2 and slot 0 "2",
                // and four "0" values give "0".
                int count = 0;
                count = report1[0] == "0" ? ++count : count;
                count = report2[0] == "0" ? ++count : count;
                count = report3[0] == "0" ? ++count : count;
                count = report4[0] == "0" ? ++count : count;
                // The merge follows the list order: daily ledger, summary receipt, daily permit,
                // then web summary.
                allpdfFiles.Add(report1[1]);
                allpdfFiles.Add(report2[1]);
                allpdfFiles.Add(report3[1]);
                allpdfFiles.Add(report4[1]);
                if (count == 4)
                {
                    reportdata[0] = "0";
                }
                else
                {
                    reportdata[0] = (4 - count).ToString();
                }
                // The name returned by mergePdfFiles replaces tdReport and becomes slot 1.
                tdReport = appUtil.mergePdfFiles(allpdfFiles, reportPath, tdReport, false);
                reportdata[1] = tdReport;
            }
            catch (Exception ex)
            {
                /* when something went wrong in function add logs */
                logger.fatal("Exception in GenerateReport.generateCombimedLedgerReports():" + ex);
                throw new Exception("Exception in GenerateReport.generateCombimedLedgerReports():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.generateCombimedLedgerReports()");

            return reportdata;
        }

        /// <summary>
        /// Builds the web summary ledger PDF. It has three sections, paid, unpaid and remaining,
        /// each loaded by its own DAO call into the same table and tagged through ReportName. Slot
        /// 0 adds up the counts of all three sections. Unlike the other two generators, the catch
        /// here only logs and does not rethrow. After a failure the caller still gets the array,
        /// with slot 1 unset and slot 0 holding whatever count was reached.
        /// </summary>
        public string[] generateWebSummaryReports(DateTime fromDate, DateTime toDate, string officeId, DateTime paymentDate, string appType, SessionContext context)
        {
            /* before function start add log*/
            logger.debug("Entering GenerateReport.generateWebSummaryReports()");

            string[] reportdata;
            reportdata = new string[2];
            String reportPath = Constants.ReportFolderPath.IRP.LedgerWebSummary;
            string tdReport = reportPath + "IRP_WEB_SUMMARY_LEDGER_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss");
            tdReport = appUtil.getReportFileName(tdReport, Constants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());
            try
            {
                if (!Directory.Exists(reportPath))
                {
                    Directory.CreateDirectory(reportPath);
                }
                string userId = string.Empty;
                // This is the same case-insensitive clerk check as in the permit report. Other
                // roles keep the empty id.
                if (context.Role.ToUpper().Equals("Clerk".ToUpper()))
                {
                    userId = context.getUserId();
                }

                System.Data.DataSet ds = new System.Data.DataSet();
                ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                System.Data.DataTable ldgrDetail = ds.Tables["SummaryLedger"];

                System.Data.DataRow ldgrDetailRow = null;
                // The paid query runs before the date override below, so it still gets the
                // caller's fromDate and toDate.
                List<LedgerSummaryDtoVO> ledgerPaidWebSummaryDetails = this._supplementDao.getAllsuppForLedgerWebSummary(fromDate, toDate, officeId, userId, paymentDate, Constants.WebSummaryLedgerReportCodes.PAID_WEBSUMMARY);
                // DateTime.MinValue means no payment date was given, and then the range is kept.
                // With a real payment date, both ends of the range become that date for the unpaid
                // and remaining queries and for every row's FromDateL and ToDateL. For example, a
                // payment date of 5 Mar with a range of 1–31 Mar gives the paid query 1–31 Mar and
                // the other two queries 5 Mar to 5 Mar.
                if (paymentDate != DateTime.MinValue)
                {
                    fromDate = paymentDate;
                    toDate = paymentDate;
                }
                // Slot 0 starts with the paid count, and the unpaid and remaining sections add
                // their counts to it later through Convert.ToInt32.
                reportdata[0] = ledgerPaidWebSummaryDetails.Count.ToString();
                if (ledgerPaidWebSummaryDetails.Count > 0)
                {

                    // Office ids are trimmed both for the group key and for the match on the next
                    // line, so an id stored with padding still matches its own group.
                    List<IGrouping<string, LedgerSummaryDtoVO>> officeIdGroup = ledgerPaidWebSummaryDetails.GroupBy(y => y.OfficeId.Trim()).ToList();

                    // Rows are added grouped by office and then by last-update user. Groups come
                    // in order of first appearance because GroupBy keeps that order. For example,
                    // A/u1, B/u2, A/u2, A/u1 gives A-u1 (first and fourth items), then A-u2
                    // (third), then B-u2 (second).
                    foreach(var office_IDS in officeIdGroup)
                    {
                      // The Where selects the same items the group already holds, in source order.
                      List<LedgerSummaryDtoVO> officeIdS = ledgerPaidWebSummaryDetails.Where(y => y.OfficeId.Trim().Equals(office_IDS.Key.Trim())).ToList();
                      // The same trimmed-key grouping is applied to the last-update user, with the
                      // same trimmed match in the Where below.
                      List<IGrouping<string, LedgerSummaryDtoVO>> lastUpdUserIdGroupPerTrans = officeIdS.GroupBy(y => y.LastUpdUserid.Trim()).ToList();

                      foreach(var user in lastUpdUserIdGroupPerTrans)
                        {
                            List<LedgerSummaryDtoVO> suppDetailS = officeIdS.Where(y => y.LastUpdUserid.Trim().Equals(user.Key.Trim())).ToList();
                            foreach (LedgerSummaryDtoVO dailyledgerdto in suppDetailS)
                            {
                                // Each row gets its own client lookup by account number, and the
                                // row's LegalName is read from bussClient.BussName of the result.
                                EntClientDto entClientDtos = _iCustomerQueryService.getEntClientDtoByCan(dailyledgerdto.AccountNbr);

                                ldgrDetailRow = ldgrDetail.NewRow();

                                ldgrDetailRow["AccountNoL"] = dailyledgerdto.AccountNbr;
                                ldgrDetailRow["LegalName"] = entClientDtos.bussClient.BussName;
                                // The "000" format pads the fleet number to at least three digits,
                                // so 7 becomes "007" and 42 becomes "042". Wider numbers keep all
                                // their digits.
                                ldgrDetailRow["FleetNoL"] = dailyledgerdto.FltNbr.ToString("000");
                                ldgrDetailRow["SuppNoL"] = dailyledgerdto.SuppNbr;
                                // The expiry month and year are joined with "/" as they are
                                // stored; no padding is applied here.
                                ldgrDetailRow["FExpMYL"] = dailyledgerdto.FltExpMm + "/" + dailyledgerdto.FltExpCcyy;
                                ldgrDetailRow["AmountPaid"] = dailyledgerdto.PayAmount;
                                ldgrDetailRow["AuthCode"] = dailyledgerdto.AuthCode;
                                ldgrDetailRow["PaymentType"] = dailyledgerdto.PayType;
                                ldgrDetailRow["SupStatus"] = dailyledgerdto.SuppStatus;
                                ldgrDetailRow["FromDateL"] = StringUtil.DateToString(fromDate);
                                ldgrDetailRow["ToDateL"] = StringUtil.DateToString(toDate);
                                ldgrDetailRow["PaymentStatus"] = dailyledgerdto.PayStatInd;
                                ldgrDetailRow["OFFICEIDL"] = dailyledgerdto.OfficeId;
                                ldgrDetailRow["ReportName"] = Constants.WebSummaryLedgerReportNames.PAID_WEBSUMMARY;
                                ldgrDetail.Rows.Add(ldgrDetailRow);
                            }
                        }
                    }

                }
                else
                {
                    // With no paid rows, a placeholder row holding only the dates and the section
                    // name keeps the paid section in the report. Where a range end is still
                    // DateTime.MinValue, the payment date is shown in its place.
                    ldgrDetailRow = ldgrDetail.NewRow();
                    ldgrDetailRow["FromDateL"] = StringUtil.DateToString(fromDate == DateTime.MinValue ? paymentDate : fromDate);
                    ldgrDetailRow["ToDateL"] = StringUtil.DateToString(toDate == DateTime.MinValue ? paymentDate : toDate);
                    ldgrDetailRow["ReportName"] = Constants.WebSummaryLedgerReportNames.PAID_WEBSUMMARY;
                    ldgrDetail.Rows.Add(ldgrDetailRow);
                }

                // The unpaid and remaining sections use the same DAO method, and only the report
                // code constant passed to it differs. Both get the range as it stands after the
                // payment-date override.
                List<LedgerSummaryDtoVO> ledgerUnPaidWebSummaryDetails = this._supplementDao.getAllsuppForLedgerWebSummaryUnpaidRemaining(fromDate, toDate, officeId, userId, paymentDate, Constants.WebSummaryLedgerReportCodes.UNPAID_WEBSUMMARY);
                // For example, 4 paid and 2 unpaid rows give "6", and 0 remaining rows then leave
                // it at "6".
                reportdata[0] = (Convert.ToInt32(reportdata[0]) + ledgerUnPaidWebSummaryDetails.Count).ToString();

                if (ledgerUnPaidWebSummaryDetails.Count > 0)
                {
                  List<IGrouping<string, LedgerSummaryDtoVO>> officeIdGroup = ledgerUnPaidWebSummaryDetails.GroupBy(y => y.OfficeId.Trim()).ToList();

                  foreach (var office_IDS in officeIdGroup)
                  {
                    List<LedgerSummaryDtoVO> officeIdS = ledgerUnPaidWebSummaryDetails.Where(y => y.OfficeId.Trim().Equals(office_IDS.Key.Trim())).ToList();
                    List<IGrouping<string, LedgerSummaryDtoVO>> lastUpdUserIdGroupPerTrans = officeIdS.GroupBy(y => y.LastUpdUserid.Trim()).ToList();

                    foreach (var user in lastUpdUserIdGroupPerTrans)
                        {
                            List<LedgerSummaryDtoVO> suppDetailS = officeIdS.Where(y => y.LastUpdUserid.Trim().Equals(user.Key.Trim())).ToList();
                            foreach (LedgerSummaryDtoVO dailyledgerdto in suppDetailS)
                            {
                                EntClientDto entClientDtos = _iCustomerQueryService.getEntClientDtoByCan(dailyledgerdto.AccountNbr);

                                ldgrDetailRow = ldgrDetail.NewRow();

                                ldgrDetailRow["AccountNoL"] = dailyledgerdto.AccountNbr;
                                ldgrDetailRow["LegalName"] = entClientDtos.bussClient.BussName;
                                ldgrDetailRow["FleetNoL"] = dailyledgerdto.FltNbr.ToString("000");
                                ldgrDetailRow["SuppNoL"] = dailyledgerdto.SuppNbr;
                                ldgrDetailRow["FExpMYL"] = dailyledgerdto.FltExpMm + "/" + dailyledgerdto.FltExpCcyy;
                                ldgrDetailRow["AmountPaid"] = dailyledgerdto.PayAmount;
                                ldgrDetailRow["AuthCode"] = dailyledgerdto.AuthCode;
                                ldgrDetailRow["PaymentType"] = dailyledgerdto.PayType;
                                ldgrDetailRow["SupStatus"] = dailyledgerdto.SuppStatus;
                                ldgrDetailRow["FromDateL"] = StringUtil.DateToString(fromDate);
                                ldgrDetailRow["ToDateL"] = StringUtil.DateToString(toDate);
                                ldgrDetailRow["PaymentStatus"] = dailyledgerdto.PayStatInd;
                                ldgrDetailRow["OFFICEIDL"] = dailyledgerdto.OfficeId;
                                ldgrDetailRow["ReportName"] = Constants.WebSummaryLedgerReportNames.UNPAID_WEBSUMMARY;
                                ldgrDetail.Rows.Add(ldgrDetailRow);
                            }
                        }
                    }

                }
                else
                {
                    // As with the paid section, an empty unpaid result still yields one
                    // placeholder row tagged with the unpaid report name.
                    ldgrDetailRow = ldgrDetail.NewRow();
                    ldgrDetailRow["FromDateL"] = StringUtil.DateToString(fromDate == DateTime.MinValue ? paymentDate : fromDate);
                    ldgrDetailRow["ToDateL"] = StringUtil.DateToString(toDate == DateTime.MinValue ? paymentDate : toDate);
                    ldgrDetailRow["ReportName"] = Constants.WebSummaryLedgerReportNames.UNPAID_WEBSUMMARY;
                    ldgrDetail.Rows.Add(ldgrDetailRow);
                }

                // The remaining section uses the REMAINING_WEBSUMMARY code and is filled and
                // tagged the same way as the two sections above.
                List<LedgerSummaryDtoVO> ledgerRUnPaidWebSummaryDetails = this._supplementDao.getAllsuppForLedgerWebSummaryUnpaidRemaining(fromDate, toDate, officeId, userId, paymentDate, Constants.WebSummaryLedgerReportCodes.REMAINING_WEBSUMMARY);
                reportdata[0] = (Convert.ToInt32(reportdata[0]) + ledgerRUnPaidWebSummaryDetails.Count).ToString();

                if (ledgerRUnPaidWebSummaryDetails.Count > 0)
                {
                  List<IGrouping<string, LedgerSummaryDtoVO>> officeIdGroup = ledgerRUnPaidWebSummaryDetails.GroupBy(y => y.OfficeId.Trim()).ToList();

                  foreach (var office_IDS in officeIdGroup)
                  {
                    List<LedgerSummaryDtoVO> officeIdS = ledgerRUnPaidWebSummaryDetails.Where(y => y.OfficeId.Trim().Equals(office_IDS.Key.Trim())).ToList();
                    List<IGrouping<string, LedgerSummaryDtoVO>> lastUpdUserIdGroupPerTrans = officeIdS.GroupBy(y => y.LastUpdUserid.Trim()).ToList();

                    foreach (var user in lastUpdUserIdGroupPerTrans)
                        {
                            List<LedgerSummaryDtoVO> suppDetailS = officeIdS.Where(y => y.LastUpdUserid.Trim().Equals(user.Key.Trim())).ToList();
                            foreach (LedgerSummaryDtoVO dailyledgerdto in suppDetailS)
                            {
                                EntClientDto entClientDtos = _iCustomerQueryService.getEntClientDtoByCan(dailyledgerdto.AccountNbr);

                                ldgrDetailRow = ldgrDetail.NewRow();

                                ldgrDetailRow["AccountNoL"] = dailyledgerdto.AccountNbr;
                                ldgrDetailRow["LegalName"] = entClientDtos.bussClient.BussName;
                                ldgrDetailRow["FleetNoL"] = dailyledgerdto.FltNbr.ToString("000");
                                ldgrDetailRow["SuppNoL"] = dailyledgerdto.SuppNbr;
                                ldgrDetailRow["FExpMYL"] = dailyledgerdto.FltExpMm + "/" + dailyledgerdto.FltExpCcyy;
                                ldgrDetailRow["AmountPaid"] = dailyledgerdto.PayAmount;
                                ldgrDetailRow["AuthCode"] = dailyledgerdto.AuthCode;
                                ldgrDetailRow["PaymentType"] = dailyledgerdto.PayType;
                                ldgrDetailRow["SupStatus"] = dailyledgerdto.SuppStatus;
                                ldgrDetailRow["FromDateL"] = StringUtil.DateToString(fromDate);
                                ldgrDetailRow["ToDateL"] = StringUtil.DateToString(toDate);
                                ldgrDetailRow["PaymentStatus"] = dailyledgerdto.PayStatInd;
                                ldgrDetailRow["OFFICEIDL"] = dailyledgerdto.OfficeId;
                                ldgrDetailRow["ReportName"] = Constants.WebSummaryLedgerReportNames.REMAINING_WEBSUMMARY;
                                ldgrDetail.Rows.Add(ldgrDetailRow);
                            }
                        }
                    }

                }
                else
                {
                    ldgrDetailRow = ldgrDetail.NewRow();
                    ldgrDetailRow["FromDateL"] = StringUtil.DateToString(fromDate == DateTime.MinValue ? paymentDate : fromDate);
                    ldgrDetailRow["ToDateL"] = StringUtil.DateToString(toDate == DateTime.MinValue ? paymentDate : toDate);
                    ldgrDetailRow["ReportName"] = Constants.WebSummaryLedgerReportNames.REMAINING_WEBSUMMARY;
                    ldgrDetail.Rows.Add(ldgrDetailRow);
                }
                // All three sections are exported together through the web summary template into a
                // single file, and slot 1 is set only once the export returns.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.WebSummaryLedger, ds, "",
                "", tdReport, true, ExportFormatType.NoFormat, null, null);
                reportdata[1] = tdReport;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateWebSummaryReports():" + ex);
            }
            finally
            {

            }

            logger.debug("Exiting GenerateReport.generateWebSummaryReports()");

            return reportdata;
        }

        /// <summary>
        /// Only an exact, case-sensitive "PAYMENT_DATE" gives a range heading that shows both
        /// dates. Any other value, including null or "payment_date", gives a deposit-date heading
        /// built from fromDate alone, and toDate is not used. For example, "PAYMENT_DATE" with 1
        /// Mar and 31 Mar gives "PAYMENT FROM DATE: " followed by both dates as formatted by
        /// StringUtil.DateToString.
        /// </summary>
        public string getLedgerReportName(string ledgerReportGenerateOption, DateTime fromDate, DateTime toDate)
        {
            string ledgerReportNameForDisplay = string.Empty;
            if (ledgerReportGenerateOption == "PAYMENT_DATE")
            {
                ledgerReportNameForDisplay = "PAYMENT FROM DATE: " + StringUtil.DateToString(fromDate) + " TO DATE: " + StringUtil.DateToString(toDate);
            }
            else
            {
                ledgerReportNameForDisplay = "DEPOSIT DATE: " + StringUtil.DateToString(fromDate);
            }
            return ledgerReportNameForDisplay;
        }
    }
}
