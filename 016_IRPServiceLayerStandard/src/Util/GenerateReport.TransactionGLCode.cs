/*
 * Builds two Excel reports of vehicle fees by GL code from a DataTable whose rows carry INV_ID,
 * GL_CD, CD_DESC, ADM_FEE_M and VIN_ID, plus USER_ID for the all-users variant. Each method builds
 * the same dated folder path, creates it if absent, writes headings on sheet row 0 and one sheet
 * row per data row through ExcelFileUtility, then saves the workbook and returns the saved file's
 * full path. Cell writes follow a select-then-set order: getCell picks the cell, and the
 * setCellValue and setCellStyle calls that follow take no cell argument. The all-users method also
 * sums the fee column into a grand total row. Failures inside each try are logged as fatal and
 * rethrown wrapped in a new Exception.
 */
#region

using Newtonsoft.Json;
using System.Data;
using System;
using System.IO;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Constants = Utility.Standard.Util.Constants;
using GenOutbound.Standard;

#endregion

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Produces the five-column sheet (invoice, GL code, fee type, fee amount, VIN) with no
        /// total row, and returns the full path of the saved file, which carries the XLS suffix
        /// constant.
        /// </summary>
        public string generateTransactionGLCode(DataTable dtGLCode)
        {
            logger.debug("Entering GenerateReport.generateTransactionGLCode() ");
            // The folder is the enterprise base path, then a MM-dd-yyyy day folder, then a folder
            // named by the abbreviated month (MMM follows the current culture), then the
            // configured subfolder; each part ends in a slash so the file name can be appended
            // directly before saving.
            string filePath = Constants.ReportFolderPath.Enterprise.TransactionInquiryVehicleByGLCodePath
                                + DateTime.Now.ToString(@"MM-dd-yyyy") + @"/" + DateTime.Now.ToString(@"MMM")
                                + @"/" + irpSettings.CMVFeeDistExcelFiles + @"/";
            // Timestamp has one-second resolution, so a unique suffix keeps two reports started in
            // the same second apart in the same folder.
            var fileName = @"Vehicle_By_GLCode_EXCEL_" + DateTime.Now.ToString(@"MM.dd.yyyy.HH.mm.ss")
                            + @"_" + Guid.NewGuid().ToString("N")
                            + Constants.CredentialFileSuffix.XLS;
            // Sets the Path to save the report
            if (!Directory.Exists(filePath))
            {
                // CreateDirectory also creates any missing parent folders along the dated path;
                // because this sits before the try, an IO failure here propagates as is, without
                // the fatal log or the wrapping exception used below.
                Directory.CreateDirectory(filePath);
            }

            try
            {
                var newExcel = new ExcelFileUtility("Transaction Inquiry: Vehicle By GL Code");
                newExcel.InitializeIRPSheet("VehicleByGLCode");
                var leftAlignCell = new ExcelFileUtility.CustomCellFormat();
                leftAlignCell.HAlignment = ExcelFileUtility.HAlign.Left;
                leftAlignCell.VAlignment = ExcelFileUtility.VAlign.Center;

                var rightAlignCell = new ExcelFileUtility.CustomCellFormat();
                rightAlignCell.HAlignment = ExcelFileUtility.HAlign.Right;
                rightAlignCell.VAlignment = ExcelFileUtility.VAlign.Center;
                // Only this format carries the two-decimal number format, which is why it is the
                // one applied to the fee amount cells.
                rightAlignCell.DataFormat = ExcelFileUtility.CellDataFormat.NumberFormatF2;

                var centerAlignCell = new ExcelFileUtility.CustomCellFormat();
                centerAlignCell.HAlignment = ExcelFileUtility.HAlign.Center;
                centerAlignCell.VAlignment = ExcelFileUtility.VAlign.Center;
                // The centered format is shared by all headings and by the invoice and GL code
                // cells.
                centerAlignCell.DataFormat = ExcelFileUtility.CellDataFormat.Standard;

                var RuleCustomerNameFontDtlsNoBorder = new ExcelFileUtility.CustomFont();
                RuleCustomerNameFontDtlsNoBorder.Bold = false;
                RuleCustomerNameFontDtlsNoBorder.FontName = @"Arial";
                RuleCustomerNameFontDtlsNoBorder.FontSize = 10;

                var FontDtlsNoBorderNormal = new ExcelFileUtility.CustomFont();
                FontDtlsNoBorderNormal.Bold = false;
                FontDtlsNoBorderNormal.FontName = @"Arial";
                FontDtlsNoBorderNormal.FontSize = 10;

                var ExcelTitleFont = new ExcelFileUtility.CustomFont();
                ExcelTitleFont.Bold = true;
                ExcelTitleFont.FontName = @"Arial";
                ExcelTitleFont.FontSize = 10;

                var RuleFontNoBorderBold = new ExcelFileUtility.CustomFont();
                RuleFontNoBorderBold.Bold = true;
                RuleFontNoBorderBold.FontName = @"Arial";
                RuleFontNoBorderBold.FontSize = 11;

                int rowIndex = 0;

                // Widens the FEE TYPE column (2) and the VIN column (4); the other columns keep
                // the default width.
                newExcel.setColumnWidth(2, 26);
                newExcel.setColumnWidth(4, 21);

                //Transaction Details Headings and value.
                newExcel.getCell(rowIndex, 0);
                // Headings go on sheet row 0; since setCellValue and setCellStyle take no cell,
                // each getCell must come right before the value and style meant for that cell.
                newExcel.setCellValue((object)"INVOICE NO.");
                newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, true);

                newExcel.getCell(rowIndex, 1);
                newExcel.setCellValue((object)"GL CODE");
                newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, false);

                newExcel.getCell(rowIndex, 2);
                newExcel.setCellValue((object)"FEE TYPE");
                newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, false);

                newExcel.getCell(rowIndex, 3);
                newExcel.setCellValue((object)"FEE AMOUNT");
                newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, false);

                newExcel.getCell(rowIndex, 4);
                newExcel.setCellValue((object)"VIN");
                newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, false);
                bool isFirstRow = true;
                bool isFirstColumn = true;

                // rowIndex is incremented before any write, so data row i lands on sheet row i + 1
                // below the headings; an empty table produces a file with only the heading row.
                foreach (DataRow rptList in dtGLCode.Rows)
                {
                    rowIndex++;

                    newExcel.getCell(rowIndex, 0);
                    // INV_ID is passed as the raw column object, while GL_CD and ADM_FEE_M are
                    // parsed from their string form.
                    newExcel.setCellValue(rptList["INV_ID"]);
                    newExcel.setCellStyle(FontDtlsNoBorderNormal, centerAlignCell, isFirstRow);
                    isFirstRow = false;

                    newExcel.getCell(rowIndex, 1);

                    // A non-blank GL_CD is written as an int so the cell holds a number; a blank
                    // one writes an empty string and skips the conversion.
                    if (StringUtil.isNotBlank(rptList["GL_CD"].ToString()))
                        newExcel.setCellValue((object)StringUtil.ConvertToInt(rptList["GL_CD"].ToString()));
                    else
                        newExcel.setCellValue((object)"");
                    newExcel.setCellStyle(FontDtlsNoBorderNormal, centerAlignCell, isFirstRow);

                    // VIN is written before FEE TYPE, and isFirstColumn is cleared right after it,
                    // so the VIN cell gets true and the FEE TYPE cell gets false as the third
                    // style argument.
                    newExcel.getCell(rowIndex, 4);
                    newExcel.setCellValue((object)rptList["VIN_ID"].ToString());
                    newExcel.setCellStyle(FontDtlsNoBorderNormal, leftAlignCell, isFirstColumn);
                    isFirstColumn = false;

                    newExcel.getCell(rowIndex, 2);
                    newExcel.setCellValue(rptList["CD_DESC"]);
                    newExcel.setCellStyle(FontDtlsNoBorderNormal, leftAlignCell, isFirstColumn);

                    //NumberFormatF2
                    newExcel.getCell(rowIndex, 3);

                    // Same blank check as GL_CD, but parsed to decimal so the two-decimal format
                    // of rightAlignCell applies; a blank fee leaves an empty text cell.
                    if (StringUtil.isNotBlank(rptList["ADM_FEE_M"].ToString()))
                        newExcel.setCellValue((object)StringUtil.ConvertToDecimal(rptList["ADM_FEE_M"].ToString()));
                    else
                        newExcel.setCellValue((object)"");
                    newExcel.setCellStyle(FontDtlsNoBorderNormal, rightAlignCell, true);

                    // Resetting both flags gives every row the same pattern of third style
                    // arguments: true for columns 0, 4 and 3, false for columns 1 and 2.
                    isFirstRow = true;
                    isFirstColumn = true;
                }

                // From here filePath is the full file path, used both as the save target and as
                // the return value.
                filePath += fileName;
                newExcel.saveFile(filePath);
                logger.debug("Exiting GenerateReport.generateTransactionGLCode() ");
                return filePath;
            }
            catch (Exception e)
            {
                // The message joins the text and e.Message with no separator; the original
                // exception is kept as the inner exception of the rethrown one.
                logger.fatal("Exception in GenerateReport.generateTransactionGLCode()" + e.Message, e);
                throw new Exception("Error in executing GenerateReport:generateTransactionGLCode()" + e.Message, e);
            }
        }

        /// <summary>
        /// Produces the all-users variant: a leading cash drawer user ID column, the other five
        /// columns shifted one place right, and a grand total of ADM_FEE_M below the data; returns
        /// the full path of the saved file.
        /// </summary>
        public string generateTransactionGLCodeForAll(DataTable dtGLCode)
        {
            logger.debug("Entering GenerateReport.generateTransactionGLCodeForAll() ");
            string filePath = Constants.ReportFolderPath.Enterprise.TransactionInquiryVehicleByGLCodePath
                                + DateTime.Now.ToString(@"MM-dd-yyyy") + @"/" + DateTime.Now.ToString(@"MMM")
                                + @"/" + irpSettings.CMVFeeDistExcelFiles + @"/";
            // The prefix differs from the single-user report so both can share the folder; the N
            // format writes the GUID as 32 hex digits without hyphens.
            var fileName = @"Vehicle_By_GLCode_For_ALL_USER_EXCEL_" + DateTime.Now.ToString(@"MM.dd.yyyy.HH.mm.ss")
                            + @"_" + Guid.NewGuid().ToString("N")
                            + Constants.CredentialFileSuffix.XLS;

            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            try
            {
                var newExcel = new ExcelFileUtility("Transaction Inquiry: Vehicle By GL Code");
                newExcel.InitializeIRPSheet("VehicleByGLCode");
                var leftAlignCell = new ExcelFileUtility.CustomCellFormat();
                leftAlignCell.HAlignment = ExcelFileUtility.HAlign.Left;
                leftAlignCell.VAlignment = ExcelFileUtility.VAlign.Center;

                var rightAlignCell = new ExcelFileUtility.CustomCellFormat();
                rightAlignCell.HAlignment = ExcelFileUtility.HAlign.Right;
                rightAlignCell.VAlignment = ExcelFileUtility.VAlign.Center;

                var rightTotalAlignCell = new ExcelFileUtility.CustomCellFormat();
                rightTotalAlignCell.HAlignment = ExcelFileUtility.HAlign.Right;
                rightTotalAlignCell.VAlignment = ExcelFileUtility.VAlign.Center;
                // rightTotalAlignCell carries the two-decimal format for fee cells and the total
                // amount; rightAlignCell has no data format and is used only for the total label.
                rightTotalAlignCell.DataFormat = ExcelFileUtility.CellDataFormat.NumberFormatF2;

                var centerAlignCell = new ExcelFileUtility.CustomCellFormat();
                centerAlignCell.HAlignment = ExcelFileUtility.HAlign.Center;
                centerAlignCell.VAlignment = ExcelFileUtility.VAlign.Center;
                centerAlignCell.DataFormat = ExcelFileUtility.CellDataFormat.Standard;

                var FontDtlsNoBorderNormalAtt = new ExcelFileUtility.CustomFont();
                FontDtlsNoBorderNormalAtt.Bold = false;
                FontDtlsNoBorderNormalAtt.FontName = @"Arial";
                FontDtlsNoBorderNormalAtt.FontSize = 10;

                var FontDtlsNoBorderNormal = new ExcelFileUtility.CustomFont();
                FontDtlsNoBorderNormal.Bold = false;
                FontDtlsNoBorderNormal.FontName = @"Arial";
                FontDtlsNoBorderNormal.FontSize = 10;

                var ExcelTitleFont = new ExcelFileUtility.CustomFont();
                ExcelTitleFont.Bold = true;
                ExcelTitleFont.FontName = @"Arial";
                ExcelTitleFont.FontSize = 10;

                var RuleFontNoBorderBold = new ExcelFileUtility.CustomFont();
                RuleFontNoBorderBold.Bold = true;
                RuleFontNoBorderBold.FontName = @"Arial";
                RuleFontNoBorderBold.FontSize = 11;

                int rowIndex = 0;

                // Widths follow the shifted layout: USER ID (0), FEE TYPE (3) and VIN (5).
                newExcel.setColumnWidth(3, 26);
                newExcel.setColumnWidth(0, 19);
                newExcel.setColumnWidth(5, 21);

                //Transaction Headings.
                newExcel.getCell(rowIndex, 0);
                newExcel.setCellValue((object)"CASH DRAWER USER ID");
                newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, true);

                //Transaction Details Headings and value.
                newExcel.getCell(rowIndex, 1);
                newExcel.setCellValue((object)"INVOICE NO");
                newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, false);

                newExcel.getCell(rowIndex, 2);
                newExcel.setCellValue((object)"GL CODE");
                newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, false);

                newExcel.getCell(rowIndex, 3);
                newExcel.setCellValue((object)"FEE TYPE");
                newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, false);

                newExcel.getCell(rowIndex, 4);
                newExcel.setCellValue((object)"FEE AMOUNT");
                newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, false);

                newExcel.getCell(rowIndex, 5);
                newExcel.setCellValue((object)"VIN");
                newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, false);

                bool isFirstRow = true;
                String strUserID = string.Empty;
                bool isFirstRowFlag = false;
                Decimal totalRate = 0.0m;
                // Starts at zero, so an empty table still gets a total row showing a zero amount.
                decimal totalFeeAmount = 0.0m;

                for (int i = 0; i < dtGLCode.Rows.Count; i ++) {

                    DataRow rptList = dtGLCode.Rows[i];

                // As in the single-user report, data row i is written to sheet row i + 1, keeping
                // the headings on row 0.
                rowIndex++;
                if (!isFirstRowFlag)
                {
                    newExcel.getCell(rowIndex, 0);
                    // USER_ID is written in the bold title font, the same font as the headings.
                    newExcel.setCellValue((object)rptList["USER_ID"].ToString());
                    newExcel.setCellStyle(ExcelTitleFont, centerAlignCell, true);

                    newExcel.getCell(rowIndex, 1);
                    // INV_ID and GL_CD go straight to ConvertToInt with no isNotBlank branch, so
                    // whatever ConvertToInt returns for a blank value is what the cell shows.
                    newExcel.setCellValue((object)StringUtil.ConvertToInt(rptList["INV_ID"].ToString()));
                    newExcel.setCellStyle(FontDtlsNoBorderNormalAtt, centerAlignCell, isFirstRow);
                    isFirstRow = false;

                    newExcel.getCell(rowIndex, 2);
                    newExcel.setCellValue((object)StringUtil.ConvertToInt(rptList["GL_CD"].ToString()));
                    newExcel.setCellStyle(FontDtlsNoBorderNormalAtt, centerAlignCell, isFirstRow);

                    newExcel.getCell(rowIndex, 3);
                    newExcel.setCellValue(rptList["CD_DESC"]);
                    newExcel.setCellStyle(FontDtlsNoBorderNormalAtt, leftAlignCell, true);

                    //NumberFormatF2
                    newExcel.getCell(rowIndex, 4);
                    // The parsed fee is written with the two-decimal format, and the same column
                    // string is added to totalFeeAmount just below for the total row.
                    newExcel.setCellValue((object)StringUtil.ConvertToDecimal(rptList["ADM_FEE_M"].ToString()));
                    newExcel.setCellStyle(FontDtlsNoBorderNormalAtt, rightTotalAlignCell, true);

                    newExcel.getCell(rowIndex, 5);
                    // Example: fees of 10.50 and 4.25 on data rows 1 and 2 leave totalFeeAmount at
                    // 14.75, written on sheet row 3.
                    totalFeeAmount = totalFeeAmount + StringUtil.ConvertToDecimal(rptList["ADM_FEE_M"].ToString());
                    newExcel.setCellValue((object)rptList["VIN_ID"].ToString());
                    newExcel.setCellStyle(FontDtlsNoBorderNormalAtt, leftAlignCell, true);
                    totalRate = totalRate + StringUtil.ConvertToDecimal(rptList["ADM_FEE_M"].ToString());

                    isFirstRow = true;
                }
            }
            // The total row sits one past the last data row; on an empty table that is row 1,
            // directly under the headings.
            rowIndex++;
            newExcel.getCell(rowIndex, 3);
            // The label goes under FEE TYPE (column 3) so the amount lines up under FEE AMOUNT
            // (column 4).
            newExcel.setCellValue((object)"Grand Transaction Total");
            newExcel.setCellStyle(ExcelTitleFont, rightAlignCell, true);

            //NumberFormatF2
            newExcel.getCell(rowIndex, 4);
            newExcel.setCellValue((object)totalFeeAmount);
            newExcel.setCellStyle(ExcelTitleFont, rightTotalAlignCell, true);

            // The completed path is both where the workbook is saved and what the caller receives.
            filePath += fileName;
            newExcel.saveFile(filePath);
            logger.debug("Exiting GenerateReport.generateTransactionGLCodeForAll() ");
            return filePath;
        }
            catch (Exception e)
            {
                // Wraps the failure the same way as the single-user report, with no separator
                // before e.Message and the original as the inner exception.
                logger.fatal("Exception in GenerateReport.generateTransactionGLCodeForAll()" + e.Message, e);
                throw new Exception("Error in executing GenerateReport:generateTransactionGLCodeForAll()" + e.Message, e);
            }
        }
    }
}
