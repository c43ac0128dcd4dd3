/*
 * Builds a one-sheet Excel report of closed payment batches by cash drawer from a DataSet, saves
 * it under a per-user file name and returns that path. For each ReportInfo row it writes a title
 * block with the run date, deposit date and office, then one row per FeeCodeDistribution drawer
 * with an optional adjustment row under it, then a totals footer and an adjustment-totals footer,
 * then a summary list for each AmountDecimal row with a side panel of deposit and deduction
 * figures. A single rowindex cursor, which only ever grows, decides where each section lands. Each
 * cell is written by calling getCell first and then setCellValue and setCellStyle, which take no
 * position, so that order must be kept. Column totals gathered in the drawer loop feed both
 * footers and the panel, and OffId, fromDate and adjTotalAmt carry header and footer values down
 * into the panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static ExcelUtility.Excel.BaseExcelFileUtility;
using Utility.Standard.Resources;
using Newtonsoft.Json;
using NPOI.SS.Util;
using EntServiceLayer.Standard.Util;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
         /// <summary>
         /// Writes the closed payment batch workbook and returns its path. It needs the tables
         /// ReportInfo, FeeCodeDistribution and AmountDecimal. The file is saved even when those
         /// guards skip every row, so callers always get a path to a workbook, which may hold only
         /// the empty sheet.
         /// </summary>
         private string GenerateExcelClosedPaymentBatchReport(DataSet ds, SessionContext context)
        {
            // The entry and exit debug lines bracket the whole method. When an exception occurs,
            // the exit line is never logged and the fatal line from the catch appears instead.
            logger.debug("Entering EntGenerateReport.generateExcelSummaryIntExtUserReport()");
            // OffId receives the Header3 value of the ReportInfo row being written and is printed
            // in the summary panel. If no ReportInfo row is read, it stays empty.
            string OffId = "";
            // adjTotalAmt is filled from FeeM when the footer runs and is printed under the
            // deposit-adjustment heading of the panel. Until the footer runs, it holds 0.
            decimal adjTotalAmt = 0;
            // fromDate keeps the FromDate text of the current ReportInfo row so that the panel's
            // deposit-date cell can repeat it after the header block has been passed.
            string fromDate="";
            // totalAmount is the sum of the PayAmount columns that the summary list adds up. It is
            // printed twice in each side panel.
            decimal totalAmount = 0.00M;
            AppErrors errorMessages = new AppErrors();
            // The folder and the file name are joined by plain string concatenation. No separator
            // is added here, so whatever the folder constant holds is put directly in front of the
            // name.
            string enterpriseReportPath = Constants.ReportFolderPath.Enterprise.ClosedPaymentBatch;
            string filePath = string.Empty;
            string reportFileName = string.Empty;
            // "HH" is the 24-hour clock, so runs made 12 hours apart get different time parts.
            reportFileName = enterpriseReportPath + "ENT_Deposit Summary by Cash Drawer_" + DateTime.Now.ToString("yyyyMMdd") + "_"+ DateTime.Now.ToString("HHmmssfff");
            // The time part carries milliseconds, so a run at 14:05:09.123 yields 140509123 and
            // two runs in the same second still get different names. The path returned here is
            // both where saveFile writes and the value the method returns.
            filePath = Constants.AppUtil.getReportFileName(reportFileName, CredentialFileSuffix.XLS, context.UserId);

            // Every step from creating the workbook to saving it runs inside this try. A missing
            // table or column, or a wrong column type, therefore ends in the catch below, and no
            // path is returned.
            try
            {
                // Create an excel workbook
                ExcelFileUtility excelHelper = new ExcelFileUtility(AppResources.hdrDailySummaryReport);
                // All later getCell calls write into the sheet set up here, which is labelled with
                // the lblPaymentBatch resource. The workbook itself was created with the
                // hdrDailySummaryReport resource.
                excelHelper.InitializeSheet(AppResources.lblPaymentBatch, true);

                // Set Cell properties
                CustomCellFormat hAlignLeft = new CustomCellFormat() { HAlignment = HAlign.Left, VAlignment = VAlign.Center };
                // hAlignRight is used for label cells such as the deposit-date and office labels
                // in column 0, so each label ends against its value in column 1.
                CustomCellFormat hAlignRight = new CustomCellFormat() { HAlignment = HAlign.Right, VAlignment = VAlign.Center };
                // hVAlignCenter adds the Text data format. It is used for the merged title lines
                // and for the header cells of the summary list and the panel.
                CustomCellFormat hVAlignCenter = new CustomCellFormat() { HAlignment = HAlign.Center, VAlignment = VAlign.Center, DataFormat = CellDataFormat.Text };
                // rtalignNumberMoney puts the Money data format on every amount cell. The decimals
                // written below are therefore formatted as money rather than as plain numbers.
                CustomCellFormat rtalignNumberMoney = new CustomCellFormat() { HAlignment = HAlign.Right, VAlignment = VAlign.Center, DataFormat = CellDataFormat.Money };

                //Set Font properties
                CustomFont fontV = new CustomFont() { Bold = true, FontName = "Arial", FontSize = 10 };
                // fontVBold has Bold set to false and is the font for data rows and values. fontV
                // is the bold one and marks labels, headers and footer rows.
                CustomFont fontVBold = new CustomFont() { Bold = false, FontName = "Arial", FontSize = 10 };
                // fontVSumBold is one point larger than the other two fonts and is used only on
                // the merged title, subtitle and Header1 lines.
                CustomFont fontVSumBold = new CustomFont() { Bold = true, FontName = "Arial", FontSize = 11 };

                //Set column widths for the sheet
                excelHelper.setColumnWidth(0, 25);
                excelHelper.setColumnWidth(1, 15);
                excelHelper.setColumnWidth(2, 15);
                excelHelper.setColumnWidth(3, 17);
                excelHelper.setColumnWidth(4, 17);
                excelHelper.setColumnWidth(5, 15);
                excelHelper.setColumnWidth(6, 17);
                excelHelper.setColumnWidth(7, 15);
                excelHelper.setColumnWidth(8, 20);
                excelHelper.setColumnWidth(9, 25);
                excelHelper.setColumnWidth(10, 20);
                excelHelper.setColumnWidth(11, 20);
                excelHelper.setColumnWidth(12, 20);
                excelHelper.setColumnWidth(13, 18);
                excelHelper.setColumnWidth(14, 20);

                // rowindex is the only row cursor and every update adds to it, so sections never
                // overlap as long as each step moves it past the rows it wrote. The side panel is
                // the one place that writes at rowindex minus an offset, reaching back into rows
                // already passed.
                int rowindex = 1;
                // FeeCodeDistribution must have rows for anything to be written. Row 0 stays empty
                // because rowindex starts at 1.
                if (ds.Tables["ReportInfo"] != null && ds.Tables["FeeCodeDistribution"].Rows.Count > 0)
                {
                    // If AmountDecimal has no rows, no sheet content is written at all, not even
                    // the drawer section.
                    if (ds.Tables["AmountDecimal"].Rows.Count > 0)
                    {
                        // A full block is written for each ReportInfo row: title, drawer table,
                        // footers and summary, stacked down the sheet. With two ReportInfo rows,
                        // the same drawer table appears twice, once under each header.
                        foreach (DataRow dr in ds.Tables["ReportInfo"].Rows)
                        {
                            //TITLE
                            excelHelper.getCell(rowindex, 3);
                            // The title text goes into column 3 before the merge. A merged region
                            // shows the content of its top-left cell, so the value has to sit in
                            // the cell where the region starts.
                            excelHelper.setCellValue(StringUtil.upperCase(AppResources.hdrReportHeader));
                            // count6 is the last column of the merged title cells, and count7 is
                            // the column of the run-date label. For CT both move one column to the
                            // right.
                            int count6 = 6;
                            int count7 = 7;
                           // Only For CT
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                            {
                                count6 = 7;
                                count7 = 8;

                            }
                            //Title Merge
                            CellRangeAddress region = excelHelper.mergeCell(rowindex, 3, rowindex, count6);
                            excelHelper.setCellStyleToMergedCell(region, fontVSumBold, hVAlignCenter, true);
                            // The subtitle shares the next row with the run-date label and its
                            // value on the right.
                            rowindex++;

                            excelHelper.getCell(rowindex, 3);
                            // The subtitle drops " IRP" so the title suits this enterprise report.
                            excelHelper.setCellValue(StringUtil.upperCase(AppResources.lblSubTitle.Replace(" IRP", "")));
                            // The subtitle uses the same merge end as the title, so both lines
                            // stay centred over the same columns in either layout.
                            CellRangeAddress region0 = excelHelper.mergeCell(rowindex, 3, rowindex, count6);
                            excelHelper.setCellStyleToMergedCell(region0, fontVSumBold, hVAlignCenter, true);

                            // The run-date label goes in count7, one column right of the merge
                            // end, and its value goes in count7 + 1. That is columns 7 and 8 by
                            // default and columns 8 and 9 for CT, so the label never falls inside
                            // the merged title cells.
                            excelHelper.getCell(rowindex, count7);
                            // Trim removes any leading or trailing spaces from the joined label
                            // and colon before the text is written.
                            excelHelper.setCellValue((AppResources.lblRunDate + AppResources.lblcolon).Trim());
                            excelHelper.setCellStyle(fontV, hAlignRight, true);

                            excelHelper.getCell(rowindex, count7 + 1);
                            // The run date is the current time as formatted by
                            // StringUtil.DateToString. It is independent of the deposit date,
                            // which comes from the data.
                            excelHelper.setCellValue(StringUtil.DateToString(DateTime.Now));
                            excelHelper.setCellStyle(fontVBold, hAlignLeft, true);
                            // Skips two blank rows before the Header1 line.
                            rowindex = rowindex + 3;

                            //Second Row
                            excelHelper.getCell(rowindex, 3);
                            // Header1 is written as the data holds it and centred across the same
                            // merged columns as the title.
                            excelHelper.setCellValue(dr.Field<string>("Header1"));
                            CellRangeAddress region1 = excelHelper.mergeCell(rowindex, 3, rowindex, count6);
                            excelHelper.setCellStyleToMergedCell(region1, fontVSumBold, hVAlignCenter, true);
                            // Moving two rows leaves one blank row between the Header1 line and
                            // the deposit-date line.
                            rowindex = rowindex + 2;

                            excelHelper.getCell(rowindex, 0);
                            // Each header pair puts a right-aligned label in column 0 and a
                            // left-aligned value in column 1, so label and value meet at the
                            // column border.
                            excelHelper.setCellValue(AppResources.lblDepoDate + AppResources.lblcolon);
                            excelHelper.setCellStyle(fontV, hAlignRight, true);

                            excelHelper.getCell(rowindex, 1);
                            // Field<string> reads FromDate as text, so it is printed exactly as
                            // stored. If the column holds another type, the cast throws and the
                            // catch below takes over.
                            excelHelper.setCellValue(dr.Field<string>("FromDate"));
                            excelHelper.setCellStyle(fontV, hAlignLeft, true);

                            // The office line comes directly under the deposit-date line, with no
                            // gap.
                            rowindex++;
                            excelHelper.getCell(rowindex, 0);
                            excelHelper.setCellValue(AppResources.lblOfficeId + AppResources.lblcolon);
                            excelHelper.setCellStyle(fontV, hAlignRight, true);

                            excelHelper.getCell(rowindex, 1);
                            // Header3 is the office value printed here, and it is also kept for
                            // the summary panel below.
                            excelHelper.setCellValue(dr.Field<string>("Header3"));
                            excelHelper.setCellStyle(fontV, hAlignLeft, true);
                            // These values are kept for the summary side panel written later. With
                            // several ReportInfo rows, the most recent row's values are used.
                            OffId = dr.Field<string>("Header3");
                            fromDate= dr.Field<string>("FromDate");
                            // Moving two rows leaves one blank row before the drawer table's
                            // header row.
                            rowindex = rowindex + 2;

                            // First Row As Header 
                            excelHelper.getCell(rowindex, 0);
                            // This header row labels columns 0 to 15. Each label's column must
                            // match the column where the drawer rows and both footers write the
                            // matching amount, or headings and figures will no longer line up.
                            excelHelper.setCellValue(AppResources.lblCashDrawerId);
                            excelHelper.setCellStyle(fontV, hAlignRight, true);

                            excelHelper.getCell(rowindex, 1);
                            // The labels come from AppResources, so their text can change through
                            // the resources while the column layout here stays the same.
                            excelHelper.setCellValue(AppResources.CashDrawerCashUs);
                            excelHelper.setCellStyle(fontV, hAlignLeft, true);

                            excelHelper.getCell(rowindex, 2);
                            excelHelper.setCellValue(AppResources.CashDrawerCheck);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);

                            excelHelper.getCell(rowindex, 3);
                            excelHelper.setCellValue(AppResources.lblCashiercheck);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);

                            excelHelper.getCell(rowindex, 4);
                            excelHelper.setCellValue(AppResources.CashDrawerCC);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);

                            excelHelper.getCell(rowindex, 5);
                            excelHelper.setCellValue(AppResources.ECHEQUE);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);


                            excelHelper.getCell(rowindex, 6);
                            excelHelper.setCellValue(AppResources.Wire_Transfer);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);


                            excelHelper.getCell(rowindex, 7);
                            excelHelper.setCellValue(AppResources.Prepaid);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);


                            excelHelper.getCell(rowindex, 8);
                            excelHelper.setCellValue(AppResources.Tax_Commission);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);

                            excelHelper.getCell(rowindex, 9);
                            excelHelper.setCellValue(AppResources.lblEnterpriseEscrow);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);

                            excelHelper.getCell(rowindex, 10);
                            excelHelper.setCellValue(AppResources.Credit_Card_Internal);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);

                            excelHelper.getCell(rowindex, 11);
                            excelHelper.setCellValue(AppResources.lblCreditCardVoucher);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);

                            excelHelper.getCell(rowindex, 12);
                            excelHelper.setCellValue(AppResources.lblRemainingBalance);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);

                            excelHelper.getCell(rowindex, 13);
                            excelHelper.setCellValue(AppResources.lblVendorPaid);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);

                            excelHelper.getCell(rowindex, 14);
                            excelHelper.setCellValue(AppResources.lblTotal);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);

                            // Column 15 is the last column of the table. Drawer rows fill it from
                            // TotalReconcileAdjustAmt and adjustment rows fill it from
                            // PayTypeUs16.
                            excelHelper.getCell(rowindex, 15);
                            excelHelper.setCellValue(AppResources.lblAdjAmt);
                            excelHelper.setCellStyle(fontV, hAlignLeft, false);

                            // The first drawer row comes directly under the header row, with no
                            // gap.
                            rowindex = rowindex + 1;

                            // For Creating Totals
                            decimal totUSDue = 0.00M,
                                totIftaDue = 0.00M,
                                total4 = 0.00M, checkedTotal1 = 0.00M, escrowChecktotal = 0.00M, ecCheckTotal = 0.00M, ccTotal = 0.00M, total7 = 0.00M,
                                total8 = 0.00M, total9 = 0.00M, total12 = 0.00M, total13 = 0.00M, escrowTotal = 0.00M,
                                totCashAdj = 0.00M, totUSDueAdj = 0.00M, totCheckDueAdj = 0.00M, totCertDueAdj = 0.00M,
                                totIftaDueAdj = 0.00M, totEcheckAdj = 0.00M,
                                totCCAdj = 0.00M, escrowCheckAdj = 0.00M, escrowIrpCheckAdj = 0.00M,
                                total2 = 0.00M, total3 = 0.00M,
                                totvendorpaid = 0.00M, totRemainingBalance = 0.00M, totAmount15 = 0.00M, prepaidTotal = 0.00M, townFeesAdj = 0.00M, lpgescrowTotal = 0.00M;
                            List<decimal> adjTotalDecimalList = new List<decimal>();


                            // Every ReportInfo row lists every FeeCodeDistribution row again. The
                            // column totals above are declared inside the ReportInfo loop, so they
                            // start again from zero for each header block.
                            foreach (DataRow dr5 in ds.Tables["FeeCodeDistribution"].Rows)
                            {


                                // CashDrId is read as a string and right-aligned in column 0,
                                // under the right-aligned drawer-id header.
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(dr5.Field<string>("CashDrId"));
                                excelHelper.setCellStyle(fontVBold, hAlignRight, true);

                                excelHelper.getCell(rowindex, 1);
                                // A null amount is shown as 0.00, so every drawer row has a value
                                // in each money column.
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs1") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs1"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);
                                // Each column total is built from the same field that is shown,
                                // passed through StringUtil.ConvertToDecimal. For example, two
                                // drawers with 50.00 and 25.25 in PayTypeUs1 leave checkedTotal1
                                // at 75.25 for the footer.
                                checkedTotal1 = checkedTotal1 + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs1"));
                                adjTotalDecimalList.Add(checkedTotal1);

                                excelHelper.getCell(rowindex, 2);
                                // Columns 2 to 13 repeat one pattern: show the PayTypeUs field for
                                // that column and add it to one accumulator. The accumulator names
                                // do not follow the column numbers, so the pairing is fixed only
                                // by these lines, and the footer must use the same pairing.
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs2") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs2"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                total2 = total2 + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs2"));

                                excelHelper.getCell(rowindex, 3);
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs3") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs3"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                total3 = total3 + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs3"));

                                excelHelper.getCell(rowindex, 4);
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs4") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs4"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                // PayTypeUs4 feeds escrowChecktotal. The summary panel negates
                                // this total as one of the four card and e-cheque deductions.
                                escrowChecktotal = escrowChecktotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs4"));

                                excelHelper.getCell(rowindex, 5);
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs5") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs5"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                // ecCheckTotal, from PayTypeUs5 in column 5, is another of the
                                // deductions negated in the panel.
                                ecCheckTotal = ecCheckTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs5"));

                                excelHelper.getCell(rowindex, 6);
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs6") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs6"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                // totUSDue collects PayTypeUs6 for column 6. It is used only on
                                // the totals footer.
                                totUSDue = totUSDue + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs6"));

                                excelHelper.getCell(rowindex, 7);
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs7") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs7"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                // prepaidTotal collects PayTypeUs7 for column 7. It appears on the
                                // totals footer but not in the summary panel.
                                prepaidTotal = prepaidTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs7"));

                                excelHelper.getCell(rowindex, 8);
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs8") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs8"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                total8 = total8 + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs8"));

                                excelHelper.getCell(rowindex, 9);
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs9") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs9"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                // escrowTotal, from PayTypeUs9, is the figure the panel negates on
                                // its account-credit line. It is also subtracted from the panel's
                                // net total.
                                escrowTotal = escrowTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs9"));

                                excelHelper.getCell(rowindex, 10);
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs10") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs10"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                // totIftaDue, from PayTypeUs10 in column 10, is one of the
                                // deductions negated in the panel.
                                totIftaDue = totIftaDue + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs10"));

                                excelHelper.getCell(rowindex, 11);
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs11") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs11"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                // total4, from PayTypeUs11 in column 11, is the fourth of the
                                // deductions negated in the panel.
                                total4 = total4 + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs11"));

                                excelHelper.getCell(rowindex, 12);
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs12") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs12"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                // lpgescrowTotal collects PayTypeUs12 for column 12. It is used
                                // only on the totals footer.
                                lpgescrowTotal = lpgescrowTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs12"));

                                excelHelper.getCell(rowindex, 13);
                                excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs13") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs13"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                total13 = total13 + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs13"));

                                excelHelper.getCell(rowindex, 14);
                                // TotalAmountDue is taken from the data as given and is not
                                // computed here from columns 1 to 13. If the data's parts and
                                // total disagree, the sheet shows them disagreeing.
                                excelHelper.setCellValue(dr5.Field<decimal?>("TotalAmountDue") == null ? 0.00M : dr5.Field<decimal>("TotalAmountDue"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                total7 = total7 + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("TotalAmountDue"));

                                excelHelper.getCell(rowindex, 15);
                                excelHelper.setCellValue(dr5.Field<decimal?>("TotalReconcileAdjustAmt") == null ? 0.00M : dr5.Field<decimal>("TotalReconcileAdjustAmt"));
                                // total12 collects TotalReconcileAdjustAmt and becomes the totals
                                // footer's column 15 value.
                                total12 = total12 + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("TotalReconcileAdjustAmt"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                // After the drawer row, rowindex points at the next free row.
                                // Either the next drawer row or the gap before an adjustment row
                                // starts there.
                                rowindex = rowindex + 1;
                                // An adjustment row is written only when at least one of these
                                // columns is above zero. Values that are null, zero or negative do
                                // not count, so a drawer whose adjustments are all negative gets
                                // no adjustment row. TotalAmountDue is part of this test, so any
                                // drawer with a positive total due also gets an adjustment row.
                                if (
                                    (dr5.Field<decimal?>("CashAdj")==null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CashAdj"))<=0) &&
                                    (dr5.Field<decimal?>("CheckAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CheckAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("CertifiedCheckAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CertifiedCheckAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("IftaEscrowAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("IftaEscrowAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("LPGEscrow") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("LPGEscrow"))<= 0) &&
                                    (dr5.Field<decimal?>("EcheckAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("EcheckAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("CCAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CCAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("EntEscrowAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("EntEscrowAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("IrpEscrowAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("IrpEscrowAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("TotalAmountDue") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("TotalAmountDue"))<= 0) &&
                                    (dr5.Field<decimal?>("CreditCardIntAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CreditCardIntAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("TaxCommAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("TaxCommAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("WireTransferAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("WireTransferAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("RemainingBalanceAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("RemainingBalanceAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("CreditCardVouchAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CreditCardVouchAdj"))<= 0) &&
                                    (dr5.Field<decimal?>("PayTypeUs16") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs16"))<= 0) &&
                                    (dr5.Field<decimal?>("PayTypeUs15") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs15"))<= 0) &&
                                    (dr5.Field<decimal?>("ACHAdj") == null || StringUtil.ConvertToDecimal(dr5.Field<decimal?>("ACHAdj"))<= 0)
                                    )
                                {
                                   
                                }
                                else
                                {
                                    // This leaves one blank row between the drawer row and its
                                    // adjustment row. The +2 at the end of the block leaves a
                                    // blank row after it.
                                    rowindex++;
                                    // AdjTotal sums this drawer's adjustment columns 1 to 13 for
                                    // the total column. For example, CashAdj 10.00 and CCAdj -2.50
                                    // give 7.50. PayTypeUs16 in column 15 is not part of this sum.
                                    decimal AdjTotal = 0.00M;                                        
                                    // The adjustment row reuses the table's columns but fills them
                                    // from the *Adj fields. Some fields in the test above, such as
                                    // CertifiedCheckAdj, LPGEscrow, IrpEscrowAdj and PayTypeUs15,
                                    // are not written in this row, so a row can appear whose shown
                                    // values are all zero.
                                    excelHelper.getCell(rowindex, 0);
                                    // The label is the fixed text "Adjustment" rather than a
                                    // resource. It takes the money style like the amount cells
                                    // beside it.
                                    excelHelper.setCellValue("Adjustment");
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);

                                    excelHelper.getCell(rowindex, 1);
                                    // Each adjustment value is added twice: once to its column
                                    // accumulator for the adjustment footer, and once to AdjTotal
                                    // for this row's column 14.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("CashAdj") == null ? 0.00M : dr5.Field<decimal>("CashAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    totCashAdj = totCashAdj + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CashAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CashAdj"));

                                    excelHelper.getCell(rowindex, 2);
                                    // CheckAdj goes in column 2 and into totCheckDueAdj.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("CheckAdj") == null ? 0.00M : dr5.Field<decimal>("CheckAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    totCheckDueAdj = totCheckDueAdj + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CheckAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CheckAdj"));

                                    excelHelper.getCell(rowindex, 3);
                                    // Column 3 shows IftaEscrowAdj, while the drawer row above
                                    // shows PayTypeUs3 in that column. Under each heading, the
                                    // adjustment fields follow their own mapping.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("IftaEscrowAdj") == null ? 0.00M : dr5.Field<decimal>("IftaEscrowAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    totIftaDueAdj = totIftaDueAdj + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("IftaEscrowAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("IftaEscrowAdj"));

                                    excelHelper.getCell(rowindex, 4);
                                    // CCAdj goes in column 4 and into totCCAdj.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("CCAdj") == null ? 0.00M : dr5.Field<decimal>("CCAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    totCCAdj = totCCAdj + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CCAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CCAdj"));

                                    excelHelper.getCell(rowindex, 5);
                                    // EcheckAdj goes in column 5 and into totEcheckAdj.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("EcheckAdj") == null ? 0.00M : dr5.Field<decimal>("EcheckAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    totEcheckAdj = totEcheckAdj + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("EcheckAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("EcheckAdj"));

                                    excelHelper.getCell(rowindex, 6);
                                    // WireTransferAdj goes in column 6 and into totUSDueAdj, the
                                    // adjustment footer's column 6 value.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("WireTransferAdj") == null ? 0.00M : dr5.Field<decimal>("WireTransferAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    totUSDueAdj = totUSDueAdj + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("WireTransferAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("WireTransferAdj"));

                                    excelHelper.getCell(rowindex, 7);
                                    // PrePaymentAdj goes in column 7 and into townFeesAdj. It is
                                    // not one of the fields tested above, so a positive value here
                                    // alone does not create an adjustment row.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("PrePaymentAdj") == null ? 0.00M : dr5.Field<decimal>("PrePaymentAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    townFeesAdj = townFeesAdj + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PrePaymentAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PrePaymentAdj"));

                                    excelHelper.getCell(rowindex, 8);
                                    // TaxCommAdj goes in column 8 and into total9, which the
                                    // adjustment footer prints in column 8.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("TaxCommAdj") == null ? 0.00M : dr5.Field<decimal>("TaxCommAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    total9 = total9 + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("TaxCommAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("TaxCommAdj"));

                                    excelHelper.getCell(rowindex, 9);
                                    // EntEscrowAdj goes in column 9 and into totCertDueAdj.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("EntEscrowAdj") == null ? 0.00M : dr5.Field<decimal>("EntEscrowAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    totCertDueAdj = totCertDueAdj + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("EntEscrowAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("EntEscrowAdj"));

                                    excelHelper.getCell(rowindex, 10);
                                    // CreditCardIntAdj goes in column 10 and into
                                    // escrowIrpCheckAdj.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("CreditCardIntAdj") == null ? 0.00M : dr5.Field<decimal>("CreditCardIntAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    escrowIrpCheckAdj = escrowIrpCheckAdj + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CreditCardIntAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CreditCardIntAdj"));

                                    excelHelper.getCell(rowindex, 11);
                                    // CreditCardVouchAdj goes in column 11 and into
                                    // escrowCheckAdj.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("CreditCardVouchAdj") == null ? 0.00M : dr5.Field<decimal>("CreditCardVouchAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    escrowCheckAdj = escrowCheckAdj + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CreditCardVouchAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("CreditCardVouchAdj"));
                                    excelHelper.getCell(rowindex, 12);
                                    // RemainingBalanceAdj goes in column 12 and into ccTotal.
                                    // ccTotal appears only on the adjustment footer, not in the
                                    // summary panel.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("RemainingBalanceAdj") == null ? 0.00M : dr5.Field<decimal>("RemainingBalanceAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    ccTotal = ccTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("RemainingBalanceAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("RemainingBalanceAdj"));

                                    excelHelper.getCell(rowindex, 13);
                                    // ACHAdj is one of the fields tested above, so a positive ACH
                                    // adjustment alone is enough to create this row.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("ACHAdj") == null ? 0.00M : dr5.Field<decimal>("ACHAdj"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    // ACHAdj feeds totvendorpaid, shown in the footer cell in
                                    // column 13.
                                    totvendorpaid = totvendorpaid + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("ACHAdj"));
                                    AdjTotal = AdjTotal + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("ACHAdj"));

                                    excelHelper.getCell(rowindex, 14);
                                    // AdjTotal is this row's counterpart to TotalAmountDue. For
                                    // example, if only WireTransferAdj 5.00 and TaxCommAdj 1.25
                                    // hold values, column 14 shows 6.25.
                                    excelHelper.setCellValue(AdjTotal);
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    // Summing each drawer's AdjTotal yields the total-column
                                    // figure on the adjustment footer row.
                                    totRemainingBalance = totRemainingBalance + AdjTotal;


                                    excelHelper.getCell(rowindex, 15);
                                    // PayTypeUs16 goes in column 15 and into totAmount15. It is
                                    // kept out of AdjTotal.
                                    excelHelper.setCellValue(dr5.Field<decimal?>("PayTypeUs16") == null ? 0.00M : dr5.Field<decimal>("PayTypeUs16"));
                                    excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);
                                    totAmount15 = totAmount15 + StringUtil.ConvertToDecimal(dr5.Field<decimal?>("PayTypeUs16"));
                                    rowindex = rowindex + 2;
                                }

                            }

                            // This is always true here, because the outer guard already requires
                            // rows. The footer is therefore written for every header block.
                            if (ds.Tables["FeeCodeDistribution"].Rows.Count > 0)
                            {
                                // FeeM is read only from the first distribution row, whatever the
                                // number of drawers.
                                DataRow drFooter = ds.Tables["FeeCodeDistribution"].Rows[0];

                                // The +1 leaves one blank row before the totals footer. For
                                // example, if the last drawer row is row 12 with no adjustment,
                                // rowindex is 13 and the footer goes in row 14. With an adjustment
                                // row in row 14, rowindex reaches 16 and the footer goes in row
                                // 17.
                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                // This footer row sums drawer rows only. Adjustment values are
                                // totalled on the next row.
                                excelHelper.setCellValue(AppResources.lblTotal + AppResources.lblcolon);
                                excelHelper.setCellStyle(fontV, hAlignRight, true);


                                excelHelper.getCell(rowindex, 1);
                                // Each footer value goes back to the column its accumulator was
                                // fed from. For example, escrowChecktotal, gathered from column 4,
                                // is printed in column 4.
                                excelHelper.setCellValue(checkedTotal1);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, true);


                                excelHelper.getCell(rowindex, 2);
                                excelHelper.setCellValue(total2);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                // In this footer, each getCell sits at the end of the previous
                                // pair and selects the next column, and the setCellValue after the
                                // blank lines writes into that cell.
                                excelHelper.getCell(rowindex, 3);


                                excelHelper.setCellValue(total3);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 4);


                                excelHelper.setCellValue(escrowChecktotal);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 5);


                                excelHelper.setCellValue(ecCheckTotal);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 6);


                                excelHelper.setCellValue(totUSDue);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 7);


                                excelHelper.setCellValue(prepaidTotal);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 8);


                                excelHelper.setCellValue(total8);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 9);


                                excelHelper.setCellValue(escrowTotal);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 10);


                                excelHelper.setCellValue(totIftaDue);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 11);


                                excelHelper.setCellValue(total4);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 12);


                                excelHelper.setCellValue(lpgescrowTotal);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 13);


                                excelHelper.setCellValue(total13);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 14);


                                // total7 is the sum of the TotalAmountDue values from the drawer
                                // rows.
                                excelHelper.setCellValue(total7);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 15);


                                excelHelper.setCellValue(total12);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                // The adjustment footer comes directly under the totals footer,
                                // with no gap.
                                rowindex = rowindex + 1;


                                excelHelper.getCell(rowindex, 0);
                                // These totals include only drawers that got an adjustment row,
                                // because the adjustment accumulators are added to only inside the
                                // else branch above.
                                excelHelper.setCellValue(AppResources.lblAdjTotalAmt + AppResources.lblcolon);
                                excelHelper.setCellStyle(fontV, hAlignRight, true);


                                excelHelper.getCell(rowindex, 1);
                                // totCashAdj, the sum of CashAdj, goes in column 1, matching where
                                // CashAdj was shown.
                                excelHelper.setCellValue(totCashAdj);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, true);


                                excelHelper.getCell(rowindex, 2);
                                excelHelper.setCellValue(totCheckDueAdj);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 3);


                                excelHelper.setCellValue(totIftaDueAdj);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 4);


                                // totCCAdj from CCAdj goes in column 4, matching the adjustment
                                // rows.
                                excelHelper.setCellValue(totCCAdj);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 5);


                                excelHelper.setCellValue(totEcheckAdj);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 6);


                                excelHelper.setCellValue(totUSDueAdj);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 7);


                                excelHelper.setCellValue(townFeesAdj);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 8);


                                // total9 from TaxCommAdj goes in column 8.
                                excelHelper.setCellValue(total9);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 9);


                                excelHelper.setCellValue(totCertDueAdj);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 10);


                                // escrowIrpCheckAdj from CreditCardIntAdj goes in column 10.
                                excelHelper.setCellValue(escrowIrpCheckAdj);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 11);


                                excelHelper.setCellValue(escrowCheckAdj);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 12);


                                excelHelper.setCellValue(ccTotal);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 13);


                                excelHelper.setCellValue(totvendorpaid);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 14);


                                // totRemainingBalance is the sum of every row's AdjTotal, so it
                                // equals the sum of the thirteen adjustment column totals on this
                                // row. For example, column totals of 10.00 and -2.50 with the rest
                                // zero give 7.50 here.
                                excelHelper.setCellValue(totRemainingBalance);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                excelHelper.getCell(rowindex, 15);


                                excelHelper.setCellValue(totRemainingBalance);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);

                                excelHelper.setCellValue(totAmount15);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, false);
                                // A null FeeM becomes 0. The value waits in adjTotalAmt until the
                                // panel prints it next to the office id.
                                adjTotalAmt = drFooter.Field<decimal?>("FeeM") == null ? 0 : drFooter.Field<decimal>("FeeM");
                                rowindex = rowindex + 2;

                            }

                            // Together with the +2 above, this leaves blank rows between the
                            // footer and the summary title.
                            rowindex = rowindex + 2;

                            //SUMMARY
                            excelHelper.getCell(rowindex, 0);
                            // The summary title is the literal "Summary of" followed by the
                            // deposit-date label and a colon. Its value goes in the next column.
                            excelHelper.setCellValue("Summary of " + AppResources.lblDepoDate + AppResources.lblcolon);
                            excelHelper.setCellStyle(fontV, hAlignLeft, true);

                            excelHelper.getCell(rowindex, 1);
                            // This is the same FromDate as in this block's header, written again
                            // beside the summary title.
                            excelHelper.setCellValue( dr.Field<string>("FromDate"));
                            excelHelper.setCellStyle(fontV, hAlignRight, true);
                            // Moving two rows leaves one blank row before the first payment-type
                            // list.
                            rowindex = rowindex + 2;

                            // totalAmount is declared outside every loop and starts again from
                            // zero for each ReportInfo row. If AmountDecimal has more than one
                            // row, each new summary block shows the running sum so far.
                            totalAmount = 0.00M;
                            // A full payment-type list and side panel are written for each
                            // AmountDecimal row. The next list starts in the row right after the
                            // previous list's last type, with no gap, and its panel lands fourteen
                            // rows lower, so the panels do not overlap.
                            foreach (DataRow dr6 in ds.Tables["AmountDecimal"].Rows)
                            {
                                    
                                excelHelper.getCell(rowindex, 0);
                                // Each list starts with a two-cell header, payment type and total
                                // amount, both centred.
                                excelHelper.setCellValue(AppResources.lblPaymentType);
                                excelHelper.setCellStyle(fontV, hVAlignCenter, true);

                                excelHelper.getCell(rowindex, 1);
                                excelHelper.setCellValue(AppResources.lblTotAmount);
                                excelHelper.setCellStyle(fontV, hVAlignCenter, true);

                                // One row follows per payment type, in the same order as drawer
                                // table columns 1 to 13, from cash down to vendor paid.
                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.CashDrawerCashUs);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                // PayAmount1 is shown as 0.00 when null and is added to
                                // totalAmount.
                                excelHelper.setCellValue(dr6.Field<decimal?>("PayAmount1") == null ? 0.00M : dr6.Field<decimal>("PayAmount1"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);
                                // For example, PayAmount1 600.00 and PayAmount2 400.00 with the
                                // other amounts null leave totalAmount at 1000.00 when the list
                                // ends.
                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount1"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.CashDrawerCheck);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                // PayAmount2 is the check amount. Each later type repeats the same
                                // show-and-add step with the next PayAmount field.
                                excelHelper.setCellValue(dr6.Field<decimal?>("PayAmount2") == null ? 0.00M : dr6.Field<decimal>("PayAmount2"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);
                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount2"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.lblCashiercheck);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                excelHelper.setCellValue(dr6.Field<decimal?>("PayAmount3") == null ? 0.00M : dr6.Field<decimal>("PayAmount3"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);
                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount3"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.CashDrawerCC);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                excelHelper.setCellValue(dr6.Field<decimal?>("PayAmount4") == null ? 0.00M : dr6.Field<decimal>("PayAmount4"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);
                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount4"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.ECHEQUE);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                excelHelper.setCellValue(dr6.Field<decimal?>("PayAmount5") == null ? 0.00M : dr6.Field<decimal>("PayAmount5"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);
                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount5"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.Wire_Transfer);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                // PayAmount6 is the wire-transfer amount.
                                excelHelper.setCellValue(dr6.Field<decimal?>("PayAmount6") == null ? 0.00M : dr6.Field<decimal>("PayAmount6"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);
                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount6"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.Prepaid);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                excelHelper.setCellValue(dr6.Field<decimal?>("PayAmount7") == null ? 0.00M : dr6.Field<decimal>("PayAmount7"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);
                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount7"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.Tax_Commission);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                excelHelper.setCellValue(dr6.Field<decimal?>("PayAmount8") == null ? 0.00M : dr6.Field<decimal>("PayAmount8"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);
                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount8"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.lblEnterpriseEscrow);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                // PayAmount9 is the enterprise escrow amount of the list. The
                                // panel's account-credit line uses escrowTotal from the drawer
                                // table instead.
                                excelHelper.setCellValue(dr6.Field<decimal?>("PayAmount9") == null ? 0.00M : dr6.Field<decimal>("PayAmount9"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);
                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount9"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.Credit_Card_Internal);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                excelHelper.setCellValue(dr6.Field<decimal?>("payAmount10") == null ? 0.00M : dr6.Field<decimal>("payAmount10"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);

                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount10"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.lblCreditCardVoucher);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                excelHelper.setCellValue(dr6.Field<decimal?>("payAmount11") == null ? 0.00M : dr6.Field<decimal>("payAmount11"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);

                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount11"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.lblRemainingBalance);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                excelHelper.setCellValue(dr6.Field<decimal?>("payAmount12") == null ? 0.00M : dr6.Field<decimal>("payAmount12"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);

                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount12"));

                                rowindex = rowindex + 1;
                                excelHelper.getCell(rowindex, 0);
                                excelHelper.setCellValue(AppResources.lblVendorPaid);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex, 1);
                                excelHelper.setCellValue(dr6.Field<decimal?>("payAmount13") == null ? 0.00M : dr6.Field<decimal>("payAmount13"));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);
                                // PayAmount13, vendor paid, is the last type added. After it,
                                // totalAmount holds the full deposit figure for the panel.
                                totalAmount = totalAmount + StringUtil.ConvertToDecimal(dr6.Field<decimal?>("PayAmount13"));

                                rowindex = rowindex + 1;
                                // The side panel is placed relative to the payment-type list just
                                // written. If the header row is h, the 13 types fill h+1 to h+13
                                // and rowindex is now h+14. So rowindex-10 is h+4, and the panel
                                // uses columns 5 to 7 from h+4 down to h+12. Adding or removing a
                                // payment type above moves every panel row by the same amount.
                                excelHelper.getCell(rowindex - 10 , 5);
                                excelHelper.setCellValue(AppResources.lblOfficeId);
                                excelHelper.setCellStyle(fontV, hVAlignCenter, true);

                                excelHelper.getCell(rowindex - 10, 6); 

                                excelHelper.setCellValue(AppResources.lblDepositAdjAmt);
                                excelHelper.setCellStyle(fontV, hVAlignCenter, true);

                                excelHelper.getCell(rowindex - 10, 7);
                                excelHelper.setCellValue(AppResources.lblDepositAmount);
                                excelHelper.setCellStyle(fontV, hVAlignCenter, true);

                                // Row h+5 holds the values: the office id from the latest
                                // ReportInfo row read, FeeM from the footer, and totalAmount.
                                excelHelper.getCell(rowindex - 9, 5);
                                excelHelper.setCellValue(OffId);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex - 9, 6);
                                excelHelper.setCellValue(adjTotalAmt);
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);

                                excelHelper.getCell(rowindex - 9, 7);
                                // totalAmount here is the sum after this AmountDecimal row's
                                // thirteen amounts.
                                excelHelper.setCellValue(totalAmount);
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, false);



                                // A second small table starts at h+8, which leaves rows h+6 and
                                // h+7 empty in columns 5 to 7.
                                excelHelper.getCell(rowindex - 6, 5);
                                excelHelper.setCellValue(AppResources.lblDepoDate);
                                excelHelper.setCellStyle(fontV, hVAlignCenter, true);

                                excelHelper.getCell(rowindex - 6, 6);
                                excelHelper.setCellValue(AppResources.lblTotAmount);
                                excelHelper.setCellStyle(fontV, hVAlignCenter, true);
                                excelHelper.getCell(rowindex - 5, 5);
                                // Row h+9 repeats the deposit date and the same totalAmount under
                                // the second table's headings.
                                excelHelper.setCellValue(fromDate);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex - 5, 6);
                                excelHelper.setCellValue(totalAmount);
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);


                                excelHelper.getCell(rowindex - 4, 5);
                                // Row h+10 labels the deduction line by joining four resource
                                // labels with commas and " and ".
                                excelHelper.setCellValue(AppResources.CashDrawerCC + "," + AppResources.Credit_Card_Internal + "," + AppResources.lblCreditCardVoucher + " and " + AppResources.CashDrawerECheck);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex - 4, 6);
                                // Deductions are the column totals for e-cheque, credit card
                                // internal, card and credit card voucher, with the sign flipped.
                                // For example, 100.00 e-cheque plus 20.00 card gives -120.00.
                                excelHelper.setCellValue((ecCheckTotal * -1) + (totIftaDue * -1) + (escrowChecktotal * -1) + (total4 * -1));
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);

                                // Row h+11 is the account-credit line.
                                excelHelper.getCell(rowindex - 3, 5);
                                excelHelper.setCellValue(AppResources.lblAccountCredit);
                                excelHelper.setCellStyle(fontVBold, hAlignLeft, true);

                                excelHelper.getCell(rowindex - 3, 6);
                                // escrowTotal comes from drawer column 9 and is shown negated. For
                                // example, 30.00 is shown as -30.00.
                                excelHelper.setCellValue(escrowTotal * -1);
                                excelHelper.setCellStyle(fontVBold, rtalignNumberMoney, true);

                                excelHelper.getCell(rowindex - 2, 5);
                                // Row h+12 holds the net total, which is the last panel row.
                                excelHelper.setCellValue(AppResources.lblTotal + AppResources.lblcolon);
                                excelHelper.setCellStyle(fontV, hAlignLeft, true);

                                excelHelper.getCell(rowindex - 2, 6);
                                // The net equals totalAmount less the four card and e-cheque
                                // totals and the enterprise escrow total. It therefore equals the
                                // deposit plus the two negated lines above. For example, 1000.00 -
                                // 120.00 - 30.00 = 850.00.
                                excelHelper.setCellValue(totalAmount - escrowChecktotal - ecCheckTotal - escrowTotal - totIftaDue - total4);
                                excelHelper.setCellStyle(fontV, rtalignNumberMoney, true);
                            }
                        }
                    }
                }

                //Save Output file.
                excelHelper.saveFile(filePath);
            }
            catch (Exception ex)
            {
                // String concatenation uses the exception's full text, stack trace included, while
                // the rethrown message carries only ex.Message.
                logger.fatal("Exception in EntGenerateReport.generateExcelSummaryIntExtUserReport():" + ex);
                // The original exception is kept as the inner exception, so the stack trace
                // survives the rethrow.
                throw new Exception("Exception in EntGenerateReport.generateExcelSummaryIntExtUserReport():" + ex.Message, ex);
            }
            // This line is reached only when no exception occurred. A workbook has then been saved
            // at filePath, even when the guards wrote no rows.
            logger.debug("Ending EntGenerateReport.generateExcelSummaryIntExtUserReport()");
            // The path returned is the one built before the try and used for saveFile.
            return filePath;
        }
    }
}
