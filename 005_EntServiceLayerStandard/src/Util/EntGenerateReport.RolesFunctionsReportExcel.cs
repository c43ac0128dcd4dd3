/*
 * Produces an Excel report from a DataSet, saves it under a timestamped name and returns that
 * file's path. The single method first builds the path and makes sure the folder exists. It then
 * writes a run-date cell and two merged title blocks, followed by one section for each User group
 * in the Inventory table. Each section has vehicle blocks built from that group's rows and widget
 * blocks built from the WidgetInfo rows for the same user. One row counter, s, moves down the
 * sheet, so the order of its increments sets the whole layout. Failures inside the try block are
 * logged and rethrown, wrapped in a new Exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using NPOI.SS.Util;
using Utility.Standard.Util;
using Utility.Standard.Resources;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {

        /// <summary>
        /// Returns the path only after saveFile succeeds. A null ds surfaces inside the try, so it
        /// comes back as the wrapped exception. context.UserId is read before the try, so a null
        /// context throws unwrapped and is not logged here. The roleName argument is used only when
        /// isdataFound is false; otherwise role names come from the grouped User values.
        /// </summary>
        public String generateRolesFunctionsReportInExcel(DataSet ds, Boolean isdataFound, string roleName, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateRolesFunctionsReportInExcel() ");

            logger.debug("Entering EntGenerateReport.generateRolesFunctionsReportInExcel()");

            AppErrors errors = new AppErrors();

            // The same folder string is the prefix of the file name and the directory checked
            // below, so the file lands in the folder that gets created.
            string tempPath = Constants.ReportFolderPath.Enterprise.SecurityRolesFunctionsReportPath;

            string filePath = string.Empty;
            // The name is the folder path, a fixed prefix, the date as yyyyMMdd, an underscore,
            // then the time as HHmmssfff on a 24-hour clock. The time part is always nine digits, for example
            // 0930150420 gives 093015042 after trimming to milliseconds. Two reports started
            // within the same millisecond share this base name.
            string rangeName = tempPath + "ENT_Roles_Functions_Report_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // The final path is whatever getReportFileName derives from the base name, the XLS
            // suffix and the caller's user id. This call sits outside the try, so its failures
            // bypass the logging and wrapping in the catch below.
            filePath = Constants.AppUtil.getReportFileName(rangeName, Constants.CredentialFileSuffix.XLS, context.UserId);
            
            try
            {
                // Creating the folder inside the try means a path or permission failure is logged
                // and wrapped like any other report error.
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                ExcelFileUtility excelFileUtility = new ExcelFileUtility(AppResources.lblusersreport);
                // Three formats are shared by every styled cell. Left alignment is for data values
                // and column labels. Right alignment is for the bold "label:" cells in column 0
                // and the run-date label. Centre alignment is used only for the two merged titles.
                BaseExcelFileUtility.CustomCellFormat leftAlignFormatCell = new BaseExcelFileUtility.CustomCellFormat();
                leftAlignFormatCell.HAlignment = ExcelFileUtility.HAlign.Left;
                leftAlignFormatCell.VAlignment = ExcelFileUtility.VAlign.Center;

                BaseExcelFileUtility.CustomCellFormat rightAlignFormatCell = new BaseExcelFileUtility.CustomCellFormat();
                rightAlignFormatCell.HAlignment = ExcelFileUtility.HAlign.Right;
                rightAlignFormatCell.VAlignment = ExcelFileUtility.VAlign.Center;
                rightAlignFormatCell.DataFormat = ExcelFileUtility.CellDataFormat.DATE;

                BaseExcelFileUtility.CustomCellFormat centerAlignFormatCell = new BaseExcelFileUtility.CustomCellFormat();
                centerAlignFormatCell.HAlignment = ExcelFileUtility.HAlign.Center;
                centerAlignFormatCell.VAlignment = ExcelFileUtility.VAlign.Center;
                centerAlignFormatCell.DataFormat = ExcelFileUtility.CellDataFormat.STRING;

                // The two 10-point Arial fonts separate bold labels from normal-weight data
                // values; the 13-point bold font is used only for the title blocks.
                BaseExcelFileUtility.CustomFont boldFont = new BaseExcelFileUtility.CustomFont();
                boldFont.Bold = true;
                boldFont.FontName = "Arial";
                boldFont.FontSize = 10;
                BaseExcelFileUtility.CustomFont normalFont = new BaseExcelFileUtility.CustomFont();
                normalFont.Bold = false;
                normalFont.FontName = "Arial";
                normalFont.FontSize = 10;
                BaseExcelFileUtility.CustomFont headerfont = new BaseExcelFileUtility.CustomFont();
                headerfont.Bold = true;
                headerfont.FontName = "Arial";
                headerfont.FontSize = 13;

                // The sheet is initialized before any width or cell call, so all later writes go
                // to this sheet.
                excelFileUtility.InitializeSheet(AppResources.lblrolefunctionsreport);
                // Columns 0 and 4 get width 25, and columns 1 to 3 and 5 to 13 get width 20. The
                // body writes only to columns 0 to 4, while the header reaches column 8 for the
                // run date.
                excelFileUtility.setColumnWidth(0, 25);
                excelFileUtility.setColumnWidth(1, 20);
                excelFileUtility.setColumnWidth(2, 20);
                excelFileUtility.setColumnWidth(3, 20);
                excelFileUtility.setColumnWidth(4, 25);
                excelFileUtility.setColumnWidth(5, 20);
                excelFileUtility.setColumnWidth(6, 20);
                excelFileUtility.setColumnWidth(7, 20);
                excelFileUtility.setColumnWidth(8, 20);
                excelFileUtility.setColumnWidth(9, 20);
                excelFileUtility.setColumnWidth(10, 20);
                excelFileUtility.setColumnWidth(11, 20);
                excelFileUtility.setColumnWidth(12, 20);
                excelFileUtility.setColumnWidth(13, 20);

                // s is the zero-based current row, shared by every block below. Each block
                // advances it with ++s before or after writing, so adding or removing one
                // increment shifts every row beneath it.
                int s = 0;

                // Row 0 holds the run-date label in column 7 and the current date, formatted by
                // StringUtil.DateToString, in column 8, to the right of the merged title.
                excelFileUtility.getCell(s, 7);
                excelFileUtility.setCellValue(AppResources.lblRunDate + " :");
                excelFileUtility.setCellStyle(boldFont, rightAlignFormatCell);

                excelFileUtility.getCell(s, 8);
                excelFileUtility.setCellValue(StringUtil.DateToString(DateTime.Now));
                excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                excelFileUtility.getCell(s, 1);
                excelFileUtility.setCellValue(AppResources.lblsynevel.ToUpper());
                // The title written in column 1 is merged over rows s to s+1 and columns 1 to 6.
                // With s = 0 it covers rows 0 and 1, leaving the run-date cells in columns 7 and 8
                // outside the region.
                CellRangeAddress region1 = excelFileUtility.mergeCell(s, 1, s + 1, 6);
                excelFileUtility.setCellStyleToMergedCell(region1, headerfont, centerAlignFormatCell);
                excelFileUtility.setCellStyle(headerfont, rightAlignFormatCell);

                // Adding 2 skips the second row of the first merged title. After the next title s
                // is 4, and the first ++s in any branch below puts the first body row at 5,
                // leaving row 4 blank.
                s += 2;
                excelFileUtility.getCell(s, 1);
                excelFileUtility.setCellValue(AppResources.lblDefaultTitleEnterprise.ToUpper() + " - " + AppResources.lblrolefunctionsreport.ToUpper());
                CellRangeAddress region = excelFileUtility.mergeCell(s, 1, s + 1, 6);
                excelFileUtility.setCellStyleToMergedCell(region, headerfont, centerAlignFormatCell);
                s += 2;
                // Without an Inventory table neither branch runs, and the saved file holds only
                // the titles and the run date.
                if (ds.Tables["Inventory"] != null)
                {
                    if (isdataFound)
                    {
                        // Inventory rows are grouped by their User column, and each group produces
                        // one role section. GroupBy keeps keys in first-seen order. Every group
                        // has at least one row, so the VehicleId grouping below always yields at
                        // least one vehicle block.
                        var rolegroup = from a in ds.Tables["Inventory"].AsEnumerable()
                                        group a by a.Field<String>("User");

                        foreach (var role in rolegroup)
                        {
                            // The WidgetInfo table is read when the query is built, so a DataSet
                            // without it makes AsEnumerable throw here, and the catch wraps the
                            // error. The filter keeps only rows whose User equals this key, and
                            // String.Equals also matches two nulls. Grouping those rows by User
                            // therefore yields at most one group. The query is deferred and runs
                            // twice, once for Count and once for the loop.
                            var groupquery1 = from a in ds.Tables["WidgetInfo"].AsEnumerable()
                                              where String.Equals(a.Field<String>("User"), role.Key)
                                              group a by a.Field<String>("User");

                            // Leaves one blank row between the previous section, or the title
                            // block, and this role's header row.
                            ++s;
                            string rolename = role.Key;

                            excelFileUtility.getCell(s, 0);
                            excelFileUtility.setCellValue(AppResources.hdrRole + AppResources.lblcolon);
                            excelFileUtility.setCellStyle(boldFont, rightAlignFormatCell);
                            excelFileUtility.getCell(s, 1);
                            excelFileUtility.setCellValue(rolename);
                            excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                            // This role's rows are split by VehicleId and sorted with the default
                            // string order, in which a null key comes first.
                            var groupquery = from a in role.AsEnumerable()
                                             group a by a.Field<String>("VehicleId") into c
                                             orderby c.Key
                                             select c;
                            // A blank role key writes only the role header row, with no vehicle or
                            // widget blocks. The next role's ++s then leaves one blank row after
                            // it.
                            if (StringUtil.isNotBlank(rolename))
                            {
                                foreach (var c in groupquery)
                                {
                                    // For the first block this lands directly under the role row.
                                    // For later blocks s already points past the previous block,
                                    // so this leaves one blank row between blocks.
                                    ++s;
                                    //Record Type   [RT]

                                    excelFileUtility.getCell(s, 0);
                                    excelFileUtility.setCellValue(AppResources.hdrrecordtype + AppResources.lblcolon);
                                    excelFileUtility.setCellStyle(boldFont, rightAlignFormatCell);

                                    excelFileUtility.getCell(s, 1);
                                    // A null VehicleId is shown as an empty string.
                                    excelFileUtility.setCellValue((null == c.Key ? ("") : (c.Key)).ToString());
                                    excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                    ++s;
                                    excelFileUtility.getCell(s, 0);
                                    excelFileUtility.setCellValue(AppResources.lblApplicationType);
                                    excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                    excelFileUtility.getCell(s, 1);
                                    excelFileUtility.setCellValue(AppResources.lblFunction);
                                    excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                    excelFileUtility.getCell(s, 2);
                                    excelFileUtility.setCellValue(AppResources.lblLevel);
                                    excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                    excelFileUtility.getCell(s, 3);
                                    excelFileUtility.setCellValue(AppResources.lbllastupdateuserid);
                                    excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                    excelFileUtility.getCell(s, 4);
                                    excelFileUtility.setCellValue(AppResources.lblastupdtime);
                                    excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);
                                    // s now points at the first data row. For example, with the
                                    // role row at 5, the record type goes in row 6, the labels in
                                    // row 7 and the data from row 8.
                                    ++s;



                                    // A blank or null VehicleId still gets its record-type and
                                    // label rows but no data rows, so s stays on the row after the
                                    // labels.
                                    if (StringUtil.isNotBlank(c.Key))
                                    {
                                        var subgroupquery3 = from a in c.AsEnumerable()
                                                             select a;

                                        foreach (var a in subgroupquery3)
                                        {
                                            //UnitNo
                                            excelFileUtility.getCell(s, 0);

                                            // Field<String> throws if the column is missing or not
                                            // string-typed, and the catch wraps that error. Each
                                            // data row fills columns 0 to 4 from UnitNo, InvType,
                                            // AccountNo, VIN and StatusDate, writing null values
                                            // as empty strings.
                                            excelFileUtility.setCellValue((null == a.Field<String>("UnitNo") ? string.Empty : a.Field<String>("UnitNo")));
                                            excelFileUtility.setCellStyle(normalFont, leftAlignFormatCell);

                                            //InvType
                                            excelFileUtility.getCell(s, 1);

                                            excelFileUtility.setCellValue((null == a.Field<String>("InvType") ? string.Empty : a.Field<String>("InvType")));
                                            excelFileUtility.setCellStyle(normalFont, leftAlignFormatCell);

                                            //AccountNo
                                            excelFileUtility.getCell(s, 2);

                                            excelFileUtility.setCellValue((null == a.Field<String>("AccountNo") ? string.Empty : a.Field<String>("AccountNo")));
                                            excelFileUtility.setCellStyle(normalFont, leftAlignFormatCell);

                                            //VIN
                                            excelFileUtility.getCell(s, 3);

                                            excelFileUtility.setCellValue((null == a.Field<String>("VIN") ? string.Empty : a.Field<String>("VIN")));
                                            excelFileUtility.setCellStyle(normalFont, leftAlignFormatCell);

                                            //StatusDate
                                            excelFileUtility.getCell(s, 4);

                                            excelFileUtility.setCellValue((null == a.Field<String>("StatusDate") ? string.Empty : a.Field<String>("StatusDate")));
                                            excelFileUtility.setCellStyle(normalFont, leftAlignFormatCell);

                                            // After the last row of the group, s points at the
                                            // first free row below the block.
                                            ++s;
                                        }
                                    }

                                }
                                // A count above zero means WidgetInfo has rows for this user.
                                // Otherwise the else branch writes an empty widget skeleton with
                                // labels only.
                                int count = groupquery1.Count();
                                if (count > 0)
                                {
                                    foreach (var group in groupquery1)
                                    {
                                        // The user's widget rows are split by RecordType and
                                        // sorted in ascending order with nulls first, giving one
                                        // block per value.
                                        var subgroupquery = from a in @group.AsEnumerable()
                                                            group a by a.Field<String>("RecordType") into b
                                                            orderby b.Key
                                                            select b;

                                        foreach (var b in subgroupquery)
                                        {
                                            // Unlike the vehicle blocks, the role row is written
                                            // at s with no ++s before it. It therefore lands
                                            // directly under the last vehicle row, and each
                                            // RecordType block repeats the role row.
                                            excelFileUtility.getCell(s, 0);
                                            excelFileUtility.setCellValue(AppResources.hdrRole + AppResources.lblcolon);
                                            excelFileUtility.setCellStyle(boldFont, rightAlignFormatCell);

                                            excelFileUtility.getCell(s, 1);
                                            excelFileUtility.setCellValue(rolename);
                                            excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                            ++s;
                                            //Record Type   [RT]

                                            excelFileUtility.getCell(s, 0);
                                            excelFileUtility.setCellValue(AppResources.hdrrecordtype + AppResources.lblcolon);
                                            excelFileUtility.setCellStyle(boldFont, rightAlignFormatCell);

                                            excelFileUtility.getCell(s, 1);
                                            // A null RecordType is shown as an empty string.
                                            excelFileUtility.setCellValue((null == b.Key ? "" : b.Key).ToString());
                                            excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                            ++s;
                                            //WidgetType
                                            excelFileUtility.getCell(s, 0);
                                            excelFileUtility.setCellValue(AppResources.lblwidgettyp);
                                            excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                            excelFileUtility.getCell(s, 1);
                                            excelFileUtility.setCellValue(AppResources.lbllstupdateduserid);
                                            excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                            excelFileUtility.getCell(s, 2);
                                            excelFileUtility.setCellValue(AppResources.lblstupdatetime);
                                            excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);
                                            // s now points at the first widget data row, two rows
                                            // below the role row written for this block.
                                            ++s;
                                            // A blank RecordType gets its role, record-type and
                                            // label rows but no data rows.
                                            if (StringUtil.isNotBlank(b.Key))
                                            {
                                                var subgroupquery1 = from a in b.AsEnumerable()
                                                                     select a;

                                                foreach (var a in subgroupquery1)
                                                {
                                                    //WidgetType
                                                    excelFileUtility.getCell(s, 0);

                                                    // WidgetType, UserId and LastUpdTs fill columns 0 to
                                                    // 2 under the three labels, with null values written
                                                    // as empty strings.
                                                    excelFileUtility.setCellValue((null == a.Field<String>("WidgetType") ? string.Empty : a.Field<String>("WidgetType")));
                                                    excelFileUtility.setCellStyle(normalFont, leftAlignFormatCell);

                                                    //UserId
                                                    excelFileUtility.getCell(s, 1);

                                                    excelFileUtility.setCellValue((null == a.Field<String>("UserId") ? string.Empty : a.Field<String>("UserId")));
                                                    excelFileUtility.setCellStyle(normalFont, leftAlignFormatCell);

                                                    //LastUpdTs
                                                    excelFileUtility.getCell(s, 2);

                                                    excelFileUtility.setCellValue((null == a.Field<String>("LastUpdTs") ? string.Empty : a.Field<String>("LastUpdTs")));
                                                    excelFileUtility.setCellStyle(normalFont, leftAlignFormatCell);

                                                    // After the last widget row, s is the first free
                                                    // row, so the next RecordType block's role row goes
                                                    // directly below it.
                                                    ++s;
                                                }
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // With no widget rows, this leaves one blank row, then writes
                                    // the role row, an empty record type and the three widget
                                    // labels. s stays on the label row, so the next role's ++s
                                    // puts its header directly below.
                                    ++s;
                                    excelFileUtility.getCell(s, 0);
                                    excelFileUtility.setCellValue(AppResources.hdrRole + AppResources.lblcolon);
                                    excelFileUtility.setCellStyle(boldFont, rightAlignFormatCell);

                                    excelFileUtility.getCell(s, 1);
                                    excelFileUtility.setCellValue(rolename);
                                    excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                    ++s;
                                    excelFileUtility.getCell(s, 0);
                                    excelFileUtility.setCellValue(AppResources.hdrrecordtype + AppResources.lblcolon);
                                    excelFileUtility.setCellStyle(boldFont, rightAlignFormatCell);

                                    excelFileUtility.getCell(s, 1);
                                    excelFileUtility.setCellValue(string.Empty);
                                    excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                    ++s;
                                    //WidgetType
                                    excelFileUtility.getCell(s, 0);
                                    excelFileUtility.setCellValue(AppResources.lblwidgettyp);
                                    excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);


                                    excelFileUtility.getCell(s, 1);
                                    excelFileUtility.setCellValue(AppResources.lbllstupdateduserid);
                                    excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);


                                    excelFileUtility.getCell(s, 2);
                                    excelFileUtility.setCellValue(AppResources.lblstupdatetime);
                                    excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                                }
                            }
                        }
                    }

                    else
                    {
                        // When no data was found, one placeholder section is written from the
                        // roleName argument, with no data rows. It has a role row, an empty record
                        // type, the inventory labels, a second empty record type and the widget
                        // labels. Entering with s = 4, these fill rows 5 to 9.
                        ++s;
                        excelFileUtility.getCell(s, 0);
                        excelFileUtility.setCellValue(AppResources.hdrRole + AppResources.lblcolon);
                        excelFileUtility.setCellStyle(boldFont, rightAlignFormatCell);

                        excelFileUtility.getCell(s, 1);
                        excelFileUtility.setCellValue(roleName);
                        excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                        ++s;
                        //Record Type   [RT]
                        excelFileUtility.getCell(s, 0);
                        excelFileUtility.setCellValue(AppResources.hdrrecordtype + AppResources.lblcolon);
                        excelFileUtility.setCellStyle(boldFont, rightAlignFormatCell);

                        excelFileUtility.getCell(s, 1);
                        excelFileUtility.setCellValue(string.Empty);
                        excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);
                        ++s;

                        excelFileUtility.getCell(s, 0);
                        excelFileUtility.setCellValue(AppResources.lblApplicationType);
                        excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                        excelFileUtility.getCell(s, 1);
                        excelFileUtility.setCellValue(AppResources.lblFunction);
                        excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                        excelFileUtility.getCell(s, 2);
                        excelFileUtility.setCellValue(AppResources.lblLevel);
                        excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                        excelFileUtility.getCell(s, 3);
                        excelFileUtility.setCellValue(AppResources.lbllastupdateuserid);
                        excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                        excelFileUtility.getCell(s, 4);
                        excelFileUtility.setCellValue(AppResources.lblastupdtime);
                        excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);
                        ++s;
                        excelFileUtility.getCell(s, 0);
                        excelFileUtility.setCellValue(AppResources.hdrrecordtype + AppResources.lblcolon);
                        excelFileUtility.setCellStyle(boldFont, rightAlignFormatCell);

                        excelFileUtility.getCell(s, 1);
                        excelFileUtility.setCellValue(string.Empty);
                        excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                        ++s;
                        //WidgetType
                        excelFileUtility.getCell(s, 0);
                        excelFileUtility.setCellValue(AppResources.lblwidgettyp);
                        excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                        excelFileUtility.getCell(s, 1);
                        excelFileUtility.setCellValue(AppResources.lbllstupdateduserid);
                        excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);

                        excelFileUtility.getCell(s, 2);
                        excelFileUtility.setCellValue(AppResources.lblstupdatetime);
                        excelFileUtility.setCellStyle(boldFont, leftAlignFormatCell);


                    }
                }
                // The file is written only after the whole layout succeeds, so a failure during
                // layout leaves no file from this call.
                excelFileUtility.saveFile(filePath);
            }
            catch (Exception e)
            {
                // The log text and the new exception's message both put e.Message straight after
                // the fixed text with no separator. The original exception is kept as the
                // InnerException.
                logger.fatal("Exception in GenerateReport.generateRolesFunctionsReportInExcel()" + e.Message, e);
                throw new Exception("Error in executing GenerateReport:generateRolesFunctionsReportInExcel()" + e.Message, e);
            }

            // Reached only when the save succeeded; the returned path is the one computed before
            // the try.
            logger.debug("Ending GenerateReport.generateRolesFunctionsReportInExcel()");
            return filePath;
        }
    }
}
