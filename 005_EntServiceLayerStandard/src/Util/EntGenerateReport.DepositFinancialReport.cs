/*
 * Builds a deposit financial PDF report for a date range and location by filling a DataSet whose
 * tables come from an XSD schema, then handing it to a report export helper that writes the file
 * and can also print it. A first deposit query only supplies the distinct location ids. Each
 * location is then queried again, and its reconciled and deposited amounts are summed per currency
 * into an office row, a totals row and one detail row per deposit. Totals and detail rows share
 * Key1, the location's loop index. Printing, the user message and the print flag rely on the class
 * fields ElectronicDeliveryType, ElectronicDeliveryDetails, IsPrintRequired and message.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System.Linq;
using Utility.Standard.Resources;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Utility.Standard.Interface;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Returns the generated file path. IsDataFound comes back true only when some location
        /// yielded at least one matching deposit row. The errors list receives an application error
        /// when printing is requested without delivery details.
        /// </summary>
        public string GenerateDepositeFinancialReport(DateTime startDate, DateTime endDate, string locId, AppErrors errors, string reportByOption, ref bool IsDataFound, SessionContext context)
        {
            logger.debug("Entering EntGenerateReport.GenerateDepositeFinancialReport()");
            string repDepFinPath = Constants.ReportFolderPath.Enterprise.DepositeFinancialReportPath;
            // Reset up front so a caller reusing the flag never sees a stale true when no rows are
            // found.
            IsDataFound = false;
            bool isExported = false;
            AppErrors appErrors = new AppErrors();

            // The base name combines the folder, a fixed prefix, the date and the time down to
            // milliseconds. getReportFileName then completes it with the PDF suffix and the
            // current user id.
            string filename = repDepFinPath + "ENT_DEPOSIT_FINANCE_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            filename = Constants.AppUtil.getReportFileName(filename, Constants.CredentialFileSuffix.PDF, context.getUserId());

            // The export step writes into this folder, so it must exist before the report is
            // exported.
            if (!Directory.Exists(repDepFinPath))
            {
                Directory.CreateDirectory(repDepFinPath);
            }
            System.Data.DataSet crystalDataSet = new DataSet();
            // The schema defines every table and column name used below. A name missing from the
            // XSD gives a null table, and the resulting exception is wrapped by the catch.
            crystalDataSet.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            List<MvDepositDto> mvDepositList = new List<MvDepositDto>();

            try
            {
                // This result only decides which locations appear in the report. The list is
                // overwritten for each location in the loop.
                mvDepositList = _paymentQueryService.getDepositefinalabystartDateEndDateLocid(startDate, endDate, locId, reportByOption);

                // Distinct keeps first-seen order, so each location's index f, later written as
                // Key1, follows the order of the first query.
                List<string> locidlst = mvDepositList.Select(x => x.LocId).Distinct().ToList();
                // ReportInfo receives exactly one row holding the header, the date range and the
                // watermark text.
                DataTable dt = crystalDataSet.Tables["ReportInfo"];
                DataRow dtRow = dt.NewRow();
                dtRow["Header1"] = Constants.UtilSettings.CMVReportHeader;
                dtRow["FromDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(startDate.Date));
                dtRow["ToDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(endDate.Date));
                String watermark = "";
                watermark = Constants.IrpSettings.WaterMarkTxt;
                dtRow["watermark"] = watermark;
                dt.Rows.Add(dtRow);

                // The summary table also gets a single row with the same date range and the
                // jurisdiction flag.
                DataTable dt_Summary = crystalDataSet.Tables["Summary_Int_Ext_user"];
                DataRow dtRow_Summary = dt_Summary.NewRow();
                dtRow_Summary["FrmDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(startDate.Date)); ;
                dtRow_Summary["ToDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(endDate.Date)); ;
                dtRow_Summary["flag"] = Constants.IsCanadianJurisdiction;
                dt_Summary.Rows.Add(dtRow_Summary);

                DataTable dtrptdepfinance = crystalDataSet.Tables["DepositeFinancial"];
                DataTable dtrptlocation = crystalDataSet.Tables["Office"];
                DataTable dtrpttotal = crystalDataSet.Tables["Totals"];
                // With no locations, the else branch adds a placeholder office and detail row
                // instead of totals.
                if (locidlst.Count > 0)
                {
                    for (int f = 0; f < locidlst.Count; f++)
                    {
                        // Each location is re-queried with the fixed option "SRVC" rather than the
                        // caller's reportByOption. The detail rows come from this second result.
                        mvDepositList = _paymentQueryService.getDepositefinalabystartDateEndDateLocid(startDate, endDate, locidlst[f], "SRVC");
                        List<MvDepositDto> locmvDepositlst = new List<MvDepositDto>();
                        CdLocationDto cdlocDto = _CdLocationQueryService.getCdLocationDto(locidlst[f]);
                        // Only rows whose LocId equals the current location are kept, even though
                        // the query was already filtered by that id.
                        for (int p = 0; p < mvDepositList.Count; p++)
                        {
                            if (locidlst[f] == mvDepositList[p].LocId)
                            {
                                locmvDepositlst.Add(mvDepositList[p]);
                            }
                        }
                        // Accumulators start at zero for each location, so the totals never carry
                        // over between offices.
                        decimal depfinalTotalReconCadTotal = 0;
                        decimal depfinalreconCad = 0;
                        decimal depfinaldepositecad = 0;
                        decimal depfinaladjustCad = 0;
                        decimal depfinalTotalReconUsdTotal = 0;
                        decimal depfinalreconUsd = 0;
                        decimal depfinaladjustUsd = 0;
                        decimal depfinaldepositeusd = 0;
                        for (int i = 0; i < locmvDepositlst.Count; i++)
                        {
                            IsDataFound = true;
                            depfinalTotalReconCadTotal = depfinalTotalReconCadTotal + StringUtil.ConvertToDecimal(locmvDepositlst[i].TotalReconAmtCAD);
                            depfinaldepositecad = depfinaldepositecad + StringUtil.ConvertToDecimal(locmvDepositlst[i].TotalDepositAmtCAD);
                            depfinalTotalReconUsdTotal = depfinalTotalReconUsdTotal + StringUtil.ConvertToDecimal(locmvDepositlst[i].TotalReconAmtUSD);
                            depfinaldepositeusd = depfinaldepositeusd + StringUtil.ConvertToDecimal(locmvDepositlst[i].TotalDepositAmtUSD);
                        }
                        // The amount due is reconciled minus deposited; for example, a reconciled
                        // 1200.00 and a deposited 1000.00 give 200.00. The adjustment columns show
                        // this same value.
                        depfinalreconCad = depfinalTotalReconCadTotal - depfinaldepositecad;
                        depfinaladjustCad = depfinalreconCad; 
                        depfinalreconUsd = depfinalTotalReconUsdTotal - depfinaldepositeusd;
                        depfinaladjustUsd = depfinalreconUsd;
                        // The office and totals rows are added even when the location lookup
                        // returns null; the office columns are then left unset.
                        DataRow dtrptlocationrow = dtrptlocation.NewRow();
                        DataRow dtrpttotalrow = dtrpttotal.NewRow();
                        if (cdlocDto != null)
                        {
                            dtrptlocationrow["Office Id"] = cdlocDto.LocId;
                            dtrptlocationrow["Office Name"] = cdlocDto.LocName;
                            dtrptlocationrow["Office PhoneNo."] = Constants.AppUtil.convertPhoneNo2(cdlocDto.PhoneNo);
                            dtrptlocationrow["Office Address"] = cdlocDto.Address + ", " + cdlocDto.City + ", " + cdlocDto.Jur + " " + Constants.AppUtil.convertZipCode(cdlocDto.PostCd, cdlocDto.Jur);
                        }
                        // Totals are stored as formatted strings, whereas the detail rows below
                        // store raw decimals.
                        dtrpttotalrow["Total Amt CAD"] = StringUtil.amtToString(depfinalTotalReconCadTotal, true);
                        dtrpttotalrow["Total Amt USD"] = StringUtil.amtToString(depfinalTotalReconUsdTotal, true);
                        dtrpttotalrow["Total Deposit Amt Due CAD"] = StringUtil.amtToString(depfinalreconCad, true);
                        dtrpttotalrow["Total Deposit Amt Due USD"] = StringUtil.amtToString(depfinalreconUsd, true);
                        dtrpttotalrow["Total Deposit Amt USD"] = StringUtil.amtToString(depfinaldepositeusd, true);
                        dtrpttotalrow["Total Deposit Amt CAD"] = StringUtil.amtToString(depfinaldepositecad, true);                       
                        dtrpttotalrow["Total Adjustment CAD"] = StringUtil.amtToString(depfinaladjustCad, true);
                        dtrpttotalrow["Total Adjusment USd"] = StringUtil.amtToString(depfinaladjustUsd, true);
                        // Key1 links this totals row to the detail rows of the same location. The
                        // office row gets no Key1.
                        dtrpttotalrow["Key1"] = f;
                        dtrptlocation.Rows.Add(dtrptlocationrow);
                        dtrpttotal.Rows.Add(dtrpttotalrow);
                        for (int p = 0; p < locmvDepositlst.Count; p++)
                        {
                            DataRow dtrptdepfinancerow = dtrptdepfinance.NewRow();
                            dtrptdepfinancerow["Deposite Date"] = StringUtil.DateToString(locmvDepositlst[p].DepositDt);
                            dtrptdepfinancerow["Bussines Date"] = StringUtil.DateToString(locmvDepositlst[p].BusDt);
                            dtrptdepfinancerow["Deposite Amount CAD"] = StringUtil.ConvertToDecimal(locmvDepositlst[p].TotalDepositAmtCAD);
                            dtrptdepfinancerow["Deposite Amount USD"] = StringUtil.ConvertToDecimal(locmvDepositlst[p].TotalDepositAmtUSD);
                            // The per-row adjustment uses the same reconciled-minus-deposited
                            // formula as the location totals.
                            dtrptdepfinancerow["Deposit Adjustment Amt USD"] = StringUtil.ConvertToDecimal(locmvDepositlst[p].TotalReconAmtUSD) - StringUtil.ConvertToDecimal(locmvDepositlst[p].TotalDepositAmtUSD);
                            dtrptdepfinancerow["Deposit AdjustmentAmt CAD"] = StringUtil.ConvertToDecimal(locmvDepositlst[p].TotalReconAmtCAD) - StringUtil.ConvertToDecimal(locmvDepositlst[p].TotalDepositAmtCAD);
                            // The adjustment date is filled from the deposit date.
                            dtrptdepfinancerow["Adjustment Date"] = StringUtil.DateToString(locmvDepositlst[p].DepositDt);
                            // Reason stays empty unless a matching adjusted or discarded deposit
                            // with comments is found.
                            dtrptdepfinancerow["Reason"] = "";
                            // The adjusted and discarded list is fetched again for every detail
                            // row, although only the location id is passed.
                            List<MvDepositDto> djd = _mvDepositDao.getAdjustDiscardDepositListForReport(locmvDepositlst[p].LocId);
                            foreach (MvDepositDto dep in djd)
                            {
                                // A match needs both the deposit date and the business date to be
                                // equal. If several entries match, the last one with comments
                                // overwrites Reason and UserId.
                                if (dep.DepositDt == locmvDepositlst[p].DepositDt && dep.BusDt == locmvDepositlst[p].BusDt)
                                {
                                    String reason = "";
                                    String Userid = "";
                                    // Comments are looked up by the matched deposit's DepId
                                    // converted to a string.
                                    List<CommentDtoVO> comments = _CommentQueryService.getCommentDtosForCommon("ENT", StringUtil.numberToString(dep.DepId), "DEPOSIT", "DEPOSIT");
                                    if (comments.Count > 0)
                                    {
                                        foreach (CommentDtoVO comm in comments)
                                        {
                                            reason += comm.CommentTxt + ", ";
                                            // UserId ends up as the last updater of the last
                                            // comment in the list.
                                            Userid = comm.LastUpdUserid;
                                        }
                                        // The Count check guarantees at least one ", " was
                                        // appended, so removing the final two characters is in
                                        // range. For example, "Short, Bank error, " becomes
                                        // "Short, Bank error".
                                        reason = reason.Remove(reason.Length - 2).Trim();
                                        // Long reasons are cut to their first 25 characters
                                        // followed by "...". A 30-character reason therefore shows
                                        // 28 characters.
                                        if (reason.Length > 25)
                                        {
                                            reason = reason.Substring(0, 25) + "...";
                                        }
                                        dtrptdepfinancerow["Reason"] = reason;
                                        dtrptdepfinancerow["UserId"] = Userid;
                                    }
                                }
                            }
                            dtrptdepfinancerow["Key1"] = f;
                            // Key2 is set to the office id only when the location lookup
                            // succeeded.
                            if(cdlocDto != null)dtrptdepfinancerow["Key2"] = cdlocDto.LocId == "" ? "" : cdlocDto.LocId;
                            dtrptdepfinance.Rows.Add(dtrptdepfinancerow);
                        }
                    }
                }
                else
                {
                    // In the no-data branch, the office is looked up with the caller's locId
                    // because no location ids came back from the query.
                    DataRow dtrptlocationrow = dtrptlocation.NewRow();
                    CdLocationDto cdlocDto = null;
                    cdlocDto = _CdLocationQueryService.getCdLocationDto(locId);
                    if (cdlocDto != null)
                    {
                        dtrptlocationrow["Office Id"] = cdlocDto.LocId;
                        dtrptlocationrow["Office Name"] = cdlocDto.LocName;
                        dtrptlocationrow["Office PhoneNo."] = Constants.AppUtil.convertPhoneNo2(cdlocDto.PhoneNo);
                        dtrptlocationrow["Office Address"] = cdlocDto.Address + ", " + cdlocDto.City + ", " + cdlocDto.Jur + " " + Constants.AppUtil.convertZipCode(cdlocDto.PostCd, cdlocDto.Jur);
                    }
                    dtrptlocation.Rows.Add (dtrptlocationrow);
                    // A single placeholder detail row carries Key1 "0" and zero adjustments. No
                    // totals row is added in this branch.
                    DataRow dtrarepFinanceNodatarow = dtrptdepfinance.NewRow();
                    dtrarepFinanceNodatarow["Key1"] = "0";
                    dtrarepFinanceNodatarow["Deposit AdjustmentAmt CAD"] = "0";
                    dtrarepFinanceNodatarow["Deposit Adjustment Amt USD"] = "0";
                    if (cdlocDto != null) dtrarepFinanceNodatarow["Key2"] = cdlocDto.LocId == "" ? "" : cdlocDto.LocId;
                    dtrptdepfinance.Rows.Add(dtrarepFinanceNodatarow);
                }
                // Printing happens only when the electronic delivery type is exactly "P".
                IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
                // The helper renders the report with the DataSet, writes a PDF to the file path
                // and reports success. Printing is driven by IsPrintRequired and the delivery
                // details.
                isExported = Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DepositeFinancial, crystalDataSet, string.Empty, string.Empty, filename, IsPrintRequired, ExportFormatType.PortableDocFormat, crystalDataSet, ElectronicDeliveryDetails);
                // The message is set only on the print path with delivery details: GEN1238 when
                // the export succeeded, GEN1134 otherwise.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (isExported)
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.lblDepositFinancial);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.lblDepositFinancial);
                        }
                    }
                    else
                    {
                        // Print was chosen but no delivery details were given, so an application
                        // error is recorded on the errors list instead of a message.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing schema table or a query error, is logged and
                // rethrown wrapped with the original as the inner exception. No file name is
                // returned in that case.
                logger.fatal("Exception in EntGenerateReport.GenerateDepositeFinancialReport():" + ex);
                throw new Exception("Exception in EntGenerateReport.GenerateDepositeFinancialReport():" + ex.Message, ex);
            }
            logger.debug("Exiting EntGenerateReport.GenerateDepositeFinancialReport()");
            // The path is returned regardless of isExported or IsDataFound, so callers must check
            // those separately.
            return filename;
        }
    }
}
