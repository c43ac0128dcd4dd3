/*
 * Builds timestamped PDF report paths under configured report folders, creates each folder when it
 * is absent, and either merges separately produced report files into one PDF or exports a filled
 * DataSet to PDF and sends it to print. The combined methods collect file names in a list whose
 * order is the order handed to the merge call, so the first entry added is the first passed. Every
 * report method logs on entry and exit, and wraps any exception raised inside its try block in a
 * new Exception that keeps the original as the inner exception, after logging it as fatal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo;
using Utility.Standard.Resources;
using Unity;
using Utility.Standard.Interface;
namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {

        /// <summary>
        /// Chooses which report files go into one combined ledger PDF from two settings:
        /// ApplicationType ("A" takes every branch, "I", "C", "M" and "P" take their own) and the
        /// configured base jurisdiction. For example, "A" with BaseJuris "FL" adds eight entries,
        /// "C" with "FL" adds the new amendment and new payment entries, and "I" with "WY" adds
        /// sales, renewal and the sales adjustment entry.
        /// </summary>
        public string GenerateCombinedCancelPaymentFeeCodeDistribution(DateTime fromDate, DateTime toDate, string officeID, ref int totalCount, string printerName, string reportByOption, string ledgerReportOption,string ApplicationType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateCombinedCancelPaymentFeeCodeDistribution()");

            String OutputFolder = Constants.ReportFolderPath.IRP.DailyAllLedger;
            // "HH" is the 24-hour hour and "fff" is milliseconds, so a run at 14:05:09.123 gives a
            // time part of 140509123.
            string fileName = "IRP_ALL" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // A null UserId is replaced by an empty string before the name is built; this call
            // sits outside the try block, so its exceptions reach the caller without the wrapping
            // message.
            fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
            try
            {

                // The folder is created before the merge writes into it; Directory.CreateDirectory
                // also creates any missing parent folders.
                if (!Directory.Exists(OutputFolder))
                {
                    Directory.CreateDirectory(OutputFolder);
                }

                List<CdLocationDto> cdLocationDtoList = _CdLocationQueryService.getCdLocationDtoList("F");
                cdLocationDtoList.RemoveAll(a => a.OffType.Equals("D"));
                cdLocationDtoList = cdLocationDtoList.Where(a => a.OffType == "W").ToList();

                List<string> documents = new List<string>();

                int iNewSales = 0, iNewRenew = 0, iNewDup = 0;
                int iAmendSales = 0, iAmendRenew = 0, iAmendDup = 0;
                int iPaymentSales = 0, iPaymentRenew = 0, iPaymentDup = 0;
                string strSalesFileName = string.Empty, strRenewalFileName = string.Empty,
                    strNewAmdFileName = string.Empty, strRenewAmdFileName = string.Empty, strDupAmdFileName = string.Empty,
                    strNewPaymentFileName = string.Empty, strRenewPaymentFileName = string.Empty, strDupPaymentFileName = string.Empty,
                    strSaslesAdjuestmentFileName = string.Empty;

                totalCount = (iNewSales + iNewRenew + iNewDup + iPaymentSales + iPaymentRenew + iPaymentDup + iAmendSales + iAmendRenew + iAmendDup);


                // The order of the Add calls fixes the section order of the merged PDF: sales,
                // then the amendment group, then renewal, then the payment group, then the
                // adjustment.
                if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "I"))
                    documents.Add(strSalesFileName);

                // Amendment entries are added only for the four listed jurisdictions; elsewhere
                // this whole group is skipped whatever ApplicationType is.
                if (StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "MB", "FL", "MO"))
                {
                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "C"))
                        documents.Add(strNewAmdFileName);

                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "M"))
                        documents.Add(strRenewAmdFileName);

                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "P"))
                        documents.Add(strDupAmdFileName);
                }

                if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "I"))
                    documents.Add(strRenewalFileName);

                if (StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "MB", "FL", "MO"))
                {
                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "C"))
                        documents.Add(strNewPaymentFileName);

                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "M"))
                        documents.Add(strRenewPaymentFileName);

                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "P"))
                        documents.Add(strDupPaymentFileName);
                }

                // Only the "WY" jurisdiction gets the sales adjustment entry, and it is added for
                // every ApplicationType, so it always ends up last in the list.
                if (StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "WY"))
                {
                    documents.Add(strSaslesAdjuestmentFileName);
                }
                
                // The returned name from the merge replaces the name built above and is what the
                // method returns.
                fileName = appUtil.mergePdfFiles(documents, OutputFolder, fileName, false);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.GenerateCombinedCancelPaymentFeeCodeDistribution():" + ex);
                throw new Exception("Exception in GenerateReport.GenerateCombinedCancelPaymentFeeCodeDistribution():" + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.GenerateCombinedCancelPaymentFeeCodeDistribution()");
            return fileName;

        }

        /// <summary>
        /// Builds the report heading line from the ledger option. Only the exact, case-sensitive
        /// value "PAYMENT_DATE" gives a from–to payment range; any other value, null included,
        /// gives a single deposit date taken from fromDate, and toDate is not used.
        /// </summary>
        public string getLedgerReportName(string ledgerReportGenerateOption, DateTime fromDate, DateTime toDate)
        {
            string label = string.Empty;
            if (ledgerReportGenerateOption == "PAYMENT_DATE")
            {
                label = "PAYMENT FROM DATE: " + StringUtil.DateToString(fromDate) + " TO DATE: "  + StringUtil.DateToString(toDate);
            }
            else
            {
                label = "DEPOSIT DATE: " + StringUtil.DateToString(fromDate);
            }
            return label;
        }

        /// <summary>
        /// Fills a DataSet for the cancel payment fee code report, exports it to PDF at a
        /// timestamped path, then sends that file to print. The steps must stay in this order: the
        /// export reads the filled DataSet, and printing reads the exported file.
        /// </summary>
        public string GenerateSummaryDailyRecieptReport(DateTime startDate, DateTime endDate, string locId, string userID, string appType, AppErrors errors, ref bool isDataFound, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateSummaryDailyRecieptReport()");
            String OutputFolder = Constants.ReportFolderPath.Enterprise.CancelPaymentFeeCodeDistribution;
            // The flag is cleared first so that a caller sees false unless the data-set builder
            // sets it through its ref parameter; the export and print steps below run whatever its
            // value is.
            isDataFound = false;
            // Unlike the combined methods, the output folder is prefixed to the name before
            // getReportFileName is called.
            string fileName = OutputFolder + "CANCEL_PAYMENT_FEE_CODE_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            fileName = Constants.AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
            try
            {
                if (!Directory.Exists(OutputFolder))
                {
                    Directory.CreateDirectory(OutputFolder);
                }
                DataSet dsSummaryDailyReceiptReport = new DataSet();
                CancelpaymentFeeCodeReportDataSet(dsSummaryDailyReceiptReport, startDate, endDate, locId, userID, appType, errors, ref isDataFound);
                Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.CancelPaymentFeeCodeDistribution, dsSummaryDailyReceiptReport, string.Empty, string.Empty, fileName, true, ExportFormatType.PortableDocFormat, null, null);
                printReport(fileName, AppResources.lblCancelFeeCodeDistribution, context);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.GenerateSummaryDailyRecieptReport():" + ex);
                throw new Exception("Exception in GenerateReport.GenerateSummaryDailyRecieptReport():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.GenerateSummaryDailyRecieptReport()");
            return fileName;
        }

        /// <summary>
        /// Returns a PDF path built from the folder, appType and the report label resource plus a
        /// timestamp, creating the folder when it is absent.
        /// </summary>
        public string GenerateSummaryDailyRecieptReport3(string officeID, DateTime fromDate, DateTime toDate, ref int totalCount, string printerName, string reportByOption, string ledgerReportOption, string appType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateSummaryDailyRecieptReport()");
            string outputFolder = Constants.ReportFolderPath.Enterprise.CancelPaymentFeeCodeDistribution;

            string pdfFileName = string.Empty;
            pdfFileName = outputFolder + appType + "_" + AppResources.lblCancelFeeCodeDistribution + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            try
            {
                // Here the file-name call is inside the try block, so a failure from it is logged
                // and wrapped like a folder-creation failure.
                pdfFileName = appUtil.getReportFileName(pdfFileName, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
                if (!Directory.Exists(outputFolder))
                {
                    Directory.CreateDirectory(outputFolder);

                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.GenerateSummaryDailyRecieptReport():" + ex);
                throw new Exception("Exception in GenerateReport.GenerateSummaryDailyRecieptReport():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.GenerateSummaryDailyRecieptReport()");
            return pdfFileName;
        }

        /// <summary>
        /// Produces the fee code distribution detail and summary reports for one deposit and merges
        /// them into one PDF whose name carries the DepositID and a timestamp.
        /// </summary>
        public string GenerateCombinedFeeCodeDistributionReports(int DepositID, string LocId, string DepositDate, ref int totalCount, SessionContext context)
        {
            logger.debug("Entering ENTGenerateReport.GenerateCombinedFeeCodeDistributionReports()");
            string outputFolder = Constants.ReportFolderPath.Enterprise.FeeCodeDistributionBoth;
            string pdfFileName = "ENT_Fee_Code_Distribution_Both_" + DepositID.ToString() + "_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            pdfFileName = Constants.AppUtil.getReportFileName(pdfFileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
            try
            {
                if (!Directory.Exists(outputFolder))
                {
                    Directory.CreateDirectory(outputFolder);
                }
                List<string> pdfListFileNames = new List<string>();

                string strFileNameFeeCodeDistributionDetail = string.Empty;
                int countFeeCodeDistributionDetail = 0;
                int countFeeCodeDistributionSummary = 0;
                string strFileNameFeeCodeDistributionSummary = string.Empty;
                // Detail is generated before summary and added to the list first, so it comes
                // first in the merge call; each call reports its own count through its ref
                // argument.
                strFileNameFeeCodeDistributionDetail = GenerateFeeCodeDistributionDetail(DepositID, LocId, DepositDate, ref countFeeCodeDistributionDetail, context);
                strFileNameFeeCodeDistributionSummary = GenerateFeeCodeDistributionSummary(DepositID, LocId, DepositDate, ref countFeeCodeDistributionSummary, context);
                // The reported total is the sum of both counts; a detail count of 12 and a summary
                // count of 3 give totalCount 15.
                totalCount = countFeeCodeDistributionDetail + countFeeCodeDistributionSummary;
                pdfListFileNames.Add(strFileNameFeeCodeDistributionDetail);
                pdfListFileNames.Add(strFileNameFeeCodeDistributionSummary);


                // The merge result replaces the built name and becomes the return value.
                pdfFileName = Constants.AppUtil.mergePdfFiles(pdfListFileNames, outputFolder, pdfFileName, false);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ENTGenerateReport.GenerateCombinedFeeCodeDistributionReports():" + ex);
                throw new Exception("Exception in ENTGenerateReport.GenerateCombinedFeeCodeDistributionReports():" + ex.Message, ex);

            }
            logger.debug("Exiting ENTGenerateReport.GenerateCombinedFeeCodeDistributionReports()");
            return pdfFileName;


        }
    }
}
