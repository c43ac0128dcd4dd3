/*
 * Writes the supplement-paid-but-not-completed report for a fleet expiration year and month as an
 * Excel sheet, and returns the path of the saved file. The method first builds a timestamped file
 * name and fills a data set. That data set's FleetInfo table gives one sheet row per record, and
 * its LargeAccountRpt table gives the total shown in the header. The sheet is laid out top-down:
 * run date, titles, filter values, column headings, then data rows. Demo setups and the listed
 * jurisdictions get an extra subtitle that shifts everything below it down two rows. A separate
 * query's row count sets the final isDataFound.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using NPOI.SS.Util;
using System;
using System.Data;
using System.IO;
using static ExcelUtility.Excel.BaseExcelFileUtility;
using static Utility.Standard.Util.BaseExcelFileUtility.CellDataFormat;

namespace IRPServiceLayer.Standard.Util
{
  public partial class GenerateReport
  {
    /// <summary>
    /// Returns the path from appUtil.getReportFileName, which is also the path passed to saveFile,
    /// so callers get exactly the file written. FlType, Year and Month go to both data sources, and
    /// isDataFound is overwritten near the end.
    /// </summary>
    public string SupplementPaidNotCompletedReportInExcel(short Year, short Month, string FlType, ref bool isDataFound, string userId, string userLanguagePref, string ReportType = "X")
    {
      logger.debug("Entering GenerateReport.SupplementPaidNotCompletedReportInExcel()");
      AppErrors appErrors = new AppErrors();
      // The same folder path is the prefix of the file name and the folder created inside the try
      // block before saving.
      string dirPath = Constants.ReportFolderPath.IRP.SupplementPaidButNotCompletedPath;
      // The time part uses a 24-hour clock down to milliseconds, so names differ between runs in
      // the same day.
      string fileName = dirPath + "Supplement_Paid_But_Not_COMPLETED_Report_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
      // The timestamped base name, the XLS suffix and the user id are combined here, and the
      // result is used for both saving and returning.
      fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.XLS, userId == string.Empty ? "" : userId);
      string headerlPreferences = string.Empty;
      DataSet viewDataSet = new DataSet();
      // This runs before the try block, so its exceptions reach the caller without the fatal log
      // and wrapping below. It must come before the layout because every data row is read from
      // viewDataSet.
      getSupplementPaidNotCompletedDataSet(viewDataSet, Year, Month, FlType, ref isDataFound, userLanguagePref);
      int recordcount = 0;
      try
      {
        // Creating the folder here means saveFile at the end has an existing directory to write
        // into.
        if (!Directory.Exists(dirPath))
        {
          Directory.CreateDirectory(dirPath);
        }
        ExcelFileUtility excelFileUtility = new ExcelFileUtility(AppResources.lblSupplementPaidButNotCompleted);

        // Left-aligned text format used for labels, headings and most data cells.
        CustomCellFormat headerCellFormat = new CustomCellFormat();
        headerCellFormat.HAlignment = HAlign.Left;
        headerCellFormat.VAlignment = VAlign.Center;

        // Right-aligned with a date data format; used for the run-date label and the amount
        // heading.
        CustomCellFormat headerrightCellFormat = new CustomCellFormat();
        headerrightCellFormat.HAlignment = HAlign.Right;
        headerrightCellFormat.VAlignment = VAlign.Center;
        headerrightCellFormat.DataFormat = CellDataFormat.MMDDYY_DateFormat;

        CustomCellFormat centerCellFormat = new CustomCellFormat();
        centerCellFormat.HAlignment = HAlign.Center;
        centerCellFormat.VAlignment = VAlign.Center;
        centerCellFormat.DataFormat = CellDataFormat.Default;

        // Right-aligned two-decimal number format, used only for column 18 values.
        CustomCellFormat rightCellFormat = new CustomCellFormat();
        rightCellFormat.HAlignment = HAlign.Right;
        rightCellFormat.VAlignment = VAlign.Center;
        rightCellFormat.DataFormat = CellDataFormat.TwoDecimalNumber;

        CustomFont titleFont = new CustomFont();
        titleFont.Bold = true;
        titleFont.FontName = "Arial";
        titleFont.FontSize = 14;

        CustomFont headerFont = new CustomFont();
        headerFont.Bold = true;
        headerFont.FontName = "Arial";
        headerFont.FontSize = 10;

        CustomFont plainFont = new CustomFont();
        plainFont.Bold = false;
        plainFont.FontName = "Arial";
        plainFont.FontSize = 10;

        CustomFont headerTotaRecordFont = new CustomFont();
        headerTotaRecordFont.Bold = true;
        headerTotaRecordFont.FontName = "Arial";
        headerTotaRecordFont.FontSize = 10;

        // The sheet must be initialised before column widths or cells are set, since those calls
        // act on it.
        excelFileUtility.InitializeSheet(AppResources.lblIRPSupplementPaidButNotCompleted);
        // Widths are set for columns 0 to 17, matching the title merges that end at column 17.
        excelFileUtility.setColumnWidth(0, 12);
        excelFileUtility.setColumnWidth(1, 9);
        excelFileUtility.setColumnWidth(2, 15);
        excelFileUtility.setColumnWidth(3, 10);
        excelFileUtility.setColumnWidth(4, 5);
        excelFileUtility.setColumnWidth(5, 4);
        excelFileUtility.setColumnWidth(6, 9);
        excelFileUtility.setColumnWidth(7, 8);
        excelFileUtility.setColumnWidth(8, 14);
        excelFileUtility.setColumnWidth(9, 13);
        excelFileUtility.setColumnWidth(10, 12);
        excelFileUtility.setColumnWidth(11, 17);
        excelFileUtility.setColumnWidth(12, 15);
        excelFileUtility.setColumnWidth(13, 12);
        excelFileUtility.setColumnWidth(14, 17);
        excelFileUtility.setColumnWidth(15, 11);
        excelFileUtility.setColumnWidth(16, 10);
        excelFileUtility.setColumnWidth(17, 14);

        // rowNo is the layout cursor. Without the subtitle the rows are: 0 run date, 2–3 title,
        // 4–5 report name, 7 totals, 9 headings, data from 10. With the subtitle, 4–5 is the
        // subtitle and every later row moves down two.
        int rowNo = 0; //Row No
        int cellId = 4;
        // Each setCellValue and setCellStyle follows a getCell for its row and column, so moving
        // or dropping a getCell changes which cell is written. The run-date label goes in column
        // 11 and its value in column 12.
        excelFileUtility.getCell(rowNo, 11);
        excelFileUtility.setCellValue(string.Concat(AppResources.lblRunDate.ToUpper(), ":"));
        excelFileUtility.setCellStyle(headerFont,headerrightCellFormat);
        cellId++;
        excelFileUtility.getCell(rowNo, 12);
        // The date is written as text from StringUtil.DateToString, styled left-aligned.
        excelFileUtility.setCellValue(StringUtil.DateToString(System.DateTime.Now));
        excelFileUtility.setCellStyle(plainFont,headerCellFormat);
        // Skipping two rows leaves row 1 blank above the title block.
        rowNo += 2;

        // Columns 0–3 of the two title rows are merged on their own. The title text is set in
        // column 4 before columns 4–17 are merged, because a merged region shows its top-left
        // cell.
        var rng = excelFileUtility.mergeCell(rowNo, 0, rowNo + 1, 3);
        excelFileUtility.getCell(rowNo, 4);
        excelFileUtility.setCellValue(AppResources.lblsynevel);
        var hdrTitle = excelFileUtility.mergeCell(rowNo, 4, rowNo + 1, 17);
        excelFileUtility.setCellStyleToMergedCell(hdrTitle, titleFont, centerCellFormat);

        rowNo += 2;
        CellRangeAddress subtitle;
        // The subtitle block is added only when the demo flag is set or BaseJuris passes the
        // listed-codes check. The same condition later picks the row of the total cell.
        if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" }))
        {
          rng = excelFileUtility.mergeCell(rowNo, 0, rowNo + 1, 3);
          excelFileUtility.getCell(rowNo, 4);
          excelFileUtility.setCellValue(AppResources.lblSubTitle);
          subtitle = excelFileUtility.mergeCell(rowNo, 4, rowNo + 1, 17);
          excelFileUtility.setCellStyleToMergedCell(subtitle, titleFont, centerCellFormat);

          rowNo += 2;
        }
        // The report-name block takes the next two rows: 4–5 normally, 6–7 with the subtitle.
        CellRangeAddress hdrSubTitle = excelFileUtility.mergeCell(rowNo, 0, rowNo + 1, 3);
        excelFileUtility.getCell(rowNo, 4);
        excelFileUtility.setCellValue(AppResources.lblIRPSupplementPaidButNotCompleted.ToString());
        subtitle = excelFileUtility.mergeCell(rowNo, 4, rowNo + 1, 17);
        excelFileUtility.setCellStyleToMergedCell(subtitle, titleFont, centerCellFormat);

        // Adding three leaves one blank row, so the totals row is 7, or 9 with the subtitle.
        rowNo += 3;

        // The total-records label spans columns 4–6. The count itself is written later into column
        // 7 of this row by the LargeAccountRpt loops.
        excelFileUtility.getCell(rowNo, 4);
        excelFileUtility.setCellValue(string.Concat(AppResources.lblttlrecord, ":"));
        CellRangeAddress hdrtotalrecord = excelFileUtility.mergeCell(rowNo, 4, rowNo, 6);
        excelFileUtility.setCellStyleToMergedCell(hdrtotalrecord, headerTotaRecordFont, headerCellFormat);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);

        excelFileUtility.getCell(rowNo, 8);
        excelFileUtility.setCellValue(string.Concat(AppResources.lblFleetExpirationYear, ":"));
        var hdrMergedYear = excelFileUtility.mergeCell(rowNo, 8, rowNo, 10);
        excelFileUtility.setCellStyleToMergedCell(hdrMergedYear, headerTotaRecordFont, headerCellFormat);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);

        excelFileUtility.getCell(rowNo, 11);
        // Year is written as a number in column 11.
        excelFileUtility.setCellValue(Year);
        excelFileUtility.setCellStyle(plainFont, headerCellFormat);

        excelFileUtility.getCell(rowNo, 12);
        excelFileUtility.setCellValue(string.Concat(AppResources.lblFleetExpirationMonth, ":"));
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);

        var mergedMonth = excelFileUtility.mergeCell(rowNo, 12, rowNo, 13);
        excelFileUtility.setCellStyleToMergedCell(mergedMonth, headerTotaRecordFont, headerCellFormat);
        excelFileUtility.setCellStyle(headerFont, centerCellFormat);

        excelFileUtility.getCell(rowNo, 14);
        // The month is zero-padded to two digits, so 3 is written as "03".
        excelFileUtility.setCellValue(Month.ToString("00"));
        excelFileUtility.setCellStyle(plainFont, headerCellFormat);
        // Two increments leave a blank row, putting the headings at row 9, or 11 with the
        // subtitle.
        rowNo++;
        rowNo++;
        // The heading merges (0–4, 5–9, 13–15) are repeated on every data row below. A change to a
        // heading span must also change the matching data-row merge.
        excelFileUtility.getCell(rowNo, 0);
        excelFileUtility.setCellValue(AppResources.lblAccountName);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);
        var hdrAccountName = excelFileUtility.mergeCell(rowNo, 0, rowNo, 4);
        excelFileUtility.setCellStyleToMergedCell(hdrAccountName, headerTotaRecordFont, headerCellFormat);

        excelFileUtility.getCell(rowNo, 5);
        excelFileUtility.setCellValue(AppResources.lblDbaName);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);
        var hdrDBAName = excelFileUtility.mergeCell(rowNo, 5, rowNo, 9);
        excelFileUtility.setCellStyleToMergedCell(hdrDBAName, headerTotaRecordFont, headerCellFormat);

        excelFileUtility.getCell(rowNo, 10);
        excelFileUtility.setCellValue(AppResources.lblAccountNo);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);
        excelFileUtility.getCell(rowNo, 11);
        excelFileUtility.setCellValue(AppResources.lblFleetNo);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);
        excelFileUtility.getCell(rowNo, 12);
        excelFileUtility.setCellValue(AppResources.lblSupplementNo);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);
        excelFileUtility.getCell(rowNo, 13);
        excelFileUtility.setCellValue(AppResources.hdrTxtSuppType);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);
        var hdrlblType = excelFileUtility.mergeCell(rowNo, 13, rowNo, 15);
        excelFileUtility.setCellStyleToMergedCell(hdrlblType, headerTotaRecordFont, headerCellFormat);
        excelFileUtility.getCell(rowNo, 16);
        excelFileUtility.setCellValue(AppResources.lblFleetType);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);
        excelFileUtility.getCell(rowNo, 17);
        excelFileUtility.setCellValue(AppResources.lblUsdot);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);
        excelFileUtility.setCellStyle(headerFont, headerCellFormat);
        excelFileUtility.getCell(rowNo, 18);
        // Column 18 gets the amount heading, right-aligned to match its numeric values.
        excelFileUtility.setCellValue(AppResources.lblAmount + "($)");
        excelFileUtility.setCellStyle(headerFont, headerrightCellFormat);
        excelFileUtility.setCellStyle(headerFont, headerrightCellFormat);

        // The first data row is 10, or 12 with the subtitle.
        rowNo++;

        DataSet objDataSet = new DataSet();
        // Only the row count of this result's first table is used. It alone sets isDataFound at
        // the end.
        objDataSet = _iSupplementQueryService.getSupplementPaidNotCompletedReport(Year, Month, FlType);
        int cnt = 0;
        recordcount = objDataSet.Tables[0].Rows.Count;

        if (viewDataSet.Tables["FleetInfo"].Rows.Count > 0 && viewDataSet.Tables["FleetInfo"] != null)
        {
          // Each FleetInfo row fills one sheet row, in table order, using the same column spans as
          // the headings.
          foreach (DataRow dr in viewDataSet.Tables["FleetInfo"].Rows)
          {
            isDataFound = true;
            cnt++;
            excelFileUtility.getCell(rowNo, 0);
            excelFileUtility.setCellValue(dr["RegName"]);
            excelFileUtility.setCellStyle(plainFont,headerCellFormat);
            var hdrName = excelFileUtility.mergeCell(rowNo, 0, rowNo, 4);
            excelFileUtility.setCellStyleToMergedCell(hdrName, plainFont, headerCellFormat);

            excelFileUtility.getCell(rowNo, 5);
            excelFileUtility.setCellValue(dr["DBAName"]);
            excelFileUtility.setCellStyle(plainFont, headerCellFormat);
            var hdrDBA = excelFileUtility.mergeCell(rowNo, 5, rowNo, 9);
            excelFileUtility.setCellStyleToMergedCell(hdrDBA, plainFont, headerCellFormat);

            excelFileUtility.getCell(rowNo, 10);
            excelFileUtility.setCellValue(dr["Can"]);
            excelFileUtility.setCellStyle(plainFont,headerCellFormat);

            excelFileUtility.getCell(rowNo, 11);
            excelFileUtility.setCellValue(dr["FleetNo"]);
            excelFileUtility.setCellStyle(plainFont, headerCellFormat);

            excelFileUtility.getCell(rowNo, 12);
            excelFileUtility.setCellValue(dr["SuppNo"]);
            excelFileUtility.setCellStyle(plainFont, headerCellFormat);

            excelFileUtility.getCell(rowNo, 16);
            excelFileUtility.setCellValue(dr["CarrierType"]);
            excelFileUtility.setCellStyle(plainFont, headerCellFormat);

            excelFileUtility.getCell(rowNo, 17);
            excelFileUtility.setCellValue(dr["MCarrierUsDot"]);
            excelFileUtility.setCellStyle(plainFont, headerCellFormat);


            excelFileUtility.getCell(rowNo, 13);
            excelFileUtility.setCellValue(dr["SuppType"]);
            excelFileUtility.setCellStyle(plainFont, headerCellFormat);
            var hdrtype = excelFileUtility.mergeCell(rowNo, 13, rowNo, 15);
            excelFileUtility.setCellStyleToMergedCell(hdrtype, plainFont, headerCellFormat);

            excelFileUtility.getCell(rowNo, 18);
            // VehicleCount fills column 18 with the two-decimal right-aligned format.
            excelFileUtility.setCellValue(dr["VehicleCount"]);
            excelFileUtility.setCellStyle(plainFont, rightCellFormat);


            // For each data row the total cell is written once per LargeAccountRpt row, so it ends
            // holding the last LargeAccountRpt row's TotalAccounts.
            if (viewDataSet.Tables["LargeAccountRpt"].Rows.Count > 0)
            {

              foreach (DataRow drlarg in viewDataSet.Tables["LargeAccountRpt"].Rows)
              {
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" }))
                {
                  // Row 9 is the totals row when the subtitle block was added, and row 7
                  // otherwise. These fixed numbers must follow any change to the header layout.
                  excelFileUtility.getCell(9, 7);
                }
                else
                {
                  excelFileUtility.getCell(7, 7);
                }
                excelFileUtility.setCellValue(drlarg["TotalAccounts"]);
                excelFileUtility.setCellStyle(plainFont, headerCellFormat);
              }
            }
            // rowNo advances once per FleetInfo row.
            rowNo++;
          }
        }

        // This write runs after the data loop, so the total appears even when FleetInfo has no
        // rows.
        if (viewDataSet.Tables["LargeAccountRpt"].Rows.Count > 0)
        {

          foreach (DataRow drlarg in viewDataSet.Tables["LargeAccountRpt"].Rows)
          {
            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" }))
            {
              excelFileUtility.getCell(9, 7);
            }
            else
            {
              excelFileUtility.getCell(7, 7);
            }
            excelFileUtility.setCellValue(drlarg["TotalAccounts"]);
            excelFileUtility.setCellStyle(plainFont, headerCellFormat);
          }
        }

        // The value set inside the loop and by the data-set fill is replaced here. For example, a
        // query result with zero rows sets false even if FleetInfo rows were written.
        if (recordcount == 0)
        {
          isDataFound = false;
        }
        else
        {
          isDataFound = true;
        }

        // The file is saved only after all cells are written. Any failure while saving is logged
        // and wrapped like the layout errors.
        excelFileUtility.saveFile(fileName);

      }
      catch (Exception e)
      {
        logger.fatal("Exception in GenerateReport.SupplementPaidNotCompletedReportInExcel():" + e);
        // The rethrown exception keeps the original as its inner exception and adds the method
        // name to its message.
        throw new Exception("Exception in GenerateReport.SupplementPaidNotCompletedReportInExcel():" + e.Message, e);
      }
      finally
      {
      }

      logger.debug("Exiting GenerateReport.SupplementPaidNotCompletedReportInExcel()");
      // The path is returned only after a successful save, since every failure inside the try
      // block is rethrown.
      return fileName;
    }

  }

}
