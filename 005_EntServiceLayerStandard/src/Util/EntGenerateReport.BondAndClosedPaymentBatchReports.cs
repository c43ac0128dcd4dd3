/*
 * Builds PDF reports, or in one case an Excel file, by loading the table layout from the
 * EntCrystal.xsd schema into a DataSet, filling its tables from DTOs and DAO lookups, and handing
 * the DataSet to AppUtil.reportLoadAndExportToDisk. GenerateBondREport writes one BondReport row
 * per bond DTO. GenerateClosedPaymentBatchReport writes one FeeCodeDistribution row per cash
 * drawer reconciliation, plus a single AmountDecimal row of deposit totals by pay type. Both read
 * class members such as the delivery type and ElectronicDeliveryDetails, and set the message
 * member after a print export. Each returns the report path, and logs then wraps any exception it
 * meets.
 */
using ExcelUtility;
using EntDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using GenServiceLayer.Standard.Service.IQuery;
using System.IO;
using System.Linq;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo;
using Utility.Standard.Dto;
using Utility.Standard.Dto.UIC;
using static Utility.Standard.Util.Constants;
using NPOI.XSSF.Util;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Utility.Standard.Interface;
using Unity;
using NPOI.Util.ArrayExtensions;
using Utility.Standard.Resources;
using Unity.Policy;
using System.Transactions;
using GenDataLayer.Standard.Dao;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Generate Enterprise Bond Report
        /// </summary>
        /// <param name="BondDtos"></param>
        /// <param name="context"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public String GenerateBondREport(List<McsBondDto> BondDtos, SessionContext context, ref int totalCount, String license, DateTime effDate)
        {
            logger.debug("Entering ENTGenerateReport.GenerateBondREport()");
            // The folder is checked and created inside the try below, so a failure there is logged
            // and rethrown like any other error in the method.
            String userFolder = Constants.ReportFolderPath.Enterprise.BalanceBondReport;
            // The name is built from the date as yyyyMMdd and the time as HHmmssfff with a 24-hour
            // hour. getReportFileName then adds the PDF suffix and the user id.
            String outputPath = userFolder + "Balance_Bond_Report_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            outputPath = AppUtil.getReportFileName(outputPath, CredentialFileSuffix.PDF, context.getUserId());
            logger.debug("Exiting ENTGenerateReport.GenerateBondREport()");

            Boolean isErrorOccured = false;
            var appErrors = new AppErrors();
            try
            {


                // Creating the folder before the export lets the export write its file on the
                // first run; Directory.CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(userFolder))
                {
                    Directory.CreateDirectory(userFolder);
                }

                // The DataSet takes its tables and columns from the XSD, so every column name
                // written below must exist in that schema, or the DataRow indexer throws
                // ArgumentException and the method ends in the catch.
                DataSet dataSet = new DataSet();
                dataSet.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                // ReportInfo gets exactly one row, holding only the watermark for this report.
                DataTable reportInfoTable = dataSet.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfoTable.NewRow();

                string waterMarkTxt = IrpSettings.WaterMarkTxt;
                reportInfoRow["watermark"] = waterMarkTxt;
                reportInfoTable.Rows.Add(reportInfoRow);

                DataTable dt = dataSet.Tables["BondReport"];
                // totalCount is a running total across calls: it grows by the number of bonds
                // passed in, so a caller passing 5 with 3 bonds gets 8 back, even if the export
                // later reports an error.
                totalCount = totalCount + BondDtos.Count;
                if (BondDtos.Count > 0)
                {
                    foreach (var dto in BondDtos)
                    {
                        DataRow dr = dt.NewRow();
                        dr["Can"] = dto.Can.ToString();
                        dr["LegalNM"] = dto.LegalName.ToString();
                        dr["BondUniqeId"] = dto.Uid.ToString();
                        dr["BondStatus"] = dto.BondStatus.ToString();
                        dr["BondNbr"] = dto.BondNbr.ToString();
                        dr["TIN"] = dto.Tin.ToString();
                        dr["USDOT"] = dto.UsdotNbr.ToString();
                        dr["DBA"] = dto.Dba.ToString();
                        // License and bond types are stored as codes and turned into display text
                        // through the code table service, in the user's preferred language.
                        dr["LicenseType"] = _CodeTableQueryService.getCodeTableDesc("LICENSETYPE", dto.LicenseType, context.UserLanguagePref);
                        dr["LocNo"] = dto.LocationNo.ToString();
                        dr["BondType"] = _CodeTableQueryService.getCodeTableDesc("BONDTYPE", dto.BondType, context.UserLanguagePref);
                        dr["BondAmt"] = dto.BondAmount.ToString();
                        dr["BondPrdFrmDt"] = StringUtil.DateToString(dto.BondPrdFrmDt);
                        dr["BondPrdToDt"] = StringUtil.DateToString(dto.BondPrdToDt);
                        // Every row gets the same effective date, taken from the effDate argument
                        // rather than from the bond DTO.
                        dr["BondEffDt"] = StringUtil.DateToString(effDate);
                        dt.Rows.Add(dr);
                    }
                }
                else
                {
                    // With no bonds, one row carrying only the license type description of the
                    // license argument is added, so the BondReport table is never empty; every
                    // other column of that row is left unset.
                    DataRow dr = dt.NewRow();
                    dr["LicenseType"] = _CodeTableQueryService.getCodeTableDesc("LICENSETYPE", license, context.UserLanguagePref);
                    dt.Rows.Add(dr);
                }
                var isPrintRequired = false;
                string emailTo = string.Empty;

                // Printing depends on the class member elecDelType compared without regard to
                // case, so "p" also selects printing.
                if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                {
                    isPrintRequired = true;
                }

                // The return value is true when the export reported an error; it only chooses the
                // message below and does not change the returned path.
                isErrorOccured = AppUtil.reportLoadAndExportToDisk(false, false,
                    Urls.CrystalRepots.BalanceBondReport, dataSet, string.Empty, string.Empty,
                    outputPath, isPrintRequired: isPrintRequired, default(ExportFormatType), null, ElectronicDeliveryDetails);

                // When printing, the outcome goes to the message member, using GEN1238 on error or
                // GEN1134 on success with the revoked carriers label; without delivery details an
                // IRPPAY67 error is added to the local error list instead.
                if (isPrintRequired)
                {
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (isErrorOccured)
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblRevokedCarriersWithBond);
                        else message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblRevokedCarriersWithBond);
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                    }
                }

            }
            catch (Exception ex)
            {
                // The full exception is logged and kept as the inner exception of the new one, so
                // its stack trace survives the rethrow.
                logger.fatal("Exception in ENTGenerateReport.GenerateBondREport():" + ex);
                throw new Exception("Exception in ENTGenerateReport.GenerateBondREport():" + ex.Message, ex);
            }

            // The path is returned whenever no exception occurs, including when the export
            // reported an error.
            return outputPath;
        }
        /// <summary>
        /// Generate Closed ENT Payment batch Report
        /// </summary>
        /// <param name="DepositID"></param>
        /// <param name="LocId"></param>
        /// <param name="DepositDate"></param>
        /// <param name="context"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public String GenerateClosedPaymentBatchReport(int DepositID, string LocId, string DepositDate, string busDate, ref int totalCount, String delType, SessionContext context)
        {
            logger.debug("Entering ENTGenerateReport.GenerateClosedPaymentBatchReport()");

            // Stays empty unless delType is D, E, P or X, so any other value returns an empty path
            // after all the tables have been built.
            string outputPath = "";
            Boolean isErrorOccured = false;
            var appErrors = new AppErrors();
            try
            {
                DataSet dataSet = new DataSet();
                dataSet.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                DataTable reportInfoTable = dataSet.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfoTable.NewRow();

                string waterMarkTxt = Constants.IrpSettings.WaterMarkTxt;
                // The header uses the upper-cased payment batch label; the location id goes to
                // Header3 and the deposit date string to FromDate exactly as passed, without
                // parsing.
                reportInfoRow["Header1"] = "ENTERPRISE - " + AppResources.lblPaymentBatch.ToUpper();
                reportInfoRow["watermark"] = waterMarkTxt;
                reportInfoRow["Header3"] = LocId;
                reportInfoRow["FromDate"] = DepositDate;
                reportInfoTable.Rows.Add(reportInfoRow);

                // This pay type list fixes the order of the PayTypeUs columns filled for each cash
                // drawer: the first pay type goes to PayTypeUs1, the second to PayTypeUs2, and so
                // on.
                List<CdPayTypeDto> dtos = _CodeTableQueryService.getPayTypeDtos(context);

                List<MvCdReconDto> mvReconDtos = new List<MvCdReconDto>();
                int count = 0;

                String reconIds = "";
                // In summary-by-date mode the reconciliations come from the deposit date and
                // DepositID is not used; reconIds keeps the distinct deposit ids of those whose
                // business date equals busDate, joined with commas, e.g. ids 7, 7 and 9 give
                // "7,9". The recon list itself is not filtered by busDate, so each reconciliation
                // for the deposit date gets a row.
                if (UtilSettings.SummaryCashDrawerByDate)
                {
                    mvReconDtos = _mvCdReconDao.getReconDtoByDate(DepositDate);
                    reconIds = string.Join(",", mvReconDtos.Where(s => s.BusDt == StringUtil.ConvertToDateTime(busDate)).Select(p => p.DepId.ToString()).Distinct());
                }
                else
                {
                    mvReconDtos = _mvCdReconDao.getReconDtoByDepID(DepositID);
                }
                // Sorting by cash drawer, then by user, sets the order of the FeeCodeDistribution
                // rows in the report.
                mvReconDtos = mvReconDtos.OrderBy(a => a.CashDrId).ThenBy(a => a.UserId).ToList();

                DataTable CashDrTable = dataSet.Tables["FeeCodeDistribution"];
                DataTable AmountDecimalTable = dataSet.Tables["AmountDecimal"];

                // A single AmountDecimal row holds deposit totals in columns payAmount1,
                // payAmount2 and so on, in the order the deposit pay type list arrives.
                DataRow AmountDecimalTableRow = AmountDecimalTable.NewRow();
                var _mvDepositPayTypeDtos = new List<MvDepositPayTypeDto>();
                if (UtilSettings.SummaryCashDrawerByDate)
                {
                    _mvDepositPayTypeDtos = _mvDepositPayTypeDao.getMvDepositPayTypeDtosByDate(reconIds);
                    var mvDepositPayTypeDtos = new List<MvDepositPayTypeDto>();
                    // Deposits for several deposit ids can repeat a pay type, so they are grouped
                    // by pay type and their USD deposit amounts summed, e.g. two rows of one pay
                    // type with 100 and 50 become one row of 150.
                    mvDepositPayTypeDtos = _mvDepositPayTypeDtos.AsEnumerable()
                          .GroupBy(x => x.PayType)
                          .Select(x => new MvDepositPayTypeDto()
                          {
                              PayType = x.Key,
                              TotalDepositAmtUsd = x.Sum(s => s.TotalDepositAmtUsd)
                          }).ToList();

                    foreach (MvDepositPayTypeDto dto1 in mvDepositPayTypeDtos)
                    {
                        count = count + 1;
                        // If there are more pay types than payAmount columns in the schema, the
                        // indexer throws and the report fails through the catch.
                        AmountDecimalTableRow["payAmount" + count] = dto1.TotalDepositAmtUsd;
                    }
                    AmountDecimalTable.Rows.Add(AmountDecimalTableRow);
                }
                else
                {
                    _mvDepositPayTypeDtos = _mvDepositPayTypeDao.getMvDepositPayTypeDtosByDepId(DepositID);

                    foreach (MvDepositPayTypeDto dto1 in _mvDepositPayTypeDtos)
                    {
                        count = count + 1;
                        AmountDecimalTableRow["payAmount" + count] = dto1.TotalDepositAmtUsd;
                    }
                    AmountDecimalTable.Rows.Add(AmountDecimalTableRow);
                }


                // The fee figure uses the ungrouped list: total deposits minus total reconciled
                // amounts, e.g. deposits 100 and 50 against reconciled 90 and 50 give 10. The same
                // value is written to every cash drawer row as FeeM.
                decimal feears = _mvDepositPayTypeDtos.Sum(a => a.TotalDepositAmtUsd) - _mvDepositPayTypeDtos.Sum(a => (a.TotalReconAmtUsd));

                foreach (MvCdReconDto dto2 in mvReconDtos)
                {
                    // totalCount is set to 1 rather than added to, so after the loop it is 1 if
                    // any reconciliation exists and otherwise keeps the caller's value.
                    totalCount = 1;
                    DataRow CashDrRow = CashDrTable.NewRow();
                    // The drawer label joins user and drawer id, e.g. user ABC with drawer 4 gives
                    // "ABC - 4".
                    CashDrRow["CashDrId"] = dto2.UserId + " - " + dto2.CashDrId.ToString();

                    int ctr = 0;
                    decimal TotalReconcileAdjustAmt = 0.0M;
                    decimal tempAdjAmt = 0.0M;
                    decimal TotalAmountDue = 0.0M;

                    // Adjustment columns start at zero before the pay type loop, so any column
                    // that no pay type code below maps to keeps 0 in the row.
                    CashDrRow["CashAdj"] = 0.00M;
                    CashDrRow["CertifiedCheckAdj"] = 0.00M;
                    CashDrRow["CheckAdj"] = 0.00M;
                    CashDrRow["CCAdj"] = 0.00M;
                    CashDrRow["ECheckAdj"] = 0.00M;
                    CashDrRow["IftaEscrowAdj"] = 0.00M;
                    CashDrRow["EntEscrowAdj"] = 0.00M;
                    CashDrRow["PrePaymentAdj"] = 0.00M;
                    CashDrRow["IrpEscrowAdj"] = 0.00M;
                    CashDrRow["LPGEscrow"] = 0.00M;
                    CashDrRow["CNGEscrow"] = 0.00M;
                    CashDrRow["IFTABond"] = 0.00M;
                    CashDrRow["PermitBond"] = 0.00M;
                    CashDrRow["LPGBondAdj"] = 0.00M;
                    CashDrRow["CNGBondAdj"] = 0.00M;
                    CashDrRow["WireTransferAdj"] = 0.00M;
                    CashDrRow["PrePaymentAdj"] = 0.00M;
                    CashDrRow["TaxCommAdj"] = 0.00M;
                    CashDrRow["CreditCardIntAdj"] = 0.00M;
                    CashDrRow["CreditCardVouchAdj"] = 0.00M;
                    CashDrRow["RemainingBalanceAdj"] = 0.00M;
                    CashDrRow["PayTypeUs12"] = 0.00M;
                    CashDrRow["PayTypeUs11"] = 0.00M;
                    CashDrRow["PayTypeUs16"] = 0.00M;
                    CashDrRow["PayTypeUs15"] = 0.00M;
                    CashDrRow["PayTypeUs13"] = 0.00M;
                    CashDrRow["ACHAdj"] = 0.00M;
                    // Each pay type costs two DAO lookups per reconciliation, one for record type
                    // R and one for H, so the number of calls grows with drawers times pay types.
                    foreach (CdPayTypeDto dto3 in dtos)
                    {
                        ctr++;
                        MvCdReconPayTypeDto recon = _mvCdReconPayTypeDao.getByReconIdPayType(dto2.ReconId, dto3.PayType, "R");
                        MvCdReconPayTypeDto hist = _mvCdReconPayTypeDao.getByReconIdPayType(dto2.ReconId, dto3.PayType, "H");

                        // Only the R record supplies the amount; a missing R record counts as zero
                        // in both the column and the amount due.
                        var amt = recon == null ? 0.00M : recon.Amt;
                        CashDrRow["PayTypeUs" + ctr] = amt;

                        // The drawer's total adjustment adds the adjustment amounts of both R and
                        // H records for every pay type, while tempAdjAmt holds only the current
                        // pay type's sum, e.g. R 5 and H 2 add 7 to the total and set tempAdjAmt
                        // to 7.
                        TotalReconcileAdjustAmt += recon != null ? recon.AdjAmt : 0.00M;
                        TotalReconcileAdjustAmt += hist != null ? hist.AdjAmt : 0.00M;

                        tempAdjAmt = recon != null ? recon.AdjAmt : 0.00M;
                        tempAdjAmt += hist != null ? hist.AdjAmt : 0.00M;

                        TotalAmountDue += amt;

                        // The target column is chosen from the R record's pay type; without an R
                        // record colname is empty, no branch matches, and any H adjustment counts
                        // only toward the total.
                        string colname = recon == null ? "" : recon.PayType;
                        // Each listed code writes tempAdjAmt into one adjustment column. Where two
                        // codes share a column, such as UIESCLPG and UIMOR for LPGEscrow, the one
                        // later in the pay type list wins; codes not listed add only to the
                        // totals.
                        if (StringUtil.equalsIgnoreCase(colname, "UICSH"))
                        {
                            CashDrRow["CashAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(colname, new[] { "ACH", "UIVDPAY" }))
                        {
                            CashDrRow["ACHAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UICEF"))
                        {
                            CashDrRow["CertifiedCheckAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UICHK"))
                        {
                            CashDrRow["CheckAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UICRD"))
                        {
                            CashDrRow["CCAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIECH"))
                        {
                            CashDrRow["ECheckAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIESCIFT"))
                        {
                            CashDrRow["IftaEscrowAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIESCENT"))
                        {
                            CashDrRow["EntEscrowAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIIPR"))
                        {
                            CashDrRow["PrePaymentAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIESCIRP"))
                        {
                            CashDrRow["IrpEscrowAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIESCLPG"))
                        {
                            CashDrRow["LPGEscrow"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIESCCNG"))
                        {
                            CashDrRow["CNGEscrow"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIBNDIFT"))
                        {
                            CashDrRow["IFTABond"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIBNDPMT"))
                        {
                            CashDrRow["PermitBond"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIBNDLPG"))
                        {
                            CashDrRow["LPGBondAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIBNDCNG"))
                        {
                            CashDrRow["CNGBondAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIMOR"))
                        {
                            CashDrRow["LPGEscrow"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UICCH"))
                        {
                            CashDrRow["IftaEscrowAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "WVCRD"))
                        {
                            CashDrRow["CNGBondAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "PREPAY"))
                        {
                            CashDrRow["RemainingBalanceAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UICRV"))
                        {
                            CashDrRow["CreditCardVouchAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UIWTR"))
                        {
                            CashDrRow["WireTransferAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "WVCRD"))
                        {
                            CashDrRow["CCAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "PREIRP"))
                        {
                            CashDrRow["PrePaymentAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UITAX"))
                        {
                            CashDrRow["TaxCommAdj"] = tempAdjAmt;
                        }
                        else if (StringUtil.equalsIgnoreCase(colname, "UICRI"))
                        {
                            CashDrRow["CreditCardIntAdj"] = tempAdjAmt;
                        }

                    }

                    // TotalAmountDue is the sum of the R amounts over all pay types for this
                    // drawer, and the adjustment total sits beside it.
                    CashDrRow["TotalAmountDue"] = TotalAmountDue;
                    CashDrRow["TotalReconcileAdjustAmt"] = TotalReconcileAdjustAmt;
                    CashDrRow["FeeM"] = feears;

                    CashDrTable.Rows.Add(CashDrRow);
                }

                logger.debug("Exiting ENTGenerateReport.GenerateClosedPaymentBatchReport()");
                // D, E and P all produce a PDF; the comparison is case-sensitive, so lower-case
                // values match neither this branch nor X.
                if (delType == "D" ||
                    delType == "E" || delType == "P")
                {
                    String userFolder = Constants.ReportFolderPath.Enterprise.ClosedPaymentBatch;
                    // The file name holds the deposit id, the date as yyyyMMdd and the time as
                    // HHmmssfff. HH is the 24-hour clock, so runs twelve hours apart get different
                    // time parts.
                    outputPath = userFolder + "ENT_Deposit Summary by Cash Drawer_" + DepositID.ToString() + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
                    outputPath = AppUtil.getReportFileName(outputPath, CredentialFileSuffix.PDF, context.getUserId());
                    // The folder is created only on the PDF path, since the Excel branch builds
                    // its own output path.
                    if (!Directory.Exists(userFolder))
                    {
                        Directory.CreateDirectory(userFolder);
                    }
                    // Printing here follows the ElectronicDeliveryType member and sets the
                    // IsPrintRequired member, not a local, so delType P on its own does not turn
                    // printing on.
                    IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
                    isErrorOccured = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.ClosedPaymentBatch, dataSet, string.Empty, string.Empty,
                                            outputPath, isPrintRequired: IsPrintRequired, default(ExportFormatType), null, ElectronicDeliveryDetails);

                    // As in the bond report, the outcome goes to the message member with the
                    // payment batch label, or IRPPAY67 is added to the local error list when there
                    // are no delivery details.
                    if (IsPrintRequired)
                    {
                        if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                        {
                            if (isErrorOccured)
                                message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), $"{AppResources.lblPaymentBatch}");
                            else
                                message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), $"{AppResources.lblPaymentBatch}");
                        }
                        else
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                        }
                    }

                }
                else if (delType == "X")
                {
                    // For X the filled DataSet goes to the Excel writer, and the path it returns
                    // is passed back to the caller.
                    outputPath = GenerateExcelClosedPaymentBatchReport(dataSet, context);
                }
            }
            catch (Exception ex)
            {
                // The full exception is logged and wrapped with its message, keeping the original
                // as the inner exception.
                logger.fatal("Exception in ENTGenerateReport.GenerateClosedPaymentBatchReport():" + ex);
                throw new Exception("Exception in ENTGenerateReport.GenerateClosedPaymentBatchReport():" + ex.Message, ex);
            }

            return outputPath;
        }
    }
}
