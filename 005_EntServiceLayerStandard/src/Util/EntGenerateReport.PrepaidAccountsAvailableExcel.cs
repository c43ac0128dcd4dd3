/*
 * Builds an Excel report of prepaid escrow credit balances grouped by escrow pay type, with a
 * subtotal per type and a grand total, and returns the generated file name. The method builds a
 * timestamped file name, opens a sheet through ExcelFileUtility, and sets up cell formats and
 * fonts. For each ReportInfo row it then writes title rows, a column-header row, the detail rows
 * for each pay type and the total rows. A single row counter, nRow, moves down after each block so
 * the blocks stack without overlap. Any failure is logged and rethrown wrapped in a new Exception.
 */
#region Packages

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using static ExcelUtility.Excel.BaseExcelFileUtility;
using NPOI.SS.Util;

#endregion

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {

        /// <summary>
        /// Reads the "ReportInfo" and "PrePaid_Account" tables from ds and uses context only for
        /// the user id in the file name; the return value is the same name the workbook was saved
        /// under.
        /// </summary>
        private String generatePrepaidAccountsAvailableInExcel(DataSet ds, SessionContext context)
        {
            logger.debug("Entering EntGenerateReport.generatePrepaidAccountsForExcel()");
            AppErrors errList = new AppErrors();
            String strRptFile = string.Empty;
            string strRptFileName = Constants.ReportFolderPath.Enterprise.AvailableEscrowPdf;
            string strRptFilePath = string.Empty;
            string strTimeDate = string.Empty;
            // Including milliseconds keeps the names of two runs in the same second apart.
            strTimeDate = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            strRptFilePath = strRptFileName + "Available_" + PayTypedESC.ESCROW_NAME + strTimeDate;
            // The resulting name is used both as the save target and as the return value.
            strRptFile = AppUtil.getReportFileName(strRptFilePath, CredentialFileSuffix.XLS, context.UserId);
            

            try
            {
                ExcelFileUtility eu = new ExcelFileUtility(AppResources.lblavailableescrowreport);
                eu.InitializeSheet(AppResources.lblavailableescrowreport, true);

                CustomCellFormat leftAlign = new CustomCellFormat();
                leftAlign.HAlignment = HAlign.Left;
                leftAlign.VAlignment = VAlign.Center;

                CustomCellFormat rightAlign = new CustomCellFormat();
                rightAlign.HAlignment = HAlign.Right;
                rightAlign.VAlignment = VAlign.Center;

                CustomCellFormat centerAlign = new CustomCellFormat();
                centerAlign.HAlignment = HAlign.Center;
                centerAlign.VAlignment = VAlign.Center;
                // Only the centered format forces string data, so centered titles are stored as
                // text.
                centerAlign.DataFormat = CellDataFormat.STRING;

                CustomCellFormat dollarSign = new CustomCellFormat();
                dollarSign.HAlignment = HAlign.Right;
                dollarSign.VAlignment = VAlign.Center;
                // Right-aligned decimal format used for every amount cell, both detail and totals.
                dollarSign.DataFormat = CellDataFormat.DECIMAL;

                CustomFont boldFont = new CustomFont();
                boldFont.Bold = true;
                boldFont.FontSize = 10;
                boldFont.FontName = "Arial";

                CustomFont fixedWidthFont = new CustomFont();
                fixedWidthFont.Bold = false;
                fixedWidthFont.FontSize = 10;
                fixedWidthFont.FontName = "Arial";

                CustomFont boldFontTitle = new CustomFont();
                boldFontTitle.Bold = true;
                boldFontTitle.FontSize = 11;
                boldFontTitle.FontName = "Arial";

                // Nine columns, 0 through 8, are sized up front; the report itself writes data
                // only from column 2 onward.
                eu.setColumnWidth(0, 15);


                eu.setColumnWidth(1, 15);
                eu.setColumnWidth(2, 15);
                eu.setColumnWidth(3, 17);
                eu.setColumnWidth(4, 20);
                eu.setColumnWidth(5, 20);
                eu.setColumnWidth(6, 17);
                eu.setColumnWidth(7, 15);
                eu.setColumnWidth(8, 20);


                // Shared row cursor; every block below writes at nRow and then advances it by the
                // rows it used.
                int nRow = 1;
                // When this check fails, no content is written, but the file is still saved with
                // only column widths set.
                if ((ds.Tables["ReportInfo"] != null) && (ds.Tables["PrePaid_Account"].Rows.Count > 0))
                {
                    // Each ReportInfo row produces a complete report block, so several rows stack
                    // several reports on one sheet.
                    foreach (DataRow row in ds.Tables["ReportInfo"].Rows)
                    {
                        eu.getCell(nRow, 3);
                        eu.setCellValue(StringUtil.upperCase(AppResources.hdrReportHeader));
                        /* styling */
                        // merge - cell based on promotion of the title

                        int mergeCellColPosFrom = 6;
                        // By default the title merges columns 3 to 6 and the run date label and
                        // value go in columns 7 and 8. With BaseJuris "CT" the merge widens to
                        // columns 3 to 7 and the run date moves to columns 8 and 9.
                        int mergeCellColPosTo = 7;
                        if(StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris,"CT"))
                        {
                            mergeCellColPosFrom = 7;
                            mergeCellColPosTo = 8;
                        }
                        CellRangeAddress titleMerge = eu.mergeCell(nRow, 3, nRow, mergeCellColPosFrom);
                        eu.setCellStyleToMergedCell(titleMerge, boldFontTitle, centerAlign, true);
                        nRow++;
                        // enterprise header
                        eu.getCell(nRow, 3);
                        // Any " IRP" text is removed from the subtitle before it is upper-cased.
                        eu.setCellValue(StringUtil.upperCase(AppResources.lblSubTitle.Replace(" IRP","")));
                        CellRangeAddress enterpriseHeader = eu.mergeCell(nRow, 3, nRow, mergeCellColPosFrom);
                        eu.setCellStyleToMergedCell(enterpriseHeader, boldFontTitle, centerAlign, true);

                        // run date
                        eu.getCell(nRow, mergeCellColPosTo);
                        // The run date sits on the subtitle row, just right of the merged subtitle
                        // range.
                        eu.setCellValue((AppResources.lblRunDate + AppResources.lblcolon).Trim());
                        eu.setCellStyle(boldFont, rightAlign, true);
                        eu.getCell(nRow, mergeCellColPosTo + 1);
                        eu.setCellValue((StringUtil.DateToString(DateTime.Now)));
                        eu.setCellStyle(fixedWidthFont, leftAlign, true);

                        
                        // Adding 3 leaves two empty rows between the run date and the report-type
                        // title.
                        nRow = nRow + 3;
                        // enterprise refund type
                        eu.getCell(nRow, 3);
                        eu.setCellValue("ENETERPRISE - " + AppResources.lblavailableescrowreport.ToUpper());
                        CellRangeAddress EscrowRefundType = eu.mergeCell(nRow, 3, nRow, mergeCellColPosFrom);
                        eu.setCellStyleToMergedCell(EscrowRefundType, boldFontTitle, centerAlign, true);

                        nRow++;
                        // Current date
                        eu.getCell(nRow, 3);
                        eu.setCellValue((AppResources.lblCurrentDate + AppResources.lblcolon));
                        eu.setCellStyle(boldFont, rightAlign, true);
                        eu.getCell(nRow, 4);
                        eu.setCellValue(row.Field<string>("FromDate"));
                        eu.setCellStyle(fixedWidthFont, leftAlign, true);

                        // escrow refund type
                        eu.getCell(nRow, 5);
                        eu.setCellValue((AppResources.lblEscrowRefundType + AppResources.lblcolon));
                        eu.setCellStyle(boldFont, rightAlign, true);
                        eu.getCell(nRow, 6);
                        // Only the first PrePaid_Account row supplies the refund type shown in the
                        // header, even when the table holds several types.
                        eu.setCellValue(ds.Tables["PrePaid_Account"].Rows[0].Field<string>("ESCROW_PAY_TYPE"));
                        eu.setCellStyle(fixedWidthFont, leftAlign, true);

                        nRow += 2; // Leaving a blank row
                        eu.getCell(nRow, 3);
                        eu.setCellValue(AppResources.lblAccountNo);
                        eu.setCellStyle(boldFont, leftAlign, true);
                        eu.getCell(nRow, 4);
                        eu.setCellValue(AppResources.lblAvailableBalance);
                        eu.setCellStyle(boldFont, leftAlign, true);
                        eu.getCell(nRow, 5);
                        eu.setCellValue(AppResources.lblTransactionDate);
                        eu.setCellStyle(boldFont, leftAlign, false);
                        eu.getCell(nRow, 6);
                        eu.setCellValue(AppResources.lbluseridnew);
                        eu.setCellStyle(boldFont, leftAlign, false);

                        nRow++;
                        // Start row for Data
                        List<decimal> subtotal = new List<decimal>();
                        decimal total = 0.00M;

                        // Types are taken from the data itself, so only types with rows get a
                        // section; differently cased spellings of one type share a section.
                        foreach (string escrowType in ds.Tables["PrePaid_Account"].AsEnumerable().Select(a => a.Field<string>("ESCROW_PAY_TYPE")).Distinct(StringComparer.OrdinalIgnoreCase))
                        {
                            decimal subTotal = 0.00M;
                            // Rows are matched to the distinct type ignoring case, and types are
                            // made distinct ignoring case too, so each row is collected and
                            // added to the grand total once. CopyToDataTable throws on an
                            // empty sequence, but each type comes from the table itself, so at
                            // least one row always matches.
                            DataTable copyTable = ds.Tables["PrePaid_Account"].AsEnumerable().Where(b => StringUtil.equalsIgnoreCase(b.Field<string>("ESCROW_PAY_TYPE"), escrowType)).OrderBy(a => a.Field<decimal?>("AmountDepositedSum")).CopyToDataTable();
                            // Rows in each section are sorted ascending by AmountDepositedSum, so
                            // rows with a null value come first.
                            foreach (DataRow detailsRow in copyTable.Rows)
                            {
                                // Only rows with a positive CR_AMT_CUR are written; zero or
                                // negative rows are left out of the sheet and of both totals.
                                if (StringUtil.ConvertToDecimal(detailsRow.Field<decimal?>("CR_AMT_CUR")) > 0)
                                {
                                    eu.getCell(nRow, 3);
                                    // A null AmountDepositedSum is written as 0.00 rather than as
                                    // an empty cell.
                                    eu.setCellValue((detailsRow.Field<decimal?>("AmountDepositedSum")==null)? (0.00M): detailsRow.Field<decimal>("AmountDepositedSum")); // Account No
                                    eu.setCellStyle(fixedWidthFont, leftAlign, true);
                                    eu.getCell(nRow, 4);
                                    eu.setCellValue((detailsRow.Field<decimal?>("CR_AMT_CUR") == null) ? (0.00M) : detailsRow.Field<decimal>("CR_AMT_CUR"));
                                    eu.setCellStyle(fixedWidthFont, dollarSign, true);
                                    // Only amounts printed in column 4 are added, so the subtotal
                                    // matches the rows above it.
                                    subTotal += StringUtil.ConvertToDecimal(detailsRow.Field<decimal?>("CR_AMT_CUR"));
                                    eu.getCell(nRow, 5);
                                    eu.setCellValue(StringUtil.isNotBlank(detailsRow.Field<string>("TRANS_DT")) ? detailsRow.Field<string>("TRANS_DT") : string.Empty);
                                    eu.setCellStyle(fixedWidthFont, leftAlign, true);
                                    eu.getCell(nRow, 6);
                                    eu.setCellValue(StringUtil.isNotBlank(detailsRow.Field<string>("LAST_UPD_USERID")) ? detailsRow.Field<string>("LAST_UPD_USERID") : string.Empty);
                                    eu.setCellStyle(fixedWidthFont, leftAlign, true);
                                    nRow++;
                                }
                            }
                            // The section's subtotal is added to the grand total even when its
                            // subtotal row is not printed.
                            total = total + subTotal;
                            // A type equal to the upper-cased "All" label gets no subtotal row,
                            // but its amounts still count in the grand total.
                            if (!StringUtil.equalsIgnoreCase(AppResources.lblAll.ToUpper(), copyTable.Rows[0].Field<string>("ESCROW_PAY_TYPE")))
                            {
                                eu.getCell(nRow, 2); // Row Total
                                // The label uses the text after the first hyphen: a type of
                                // "ESC-Cash" gives "Cash Total" followed by the colon label.
                                eu.setCellValue((copyTable.Rows[0].Field<string>("ESCROW_PAY_TYPE")).Split('-')[1] + " Total" + AppResources.lblcolon);
                                // Merging columns 2 and 3 lets the right-aligned label sit
                                // directly against the amount in column 4.
                                CellRangeAddress TotalTitle = eu.mergeCell(nRow, 2, nRow, 3);
                                eu.setCellStyleToMergedCell(TotalTitle, boldFont, rightAlign, true);
                                eu.getCell(nRow, 4); // Total Amount
                                eu.setCellValue(subTotal);
                                eu.setCellStyle(boldFont, dollarSign, true);
                                // Adding 2 leaves one blank row before the next section.
                                nRow += 2;
                            }
                        }
                        // Written once per ReportInfo row, after all sections, as the sum of every
                        // positive CR_AMT_CUR across all types.
                        eu.getCell(nRow, 2); //Grand Total Row
                        eu.setCellValue(("Total System Credit Balance" + AppResources.lblcolon));
                        CellRangeAddress TotalRow = eu.mergeCell(nRow, 2, nRow, 3);
                        eu.setCellStyleToMergedCell(TotalRow, boldFont,rightAlign, true);
                        eu.getCell(nRow, 4);
                        eu.setCellValue((total));
                        eu.setCellStyle(boldFont, dollarSign, true);

                        // Leaves a blank row before any following report block.
                        nRow += 2;
                    }
                }

                // Save File
                eu.saveFile(strRptFile);
              
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntGenerateReport.generatePrepaidAccountsForExcel():" + ((e == null) ? null : e.ToString()));
                // The original exception is kept as the inner exception, so the caller sees this
                // prefix plus the root message and never receives a file name.
                throw new Exception("Exception in EntGenerateReport.generatePrepaidAccountsForExcel():" + e.Message, e);
            }
            logger.debug("Ending EntGenerateReport.generatePrepaidAccountsForExcel()");
            // Reached only when the save succeeded.
            return strRptFile;
        }
    }
}
