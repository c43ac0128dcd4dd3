/*
 * Builds a jurisdiction transmittal summary report, either as a PDF through a report export or as
 * an Excel sheet. Both public methods fetch the distinct jurisdictions from TransmittalDao and
 * order them with sortTransmittalHeaderDetailDto. When any exist, they fill a schema-based DataSet
 * through GetTransmittalSummaryDataSet, which writes one ledger row of fee amounts per included
 * jurisdiction. The PDF path passes that DataSet to the export call. The Excel path lays out
 * titles, a header row, one line per ledger row and four total rows that it recomputes from the
 * ledger. The ref tempData argument returns a serialized form of the last jurisdiction included,
 * and errors are logged and rethrown wrapped with the method name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants.ReportFolderPath.IRP;
using Utility.Standard.Vo;
using GenServiceLayer.Standard.Service.IQuery;
using static Utility.Standard.Util.ExcelFileUtility;
using NPOI.SS.Util;
using Utility.Standard.Resources;

namespace IRPServiceLayer.Standard.Transmittal.Util
{
    /// <summary>
    /// Holds no per-report state between calls: every total, path and DataSet is a local of the
    /// method that builds it, so one instance can produce several reports in turn.
    /// </summary>
    public class SummaryReport
    {
        /// <summary>
        /// Source of the distinct jurisdictions, their display names and the per-jurisdiction fee
        /// amounts.
        /// </summary>
        private readonly TransmittalDao _transmittalDao;
        /// <summary>
        /// Supplies the jurisdiction lists by country code used for ordering, and the full
        /// jurisdiction list used to match jurList codes to display names.
        /// </summary>
        private readonly ICdJurQueryService _iCdJurQueryService;

        private AppLogger Applogger = new AppLogger(typeof(SummaryReport));

        /// <summary>
        /// Only stores the two dependencies; no data is loaded until a report method runs.
        /// </summary>
        public SummaryReport(TransmittalDao transmittalDao, ICdJurQueryService iCdJurQueryService)
        {
            _transmittalDao = transmittalDao;
            _iCdJurQueryService = iCdJurQueryService;
        }

        /// <summary>
        /// Returns the full PDF path, or an empty string when getDistinctJur yields no
        /// jurisdictions, in which case no directory or file is created. The folder is the
        /// transmittals root, then today's date as dd-MM-yyyy, then the abbreviated month of
        /// query.ToDate, then SummaryReport. For example, a run on 5 March 2024 with ToDate in
        /// February targets ".../05-03-2024/Feb/SummaryReport/".
        /// </summary>
        public string printSummaryReport(Query query, List<string> jurList, ref string tempData)
        {
            Applogger.debug("Entering SummaryReport.printSummaryReport()");
            // The timestamp goes down to seconds, so two runs in the same second produce the same
            // file name.
            string reportDateTime = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            string spoolInterfaceFilePath = TransmittalsPath + DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/SummaryReport/Xml/";
            string spoolInterfaceFileName = "SummaryReport_" + reportDateTime;
            spoolInterfaceFileName = AppUtil.getReportFileName(spoolInterfaceFileName, CredentialFileSuffix.XML, "Batch");
            string fileDownloadPath = TransmittalsPath + DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/SummaryReport/";
            string fileDownloadName = "SummaryReport_" + reportDateTime;
            string fileDownloadNameNoEnds = fileDownloadName;
            fileDownloadName = AppUtil.getReportFileName(fileDownloadName, CredentialFileSuffix.PDF, "Batch");
            // Cleared before any work, so a caller that gets back an empty path also sees an empty
            // tempData rather than a value from an earlier call.
            tempData = "";
            string pdfGeneratedFilePath = "";
            DataSet ds = new DataSet();


            try
            {
                TransmittalHeaderDetailDto[] transmittalHeaderDtos = _transmittalDao.getDistinctJur();
                // Sorting happens before the emptiness check; an empty input gives an empty array,
                // and the whole report is then skipped.
                transmittalHeaderDtos = sortTransmittalHeaderDetailDto(transmittalHeaderDtos);

                if (transmittalHeaderDtos.Length != 0)
                {

                    // The export writes directly to this folder, so it must exist before the call;
                    // CreateDirectory also builds any missing parent folders.
                    if (!System.IO.Directory.Exists(fileDownloadPath))
                    {
                        System.IO.Directory.CreateDirectory(fileDownloadPath);
                    }

                    // Must run before the export: it loads the XSD schema into ds and fills
                    // ReportInfo, SummaryLedger and TotalInfo, which the report definition reads.
                    GetTransmittalSummaryDataSet(ds, query, jurList, ref tempData, transmittalHeaderDtos);

                    pdfGeneratedFilePath = fileDownloadPath + fileDownloadName;

                    // The same DataSet is passed twice to the export utility; the output format is
                    // PDF and the result is written to pdfGeneratedFilePath.
                    AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.IrpSummaryTransmittals, ds, "", "", pdfGeneratedFilePath, false,
                                   ExportFormatType.PortableDocFormat, ds);

                }
            }
            catch (Exception excep)
            {
                // Any failure, including a missing schema table or a DAO error, is logged as fatal
                // and rethrown with this method's name prefixed to the original message; the
                // original exception is kept as the inner exception.
                Applogger.fatal("Exception in SummaryReport.printSummaryReport()" + excep.Message, excep);
                throw new Exception("Exception in SummaryReport.printSummaryReport()" + excep.Message, excep);
            }
            // Reached only when no exception escaped the try block.
            ds?.Dispose();
            Applogger.debug("Exiting SummaryReport.printSummaryReport()");
            return pdfGeneratedFilePath;
        }

        /// <summary>
        /// Writes the summary as an Excel sheet and returns the computed file path. The path is
        /// returned even when there are no jurisdictions and nothing is saved. Unlike the PDF
        /// method, the date in the folder and file names is month-first (MM-dd-yyyy and
        /// MM.dd.yyyy), and tempData is not cleared first, so it keeps the caller's value if no
        /// jurisdiction is included.
        /// </summary>
        public string generateExcelTransmittalsummaryReport(Query query, List<string> jurList, ref string tempData, int batchID)
        {
            Applogger.debug("Entering SummaryReport.generateExcelTransmittalsummaryReport()");
            String reportDateTime = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

            // Each accumulator starts at zero with one decimal place (scale 1). Decimal addition
            // keeps the larger scale of its operands, so a total that never receives an amount
            // still prints with the scale it started with.
            decimal MonTotalIrpAmount = new decimal(0, 0, 0, false, 1);
            decimal MonTotalAdminAmount = new decimal(0, 0, 0, false, 1);
            decimal MonTotalAuditAmount = new decimal(0, 0, 0, false, 1);
            decimal MonTotalErrCorrAmount = new decimal(0, 0, 0, false, 1);
            decimal FTotalIrpAmount = new decimal(0, 0, 0, false, 1);
            decimal FTotalAdminAmount = new decimal(0, 0, 0, false, 1);
            decimal FTotalAuditAmount = new decimal(0, 0, 0, false, 1);
            decimal FTotalErrCorrAmount = new decimal(0, 0, 0, false, 1);
            // These four start with scale 2 and collect only ledger rows whose jurisdiction name
            // matches a code in jurList. With a null or empty jurList they stay zero, even though
            // the ledger then lists every jurisdiction.
            decimal TotalIrpAmount = new decimal(0, 0, 0, false, 2);
            decimal TotalAuditAmount = new decimal(0, 0, 0, false, 2);
            decimal TotalAdminAmount = new decimal(0, 0, 0, false, 2);
            decimal TotalErrCorrAmount = new decimal(0, 0, 0, false, 2);
            // These collect only rows with country code "CA" whose name differs from the base
            // jurisdiction's name; the Mon totals above take every "CA" row, including the base.
            decimal NonMonTotalIrpAmount = new decimal(0, 0, 0, false, 1);
            decimal NonMonTotalAdminAmount = new decimal(0, 0, 0, false, 1);
            decimal NonMonTotalAuditAmount = new decimal(0, 0, 0, false, 1);
            decimal NonMonTotalErrCorrAmount = new decimal(0, 0, 0, false, 1);

            AppErrors appError = new AppErrors();

            //getting Download path
            string fileDownloadPath = TransmittalsPath + DateTime.Now.ToString("MM-dd-yyyy") + "/" + query.ToDate.ToString("MMM") + "/SummaryReport/";
            // When separate transmittal files are allowed, the sheet goes under a MergedFiles
            // subfolder instead; the doubled slash is kept as written in the path string.
            if (Constants.IsAllowSepTransFile)
            {
                fileDownloadPath = TransmittalsPath + DateTime.Now.ToString("MM-dd-yyyy") + "/" + query.ToDate.ToString("MMM") + "/MergedFiles//SummaryReport/";
            }
            string fileDownloadName = "SummaryReport_" + reportDateTime;

            //getting excel file path
            string excelFileName = fileDownloadPath + fileDownloadName;
            string excelFilePath = string.Empty;
            // getReportFileName receives the full folder-plus-name string, so the returned value
            // is already a complete path that saveFile can use.
            excelFilePath = AppUtil.getReportFileName(excelFileName, CredentialFileSuffix.XLS, "Batch");

            DataSet ds = new DataSet();
            try
            {

                TransmittalHeaderDetailDto[] transmittalHeaderDetailDtos = _transmittalDao.getDistinctJur();
                transmittalHeaderDetailDtos = sortTransmittalHeaderDetailDto(transmittalHeaderDetailDtos);
                // With no jurisdictions the inner block is skipped entirely: no folder, no sheet,
                // no saved file, yet excelFilePath is still returned.
                if (transmittalHeaderDetailDtos.Length != 0)
                {
                    try
                    {
                        if (!System.IO.Directory.Exists(fileDownloadPath))
                        {
                            System.IO.Directory.CreateDirectory(fileDownloadPath);
                        }
                        // All cell writes below go through this one utility object, which tracks a
                        // current cell: getCell selects it, and the following setCellValue and
                        // setCellStyle calls apply to that cell.
                        ExcelFileUtility eFU = new ExcelFileUtility(AppResources.lblIRPEquipmentByUsdotReport);

                        //Label text alingment
                        BaseExcelFileUtility.CustomCellFormat ccfLeftAlignment = new BaseExcelFileUtility.CustomCellFormat();
                        ccfLeftAlignment.HAlignment = BaseExcelFileUtility.HAlign.Left;
                        ccfLeftAlignment.VAlignment = BaseExcelFileUtility.VAlign.Center;

                        //decimal text alignment
                        BaseExcelFileUtility.CustomCellFormat ccfRightAlignment = new BaseExcelFileUtility.CustomCellFormat();
                        ccfRightAlignment.HAlignment = BaseExcelFileUtility.HAlign.Right;
                        ccfRightAlignment.VAlignment = BaseExcelFileUtility.VAlign.Center;
                        ccfRightAlignment.DataFormat = BaseExcelFileUtility.CellDataFormat.Decimal_2;

                        //centre text alignment
                        BaseExcelFileUtility.CustomCellFormat ccfCenterAlignment = new BaseExcelFileUtility.CustomCellFormat();
                        ccfCenterAlignment.HAlignment = BaseExcelFileUtility.HAlign.Center;
                        ccfCenterAlignment.VAlignment = BaseExcelFileUtility.VAlign.Center;
                        ccfCenterAlignment.DataFormat = BaseExcelFileUtility.CellDataFormat.Text;

                        //Headding style
                        BaseExcelFileUtility.CustomFont cfBoldFont = new BaseExcelFileUtility.CustomFont();
                        cfBoldFont.Bold = true;
                        cfBoldFont.FontName = "Arial";
                        cfBoldFont.FontSize = 14;

                        //sub headding style
                        BaseExcelFileUtility.CustomFont cfSubHeadder = new BaseExcelFileUtility.CustomFont();
                        cfSubHeadder.Bold = true;
                        cfSubHeadder.FontName = "Arial";
                        cfSubHeadder.FontSize = 10;

                        //Normal message style
                        BaseExcelFileUtility.CustomFont cfNormalFont = new BaseExcelFileUtility.CustomFont();
                        cfNormalFont.Bold = false;
                        cfNormalFont.FontName = "Arial";
                        cfNormalFont.FontSize = 10;

                        //Total style
                        BaseExcelFileUtility.CustomFont cfTotalFont = new BaseExcelFileUtility.CustomFont();
                        cfTotalFont.Bold = true;
                        cfTotalFont.FontName = "Arial";
                        cfTotalFont.FontSize = 10;


                        // The sheet must be initialized before widths or cells are set; the same
                        // resource label names the sheet and appears later as its third title
                        // line.
                        eFU.InitializeSheet(AppResources.lblsummarytransmittal, true);

                        // Eighteen column widths are set (0 to 17), although the rows written
                        // below use only columns 0 to 4.
                        eFU.setColumnWidth(0, 25);
                        eFU.setColumnWidth(1, 17);
                        eFU.setColumnWidth(2, 17);
                        eFU.setColumnWidth(3, 30);
                        eFU.setColumnWidth(4, 17);
                        eFU.setColumnWidth(5, 17);
                        eFU.setColumnWidth(6, 17);
                        eFU.setColumnWidth(7, 8);
                        eFU.setColumnWidth(8, 14);
                        eFU.setColumnWidth(9, 13);
                        eFU.setColumnWidth(10, 12);
                        eFU.setColumnWidth(11, 17);
                        eFU.setColumnWidth(12, 15);
                        eFU.setColumnWidth(13, 12);
                        eFU.setColumnWidth(14, 17);
                        eFU.setColumnWidth(15, 11);
                        eFU.setColumnWidth(16, 10);
                        eFU.setColumnWidth(17, 14);

                        // Each title line takes two rows. Column 0 is merged on its own across
                        // both rows, and columns 1 to 5 are merged and hold the text. startRow
                        // then moves down by 2.
                        int startRow = 0;
                        CellRangeAddress cra;
                        // The value is set on cell (startRow, 1) before the merge of columns 1 to
                        // 5 is created, and the merged range keeps the value of its top-left cell.
                        cra = eFU.mergeCell(startRow, 0, startRow + 1, 0);
                        eFU.getCell(startRow, 1);
                        eFU.setCellValue(AppResources.lblsynevel);
                        cra = eFU.mergeCell(startRow, 1, startRow + 1, 5);
                        eFU.setCellStyleToMergedCell(cra, cfBoldFont, ccfCenterAlignment, true);
                        startRow = startRow + 2;

                        // The extra subtitle appears only in demo mode or when the configured base
                        // jurisdiction matches one of the listed codes, ignoring case; it shifts
                        // every following row down by two.
                        if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "ID", "DC", "CT", "AB", "BC" }))
                        {
                            cra = eFU.mergeCell(startRow, 0, startRow + 1, 0);
                            eFU.getCell(startRow, 1);
                            eFU.setCellValue(AppResources.lblSubTitle);
                            cra = eFU.mergeCell(startRow, 1, startRow + 1, 5);
                            eFU.setCellStyleToMergedCell(cra, cfBoldFont, ccfCenterAlignment, true);
                            startRow = startRow + 2;
                        }


                        cra = eFU.mergeCell(startRow, 0, startRow + 1, 0);
                        eFU.getCell(startRow, 1);
                        eFU.setCellValue(AppResources.lblsummarytransmittal);
                        cra = eFU.mergeCell(startRow, 1, startRow + 1, 5);
                        eFU.setCellStyleToMergedCell(cra, cfBoldFont, ccfCenterAlignment, true);
                        startRow = startRow + 2;

                        // The DataSet is filled only after the title rows are written, because the
                        // run-date and period lines that follow are read from its ReportInfo
                        // table.
                        GetTransmittalSummaryDataSet(ds, query, jurList, ref tempData, transmittalHeaderDetailDtos);

                        // GetTransmittalSummaryDataSet adds exactly one ReportInfo row, so this
                        // loop writes one run-date line and one period line, four rows in all.
                        if (ds.Tables["ReportInfo"] != null && ds.Tables["ReportInfo"].Rows.Count > 0)
                        {

                            foreach (DataRow dr in ds.Tables["ReportInfo"].Rows)
                            {
                                cra = eFU.mergeCell(startRow, 0, startRow + 1, 0);
                                eFU.getCell(startRow, 1);
                                eFU.setCellValue(dr["RunDate"]);
                                cra = eFU.mergeCell(startRow, 1, startRow + 1, 5);
                                eFU.setCellStyleToMergedCell(cra, cfSubHeadder, ccfCenterAlignment, true);
                                startRow = startRow + 2;

                                cra = eFU.mergeCell(startRow, 0, startRow + 1, 0);
                                eFU.getCell(startRow, 1);
                                // Builds the period line as the paid-dates label, the FromDate
                                // text, the "to" label and the ToDate text. Both dates are the
                                // strings GetTransmittalSummaryDataSet stored from the query.
                                eFU.setCellValue(AppResources.lbldatespaid + ": " + dr["FromDate"]?.ToString() + " " + AppResources.lblTo + " " +
                                                 dr["ToDate"]?.ToString());
                                cra = eFU.mergeCell(startRow, 1, startRow + 1, 5);
                                eFU.setCellStyleToMergedCell(cra, cfSubHeadder, ccfCenterAlignment, true);
                                startRow = startRow + 2;
                            }
                        }
                        // Two blank rows separate the titles from the column header. Without the
                        // subtitle, the titles use rows 0 to 7 and the header lands on row 10;
                        // with the subtitle it lands on row 12.
                        startRow++;
                        startRow++;

                        // The header labels are placed by position, and the data loop below must
                        // write the same columns: name in 0, then BaseIRPFeeL, BaseAdminFeeL,
                        // NSFAdmin and RefundAmountCAL in columns 1 to 4.
                        eFU.getCell(startRow, 0);
                        eFU.setCellValue(AppResources.lblnameofpayee);
                        eFU.setCellStyle(cfSubHeadder, ccfCenterAlignment, true);
                        eFU.getCell(startRow, 1);
                        eFU.setCellValue(AppResources.lbltrpamount);
                        eFU.setCellStyle(cfTotalFont, ccfCenterAlignment, true);

                        eFU.getCell(startRow, 2);
                        eFU.setCellValue(AppResources.lblauditamt);
                        eFU.setCellStyle(cfSubHeadder, ccfCenterAlignment, true);

                        eFU.getCell(startRow, 3);
                        eFU.setCellValue(AppResources.lblerrorcoramt);
                        eFU.setCellStyle(cfTotalFont, ccfCenterAlignment, true);

                        eFU.getCell(startRow, 4);
                        eFU.setCellValue(AppResources.lblnetamt);
                        eFU.setCellStyle(cfSubHeadder, ccfLeftAlignment, true);
                        startRow++;

                        if (ds.Tables["SummaryLedger"].Rows.Count > 0 && ds.Tables["SummaryLedger"] != null)
                        {
                            // Writes one sheet row per ledger row, in the sorted jurisdiction
                            // order, and adds the row's four amounts to whichever total groups it
                            // belongs to. A row can count toward several groups at once.
                            foreach (DataRow dr in ds.Tables["SummaryLedger"].Rows)
                            {
                                eFU.getCell(startRow, 0);
                                eFU.setCellValue(dr["JUR0"]);
                                eFU.setCellStyle(cfNormalFont, ccfLeftAlignment, true);
                                eFU.getCell(startRow, 1);
                                // Amounts are read back as text and reparsed with
                                // ConvertToDecimal, so what is summed is exactly the value the
                                // ledger stored, not the formatted string shown in the cell.
                                eFU.setCellValue(StringUtil.amtToString(StringUtil.ConvertToDecimal(dr["BaseIRPFeeL"].ToString()), true));
                                eFU.setCellStyle(cfNormalFont, ccfRightAlignment, true);
                                eFU.getCell(startRow, 2);
                                eFU.setCellValue(StringUtil.amtToString(StringUtil.ConvertToDecimal(dr["BaseAdminFeeL"].ToString()), true));
                                eFU.setCellStyle(cfNormalFont, ccfRightAlignment, true);
                                eFU.getCell(startRow, 3);
                                eFU.setCellValue(StringUtil.amtToString(StringUtil.ConvertToDecimal(dr["NSFAdmin"].ToString()), true));
                                eFU.setCellStyle(cfNormalFont, ccfRightAlignment, true);
                                eFU.getCell(startRow, 4);
                                eFU.setCellValue(StringUtil.amtToString(StringUtil.ConvertToDecimal(dr["RefundAmountCAL"].ToString()), true));
                                eFU.setCellStyle(cfNormalFont, ccfRightAlignment, true);

                                // The F totals take every row whose country code is not "CA",
                                // ignoring case; they appear later on the third total line.
                                if (!StringUtil.equalsIgnoreCase(dr["SuppTypeL"].ToString(), "CA"))
                                {
                                    FTotalIrpAmount += StringUtil.ConvertToDecimal(dr["BaseIRPFeeL"].ToString());
                                    FTotalAdminAmount += StringUtil.ConvertToDecimal(dr["BaseAdminFeeL"].ToString());
                                    FTotalAuditAmount += StringUtil.ConvertToDecimal(dr["NSFAdmin"].ToString());
                                    FTotalErrCorrAmount += StringUtil.ConvertToDecimal(dr["RefundAmountCAL"].ToString());
                                }

                                // These three lookups are repeated for every ledger row even
                                // though nothing in them depends on dr. The base name is needed
                                // because this method compares jurisdictions by display name, not
                                // by code.
                                var baseJuris = _transmittalDao.getJurisdictionName(Constants.UtilSettings.BaseJuris);
                                var juris = _iCdJurQueryService.getAllJurisdiction();
                                // Maps jurList codes to display names, so membership can be tested
                                // against JUR0, which holds the name. A null jurList yields an
                                // empty list and adds nothing to the Total group.
                                var jurisList = juris.Where(a => jurList != null && jurList.Contains(a.Jur)).Select(a => a.JurName).ToList();
                                if (jurisList.Contains(dr["JUR0"].ToString()))
                                {
                                    TotalIrpAmount += StringUtil.ConvertToDecimal(dr["BaseIRPFeeL"].ToString());
                                    TotalAdminAmount += StringUtil.ConvertToDecimal(dr["BaseAdminFeeL"].ToString());
                                    TotalAuditAmount += StringUtil.ConvertToDecimal(dr["NSFAdmin"].ToString());
                                    TotalErrCorrAmount += StringUtil.ConvertToDecimal(dr["RefundAmountCAL"].ToString());

                                }

                                // Every "CA" row, base jurisdiction included, goes into the Mon
                                // totals that fill the first total line. For example, a base "CA"
                                // row of 100 and another "CA" row of 40 give 140 here but only 40
                                // in the NonMon totals.
                                if (StringUtil.equalsIgnoreCase(dr["SuppTypeL"].ToString(), "CA"))
                                {
                                    MonTotalIrpAmount += StringUtil.ConvertToDecimal(dr["BaseIRPFeeL"].ToString());
                                    MonTotalAdminAmount += StringUtil.ConvertToDecimal(dr["BaseAdminFeeL"].ToString());
                                    MonTotalAuditAmount += StringUtil.ConvertToDecimal(dr["NSFAdmin"].ToString());
                                    MonTotalErrCorrAmount += StringUtil.ConvertToDecimal(dr["RefundAmountCAL"].ToString());
                                }

                                // The base jurisdiction is excluded by comparing its looked-up
                                // name with JUR0, ignoring case. GetTransmittalSummaryDataSet
                                // makes the same exclusion by code instead.
                                if (!StringUtil.equalsIgnoreCase(baseJuris, dr["JUR0"].ToString()) && StringUtil.equalsIgnoreCase(dr["SuppTypeL"].ToString(), "CA"))
                                {
                                    NonMonTotalIrpAmount += StringUtil.ConvertToDecimal(dr["BaseIRPFeeL"].ToString());
                                    NonMonTotalAdminAmount += StringUtil.ConvertToDecimal(dr["BaseAdminFeeL"].ToString());
                                    NonMonTotalAuditAmount += StringUtil.ConvertToDecimal(dr["NSFAdmin"].ToString());
                                    NonMonTotalErrCorrAmount += StringUtil.ConvertToDecimal(dr["RefundAmountCAL"].ToString());
                                }

                                startRow++;
                            }
                        }
                        // One blank row, then four total lines, each with a label in column 0 and
                        // four amounts in columns 1 to 4, written in the same column order as the
                        // ledger rows.
                        startRow++;


                        // The first total line shows the Mon group, meaning all "CA" rows.
                        eFU.getCell(startRow, 0);
                        eFU.setCellValue(AppResources.lblfjurtotal);
                        eFU.setCellStyle(cfSubHeadder, ccfLeftAlignment, true);
                        eFU.getCell(startRow, 1);
                        eFU.setCellValue(StringUtil.amtToString(MonTotalIrpAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 2);
                        eFU.setCellValue(StringUtil.amtToString(MonTotalAdminAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 3);
                        eFU.setCellValue(StringUtil.amtToString(MonTotalAuditAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 4);
                        eFU.setCellValue(StringUtil.amtToString(MonTotalErrCorrAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        startRow++;

                        // The second total line shows the NonMon group: "CA" rows other than the
                        // base jurisdiction.
                        eFU.getCell(startRow, 0);
                        eFU.setCellValue(AppResources.lblcanadianfjurtotal);
                        eFU.setCellStyle(cfSubHeadder, ccfLeftAlignment, true);
                        eFU.getCell(startRow, 1);
                        eFU.setCellValue(StringUtil.amtToString(NonMonTotalIrpAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 2);
                        eFU.setCellValue(StringUtil.amtToString(NonMonTotalAdminAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 3);
                        eFU.setCellValue(StringUtil.amtToString(NonMonTotalAuditAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 4);
                        eFU.setCellValue(StringUtil.amtToString(NonMonTotalErrCorrAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        startRow++;

                        // The third total line shows the F group: all rows whose country code is
                        // not "CA".
                        eFU.getCell(startRow, 0);
                        eFU.setCellValue(AppResources.lbljurtotal);
                        eFU.setCellStyle(cfSubHeadder, ccfLeftAlignment, true);
                        eFU.getCell(startRow, 1);
                        eFU.setCellValue(StringUtil.amtToString(FTotalIrpAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 2);
                        eFU.setCellValue(StringUtil.amtToString(FTotalAdminAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 3);
                        eFU.setCellValue(StringUtil.amtToString(FTotalAuditAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 4);
                        eFU.setCellValue(StringUtil.amtToString(FTotalErrCorrAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        startRow++;

                        // The last total line shows the group matched against jurList, which stays
                        // zero when no jurList was given.
                        eFU.getCell(startRow, 0);
                        eFU.setCellValue(AppResources.lblnonpartjurtotal);
                        eFU.setCellStyle(cfSubHeadder, ccfLeftAlignment, true);
                        eFU.getCell(startRow, 1);
                        eFU.setCellValue(StringUtil.amtToString(TotalIrpAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 2);
                        eFU.setCellValue(StringUtil.amtToString(TotalAdminAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 3);
                        eFU.setCellValue(StringUtil.amtToString(TotalAuditAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        eFU.getCell(startRow, 4);
                        eFU.setCellValue(StringUtil.amtToString(TotalErrCorrAmount, true));
                        eFU.setCellStyle(cfSubHeadder, ccfRightAlignment, true);
                        startRow++;

                        // The workbook is written only once, after every row is laid out, so a
                        // failure earlier in the block leaves no partial file.
                        eFU.saveFile(excelFilePath);
                    }
                    catch (Exception ex)
                    {
                        // The inner catch logs the full exception text and rethrows, and the outer
                        // catch wraps it again. The final message therefore carries this method's
                        // prefix twice before the original message.
                        Applogger.fatal("Exception in SummaryReport.generateExcelTransmittalsummaryReport():" + ex?.ToString());
                        throw new Exception("Exception in SummaryReport.generateExcelTransmittalsummaryReport():" + ex.Message, ex);
                    }
                }
            }
            catch (Exception excep)
            {
                Applogger.fatal("Exception in SummaryReport.generateExcelTransmittalsummaryReport()" + excep.Message, excep);
                throw new Exception("Exception in SummaryReport.generateExcelTransmittalsummaryReport()" + excep.Message, excep);
            }
            Applogger.debug("Exiting SummaryReport.generateExcelTransmittalsummaryReport()");
            // Returns the same path whether or not a file was saved; the caller has to check for
            // the file itself.
            return excelFilePath;
        }

        /// <summary>
        /// Fills ds from the report XSD schema. It adds one ReportInfo row, one SummaryLedger row
        /// per included jurisdiction, in the order given, and one TotalInfo row. ds must be empty
        /// on entry, because the schema is read into it and its tables are then looked up by name.
        /// tempData ends up holding the serialized form of the last jurisdiction included.
        /// </summary>
        private void GetTransmittalSummaryDataSet(DataSet ds, Query query, List<string> jurList, ref string tempData, TransmittalHeaderDetailDto[] transmittalHeaderDtos)
        {
            decimal totalIrpAmount = new decimal(0, 0, 0, false, 1);
            decimal totalAdminAmount = new decimal(0, 0, 0, false, 1);
            decimal totalAuditAmount = new decimal(0, 0, 0, false, 1);
            decimal totalErrCorrAmount = new decimal(0, 0, 0, false, 1);
            // The schema defines the named tables fetched below; if the file lacks one of them,
            // the lookup returns null and the first row access on it fails.
            ds.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

            DataTable dtReportInfo = ds.Tables["ReportInfo"];
            DataRow dr = dtReportInfo.NewRow();

            DataTable dtJurInfo = ds.Tables["JurInfo"];
            DataTable dtSummaryLedger = ds.Tables["SummaryLedger"];
            // ReportInfo receives fixed header text and both query dates as strings. Its RunDate
            // column, which the Excel method prints, is not assigned here.
            dr["Header1"] = "Ministry of Transportation";
            dr["Header2"] = "Motor Carrier Services";
            dr["ToDate"] = StringUtil.DateToString(query.ToDate);
            dr["FromDate"] = StringUtil.DateToString(query.FromDate);
            dtReportInfo.Rows.Add(dr);

            // Jurisdictions are processed in array order, so the ledger and both reports follow
            // the order produced by sortTransmittalHeaderDetailDto.
            for (int i = 0; i < transmittalHeaderDtos.Length; i++)
            {
                DataRow jurInfoRow = dtSummaryLedger.NewRow();
                // A null or empty jurList means no filter, so every jurisdiction is included;
                // otherwise only codes found in jurList get a ledger row.
                if (jurList != null && jurList.Count != 0)
                {
                    if (!jurList.Contains(transmittalHeaderDtos[i].Juris)) continue;
                }

                // Overwritten on each included jurisdiction, so only the last one's serialized
                // form survives the loop.
                tempData = SerializationUtil.InvokeMethods(transmittalHeaderDtos[i]);

                string jurisName = _transmittalDao.getJurisdictionName(transmittalHeaderDtos[i].Juris);
                // The three amounts are fetched per jurisdiction with the codes 'I', 'E' and 'A',
                // giving three DAO calls for each ledger row.
                decimal irpFeeAmount = _transmittalDao.getDetailsForSummaryReport('I', transmittalHeaderDtos[i].Juris);
                decimal nsfFeesAmount = _transmittalDao.getDetailsForSummaryReport('E', transmittalHeaderDtos[i].Juris);
                decimal adminFeeAmount = _transmittalDao.getDetailsForSummaryReport('A', transmittalHeaderDtos[i].Juris);
                // The fourth column is the sum of the three fetched amounts; for example, 100 + 5
                // + 20 gives 125 in RefundAmountCAL.
                decimal refundAmount = irpFeeAmount + nsfFeesAmount + adminFeeAmount;
                jurInfoRow["JUR0"] = jurisName;
                jurInfoRow["BaseIRPFeeL"] = irpFeeAmount;
                jurInfoRow["BaseAdminFeeL"] = adminFeeAmount;
                jurInfoRow["NSFAdmin"] = nsfFeesAmount;
                jurInfoRow["RefundAmountCAL"] = refundAmount;
                // SuppTypeL stores the country code, which the Excel method later compares with
                // "CA" to choose its total groups.
                jurInfoRow["SuppTypeL"] = Constants.AppUtil.getCountryCode(transmittalHeaderDtos[i].Juris);
                // The running totals take only non-base jurisdictions whose country code is "CA",
                // with the base excluded by code, ignoring case.
                if (!StringUtil.equalsIgnoreCase(transmittalHeaderDtos[i].Juris, Constants.UtilSettings.BaseJuris) &&
                    StringUtil.equalsIgnoreCase(Constants.AppUtil.getCountryCode(transmittalHeaderDtos[i].Juris), "CA"))
                {
                    totalIrpAmount += irpFeeAmount;
                    totalAdminAmount += adminFeeAmount;
                    totalAuditAmount += nsfFeesAmount;
                    totalErrCorrAmount += refundAmount;
                }
                dtSummaryLedger.Rows.Add(jurInfoRow);
            }

            // The Excel method never reads TotalInfo; it recomputes its totals from SummaryLedger.
            // This row is used only by whatever consumes the DataSet.
            DataTable dtTotalInfo = ds.Tables["TotalInfo"];
            DataRow drTotal = dtTotalInfo.NewRow();
            // Each total is stored as formatted text. The admin total goes to FTotalAuditAmount,
            // the NSF total to FTotalErrCorrAmount and the summed amount to FTotalNetAmount.
            drTotal["FTotalIrpAmount"] = StringUtil.amtToString(totalIrpAmount, true);
            drTotal["FTotalAuditAmount"] = StringUtil.amtToString(totalAdminAmount, true);
            drTotal["FTotalErrCorrAmount"] = StringUtil.amtToString(totalAuditAmount, true);
            drTotal["FTotalNetAmount"] = StringUtil.amtToString(totalErrCorrAmount, true);
            dtTotalInfo.Rows.Add(drTotal);
        }
        /// <summary>
        /// Returns a new array with the same elements, regrouped: base jurisdiction, other Canadian
        /// codes, other codes under "U", then everything else. Input order is kept within each
        /// group. For example, [X under "U", B as base under "C", Y under "C", Z in neither]
        /// becomes [B, Y, X, Z].
        /// </summary>
        private TransmittalHeaderDetailDto[] sortTransmittalHeaderDetailDto(TransmittalHeaderDetailDto[] transmittalHeaderDetailDtos)
        {
            Applogger.debug("Entering in SummaryReport.sortTransmittalHeaderDetailDto()");
            List<TransmittalHeaderDetailDto> internationalJurisDtos = new List<TransmittalHeaderDetailDto>();
            List<TransmittalHeaderDetailDto> provinciallDtos = new List<TransmittalHeaderDetailDto>();
            List<TransmittalHeaderDetailDto> usJursDtos = new List<TransmittalHeaderDetailDto>();
            try
            {
                // Both lists are fetched once per call and tested with Contains for each element;
                // a code present in both lists is handled by the "U" branch, because that branch
                // is checked first.
                var canadaJuris = _iCdJurQueryService.getJurisByCountryCode("C");
                var usJuris = _iCdJurQueryService.getJurisByCountryCode("U");
                foreach (TransmittalHeaderDetailDto transmittalHeaderDetailDto in transmittalHeaderDetailDtos)
                {
                    // Codes found under "U", other than the base, are collected in internationalJurisDtos.
                    // That list is appended right after the Canadian group, so these rows come second.
                    if (usJuris.Contains(transmittalHeaderDetailDto.Juris))
                    {
                        // The base match uses ==, an exact, case-sensitive string comparison,
                        // unlike the case-insensitive checks used elsewhere in this class.
                        if (Constants.UtilSettings.BaseJuris == transmittalHeaderDetailDto.Juris)
                        {
                            // Inserting at index 0 puts the base ahead of any Canadian entries
                            // already added. If the base code occurs more than once, the later
                            // occurrence ends up first.
                            provinciallDtos.Insert(0, transmittalHeaderDetailDto);
                        }
                        else
                        {
                            internationalJurisDtos.Add(transmittalHeaderDetailDto);
                        }
                    }
                    else if (canadaJuris.Contains(transmittalHeaderDetailDto.Juris))
                    {
                        if (Constants.UtilSettings.BaseJuris == transmittalHeaderDetailDto.Juris)
                        {
                            provinciallDtos.Insert(0, transmittalHeaderDetailDto);
                        }
                        else
                        {
                            provinciallDtos.Add(transmittalHeaderDetailDto);
                        }
                    }
                    else
                    {
                        usJursDtos.Add(transmittalHeaderDetailDto);
                    }
                }

                // Append order sets the report order: base first, then Canadian, then the "U" group,
                // then the rest.
                provinciallDtos.AddRange(internationalJurisDtos);
                // Appended last, these are codes found in neither country list; an empty input
                // yields an empty array, which callers treat as nothing to report.
                provinciallDtos.AddRange(usJursDtos);
            }
            catch (Exception excep)
            {
                Applogger.fatal("Exception in SummaryReport.sortTransmittalHeaderDetailDto()" + excep.Message, excep);
                throw new Exception("Exception in SummaryReport.sortTransmittalHeaderDetailDto()" + excep.Message, excep);
            }
            Applogger.debug("Exiting from SummaryReport.sortTransmittalHeaderDetailDto()");
            return provinciallDtos.ToArray();
        }
    }
}
