/*
 * Builds an Excel supplement report from the "FleetInfo" table of a DataSet, saves it under a
 * folder named for the current day and returns the file name from appUtil.getReportFileName. A
 * run-date cell and one to three merged title blocks come first, with a subtitle block added only
 * in demo mode or for five BaseJuris codes. Rows are then grouped by their RegName value, and each
 * group gets a label row, a ten-column header row, one line per row and a record count. A separate
 * helper turns four transaction codes into their full names.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using NPOI.SS.UserModel;
using Utility.Standard.Util;
using System.Web;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {

        /// <summary>
        /// These are plain public static ints rather than an enum or constants, so callers compare
        /// against 1 and 2 directly, and any code can assign new values at run time.
        /// </summary>
        public static int OUTPUT_PRINT = 1;//enum Output
        public static int OUTPUT_FAX = 2;

        #region String reportFileWriter Registration Report
        /// <summary>
        /// Preconditions: ds is not null, and FleetInfo has string columns RegName, AccountNo,
        /// FleetExpDt, CarrierType, FleetType, Name1, DBAName, SuppType, SuppCreateDate,
        /// SuppPaymentDate and Name2. startDate and endDate only appear in the title text; no row
        /// is filtered by them.
        /// </summary>
        private string generateExcelSupplementKeyedByUser_Permit(DataSet ds, DateTime startDate, DateTime endDate, string userId)
        {
            EntClientDto ent=new EntClientDto();
            ent.setClientAppType("Y");
            logger.debug("Entering GenerateReport.generateExcelSupplementKeyedByUser()");
            AppErrors appErrors = new AppErrors();
            // The folder name uses day-month-year, while the file name uses year-month-day plus a
            // time made of 24-hour hours, minutes, seconds and milliseconds. For example,
            // 14:05:09.123 on 2 March gives "140509123". Runs at the same clock time in the
            // morning and afternoon yield different suffixes.
            string path = Constants.ReportFolderPath.Enterprise.SupplementKeyedInByUserReport + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            string fileName = string.Empty, filePath = string.Empty;
            // The timestamp is read from DateTime.Now three times here and once more in the folder
            // name, so a run that crosses midnight can give folder and file names for different
            // days.
            filePath = path + "Supplement_Keyed_In_By_User_Permit" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The null check means getReportFileName always gets a string for userId, with an
            // empty one in place of null.
            fileName = appUtil.getReportFileName(filePath, Constants.CredentialFileSuffix.XLS, userId == null ? string.Empty : userId);
            string errorResponse = string.Empty;

            #region Initialize Excel File
            ExcelFileUtility excelFile = new ExcelFileUtility(AppResources.hdrSuppKeyedByUser);

            excelFile.InitializeSheet(AppResources.hdrSuppKeyedByUser, true);
            BaseExcelFileUtility.CustomCellFormat cellFormatLeft = new BaseExcelFileUtility.CustomCellFormat();
            cellFormatLeft.HAlignment = BaseExcelFileUtility.HAlign.Left;
            cellFormatLeft.VAlignment = BaseExcelFileUtility.VAlign.Center;
            // The "Bold" in this name comes only from the font it is paired with; the format
            // itself sets alignment only.
            BaseExcelFileUtility.CustomCellFormat cellFormatBoldRight = new BaseExcelFileUtility.CustomCellFormat();
            cellFormatBoldRight.HAlignment = BaseExcelFileUtility.HAlign.Right;
            cellFormatBoldRight.VAlignment = BaseExcelFileUtility.VAlign.Center;
            BaseExcelFileUtility.CustomCellFormat cellFormatDecimalRight = new BaseExcelFileUtility.CustomCellFormat();
            cellFormatDecimalRight.HAlignment = BaseExcelFileUtility.HAlign.Right;
            cellFormatDecimalRight.VAlignment = BaseExcelFileUtility.VAlign.Center;
            cellFormatDecimalRight.DataFormat = BaseExcelFileUtility.CellDataFormat.Decimal;
            // Although named for dates, this format is also given to every merged title block
            // below, where its centre alignment centres the titles across columns 0 to 9.
            BaseExcelFileUtility.CustomCellFormat cellFormatDate = new BaseExcelFileUtility.CustomCellFormat();
            cellFormatDate.HAlignment = BaseExcelFileUtility.HAlign.Center;
            cellFormatDate.VAlignment = BaseExcelFileUtility.VAlign.Center;
            cellFormatDate.DataFormat = BaseExcelFileUtility.CellDataFormat.Date;
            BaseExcelFileUtility.CustomFont fontBold = new BaseExcelFileUtility.CustomFont();
            fontBold.Bold = true;
            fontBold.FontName = "Arial";
            fontBold.FontSize = 10;
            BaseExcelFileUtility.CustomFont fontRegular = new BaseExcelFileUtility.CustomFont();
            fontRegular.Bold = false;
            fontRegular.FontName = "Arial";
            fontRegular.FontSize = 10;
            BaseExcelFileUtility.CustomFont fontTableHeaderTitle = new BaseExcelFileUtility.CustomFont();
            fontTableHeaderTitle.Bold = true;
            fontTableHeaderTitle.FontName = "Arial";
            fontTableHeaderTitle.FontSize = 11;

            // There is one width for each of the ten report columns, 0 to 9, matching the header
            // and data cells written below.
            excelFile.setColumnWidth(0, 35);
            excelFile.setColumnWidth(1, 20);
            excelFile.setColumnWidth(2, 20);
            excelFile.setColumnWidth(3, 15);
            excelFile.setColumnWidth(4, 45);
            excelFile.setColumnWidth(5, 30);
            excelFile.setColumnWidth(6, 20);
            excelFile.setColumnWidth(7, 35);
            excelFile.setColumnWidth(8, 35);
            excelFile.setColumnWidth(9, 35);

            excelFile.createPatriarch();
            // Row tracking starts at 1, and only the run-date label and value are written on this
            // row, in columns 7 and 8.
            int indx = 1;  //displaying Client title and Sub title
            excelFile.getCell(indx, 7);
            excelFile.setCellValue(AppResources.lblRunDate.ToUpper());
            excelFile.setCellStyle(fontBold, cellFormatBoldRight);
            excelFile.getCell(indx, 8);
            excelFile.setCellValue(StringUtil.DateToString(System.DateTime.Now));
            excelFile.setCellStyle(fontRegular, cellFormatLeft);
            // Skipping two rows leaves one blank row between the run date and the first title.
            indx = indx + 2;
            excelFile.getCell(indx, 0);
            
            //clienttitle
            excelFile.setCellValue(AppResources.lblsynevel);
            // Each title is merged over two rows and all ten columns, which is why indx advances
            // by 2 after every title block.
            NPOI.SS.Util.CellRangeAddress mergedCell0 = excelFile.mergeCell(indx, 0, indx + 1, 9);
            excelFile.setCellStyleToMergedCell(mergedCell0, fontTableHeaderTitle, cellFormatDate);
            indx = indx + 2;
            //Client Sub Title
            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID","DC", "CT", "AB", "BC"))
            {
                excelFile.getCell(indx, 0);
                excelFile.setCellValue(AppResources.lblSubTitle);
                NPOI.SS.Util.CellRangeAddress mergedCell01 = excelFile.mergeCell(indx, 0, indx + 1, 9);
                excelFile.setCellStyleToMergedCell(mergedCell01, fontTableHeaderTitle, cellFormatDate);
                indx = indx + 2;
            }

            //report title
            excelFile.getCell(indx, 0);
            // Both dates go through StringUtil.DateToString, so the title uses the same date
            // format as the run-date cell.
            excelFile.setCellValue("CRS - Supplement Keyed Between " + StringUtil.DateToString(startDate) + " To " + StringUtil.DateToString(endDate));
            NPOI.SS.Util.CellRangeAddress mergedCell = excelFile.mergeCell(indx, 0, indx + 1, 9);
            excelFile.setCellStyleToMergedCell(mergedCell, fontTableHeaderTitle, cellFormatDate);
            indx = indx + 2;
            #endregion

            // The table named "FleetInfo" must exist in the DataSet, or the indexer returns null
            // and the row count throws. Any table with at least one data row takes this branch.
            // A table with none, or only the blank row the caller adds when nothing is found, goes
            // to the else branch, which writes headers and the count label but no data rows.
            if (ds.Tables["FleetInfo"].AsEnumerable().Any(b => !b.IsNull("RegName"))) //multiple users
            {
                // Groups use the default string comparer for ordering. Every row lands in some
                // group, including rows whose RegName is null, which form a group with a null key
                // that sorts before all others.
                var results = from myRow in ds.Tables["FleetInfo"].AsEnumerable()   //get user name list
                              group myRow by myRow.Field<string>("RegName") into grp
                              orderby grp.Key
                              select grp;
                foreach (var actResult in results)
                {
                    // The group key is written beside the label, so a group with a null key gets a
                    // label with a null value.
                    var result = actResult.Key;
                    excelFile.getCell(indx, 0);
                    excelFile.setCellValue(AppResources.lblSuppCreateUserId);
                    excelFile.setCellStyle(fontBold, cellFormatBoldRight);
                    excelFile.getCell(indx, 1);
                    excelFile.setCellValue(result);
                    excelFile.setCellStyle(fontBold, cellFormatLeft);

                    // The header row sits directly under the group's label row.
                    indx = indx + 1;
                    //set column header information
                    excelFile.getCell(indx, 0);
                    excelFile.setCellValue(AppResources.lblAccountNo); //account no
                    // Only the first two headers get an explicit font and format; the other eight
                    // pass null for both.
                    excelFile.setCellStyle(fontBold, cellFormatLeft, false);
                    excelFile.getCell(indx, 1);
                    // Headers and data line up by column index only: FleetExpDt is written under
                    // permit year, CarrierType under permit number and FleetType under permit
                    // type.
                    excelFile.setCellValue(AppResources.lblPermitYear); //fleet exp dt
                    excelFile.setCellStyle(fontBold, cellFormatLeft, false);
                    excelFile.getCell(indx, 2);
                    excelFile.setCellValue(AppResources.lblPermitNo); //permit no
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(indx, 3);
                    excelFile.setCellValue(AppResources.lblPermitType); //permit Type
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(indx, 4);
                    excelFile.setCellValue(AppResources.lblCustomerName); //customer Name
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(indx, 5);
                    excelFile.setCellValue(AppResources.lblDbaName); //DBA Name
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(indx, 6);
                    excelFile.setCellValue(AppResources.lblSuppType); //supp Type
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(indx, 7);
                    excelFile.setCellValue(AppResources.lblSuppCreateDateTime); //supp Create Date
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(indx, 8);
                    excelFile.setCellValue(AppResources.lblSuppPaymentDateTime); //supp Payment Date
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(indx, 9);
                    // Column 9 is headed as the payment user ID, while the data rows fill it from
                    // Name2.
                    excelFile.setCellValue(AppResources.lblSuppPaymentUserId); //Supp Payment User ID
                    excelFile.setCellStyle(null, null, false);


                    // The count is per group and shows only on that group's record-count row.
                    int count = 0;
                    // Rows within a group keep their order in the source table, because grouping
                    // does not reorder them.
                    foreach (DataRow itemRow in actResult)
                    {
                        // The index moves forward before each write, so the first data row sits
                        // directly below the header.
                        indx = indx + 1;
                        count = count + 1;
                        excelFile.getCell(indx, 0);
                        // Field<string> returns null for DBNull and throws InvalidCastException
                        // for a column that is not a string, so date columns such as
                        // SuppCreateDate must already be text.
                        excelFile.setCellValue(itemRow.Field<string>("AccountNo"));
                        excelFile.setCellStyle(fontRegular, cellFormatLeft, true);
                        excelFile.getCell(indx, 1);
                        excelFile.setCellValue(itemRow.Field<string>("FleetExpDt"));
                        excelFile.setCellStyle(null, null, false);
                        excelFile.getCell(indx, 2);
                        excelFile.setCellValue(itemRow.Field<string>("CarrierType"));
                        excelFile.setCellStyle(null, null, false);
                        excelFile.getCell(indx, 3);
                        excelFile.setCellValue(itemRow.Field<string>("FleetType"));
                        excelFile.setCellStyle(null, null, false);
                        excelFile.getCell(indx, 4);
                        excelFile.setCellValue(itemRow.Field<string>("Name1"));
                        excelFile.setCellStyle(null, null, false);
                        excelFile.getCell(indx, 5);
                        excelFile.setCellValue(itemRow.Field<string>("DBAName"));
                        excelFile.setCellStyle(null, null, false);
                        excelFile.getCell(indx, 6);
                        excelFile.setCellValue(itemRow.Field<string>("SuppType"));
                        excelFile.setCellStyle(null, null, false);
                        excelFile.getCell(indx, 7);
                        excelFile.setCellValue(itemRow.Field<string>("SuppCreateDate"));
                        excelFile.setCellStyle(null, null, false);
                        excelFile.getCell(indx, 8);
                        excelFile.setCellValue(itemRow.Field<string>("SuppPaymentDate"));
                        excelFile.setCellStyle(null, null, false);
                        excelFile.getCell(indx, 9);
                        excelFile.setCellValue(itemRow.Field<string>("Name2"));
                        excelFile.setCellStyle(null, null, false);
                    }
                    // The count row follows the last data row; for a group with no data rows this
                    // could not happen, since every group holds at least one row.
                    indx = indx + 1;
                    excelFile.getCell(indx, 0);
                    excelFile.setCellValue(AppResources.lblRecordCount);
                    excelFile.setCellStyle(fontBold, cellFormatLeft, true);
                    excelFile.getCell(indx, 1);
                    excelFile.setCellValue(count);
                    excelFile.setCellStyle(fontBold, cellFormatLeft, true);
                    count = 0;
                    // Two increments leave one blank row between groups. For example, a label at
                    // row 9 with three rows puts the header at 10, data at 11 to 13, the count at
                    // 14 and the next label at 16.
                    indx++;
                    indx++;
                }
            }
            else //single user
            {
                // Only the label is written here, with no value in column 1, because no RegName
                // group exists to supply one.
                excelFile.getCell(indx, 0);
                excelFile.setCellValue(AppResources.lblSuppCreateUserId);
                excelFile.setCellStyle(fontBold, cellFormatBoldRight);
                indx = indx + 1;
                //set column header information
                excelFile.getCell(indx, 0);
                excelFile.setCellValue(AppResources.lblAccountNo); //account no
                excelFile.setCellStyle(fontBold, cellFormatLeft, false);
                excelFile.getCell(indx, 1);
                excelFile.setCellValue(AppResources.lblPermitYear); //fleet exp dt
                excelFile.setCellStyle(fontBold, cellFormatLeft, false);
                excelFile.getCell(indx, 2);
                excelFile.setCellValue(AppResources.lblPermitNo); //permit no
                excelFile.setCellStyle(null, null, false);
                excelFile.getCell(indx, 3);
                excelFile.setCellValue(AppResources.lblPermitType); //permit type
                excelFile.setCellStyle(null, null, false);
                excelFile.getCell(indx, 4);
                excelFile.setCellValue(AppResources.lblCustomerName); //customer Name
                excelFile.setCellStyle(null, null, false);
                excelFile.getCell(indx, 5);
                excelFile.setCellValue(AppResources.lblDbaName); //DBA Name
                excelFile.setCellStyle(null, null, false);
                excelFile.getCell(indx, 6);
                excelFile.setCellValue(AppResources.lblSuppType); //supp Type
                excelFile.setCellStyle(null, null, false);
                excelFile.getCell(indx, 7);
                excelFile.setCellValue(AppResources.lblSuppCreateDateTime); //supp Create Date
                excelFile.setCellStyle(null, null, false);
                excelFile.getCell(indx, 8);
                excelFile.setCellValue(AppResources.lblSuppPaymentDateTime); //supp Payment Date
                excelFile.setCellStyle(null, null, false);
                excelFile.getCell(indx, 9);
                excelFile.setCellValue(AppResources.lblSuppPaymentUserId); //Supp Payment User ID
                excelFile.setCellStyle(null, null, false);

                // The count label is written with no number beside it, unlike the grouped branch,
                // which writes the count in column 1.
                indx = indx + 1;
                excelFile.getCell(indx, 0);
                excelFile.setCellValue(AppResources.lblRecordCount);
                excelFile.setCellStyle(fontBold, cellFormatLeft, true);

            }

            // The workbook is written under the name returned by getReportFileName, which is also
            // the value returned, so the caller gets the same path that was saved.
            excelFile.saveFile(fileName);
            logger.debug("Ending GenerateReport.generateExcelSupplementKeyedByUser()");

            return fileName;

        }
        /// <summary>
        /// Codes are checked in order with StringUtil.equalsIgnoreCase, so "npmt" and "NPMT" both
        /// give "NEW PERMIT". Any code other than the four listed gives an empty string.
        /// </summary>
        private string GetFullNameTransType(string transType)
        {
            string retVal = string.Empty;
            if (StringUtil.equalsIgnoreCase(transType, "NPMT")) retVal = "NEW PERMIT";
            else if (StringUtil.equalsIgnoreCase(transType, "UPMT")) retVal = "UPDATE PERMIT";
            else if (StringUtil.equalsIgnoreCase(transType, "DPMT")) retVal = "DELETE PERMIT";
            else if (StringUtil.equalsIgnoreCase(transType, "RPMT")) retVal = "RENEW PERMIT";
            return retVal;
        }
        #endregion
    }
}
