/*
 * Builds enterprise web summary ledger PDFs for one office and date range.
 * GenerateWebSummaryReport turns a report type ("P", "U" or "S") into lists of filter codes. It
 * collects ledger summary rows from several data-access calls, chosen by which applications are
 * configured, and for "U" drops rows whose web payment lookup fails. It then fills an XSD-shaped
 * DataSet grouped by office and cart and exports it through a Crystal report to PDF, optionally
 * printing it. GenerateCombinedWebSummaryReports runs that method once per type and merges the
 * three files. Both methods write the instance members IsPrintRequired, elecDelDetails and
 * message, and read ElectronicDeliveryType, so the last run decides their values.
 */
namespace EntServiceLayer.Standard.Util {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using Utility.Standard.Vo;
    using Utility = Utility.Standard.Util;

    public partial class EntGenerateReport
    {
        /// <summary>
        ///  This method is used to generate Summary Web Ledger based on Report Type.
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="UserId"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="totalCount"></param>
        /// <param name="printerName"></param>
        /// <param name="ReportType"></param>
        /// <param name="context"></param>
        /// <returns>Enterprise PDF File Name</returns>
        public string GenerateWebSummaryReport(string officeID, string UserId, DateTime fromDate, DateTime toDate, ref int totalCount, string printerName, string ReportType, SessionContext context)
        {
            // Returns the PDF path built from folderPath. totalCount is passed by ref and is only
            // ever added to, never reset, so the caller's starting value carries into the result.
            logger.debug("Entering ENTGenerateReport.GenerateWebSummaryReport()");
            string rptStatMsg = string.Empty;
            string folderPath = Constants.ReportFolderPath.Enterprise.ENTWebSummaryReport;
            // The file name carries the report type and a timestamp down to milliseconds, so
            // separate runs do not overwrite each other. "HH" is the 24-hour clock, so morning and
            // afternoon runs at the same clock time get different names.
            string tmpFileName = folderPath + "ENT_" + ReportType + "_WEBSUMMARY_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            bool print = false;
            AppErrors appUtilErrors = new AppErrors();

            try
            {
                // The user id is passed in along with the PDF suffix, and the returned name
                // replaces tmpFileName; that replacement is what this method returns and what the
                // export writes.
                tmpFileName = Constants.AppUtil.getReportFileName(tmpFileName, Constants.CredentialFileSuffix.PDF, context.getUserId());

                // The folder must exist before the export writes into it; CreateDirectory also
                // creates any missing parent folders.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                /*
                 * Reading the XSD and added data
                 */
                DataSet ds = new DataSet();
                // The schema defines the ReportInfo and SummaryLedger tables that are filled below
                // and read by the Crystal report.
                ds.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                string agentNo = string.Empty;
                if (context.Role.ToUpper().Equals("Clerk".ToUpper()))
                {
                    agentNo = context.getUserId();
                }

                // Both dates are normalised once here, so the header text and every data query use
                // the same converted values.
                fromDate = StringUtil.ConvertToDateTime(fromDate);
                toDate = StringUtil.ConvertToDateTime(toDate);

                // ReportInfo gets exactly one row, carrying the header, the date range and the
                // configured watermark text.
                DataTable rptParams = ds.Tables["ReportInfo"];
                DataRow rpRow = rptParams.NewRow();
                rpRow["Header1"] = getWebSummaryReportHeader(ReportType);
                rpRow["FromDate"] = StringUtil.DateToString(fromDate);
                rpRow["ToDate"] = StringUtil.DateToString(toDate);
                string watermarkTxt = string.Empty;
                watermarkTxt = Constants.IrpSettings.WaterMarkTxt;
                rpRow["watermark"] = watermarkTxt;
                rptParams.Rows.Add(rpRow);

                DataTable dt = ds.Tables["SummaryLedger"]; DataRow dr = null;



                // Each list is a set of filter codes. Every query receives paymentStatusInd. The
                // second filter differs by query: paymentType, payStatusType, ledAcctTypInd, FT or
                // paymentStatus. Each list is joined into one comma-separated string at the call
                // site.
                List<string> paymentStatusInd = new List<string>();
                
                List<string> paymentType = new List<string>();
                List<string> FT = new List<string>();
                List<string> ledAcctTypInd = new List<string>();
                List<string> paymentStatus = new List<string>();
                List<string> payStatusType = new List<string>();
                

                // There is no default case, so any other report type leaves every list empty. For
                // example "U" gives status indicators V, W and E, payment type I, and financial
                // codes INVC, PART and CALC.
                switch (ReportType)
                {
                    case "P":
                        paymentStatusInd.Add("P");


                        paymentType.Add("I");
                        paymentType.Add("P");


                        FT.Add("CALC");
                        FT.Add("PART");

                        ledAcctTypInd.Add("I");

                        paymentStatus.Add(Utility.Constants.paymentStatusInd.PENDING);

                        payStatusType.Add("I");
                        break;
                    case "U":
                        paymentStatusInd.Add("V");
                        paymentStatusInd.Add("W");
                        paymentStatusInd.Add("E");
                        paymentType.Add("I");
                        FT.Add("INVC");
                        FT.Add("PART");
                        FT.Add("CALC");

                        ledAcctTypInd.Add("I");

                        paymentStatus.Add(Utility.Constants.paymentStatusInd.PENDING);

                        payStatusType.Add("I");
                        break;
                    case "S":
                        paymentStatusInd.Add("P");
                       


                        paymentType.Add("C");

                        FT.Add("PART");
                        FT.Add("PAID");
                        FT.Add("CLOS");

                        ledAcctTypInd.Add("C");

                        paymentStatus.Add(Utility.Constants.paymentStatusInd.Consumed);
                        paymentStatus.Add(Utility.Constants.paymentStatusInd.AVIALABLE);

                        payStatusType.Add("P");
                        break;
                }

                List<LedgerSummaryDtoVO> ledgerSummDtos = new List<LedgerSummaryDtoVO>();

                // The order in which sources are appended does not affect the output, because the
                // combined list is re-sorted by FinTrans afterwards.
                if (Constants.IsIRPAppPresent)
                {

                    //IRP Suppement 
                    ledgerSummDtos.AddRange(_MvWebPayDao.getWebSummaryIRPSupplementDtos(fromDate, toDate, officeID, StringUtil.getCommaSeparatedStringFromArray(paymentStatusInd.ToArray()), StringUtil.getCommaSeparatedStringFromArray(paymentType.ToArray())));

                    //For Hunter Permit 
                    ledgerSummDtos.AddRange(_MvWebPayDao.getWebSummaryIRPHunterPermitDtos(fromDate, toDate, officeID, StringUtil.getCommaSeparatedStringFromArray(paymentStatusInd.ToArray()), StringUtil.getCommaSeparatedStringFromArray(paymentType.ToArray())));

                    // Installment plan and miscellaneous fee queries take payStatusType as their
                    // second filter instead of paymentType.
                    if (Constants.IsInstallmentPlanAllowed)
                    {
                        //For InstallMent Plan
                        ledgerSummDtos.AddRange(_MvWebPayDao.getWebSummaryPaymentPlanDtos(fromDate, toDate, officeID, StringUtil.getCommaSeparatedStringFromArray(paymentStatusInd.ToArray()), StringUtil.getCommaSeparatedStringFromArray(payStatusType.ToArray())));

                    }
                    // Miscellaneous fees are only queried when the base jurisdiction equals "ID",
                    // compared without regard to case.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        //For Miscellaneous Fee
                        ledgerSummDtos.AddRange(_MvWebPayDao.getWebSummaryMiscellaneousFeeDtos(fromDate, toDate, officeID, StringUtil.getCommaSeparatedStringFromArray(paymentStatusInd.ToArray()), StringUtil.getCommaSeparatedStringFromArray(payStatusType.ToArray())));

                    }


                }

                // The IFTA tax return and audit queries also receive the raw ReportType in
                // addition to the FT codes.
                if (Constants.IsIFTAAppPresent)
                {
                    //For IFTA SUPPLEMENT
                    ledgerSummDtos.AddRange(_MvWebPayDao.getWebSummaryIFTASupplementDtos(fromDate, toDate, officeID, StringUtil.getCommaSeparatedStringFromArray(paymentStatusInd.ToArray()), StringUtil.getCommaSeparatedStringFromArray(ledAcctTypInd.ToArray())));

                    //For IFTA TAX RETURN
                    ledgerSummDtos.AddRange(_MvWebPayDao.getWebSummaryIFTATaxReturnDtos(fromDate, toDate, officeID, StringUtil.getCommaSeparatedStringFromArray(paymentStatusInd.ToArray()),  StringUtil.getCommaSeparatedStringFromArray(FT.ToArray()), ReportType));

                    //For IFTA TAX RETURN AUDIT
                    ledgerSummDtos.AddRange(_MvWebPayDao.getWebSummaryIFTATaxReturnAuditDtos(fromDate, toDate, officeID, StringUtil.getCommaSeparatedStringFromArray(paymentStatusInd.ToArray()), StringUtil.getCommaSeparatedStringFromArray(FT.ToArray()), ReportType));
                }

                if (Constants.IsPermitAppPresent)
                {
                    //For Permit Supplement
                    ledgerSummDtos.AddRange(_MvWebPayDao.getWebSummaryPRMTSupplementDtos(fromDate, toDate, officeID, StringUtil.getCommaSeparatedStringFromArray(paymentStatusInd.ToArray()), StringUtil.getCommaSeparatedStringFromArray(paymentType.ToArray())));
                }

                // Escrow rows are queried on every run, whichever application flags are set.
                ledgerSummDtos.AddRange(_MvWebPayDao.getEscrowDtos(fromDate, toDate, officeID, StringUtil.getCommaSeparatedStringFromArray(paymentStatusInd.ToArray()), StringUtil.getCommaSeparatedStringFromArray(paymentStatus.ToArray())));

                if (Constants.IsFuelTaxAppPresent)
                {
                    ledgerSummDtos.AddRange(_MvWebPayDao.getWebSummaryFuelTaxReturnDtos(fromDate, toDate, officeID, StringUtil.getCommaSeparatedStringFromArray(paymentStatusInd.ToArray()), StringUtil.getCommaSeparatedStringFromArray(FT.ToArray())));
                }

                // LINQ OrderBy is a stable sort, so rows with equal FinTrans keep the order in
                // which their sources were appended.
                ledgerSummDtos = ledgerSummDtos.OrderBy(a => a.FinTrans).ToList();

                // Only for unpaid reports: each row in working status "W" with a non-blank token
                // is checked against the web payment service, and a failed check removes every row
                // sharing that token.
                if (ReportType == "U")
                {
                    var webPayErrors = new AppErrors();
                    for (int i = 0; i < ledgerSummDtos.Count; i++)
                    {
                        if (ledgerSummDtos[i].webPayStat == "W" && ledgerSummDtos[i].token.Trim() != "")
                        {
                            // A fresh error collection per token keeps errors from one lookup from
                            // marking the next token as failed.
                            webPayErrors = new AppErrors();
                            var webPayDto = _MvWebPayDao.getWebPaymentDtoListUsingToken(ledgerSummDtos[i].token);
                            var webPaymentResponseDto = _webPaymentQueryService.WebPaymentGetPaymentInfo(context, webPayDto, webPayErrors);


                            // Either reported errors or a non-blank ErrorMessage in the response
                            // counts as a failed lookup.
                            if (Constants.AppUtil.extractErrors(webPayErrors) != null || StringUtil.isNotBlank(webPaymentResponseDto.ErrorMessage))
                            {
                                var removedToken = ledgerSummDtos[i].token.Trim();
                                // Counts the rows with this token at or before index i, so that i
                                // can be stepped back by the number of rows removed in front of
                                // the loop position.
                                int removedUpToIndex = ledgerSummDtos.Take(i + 1).Count(b => b.token.Trim() == removedToken);
                                ledgerSummDtos = ledgerSummDtos.Where(b => b.token.Trim() != removedToken).ToList();
                                // Example: tokens at old indexes 1, 3 and 5 match and i is 3, so
                                // removedUpToIndex is 2 and i becomes 1. After i++ the loop reads
                                // new index 2, which is old row 4, the first row after the removed
                                // one.
                                i -= removedUpToIndex;

                            }


                        }

                    }
                }



                // Offices are taken in key order. Within an office, carts are ordered by the
                // FinTrans of their first row, which is their smallest because the list is already
                // sorted.
                if (ledgerSummDtos.Count > 0)
                {
                    var office_IDS = ledgerSummDtos.GroupBy(y => y.OfficeId).OrderBy(a => a.Key);
                    foreach (var office_ID in office_IDS)
                    {

                        var office_ids = ledgerSummDtos.Where(y => y.OfficeId.Equals(office_ID.Key)).ToList();

                        var carts = office_ids.GroupBy(y => y.CartId).OrderBy(a => a.First().FinTrans);

                        // Adds this office's cart count, so totalCount is a running total of carts
                        // across the offices processed so far.
                        totalCount = totalCount + carts.Count();

                        foreach (var cart in carts)
                        {
                            // iRow makes only the first row of each cart carry the amount in
                            // IRPFEES; the cart's other rows leave that column unset.
                            int iRow = 0;
                            var cartLedgers = office_ids.Where(y => y.CartId.Equals(cart.Key)).OrderBy(a => a.FinTrans).ToList();

                            string paidStatus = string.Empty;

                            // The pay type is looked up once per cart from its first ledger row,
                            // and its description is written on every row of that cart.
                            var cdPayTypeDto = _CdPayTypeDao.getCdPayTypeDto(cartLedgers[0].PayType);


                            foreach (var i in cartLedgers)
                            {
                                paidStatus = string.Empty;
                                // Codes found in SuppStatus are shown as their mapped text; any
                                // other code is shown as it is.
                                if (Constants.SuppStatus.ContainsKey(i.PayStatInd))
                                    paidStatus = Constants.SuppStatus[i.PayStatInd];
                                else
                                    paidStatus = i.PayStatInd;

                                dr = dt.NewRow();
                                // The location lookup runs for every row. When it finds nothing,
                                // the office id is shown without a name.
                                var loclList = _CdLocationDao.getCdLocationDto(Convert.ToString(office_ID.Key));
                                dr["OfficeId"] = loclList != null ? office_ID.Key + " - " + loclList.LocName : office_ID.Key;
                                dr["CartId"] = cart.Key;
                                dr["AccountNo"] = i.AccountNbr;
                                dr["Carrriername"] = i.CarrierName;
                                dr["InvoiceNo"] = i.InvoiceNbr;
                                dr["Description"] = i.Description;
                                dr["FINANCIAL_TRANS"] = i.FinTrans;
                                dr["WEB_PAY_UID"] = i.WebPayUid;
                                dr["Bank_Id"] = i.BuCode;
                                if (ReportType != "U")
                                {
                                    dr["Key1"] = i.ProgramArea;
                                }
                                else
                                {
                                    // For unpaid reports Key1 shows a status label instead of the
                                    // program area; any status other than W or E is labelled
                                    // valid.
                                    dr["Key1"] = i.webPayStat == "W" ? AppResources.lblWorking : i.webPayStat == "E" ? AppResources.lblError : AppResources.lblValid;
                                }
                                dr["PAY_TYPE_DESC"] = cdPayTypeDto.PayTypeDesc;
                                if (iRow == 0)
                                {
                                    dr["IRPFEES"] = i.PayAmount;
                                    iRow += 1;
                                }
                                dr["PaymentStatusL"] = paidStatus;
                                dr["LastUpdTimstmp"] = i.LastUpdTs;
                                // The UserId column receives the running cart total at the point
                                // this office was processed, not a user id.
                                dr["UserId"] = totalCount;

                                // CartCount is the number of carts in the current office only.
                                dr["CartCount"] = carts.Count().ToString();
                                dt.Rows.Add(dr);
                            }
                        }
                    }
                }
                else
                {
                    // With no ledger rows, a single placeholder row still lets the report render
                    // with the office and the date range. Office "O" is shown blank, and
                    // LastUpdTimstmp is set to DateTime.MinValue.
                    dr = dt.NewRow();
                    var loclList = _CdLocationDao.getCdLocationDto(Convert.ToString(officeID));
                    dr["OfficeId"] = officeID.Equals("O") ? string.Empty : loclList != null ? officeID + " - " + loclList.LocName : officeID;
                    dr["FromDate"] = fromDate;
                    dr["ToDate"] = toDate;
                    dr["LastUpdTimstmp"] = DateTime.MinValue;
                    dt.Rows.Add(dr);
                }

                // Printing is required only when the electronic delivery type is "P"; this
                // instance member then controls both the export call and the message below.
                IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;

                // Unpaid reports use a separate report template; the other types share one. The
                // returned flag is only used to choose the message.
                print = Constants.AppUtil.reportLoadAndExportToDisk(false, false, ReportType == "U" ? Constants.Urls.CrystalRepots.EntWebSummaryLedgerforUnpaid : Constants.Urls.CrystalRepots.EntWebSummaryLedger, ds, string.Empty, string.Empty, tmpFileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printerName);

                // The printer name is stored whatever the delivery type is.
                elecDelDetails = printerName;

                // When printing is requested but no printer name is given, an error is added to
                // appUtilErrors and its text becomes the message. The PDF file name is still returned.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(printerName))
                    {
                        // With a printer name given, GEN1238 or GEN1134 is chosen by the export
                        // result, and both are formatted with the credit/e-check report label.
                        if (print)
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblCreditEcheck + ' ' + AppResources.lblReport);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblCreditEcheck + ' ' + AppResources.lblReport);
                        }
                    }
                    else
                    {
                        appUtilErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                        message = utilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY67);
                    }

                }
            }
            catch (Exception e)
            {
                // Every exception is logged and rethrown wrapped, with the original kept as the
                // inner exception.
                logger.fatal("Exception in ENTGenerateReport.GenerateWebSummaryReport():" + e);
                throw new Exception("Exception in ENTGenerateReport.GenerateWebSummaryReport():" + e.Message, e);
            }
            logger.debug("Exiting ENTGenerateReport.GenerateWebSummaryReport()");
            return tmpFileName;
        }

        /// <summary>
        /// This method is used to generate combined Web summary Report like Paid ,Unpaid ,Unsuspend ledgers.
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="UserId"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="totalCount"></param>
        /// <param name="printerName"></param>
        /// <param name="context"></param>
        /// <returns>Enterprise PDF File Name</returns>
        public string GenerateCombinedWebSummaryReports(string officeID, string UserId, DateTime fromDate, DateTime toDate, ref int totalCount, string printerName, SessionContext context)
        {
            logger.debug("Entering ENTGenerateReport.GenerateCombinedWebSummaryReports()");
            string folderPath = Constants.ReportFolderPath.Enterprise.ENTWebSummaryReport;
            // Unlike the single report name, this name has no folder prefix; folderPath is given
            // to the merge call separately.
            string tmpFileName = "ENT_COMBINED_WEBSUMMARY_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            tmpFileName = Constants.AppUtil.getReportFileName(tmpFileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                List<String> fileNameList = new List<string>();
                string paidFileName = string.Empty;
                int suspCount = 0;
                int paidCount = 0;
                int unpaidCount = 0;
                string suspFileName = string.Empty;
                string unpaidFileName = string.Empty;
                // Each sub-report gets its own zero-started counter, and each call also writes the
                // shared print and message members, so after this sequence they hold the values
                // from the "U" run.
                paidFileName = GenerateWebSummaryReport(officeID, UserId, fromDate, toDate, ref paidCount, printerName, "P", context);
                suspFileName = GenerateWebSummaryReport(officeID, UserId, fromDate, toDate, ref suspCount, printerName, "S", context);
                unpaidFileName = GenerateWebSummaryReport(officeID, UserId, fromDate, toDate, ref unpaidCount, printerName, "U", context);
                // totalCount is replaced here, not added to, unlike the single-report method.
                totalCount = suspCount + paidCount + unpaidCount;
                fileNameList.Add(paidFileName);
                fileNameList.Add(suspFileName);
                fileNameList.Add(unpaidFileName);
                // The three files are listed in the order paid, suspense, unpaid, and the merge
                // result becomes the returned name.
                tmpFileName = Constants.AppUtil.mergePdfFiles(fileNameList, folderPath, tmpFileName, false);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ENTGenerateReport.GenerateCombinedWebSummaryReports():" + e);
                throw new Exception("Exception in ENTGenerateReport.GenerateCombinedWebSummaryReports():" + e.Message, e);
            }
            logger.debug("Exiting ENTGenerateReport.GenerateCombinedWebSummaryReports()");

            return tmpFileName;
        }

        private string getWebSummaryReportHeader(string reportType)
        {
            string heder = string.Empty;
            // The header is "ENTERPRISE - " followed by the text stored for the report type in
            // ENTWebSummaryReportDict.
            heder = "ENTERPRISE" + " - " + Constants.ENTWebSummaryReportDict[reportType];
            return heder;
        }

    }
}
