/*
 * Builds an Excel prepaid-account balance summary from a DataSet's "ReportInfo" and
 * "PrePaid_Account" tables, saves it, and returns the saved file name. The one method first sets
 * up reusable cell formats, fonts and column widths. Then, for each ReportInfo row, it writes a
 * title block, the date range and escrow type, a column header row, one line per qualifying
 * account and a totals line. A single row counter, lineCount, moves down the sheet as each block
 * is written, so the order of the blocks fixes the layout. Any failure is logged and rethrown
 * wrapped.
 */
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Resources.AppResources;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Util
{
	public partial class EntGenerateReport
	{

		/// <summary>
		/// The caller must supply a PrePaid_Account table. The guard below reads its Rows without
		/// checking the table for null, so a missing table surfaces as the wrapped exception from
		/// the catch block.
		/// </summary>
		private string generatePrepaidAccountsSummaryInExcel(DataSet ds, SessionContext context)
		{
			logger.debug("Entering EntGenerateReport.generatePrepaidAccountsSummaryInExcel()");

			AppErrors errors = new AppErrors();
			string fileName = string.Empty;
			string filePath = ReportFolderPath.Enterprise.PrepaidAccountPdf;
			// The timestamp has one-second resolution, so two runs by the same user within one
			// second produce the same base name.
			string runDateTime = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
			string fileNameWithOutExtn = filePath + "Prepaid_Accounts_" + runDateTime;
			// The name is built before the try block from the path, the run timestamp, the XLS
			// suffix and the user id. The same value is passed to saveFile and returned.
			fileName = AppUtil.getReportFileName(fileNameWithOutExtn, CredentialFileSuffix.XLS, context.UserId);

			try
			{
				// The workbook and its single sheet are both named with the system credit summary
				// label.
				ExcelFileUtility excelFileUtil = new ExcelFileUtility(AppResources.lblSystemCreditSummaryReport);
				excelFileUtil.InitializeSheet(AppResources.lblSystemCreditSummaryReport, true);

				// Four cell formats are built once and reused throughout: left text, right text,
				// centered text-typed, and right-aligned numeric for money cells.
				var cellTextFormat = new BaseExcelFileUtility.CustomCellFormat();
				cellTextFormat.HAlignment = BaseExcelFileUtility.HAlign.Left;
				cellTextFormat.VAlignment = BaseExcelFileUtility.VAlign.Center;

				var textRightAlignment = new BaseExcelFileUtility.CustomCellFormat();
				textRightAlignment.HAlignment = BaseExcelFileUtility.HAlign.Right;
				textRightAlignment.VAlignment = BaseExcelFileUtility.VAlign.Center;

				var alignTextCenter = new BaseExcelFileUtility.CustomCellFormat();
				alignTextCenter.HAlignment = BaseExcelFileUtility.HAlign.Center;
				alignTextCenter.VAlignment = BaseExcelFileUtility.VAlign.Center;
				alignTextCenter.DataFormat = BaseExcelFileUtility.CellDataFormat.Text;

				var numberRightAlignment = new BaseExcelFileUtility.CustomCellFormat();
				numberRightAlignment.HAlignment = BaseExcelFileUtility.HAlign.Right;
				numberRightAlignment.VAlignment = BaseExcelFileUtility.VAlign.Center;
				numberRightAlignment.DataFormat = BaseExcelFileUtility.CellDataFormat.Numeric;

				// Body text uses Arial 10 in bold or normal, and the merged titles use Arial 11
				// bold.
				var fontBold = new BaseExcelFileUtility.CustomFont();
				fontBold.Bold = true;
				fontBold.FontName = "Arial";
				fontBold.FontSize = 10;

				var fontNormal = new BaseExcelFileUtility.CustomFont();
				fontNormal.Bold = false;
				fontNormal.FontName = "Arial";
				fontNormal.FontSize = 10;

				var headerFont = new BaseExcelFileUtility.CustomFont();
				headerFont.Bold = true;
				headerFont.FontName = "Arial";
				headerFont.FontSize = 11;

				// Columns 0 to 8 match the nine fields of the header row written further down,
				// with the widest column kept for the refund amount.
				excelFileUtil.setColumnWidth(0, 15);
				excelFileUtil.setColumnWidth(1, 20);
				excelFileUtil.setColumnWidth(2, 20);
				excelFileUtil.setColumnWidth(3, 20);
				excelFileUtil.setColumnWidth(4, 20);
				excelFileUtil.setColumnWidth(5, 20);
				excelFileUtil.setColumnWidth(6, 20);
				excelFileUtil.setColumnWidth(7, 30);
				excelFileUtil.setColumnWidth(8, 17);

				// lineCount is the current row index for every getCell call, so the first title
				// lands on row 1 and row 0 stays blank.
				int lineCount = 1;
				// If ReportInfo is missing or there are no account rows, only the column widths
				// are set, and an otherwise empty file is still saved and returned.
				if (ds.Tables["ReportInfo"] != null && ds.Tables["PrePaid_Account"].Rows.Count > 0)
				{
					// Each ReportInfo row writes one full copy of the block below. The block's
					// content comes from PrePaid_Account and resources, so two ReportInfo rows
					// stack two identical reports.
					foreach (DataRow _dr in ds.Tables["ReportInfo"].Rows)
					{
						// getCell selects the cell that the following setCellValue and
						// setCellStyle calls act on. Every value write must therefore be preceded
						// by its own getCell.
						excelFileUtil.getCell(lineCount, 3);
						excelFileUtil.setCellValue(StringUtil.upperCase(hdrReportHeader));
						// By default the merged titles span columns 3 to 6, with the run-date
						// label in column 7 and its value in 8. When BaseJuris equals "CT",
						// ignoring case, the titles span 3 to 7 and the label and value shift to
						// columns 8 and 9.
						int end = 6;
						int runTime = 7;
						if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "CT"))
						{
							end = 7;
							runTime = 8;
						}

						CellRangeAddress rangeAddress = excelFileUtil.mergeCell(lineCount, 3, lineCount, end);
						excelFileUtil.setCellStyleToMergedCell(rangeAddress, headerFont, alignTextCenter, true);

						lineCount = lineCount + 1;
						excelFileUtil.getCell(lineCount, 3);
						// The subtitle is written with " IRP" removed, and the run date is placed
						// on this same row further right.
						excelFileUtil.setCellValue(StringUtil.upperCase(lblSubTitle.Replace(" IRP", "")));
						CellRangeAddress mergedCellRangeStyle = excelFileUtil.mergeCell(lineCount, 3, lineCount, end);
						excelFileUtil.setCellStyleToMergedCell(mergedCellRangeStyle, headerFont, alignTextCenter, true);

						excelFileUtil.getCell(lineCount, runTime);
						excelFileUtil.setCellValue((lblRunDate + lblcolon).Trim());
						excelFileUtil.setCellStyle(fontBold, textRightAlignment, true);

						excelFileUtil.getCell(lineCount, runTime + 1);
						excelFileUtil.setCellValue(StringUtil.DateToString(DateTime.Now));
						excelFileUtil.setCellStyle(fontNormal, cellTextFormat, true);

                        // Advancing by three leaves two blank rows before the enterprise title.
                        lineCount = lineCount + 3;
                        excelFileUtil.getCell(lineCount, 3);
                        excelFileUtil.setCellValue("ENETERPRISE - " + lblSystemCreditSummaryReport.ToUpper());
                        CellRangeAddress titelRangeAddress = excelFileUtil.mergeCell(lineCount, 3, lineCount, end);
                        excelFileUtil.setCellStyleToMergedCell(titelRangeAddress, headerFont, alignTextCenter, true);

                        lineCount = lineCount + 1;
						// From date, to date and escrow pay type are read from the first account
						// row only, which the guard guarantees exists. Different values in later
						// rows are not shown.
						excelFileUtil.getCell(lineCount, 0);
						excelFileUtil.setCellValue(lblFromDate + lblcolon);
						excelFileUtil.setCellStyle(fontBold, textRightAlignment, true);
						excelFileUtil.getCell(lineCount, 1);
						excelFileUtil.setCellValue(ds.Tables["PrePaid_Account"].Rows[0].Field<string>("FromDate"));
						excelFileUtil.setCellStyle(fontNormal, cellTextFormat, true);

						excelFileUtil.getCell(lineCount, 3);
						excelFileUtil.setCellValue(lblToDate + lblcolon);
						excelFileUtil.setCellStyle(fontBold, textRightAlignment, true);
						excelFileUtil.getCell(lineCount, 4);
						excelFileUtil.setCellValue(ds.Tables["PrePaid_Account"].Rows[0].Field<string>("ToDt"));
						excelFileUtil.setCellStyle(fontNormal, cellTextFormat, true);

						excelFileUtil.getCell(lineCount, 6);
						excelFileUtil.setCellValue(lblEscrowRefundType + lblcolon);
						excelFileUtil.setCellStyle(fontBold, textRightAlignment, true);

						excelFileUtil.getCell(lineCount, 7);
						excelFileUtil.setCellValue(ds.Tables["PrePaid_Account"].Rows[0].Field<string>("ESCROW_PAY_TYPE"));
						excelFileUtil.setCellStyle(fontNormal, cellTextFormat, true);

						// Advancing by two leaves one blank row before the column headers.
						lineCount = lineCount + 2;
						excelFileUtil.getCell(lineCount, 0);
						excelFileUtil.setCellValue(lblAccountNo);
						excelFileUtil.setCellStyle(fontBold, cellTextFormat, true);
						excelFileUtil.getCell(lineCount, 1);
						excelFileUtil.setCellValue(lblLegalName);
						excelFileUtil.setCellStyle(fontBold, cellTextFormat, true);
						excelFileUtil.getCell(lineCount, 2);
						excelFileUtil.setCellValue(lblDbaName);
						excelFileUtil.setCellStyle(fontBold, cellTextFormat, true);
						excelFileUtil.getCell(lineCount, 3);
						excelFileUtil.setCellValue(lblPreviousBalance + " ($)");
						excelFileUtil.setCellStyle(fontBold, cellTextFormat, true);
						excelFileUtil.getCell(lineCount, 4);
						excelFileUtil.setCellValue(CashDrawerCurrentBalanceUs + " ($)");
						excelFileUtil.setCellStyle(fontBold, cellTextFormat, true);
						excelFileUtil.getCell(lineCount, 5);
						excelFileUtil.setCellValue(lblAmountConsumed + " ($)");
						excelFileUtil.setCellStyle(fontBold, cellTextFormat, false);
						excelFileUtil.getCell(lineCount, 6);
						excelFileUtil.setCellValue(lblAmountDeposited + " ($)");
						excelFileUtil.setCellStyle(fontBold, cellTextFormat, false);
						excelFileUtil.getCell(lineCount, 7);
						excelFileUtil.setCellValue(lblEntSystemCredRefundAmount);
						excelFileUtil.setCellStyle(fontBold, cellTextFormat, false);
						excelFileUtil.getCell(lineCount, 8);
						excelFileUtil.setCellValue(lblLastUpdatedUserId);
						excelFileUtil.setCellStyle(fontBold, cellTextFormat, false);

						lineCount = lineCount + 1;
						List<decimal> Total = new List<decimal>();

						// The totals accumulate only for rows actually written, so skipped rows do
						// not affect them.
						decimal totPrevBalance = 0.00M;
						decimal totCurBalance = 0.00M;
						decimal totConsumedBalance = 0.00M;
						decimal totDepositedBalance = 0.00M;
						decimal totRefundBalance = 0.00M;

						DataTable dtPrePaidAccount = ds.Tables["PrePaid_Account"];
						foreach (DataRow Row in dtPrePaidAccount.Rows)
						{
							// The row is kept only when "BusName" is not blank, while the
							// legal-name cell reads "BUS_NAME". A skipped row writes nothing and
							// does not advance lineCount, so no gap appears.
							if (Row.Field<string>("BusName").isNotBlank())
							{
								excelFileUtil.getCell(lineCount, 0);
								excelFileUtil.setCellValue(Row.Field<string>("CAN").isNotBlank() ? Row.Field<string>("CAN") : string.Empty);
								excelFileUtil.setCellStyle(fontNormal, cellTextFormat, true);

								excelFileUtil.getCell(lineCount, 1);
								excelFileUtil.setCellValue(Row.Field<string>("BUS_NAME").isNotBlank() ? Row.Field<string>("BUS_NAME") : string.Empty);
								excelFileUtil.setCellStyle(fontNormal, cellTextFormat, true);

								excelFileUtil.getCell(lineCount, 2);
								excelFileUtil.setCellValue(Row.Field<string>("DBA_NAME").isNotBlank() ? Row.Field<string>("DBA_NAME") : string.Empty);
								excelFileUtil.setCellStyle(fontNormal, cellTextFormat, true);

								excelFileUtil.getCell(lineCount, 3);
								// A null amount is shown as 0.00, while the running total adds the
								// value through ConvertToDecimal. For example, written rows
								// holding 10.50 and 4.25 give a column total of 14.75.
								excelFileUtil.setCellValue(Row.Field<decimal?>("CR_AMT_PREV").HasValue ? Row.Field<decimal>("CR_AMT_PREV") : 0.00M);
								excelFileUtil.setCellStyle(fontNormal, numberRightAlignment, true);
								totPrevBalance = totPrevBalance + StringUtil.ConvertToDecimal(Row.Field<decimal?>("CR_AMT_PREV"));

								excelFileUtil.getCell(lineCount, 4);
								excelFileUtil.setCellValue(Row.Field<decimal?>("CR_AMT_CUR").HasValue ? Row.Field<decimal>("CR_AMT_CUR") : 0.00M);
								excelFileUtil.setCellStyle(fontNormal, numberRightAlignment, true);
								totCurBalance = totCurBalance + StringUtil.ConvertToDecimal(Row.Field<decimal?>("CR_AMT_CUR"));

								excelFileUtil.getCell(lineCount, 5);
								excelFileUtil.setCellValue(Row.Field<decimal?>("AmountConsumedSum").HasValue ? Row.Field<decimal>("AmountConsumedSum") : 0.00M);
								excelFileUtil.setCellStyle(fontNormal, numberRightAlignment, true);
								totConsumedBalance = totConsumedBalance + StringUtil.ConvertToDecimal(Row.Field<decimal?>("AmountConsumedSum"));

								excelFileUtil.getCell(lineCount, 6);
								excelFileUtil.setCellValue(Row.Field<decimal?>("AmountDepositedSum").HasValue ? Row.Field<decimal>("AmountDepositedSum") : 0.00M);
								excelFileUtil.setCellStyle(fontNormal, numberRightAlignment, true);
								totDepositedBalance = totDepositedBalance + StringUtil.ConvertToDecimal(Row.Field<decimal?>("AmountDepositedSum"));

								excelFileUtil.getCell(lineCount, 7);
								excelFileUtil.setCellValue(Row.Field<decimal?>("Refund").HasValue ? Row.Field<decimal>("Refund") : 0.00M);
								excelFileUtil.setCellStyle(fontNormal, numberRightAlignment, true);
								totRefundBalance = totRefundBalance + StringUtil.ConvertToDecimal(Row.Field<decimal?>("Refund"));

								excelFileUtil.getCell(lineCount, 8);
								excelFileUtil.setCellValue(Row.Field<string>("LAST_UPD_USERID").isNotBlank() ? Row.Field<string>("LAST_UPD_USERID") : string.Empty);
								excelFileUtil.setCellStyle(fontNormal, cellTextFormat, true);

								lineCount = lineCount + 1;
							}
						}

						// The totals row sits directly under the last written account, because
						// lineCount was already advanced past it. If no row passed the filter, it
						// lands right under the headers with zero sums. Column 8, the user id, has
						// no total.
						excelFileUtil.getCell(lineCount, 2);
						excelFileUtil.setCellValue("Total Balance" + lblcolon);
						excelFileUtil.setCellStyle(fontBold, textRightAlignment, true);

						excelFileUtil.getCell(lineCount, 3);
						excelFileUtil.setCellValue(totPrevBalance);
						excelFileUtil.setCellStyle(fontBold, numberRightAlignment, true);

						excelFileUtil.getCell(lineCount, 4);
						excelFileUtil.setCellValue(totCurBalance);
						excelFileUtil.setCellStyle(fontBold, numberRightAlignment, true);

						excelFileUtil.getCell(lineCount, 5);
						excelFileUtil.setCellValue(totConsumedBalance);
						excelFileUtil.setCellStyle(fontBold, numberRightAlignment, true);

						excelFileUtil.getCell(lineCount, 6);
						excelFileUtil.setCellValue(totDepositedBalance);
						excelFileUtil.setCellStyle(fontBold, numberRightAlignment, true);

						excelFileUtil.getCell(lineCount, 7);
						excelFileUtil.setCellValue(totRefundBalance);
						excelFileUtil.setCellStyle(fontBold, numberRightAlignment, true);

						// Advancing by two leaves one blank row before the next ReportInfo copy,
						// if there is one.
						lineCount = lineCount + 2;
					}
				}

				// Saving is inside the try block, so write failures are logged and wrapped like
				// formatting failures.
				excelFileUtil.saveFile(fileName);
    		} 
    		catch (Exception ex)
    		{
    			// The full exception is logged before rethrowing. The new exception keeps the
    			// original as its inner exception, so a failure never returns a file name.
    			logger.fatal("Exception in EntGenerateReport.generatePrepaidAccountsSummaryInExcel():" + ex);
    			throw new Exception("Exception in EntGenerateReport.generatePrepaidAccountsSummaryInExcel():" + ex.Message, ex);
    		}

    		logger.debug("Ending EntGenerateReport.generatePrepaidAccountsSummaryInExcel()");
    		return fileName;
      }
  }
}
