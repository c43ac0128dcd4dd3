/*
 * Builds an Excel report of prepaid account activity from a DataSet, saves it under a time-stamped
 * file name and returns that name. A single method shares one ExcelFileUtility workbook and a
 * running row cursor, rowIndex, across all of its steps. It first sets up cell formats, fonts and
 * column widths. It then writes the title, account and date rows, the column headings, one row per
 * qualifying PrePaid_Account record and a Total row, and finally saves the workbook. Only the
 * exception handler stands between a failure and the caller, who receives a wrapped exception
 * instead of a file name.
 */
namespace EntServiceLayer.Standard.Util {
    using NPOI.SS.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO.Compression;
    using Newtonsoft.Json;
    using System.Linq.Expressions;
    using Utility.Standard.Util;
    using Resources = Utility.Standard.Resources;
	
	public partial class EntGenerateReport {

		/// <summary>
		/// Expects a DataSet holding tables named ReportInfo and PrePaid_Account. It needs a
		/// SessionContext whose UserId goes into the file name, and returns the path the workbook
		/// was saved to.
		/// </summary>
		private String generatePrepaidAccountsDetailInExcel(DataSet ds, SessionContext context) {
			logger.debug("Entering EntGenerateReport.generatePrepaidAccountsDetailInExcel()");

			var errors = new AppErrors();

			// The folder path is only the prefix; a fixed name part and the timestamp are appended
			// to it to form the base path.
			var reportFolderPath = Constants.ReportFolderPath.Enterprise.PrepaidAccountPdf;
			var filename = string.Empty;
			var pdfReportPath = string.Empty;

			// The format runs month, day, year, hours, minutes and seconds joined by dots. The
			// base path is therefore unique only to the second, and any further distinction comes
			// from getReportFileName and the user id.
			var timestamp = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
			pdfReportPath = reportFolderPath + "Prepaid_Accounts_" + timestamp;

			// The name is fixed before any workbook work starts, with the XLS suffix and the
			// caller's user id, and is the value returned at the end.
			filename = Constants.AppUtil.getReportFileName(pdfReportPath, Constants.CredentialFileSuffix.XLS, context.UserId);

			// Workbook building and saving share one try block. If any step throws, nothing is
			// returned and the caller gets the wrapped exception from the handler below.
			try
			{
                // The same resource label names both the workbook and its single sheet; every
                // later getCell call writes into this sheet.
                var excelFile = new ExcelFileUtility(Resources.AppResources.lblSystemCreditSummaryReport);

                excelFile.InitializeSheet(Resources.AppResources.lblSystemCreditSummaryReport, true);

                // Four alignment formats are reused for every cell: left for text values, right
                // for labels, center (as text) for merged titles, and right with currency
                // formatting for amounts.
                var leftTxt = new ExcelFileUtility.CustomCellFormat();
                leftTxt.HAlignment = ExcelFileUtility.HAlign.Left;
                leftTxt.VAlignment = ExcelFileUtility.VAlign.Center;

                var rightTxt = new ExcelFileUtility.CustomCellFormat();
                rightTxt.HAlignment = ExcelFileUtility.HAlign.Right;
                rightTxt.VAlignment = ExcelFileUtility.VAlign.Center;

                var centerTxt = new ExcelFileUtility.CustomCellFormat();
                centerTxt.HAlignment = ExcelFileUtility.HAlign.Center;
                centerTxt.VAlignment = ExcelFileUtility.VAlign.Center;
                centerTxt.DataFormat = ExcelFileUtility.CellDataFormat.TEXT;

                var currencyRightTxt = new ExcelFileUtility.CustomCellFormat();
                currencyRightTxt.HAlignment = ExcelFileUtility.HAlign.Right;
                currencyRightTxt.VAlignment = ExcelFileUtility.VAlign.Center;
                currencyRightTxt.DataFormat = ExcelFileUtility.CellDataFormat.CURRENCY;

                // Bold 10-point fonts go on labels and headings, normal 10-point fonts on values,
                // and bold 11-point fonts on the merged titles.
                var boldFontArial10 = new ExcelFileUtility.CustomFont();
                boldFontArial10.Bold = true;
                boldFontArial10.FontName = "Arial";
                boldFontArial10.FontSize = 10;

                var normalFontArial10 = new ExcelFileUtility.CustomFont();
                normalFontArial10.Bold = false;
                normalFontArial10.FontName = "Arial";
                normalFontArial10.FontSize = 10;

                var boldFontArial11 = new ExcelFileUtility.CustomFont();
                boldFontArial11.Bold = true;
                boldFontArial11.FontName = "Arial";
                boldFontArial11.FontSize = 11;
                
                // Widths are set for columns 0 through 9, which are exactly the ten columns of the
                // detail table written below.
                excelFile.setColumnWidth(0, 15);
                excelFile.setColumnWidth(1, 20);
                excelFile.setColumnWidth(2, 20);
                excelFile.setColumnWidth(3, 19);
                excelFile.setColumnWidth(4, 22);
                excelFile.setColumnWidth(5, 22);
                excelFile.setColumnWidth(6, 25);
                excelFile.setColumnWidth(7, 23);
                excelFile.setColumnWidth(8, 35);
                excelFile.setColumnWidth(9, 17);

                // rowIndex is the cursor for the whole sheet. Each block below writes at the
                // current value and then advances it by the number of rows that block uses plus
                // any blank spacer rows.
                int rowIndex = 1;
                // Content is written only when ReportInfo exists and PrePaid_Account has at least
                // one row. Otherwise the workbook holds only the column widths and is still saved
                // and returned.
                if (ds.Tables["ReportInfo"] != null && ds.Tables["PrePaid_Account"].Rows.Count > 0)
                {
                    // Each ReportInfo row writes a complete header, detail and total block below
                    // the previous one. Every value in the block comes from PrePaid_Account, so
                    // several ReportInfo rows repeat the same content.
                    foreach (DataRow reportHeader in ds.Tables["ReportInfo"].Rows)
                    {
                        excelFile.getCell(rowIndex, 3);
                        excelFile.setCellValue(StringUtil.upperCase(Resources.AppResources.hdrReportHeader));
                        // rightAligned is the last column of each merged title, and
                        // rightAlignColumnIndex is the column of the run-date label, with the date
                        // one column to its right. By default titles merge columns 3 to 6, the
                        // label sits in 7 and the date in 8; when BaseJuris is CT, titles merge 3
                        // to 7, the label sits in 8 and the date in 9.
                        int rightAligned = 6;
                        int rightAlignColumnIndex = 7;
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                        {
                            rightAligned = 7;
                            rightAlignColumnIndex = 8;
                        }
                        
                        // The value goes into the top-left cell first, then the range is merged
                        // and styled as one cell.
                        var mCell = excelFile.mergeCell(rowIndex, 3, rowIndex, rightAligned);
                        excelFile.setCellStyleToMergedCell(mCell, boldFontArial11, centerTxt, true);
                        rowIndex++;
                       
                        excelFile.getCell(rowIndex, 3);
                        // The subtitle has " IRP" removed, is upper-cased, and shares its row with
                        // the run-date label and value.
                        excelFile.setCellValue(StringUtil.upperCase(Resources.AppResources.lblSubTitle.Replace(" IRP", "")));

                        mCell = excelFile.mergeCell(rowIndex, 3, rowIndex, rightAligned);
                        excelFile.setCellStyleToMergedCell(mCell, boldFontArial11, centerTxt, true);

                        excelFile.getCell(rowIndex, rightAlignColumnIndex);
                        // Trim strips the surrounding spaces that the label and colon may carry
                        // together.
                        excelFile.setCellValue((Resources.AppResources.lblRunDate + Resources.AppResources.lblcolon).Trim());
                        excelFile.setCellStyle(boldFontArial10, rightTxt, true);

                        excelFile.getCell(rowIndex, rightAlignColumnIndex + 1);
                        // The run date is the current time when the row is written, which can
                        // differ slightly from the file-name timestamp.
                        excelFile.setCellValue(StringUtil.DateToString(DateTime.Now));
                        excelFile.setCellStyle(normalFontArial10, leftTxt, true);
                        // The step of three leaves two empty rows between the subtitle row and the
                        // detail title.
                        rowIndex = rowIndex + 3;

                        excelFile.getCell(rowIndex, 3);
                        excelFile.setCellValue("ENETERPRISE - " + Resources.AppResources.lblSystemCreditDetailreport.ToUpper());
                        mCell = excelFile.mergeCell(rowIndex, 3, rowIndex, rightAligned);
                        excelFile.setCellStyleToMergedCell(mCell, boldFontArial11, centerTxt, true);
                        rowIndex++;

                        // The account row pairs right-aligned labels in columns 0, 3 and 6 with
                        // values in columns 1, 4 and 7. All values come from the first
                        // PrePaid_Account row. Field<string> needs these columns to hold strings
                        // and yields null for DBNull.
                        excelFile.getCell(rowIndex, 0);
                        excelFile.setCellValue(Resources.AppResources.lblAccountNo + Resources.AppResources.lblcolon);
                        excelFile.setCellStyle(boldFontArial10, rightTxt, true);

                        excelFile.getCell(rowIndex, 1);
                        excelFile.setCellValue(ds.Tables["PrePaid_Account"].Rows[0].Field<string>("CAN"));
                        excelFile.setCellStyle(normalFontArial10, leftTxt, true);

                        excelFile.getCell(rowIndex, 3);
                        excelFile.setCellValue(Resources.AppResources.lblLegalName + Resources.AppResources.lblcolon);
                        excelFile.setCellStyle(boldFontArial10, rightTxt, true);

                        excelFile.getCell(rowIndex, 4);
                        excelFile.setCellValue(ds.Tables["PrePaid_Account"].Rows[0].Field<string>("BusName"));
                        excelFile.setCellStyle(normalFontArial10, leftTxt, true);

                        excelFile.getCell(rowIndex, 6);
                        excelFile.setCellValue(Resources.AppResources.lblDbaName + Resources.AppResources.lblcolon);
                        excelFile.setCellStyle(boldFontArial10, rightTxt, true);

                        excelFile.getCell(rowIndex, 7);
                        excelFile.setCellValue(ds.Tables["PrePaid_Account"].Rows[0].Field<string>("DBA_NAME"));
                        excelFile.setCellStyle(normalFontArial10, leftTxt, true);
                        rowIndex++;

                        // FromDate and ToDt are read as strings, so the dates appear exactly as
                        // the data source formats them.
                        excelFile.getCell(rowIndex, 0);
                        excelFile.setCellValue(Resources.AppResources.lblFromDate + Resources.AppResources.lblcolon);
                        excelFile.setCellStyle(boldFontArial10, rightTxt, true);
                        excelFile.getCell(rowIndex, 1);
                        excelFile.setCellValue(ds.Tables["PrePaid_Account"].Rows[0].Field<string>("FromDate"));
                        excelFile.setCellStyle(normalFontArial10, leftTxt, true);

                        excelFile.getCell(rowIndex, 3);
                        excelFile.setCellValue(Resources.AppResources.lblToDate + Resources.AppResources.lblcolon);
                        excelFile.setCellStyle(boldFontArial10, rightTxt, true);

                        excelFile.getCell(rowIndex, 4);
                        excelFile.setCellValue(ds.Tables["PrePaid_Account"].Rows[0].Field<string>("ToDt"));
                        excelFile.setCellStyle(normalFontArial10, leftTxt, true);

                        excelFile.getCell(rowIndex, 6);
                        excelFile.setCellValue(Resources.AppResources.lblEscrowRefundType + Resources.AppResources.lblcolon);
                        excelFile.setCellStyle(boldFontArial10, rightTxt, true);

                        excelFile.getCell(rowIndex, 7);
                        excelFile.setCellValue(ds.Tables["PrePaid_Account"].Rows[0].Field<string>("ESCROW_PAY_TYPE"));
                        excelFile.setCellStyle(normalFontArial10, leftTxt, true);
                        // The step of two leaves one blank row before the column headings.
                        rowIndex = rowIndex + 2;

                        // The headings for columns 0 to 9 appear in the same order as the values
                        // written for each detail row. The amount headings carry a "($)" suffix,
                        // and the refund and status headings do not.
                        excelFile.getCell(rowIndex, 0);
                        excelFile.setCellValue(Resources.AppResources.lblAccountNo);
                        excelFile.setCellStyle(boldFontArial10, leftTxt, true);

                        excelFile.getCell(rowIndex, 1);
                        excelFile.setCellValue(Resources.AppResources.lblTransactionDate);
                        excelFile.setCellStyle(boldFontArial10, leftTxt, true);

                        excelFile.getCell(rowIndex, 2);
                        excelFile.setCellValue(Resources.AppResources.lblPreviousBalance + " ($)");
                        excelFile.setCellStyle(boldFontArial10, leftTxt, true);

                        excelFile.getCell(rowIndex, 3);
                        excelFile.setCellValue(Resources.AppResources.CashDrawerCurrentBalanceUs + " ($)");
                        excelFile.setCellStyle(boldFontArial10, leftTxt, true);

                        excelFile.getCell(rowIndex, 4);
                        excelFile.setCellValue(Resources.AppResources.lblAmountConsumed + " ($)");
                        excelFile.setCellStyle(boldFontArial10, leftTxt, false);

                        excelFile.getCell(rowIndex, 5);
                        excelFile.setCellValue(Resources.AppResources.lblAmountDeposited + " ($)");
                        excelFile.setCellStyle(boldFontArial10, leftTxt, false);

                        excelFile.getCell(rowIndex, 6);
                        excelFile.setCellValue(Resources.AppResources.lblEntSystemCredRefundAmount);
                        excelFile.setCellStyle(boldFontArial10, leftTxt, false);

                        excelFile.getCell(rowIndex, 7);
                        excelFile.setCellValue(Resources.AppResources.lblDepositedConsumed);
                        excelFile.setCellStyle(boldFontArial10, leftTxt, false);

                        excelFile.getCell(rowIndex, 8);
                        excelFile.setCellValue(Resources.AppResources.lblDescription);
                        excelFile.setCellStyle(boldFontArial10, leftTxt, false);

                        excelFile.getCell(rowIndex, 9);
                        excelFile.setCellValue(Resources.AppResources.lblLastUpdatedUserId);
                        excelFile.setCellStyle(boldFontArial10, leftTxt, false);
                        rowIndex++;

                        List<decimal> subTotalList = new List<decimal>();

                        // The totals start at zero for each ReportInfo block. They add up only the
                        // rows that pass the status filter below.
                        decimal totalPreviousBalance = 0.00m;
                        decimal totalBalance = 0.00m;
                        decimal totalConsume = 0.00m;
                        decimal totalTopUp = 0.00m;
                        decimal totalRefunded = 0.00m;

                        
                        foreach (DataRow prepaidAccount in ds.Tables["PrePaid_Account"].Rows)
                        {
                            // A row with a null, empty or blank ESCROW_STAT_IND is skipped
                            // completely. It gets no sheet row, adds nothing to the totals and
                            // does not advance rowIndex, so the remaining rows stay contiguous.
                            if (StringUtil.isNotBlank(prepaidAccount.Field<string>("ESCROW_STAT_IND")))
                            {
                                excelFile.getCell(rowIndex, 0);
                                // A blank CAN is written as an empty string, so the cell exists
                                // but holds no text.
                                excelFile.setCellValue(StringUtil.isNotBlank(prepaidAccount.Field<string>("CAN")) ? prepaidAccount.Field<string>("CAN") : string.Empty);
                                excelFile.setCellStyle(normalFontArial10, leftTxt, true);

                                excelFile.getCell(rowIndex, 1);
                                excelFile.setCellValue(StringUtil.isNotBlank(prepaidAccount.Field<string>("TRANS_DT")) ? prepaidAccount.Field<string>("TRANS_DT") : string.Empty);
                                excelFile.setCellStyle(normalFontArial10, leftTxt, true);

                                excelFile.getCell(rowIndex, 2);
                                // A null or DBNull amount is shown as 0.00 and any other value is
                                // written as is. For example, CR_AMT_PREV values of 10.50, null
                                // and 4.25 produce cells of 10.50, 0.00 and 4.25. The running
                                // total adds StringUtil.ConvertToDecimal of the same nullable
                                // value.
                                excelFile.setCellValue(prepaidAccount.Field<decimal?>("CR_AMT_PREV").HasValue == false ? 0.00m : prepaidAccount.Field<decimal>("CR_AMT_PREV"));
                                excelFile.setCellStyle(normalFontArial10, currencyRightTxt, true);
                                totalPreviousBalance = totalPreviousBalance + StringUtil.ConvertToDecimal(prepaidAccount.Field<decimal?>("CR_AMT_PREV"));

                                excelFile.getCell(rowIndex, 3);
                                excelFile.setCellValue(prepaidAccount.Field<decimal?>("CR_AMT_CUR").HasValue == false ? 0.00m : prepaidAccount.Field<decimal>("CR_AMT_CUR"));
                                excelFile.setCellStyle(normalFontArial10, currencyRightTxt, true);
                                totalBalance = totalBalance + StringUtil.ConvertToDecimal(prepaidAccount.Field<decimal?>("CR_AMT_CUR"));

                                excelFile.getCell(rowIndex, 4);
                                // Columns 4 to 6 follow the same null-to-zero pattern for
                                // consumed, deposited and refunded amounts. Their sums feed the
                                // Total row.
                                excelFile.setCellValue(prepaidAccount.Field<decimal?>("AmountConsumedSum").HasValue == false ? 0.00m : prepaidAccount.Field<decimal>("AmountConsumedSum"));
                                excelFile.setCellStyle(normalFontArial10, currencyRightTxt, true);
                                totalConsume = totalConsume + StringUtil.ConvertToDecimal(prepaidAccount.Field<decimal?>("AmountConsumedSum"));

                                excelFile.getCell(rowIndex, 5);
                                excelFile.setCellValue(prepaidAccount.Field<decimal?>("AmountDepositedSum").HasValue == false ? 0.00m : prepaidAccount.Field<decimal>("AmountDepositedSum"));
                                excelFile.setCellStyle(normalFontArial10, currencyRightTxt, true);
                                totalTopUp = totalTopUp + StringUtil.ConvertToDecimal(prepaidAccount.Field<decimal?>("AmountDepositedSum"));

                                excelFile.getCell(rowIndex, 6);
                                excelFile.setCellValue(prepaidAccount.Field<decimal?>("Refund").HasValue == false ? 0.00m : prepaidAccount.Field<decimal>("Refund"));
                                excelFile.setCellStyle(normalFontArial10, currencyRightTxt, true);
                                totalRefunded = totalRefunded + StringUtil.ConvertToDecimal(prepaidAccount.Field<decimal?>("Refund"));

                                excelFile.getCell(rowIndex, 7);
                                // The filter above has already made ESCROW_STAT_IND non-blank
                                // here, so this cell always holds the status value.
                                excelFile.setCellValue(StringUtil.isNotBlank(prepaidAccount.Field<string>("ESCROW_STAT_IND")) ? prepaidAccount.Field<string>("ESCROW_STAT_IND") : string.Empty);
                                excelFile.setCellStyle(normalFontArial10, leftTxt, true);

                                excelFile.getCell(rowIndex, 8);
                                // The column name must match the data source's spelling
                                // "Descripition" exactly, or Field throws an ArgumentException for
                                // the missing column.
                                excelFile.setCellValue(StringUtil.isNotBlank(prepaidAccount.Field<string>("Descripition")) ? prepaidAccount.Field<string>("Descripition") : string.Empty);
                                excelFile.setCellStyle(normalFontArial10, leftTxt, true);

                                excelFile.getCell(rowIndex, 9);
                                excelFile.setCellValue(StringUtil.isNotBlank(prepaidAccount.Field<string>("LAST_UPD_USERID")) ? prepaidAccount.Field<string>("LAST_UPD_USERID") : string.Empty);
                                excelFile.setCellStyle(normalFontArial10, leftTxt, true);
                                // The cursor moves only after a row is written, which places the
                                // Total row directly under the last qualifying detail row.
                                rowIndex++;
                            }

                        }
                       
                        // The Total row sits directly under the details, with a label in column 3
                        // and the sums of consumed, deposited and refunded amounts in columns 4 to
                        // 6. When no row passes the filter, it lands right under the headings and
                        // shows zeros.
                        excelFile.getCell(rowIndex, 3);
                        excelFile.setCellValue("Total" + Resources.AppResources.lblcolon);
                        excelFile.setCellStyle(boldFontArial10, rightTxt, true);

                        excelFile.getCell(rowIndex, 4);
                        excelFile.setCellValue(totalConsume);
                        excelFile.setCellStyle(boldFontArial10, currencyRightTxt, true);

                        excelFile.getCell(rowIndex, 5);
                        excelFile.setCellValue(totalTopUp);
                        excelFile.setCellStyle(boldFontArial10, currencyRightTxt, true);

                        excelFile.getCell(rowIndex, 6);
                        excelFile.setCellValue(totalRefunded);
                        excelFile.setCellStyle(boldFontArial10, currencyRightTxt, true);
                        // The step of two leaves one blank row before the next ReportInfo block,
                        // if there is one.
                        rowIndex = rowIndex + 2;
                    }
                }

                // The file is saved once, after all blocks are written, at the path computed
                // before the try block.
                excelFile.saveFile(filename);

            }catch(Exception ex){
                // The full exception, including its stack trace, is logged. The rethrown exception
                // carries only the message text and keeps the original as its inner exception for
                // callers.
                logger.fatal("Exception in EntGenerateReport.generatePrepaidAccountsDetailInExcel():" + ex);
                throw new Exception("Exception in EntGenerateReport.generatePrepaidAccountsDetailInExcel():" + ex.Message, ex);
            }

			logger.debug("Ending EntGenerateReport.generatePrepaidAccountsDetailInExcel()");

			// The caller receives the same path that was passed to saveFile.
			return filename;
		}
    }
}
