/*
 * Builds three kinds of output: an Excel list of service provider accounts, a merged PDF payment
 * receipt, and a batch run over approved refunds that ends in a summary PDF. The Excel method
 * fills a DataSet through a helper and then writes title rows, column headers and one sheet row
 * per account through ExcelFileUtility, on top of NPOI. The payment method collects separate PDF
 * paths from the detail, denial and card-payment generators, then merges them into one file. The
 * refund batch fetches approved refunds, generates each notice, can mark each refund as paid, and
 * hands the full list to the summary method. The summary method fills a schema-defined table and
 * exports it to PDF.
 */
using EntDataLayer.Standard.Dao;
using Utility.Standard.Util;

using System;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using Utility.Standard.Vo;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.OO;
using GenDataLayer.Standard.Dao;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Utility.Standard.Interface;
using EntUICOutbound.Standard.Service.IQuery;
using Resources = Utility.Standard.Resources;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        #region EIP Library Method

        /// <summary>
        /// Generates Service Provider Account Report In Excel
        /// </summary>
        public string GenerateServiceProviderAccountReportInExcel(string AccNo, string FlExpCCYY, AppErrors errors, ref bool isDataFound, SessionContext context)
        {
            logger.debug("Entering EntGenerateReport.GenerateServiceProviderAccountReportInExcel()");
            // The same folder is used both to create the directory below and as the prefix of the
            // output path.
            var installationBasePath = Constants.ReportFolderPath.Enterprise.ServiceProviderAccountReport;
            // Reset here so the flag only turns true if the dataset helper below sets it through
            // its ref parameter.
            isDataFound = false;
            // The name stamps the day and the time to the millisecond, so a run at 14:05:09.123
            // ends in "_140509123". This keeps repeated runs from overwriting each other.
            string ReportFilePath = installationBasePath + "SERVICE_PROVIDER_ACCOUNT_LIST_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // The final path comes from getReportFileName, given the XLS suffix and the current
            // user id. That returned value is what the method hands back.
            ReportFilePath = Constants.AppUtil.getReportFileName(ReportFilePath, Constants.CredentialFileSuffix.XLS, context.getUserId());
            DataSet dsSrvProviderDtls = new DataSet();
            try
            {
                // The folder has to exist before saveFile runs at the end, or the write fails.
                if (!Directory.Exists(installationBasePath))
                {
                    //If No any such directory then creates the new one
                    Directory.CreateDirectory(installationBasePath);
                }
                // Fills dsSrvProviderDtls with the "SPAccountList" table read further down. Rows
                // are written only if this call leaves isDataFound true.
                ServiceProviderAccountReportDataSet(dsSrvProviderDtls, AccNo, FlExpCCYY, errors, ref isDataFound);

                //creating Excel File
                ExcelFileUtility excelFile = new ExcelFileUtility(Resources.AppResources.lblServiceProviderAccount.ToUpper());


                //creatting cell style left
                BaseExcelFileUtility.CustomCellFormat boldCustomCellFormatLeft = new BaseExcelFileUtility.CustomCellFormat();
                boldCustomCellFormatLeft.HAlignment = BaseExcelFileUtility.HAlign.Left;
                boldCustomCellFormatLeft.VAlignment = BaseExcelFileUtility.VAlign.Center;

                //creatting cell style for right the amt cols
                BaseExcelFileUtility.CustomCellFormat rightCustomCellFormat = new BaseExcelFileUtility.CustomCellFormat();
                rightCustomCellFormat.HAlignment = BaseExcelFileUtility.HAlign.Right;
                rightCustomCellFormat.VAlignment = BaseExcelFileUtility.VAlign.Center;
                rightCustomCellFormat.DataFormat = BaseExcelFileUtility.CellDataFormat.Decimal;

                //creatting cell style right
                BaseExcelFileUtility.CustomCellFormat boldCustomCellFormatRight = new BaseExcelFileUtility.CustomCellFormat();
                boldCustomCellFormatRight.HAlignment = BaseExcelFileUtility.HAlign.Right;
                boldCustomCellFormatRight.VAlignment = BaseExcelFileUtility.VAlign.Center;
                // Right-aligned with the Dollar format. It is used below for the two text labels
                // on the account and year line.
                boldCustomCellFormatRight.DataFormat = BaseExcelFileUtility.CellDataFormat.Dollar;

                //creatting cell style To Get All Though columns 
                BaseExcelFileUtility.CustomCellFormat throughColCustomCell = new BaseExcelFileUtility.CustomCellFormat();
                throughColCustomCell.HAlignment = BaseExcelFileUtility.HAlign.Center;
                throughColCustomCell.VAlignment = BaseExcelFileUtility.VAlign.Center;
                // Centered style, used for the merged title rows that span columns 2 to
                // lastMergeColumn.
                throughColCustomCell.DataFormat = BaseExcelFileUtility.CellDataFormat.Integer;

                //Headers fonts
                //Bold font with size as 14
                BaseExcelFileUtility.CustomFont headerBlackArialItalicBold14px = new BaseExcelFileUtility.CustomFont();
                headerBlackArialItalicBold14px.Bold = true;
                headerBlackArialItalicBold14px.FontName = "Arial";
                headerBlackArialItalicBold14px.FontSize = 14;


                // headerFont10px and boldCellFont10px are for headers and merged titles;
                // cellFont10px is the plain font for the data rows.
                BaseExcelFileUtility.CustomFont headerFont10px = new BaseExcelFileUtility.CustomFont();
                headerFont10px.Bold = true;
                headerFont10px.FontName = "Arial";
                headerFont10px.FontSize = 10;

                BaseExcelFileUtility.CustomFont cellFont10px = new BaseExcelFileUtility.CustomFont();
                cellFont10px.Bold = false;
                cellFont10px.FontName = "Arial";
                cellFont10px.FontSize = 10;

                BaseExcelFileUtility.CustomFont boldCellFont10px = new BaseExcelFileUtility.CustomFont();
                boldCellFont10px.Bold = true;
                boldCellFont10px.FontName = "Arial";
                boldCellFont10px.FontSize = 10;

                //Sheet Creation
                excelFile.InitializeSheet(Resources.AppResources.lblServiceProviderAccount.ToUpper(), true);
                // Widths for columns 0 to 6, which match the seven fields written for each account
                // row.
                excelFile.setColumnWidth(0, 30);
                excelFile.setColumnWidth(1, 50);
                excelFile.setColumnWidth(2, 25);
                excelFile.setColumnWidth(3, 11);
                excelFile.setColumnWidth(4, 24);
                excelFile.setColumnWidth(5, 50);
                excelFile.setColumnWidth(6, 50);
                // Running row cursor for the whole sheet, used by the title rows, the column
                // headers and every data row.
                int headerRowCount = 0;
                int cellCount = 0;

                // setCellValue and setCellStyle take no coordinates, so each one acts on the cell
                // picked by the getCell call just before it. Keep each getCell ahead of its
                // writes.
                IRow mainHdr = excelFile.getCell(headerRowCount, 2);
                excelFile.setCellValue(StringUtil.upperCase(Resources.AppResources.hdrReportHeader));
                // The title merge reaches column 7 when BaseJuris equals "CT", ignoring case, and
                // column 4 otherwise. For example, any other value merges row 0 over columns 2 to
                // 4.
                int lastMergeColumn = StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT") ? 7 : 4;
                CellRangeAddress mainHeaderMergedCell = excelFile.mergeCell(headerRowCount, 2, headerRowCount, lastMergeColumn);
                excelFile.setCellStyleToMergedCell(mainHeaderMergedCell, boldCellFont10px, throughColCustomCell, true);
                // The subtitle goes on row 1. " IRP" is removed before upper-casing, so "ABC IRP
                // REPORT" would print as "ABC REPORT".
                headerRowCount++;

                IRow subHdr = excelFile.getCell(headerRowCount, 2);
                excelFile.setCellValue(StringUtil.upperCase(Resources.AppResources.lblSubTitle.Replace(" IRP", "")));
                CellRangeAddress subHeaderMergedCell = excelFile.mergeCell(headerRowCount, 2, headerRowCount, lastMergeColumn);
                excelFile.setCellStyleToMergedCell(subHeaderMergedCell, boldCellFont10px, throughColCustomCell, true);

                // Skipping two rows leaves row 2 blank and puts the company title on row 3.
                headerRowCount = headerRowCount + 2;
                IRow cmpyHdr = excelFile.getCell(headerRowCount, 2);
                excelFile.setCellValue("ENTERPRISE - " + Resources.AppResources.lblServiceProviderAccountList.ToUpper());

                CellRangeAddress secondaryMergedHeader = excelFile.mergeCell(headerRowCount, 2, headerRowCount, lastMergeColumn);
                excelFile.setCellStyleToMergedCell(secondaryMergedHeader, boldCellFont10px, throughColCustomCell, true);

                headerRowCount = headerRowCount + 2;

                // Row 5 carries the selection line: the account label and the AccNo value in
                // columns 0 and 1, then the year label and FlExpCCYY in columns 5 and 6.
                IRow AccountNoRow = excelFile.getCell(headerRowCount, 0);
                excelFile.setCellValue(Resources.AppResources.lblServiceProviderAccount.ToUpper() + Resources.AppResources.lblcolon);
                excelFile.setCellStyle(headerFont10px, boldCustomCellFormatRight, true);
                IRow AccountNo = excelFile.getCell(headerRowCount, 1);
                excelFile.setCellValue(AccNo);
                excelFile.setCellStyle(headerFont10px, boldCustomCellFormatLeft, true);
                cellCount++;
                cellCount++;

                IRow FlExppCCYYRow = excelFile.getCell(headerRowCount, 5);
                excelFile.setCellValue(Resources.AppResources.lblFleetExpirationYear.ToUpper() + Resources.AppResources.lblcolon);
                excelFile.setCellStyle(headerFont10px, boldCustomCellFormatRight, true);
                IRow FlExppCCYY = excelFile.getCell(headerRowCount, 6);
                excelFile.setCellValue(FlExpCCYY);
                excelFile.setCellStyle(headerFont10px, boldCustomCellFormatLeft, true);

                headerRowCount++;
                // Three rows in total past row 5, so the column headers land on row 8 with rows 6
                // and 7 left empty.
                headerRowCount = headerRowCount + 2;

                IRow hdrSpAccountNo = excelFile.getCell(headerRowCount, 0);
                excelFile.setCellValue(Resources.AppResources.lblServiceProviderAccount.ToUpper());

                excelFile.setCellStyle(headerFont10px, boldCustomCellFormatLeft, true);


                IRow hdrSpNAme = excelFile.getCell(headerRowCount, 1);
                excelFile.setCellValue(Resources.AppResources.lblServiceProviderName.ToUpper());
                excelFile.setCellStyle(headerFont10px, boldCustomCellFormatLeft, true);

                // A one-cell merge followed by the bold merged-cell style. Headers at columns 1,
                // 2, 3, 5 and 6 get this treatment; columns 0 and 4 get only the plain
                // setCellStyle.
                CellRangeAddress headerSpNAme = excelFile.mergeCell(headerRowCount, 1, headerRowCount, 1);
                excelFile.setCellStyleToMergedCell(headerSpNAme, boldCellFont10px, boldCustomCellFormatLeft, true);



                IRow hdrCanRow = excelFile.getCell(headerRowCount, 2);
                excelFile.setCellValue(Resources.AppResources.lblCan.ToUpper());
                excelFile.setCellStyle(headerFont10px, boldCustomCellFormatLeft, true);

                CellRangeAddress hrdCAnMergedCell = excelFile.mergeCell(headerRowCount, 2, headerRowCount, 2);
                excelFile.setCellStyleToMergedCell(hrdCAnMergedCell, boldCellFont10px, boldCustomCellFormatLeft, true);

                IRow hdrFlNoRow = excelFile.getCell(headerRowCount, 3);
                excelFile.setCellValue(Resources.AppResources.lblFleetNo.ToUpper());
                excelFile.setCellStyle(headerFont10px, boldCustomCellFormatLeft, true);

                CellRangeAddress hrdFlNoMergedCell = excelFile.mergeCell(headerRowCount, 3, headerRowCount, 3);
                excelFile.setCellStyleToMergedCell(hrdFlNoMergedCell, boldCellFont10px, boldCustomCellFormatLeft, true);

                IRow hdrFlTypeRow = excelFile.getCell(headerRowCount, 4);
                excelFile.setCellValue(Resources.AppResources.lblFleetExpirationYear.ToUpper());
                excelFile.setCellStyle(headerFont10px, boldCustomCellFormatLeft, true);

                IRow colCustomerNameType = excelFile.getCell(headerRowCount, 5);
                excelFile.setCellValue(Resources.AppResources.lblCustomerName.ToUpper());
                excelFile.setCellStyle(headerFont10px, boldCustomCellFormatLeft, true);

                CellRangeAddress hdrGenInindMergedCell = excelFile.mergeCell(headerRowCount, 5, headerRowCount, 5);
                excelFile.setCellStyleToMergedCell(hdrGenInindMergedCell, boldCellFont10px, boldCustomCellFormatLeft, true);

                IRow hdrFlCurRow = excelFile.getCell(headerRowCount, 6);
                excelFile.setCellValue(Resources.AppResources.lblDbaName.ToUpper());
                excelFile.setCellStyle(headerFont10px, boldCustomCellFormatLeft, true);

                CellRangeAddress hdrFlCurMergedCell = excelFile.mergeCell(headerRowCount, 6, headerRowCount, 6);
                excelFile.setCellStyleToMergedCell(hdrFlCurMergedCell, boldCellFont10px, boldCustomCellFormatLeft, true);


                // Data rows start on row 9, just under the headers.
                headerRowCount = headerRowCount + 1;

                // When the helper found no data, the branch below leaves the flag false. The file
                // is still saved with headers only, so callers must check isDataFound rather than
                // the returned path.
                if (isDataFound)
                {

                    isDataFound = true;

                    // A missing table or an empty table writes no data rows, while isDataFound
                    // stays true.
                    if (dsSrvProviderDtls.Tables["SPAccountList"] != null && dsSrvProviderDtls.Tables["SPAccountList"].Rows.Count > 0)
                    {

                        // Each DataRow becomes one sheet row: SPAccNo, SPLegalNAme, AccountNo,
                        // FlNbr, FlExpCCYY, LegalName and DBAName go to columns 0 through 6.
                        foreach (DataRow drSPAccntDtls in dsSrvProviderDtls.Tables["SPAccountList"].Rows)
                        {


                            IRow firstnameValueRow = excelFile.getCell(headerRowCount, 0);
                            excelFile.setCellValue(drSPAccntDtls["SPAccNo"]);
                            excelFile.setCellStyle(cellFont10px, boldCustomCellFormatLeft, true);

                            IRow flStateValueRow = excelFile.getCell(headerRowCount, 1);
                            excelFile.setCellValue(drSPAccntDtls["SPLegalNAme"]);
                            excelFile.setCellStyle(cellFont10px, boldCustomCellFormatLeft, true);

                            CellRangeAddress valueNRHLegalNAme = excelFile.mergeCell(headerRowCount, 1, headerRowCount, 1);
                            excelFile.setCellStyleToMergedCell(valueNRHLegalNAme, cellFont10px, boldCustomCellFormatLeft, true);

                            IRow flCtryValueRow = excelFile.getCell(headerRowCount, 2);
                            excelFile.setCellValue(drSPAccntDtls["AccountNo"]);
                            excelFile.setCellStyle(cellFont10px, boldCustomCellFormatLeft, true);

                            CellRangeAddress valueflCtryId = excelFile.mergeCell(headerRowCount, 2, headerRowCount, 2);
                            excelFile.setCellStyleToMergedCell(valueflCtryId, cellFont10px, boldCustomCellFormatLeft, true);

                            IRow flTypeValueRow = excelFile.getCell(headerRowCount, 3);
                            excelFile.setCellValue(drSPAccntDtls["FlNbr"]);
                            excelFile.setCellStyle(cellFont10px, boldCustomCellFormatLeft, true);

                            CellRangeAddress valueFltypeInd = excelFile.mergeCell(headerRowCount, 3, headerRowCount, 3);
                            excelFile.setCellStyleToMergedCell(valueFltypeInd, cellFont10px, boldCustomCellFormatLeft, true);

                            IRow firstnameValueGenInfRow = excelFile.getCell(headerRowCount, 4);
                            excelFile.setCellValue(drSPAccntDtls["FlExpCCYY"]);
                            excelFile.setCellStyle(cellFont10px, boldCustomCellFormatLeft, true);

                            IRow firstnameValueColSrName = excelFile.getCell(headerRowCount, 5);
                            excelFile.setCellValue(drSPAccntDtls["LegalName"]);
                            excelFile.setCellStyle(cellFont10px, boldCustomCellFormatLeft, true);

                            CellRangeAddress valueGenInd = excelFile.mergeCell(headerRowCount, 5, headerRowCount, 5);
                            excelFile.setCellStyleToMergedCell(valueGenInd, cellFont10px, boldCustomCellFormatLeft, true);

                            IRow firstnameValueCollectnameCur = excelFile.getCell(headerRowCount, 6);
                            excelFile.setCellValue(drSPAccntDtls["DBAName"]);
                            excelFile.setCellStyle(cellFont10px, boldCustomCellFormatLeft, true);

                            CellRangeAddress valueCollectCur = excelFile.mergeCell(headerRowCount, 6, headerRowCount, 6);
                            excelFile.setCellStyleToMergedCell(valueCollectCur, cellFont10px, boldCustomCellFormatLeft, true);

                            // Moves the cursor so the next account is written on the following
                            // row.
                            headerRowCount++;
                        }


                    }


                }
                else
                {
                    isDataFound = false;
                }
                // Runs on both the data and the no-data path, so a workbook file always exists
                // once the method returns normally.
                excelFile.saveFile(ReportFilePath);
            }
            catch (Exception e)
            {
                // Any failure is logged as fatal and rethrown as a plain Exception with a fixed
                // prefix, keeping the original as the inner exception.
                logger.fatal("Exception in GenerateReport.GenerateServiceProviderAccountReportInExcel():" + e);
                throw new Exception("Exception in GenerateReport.GenerateServiceProviderAccountReportInExcel():" + e.Message, e);
            }
            logger.debug("Exiting EntGenerateReport.GenerateServiceProviderAccountReportInExcel()");
            return ReportFilePath;
        }

        #endregion EIP Library Method

        #region ENT Project
        /// <summary>
        /// Produces one payment receipt PDF by collecting up to four part files and merging them.
        /// Along the way it adds user-facing messages to appErrors for some delivery and
        /// program-area cases.
        /// </summary>
        public string generatePaymentReport(string officeId, int accountNo, string invoiceNo, int finTranId, int cartID, string outPutModelSelect, string printSelectedValue, ref AppErrors appErrors, SessionContext context)
        {
            string path = string.Empty;
            List<string> pdfURLList = new List<string>();
            // Both values are stored on the instance before generatePaymentDetail runs.
            // ElectronicDeliveryType is read again below to decide on the delivery message.
            ElectronicDeliveryDetails = printSelectedValue;
            ElectronicDeliveryType = outPutModelSelect;
            path = generatePaymentDetail(officeId, accountNo, invoiceNo, finTranId, cartID, outPutModelSelect, printSelectedValue, context);
            EntInvoiceDto invoiceDto = null;
            // invoiceNo must be numeric, because Convert.ToInt32 throws a FormatException on any
            // other text.
            invoiceDto = _EntInvoiceDao.fetchInvDtls(Convert.ToInt32(invoiceNo), "");
            
            String progrmArea = invoiceDto.ProgramArea;
            
            // The program area is compared ignoring case. Only "O/O" invoices get the supplement
            // check.
            if (StringUtil.equalsIgnoreCase(progrmArea, "O/O"))
            {
                Utility.Standard.Dto.OO.ODSupplementDto odSupplementDto = null;
                odSupplementDto = _ooQueryService.getSupplementByInvoiceNo(Convert.ToInt32(invoiceNo));
                // The two messages are added only when a detail file was produced and no
                // supplement exists for the invoice.
                if (StringUtil.isNotEmpty(path) && odSupplementDto == null)
                {
                    appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1239, new String[] { Resources.AppResources.lblPrePaidPaymentReceipt }));
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY55"));
                }
            }
            // For type "P", the Message member of this class is added as a non-blocking AppError,
            // with the flags taken from the shown constructor arguments.
            if (ElectronicDeliveryType == "P")
            {
                appErrors.addAppError(new AppError(Message, false, false, context.IsInternal));
            }
            
            // A whitespace-only path is left out of the merge list.
            if (path.Trim() != string.Empty)
            {
                pdfURLList.Add(path);
            }
            //// for denial
            DataSet dsPayDena = new DataSet();
            // The denial part is tried only when the IRP application flag is set. Only the first
            // returned row is used.
            if (path != null && Constants.IsIRPAppPresent)
            {
                dsPayDena = this._mvFinPayDao.getDetailFromMcsIrSup(Convert.ToInt32(invoiceNo));
                if (dsPayDena.Tables.Count > 0 && dsPayDena.Tables[0].Rows.Count > 0)
                {

                    string accountNbr = dsPayDena.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString();
                    // Each column is parsed as a short, so a value that is not a number, or is
                    // outside −32768 to 32767, throws and ends the method.
                    short flNbr = Convert.ToInt16(dsPayDena.Tables[0].Rows[0]["FL_NBR"].ToString());
                    short supNbr = Convert.ToInt16(dsPayDena.Tables[0].Rows[0]["SUP_NBR"].ToString());
                    short flExpCCYY = Convert.ToInt16(dsPayDena.Tables[0].Rows[0]["FL_EXP_CCYY"].ToString());
                    short flExpMM = Convert.ToInt16(dsPayDena.Tables[0].Rows[0]["FL_EXP_MM"].ToString());
                    // The day count is always passed as zero here.
                    short lstDays = 0;
                    string pathDena = generatePaymentDetailWithDenial(Convert.ToInt32(accountNbr), flExpCCYY, flExpMM, flNbr, supNbr, lstDays, finTranId, context);

                    // An empty denial path adds nothing to the merge list.
                    if (pathDena != string.Empty)
                    {
                        pdfURLList.Add(pathDena);
                    }

                }
            }

            List<MvWebPayDto> mvWebPayDtos = this._MvWebPayDao.getWebPaymentByFinancialTransId(finTranId);
            // Sorting by WebPayUid in descending order puts the highest id first, so only that
            // single payment is looked at.
            mvWebPayDtos = mvWebPayDtos.OrderByDescending(a => a.WebPayUid).ToList();
            if (mvWebPayDtos.Count > 0)
            {

                // A card report is added only when that newest payment's InterfaceType is exactly
                // "TC", compared with case.
                if (mvWebPayDtos[0].InterfaceType == "TC")
                {
                    pdfURLList.Add(generateCreditCardReport(mvWebPayDtos[0], officeId, accountNo, invoiceNo, finTranId, cartID, outPutModelSelect, printSelectedValue, appErrors));
                }

            }
            // Even a single collected file goes through the merge, so the caller gets the merged
            // file's path rather than the detail path.
            if (pdfURLList.Count > 0)
            {

                string reportPath = Constants.IrpSettings.MergeFilePath;
                // The name stamps the day and the time to the second. When context is null, an
                // empty user id is passed to getReportFileName.
                string fileName = "Payment_Receipt_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmss");
                fileName = Constants.AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                path = Constants.AppUtil.mergePdfFiles(pdfURLList, reportPath, fileName, false);
            }
            // When nothing was collected, the original detail path is returned unchanged.
            return path;
        }
        #endregion ENT Project

        /// <summary>
        /// Generates a notice for each approved refund up to runDate and, in mode "U", marks each
        /// refund as paid. It then writes one summary report. Returns false if any refund failed;
        /// the counts come back through the ref parameters.
        /// </summary>
        public bool generateRefundNoticeBatchProcess(DateTime runDate, ref int suceessfulRecords, ref int totalRecords, string operationMode, Utility.Standard.Vo.Enterprise.BatchResponse batchResponse, string officeId, BatchLogger batchlogger, SessionContext context)
        {
            logger.debug("Entering RefundTransQueryService.generateRefundNoticeBatchProcess()");
            List<Utility.Standard.Dto.Enterprise.McsRefundTransDto> AllApprovedCreditCardRefund = new List<Utility.Standard.Dto.Enterprise.McsRefundTransDto>();
            bool Isuccess = true;
            int count = 0;
            try
            {
                // DateTime.MinValue as the start means every approved ("APP") refund up to runDate
                // for this office is picked up, however old.
                AllApprovedCreditCardRefund = _McsRefundTransDao.getAllRefundDtosByOffice(DateTime.MinValue, runDate, "APP", officeId);
                // Refunds from the audit query are appended to the same list, and the combined
                // list drives the loop, the counts and the summary.
                AllApprovedCreditCardRefund.AddRange(_McsRefundTransDao.getAllRefundDtosForAudit(DateTime.MinValue, runDate, "APP", officeId));
                // With no refunds, totalRecords and suceessfulRecords are left as the caller
                // passed them, no summary is written, and the method returns true.
                if (AllApprovedCreditCardRefund.Count > 0)
                {
                    totalRecords = AllApprovedCreditCardRefund.Count;
                    string isSuccess = string.Empty;
                    foreach (McsRefundTransDto refund in AllApprovedCreditCardRefund)
                    {
                        try
                        {
                            // A non-blank return counts as a generated notice. A blank return
                            // skips the status update, but the refund is still counted below.
                            isSuccess = generateAllApprovedRefundReport(runDate, refund, officeId);
                            if (StringUtil.isNotBlank(isSuccess))
                            {
                                // Only mode "U", matched ignoring case, writes to the database;
                                // any other mode generates the notices without changing the
                                // refunds.
                                if (StringUtil.equalsIgnoreCase(operationMode, "U"))
                                {
                                    refund.RefundStatusInd = "PYD";
                                    refund.LastUpdTs = System.DateTime.Now;
                                    // A null session user falls back to the batch-process user id,
                                    // so the update always carries an updater.
                                    if (context.UserId == null)
                                    {
                                        refund.LastUpdUserid = Utility.Standard.Util.Constants.UserId.BatchProcess;
                                    }
                                    else
                                    {
                                        refund.LastUpdUserid = context.UserId;
                                    }
                                    refund.WorkStationId = context.WorkstationId;
                                    // The refund is saved with status "PYD", the current time, the
                                    // updater and the workstation.
                                    _McsRefundTransDao.updateMcsRefundTransDto(refund);
                                }
                            }
                            // Counts every refund that got through without an exception, whether
                            // or not a notice was produced or the record was updated.
                            count++;
                        }
                        catch (Exception e1)
                        {
                            // A failure on one refund is logged with its invoice id and flagged on
                            // the response and the return value. The loop then moves on to the
                            // next refund.
                            batchlogger.CommonProcess("Exception in generateRefundNoticeBatchProcess() For Invoice Id:" + refund.InvoiceId.ToString() + ' ');
                            batchlogger.CommonProcess("Exception Message" + e1.Message);
                            batchResponse.SuccessFlag = false;
                            Isuccess = false;
                            logger.fatal("Exception in RefundTransQueryService.generateRefundNoticeBatchProcess():" + e1.Message, e1);
                        }
                    }
                    // For example, with 10 refunds and 2 throwing, suceessfulRecords is 8 and
                    // totalRecords is 10.
                    suceessfulRecords = count;
                    // The summary gets the full list, including refunds whose notice failed.
                    generateAllApprovedRefundReportSummary(runDate, AllApprovedCreditCardRefund, batchResponse, officeId, context);
                }
            }
            catch (Exception e)
            {
                Isuccess = false;
                logger.fatal("Exception in RefundTransQueryService.generateRefundNoticeBatchProcess():" + e);
                // Only failures outside the per-refund loop, such as the two queries or the
                // summary, escape as a wrapped exception.
                throw new Exception("Exception in RefundTransQueryService.generateRefundNoticeBatchProcess():" + e.Message, e);
            }
            logger.debug("Exiting RefundTransQueryService.generateRefundNoticeBatchProcess()");
            return Isuccess;
        }

        /// <summary>
        /// Writes one PDF listing every refund passed in, and appends a matching text line per
        /// refund to batchResponse.Info. Returns the PDF path.
        /// </summary>
        public string generateAllApprovedRefundReportSummary(DateTime runDate, List<Utility.Standard.Dto.Enterprise.McsRefundTransDto> approvedRefund, Utility.Standard.Vo.Enterprise.BatchResponse batchResponse, string officeId, SessionContext context)
        {
            logger.debug("Entering EntGenerateReport.generateAllApprovedRefundReportSummary()");
            // The stamp runs from day to second, so two runs within the same second for the same
            // office produce the same name.
            string dt = System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // Office "O" is shown as "ALL". This changes only the file name, because officeId is
            // not used again after it.
            if (StringUtil.isNotBlank(officeId) && officeId == "O")
            {
                officeId = "ALL";
            }
            // Reports are grouped into one folder per day, named in dd-MM-yyyy form.
            string reportPath = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.IRPRefundNoticeReportPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/";
            string fileName = "Refund_Notice_Summary_" + dt + "_" + officeId;
            fileName = Constants.AppUtil.getReportFileName(fileName, IFTAConstants.CredentialFileSuffix.PDF, "EntBatch");
            string URL = reportPath + fileName;
            int acctNo = 0;
            string transDesc = string.Empty;
            // This runs before the try block, so a failure to create the folder reaches the caller
            // without the wrapping used below.
            if (!Directory.Exists(reportPath))
            {
                //If No any such directory then creates the new one
                Directory.CreateDirectory(reportPath);
            }
            try
            {
                DataSet dsAllOwnerDetails = new DataSet();
                // The table layout comes from the schema file; the "RefundNotice" table filled
                // below must match the columns the report template expects.
                dsAllOwnerDetails.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                DataTable dtAllOwnerData = dsAllOwnerDetails.Tables["RefundNotice"];
                DataTable dtOffice = dsAllOwnerDetails.Tables["Office"];
                DataRow drAllOwnerData = dtAllOwnerData.NewRow();
                // One report row and one info line are produced per refund, in list order.
                for (int index = 0; index < approvedRefund.Count; index++)
                {
                    // Reset for each refund so one without invoice or escrow data shows account 0
                    // and a blank description, not the previous refund's values.
                    acctNo = 0;
                    transDesc = string.Empty;
                    // The invoice is tried first. The escrow record is the fallback for refunds
                    // not tied to an invoice.
                    EntInvoiceDto entinvDtoo = this._EntInvoiceQueryService.fetchInvDtls(approvedRefund[index].InvoiceId);
                    if (entinvDtoo != null)
                    {
                        acctNo = entinvDtoo.AccountNo;
                        transDesc = entinvDtoo.Description;
                    }
                    else
                    {
                        // The account number then comes from the escrow's Can. The description is
                        // set only for TransTypeInd "PP" or "SC" and stays empty for any other
                        // type.
                        Utility.Standard.Dto.Enterprise.MvCustCrEscrowDto mCreditDto = this._MvCustCrEscrowDao.getMvCustCrEscrowDto(approvedRefund[index].Escrow_Nbr);
                        if (mCreditDto != null)
                        {
                            acctNo = mCreditDto.Can;
                            if (approvedRefund[index].TransTypeInd == "PP")
                            {
                                transDesc = "PRE-PAID TO REFUND";
                            }
                            else if (approvedRefund[index].TransTypeInd == "SC")
                            {
                                transDesc = "STORED CREDIT TO REFUND";
                            }
                        }
                    }



                    drAllOwnerData = dtAllOwnerData.NewRow();
                    // Each row gets the run date with its time part dropped, so every refund in
                    // one summary shows the same effective date.
                    drAllOwnerData["EffectiveDate"] = StringUtil.DateToString(Convert.ToDateTime(runDate.Date));
                    drAllOwnerData["AccountNbr"] = acctNo;
                    drAllOwnerData["CADRefund"] = approvedRefund[index].RefundMCad;
                    drAllOwnerData["USDRefund"] = approvedRefund[index].RefundMUsd;
                    // An ApplyAdminFeeF of exactly "Y" puts a fixed fee of 5 on the row; any other
                    // value gives 0.
                    if (approvedRefund[index].ApplyAdminFeeF.Equals("Y"))
                    {
                        drAllOwnerData["AdminFeesRefund"] = (double)5;
                    }
                    else
                    {
                        drAllOwnerData["AdminFeesRefund"] = (double)0;
                    }

                    // A blank or whitespace-only reason code prints as empty. Other codes are
                    // turned into text through the "RFNDRSCD" code table with "E".
                    if (approvedRefund[index].ReasonCode.Trim() != "")
                    {
                        drAllOwnerData["ReasonCd"] = this._CodeTableQueryService.getCodeTableDesc("RFNDRSCD", approvedRefund[index].ReasonCode, "E");
                    }
                    else
                    {
                        drAllOwnerData["ReasonCd"] = "";
                    }

                    drAllOwnerData["TransactionDesc"] = transDesc;
                    // The row is added only after all its fields are set. The next pass starts
                    // again from a fresh NewRow.
                    dtAllOwnerData.Rows.Add(drAllOwnerData);


                    // The info line records the raw ApplyAdminFeeF flag and the raw reason code,
                    // not the fee amount and description shown in the PDF.
                    batchResponse.Info.Append("Account No.: " + acctNo.ToString() + "  ");
                    batchResponse.Info.Append("CAD Refund Amount.: " + approvedRefund[index].RefundMCad.ToString() + "  ");
                    batchResponse.Info.Append("USD Refund Amount.: " + approvedRefund[index].RefundMUsd.ToString() + "  ");
                    batchResponse.Info.Append("Admin Fee: " + approvedRefund[index].ApplyAdminFeeF + "  ");
                    batchResponse.Info.Append("Refund Reason: " + approvedRefund[index].ReasonCode + "  ");
                    batchResponse.Info.Append("Description: " + transDesc);
                    batchResponse.Info.AppendLine();
                }
                // The filled dataset is exported in PDF format straight to URL, inside the day
                // folder created above.
                Constants.AppUtil.reportLoadAndExportToDisk(false, false, Utility.Standard.Util.Constants.Urls.CrystalRepots.IRPRefundDetailsReportSummary, dsAllOwnerDetails, string.Empty, string.Empty, URL, false, ExportFormatType.PortableDocFormat);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntGenerateReport.generateAllApprovedRefundReport():" + e);
                throw new Exception("Exception in EntGenerateReport.generateAllApprovedRefundReport():" + e.Message, e);
            }
            logger.debug("Exiting EntGenerateReport.generateAllApprovedRefundReport()");
            // URL is reportPath plus the file name, so it is a folder path on disk, not a web
            // address.
            return URL;
        }

    }
}
