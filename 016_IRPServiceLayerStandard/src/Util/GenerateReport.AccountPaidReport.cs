/*
 * Builds the account-paid report for a date range and service location. Payment rows come from the
 * supplement DAO, and each row gets fee, credit, county-credit and refund totals from several
 * other DAOs. The rows go into a DataSet shaped by the report schema: one header row in ReportInfo
 * and one row per payment item in AccountPaidReport. Report type "D" exports the DataSet to the
 * PDF path, and "X" builds an Excel file from it instead. The instance fields elecDelDetails and
 * elecDelType are then set before the resulting path is passed to printReport.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Ionic.Zip;
using IRPDataLayer.Standard.Dao;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the path of the file that was produced and printed. isDataFound is only ever set
        /// to true, so when no rows are found the caller's own value is left unchanged.
        /// </summary>
        public String GenerateAccountPaid(DateTime startDate, DateTime endDate, String serviceLocation, ref Boolean isDataFound, String printerName, String reportType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateAccountPaid()");
            String reportFolderLocation = Constants.ReportFolderPath.IRP.AccountPaidReport;

            // The "HH" format is a 24-hour clock, so runs at the same minute in the morning and
            // the afternoon produce different names before the user-specific suffix is added.
            String reportFullPath = reportFolderLocation + "ACCOUNT_PAID_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            DataSet reportApplicationGeneration;
            try
            {
                // A null UserId is passed as an empty string so the name builder always receives a
                // value.
                reportFullPath = appUtil.getReportFileName(reportFullPath, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
                if (!Directory.Exists(reportFolderLocation))
                {
                    Directory.CreateDirectory(reportFolderLocation);
                }
                reportApplicationGeneration = new DataSet();
                // The ReportInfo and AccountPaidReport tables must be defined in this schema; if
                // either is missing, the table lookup yields null and the following NewRow call
                // throws, which the catch block wraps.
                reportApplicationGeneration.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable infoTable = reportApplicationGeneration.Tables["ReportInfo"];
                DataRow infoRow = infoTable.NewRow();

                var waterMarkTxt = irpSettings.WaterMarkTxt;

                infoRow["watermark"] = waterMarkTxt;
                infoRow["FromDate"] = StringUtil.DateToString(startDate);
                infoRow["ToDate"] = StringUtil.DateToString(endDate);
                infoRow["RunDate"] = StringUtil.DateToString(DateTime.Now.Date);
                infoRow["OfficeId"] = serviceLocation;
                infoTable.Rows.Add(infoRow);
                DataTable infoTable2 = reportApplicationGeneration.Tables["AccountPaidReport"];

                // An empty list still produces a report containing only the header row, which is
                // exported and printed as usual.
                List<AccountPaidDto> list = _supplementDao.GetAccountPaidDtos(startDate, endDate, serviceLocation);

                if (list.Count > 0)
                {

                    isDataFound = true;

                    // Only the keys matter here; they record which financial transactions have
                    // already had their payment and refund shown.
                    var distinctTransId = new Dictionary<Int32, Decimal>();

                    foreach (var item in list)
                    {
                        var baseVehFeesDtos = _vehicleFeeDao.getBaseVehFeesDtos(item.AccountNbr, (Int16)item.FleetNbr, (Int16)item.FleetExpCCYY, (Int16)item.FleetExpMM, (Int16)item.SupNbr);
                        var suppFeeDtos = _suppFeeDao.getSuppFeeFor(item.AccountNbr, (Int16)item.FleetNbr, (Int16)item.FleetExpCCYY, (Int16)item.FleetExpMM, (Int16)item.SupNbr);
                        var vehicleFeeDto = _vehicleFeeDao.getVehiclesFees(item.AccountNbr, (Int16)item.FleetNbr, (Int16)item.FleetExpCCYY, (Int16)item.FleetExpMM, (Int16)item.SupNbr);
                        var vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetails(item.AccountNbr, (Int16)item.FleetNbr, (Int16)item.FleetExpCCYY, (Int16)item.FleetExpMM, (Int16)item.SupNbr);
                        // Refund rows belong to the item's financial transaction, so they are used
                        // only for the first item carrying that transaction.
                        var refund = _mcsRefundTransDao.getRefundDetailForInquiry(item.FinancialTrans);

                        var RegisterPaneltyFees = new string[] { "RLFPTY", "RLPPTY" };
                        var PaneltyFees = new String[] { "RLFPTY", "RLPPTY", "ALPPTY" };

                        // Gross IRP is the base fees plus the register penalty admin fees. For
                        // example, base fees 100 and 50 plus one RLFPTY fee of 10 give 160.
                        item.IrpGA = baseVehFeesDtos.Sum(a => a.BaseM);

                        item.IrpGA += suppFeeDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, RegisterPaneltyFees)).Sum(a => a.AdmFeeM);

                        // This adds to whatever IrpGACredit the DAO row already held rather than
                        // replacing it.
                        item.IrpGACredit += baseVehFeesDtos.Sum(a => a.BaseCreditM);

                        item.IrpGADue = item.IrpGA - item.IrpGACredit;

                        item.GAAAVT += suppFeeDtos.Where(a => a.AdmFeeType == "ALPPTY").Sum(a => a.AdmFeeM);

                        // GAAAVTCredit is not computed in this method, so the due amount subtracts
                        // whatever value the DTO arrived with.
                        item.GAAAVTDue = item.GAAAVT - item.GAAAVTCredit;

                        // The admin total leaves out all three penalty codes, since those are
                        // already counted in IrpGA and GAAAVT.
                        item.TotalGAAdmin = suppFeeDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, PaneltyFees)).Sum(a => a.AdmFeeM);

                        // Foreign amounts cover every jurisdiction other than the configured base
                        // jurisdiction; ForeignIRPCredit below uses the same filter.
                        item.ForeignIRP = vehicleFeeDto.Where(a => a.Jur != utilSettings.BaseJuris).Sum(a => a.IrpFeeM);

                        item.ForeignIRPCredit = vehicleFeeDto.Where(a => a.Jur != utilSettings.BaseJuris).Sum(a => a.CreditM);

                        item.ForeignIRPDue = item.ForeignIRP - item.ForeignIRPCredit;

                        item.CountyCreditConsumed = vehicleSupplementDto.Sum(a => a.CountyCreditConsumedAmt);

                        // Several items can share a financial transaction, so only the first one
                        // seen gets the payment and refund amounts. For example, three rows for
                        // transaction 500 show the payment once, and the other two keep the values
                        // the DAO returned.
                        if (!distinctTransId.Keys.Contains(item.FinancialTrans))
                        {
                            distinctTransId[item.FinancialTrans] = 1;
                            item.PaymentAmount = item.FinPayAmtUsd;
                            item.Refund = refund.Sum(a => a.RefundMUsd);
                        }

                        // The office location is looked up for each item so that a readable
                        // location name can be shown instead of the code.
                        CdLocationDto cdLocationDto = _iCdLocationQueryService.getCdLocationDto(item.OfficeId);

                        DataRow infoRow2 = infoTable2.NewRow();
                        infoRow2["AccountNo"] = item.AccountNbr;
                        // The "000" format pads numbers, so fleet 7 becomes "007". "00" turns
                        // month 3 into "03", and "0.00" turns 12.5 into "12.50".
                        infoRow2["FleetNo"] = item.FleetNbr.ToString("000");
                        infoRow2["FleetExpYear"] = item.FleetExpCCYY;
                        infoRow2["FleetExpMn"] = item.FleetExpMM.ToString("00");
                        infoRow2["SuppNo"] = item.SupNbr.ToString("000");
                        infoRow2["PaymentAmount"] = item.PaymentAmount.ToString("0.00");
                        infoRow2["IrpGA"] = item.IrpGA.ToString("0.00");
                        infoRow2["IrpGACredit"] = item.IrpGACredit.ToString("0.00");
                        infoRow2["IrpGADue"] = item.IrpGADue.ToString("0.00");
                        infoRow2["GAAAVT"] = item.GAAAVT.ToString("0.00");
                        infoRow2["GAAAVTCredit"] = item.GAAAVTCredit.ToString("0.00");
                        infoRow2["GAAAVTDue"] = item.GAAAVTDue.ToString("0.00");
                        infoRow2["CountyCreditConsumed"] = item.CountyCreditConsumed.ToString("0.00");
                        infoRow2["TotalGAAdmin"] = item.TotalGAAdmin.ToString("0.00");
                        infoRow2["ForeignIRP"] = item.ForeignIRP.ToString("0.00");
                        infoRow2["ForeignIRPCredit"] = item.ForeignIRPCredit.ToString("0.00");
                        infoRow2["ForeignIRPDue"] = item.ForeignIRPDue.ToString("0.00");
                        infoRow2["Refund"] = item.Refund.ToString("0.00");


                        // When no location record exists, the raw office id is shown instead.
                        if (cdLocationDto != null)
                        {
                            infoRow2["OfficeId"] = cdLocationDto.LocName.Trim();
                        }
                        else
                        {
                            infoRow2["OfficeId"] = item.OfficeId;
                        }

                        infoRow2["Payment_dt"] = StringUtil.DateToString(item.FinancePayDate);
                        infoRow2["CartID"] = item.CartId;
                        infoTable2.Rows.Add(infoRow2);
                    }
                }

                // The type check ignores case. Any type other than D or X skips both exports but
                // still reaches printReport with the PDF path.
                if (StringUtil.equalsIgnoreCase(reportType, "D"))
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AccountPaidReport, reportApplicationGeneration, string.Empty, string.Empty, reportFullPath, false, ExportFormatType.NoFormat, null, null);
                }
                else if (StringUtil.equalsIgnoreCase(reportType, "X"))
                {
                    // The path is replaced so that both the printed file and the returned value
                    // refer to the Excel file.
                    reportFullPath = generateExcelAccountPaid(reportApplicationGeneration, startDate, endDate, context.UserId);
                }

                // The printer name and report type are stored on the instance before printReport
                // is called.
                elecDelDetails = printerName;
                elecDelType = reportType;

                printReport(reportFullPath, AppResources.lblDailyDetailLedger, context);
            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown with the original exception as its inner
                // exception, including a DAO, schema, export or print error. The exit log line is
                // then skipped.
                logger.fatal("Exception in GenerateReport.GenerateAccountPaid():" + e);
                throw new Exception("Exception in GenerateReport.GenerateAccountPaid():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.GenerateAccountPaid()");
            return reportFullPath;
        }

    }

}
