/*
 * Builds the prepaid-account reports: it fills the typed report tables from payment queries, then
 * writes a PDF or Excel file and can also send it to a printer. The flag picks one of four paths.
 * DSR (daily summary) and DTR (detail) share their setup, UPR lists unused escrow, and any other
 * value, null included, produces the available-escrow report. Each path adds one ReportInfo header
 * row and adds a placeholder row when the query returns nothing. It then builds a timestamped file
 * name under a report folder, makes sure that folder exists, and for delivery types P, D and E
 * runs the Crystal export, setting message from the print outcome. The method returns the report
 * path and passes the raw query DataSet back through prepaidDt.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Returns the report file path, which stays empty when delType is none of P, D, E or X
        /// (UPR also accepts no X). isDataFound is only ever set to true here, never reset, so the
        /// caller's initial value stands when no rows are copied. prepaidDt receives the query
        /// result, not the report DataSet that was exported.
        /// </summary>
        public string generatePrepaidAccounts(DateTime fromDate, DateTime toDate, String appType, int accountNo,
            string delType, string printer, ref bool isDataFound, string flag, SessionContext context, out DataSet prepaidDt)
        {
            // The report DataSet gets its tables and columns from the XSD, so each column name
            // assigned below must exist in that schema.
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            string path = "";
            string reportPath = "";
            DataSet dataSet = new DataSet();
            // Every query receives the day after toDate, while the dates printed on rows and
            // headers use toDate itself.
            DateTime to = toDate.AddDays(1);
            // dt and dtReport point to the same PrePaid_Account table, so rows added through
            // either one end up in the same report table.
            DataTable dt = ds.Tables["PrePaid_Account"];
            DataTable dtReport = ds.Tables["PrePaid_Account"];
            DataTable reportInfoDt = ds.Tables["ReportInfo"];
            bool isSuccess = false;

            AppErrors errors = new AppErrors();

            try
            {
                // DSR and DTR share the header row, the client lookups and the pay-type list
                // before the query and layout split.
                if (flag == "DSR" || flag == "DTR")
                {
                    DataRow reportInfoRow = reportInfoDt.NewRow();
                    reportInfoRow["Header1"] = UtilSettings.CMVReportHeader;

                    // The watermark text comes from settings and is written into the same single
                    // ReportInfo row as the header.
                    var watermark = "";
                    watermark = IrpSettings.WaterMarkTxt;
                    reportInfoRow["watermark"] = watermark;
                    reportInfoDt.Rows.Add(reportInfoRow);
                    // The client DTO is used only by the empty-result placeholder below, to fill
                    // DBA_NAME for an account-specific report.
                    BusinessClientDto businessClientDto = _entClientQueryService.getBusinessClientDtoByCan(accountNo);


                    // The summary query gets only dates and appType; the detail query also filters
                    // by accountNo.
                    if (flag == "DSR")
                    {
                        dataSet = _paymentQueryService.getDSForPrepaidAccDailySummary(fromDate, to, appType);
                    }
                    else
                    {
                        dataSet = _paymentQueryService.getDSForPrepaidAccDetail(fromDate, to, appType, accountNo);
                    }

                    string busName = _entClientQueryService.getEntClientName(accountNo);
                    List<CdPayTypeDto> payTypes = _CdTabQueryService.getPayTypeDtos(context);
                    // appTypeFullName maps an application type code to its printed name. Any
                    // appType other than ALL must be a key in it, otherwise the lookup throws and
                    // the catch block wraps the exception.
                    var dic = Constants.appTypeFullName;
                    // With no data, one placeholder row still carries the app type and date range
                    // so the report prints its headings instead of a blank page.
                    if (dataSet.Tables[0].Rows.Count == 0)
                    {
                        List<CdPayTypeDto> payTypeList = new List<CdPayTypeDto>();
                        payTypeList = payTypes.Where(a => a.PayType == appType).ToList();

                        DataRow reportDataRow = dtReport.NewRow();
                        if (StringUtil.equalsIgnoreCase(appType, "ALL"))
                            reportDataRow["AppType"] = AppResources.lblAll.ToUpper();
                        else
                            reportDataRow["AppType"] = dic[appType];
                        reportDataRow["FromDate"] = StringUtil.DateToString(fromDate);
                        reportDataRow["ToDt"] = StringUtil.DateToString(toDate);
                        // Account details go into the placeholder only for a specific account
                        // (accountNo above zero) and never for the daily summary.
                        if (accountNo > 0 && !(StringUtil.equalsIgnoreCase(flag, "DSR"))) // We dont want this in DAILY SUMMARY REPORT
                        {
                            reportDataRow["CAN"] = accountNo;
                            reportDataRow["BusName"] = busName.ToString();
                            reportDataRow["DBA_NAME"] = businessClientDto.dbaName.ToString();
                        }
                        dtReport.Rows.Add(reportDataRow);
                    }

                    // The per-transaction detail layout runs only for DTR with a positive account
                    // number. Every other case, including DTR with accountNo zero, falls to the
                    // summary layout below, even though the DTR query above fetched detail data.
                    if (accountNo > 0 && StringUtil.equalsIgnoreCase(flag, "DTR"))
                    {
                        if (dataSet.Tables[0].Rows.Count != 0)
                        {
                            decimal crCurrent = 0.00m;
                            decimal crPrev = 0.00m;
                            decimal TransactionAmount = 0.00m;
                            // Set once data exists, before the loop, because any row at all makes
                            // this a real report.
                            isDataFound = true;

                            for (int j = 0; j < dataSet.Tables[0].Rows.Count; j++)
                            {
                                DataRow row = dt.NewRow();
                                // The pay type is trimmed because it is compared exactly against
                                // the refund code lists and the code literals further down.
                                var payType = dataSet.Tables[0].Rows[j]["ESCROW_PAY_TYPE"].ToString().Trim();
                                var dtPayTypes = payTypes.Where(a => a.PayType == payType).ToList();
                                row["CAN"] = dataSet.Tables[0].Rows[j]["CAN"];
                                row["AccountNo"] = dataSet.Tables[0].Rows[j]["CAN"];
                                // TRANS_DT is parsed and then re-formatted, so the report shows
                                // the same date format as FromDate and ToDt.
                                row["TRANS_DT"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(dataSet.Tables[0].Rows[j]["TRANS_DT"]));
                                crPrev = Convert.ToDecimal(dataSet.Tables[0].Rows[j]["CR_AMT_PREV"]);
                                crCurrent = Convert.ToDecimal(dataSet.Tables[0].Rows[j]["CR_AMT_CUR"]);
                                row["CR_AMT_CUR"] = crCurrent;
                                row["CR_AMT_PREV"] = crPrev;
                                row["LAST_UPD_USERID"] = dataSet.Tables[0].Rows[j]["LAST_UPD_USERID"].ToString();
                                row["BusName"] = busName.ToString();
                                // DBA_NAME is read from the first result row for every row, which
                                // matches the single-account filter of the detail query.
                                row["DBA_NAME"] = dataSet.Tables[0].Rows[0]["DBA_NAME"];
                                if (StringUtil.equalsIgnoreCase(appType, "ALL"))
                                {
                                    row["AppType"] = AppResources.lblAll.ToUpper();
                                }
                                else
                                {
                                    row["AppType"] = dic[appType];
                                }
                                // TransactionAmount is the absolute change in credit. For example,
                                // previous 100.00 and current 250.00 give 150.00; previous 250.00
                                // and current 100.00 also give 150.00.
                                if (crCurrent > crPrev)
                                {
                                    row["TransactionAmount"] = (crCurrent - crPrev);
                                }
                                else
                                {
                                    row["TransactionAmount"] = (crPrev - crCurrent);
                                }
                                row["FromDate"] = StringUtil.DateToString(fromDate);
                                row["ToDt"] = StringUtil.DateToString(toDate);

                                TransactionAmount = (crPrev - crCurrent);
                                TransactionAmount = 0.00m;
                                TransactionAmount = crCurrent - crPrev;

                                var financialTransId = StringUtil.ConvertToInt(Convert.ToString(dataSet.Tables[0].Rows[j]["FINANCIAL_TRANS"]));
                                // The direction of the change sets the status: an increase prints
                                // Deposited, and a decrease or no change prints Consumed. For
                                // example, 100.00 to 100.00 is Consumed with an amount of 0.00.
                                if (crCurrent > crPrev)
                                    row["ESCROW_STAT_IND"] = "Deposited";
                                else
                                    row["ESCROW_STAT_IND"] = "Consumed";

                                // The description follows a chain of links: financial transaction,
                                // then payment (PayRefId), then the invoice payments, then their
                                // invoices. When no payment is found, this step leaves the
                                // description unset.
                                var mvFinPay = _mvFinPayDao.getMvFinPayDto(financialTransId);
                                if (mvFinPay != null)
                                {
                                    var invPays = _MvInvPayDao.getInvPayDtosGivenPayRefId(mvFinPay.PayRefId);
                                    if (invPays.Count > 0)
                                    {
                                        // Collects every invoice id tied to the payment so that
                                        // all the invoices are fetched in one call.
                                        List<int> ids = new List<int>();
                                        foreach (var item in invPays)
                                        {
                                            ids.Add(item.InvId);
                                        }
                                        var invDtos = _EntInvoiceDao.getInvoiceDtos(ids.ToArray());
                                        EntInvoiceDto invDto = null;
                                        // Picks the first invoice whose program transaction text
                                        // contains the escrow, bond or pre-pay code. Such an
                                        // invoice means the money went into the prepaid account
                                        // rather than paying fees.
                                        invDto = invDtos.Where(a => (a.getProgramTxn().Contains(PayTypedESC.ESCROW) || a.getProgramTxn().Contains(PayTypedESC.BOND) || a.getProgramTxn().Contains(PayTypedESC.PRE_PAY))).FirstOrDefault();
                                        if (invDto != null)
                                        {
                                            var desc = "";
                                            // The deposit wording is looked up by the row's pay
                                            // type. A pay type missing from EscrowDepositDic
                                            // throws, and the catch block wraps that exception.
                                            desc = Constants.EscrowDepositDic[payType];

                                            row["Descripition"] = desc;

                                        }
                                        else
                                        {
                                            // Without a deposit invoice, the description lists the
                                            // program transactions of all linked invoices, joined
                                            // with a comma and a space, for example "A, B".
                                            row["Descripition"] = StringUtil.join(invDtos.Select(a => a.getProgramTxn()).ToArray(), ", ");
                                        }
                                    }
                                }
                                // A refund replaces any description set above, but only when the
                                // pay type is in one of the two four-code lists. Any other refund
                                // pay type keeps the invoice-based text.
                                if (StringUtil.equalsIgnoreCase(dataSet.Tables[0].Rows[j]["ESCROW_REASON"].ToString(), EscrowReasonCodes.REFUND))
                                {
                                    if (StringUtil.equalsIgnoreCaseOr(dataSet.Tables[0].Rows[j]["ESCROW_PAY_TYPE"].ToString(), new string[] { "CIIPR", "UIIPR", "CIOPR", "UIOPR" }))
                                    {
                                        row["Descripition"] = "PRE-PAID TO REFUND";
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(dataSet.Tables[0].Rows[j]["ESCROW_PAY_TYPE"].ToString(), new string[] { "CIISC", "UIISC", "CIOSC", "UIOSC" }))
                                    {
                                        row["Descripition"] = "STORED CREDIT TO REFUND";
                                    }


                                }
                                else
                                {
                                    // These checks run independently and each overwrites the
                                    // description for its own pay types. Pay types that match none
                                    // of them keep the invoice-based text, or no text at all.
                                    if (payType=="CIIPR" || payType=="UIIPR")
                                    {
                                        // The description is a settings prefix followed by the
                                        // transaction date in the report date format.
                                        row["Descripition"] = UtilSettings.prepaidIRP + StringUtil.DateToString(Convert.ToDateTime(dataSet.Tables[0].Rows[j]["TRANS_DT"]));
                                    }
                                    if (payType == "CIISC" || payType == "UIISC")
                                    {
                                        row["Descripition"] = UtilSettings.storedCreditIRP + StringUtil.DateToString(Convert.ToDateTime(dataSet.Tables[0].Rows[j]["TRANS_DT"]));
                                    }
                                    // For these two pay types the description is built from every
                                    // invoice paid or cancelled by the financial transaction, one
                                    // line per invoice.
                                    if (payType == "CIOPR" || payType == "CIOSC")
                                    {
                                        string OO = string.Empty;
                                        var financialTransIdCancel = StringUtil.ConvertToInt(Convert.ToString(dataSet.Tables[0].Rows[j]["FINANCIAL_TRANS"]));
                                        var invPayCancel = _MvInvPayDao.getInvPayDtosByFinancialTransIdPaidorCancel(financialTransIdCancel);
                                        bool firstITeration = false;
                                        foreach (var item in invPayCancel)
                                        {
                                            // Each invoice is looked up by the payment's InvId,
                                            // with zero passed as the second argument.
                                            var invoice = _EntInvoiceDao.getEntInvoiceForCANandInvoiceNbr(item.InvId, 0);
                                            if (invoice != null)
                                            {
                                                // A space is added after each semicolon, so a stored
                                                // description such as "A;B" prints as "A; B".
                                                invoice.Description = invoice.Description.Replace(";", "; ");
                                            }
                                            else
                                            {
                                                invoice = new EntInvoiceDto();
                                                if (payType == "CIOPR")
                                                {
                                                    invoice.Description = UtilSettings.OO.PrepaidOO + StringUtil.DateToString(Convert.ToDateTime(dataSet.Tables[0].Rows[j]["TRANS_DT"]));
                                                }
                                                else if (payType == "CIOSC")
                                                {
                                                    invoice.Description = UtilSettings.OO.StoredCreditOO + StringUtil.DateToString(Convert.ToDateTime(dataSet.Tables[0].Rows[j]["TRANS_DT"]));

                                                }

                                            }

                                            // Only the first description goes in without a
                                            // newline. For example, invoices "A;B" and "C" give
                                            // "A; B\nC".
                                            if (!firstITeration)
                                            {
                                                OO = OO + invoice.Description;
                                                firstITeration = true;
                                            }
                                            else if (firstITeration)
                                            {
                                                OO = OO + "\n" + invoice.Description;
                                            }
                                        }
                                        // When the transaction links to no invoices, OO stays
                                        // empty, so an empty description is written.
                                        row["Descripition"] = OO;
                                    }
                                }

                                dt.Rows.Add(row);
                            }
                        }
                        // The folder comes from settings. The timestamp uses a day-first format
                        // down to the second, so it is unique per second for each report type.
                        path = ReportFolderPath.Enterprise.PrepaidAccountPdf;
                        string fileName = "";
                        var currentDateTimeStr = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                        if (StringUtil.equalsIgnoreCaseOr(delType, new string[] { "P", "D", "E" }))
                        {
                            fileName = path + "DETAIL_REPORT_" + currentDateTimeStr;
                            // The PDF file name is built from the folder, report prefix, timestamp
                            // and the current user's id.
                            reportPath = AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                        }
                        else if (delType == "X")
                        {
                            // The Excel helper builds its file from the filled report DataSet and
                            // returns its own path. No Crystal export follows, because the export
                            // below runs only for P, D and E.
                            reportPath = generatePrepaidAccountsDetailInExcel(ds, context);
                        }

                        // The folder is created after the file name is chosen but before the
                        // export writes into it.
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        // The report file for the user can either be written to the disk or displayed in the screen,
                        // if it ia an electronic delivery
                        if (StringUtil.equalsIgnoreCaseOr(delType, new string[] { "P", "D", "E" }))
                        {
                            // Whether to print depends on the ElectronicDeliveryType member, not
                            // on the delType parameter.
                            IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
                            // The Crystal report is loaded with the filled report DataSet and
                            // written to reportPath; printer is passed through for printing.
                            // isSuccess only affects the message text below.
                            isSuccess = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.PrepaidAccounts, ds, string.Empty,
                                    string.Empty, reportPath, IsPrintRequired, ExportFormatType.NoFormat, null, printer);

                            if (IsPrintRequired)
                            {
                                // Printing without a printer records an error that is also stored
                                // in message; the success or failure text is stored in message.
                                if (StringUtil.IsNotNull(printer))
                                {
                                    if (isSuccess)
                                    {
                                        // A successful print uses one message key and a failed
                                        // print uses another; each is formatted with the report's
                                        // label.
                                        message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblDetailReport);
                                    }
                                    else
                                    {
                                        message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblDetailReport);
                                    }
                                }
                                else
                                {
                                    // The error added to the local errors list is not returned;
                                    // only message carries the text to the caller.
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                                    message = UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67).Message;
                                }
                            }
                        }
                    }

                    else
                    {
                        // The summary layout prints one row per result row, showing the account
                        // with its previous and current credit and no per-transaction description.
                        if (dataSet.Tables[0].Rows.Count != 0)
                        {

                            for (int j = 0; j < dataSet.Tables[0].Rows.Count; j++)
                            {
                                // Set inside the loop, so it becomes true only when at least one
                                // row is copied.
                                isDataFound = true;
                                DataRow row = dt.NewRow();
                                var payType = dataSet.Tables[0].Rows[j]["ESCROW_PAY_TYPE"].ToString().Trim();
                                var dtPayTypes = payTypes.Where(a => a.PayType == payType).ToList();
                                row["CAN"] = dataSet.Tables[0].Rows[j]["CAN"];
                                row["BUS_NAME"] = dataSet.Tables[0].Rows[j]["BUS_NAME"].ToString().Trim();
                                if (StringUtil.equalsIgnoreCase(appType, "ALL"))
                                {
                                    row["AppType"] = AppResources.lblAll.ToUpper();

                                }
                                else
                                {
                                    row["AppType"] = dic[appType];
                                }
                                // BusName is filled with the pay type code and description, for
                                // example "X-Desc". A pay type missing from the pay-type list
                                // leaves dtPayTypes empty, so [0] throws and the exception is
                                // wrapped.
                                row["BusName"] = dtPayTypes[0].PayType + "-" + dtPayTypes[0].PayTypeDesc;
                                row["CR_AMT_CUR"] = dataSet.Tables[0].Rows[j]["CR_AMT_CUR"];
                                row["CR_AMT_PREV"] = dataSet.Tables[0].Rows[j]["CR_AMT_PREV"];
                                // The summary query exposes the user as USER_ID, whereas the
                                // detail query exposes it as LAST_UPD_USERID.
                                row["LAST_UPD_USERID"] = dataSet.Tables[0].Rows[j]["USER_ID"].ToString(); ;
                                row["FromDate"] = StringUtil.DateToString(fromDate);
                                row["DBA_NAME"] = dataSet.Tables[0].Rows[j]["DBA_NAME"];
                                row["ToDt"] = StringUtil.DateToString(toDate);
                                dt.Rows.Add(row);
                            }
                        }


                        path = ReportFolderPath.Enterprise.PrepaidAccountPdf;
                        string fileName = "";
                        var currentDateTimeStr = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                        if (delType == "E" || delType == "D" || delType == "P")
                        {
                            // Same naming as the detail branch but with the daily summary prefix,
                            // so the two reports stay apart in the same folder.
                            fileName = path + "DAILY_SUMMARY_REPORT_" + currentDateTimeStr;
                            reportPath = AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                        }
                        else if (delType == "X")
                        {
                            // The summary Excel helper builds the file from the same report
                            // DataSet; the Crystal export below is skipped for X.
                            reportPath = generatePrepaidAccountsSummaryInExcel(ds, context);
                        }

                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        // The report file for the user can either be written to the disk or displayed in the screen,
                        // if it ia an electronic delivery
                        if (StringUtil.equalsIgnoreCaseOr(delType, new string[] { "P", "D", "E" }))
                        {
                            IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
                            // The summary uses a different Crystal report from the detail layout
                            // but the same report DataSet.
                            isSuccess = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.PrePaidAccountForAllAccount, ds, string.Empty,
                                    string.Empty, reportPath, IsPrintRequired, ExportFormatType.NoFormat, null, printer);

                            if (IsPrintRequired)
                            {
                                if (StringUtil.IsNotNull(printer))
                                {
                                    if (isSuccess)
                                    {
                                        // Same message handling as the detail branch, formatted
                                        // with the daily summary label.
                                        message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblDailysummaryReport);
                                    }
                                    else
                                    {
                                        message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblDailysummaryReport);
                                    }
                                }
                                else
                                {
                                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                                    message = UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67).Message;
                                }
                            }
                        }
                    }
                }
                else if (flag == "UPR")
                {
                    // The unused-escrow query takes only appType. The date range and account
                    // number play no part in this report.
                    dataSet = _paymentQueryService.getDSForUnusedEscrowReport(appType);
                    DataRow reportInfoRow = reportInfoDt.NewRow();
                    reportInfoRow["Header1"] = UtilSettings.CMVReportHeader;
                    var watermark = "";
                    watermark = IrpSettings.WaterMarkTxt;
                    reportInfoRow["watermark"] = watermark;
                    reportInfoDt.Rows.Add(reportInfoRow);
                    // With no data, the placeholder row carries only the requested appType, so the
                    // report shows which type was searched.
                    if (dataSet.Tables[0].Rows.Count == 0)
                    {
                        DataRow reportDataRow = dtReport.NewRow();
                        reportDataRow["ESCROW_PAY_TYPE"] = appType;
                        dtReport.Rows.Add(reportDataRow);
                    }
                    else
                    {
                        isDataFound = true;
                        for (int j = 0; j < dataSet.Tables[0].Rows.Count; j++)
                        {
                            DataRow row = dtReport.NewRow();
                            // Only the account, current credit, a fixed status and the app type
                            // are copied. Every row gets the same upper-cased "available" text as
                            // its status.
                            row["Can"] = dataSet.Tables[0].Rows[j]["Can"];
                            row["CR_AMT_CUR"] = dataSet.Tables[0].Rows[j]["CR_AMT_CUR"];
                            row["ESCROW_STAT_IND"] = AppResources.CashDrawerReconDetailAvai.ToUpper();
                            row["AppType"] = dataSet.Tables[0].Rows[j]["APP_TYPE"];
                            dtReport.Rows.Add(row);
                        }

                    }
                    // The timestamp here is month-first and includes milliseconds, unlike the
                    // day-first, whole-second format of DSR and DTR.
                    path = ReportFolderPath.Enterprise.UnusedEscrowPdf;
                    string fileName = "";
                    var currentDateTimeStr = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                    // This report has no Excel branch: for delType X, reportPath stays empty and
                    // nothing is exported.
                    if (delType == "E" || delType == "D" || delType == "P")
                    {
                        fileName = path + "Unused_" + PayTypedESC.ESCROW_NAME + currentDateTimeStr;
                        reportPath = AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                    }
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // The report file for the user can either be written to the disk or displayed in the screen,
                    // if it ia an electronic delivery
                    if (StringUtil.equalsIgnoreCaseOr(delType, new string[] { "P", "D", "E" }))
                    {
                        IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
                        // Exports to the unused-escrow Crystal report with the same print handling
                        // as the other paths.
                        isSuccess = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.UnusedEscrow, ds, string.Empty,
                                string.Empty, reportPath, IsPrintRequired, ExportFormatType.NoFormat, null, printer);

                        if (IsPrintRequired)
                        {
                            if (StringUtil.IsNotNull(printer))
                            {
                                if (isSuccess)
                                {
                                    // Message formatting matches the other paths, using the unused
                                    // prepay label.
                                    message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblunusedprepay);
                                }
                                else
                                {
                                    message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblunusedprepay);
                                }
                            }
                            else
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                                message = UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67).Message;
                            }
                        }
                    }
                }
                else
                {
                    // Any flag other than DSR, DTR or UPR lands here and produces the
                    // available-escrow report as of toDate.
                    DataRow reportInfoRow = reportInfoDt.NewRow();

                    reportInfoRow["Header1"] = UtilSettings.CMVReportHeader;
                    var watermark = "";
                    watermark = IrpSettings.WaterMarkTxt;
                    reportInfoRow["watermark"] = watermark;
                    // The header's FromDate holds toDate, because this report is an as-of view;
                    // fromDate is used only in the query.
                    reportInfoRow["FromDate"] = StringUtil.DateToString(toDate);
                    reportInfoDt.Rows.Add(reportInfoRow);
                    dataSet = _paymentQueryService.getDSForPrepaidAcc(fromDate, to, appType, accountNo);

                    List<CdPayTypeDto> payTypes = _CdTabQueryService.getPayTypeDtos(context);
                    // The placeholder row shows "ALL" or the pay type code and description. A
                    // non-ALL appType missing from the pay-type list throws at [0].
                    if (dataSet.Tables[0].Rows.Count == 0)
                    {
                        List<CdPayTypeDto> payTypeList = new List<CdPayTypeDto>();
                        payTypeList = payTypes.Where(a => a.PayType == appType).ToList();
                        DataRow reportDataRow = dtReport.NewRow();
                        if (StringUtil.equalsIgnoreCase(appType, "ALL"))
                            reportDataRow["ESCROW_PAY_TYPE"] = AppResources.lblAll.ToUpper();
                        else
                            reportDataRow["ESCROW_PAY_TYPE"] = payTypeList[0].PayType + "-" + payTypeList[0].PayTypeDesc;

                        // AppType is left blank in the placeholder when every type was requested.
                        if (StringUtil.equalsIgnoreCase(appType, "ALL"))
                        {

                        }
                        else
                        {
                            reportDataRow["AppType"] = payTypeList[0].PayType + "-" + payTypeList[0].PayTypeDesc;

                        }
                        // Both date columns of the placeholder show toDate, matching the header's
                        // as-of date.
                        reportDataRow["FromDate"] = StringUtil.DateToString(toDate);
                        reportDataRow["ToDt"] = StringUtil.DateToString(toDate);
                        dtReport.Rows.Add(reportDataRow);
                    }

                    if (dataSet.Tables[0].Rows.Count != 0)
                    {
                        for (int j = 0; j < dataSet.Tables[0].Rows.Count; j++)
                        {
                            isDataFound = true;
                            DataRow row = dt.NewRow();
                            var payType = dataSet.Tables[0].Rows[j]["ESCROW_PAY_TYPE"].ToString().Trim();
                            var dtPayTypes = payTypes.Where(a => a.PayType == payType).ToList();
                            // In this layout, AmountDepositedSum and BUS_NAME both take the
                            // account number (CAN) from the query row.
                            row["AmountDepositedSum"] = dataSet.Tables[0].Rows[j]["CAN"];
                            row["BUS_NAME"] = dataSet.Tables[0].Rows[j]["CAN"].ToString().Trim();
                            // For ALL, both AppType and ESCROW_PAY_TYPE first get the ALL label;
                            // otherwise they get the row's pay type code and description.
                            if (StringUtil.equalsIgnoreCase(appType, "ALL"))
                                row["AppType"] = AppResources.lblAll.ToUpper();
                            else
                                row["AppType"] = dtPayTypes[0].PayType + "-" + dtPayTypes[0].PayTypeDesc;
                            row["TRANS_DT"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(dataSet.Tables[0].Rows[j]["TRANS_DT"]));
                            if (StringUtil.equalsIgnoreCase(appType, "ALL"))
                                row["ESCROW_PAY_TYPE"] = AppResources.lblAll.ToUpper();
                            else
                                row["ESCROW_PAY_TYPE"] = dtPayTypes[0].PayType + "-" + dtPayTypes[0].PayTypeDesc;
                            row["CR_AMT_CUR"] = dataSet.Tables[0].Rows[j]["CR_AMT_CUR"];
                            row["LAST_UPD_USERID"] = dataSet.Tables[0].Rows[j]["LAST_UPD_USERID"].ToString();
                            // This assignment replaces the value set above, so AppType ends up as
                            // the row's pay type code and description even when appType is ALL. An
                            // unknown pay type throws at [0].
                            row["AppType"] = dtPayTypes[0].PayType + "-" + dtPayTypes[0].PayTypeDesc;

                            // Each row prints toDate as its date, in line with the as-of header.
                            row["FromDate"] = StringUtil.DateToString(toDate);
                            dt.Rows.Add(row);
                        }
                    }
                    // Uses the available-escrow folder and the same month-first, millisecond
                    // timestamp as the unused report.
                    path = ReportFolderPath.Enterprise.AvailableEscrowPdf;
                    string fileName = "";
                    var currentDateTimeStr = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                    if (delType == "E" || delType == "D" || delType == "P")
                    {
                        fileName = path + "Available_" + PayTypedESC.ESCROW_NAME + currentDateTimeStr;
                        reportPath = AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                    }
                    else if (delType == "X")
                    {
                        // The available-escrow Excel helper builds its file from the report
                        // DataSet; the Crystal export below is skipped for X.
                        reportPath = generatePrepaidAccountsAvailableInExcel(ds, context);
                    }
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // The report file for the user can either be written to the disk or displayed in the screen,
                    // if it ia an electronic delivery
                    if (StringUtil.equalsIgnoreCaseOr(delType, new string[] { "P", "D", "E" }))
                    {
                        IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
                        // Exports to the available-escrow Crystal report with the same print and
                        // message handling as the other paths.
                        isSuccess = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.AvailableEscrow, ds, string.Empty,
                                string.Empty, reportPath, IsPrintRequired, ExportFormatType.NoFormat, null, printer);

                        if (IsPrintRequired)
                        {
                            if (StringUtil.IsNotNull(printer))
                            {
                                if (isSuccess)
                                {
                                    // Message formatting matches the other paths, using the
                                    // available escrow report label.
                                    message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblavailableescrowreport);
                                }
                                else
                                {
                                    message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblavailableescrowreport);
                                }
                            }
                            else
                            {
                                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                                message = UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67).Message;
                            }
                        }
                    }
                }

            }
            catch (Exception exception)
            {

                // Any failure, including a missing dictionary key or an empty pay-type list, is
                // logged as fatal and rethrown wrapped. The caller then gets no path and no
                // DataSet.
                logger.fatal("Exception in EntGenerateReport.generatePrepaidAccounts():" + exception);
                throw new Exception("Exception in EntGenerateReport.generatePrepaidAccounts():" + exception.Message, exception);


            }
            logger.debug("Exiting EntGenerateReport.generatePrepaidAccounts()");
            // prepaidDt receives the raw query result, or the empty DataSet created at the start
            // if no query ran.
            prepaidDt = dataSet;
            return reportPath;
        }
    }
}
