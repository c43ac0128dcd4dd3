/*
 * Fills an Excel header row and a report DataSet for the PaymentCancelCC report.
 * getHeaderApplicationTypeWise writes the column captions for one application type into a given
 * row of an ExcelFileUtility. PaymentCancelCCReportReturnDataset loads a DataSet schema from an
 * XSD file, adds one ReportInfo row, and copies each row from the activity log query into the
 * Summary_Int_Ext_user table. The two methods share no state in this file. The header method only
 * touches the sheet passed to it, and the dataset method only reads the injected query service and
 * settings.
 */
using System;
using Unity;
using System.Data;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Writes the header captions for appType into row currentrow, starting at column 0, and
        /// returns currentrow unchanged. appType is matched with StringUtil.equalsIgnoreCase
        /// against IRP, IFTA, the permits label and the default fuel tax title, and any other value
        /// writes nothing. IRP fills columns 0 to 7, IFTA fills 0 to 9, and the permits and fuel
        /// tax branches fill 0 to 6.
        /// </summary>
        private int getHeaderApplicationTypeWise(ExcelFileUtility ExcelFileUtility, string appType, int currentrow)
        {
            BaseExcelFileUtility.CustomCellFormat tblLeftHAlign = new BaseExcelFileUtility.CustomCellFormat();
            tblLeftHAlign.HAlignment = BaseExcelFileUtility.HAlign.Left;
            tblLeftHAlign.VAlignment = BaseExcelFileUtility.VAlign.Center;

            BaseExcelFileUtility.CustomCellFormat tblRightHAlign = new BaseExcelFileUtility.CustomCellFormat();
            tblRightHAlign.HAlignment = BaseExcelFileUtility.HAlign.Right;
            tblRightHAlign.VAlignment = BaseExcelFileUtility.VAlign.Center;

            BaseExcelFileUtility.CustomCellFormat tblRightHAlignTwo = new BaseExcelFileUtility.CustomCellFormat();
            tblRightHAlignTwo.HAlignment = BaseExcelFileUtility.HAlign.Right;
            tblRightHAlignTwo.VAlignment = BaseExcelFileUtility.VAlign.Center;
            tblRightHAlignTwo.DataFormat = BaseExcelFileUtility.CellDataFormat.TWO_DECIMAL_ROUND_UP;

            BaseExcelFileUtility.CustomCellFormat tblCenterHAlign = new BaseExcelFileUtility.CustomCellFormat();
            tblCenterHAlign.HAlignment = BaseExcelFileUtility.HAlign.Center;
            tblCenterHAlign.VAlignment = BaseExcelFileUtility.VAlign.Center;
            tblCenterHAlign.DataFormat = BaseExcelFileUtility.CellDataFormat.NONE;

            // This bold 10 point Arial font is used for the captions that get an explicit style.
            // The other captions are styled with a null font, a null format and a false flag.
            BaseExcelFileUtility.CustomFont hdrFont = new BaseExcelFileUtility.CustomFont();
            hdrFont.Bold = true;
            hdrFont.FontName = "Arial";
            hdrFont.FontSize = 10;

            if (StringUtil.equalsIgnoreCase(appType, "IRP"))
            {
                // setCellValue and setCellStyle take no row or column, so each caption is written
                // by first picking its cell with getCell. Keeping the getCell, setCellValue,
                // setCellStyle order puts each value and style in the intended column.
                ExcelFileUtility.getCell(currentrow, 0);
                ExcelFileUtility.setCellValue(AppResources.lblAccountNo);
                ExcelFileUtility.setCellStyle(hdrFont, tblLeftHAlign, true);

                ExcelFileUtility.getCell(currentrow, 1);
                ExcelFileUtility.setCellValue(AppResources.lblFleetNo);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 2);
                ExcelFileUtility.setCellValue(AppResources.lblfleetecpccyy);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 3);
                ExcelFileUtility.setCellValue(AppResources.lblsupnbr);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 4);
                // The payment amount caption uses the right aligned format. It is at column 4
                // here, column 6 for IFTA, and column 3 for permits and fuel tax.
                ExcelFileUtility.setCellValue(AppResources.lblPaymentAmountUsd + " ($)");
                ExcelFileUtility.setCellStyle(hdrFont, tblRightHAlign, true);

                ExcelFileUtility.getCell(currentrow, 5);
                ExcelFileUtility.setCellValue(AppResources.lblFinancialTransId);
                ExcelFileUtility.setCellStyle(hdrFont, tblLeftHAlign, true);

                ExcelFileUtility.getCell(currentrow, 6);
                ExcelFileUtility.setCellValue(AppResources.hdrTimeStamp);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 7);
                ExcelFileUtility.setCellValue(AppResources.lblUserId);
                ExcelFileUtility.setCellStyle(null, null, false);
            }
            else if (StringUtil.equalsIgnoreCase(appType, "IFTA"))
            {
                ExcelFileUtility.getCell(currentrow, 0);
                ExcelFileUtility.setCellValue(AppResources.lblAccountNo);
                ExcelFileUtility.setCellStyle(hdrFont, tblLeftHAlign, true);

                ExcelFileUtility.getCell(currentrow, 1);
                // Two resource captions are joined with a slash into one cell. The supplement and
                // amendment captions in column 5 are joined the same way.
                ExcelFileUtility.setCellValue(AppResources.lblLicenseYear + "/" + AppResources.lblReturnYear);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 2);
                ExcelFileUtility.setCellValue(AppResources.lblFleetNo);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 3);
                ExcelFileUtility.setCellValue(AppResources.lblReturnQtr);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 4);
                ExcelFileUtility.setCellValue(AppResources.lblFuelType);
                ExcelFileUtility.setCellStyle(hdrFont, tblLeftHAlign, true);

                ExcelFileUtility.getCell(currentrow, 5);
                ExcelFileUtility.setCellValue(AppResources.lblsupnbr + "/" + AppResources.lblAmendNo);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 6);
                ExcelFileUtility.setCellValue(AppResources.lblPaymentAmountUsd + " ($)");
                ExcelFileUtility.setCellStyle(hdrFont, tblRightHAlign, true);

                ExcelFileUtility.getCell(currentrow, 7);
                ExcelFileUtility.setCellValue(AppResources.lblFinancialTransId);
                ExcelFileUtility.setCellStyle(hdrFont, tblLeftHAlign, true);

                ExcelFileUtility.getCell(currentrow, 8);
                ExcelFileUtility.setCellValue(AppResources.hdrTimeStamp);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 9);
                ExcelFileUtility.setCellValue(AppResources.lblUserId);
                ExcelFileUtility.setCellStyle(null, null, false);
            }
            else if (StringUtil.equalsIgnoreCase(appType, AppResources.lblPermits))
            {
                ExcelFileUtility.getCell(currentrow, 0);
                ExcelFileUtility.setCellValue(AppResources.lblAccountNo);
                ExcelFileUtility.setCellStyle(hdrFont, tblLeftHAlign, true);

                ExcelFileUtility.getCell(currentrow, 1);
                ExcelFileUtility.setCellValue(AppResources.lblPermitYear);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 2);
                ExcelFileUtility.setCellValue(AppResources.lblPermitCode);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 3);
                ExcelFileUtility.setCellValue(AppResources.lblPaymentAmountUsd + " ($)");
                ExcelFileUtility.setCellStyle(hdrFont, tblRightHAlign, true);

                ExcelFileUtility.getCell(currentrow, 4);
                ExcelFileUtility.setCellValue(AppResources.lblFinancialTransId);
                ExcelFileUtility.setCellStyle(hdrFont, tblLeftHAlign, true);

                ExcelFileUtility.getCell(currentrow, 5);
                ExcelFileUtility.setCellValue(AppResources.hdrTimeStamp);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 6);
                ExcelFileUtility.setCellValue(AppResources.lblUserId);
                ExcelFileUtility.setCellStyle(null, null, false);
            }
            else if (StringUtil.equalsIgnoreCase(appType, AppResources.lblDefaultTitleFuelTax))
            {
                ExcelFileUtility.getCell(currentrow, 0);
                ExcelFileUtility.setCellValue(AppResources.lblAccountNo);
                ExcelFileUtility.setCellStyle(hdrFont, tblLeftHAlign, true);

                ExcelFileUtility.getCell(currentrow, 1);
                ExcelFileUtility.setCellValue(AppResources.lblYear);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 2);
                ExcelFileUtility.setCellValue(AppResources.lblQuarter);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 3);
                ExcelFileUtility.setCellValue(AppResources.lblPaymentAmountUsd + " ($)");
                ExcelFileUtility.setCellStyle(hdrFont, tblRightHAlign, true);

                ExcelFileUtility.getCell(currentrow, 4);
                ExcelFileUtility.setCellValue(AppResources.lblFinancialTransId);
                ExcelFileUtility.setCellStyle(hdrFont, tblLeftHAlign, true);

                ExcelFileUtility.getCell(currentrow, 5);
                ExcelFileUtility.setCellValue(AppResources.hdrTimeStamp);
                ExcelFileUtility.setCellStyle(null, null, false);

                ExcelFileUtility.getCell(currentrow, 6);
                ExcelFileUtility.setCellValue(AppResources.lblUserId);
                ExcelFileUtility.setCellStyle(null, null, false);
            }
            // The row index is not advanced, so a caller that writes data below the header must
            // move to the next row itself.
            return currentrow;
        }
        /// <summary>
        /// Builds the report DataSet from the XSD schema and from the activity log query for
        /// fromDate, toDate and userId. context is not read here. Any exception, including a null
        /// userId failing at Trim, is logged as fatal and rethrown wrapped with the original as its
        /// inner exception.
        /// </summary>
        public DataSet PaymentCancelCCReportReturnDataset(DateTime fromDate, DateTime toDate, string userId, SessionContext context)
        {
            logger.debug("Entering EntGenerateReport.PaymentCancelCCReportReturnDataset()");
            DataSet Ds = new DataSet();

            try
            {
                DataSet Dsnew = new DataSet();

                // The schema supplies the ReportInfo and Summary_Int_Ext_user tables and their
                // columns. If either table is absent, the Tables lookup below returns null and the
                // NewRow calls fail.
                Ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                DateTime fromdate = fromDate.AddDays(-1);
                // The upper bound passed to the query is one day past toDate, so a toDate of the
                // 10th queries up to the 11th. The lower bound passed to the query is fromDate
                // itself.
                DateTime todate = toDate.AddDays(1);
                // A userId that is empty or only whitespace is replaced by a single space before
                // the query.
                if (userId.Trim() == "") userId = " ";
                Dsnew = _ActivityLogQueryService.getPaymentCancelAmtDetailsCC(userId, fromDate, todate);
                DataTable TableImpactCustomer = Ds.Tables["Summary_Int_Ext_user"];
                DataTable dtReportInfo = Ds.Tables["ReportInfo"];

                // Each call adds exactly one ReportInfo row. It holds the configured header, the
                // requested dates without the one day widening, and the watermark text from
                // IrpSettings.
                DataRow drReportInfo = dtReportInfo.NewRow();
                drReportInfo["Header1"] = UtilSettings.CMVReportHeader;
                drReportInfo["FromDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate));
                drReportInfo["ToDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate));

                string watermarkTxt = "";
                watermarkTxt = IrpSettings.WaterMarkTxt;

                drReportInfo["watermark"] = watermarkTxt;

                dtReportInfo.Rows.Add(drReportInfo);


                // Each row of the first query table becomes one Summary_Int_Ext_user row, and the
                // requested date range is repeated on every row.
                if (Dsnew.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < Dsnew.Tables[0].Rows.Count; i++)
                    {
                        DataRow CollectionRow = TableImpactCustomer.NewRow();

                        CollectionRow["FrmDate"] = StringUtil.DateToString(fromDate);
                        CollectionRow["ToDt"] = StringUtil.DateToString(toDate);
                        CollectionRow["OFFICE_ID"] = Dsnew.Tables[0].Rows[i]["OFFICE_ID"];
                        CollectionRow["Customers"] = Dsnew.Tables[0].Rows[i]["ACCOUNT_NBR"];
                        // The application code is read by position, column 4 of the query result,
                        // not by name. E, I, F and O map to ENT, IRP, IFTA and O/O, and any other
                        // code leaves AppType at its column default.
                        string appType = Dsnew.Tables[0].Rows[i][4].ToString();
                        if (StringUtil.equalsIgnoreCase(appType, "E"))
                            CollectionRow["AppType"] = "ENT";
                        else if (StringUtil.equalsIgnoreCase(appType, "I"))
                            CollectionRow["AppType"] = "IRP";
                        else if (StringUtil.equalsIgnoreCase(appType, "F"))
                            CollectionRow["AppType"] = "IFTA";
                        else if (StringUtil.equalsIgnoreCase(appType, "O"))
                            CollectionRow["AppType"] = "O/O";

                        CollectionRow["PAY_AMT"] = Dsnew.Tables[0].Rows[i]["PAY_AMT"];
                        CollectionRow["WEB_PAY_UID"] = Dsnew.Tables[0].Rows[i]["WEB_PAY_UID"];
                        CollectionRow["AUTH_CD"] = Dsnew.Tables[0].Rows[i]["AUTH_CD"];
                        CollectionRow["WEB_USER"] = Dsnew.Tables[0].Rows[i]["WEB_USER"];
                        // USER_ID is converted with ToString, so a DBNull value becomes an empty
                        // string. The other columns are copied as stored.
                        CollectionRow["Users"] = Dsnew.Tables[0].Rows[i]["USER_ID"].ToString();
                        CollectionRow["USER_TS"] = Dsnew.Tables[0].Rows[i]["USER_TS"];
                        CollectionRow["FINANCIAL_TRANS"] = Dsnew.Tables[0].Rows[i]["FINANCIAL_TRANS"];
                        CollectionRow["PAY_REF_ID"] = Dsnew.Tables[0].Rows[i]["PAY_REF_ID"];
                        TableImpactCustomer.Rows.Add(CollectionRow);
                    }
                }
                else
                {
                    // When the query returns no rows, one row holding only the date range is
                    // added, so the summary table is never empty.
                    DataRow CollectionRow = TableImpactCustomer.NewRow();
                    CollectionRow["FrmDate"] = StringUtil.DateToString(fromDate);
                    CollectionRow["ToDt"] = StringUtil.DateToString(toDate);
                    TableImpactCustomer.Rows.Add(CollectionRow);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntGenerateReport.PaymentCancelCCReportReturnDataset():" + ex);
                // The rethrown message carries only ex.Message, while the fatal log line above
                // carries the full exception text.
                throw new Exception("Exception in EntGenerateReport.PaymentCancelCCReportReturnDataset():" + ex.Message, ex);
            }
            logger.debug("Exiting EntGenerateReport.PaymentCancelCCReportReturnDataset()");
            return Ds;
        }

    }
}
