/*
 * Builds an aging report spreadsheet from a list of invoice rows and returns the path of the saved
 * file. Heading rows are written first. The input is then walked in order: each row's supplement
 * and audit billing record are looked up, rows whose audit is not admin approved are dropped,
 * available escrow prepayments are subtracted from the due amount, and the amount is placed in one
 * of four age buckets. Per-account subtotals and report-wide totals build up in local decimals,
 * and a subtotal row is written whenever the next input row has a different account number. A
 * grand total row follows the data before the workbook is saved under the aging report folder.
 */
namespace IRPServiceLayer.Standard.Util
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.AspNetCore.Hosting;
    using NPOI.HSSF.Util;
    using NPOI.SS.UserModel;
    using NPOI.SS.Util;
    using IRPServiceLayer.Standard.Service.IQuery;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;
    using Utility.Standard.Interface;
    using Utility.Standard.Dto.IRP;
    using System.IO;
    using System.Data;
    using Utility.Standard.Dto.Errorcorrection;
    using Utility.Standard.Dto.Enterprise;
    using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;

    /// <summary>
    /// This is a utility class that provides all generate report - pdf & excel in IRP screens
    /// </summary>
    ///
    public partial class GenerateReport {

        /// <summary>
        /// Gets and sets the messages
        /// </summary>

        /// <summary>
        /// @method public String generateAgingReportInExcel()
        /// Returns the generated report path after creating aging report
        /// @param (List<AgingReportVO>, String(IE/SUP/AUD), SessionContext)
        /// @return string
        /// </summary>
        private String generateAgingReportInExcel(List<AgingReportVO> agingReportVOs, String supType, SessionContext context)
        {
            // Both parts stay empty until the try block fills them; the returned path is their
            // plain concatenation.
            String saveFile = "";
            String fileName = "";
            logger.debug("Entering GenerateReportReport.generateAgingReportInExcel()");
            try
            {
                // This is the target folder only; the file name is appended at save time, so the
                // file lands inside the folder only if this path ends with a separator.
                saveFile = Constants.ReportFolderPath.IRP.AgingReportPath;

                String agingReportTitle = "";
                // The comparison ignores case, so "aud" or "Aud" also selects the audit variant
                // with its own file prefix and title; any other value, including null, gives the
                // variant without audit.
                if (StringUtil.equalsIgnoreCase(supType, "AUD"))
                {
                    // The timestamp runs down to milliseconds, so repeated runs normally get
                    // distinct file names.
                    fileName = "IRP_Aging_Report_WithAud" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                    agingReportTitle = AppResources.hdrauditaging;
                }
                else
                {
                    fileName = "IRP_Aging_Report_WithOutAud" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                    agingReportTitle = AppResources.hdraging;
                }
                // A null user id is passed on as an empty string, so the file name helper always
                // gets a non-null value.
                fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.XLS, (context.UserId == null ? "" : context.UserId));

                // The folder is created on first use so that the later save does not fail on a
                // missing directory.
                if (!Directory.Exists(saveFile))
                {
                    Directory.CreateDirectory(saveFile);
                }

                // All cell writes in this method go through this one instance; setCellValue and
                // setCellStyle take no position and act on the cell last fetched by getCell, so
                // each value must be preceded by its getCell.
                ExcelFileUtility excelHDAgingReport = new ExcelFileUtility(AppResources.lblAgingReport);

                BaseExcelFileUtility.CustomCellFormat leftTextFormat = new BaseExcelFileUtility.CustomCellFormat();
                leftTextFormat.HAlignment = BaseExcelFileUtility.HAlign.Left;
                leftTextFormat.VAlignment = BaseExcelFileUtility.VAlign.Center;

                BaseExcelFileUtility.CustomCellFormat rightTextFormat = new BaseExcelFileUtility.CustomCellFormat();
                rightTextFormat.HAlignment = BaseExcelFileUtility.HAlign.Right;
                rightTextFormat.VAlignment = BaseExcelFileUtility.VAlign.Center;
                rightTextFormat.DataFormat = BaseExcelFileUtility.CellDataFormat.Currency;

                BaseExcelFileUtility.CustomCellFormat centerTextFormat = new BaseExcelFileUtility.CustomCellFormat();
                centerTextFormat.HAlignment = BaseExcelFileUtility.HAlign.Center;
                centerTextFormat.VAlignment = BaseExcelFileUtility.VAlign.Center;
                centerTextFormat.DataFormat = BaseExcelFileUtility.CellDataFormat.General;

                // The numbers in the font variable names do not match their sizes; only the one
                // used for titles is 14, and the others are all 10.
                BaseExcelFileUtility.CustomFont fontBold14 = new BaseExcelFileUtility.CustomFont();
                fontBold14.Bold = true;
                fontBold14.FontName = "Arial";
                fontBold14.FontSize = 14;

                BaseExcelFileUtility.CustomFont fontBold12 = new BaseExcelFileUtility.CustomFont();
                fontBold12.Bold = true;
                fontBold12.FontName = "Arial";
                fontBold12.FontSize = 10;

                BaseExcelFileUtility.CustomFont fontNrm12 = new BaseExcelFileUtility.CustomFont();
                fontNrm12.Bold = false;
                fontNrm12.FontName = "Arial";
                fontNrm12.FontSize = 10;

                BaseExcelFileUtility.CustomFont fontBold8 = new BaseExcelFileUtility.CustomFont();
                fontBold8.Bold = true;
                fontBold8.FontName = "Arial";
                fontBold8.FontSize = 10;

                //Initialize Sheet
                excelHDAgingReport.InitializeSheet(AppResources.lblAgingReport, true);

                // Thirteen columns are sized, while the data uses columns 0 to 9 and the title
                // merges reach column 10.
                excelHDAgingReport.setColumnWidth(0, 12);
                excelHDAgingReport.setColumnWidth(1, 12);
                excelHDAgingReport.setColumnWidth(2, 15);
                excelHDAgingReport.setColumnWidth(3, 12);
                excelHDAgingReport.setColumnWidth(4, 12);
                excelHDAgingReport.setColumnWidth(5, 12);
                excelHDAgingReport.setColumnWidth(6, 12);
                excelHDAgingReport.setColumnWidth(7, 12);
                excelHDAgingReport.setColumnWidth(8, 12);
                excelHDAgingReport.setColumnWidth(9, 12);
                excelHDAgingReport.setColumnWidth(10, 12);
                excelHDAgingReport.setColumnWidth(11, 12);
                excelHDAgingReport.setColumnWidth(12, 12);

                // Row index 0 is left blank; the run date label and its value go in row 1 at
                // columns 9 and 10.
                int rowIdx = 1;

                excelHDAgingReport.getCell(rowIdx, 9);
                excelHDAgingReport.setCellValue(AppResources.lblRunDate + ":");
                excelHDAgingReport.setCellStyle(fontBold8, rightTextFormat, true);

                excelHDAgingReport.getCell(rowIdx, 10);
                excelHDAgingReport.setCellValue(DateTime.Today.ToString(Constants.DateFormat));
                excelHDAgingReport.setCellStyle(fontNrm12, leftTextFormat, true);

                rowIdx += 2;

                excelHDAgingReport.getCell(rowIdx, 0);
                excelHDAgingReport.setCellValue(AppResources.lblsynevel);
                // The title is merged over two rows and columns 0 to 10, which is why the row
                // index then moves on by 2.
                CellRangeAddress cra = excelHDAgingReport.mergeCell(rowIdx, 0, rowIdx + 1, 10);
                excelHDAgingReport.setCellStyleToMergedCell(cra, fontBold14, centerTextFormat, true);
                excelHDAgingReport.setCellStyle(fontBold8, rightTextFormat, true);

                rowIdx += 2;

                // The extra subtitle block appears in demo mode or when the base jurisdiction
                // matches one of the listed codes, and it pushes every later row down by 2.
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" }))
                {
                    excelHDAgingReport.getCell(rowIdx, 0);
                    excelHDAgingReport.setCellValue(AppResources.lblSubTitle);
                    CellRangeAddress crSubTitle = excelHDAgingReport.mergeCell(rowIdx, 0, rowIdx + 1, 10);
                    excelHDAgingReport.setCellStyleToMergedCell(crSubTitle, fontBold14, centerTextFormat, true);
                    excelHDAgingReport.setCellStyle(fontBold8, rightTextFormat, true);

                    rowIdx += 2;
                }

                excelHDAgingReport.getCell(rowIdx, 0);
                excelHDAgingReport.setCellValue(agingReportTitle);
                CellRangeAddress cra1 = excelHDAgingReport.mergeCell(rowIdx, 0, rowIdx + 1, 10);
                excelHDAgingReport.setCellStyleToMergedCell(cra1, fontBold14, centerTextFormat, true);
                excelHDAgingReport.setCellStyle(fontBold8, rightTextFormat, true);

                rowIdx += 2;

                excelHDAgingReport.getCell(rowIdx, 0);
                excelHDAgingReport.setCellValue("Aging Report For Run Date: " + DateTime.Today.ToString(Constants.DateFormat));
                CellRangeAddress cra2 = excelHDAgingReport.mergeCell(rowIdx, 0, rowIdx + 1, 10);
                excelHDAgingReport.setCellStyleToMergedCell(cra2, fontBold14, centerTextFormat, true);
                excelHDAgingReport.setCellStyle(fontBold8, rightTextFormat, true);

                // With no subtitle, the titles sit at rows 3, 5 and 7, and the header lands at row
                // 11 with data from row 12; with the subtitle, everything from the report title on
                // moves down 2, giving a header at row 13.
                rowIdx += 4;

                int colIdx = 0;

                // The ten header cells fill columns 0 to 9 in the same order as the data cells
                // written per invoice below.
                excelHDAgingReport.getCell(rowIdx, colIdx);
                excelHDAgingReport.setCellValue("Account No.");
                excelHDAgingReport.setCellStyle(fontBold12, leftTextFormat, true);
                colIdx++;

                excelHDAgingReport.getCell(rowIdx, colIdx);
                excelHDAgingReport.setCellValue("Fleet No.");
                excelHDAgingReport.setCellStyle(fontBold12, leftTextFormat, true);
                colIdx++;

                excelHDAgingReport.getCell(rowIdx, colIdx);
                excelHDAgingReport.setCellValue("Exp. MM/ YYYY");
                excelHDAgingReport.setCellStyle(fontBold12, leftTextFormat, true);
                colIdx++;

                excelHDAgingReport.getCell(rowIdx, colIdx);
                excelHDAgingReport.setCellValue("Sup No.");
                excelHDAgingReport.setCellStyle(fontBold12, leftTextFormat, true);
                colIdx++;

                excelHDAgingReport.getCell(rowIdx, colIdx);
                excelHDAgingReport.setCellValue("Invoice Date");
                excelHDAgingReport.setCellStyle(fontBold12, leftTextFormat, true);
                colIdx++;

                excelHDAgingReport.getCell(rowIdx, colIdx);
                excelHDAgingReport.setCellValue("Amount Due");
                excelHDAgingReport.setCellStyle(fontBold12, rightTextFormat, true);
                colIdx++;

                excelHDAgingReport.getCell(rowIdx, colIdx);
                excelHDAgingReport.setCellValue("0-30 days");
                excelHDAgingReport.setCellStyle(fontBold12, leftTextFormat, true);
                colIdx++;

                excelHDAgingReport.getCell(rowIdx, colIdx);
                excelHDAgingReport.setCellValue("31-60 days");
                excelHDAgingReport.setCellStyle(fontBold12, leftTextFormat, true);
                colIdx++;

                excelHDAgingReport.getCell(rowIdx, colIdx);
                excelHDAgingReport.setCellValue("61-90 days");
                excelHDAgingReport.setCellStyle(fontBold12, leftTextFormat, true);
                colIdx++;

                excelHDAgingReport.getCell(rowIdx, colIdx);
                excelHDAgingReport.setCellValue("91 days and Over");
                excelHDAgingReport.setCellStyle(fontBold12, leftTextFormat, true);
                colIdx++;

                colIdx = 0;
                rowIdx++;

                // Subtotals are cleared after each account's subtotal row, while the totals keep
                // adding up for the grand total row.
                decimal subTotal0_30 = 0.00m;
                decimal subTotal31_60 = 0.00m;
                decimal subTotal61_90 = 0.00m;
                decimal subTotal91Over = 0.00m;

                decimal total0_30 = 0.00m;
                decimal total31_60 = 0.00m;
                decimal total61_90 = 0.00m;
                decimal total91Over = 0.00m;

                bool isFirst = true;
                // Set once a row has been printed for the current account and cleared when its
                // subtotal row is written; it decides whether a skipped row must still run the
                // subtotal check.
                bool pendingSubTotal = false;

                // This counter is decremented once per kept invoice, and once per skipped invoice
                // met while an account's subtotal is still pending.
                int iLastAcctNbrIndex = agingReportVOs.Count;
                // Collects only the rows that pass the audit filter; it feeds just the Total
                // Amount Due cell at the end.
                List<AgingReportVO> lst = new List<AgingReportVO>();
                for (int i = 0; i < agingReportVOs.Count; i++)
                {
                    // The supplement is found by invoice number, and its account, fleet, expiry
                    // year and month, and UId together key the audit billing lookup.
                    SupplementDto sup = _iSupplementQueryService.getSupplement(agingReportVOs[i].InvoiceNo);
                    //Get AuditBilling Info
                    CorrectionDto audit = _iAuditBillingQueryService.get(sup.AccountNbr, sup.FltNbr,
                        sup.FltExpCcYy, sup.FltExpMm, sup.UId);
                    // A row is dropped when an audit record exists and either has no admin
                    // approval date, left at DateTime.MinValue, or has approval flag "N". A row
                    // with no audit record at all is kept and printed.
                    if (audit != null && (audit.AuditAdminApprovalDt == DateTime.MinValue || audit.AuditApprovalF == "N"))
                    {
                        if (pendingSubTotal)
                        {
                            // A skipped row that may end an account jumps straight to the subtotal
                            // check, so the account's subtotal row is not lost when its last input
                            // row is the one skipped.
                            goto subTotalCheck;
                        }
                        continue;
                        //No Need to Print if Audit isn't Admin Approved
                    }
                    else
                    {
                        lst.Add(agingReportVOs[i]);
                    }


                    // From here on, the due amount after escrow deduction is what gets printed,
                    // bucketed and added to the subtotals and totals.
                    AgingReportVO data = agingReportVOs[i];

                    //deduct escrow amounts
                    //Get Prepayment information
                    List<MvCustCrEscrowDto> prepaymentList = _iSupplementQueryService.getPrepaymentDetails(data.AccountNo, sup.SessionNbr);
                    // Only escrow entries with status "AVL" count; if none remain, the due amount
                    // is left unchanged.
                    prepaymentList = prepaymentList.Where(a => a.EscrowStatInd == "AVL").ToList();
                    if (prepaymentList.Count > 0)
                    {
                        // Every available credit is summed and subtracted. For example, 500.00 due
                        // with credits of 100.00 and 50.00 prints 350.00, and the result can go
                        // negative when credits exceed the amount due.
                        decimal Amt = prepaymentList.Sum(a => a.CrAmtCur);
                        data.InvoiceDueAmt = data.InvoiceDueAmt - Amt;
                    }

                    // The zero start value is always overwritten by one of the two branches below.
                    int NoOfDays = 0;
                    if (StringUtil.equalsIgnoreCase(supType, "AUD"))
                    {
                        // For "AUD" reports, age is counted from the audit admin approval date
                        // rather than the invoice date. An invoice with no audit record is aged
                        // from its invoice date.
                        NoOfDays = StringUtil.ConvertToInt((DateTime.Now.Date - (audit != null ? audit.AuditAdminApprovalDt : data.InvoiceDate)).TotalDays.ToString());
                    }
                    else
                    {
                        // Age is whole days from the invoice date to today, taken through a string
                        // of the TotalDays value.
                        NoOfDays = StringUtil.ConvertToInt((DateTime.Now.Date - data.InvoiceDate).TotalDays.ToString());
                    }

                    excelHDAgingReport.getCell(rowIdx, colIdx);
                    excelHDAgingReport.setCellValue(data.AccountNo);
                    excelHDAgingReport.setCellStyle(fontNrm12, leftTextFormat, true);
                    colIdx++;

                    excelHDAgingReport.getCell(rowIdx, colIdx);
                    // The "000" format pads to three digits, so fleet 7 prints as "007" while a
                    // longer number prints in full; the supplement number below is padded the same
                    // way.
                    excelHDAgingReport.setCellValue(data.FleetNo.ToString("000"));
                    excelHDAgingReport.setCellStyle(fontNrm12, leftTextFormat, true);
                    colIdx++;

                    excelHDAgingReport.getCell(rowIdx, colIdx);
                    // The month is padded to two digits, so month 3 prints as "03" before the
                    // slash and the year.
                    excelHDAgingReport.setCellValue(data.FleetExpMonth.ToString("00") + "/" + data.FleetExpYear.ToString());
                    excelHDAgingReport.setCellStyle(fontNrm12, leftTextFormat, true);
                    colIdx++;

                    excelHDAgingReport.getCell(rowIdx, colIdx);
                    excelHDAgingReport.setCellValue(data.SupNo.ToString("000"));
                    excelHDAgingReport.setCellStyle(fontNrm12, leftTextFormat, true);
                    colIdx++;

                    excelHDAgingReport.getCell(rowIdx, colIdx);
                    excelHDAgingReport.setCellValue(data.InvoiceDate.ToString(Constants.DateFormat));
                    excelHDAgingReport.setCellStyle(fontNrm12, leftTextFormat, true);
                    colIdx++;

                    excelHDAgingReport.getCell(rowIdx, colIdx);
                    excelHDAgingReport.setCellValue(StringUtil.amtToString(data.InvoiceDueAmt, true));
                    excelHDAgingReport.setCellStyle(fontNrm12, rightTextFormat, true);
                    colIdx++;

                    // The four ranges cover every integer, so exactly one bucket gets the amount.
                    // For example, 45 days falls in 31 to 60, and a negative age from a future
                    // date falls in 0 to 30.
                    if (NoOfDays < 31)
                    {
                        subTotal0_30 = subTotal0_30 + data.InvoiceDueAmt;
                        total0_30 = total0_30 + data.InvoiceDueAmt;
                        data.NoOfDays = NoOfDays;
                    }
                    else if (NoOfDays > 30 && NoOfDays < 61)
                    {
                        subTotal31_60 = subTotal31_60 + data.InvoiceDueAmt;
                        total31_60 = total31_60 + data.InvoiceDueAmt;
                        data.NoOfDays = NoOfDays;
                    }
                    else if (NoOfDays > 60 && NoOfDays < 91)
                    {
                        subTotal61_90 = subTotal61_90 + data.InvoiceDueAmt;
                        total61_90 = total61_90 + data.InvoiceDueAmt;
                        data.NoOfDays = NoOfDays;
                    }
                    else if (NoOfDays >= 91)
                    {
                        subTotal91Over = subTotal91Over + data.InvoiceDueAmt;
                        total91Over = total91Over + data.InvoiceDueAmt;
                        data.NoOfDays = NoOfDays;
                    }

                    excelHDAgingReport.getCell(rowIdx, colIdx);
                    // Each of the four bucket cells shows the amount only in the bucket that
                    // matches the row's age and "$0" in the other three, using the same limits as
                    // the branches above.
                    excelHDAgingReport.setCellValue(data.NoOfDays <= 30 ? StringUtil.amtToString(data.InvoiceDueAmt, true) : "$0");
                    excelHDAgingReport.setCellStyle(fontNrm12, rightTextFormat, true);
                    colIdx++;

                    excelHDAgingReport.getCell(rowIdx, colIdx);
                    excelHDAgingReport.setCellValue(data.NoOfDays > 30 && data.NoOfDays <= 60 ? StringUtil.amtToString(data.InvoiceDueAmt, true) : "$0");
                    excelHDAgingReport.setCellStyle(fontNrm12, rightTextFormat, true);
                    colIdx++;

                    excelHDAgingReport.getCell(rowIdx, colIdx);
                    excelHDAgingReport.setCellValue(data.NoOfDays > 60 && data.NoOfDays <= 90 ? StringUtil.amtToString(data.InvoiceDueAmt, true) : "$0");
                    excelHDAgingReport.setCellStyle(fontNrm12, rightTextFormat, true);
                    colIdx++;

                    excelHDAgingReport.getCell(rowIdx, colIdx);
                    excelHDAgingReport.setCellValue(data.NoOfDays >= 91 ? StringUtil.amtToString(data.InvoiceDueAmt, true) : "$0");
                    excelHDAgingReport.setCellStyle(fontNrm12, rightTextFormat, true);
                    // The column index goes back to 0 after the last bucket column, 9, ready for
                    // the next row.
                    colIdx = 0;

                    rowIdx++;
                    isFirst = false;
                    // Marks that the current account now has at least one printed row waiting for
                    // its subtotal.
                    pendingSubTotal = true;

                    // The subtotal row is written when the next input row belongs to a different
                    // account, or at the last input row. This relies on agingReportVOs being
                    // sorted by AccountNo. If an account's rows are not adjacent, that account
                    // gets more than one subtotal row. The check looks at the next raw input row,
                    // not the next printed one. So a skipped row that ends an account with a
                    // pending subtotal also comes here, and the subtotal row is still written.
                    subTotalCheck:
                    if (i == agingReportVOs.Count - 1 || agingReportVOs[i].AccountNo != agingReportVOs[i + 1].AccountNo)
                    {
                        // The subtotal row puts its label under Invoice Date in column 4 and the
                        // four bucket subtotals in columns 6 to 9, leaving the Amount Due column
                        // empty.
                        excelHDAgingReport.getCell(rowIdx, 4);
                        excelHDAgingReport.setCellValue("Sub Total:");
                        excelHDAgingReport.setCellStyle(fontBold12, leftTextFormat, true);

                        excelHDAgingReport.getCell(rowIdx, 6);
                        excelHDAgingReport.setCellValue(StringUtil.amtToString(subTotal0_30, true));
                        excelHDAgingReport.setCellStyle(fontBold12, rightTextFormat, true);

                        excelHDAgingReport.getCell(rowIdx, 7);
                        excelHDAgingReport.setCellValue(StringUtil.amtToString(subTotal31_60, true));
                        excelHDAgingReport.setCellStyle(fontBold12, rightTextFormat, true);

                        excelHDAgingReport.getCell(rowIdx, 8);
                        excelHDAgingReport.setCellValue(StringUtil.amtToString(subTotal61_90, true));
                        excelHDAgingReport.setCellStyle(fontBold12, rightTextFormat, true);

                        excelHDAgingReport.getCell(rowIdx, 9);
                        excelHDAgingReport.setCellValue(StringUtil.amtToString(subTotal91Over, true));
                        excelHDAgingReport.setCellStyle(fontBold12, rightTextFormat, true);

                        rowIdx++;
                        colIdx = 0;

                        // Clearing the subtotals and the pending flag here starts the next account
                        // from zero, so skipped rows of an account with no printed rows never
                        // produce a subtotal row.
                        subTotal0_30 = 0.00m;
                        subTotal31_60 = 0.00m;
                        subTotal61_90 = 0.00m;
                        subTotal91Over = 0.00m;
                        pendingSubTotal = false;
                    }

                    iLastAcctNbrIndex--;
                }

                // The grand total row follows directly after the last subtotal row, with its label
                // merged over columns 3 and 4.
                excelHDAgingReport.getCell(rowIdx, 3);
                excelHDAgingReport.setCellValue("Total Amount Due:");
                 CellRangeAddress cra3 = excelHDAgingReport.mergeCell(rowIdx, 3, rowIdx, 4);
                excelHDAgingReport.setCellStyleToMergedCell(cra3, fontBold12, rightTextFormat, true);

                excelHDAgingReport.getCell(rowIdx, 5);
                // The Amount Due total is the sum over the kept rows and is left blank when every
                // row was skipped or the input was empty.
                excelHDAgingReport.setCellValue(lst.Count > 0 ? StringUtil.amtToString(lst.Sum(a => (a.InvoiceDueAmt)), true) : "");
                excelHDAgingReport.setCellStyle(fontBold12, rightTextFormat, true);

                excelHDAgingReport.getCell(rowIdx, 6);
                // The bucket totals are blank only when the input list is empty, so when every row
                // was skipped they show zero amounts while the Amount Due cell stays blank.
                excelHDAgingReport.setCellValue(agingReportVOs.Count > 0 ? StringUtil.amtToString(total0_30, true) : "");
                excelHDAgingReport.setCellStyle(fontBold12, rightTextFormat, true);

                excelHDAgingReport.getCell(rowIdx, 7);
                excelHDAgingReport.setCellValue(agingReportVOs.Count > 0 ? StringUtil.amtToString(total31_60, true) : "");
                excelHDAgingReport.setCellStyle(fontBold12, rightTextFormat, true);

                excelHDAgingReport.getCell(rowIdx, 8);
                excelHDAgingReport.setCellValue(agingReportVOs.Count > 0 ? StringUtil.amtToString(total61_90, true) : "");
                excelHDAgingReport.setCellStyle(fontBold12, rightTextFormat, true);

                excelHDAgingReport.getCell(rowIdx, 9);
                excelHDAgingReport.setCellValue(agingReportVOs.Count > 0 ? StringUtil.amtToString(total91Over, true) : "");
                excelHDAgingReport.setCellStyle(fontBold12, rightTextFormat, true);

                // The workbook is written only after all rows are in place; any exception before
                // this point means no file is saved.
                excelHDAgingReport.saveFile(saveFile + fileName);

            }
            catch (Exception exp)
            {
                // Any failure, including a null input list, a missing supplement or a null session
                // context, is logged and rethrown wrapped in a new exception with the original
                // kept as inner, so no path is returned.
                logger.fatal("Exception in ftaGenerateReportReport.generateAgingReportInExcel():" + exp.Message, exp);
                throw new Exception("Exception in ftaGenerateReportReport.generateAgingReportInExcel():" + exp.Message, exp);
            }

            logger.debug("Exiting GenerateReportReport.generateAgingReportInExcel()");

            // The returned path is the same concatenation used for the save.
            return saveFile + fileName;
        }
    }
}
