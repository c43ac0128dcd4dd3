/*
 * Builds the security users report from user-role records and writes it either as a PDF through a
 * Crystal report or as an Excel sheet. generateSecurityUsersReport queries the records and fills
 * the Inventory table of a DataSet whose shape comes from an XSD schema, blanking user, type and
 * status cells that repeat the previous row's values. It then adds one ReportInfo row. The class
 * field elecDelType picks the output: D, P or E export a PDF to disk, and X passes the filled
 * DataSet to generateSecurityUsersReportInExcel, which writes titles, headers and one sheet row
 * per Inventory row. Each method returns the path of the file it wrote.
 */
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

//Using Statement
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Returns the written file's path, or an empty string when elecDelType matches none of D,
        /// P, E or X. The flag parameter is set to true only when the query returns rows; otherwise
        /// it keeps the caller's value, and the Excel path relies on it to decide whether to write
        /// data rows.
        /// </summary>
        public string generateSecurityUsersReport(string user, string userType, string userStatus, string userRole, string strtFromDt, string strtToDt, string endFromDt, string endtoDt,
          string printerName,
          ref bool flag,
          SessionContext context)
        {


            logger.debug("Entering GenerateReport.generateSecurityUsersReport() ");


            DataSet dsReportData = new DataSet();
            // The timestamp goes down to milliseconds so that repeated runs get distinct names;
            // AppUtil.getReportFileName then adds the PDF suffix and the session user id.
            string fileName = "ENT_User_Functions_Report_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, context.getUserId());
            string path = ReportFolderPath.Enterprise.SecurityUsersReportPath;
            string downloadPath = "";

            // The folder is created and the schema is read outside the try block, so failures here
            // reach the caller unwrapped and unlogged.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // The schema defines the Inventory and ReportInfo tables and their columns, and the
            // indexers below depend on those names.
            dsReportData.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));


            try
            {


                DataTable dtInventory = dsReportData.Tables["Inventory"];

                List<MvUserVo> userLst = new List<MvUserVo>();
                List<MvUserRoleHistDto> histLst = new List<MvUserRoleHistDto>();

                string oldUserType = string.Empty;
                string oldUserStatus = string.Empty;
                string oldRoleType = string.Empty;

                // The arguments follow the query's own order, with userStatus ahead of userType,
                // which differs from this method's parameter order.
                userLst = _MvUserQueryService.getMvUserRolesForSecurityReport(user, userStatus, userType, userRole, strtFromDt, strtToDt, endFromDt, endtoDt);

                if (userLst.Count > 0)
                {
                    flag = true;
                    string oldUser = string.Empty;
                    string oldInvType = string.Empty;
                    string oldInvStatus = string.Empty;


                    // oldUser, oldInvType and oldInvStatus carry the last printed values from row
                    // to row, so the result depends on the query returning one user's records next
                    // to each other.
                    foreach (var userInfo in userLst)
                    {
                        DataRow row = dtInventory.NewRow();

                        // The user id is printed only on that user's first row; a case-insensitive
                        // match with the previous row's id leaves the cell blank.
                        if (StringUtil.equalsIgnoreCase(oldUser, userInfo.UserId))
                            row["User"] = "";
                        else
                            row["User"] = userInfo.UserId;

                        // The type cell is blank when both the user and the user type match the
                        // last printed ones. For example, rows (A, I), (A, I), (B, I) give
                        // INTERNAL, blank, INTERNAL, because a new user always prints its type.
                        if (StringUtil.equalsIgnoreCase(oldUser, userInfo.UserId))
                        {
                            if (StringUtil.equalsIgnoreCase(oldInvType, userInfo.UserType))
                                row["InvType"] = "";
                            else
                            {
                                if (!StringUtil.equalsIgnoreCase(userRole, "ALL"))
                                {
                                    // The role lookup runs again for each row that prints a type,
                                    // and userRole must convert to a role id here.
                                    var roleinfo = _MvRoleQueryService.getMvRoleDto(StringUtil.ConvertToInt(userRole));
                                    if (StringUtil.equalsIgnoreCase(roleinfo.RoleName, AppResources.lblsrvcprvdr))
                                    {
                                        row["InvType"] = AppResources.lblServiceProvider.ToUpper();
                                    }
                                    else
                                        row["InvType"] = (userInfo.UserType == "I" ? AppResources.lblInternal.ToUpper() : AppResources.lblExternal.ToUpper());
                                }
                                else
                                {
                                    if (StringUtil.equalsIgnoreCase(userInfo.RoleName, AppResources.lblsrvcprvdr))
                                    {
                                        row["InvType"] = AppResources.lblServiceProvider.ToUpper();
                                    }
                                    else
                                        row["InvType"] = (userInfo.UserType == "I" ? AppResources.lblInternal.ToUpper() : AppResources.lblExternal.ToUpper());
                                }

                                // Blanking is keyed on the raw UserType, not on the printed label,
                                // so a change from EXTERNAL to SERVICE PROVIDER under the same
                                // type code is blanked.
                                oldInvType = userInfo.UserType;
                            }
                        }
                        else
                        {
                            // This branch handles a user's first row, where the type is always
                            // written, using the same label rules as above.
                            if (!StringUtil.equalsIgnoreCase(userRole, "ALL"))
                            {
                                var roleinfo = _MvRoleQueryService.getMvRoleDto(StringUtil.ConvertToInt(userRole));
                                if (StringUtil.equalsIgnoreCase(roleinfo.RoleName, AppResources.lblsrvcprvdr))
                                {
                                    row["InvType"] = AppResources.lblServiceProvider.ToUpper();
                                }
                                else
                                    row["InvType"] = (userInfo.UserType == "I" ? AppResources.lblInternal.ToUpper() : AppResources.lblExternal.ToUpper());

                            }
                            else
                            {
                                if (StringUtil.equalsIgnoreCase(userInfo.RoleName, AppResources.lblsrvcprvdr))
                                {
                                    row["InvType"] = AppResources.lblServiceProvider.ToUpper();
                                }
                                else
                                    row["InvType"] = (userInfo.UserType == "I" ? AppResources.lblInternal.ToUpper() : AppResources.lblExternal.ToUpper());
                            }

                            oldInvType = userInfo.UserType;
                        }
                        // Status works like type: blank when the user and status indicator repeat,
                        // and otherwise A prints ACTIVE and any other indicator prints INACTIVE.
                        if (StringUtil.equalsIgnoreCase(oldUser, userInfo.UserId))
                        {
                            if (StringUtil.equalsIgnoreCase(oldInvStatus, userInfo.UserStatusInd))
                                row["InvStatus"] = "";
                            else
                            {
                                row["InvStatus"] = (userInfo.UserStatusInd == "A" ? AppResources.lblactive.ToUpper() : AppResources.lblinactive.ToUpper());
                                oldInvStatus = userInfo.UserStatusInd;
                            }

                        }
                        else
                        {
                            row["InvStatus"] = (userInfo.UserStatusInd == "A" ? AppResources.lblactive.ToUpper() : AppResources.lblinactive.ToUpper());
                            oldInvStatus = userInfo.UserStatusInd;
                        }

                        // The schema's column names do not match their contents. InvIssueDate
                        // holds the role description, SuppNo holds PermitIssue, FromDate the
                        // create date, VIN the last-update user and UnitNo the last-update
                        // timestamp, and the Excel sheet reads them back in that sense.
                        row["InvIssueDate"] = userInfo.RoleDesc;
                        row["SuppNo"] = userInfo.PermitIssue;
                        row["FromDate"] = StringUtil.DateToString(userInfo.CreateTs);

                        // A UR record has no end date shown, and a URH record shows UserEndDt. Any
                        // other Jur value leaves ToDate at the column's schema default.
                        if (userInfo.Jur == "UR") row["ToDate"] = "";
                        else if (userInfo.Jur == "URH") row["ToDate"] = StringUtil.DateToString(userInfo.UserEndDt);

                        // ToUpper is called directly, so a null LastUpdUserid throws and ends in
                        // the catch block below.
                        row["VIN"] = userInfo.LastUpdUserid.ToUpper();
                        row["UnitNo"] = StringUtil.DateTimeToString(userInfo.LastUpdTs);
                        dtInventory.Rows.Add(row);
                        // oldUser is updated only after every comparison on the row, because those
                        // comparisons need the previous row's user.
                        oldUser = userInfo.UserId;
                    }
                }
                else
                {
                    // With no matching records, one empty row is added so that the report still
                    // has a detail row to render.
                    DataRow row = dtInventory.NewRow();
                    dtInventory.Rows.Add(row);
                }

                // The ReportInfo table gets exactly one row carrying the header text and the
                // watermark from IrpSettings.
                DataTable dtReportInfo = dsReportData.Tables["ReportInfo"];
                DataRow ReportInfoRow = dtReportInfo.NewRow();
                ReportInfoRow["Header1"] = "Ministry of Transportation";



                string watermark = "";
                watermark = IrpSettings.WaterMarkTxt;
                ReportInfoRow["watermark"] = watermark;

                dtReportInfo.Rows.Add(ReportInfoRow);

                // elecDelType is a class field, so callers must set it before calling; the
                // comparison ignores case.
                if (StringUtil.equalsIgnoreCaseOr(elecDelType, "D", "P", "E"))
                {
                    AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.SecurityUsersReport, dsReportData, string.Empty, string.Empty, path + fileName, true, ExportFormatType.PortableDocFormat, null, printerName);
                    // The path is plain string concatenation, so SecurityUsersReportPath must
                    // already end with a separator for the file to land inside the folder.
                    downloadPath = path + fileName;
                    // The printer name is stored in the shared elecDelDetails field for later use
                    // by the class.
                    elecDelDetails = printerName;
                }

                if (StringUtil.equalsIgnoreCase(elecDelType, "X"))
                {
                    // The Excel file gets its own name and timestamp, and this DataSet, already
                    // filled above, is its only data source.
                    downloadPath = generateSecurityUsersReportInExcel(dsReportData, flag, context);

                }
            }
            catch (Exception excp)
            {

                // Every failure inside the try is logged as fatal and rethrown as a plain
                // Exception with the original message appended and the original kept as the inner
                // exception.
                logger.fatal("Exception in GenerateReport.generateSecurityUsersReport()" + excp.Message, excp);
                throw new Exception("Error in executing GenerateReport:generateSecurityUsersReport()" + excp.Message, excp);
            }
            logger.debug("Ending GenerateReport.generateSecurityUsersReport()");
            return downloadPath;
        }
        /// <summary>
        /// Writes the Inventory rows of ds to a new workbook and returns its path. When isdataFound
        /// is false, only the titles and headers are written.
        /// </summary>
        public string generateSecurityUsersReportInExcel(DataSet ds, bool isdataFound, SessionContext context)
        {
            logger.debug("Entering EntGenerateReport.generateSecurityUsersReportInExcel()");
            AppErrors ae = new AppErrors();
            string path = ReportFolderPath.Enterprise.SecurityUsersReportPath;
            string downloadPath = string.Empty;
            // The time uses "HH", a 24-hour clock, so a morning run and an evening run at the
            // same clock time get different names.
            string fileName = path + "ENT_User_Functions_Report_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The folder path is already part of fileName, so the returned downloadPath is a full
            // path that saveFile writes to directly.
            downloadPath = AppUtil.getReportFileName(fileName, CredentialFileSuffix.XLS, context.UserId);
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // ExcelFileUtility works through a current cell. Each getCell selects a cell, and
                // the following setCellValue and setCellStyle calls apply to that cell, so each
                // call must follow its getCell.
                var eUtils = new ExcelFileUtility(AppResources.lblusersreport);
                ExcelFileUtility.CustomCellFormat leftAlignmentCellFormatH1 = new ExcelFileUtility.CustomCellFormat { HAlignment = ExcelFileUtility.HAlign.Left, VAlignment = ExcelFileUtility.VAlign.Center };
                ExcelFileUtility.CustomCellFormat rightAlignmentCellFormatH1 = new ExcelFileUtility.CustomCellFormat
                {
                    HAlignment = ExcelFileUtility.HAlign.Right,
                    VAlignment = ExcelFileUtility.VAlign.Center,
                    DataFormat = ExcelFileUtility.CellDataFormat.FLOAT_TWO_DECIMAL
                };
                ExcelFileUtility.CustomCellFormat centerAlignmentCellFormatH2 = new ExcelFileUtility.CustomCellFormat
                {
                    HAlignment = ExcelFileUtility.HAlign.Center,
                    VAlignment = ExcelFileUtility.VAlign.Center,
                    DataFormat = ExcelFileUtility.CellDataFormat.GENERAL
                };
                ExcelFileUtility.CustomFont hrFont = new ExcelFileUtility.CustomFont
                {
                    Bold = true,
                    FontName = "Arial",
                    FontSize = 10
                };
                ExcelFileUtility.CustomFont fontWithSizeH3 = new ExcelFileUtility.CustomFont
                {
                    Bold = false,
                    FontName = "Arial",
                    FontSize = 10
                };
                ExcelFileUtility.CustomFont fontWithSizeH4 = new ExcelFileUtility.CustomFont
                {
                    Bold = true,
                    FontName = "Arial",
                    FontSize = 13
                };

                // Column widths are set for columns 0 to 13, though only columns 0 to 8 receive
                // values below.
                eUtils.InitializeSheet(AppResources.lblusersreport, true);
                eUtils.setColumnWidth(0, 25);
                eUtils.setColumnWidth(1, 20);
                eUtils.setColumnWidth(2, 20);
                eUtils.setColumnWidth(3, 20);
                eUtils.setColumnWidth(4, 25);
                eUtils.setColumnWidth(5, 20);
                eUtils.setColumnWidth(6, 20);
                eUtils.setColumnWidth(7, 20);
                eUtils.setColumnWidth(8, 20);
                eUtils.setColumnWidth(9, 20);
                eUtils.setColumnWidth(10, 20);
                eUtils.setColumnWidth(11, 20);
                eUtils.setColumnWidth(12, 20);
                eUtils.setColumnWidth(13, 20);

                // The layout is: row 0 holds the run date in columns 7 and 8, rows 0 to 1 and rows
                // 2 to 3 hold merged titles over columns 1 to 6, row 4 holds the headers, and data
                // starts at row 5.
                int currrow = 0;

                // The label sits in column 7 and today's date in column 8, both in bold.
                eUtils.getCell(currrow, 7);
                eUtils.setCellValue(AppResources.lblRunDate + " :");
                eUtils.setCellStyle(hrFont, rightAlignmentCellFormatH1, true);
                eUtils.getCell(currrow, 8);
                eUtils.setCellValue(StringUtil.DateToString(DateTime.Now));
                eUtils.setCellStyle(hrFont, leftAlignmentCellFormatH1, true);


                eUtils.getCell(currrow, 1);
                eUtils.setCellValue(AppResources.lblsynevel.ToUpper());
                // The merge spans two rows, so currrow advances by 2 afterward to skip the merged
                // block.
                NPOI.SS.Util.CellRangeAddress cl = eUtils.mergeCell(currrow, 1, currrow + 1, 6);
                eUtils.setCellStyleToMergedCell(cl, fontWithSizeH4, centerAlignmentCellFormatH2, true);
                // This styles the cell most recently selected, the title cell at row 0, column 1,
                // again after the merged range was styled.
                eUtils.setCellStyle(fontWithSizeH4, rightAlignmentCellFormatH1, true);


                currrow = currrow + 2;

                eUtils.getCell(currrow, 1);
                eUtils.setCellValue(AppResources.lblDefaultTitleEnterprise.ToUpper() + " - " + AppResources.lblusersreport.ToUpper());
                NPOI.SS.Util.CellRangeAddress hl = eUtils.mergeCell(currrow, 1, currrow + 1, 6);
                eUtils.setCellStyleToMergedCell(hl, fontWithSizeH4, centerAlignmentCellFormatH2, true);

                currrow = currrow + 2;

                // Nine headers go across columns 0 to 8 in the same order that the data cells are
                // written below.
                eUtils.getCell(currrow, 0);
                eUtils.setCellValue(AppResources.lbluseridnew);
                eUtils.setCellStyle(hrFont, leftAlignmentCellFormatH1, true);
                eUtils.getCell(currrow, 1);
                eUtils.setCellValue(AppResources.lblUserType);
                eUtils.setCellStyle(hrFont, leftAlignmentCellFormatH1, true);
                eUtils.getCell(currrow, 2);
                eUtils.setCellValue(AppResources.lblUserStatus);
                eUtils.setCellStyle(hrFont, leftAlignmentCellFormatH1, true);
                eUtils.getCell(currrow, 3);
                eUtils.setCellValue(AppResources.hdrRole);
                eUtils.setCellStyle(hrFont, leftAlignmentCellFormatH1, true);
                eUtils.getCell(currrow, 4);
                eUtils.setCellValue(AppResources.lblWorkLocation);
                eUtils.setCellStyle(hrFont, leftAlignmentCellFormatH1, true);
                eUtils.getCell(currrow, 5);
                eUtils.setCellValue(AppResources.lblStartDate);
                eUtils.setCellStyle(hrFont, leftAlignmentCellFormatH1, true);
                eUtils.getCell(currrow, 6);
                eUtils.setCellValue(AppResources.lblEndDate);
                eUtils.setCellStyle(hrFont, leftAlignmentCellFormatH1, true);
                eUtils.getCell(currrow, 7);
                eUtils.setCellValue(AppResources.lbllastupdateuser);
                eUtils.setCellStyle(hrFont, leftAlignmentCellFormatH1, true);
                eUtils.getCell(currrow, 8);
                eUtils.setCellValue(AppResources.lblastupdtime);
                eUtils.setCellStyle(hrFont, leftAlignmentCellFormatH1, true);
                currrow += 1;

                // A DataSet without an Inventory table gives a sheet with headers only, instead of
                // an error.
                if (ds.Tables["Inventory"] != null)
                {
                    bool rowHighlight = true;
                    // The flag from the caller separates real rows from the single empty
                    // placeholder row, so the placeholder never shows up as a blank data line.
                    if (isdataFound == true)
                    {
                        // This reassignment changes only the local parameter and does not stop the
                        // loop below.
                        isdataFound = false;
                        // Each Inventory row becomes one sheet row. rowHighlight stays true for
                        // every row, and cells that the PDF path blanked stay blank here.
                        foreach (DataRow row in ds.Tables["Inventory"].Rows)
                        {
                            eUtils.getCell(currrow, 0);
                            eUtils.setCellValue(row["User"]);
                            eUtils.setCellStyle(fontWithSizeH3, leftAlignmentCellFormatH1, rowHighlight);

                            eUtils.getCell(currrow, 1);
                            eUtils.setCellValue(row["InvType"].ToString());
                            eUtils.setCellStyle(fontWithSizeH3, leftAlignmentCellFormatH1, rowHighlight);

                            eUtils.getCell(currrow, 2);
                            eUtils.setCellStyle(fontWithSizeH3, leftAlignmentCellFormatH1, rowHighlight);
                            eUtils.setCellValue(row["InvStatus"]);

                            eUtils.getCell(currrow, 3);
                            eUtils.setCellStyle(fontWithSizeH3, leftAlignmentCellFormatH1, rowHighlight);
                            eUtils.setCellValue(row["InvIssueDate"].ToString());

                            eUtils.getCell(currrow, 4);
                            eUtils.setCellValue(row["SuppNo"].ToString());
                            eUtils.setCellStyle(fontWithSizeH3, leftAlignmentCellFormatH1, rowHighlight);

                            eUtils.getCell(currrow, 5);
                            eUtils.setCellStyle(fontWithSizeH3, leftAlignmentCellFormatH1, rowHighlight);
                            eUtils.setCellValue(row["FromDate"]);

                            eUtils.getCell(currrow, 6);
                            eUtils.setCellStyle(fontWithSizeH3, leftAlignmentCellFormatH1, rowHighlight);
                            eUtils.setCellValue(row["ToDate"].ToString());

                            eUtils.getCell(currrow, 7);
                            eUtils.setCellStyle(fontWithSizeH3, leftAlignmentCellFormatH1, rowHighlight);
                            eUtils.setCellValue(row["VIN"].ToString());

                            eUtils.getCell(currrow, 8);
                            eUtils.setCellStyle(fontWithSizeH3, leftAlignmentCellFormatH1, rowHighlight);
                            eUtils.setCellValue(row["UnitNo"]);
                            currrow += 1;
                        }
                    }
                }


                //Invoke save file method with the new filename.
                eUtils.saveFile(downloadPath);

            }
            catch (Exception excp)
            {

                // Failures here are logged and wrapped in the same way as in the PDF method, so
                // the caller sees a single wrapped exception from either path.
                logger.fatal("Exception in EntGenerateReport.generateSecurityUsersReportInExcel()" + excp.Message, excp);
                throw new Exception("Error in executing EntGenerateReport:generateSecurityUsersReportInExcel()" + excp.Message, excp);
            }
            logger.debug("Ending GenerateReport.generateSecurityUsersReportInExcel()");

            // The returned path is the one computed before the try block, so on success it names
            // the file that saveFile wrote.
            return downloadPath;

        }


    }


}
