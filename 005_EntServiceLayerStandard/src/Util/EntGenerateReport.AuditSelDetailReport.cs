/*
 * Builds two audit-sampling reports. The first is an Excel stratification sheet, written cell by
 * cell from three size-grouped lists. The second is a PDF detail report, filled into a
 * schema-defined DataSet and handed to AppUtil's report export. Both name their output file from
 * the current time and return that path. The Excel path writes titles, a criteria block, a header
 * and then the Large, Medium and Small rows, and the IFTA application and the BaseJuris setting
 * decide which optional columns appear. The PDF path reads the sample rows through
 * _auditSelectionCalcDtlsDao and, when ElectronicDeliveryType is "P", reports the print outcome
 * through the message member or the passed AppErrors.
 */
using EntDataLayer.Standard.Dao;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using static ExcelUtility.Excel.BaseExcelFileUtility;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {

        /// <summary>
        /// Builds the stratification workbook and returns the path it was saved to. The three lists
        /// go one after another under a single header row: Large first, then Medium, then Small,
        /// whatever the parameter order. Any list may be empty, and with all three empty the sheet
        /// ends at the header row. A null list throws in its foreach.
        /// </summary>
        protected string getExcel(McsAuditSamplingDto mcsAuditSamplingDto, List<AuditSchedulingFinalDataVO> auditSchedulingFinalDataListSmall, List<AuditSchedulingFinalDataVO> auditSchedulingFinalDataListMedium, List<AuditSchedulingFinalDataVO> auditSchedulingFinalDataListLarge, string userid)
        {
            string fileName = string.Empty;
            // The name takes three timestamp pieces from separate DateTime.Now calls. For example,
            // "AUDIT_SEL_STRATIFICATION_03-14-2024-15-30-05" + "20240314" + "_153005123". The last
            // piece uses the 24-hour "HH" format, like the first piece.
            fileName = Constants.ReportFolderPath.IRP.AuditSelectionReportFilepath + "AUDIT_SEL_STRATIFICATION_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The timestamped base name goes through AppUtil.getReportFileName with the XLS suffix
            // and the user id, and its result is the path that is saved and returned.
            fileName = AppUtil.getReportFileName(fileName, CredentialFileSuffix.XLS, userid);
            // isrowcount holds the current row index and only moves forward, with each section
            // advancing it before or after writing.
            int isrowcount = 0;
            // The report header resource names both the workbook and the sheet set up on the next
            // line, and that sheet must be set up before any cell is selected.
            ExcelFileUtility excelUtility = new ExcelFileUtility(AppResources.hdrAuditStratificationReport);
            excelUtility.InitializeSheet(AppResources.hdrAuditStratificationReport, true);
            // Four cell formats and four fonts follow, and every cell gets one font and one format
            // through setCellStyle or setCellStyleToMergedCell.
            CustomCellFormat leftAlignedCell = new CustomCellFormat
            {
                HAlignment = HAlign.Left,
                VAlignment = VAlign.Center,
            };

            CustomCellFormat rightAlignedCell = new CustomCellFormat
            {
                HAlignment = HAlign.Right,
                VAlignment = VAlign.Center,
            };
            CustomCellFormat rightAlignedCellWithDecimalDataFormat = new CustomCellFormat
            {
                HAlignment = HAlign.Right,
                VAlignment = VAlign.Center,
                DataFormat = CellDataFormat.DEC_PTS
            };
            // Only the two merged title rows use this format, even though it carries the LONG data
            // format.
            CustomCellFormat centerAlignedCellWithDataFormat = new CustomCellFormat
            {
                HAlignment = HAlign.Center,
                VAlignment = VAlign.Center,
                DataFormat = CellDataFormat.LONG
            };
            CustomFont labelFont = new CustomFont
            {
                Bold = true,
                FontName = "Arial",
                FontSize = 10
            };
            CustomFont hdrFont = new CustomFont
            {
                Bold = true,
                Underline = true,
                FontName = "Arial",
                FontSize = 10
            };
            CustomFont currentRowPropFont = new CustomFont
            {
                Bold = false,
                FontName = "Arial",
                FontSize = 10
            };
            CustomFont reportHeadingFont = new CustomFont
            {
                Bold = true,
                FontName = "Arial",
                FontSize = 11
            };
            // Only columns 0 to 5 get an explicit width. With IFTA the header runs to eight
            // columns (indices 0 to 7), and otherwise to six or seven, so any column past 5 keeps
            // the sheet's default width.
            excelUtility.setColumnWidth(0, 15);
            excelUtility.setColumnWidth(1, 15);
            excelUtility.setColumnWidth(2, 25);
            excelUtility.setColumnWidth(3, 20);
            excelUtility.setColumnWidth(4, 20);
            excelUtility.setColumnWidth(5, 25);

            // Layout traced from here: titles on rows 1 and 2, run date on row 3, row 4 blank,
            // criteria on row 5, and the IFTA criteria on row 6 when present. Then comes one blank
            // row, and the header lands on row 7, or row 8 for IFTA.
            isrowcount = 1;
            // Each cell is written as getCell, then setCellValue, then setCellStyle. The value and
            // style calls follow the getCell that picks their cell, so this order must be kept for
            // every cell.
            excelUtility.getCell(isrowcount, 0);
            excelUtility.setCellValue(AppResources.lblsynevel.ToUpper());
            // The title is merged across columns 0 to 5 and styled as a merged range, so the
            // centering spans all six sized columns rather than one cell.
            CellRangeAddress aplicationReportTitle1 = excelUtility.mergeCell(isrowcount, 0, isrowcount, 5);
            excelUtility.setCellStyleToMergedCell(aplicationReportTitle1, reportHeadingFont, centerAlignedCellWithDataFormat, true);
            isrowcount++;
            excelUtility.getCell(isrowcount, 0);
            excelUtility.setCellValue((AppResources.lblEnterprise + " - " + AppResources.hdrAuditStratificationReport).ToUpper());
            CellRangeAddress aplicationReportTitle = excelUtility.mergeCell(isrowcount, 0, isrowcount, 5);
            excelUtility.setCellStyleToMergedCell(aplicationReportTitle, reportHeadingFont, centerAlignedCellWithDataFormat, true);
            isrowcount++;
            // The run date sits in the two rightmost sized columns: the label right-aligned in
            // column 4, and today's date, with no time part since it comes from DateTime.Today,
            // left-aligned in column 5.
            excelUtility.getCell(isrowcount, 4);
            excelUtility.setCellValue((AppResources.lblRunDate + AppResources.lblcolon).Trim());
            excelUtility.setCellStyle(labelFont, rightAlignedCell, true);
            excelUtility.getCell(isrowcount, 5);
            excelUtility.setCellValue(StringUtil.DateToString(DateTime.Today));
            excelUtility.setCellStyle(labelFont, leftAlignedCell, true);
            isrowcount++;
            // The second increment leaves one empty row between the run date and the criteria.
            isrowcount++;

            // Labels sit right-aligned in columns 0, 2 and 4, with their values left-aligned in
            // columns 1, 3 and 5; the IFTA row below repeats that pairing.
            excelUtility.getCell(isrowcount, 0);
            excelUtility.setCellValue("Application :");
            excelUtility.setCellStyle(labelFont, rightAlignedCell, true);
            excelUtility.getCell(isrowcount, 1);
            excelUtility.setCellValue(mcsAuditSamplingDto.Application);
            excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
            excelUtility.getCell(isrowcount, 2);
            excelUtility.setCellValue("From Year:");
            excelUtility.setCellStyle(labelFont, rightAlignedCell, true);
            excelUtility.getCell(isrowcount, 3);
            excelUtility.setCellValue(mcsAuditSamplingDto.FromCcyy);
            excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
            excelUtility.getCell(isrowcount, 4);
            excelUtility.setCellValue("To Year:");
            excelUtility.setCellStyle(labelFont, rightAlignedCell, true);
            excelUtility.getCell(isrowcount, 5);
            excelUtility.setCellValue(mcsAuditSamplingDto.ToCcyy);
            excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);


            // The comparison is ordinal and case-sensitive, so only the exact value "IFTA" adds
            // the fuel type and quarter row. The same test recurs below for the City and IRP Fleet
            // columns.
            if (mcsAuditSamplingDto.Application == "IFTA")
            {
                isrowcount++;

                excelUtility.getCell(isrowcount, 0);
                excelUtility.setCellValue("Fuel Type :");
                excelUtility.setCellStyle(labelFont, rightAlignedCell, true);
                excelUtility.getCell(isrowcount, 1);
                excelUtility.setCellValue(mcsAuditSamplingDto.FuelType);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                excelUtility.getCell(isrowcount, 2);
                excelUtility.setCellValue("From Quarter:");
                excelUtility.setCellStyle(labelFont, rightAlignedCell, true);
                excelUtility.getCell(isrowcount, 3);
                excelUtility.setCellValue(mcsAuditSamplingDto.FromReturnQtr);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
                excelUtility.getCell(isrowcount, 4);
                excelUtility.setCellValue("To Quarter:");
                excelUtility.setCellStyle(labelFont, rightAlignedCell, true);
                excelUtility.getCell(isrowcount, 5);
                excelUtility.setCellValue(mcsAuditSamplingDto.ToReturnQtr);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
            }

            // Two increments: one moves past the last criteria row, and the other leaves a blank
            // row above the column header.
            isrowcount++;
            isrowcount++;
            // columnIndex is post-incremented for every header cell, so each optional column
            // shifts the later ones right. The data loops reset it to 0 and must add cells under
            // exactly the same conditions, or values land under the wrong headings.
            int columnIndex = 0;

            excelUtility.getCell(isrowcount, columnIndex++);
            excelUtility.setCellValue("Account No.");
            excelUtility.setCellStyle(labelFont, leftAlignedCell, true);

            excelUtility.getCell(isrowcount, columnIndex++);
            excelUtility.setCellValue("Fleet No.");
            excelUtility.setCellStyle(labelFont, leftAlignedCell, true);

            excelUtility.getCell(isrowcount, columnIndex++);
            excelUtility.setCellValue("Fleet Eff Date/Liability Date");
            excelUtility.setCellStyle(labelFont, leftAlignedCell, true);

            // The fourth column is City for IFTA, County for any other application when BaseJuris
            // is not "DC" (compared ignoring case), and absent otherwise. Example: application
            // "IRP" with BaseJuris "dc" gives six columns, Account No. through Total Weightage.
            if (mcsAuditSamplingDto.Application == "IFTA")
            {
                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue("City");
                excelUtility.setCellStyle(labelFont, leftAlignedCell, true);
            }
            else if (!(StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC")))
            {
                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue("County");
                excelUtility.setCellStyle(labelFont, leftAlignedCell, true);
            }

            excelUtility.getCell(isrowcount, columnIndex++);
            excelUtility.setCellValue("Size of Account");
            excelUtility.setCellStyle(labelFont, leftAlignedCell, true);

            if (mcsAuditSamplingDto.Application == "IFTA")
            {
                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue("IRP Fleet");
                excelUtility.setCellStyle(labelFont, leftAlignedCell, true);
            }

            // In each data row, the percent-labelled column receives TotalUnWgtPoint and the next
            // column receives TotalWgtPoint.
            excelUtility.getCell(isrowcount, columnIndex++);
            excelUtility.setCellValue("Total Weightage%");
            excelUtility.setCellStyle(labelFont, leftAlignedCell, true);

            excelUtility.getCell(isrowcount, columnIndex++);
            excelUtility.setCellValue("Total Weightage");
            excelUtility.setCellStyle(labelFont, leftAlignedCell, true);

            // Large rows come first. Each iteration advances isrowcount before writing, so the
            // first data row sits directly under the header and each item takes exactly one row.
            foreach (var item in auditSchedulingFinalDataListLarge)
            {
                columnIndex = 0;
                isrowcount++;
                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.AccountNbr);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.FlNbr);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.FleetEffDt);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                // In the data rows, the Cntycd cell follows the same rule as the City/County
                // header. For an IFTA sample, it fills the column headed "City".
                if (mcsAuditSamplingDto.Application == "IFTA" || !(StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC")))
                {
                    excelUtility.getCell(isrowcount, columnIndex++);
                    excelUtility.setCellValue(item.Cntycd);
                    excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
                }

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.SizeF);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                if (mcsAuditSamplingDto.Application == "IFTA")
                {
                    excelUtility.getCell(isrowcount, columnIndex++);
                    excelUtility.setCellValue(item.isIrpFleet);
                    excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
                }

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.TotalUnWgtPoint);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.TotalWgtPoint);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
            }
            // Medium rows continue on the row after the last Large row, with no blank or subtotal
            // row between the groups.
            foreach (var item in auditSchedulingFinalDataListMedium)
            {
                columnIndex = 0;
                isrowcount++;
                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.AccountNbr);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.FlNbr);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.FleetEffDt);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                if (mcsAuditSamplingDto.Application == "IFTA" || !(StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC")))
                {
                    excelUtility.getCell(isrowcount, columnIndex++);
                    excelUtility.setCellValue(item.Cntycd);
                    excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
                }

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.SizeF);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                if (mcsAuditSamplingDto.Application == "IFTA")
                {
                    excelUtility.getCell(isrowcount, columnIndex++);
                    excelUtility.setCellValue(item.isIrpFleet);
                    excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
                }

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.TotalUnWgtPoint);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.TotalWgtPoint);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
            }
            // Small rows are written last, under the same column rules as the other two groups.
            foreach (var item in auditSchedulingFinalDataListSmall)
            {
                columnIndex = 0;
                isrowcount++;
                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.AccountNbr);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.FlNbr);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.FleetEffDt);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                if (mcsAuditSamplingDto.Application == "IFTA" || !(StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC")))
                {
                    excelUtility.getCell(isrowcount, columnIndex++);
                    excelUtility.setCellValue(item.Cntycd);
                    excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
                }

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.SizeF);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                if (mcsAuditSamplingDto.Application == "IFTA")
                {
                    excelUtility.getCell(isrowcount, columnIndex++);
                    excelUtility.setCellValue(item.isIrpFleet);
                    excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
                }

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.TotalUnWgtPoint);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);

                excelUtility.getCell(isrowcount, columnIndex++);
                excelUtility.setCellValue(item.TotalWgtPoint);
                excelUtility.setCellStyle(currentRowPropFont, leftAlignedCell, true);
            }
            // The workbook is written only here, after all rows are placed, so nothing is saved if
            // an earlier call throws.
            excelUtility.saveFile(fileName);
            return fileName;
        }


        /// <summary>
        /// Method to generate the audit selection detail report as a PDF file and optionally print it
        /// </summary>
        /// <returns></returns>
        public string getAuditSelDetailReportFile(int L_limit, int M_limit, int S_limit, McsAuditSamplingDto mcsAuditSamplingDto, string userid, string pdforPrint, string printername, AppErrors appErrors)
        {
            // Fills three tables of the report DataSet: one watermark row, one criteria row and
            // one row per selected account. It exports the DataSet through
            // AppUtil.reportLoadAndExportToDisk to the PDF path and returns that path. L_limit,
            // M_limit and S_limit go only to the DAO query, together with the sample id. The
            // method also sets the IsPrintRequired and elecDelDetails members and, when printing,
            // the message member.
            logger.debug("Entering in AuditSchedulingProcessServiceImpl.getAuditSelDetailReportFile()");
            string fileName = string.Empty, path = string.Empty;
            bool result = false;
            try
            {
                path = Constants.IrpSettings.MergeFilePath;
                // Unlike the Excel name, the last piece here is "HHmmss" with no milliseconds. A
                // run at 15:30:05 gives a name ending in "_153005.pdf", so two runs in the same
                // second build the same path.
                fileName = path + "AUDIT_SEL_DETAIL_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss") + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";
                // The folder is created on demand before the export writes the file, and
                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                DataSet mainDataSet = new DataSet();
                // The schema file defines the ReportInfo, AuditDetail and CriteriaSelection tables
                // and their column names, and the lookups below rely on those exact names. A table
                // name the schema lacks yields null, and the following NewRow call then throws.
                mainDataSet.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                DataTable reportInfoTable = mainDataSet.Tables["ReportInfo"];
                DataRow reportInfoRow = null;

                // ReportInfo gets exactly one row, and that row carries only the watermark text
                // from the IRP settings.
                reportInfoRow = reportInfoTable.NewRow();
                string WaterMarkText = "";
                WaterMarkText = Constants.IrpSettings.WaterMarkTxt;
                reportInfoRow["watermark"] = WaterMarkText;
                reportInfoTable.Rows.Add(reportInfoRow);

                DataTable auditDetailTable = mainDataSet.Tables["AuditDetail"];
                DataRow auditDetailRow = auditDetailTable.NewRow();

                auditDetailRow["APPLICATION_TYPE"] = mcsAuditSamplingDto.Application;

                auditDetailRow["FromYear"] = mcsAuditSamplingDto.FromCcyy;
                auditDetailRow["ToYear"] = mcsAuditSamplingDto.ToCcyy;
                // This is the same exact "IFTA" test as in the Excel sheet. For other
                // applications, the quarter and fuel type columns keep their default values in the
                // single AuditDetail row.
                if (mcsAuditSamplingDto.Application == "IFTA")
                {
                    auditDetailRow["FromQtr"] = mcsAuditSamplingDto.FromReturnQtr;
                    auditDetailRow["ToQtr"] = mcsAuditSamplingDto.ToReturnQtr;
                    auditDetailRow["FuelType"] = mcsAuditSamplingDto.FuelType;
                }

                auditDetailTable.Rows.Add(auditDetailRow);


                DataTable dataTable = mainDataSet.Tables["CriteriaSelection"];
                DataRow dataRow = null;
                // The DAO receives the sample id and the three limits and returns one list, and
                // its order is the order the rows are added to CriteriaSelection.
                List<AuditSchedulingFinalDataVO> vOs = _auditSelectionCalcDtlsDao.getAuditSelectionVOforDetailReport(mcsAuditSamplingDto.SampleId, L_limit, M_limit, S_limit);
                foreach (AuditSchedulingFinalDataVO vo in vOs)
                {
                    dataRow = dataTable.NewRow();
                    dataRow["Account Number"] = vo.AccountNbr;
                    // Fleet numbers are left-padded to three digits: "7" becomes "007", "45"
                    // becomes "045", and "1234" stays as is. A null FlNbr throws here and ends in
                    // the catch block below.
                    dataRow["Fleet Number"] = vo.FlNbr.PadLeft(3, '0');
                    dataRow["Audit yr"] = vo.Fromyear;
                    dataRow["Unweight"] = vo.TotalUnWgtPoint;
                    // The From dt and To dt columns repeat the sample's year range on every row
                    // instead of holding per-account values, and the county column holds
                    // TotalVehiclesCnt.
                    dataRow["To dt"] = mcsAuditSamplingDto.ToCcyy;
                    dataRow["Criteria desc"] = vo.SizeF;
                    dataRow["weight"] = vo.TotalWgtPoint;
                    dataRow["From dt"] = mcsAuditSamplingDto.FromCcyy;
                    dataRow["county"] = vo.TotalVehiclesCnt;
                    dataTable.Rows.Add(dataRow);
                }
                // With no selected accounts, one blank CriteriaSelection row is still added, so
                // the table passed to the report is never empty.
                if (vOs.Count == 0)
                {
                    dataRow = dataTable.NewRow();
                    dataTable.Rows.Add(dataRow);
                }
                // IsPrintRequired is a class member derived from ElectronicDeliveryType, and only
                // "P" turns printing on. The flag is passed to the export call and then decides
                // the branch below.
                IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
                // The export writes the PDF to fileName and, when printing is on, uses
                // printername. Its bool result is checked only in the print branch, so a failed
                // export with printing off still returns the path.
                result = AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditSelection_Detail, mainDataSet, string.Empty, string.Empty, fileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printername);

                // elecDelDetails receives the printer name on every call, even when no printing
                // was asked for.
                elecDelDetails = printername;
                if (IsPrintRequired)
                {
                    // With printing on, an accepted printer name leads to a success (GEN1238) or
                    // failure (GEN1134) message formatted with the report label. When
                    // StringUtil.IsNotNull rejects the name, IRPPAY67 is added to appErrors and
                    // message is left unchanged.
                    if (StringUtil.IsNotNull(printername))
                    {
                        if (result)
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblAuditSelectionReport);
                        else
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblAuditSelectionReport);
                    }
                    else
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));

                }



            }
            catch (Exception ex)
            {
                // Any failure, including schema, DAO or export errors, is logged as fatal and
                // rethrown as a plain Exception. That Exception keeps the original as its inner
                // exception and adds the original message to its text.
                logger.fatal("Exception in AuditSchedulingProcessServiceImpl : getAuditSelDetailReportFile()" + ex.Message, ex);
                throw new Exception("Error in AuditSchedulingProcessServiceImpl:getAuditSelDetailReportFile() " + ex.Message, ex);
            }
            // The PDF path is returned whether or not printing succeeded, and the print outcome is
            // reported only through message and appErrors.
            return fileName;
        }

    }
}
