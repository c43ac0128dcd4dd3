/*
 * Builds the summary ledger PDF for a date range. Ledger entries from a regular and a hunter query
 * are merged, then walked by office and then by user. For each entry it reads the supplement, fee
 * lines, vehicle fees, credits, invoice, permit or payment plan, and computes the amounts for one
 * SummaryLedger row. Entries tied to a fleet whose type differs from appType are skipped. Running
 * totals kept across all entries fill a single FeesInfoProd row, and a ReportInfo row carries
 * header, watermark and run-date text, all in a dataset shaped by an XSD schema. appUtil names the
 * output file and exports the dataset through a template chosen by appType, and the resulting path
 * is returned; the method also writes the class fields _supplementDto and elecDelDetails, so calls
 * on one instance share that state.
 */
using IRPServiceLayer.Standard.Service;
using Unity;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {

        /// <summary>
        /// Returns the full path of the exported PDF, built from the report folder, a name prefix,
        /// a timestamp, the PDF suffix and the caller's user id. totalCount receives the number of
        /// SummaryLedger rows built from data, not counting the placeholder row added when none
        /// qualify. officeID and ledgerReportOption are passed straight to both ledger queries,
        /// while appType picks the file prefix and report template and also filters entries by
        /// fleet type.
        /// </summary>
        public String GenerateSummaryDailyRecieptReport(String officeID, DateTime fromDate
                           , DateTime toDate, ref int totalCount
                           , String
                           printerName, string reportByOption, string ledgerReportOption, string appType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateSummaryDailyRecieptReport()");
            string l_subPath = string.Empty;
            // The same folder constant serves both as the file-name prefix and as the directory
            // created below, so the name built from it must stay a path inside that folder.
            string l_reportPath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.LegderSummaryReport;
            String l_fileName = string.Empty;
            #region Standard Report
            // Intrastate runs get their own file prefix, compared case-insensitively; any other
            // appType, including null or empty, falls to the standard prefix.
            if (StringUtil.equalsIgnoreCase(appType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                // The timestamp uses "HH", a 24-hour clock, so a morning run and an evening run
                // at the same clock time get different stamps.
                l_fileName = l_reportPath + "IRP_SUMMARY_LEDGER_INTRASTATE" + DateTime.Now.ToString("yyyyMMdd") + "_" +  DateTime.Now.ToString("HHmmssfff");
            }
            else
            {
                l_fileName = l_reportPath + "IRP_SUMMARY_LEDGER" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            }
            try
            {
                // getReportFileName turns the timestamped stem into the final name with the PDF
                // suffix and the user id, passing an empty string when UserId is null. This is the
                // value the method returns, so any change here changes what callers receive.
                l_fileName = appUtil.getReportFileName(l_fileName, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
                // The folder is created only when absent, and CreateDirectory also builds any
                // missing parent folders. Because this sits inside the try, a failure here is
                // logged and rethrown as the wrapped exception below.
                if (!Directory.Exists(l_reportPath))
                {
                    Directory.CreateDirectory(l_reportPath);
                }
                #region Local Variables
                DataSet l_dataSetSummaryDailyReport = new DataSet();
                // The schema fixes the table and column names used below (ReportInfo,
                // SummaryLedger, SummaryRefund, FeesInfoProd). Indexing a column the schema lacks
                // throws at run time, so renaming a column here needs a matching schema and
                // template change.
                l_dataSetSummaryDailyReport.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                String l_oIDIf = string.Empty;

                // For the Clerk role, compared case-insensitively by upper-casing both sides, the
                // user's own id is passed to both ledger queries as the user argument; every other
                // role passes an empty string.
                if (context.Role.ToUpper().Equals("Clerk".ToUpper()))
                {
                    l_oIDIf = context.UserId;
                }

                // ReportInfo gets exactly one row, holding the configured header, the watermark
                // text and the run-date caption built from the ledger option and the date range.
                DataTable l_dtReportInfo = l_dataSetSummaryDailyReport.Tables["ReportInfo"];
                DataRow l_drRInfo = l_dtReportInfo.NewRow();
                l_drRInfo["Header1"] = utilSettings.CMVReportHeader;
                String l_drRInfoTemp = "";
                l_drRInfoTemp = irpSettings.WaterMarkTxt;
                l_drRInfo["watermark"] = l_drRInfoTemp;
                l_drRInfo["RunDate"] =  getLedgerReportName(ledgerReportOption,fromDate,toDate);
                l_dtReportInfo.Rows.Add(l_drRInfo);

                DataTable l_dt = l_dataSetSummaryDailyReport.Tables["SummaryLedger"];
                DataTable l_dtRefund = l_dataSetSummaryDailyReport.Tables["SummaryRefund"];
                DataTable l_dtSuppFees = l_dataSetSummaryDailyReport.Tables["FeesInfoProd"];
                // Both dates go through StringUtil.ConvertToDateTime before any query sees them.
                // The parameters are reassigned, so the values as passed in are not used after
                // this point.
                fromDate = StringUtil.ConvertToDateTime(fromDate);
                toDate = StringUtil.ConvertToDateTime(toDate);
                LedgerReportAdditionalData additionalData = new LedgerReportAdditionalData();
                DataRow l_suppFeesInfo = null;
                DataRow l_drSummaries = null;
                // These totals are declared outside every loop, so they run across the whole
                // report, all offices and users together. They feed only the single FeesInfoProd
                // row at the end, never the per-entry rows.
                decimal l_decSchemeCanadaTotal = 0;
                decimal l_decAuditCanadaTotal = 0;
                decimal l_decOtherCanadaTotal = 0;
                decimal l_decSchemeBaseTotal = 0;
                decimal l_decAuditBaseTotal = 0;
                decimal l_decOtherBaseTotal = 0;
                decimal l_decTotalfees = 0;
                decimal l_decAmtDueFrJur = 0;
                decimal l_decJurFCreditTotR = 0;
                decimal l_decAmtPaidUs = 0;
                decimal l_decNetChargeTotal = 0;
                decimal l_decJurAFTotalIndR = 0;
                decimal l_decJurAFCreditTotR = 0;
                decimal l_decSchemeUsTotal = 0;
                decimal l_decAuditUsTotal = 0;
                decimal l_decOtherUsTotal = 0;
                decimal l_decNetAmtDue = 0;
                decimal l_decForJurCreditTotal = 0;
                decimal l_decPaymentPlanTotal = 0;
                decimal l_decCreditTotalPermits = 0;

                #endregion
                // Regular and hunter results are fetched with the same arguments and merged into
                // one list, regular entries first, so both kinds share the grouping and per-entry
                // processing below.
                List<LedgerSummaryDtoVO> l_lstLedgerSummaryResult = _supplementDao.getAllsupplementforLedgerReport(fromDate, toDate, DateTime.MinValue, l_oIDIf, officeID, true, true, ledgerReportOption);

                List<LedgerSummaryDtoVO> l_lstLedgerSummaryHuntersResult = _supplementDao.getAllHuntersupplementforLedgerReport(fromDate, toDate, DateTime.MinValue, l_oIDIf, officeID, true, true, ledgerReportOption);

                l_lstLedgerSummaryResult.AddRange(l_lstLedgerSummaryHuntersResult);

                // With no entries the loops are skipped entirely, and the placeholder row below
                // becomes the only SummaryLedger row.
                if (l_lstLedgerSummaryResult.Count > 0)
                {
                    // Entries are walked office by office and, inside each office, user by user.
                    // GroupBy keeps groups in the order their keys first appear, which sets the
                    // row order of the report. Each Where re-selects the same members as its
                    // group, comparing keys with Equals.
                    var ofcGroups = l_lstLedgerSummaryResult.GroupBy(y => y.OfficeId).ToList();

                    foreach (var office_IDS in ofcGroups)
                    {
                        var l_lstLedgerSummary = l_lstLedgerSummaryResult.Where(y => y.OfficeId.Equals(office_IDS.Key)).ToList();

                        List<int> lstCalcFlag = new List<int>();

                        var userGroups = l_lstLedgerSummary.GroupBy(y => y.LastUpdUserid).ToList();

                        foreach (var user in userGroups)
                        {
                            var l_lstLedger = l_lstLedgerSummary.Where(y => y.LastUpdUserid.Equals(user.Key)).ToList();

                            // Declared per user but assigned again before each use in both
                            // branches, so a value left from an earlier entry is never read.
                            EntInvoiceDto l_invoiceDto = null;
                            foreach (LedgerSummaryDtoVO l_summaryDto in l_lstLedger)
                            {
                                // Every accumulator from here to the payment-plan list is reset
                                // for each summary entry, so each SummaryLedger row reflects only
                                // one entry's fees, credits and invoice amounts.
                                decimal l_decCab = 0;
                                decimal l_decPlateFee = 0;
                                decimal l_decStkrFee = 0;
                                decimal l_decTetAmt = 0;
                                decimal l_decSpecialPER = 0;
                                decimal l_decCertiAmt = 0;
                                decimal l_decTmpauthFee = 0;
                                decimal l_decMisc = 0;
                                decimal l_decEtaFee = 0;
                                decimal l_decMtaFee = 0;
                                decimal l_decOtherFee = 0;
                                decimal l_decAdmFeeRec = 0;
                                decimal l_decGvwCredit = 0;
                                decimal l_decCountyCredit = 0;
                                decimal l_decCountyStateCredit = 0;
                                decimal l_decManualAdjFee = 0;
                                DateTime l_dtAddDate = DateTime.MinValue;
                                decimal l_decCountyCreditConsumed = 0;
                                decimal l_decPermitCredit = 0;
                                decimal l_decCntyStateCreditCon = 0;
                                decimal l_decBaseJurFees = 0;
                                decimal l_decUsFees = 0;
                                decimal l_decAuditBaseFee = 0;
                                decimal l_decAuditForeignFee = 0;
                                decimal l_decBaseFeeTotal = 0;
                                decimal l_decCountyFeeTotal = 0;
                                decimal l_decTrailerFeeTotal = 0;
                                decimal l_decWccFeeTotal = 0;
                                decimal l_decHunterPermitFee = 0;
                                decimal l_decInspectionFee = 0;
                                decimal l_decReInspectionFee = 0;
                                decimal l_decLateInspectionFee = 0;
                                decimal l_decCreditCardAmt = 0;
                                decimal l_decCanadaFees = 0;
                                decimal l_decKSFee = 0.00m;
                                decimal l_decCleanAirFee = 0.00m;
                                decimal l_decSubRegFee = 0.00m;
                                decimal l_decRecordTransFee = 0.00m;
                                decimal l_decAADRec = 0.00m;
                                decimal l_decGAPerRec = 0.00m;
                                decimal l_decTitleFee = 0.00m;
                                decimal l_decLatePaymentPenalty = 0.00m;
                                decimal l_decInstallmentFee = 0.00m;
                                decimal l_decBackingPlateFee = 0.00m;
                                decimal l_decEMSFee = 0.00m;
                                decimal l_decSafetyInsuranceFee = 0.00m;
                                decimal l_decPenaltyFee = 0.00m;
                                decimal l_decAdminServiceFee = 0.00m;
                                decimal l_decReInstatementFee = 0.00m;
                                decimal l_decCountyFeeForFullFee = 0.00m;
                                decimal l_hybridAmt = 0.00m;
                                decimal l_electricAmt = 0.00m;
                                decimal l_ethanolAmt = 0.00m;
                                string l_strJUR0 = string.Empty;
                                PermitSuppDto l_hdDto = null;
                                var mcsPaymentPlanDtoList = new List<McsPaymentPlanDto>();

                                // The invoice number decides the branch. A supplement found here
                                // takes the fleet-supplement path; otherwise the entry is treated
                                // as a permit or payment-plan case.
                                SupplementDto l_SupplementDto = _supplementDao.getSupplement(l_summaryDto.InvoiceNbr);
                                McsRefundTransDto[] l_PermitRefund = null;
                                if (l_SupplementDto != null)
                                {
                                    // needed to fetch fleet dto...
                                    FleetDto l_FleetDto = _fleetDao.fetchFleet(l_SupplementDto.AccountNbr, l_SupplementDto.FltNbr, l_SupplementDto.FltExpCcYy, l_SupplementDto.FltExpMm);
                                    // Entries whose fleet type differs from appType, compared
                                    // case-insensitively, are dropped before any amount is
                                    // gathered. They add nothing to per-entry or report-wide
                                    // totals and produce no row.
                                    if (!StringUtil.equalsIgnoreCase(appType, l_FleetDto.CMVFleetType))
                                    {
                                        continue;
                                    }

                                    // These lookups all use the supplement's account, fleet
                                    // number, expiry year and month, and supplement number. That
                                    // ties the fees, fee lines, vehicle records and base vehicle
                                    // fees to this one supplement.
                                    VehicleFeeDto[] l_VehicleFeeDto = _vehicleFeeDao.getVehiclesFees(l_SupplementDto.AccountNbr, l_SupplementDto.FltNbr, l_SupplementDto.FltExpCcYy, l_SupplementDto.FltExpMm, l_SupplementDto.SuppNbr);
                                    List<SuppFeeDto> l_suppFeeDto = _suppFeeDao.getSuppFeeFor(l_SupplementDto.AccountNbr, l_SupplementDto.FltNbr, l_SupplementDto.FltExpCcYy, l_SupplementDto.FltExpMm, l_SupplementDto.SuppNbr);
                                    l_invoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(l_SupplementDto.InvoiceNbrInd, l_SupplementDto.AccountNbr);

                                    VehicleSupplementDto[] l_vehicleSuppDto = _vehicleSupplementDao.fetchVehicleSuppDetails(l_SupplementDto.AccountNbr, l_SupplementDto.FltNbr, l_SupplementDto.FltExpCcYy, l_SupplementDto.FltExpMm, l_SupplementDto.SuppNbr);
                                    List<BaseVehFeesDto> l_baseVehFeesDtos = _vehicleFeeDao.getBaseVehFeesDtos(l_SupplementDto.AccountNbr, l_SupplementDto.FltNbr, l_SupplementDto.FltExpCcYy, l_SupplementDto.FltExpMm, l_SupplementDto.SuppNbr);

                                    l_PermitRefund = _mcsRefundTransDao.getRefundDetailForInquiry(l_summaryDto.FinTrans);

                                    // The supplement is fetched a second time into the shared
                                    // _supplementDto field. The audit check, the credit queries
                                    // and the supplement-type tests below read that field, while
                                    // the other lookups use the local copy.
                                    _supplementDto = _supplementDao.getSupplement(l_summaryDto.InvoiceNbr);

                                    // Writes the supplement's keys back onto the summary item,
                                    // which changes the object held in the query result list.
                                    l_summaryDto.AccountNbr = l_SupplementDto.AccountNbr;
                                    l_summaryDto.FltNbr = l_SupplementDto.FltNbr;
                                    l_summaryDto.SuppNbr = l_SupplementDto.SuppNbr;
                                    l_summaryDto.SupType = l_SupplementDto.SuppTypeInd;
                                    l_summaryDto.FltExpMm = l_SupplementDto.FltExpMm;
                                    l_summaryDto.FltExpCcyy = l_SupplementDto.FltExpCcYy;
                                    l_dtAddDate = l_summaryDto.PaymentD;
                                    // Only audit supplements, type exactly "AUD", load fee
                                    // adjustments. Adjustments for the base jurisdiction feed the
                                    // per-entry audit base fee and the report-wide total used in
                                    // StickerPlateFee and TotalSuppFeeDue; all other jurisdictions
                                    // go to the foreign side.
                                    if (_supplementDto.SuppTypeInd == "AUD")
                                    {
                                        List<McsIrAuditFeeAdjustmentDto> auditFeedDtoList = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(_supplementDto.AccountNbr
                                        , _supplementDto.FltNbr
                                        , _supplementDto.FltExpCcYy
                                        , _supplementDto.FltExpMm
                                        , _supplementDto.SuppNbr
                                    );

                                        foreach (McsIrAuditFeeAdjustmentDto auditIDFeeAdjs in auditFeedDtoList)
                                        {
                                            if (auditIDFeeAdjs.Jur == utilSettings.BaseJuris)
                                            {
                                                l_decAuditBaseFee += auditIDFeeAdjs.FeeDueM;
                                                l_decJurAFTotalIndR += auditIDFeeAdjs.FeeDueM;
                                            }
                                            else
                                            {
                                                l_decAuditForeignFee += auditIDFeeAdjs.FeeDueM;
                                                l_decJurAFCreditTotR += auditIDFeeAdjs.FeeDueM;
                                            }
                                        }
                                    }
                                    // Without an invoice these amounts stay zero. The USD amount
                                    // due feeds both CertiAmt and the report-wide NetAmtDue, and
                                    // the CAD amount due feeds the credit-card column and the
                                    // report-wide AmtPaidUs total.
                                    if (l_invoiceDto != null)
                                    {
                                        decimal usAmt = 0;
                                        decimal caAmt = 0;

                                        l_decManualAdjFee += l_invoiceDto.InvoiceAdjAmtUsd;
                                        usAmt = l_invoiceDto.InvoiceAmtDueUsd;
                                        caAmt = l_invoiceDto.InvoiceAmtDueCad;
                                        l_decCertiAmt += usAmt;
                                        l_decCreditCardAmt += caAmt;

                                        l_decAmtPaidUs += caAmt;
                                        l_decNetAmtDue += usAmt;
                                    }
                                    foreach (SuppFeeDto l_SuppFeeDto in l_suppFeeDto)
                                    {
                                        // Waived fee lines, flagged "Y" in any case, are skipped
                                        // before the switch, so they count toward no column.
                                        if (StringUtil.equalsIgnoreCase(l_SuppFeeDto.WaiveFlag, "Y"))
                                        {
                                            continue;
                                        }

                                        // Each fee type adds its amount to one per-entry bucket,
                                        // and paired codes share a bucket: PLT with DPL, STKR with
                                        // DST, LTTR with PC, TRF with TRF_FF. Types not listed are
                                        // ignored. LIEN, SALETAX and TTL count only when
                                        // Constants.IsDisplayMiscellaneousfee is set, and ADM
                                        // counts then or when the base jurisdiction is ID or MB.
                                        switch (l_SuppFeeDto.AdmFeeType)
                                        {
                                            case "CAB":
                                                l_decCab += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "PLT":
                                                l_decPlateFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "DPL":
                                                l_decPlateFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "STKR":
                                                l_decStkrFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "DST":
                                                l_decStkrFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "TA":
                                                l_decTetAmt += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "SPLPMT":
                                                l_decSpecialPER += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "SHP":
                                                l_decTmpauthFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "ADM":
                                                if (Constants.IsDisplayMiscellaneousfee || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "MB"))
                                                    l_decMisc += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "LTTR":
                                                l_decEtaFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "PC":
                                                l_decEtaFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "INS":
                                                l_decMtaFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "INSP":
                                                l_decInspectionFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "RINS":
                                                l_decReInspectionFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "LINS":
                                                l_decLateInspectionFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "LPP":
                                                l_decKSFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "CAIR":
                                                l_decCleanAirFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "SUBREG":
                                                l_decSubRegFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "RECTF":
                                                l_decRecordTransFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "LIEN":
                                                if (Constants.IsDisplayMiscellaneousfee)
                                                    l_decAADRec += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "SALETAX":
                                                if (Constants.IsDisplayMiscellaneousfee)
                                                    l_decGAPerRec += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "TTL":
                                                if (Constants.IsDisplayMiscellaneousfee)
                                                    l_decTitleFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "LRP":
                                                l_decLatePaymentPenalty += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "TRF":
                                            case "TRF_FF":
                                                l_decAdmFeeRec += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "INSTALL_PLAN":
                                                l_decInstallmentFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "EMS":
                                                l_decEMSFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "INSURANCE":
                                                l_decSafetyInsuranceFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "ADM_FF":
                                                l_decAdminServiceFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                            case "PLT_BACK":
                                                l_decBackingPlateFee += l_SuppFeeDto.AdmFeeM;
                                                break;
                                        }
                                    }
                                    // The sum of this entry's fee buckets is added to the
                                    // report-wide amount shown as TotAdminFee. The buckets
                                    // themselves stay per entry and fill the row columns.
                                    l_decAmtDueFrJur += l_decCab + l_decPlateFee + l_decStkrFee + l_decTetAmt + l_decSpecialPER + l_decTmpauthFee + l_decMisc +
                                        l_decEtaFee + l_decMtaFee + l_decOtherFee + l_decInspectionFee + l_decReInspectionFee + l_decLateInspectionFee
                                        + l_decKSFee + l_decCleanAirFee + l_decSubRegFee + l_decRecordTransFee + l_decAADRec + l_decTitleFee + l_decGAPerRec +
                                        l_decLatePaymentPenalty + l_decAdmFeeRec + l_decInstallmentFee + l_decEMSFee + l_decSafetyInsuranceFee + l_decAdminServiceFee + l_decBackingPlateFee;

                                    // Credits come from the vehicle supplement rows. When there
                                    // are none, the county, county-state and permit credit figures
                                    // stay zero for this entry.
                                    if (l_vehicleSuppDto.Count() > 0)
                                    {
                                        decimal l_creditAmt = 0;
                                        decimal l_creditAmtQuarter = 0;
                                        decimal l_creditAmountPermit = 0;

                                        l_creditAmt = l_vehicleSuppDto.Sum(a => a.CountyCreditConsumedAmt);
                                        l_creditAmtQuarter = l_vehicleSuppDto.Sum(a => a.CntyStateCreditConAmt);
                                        l_decCountyCreditConsumed += l_creditAmt;
                                        l_decCntyStateCreditCon += l_creditAmtQuarter;
                                        l_decJurFCreditTotR += (l_creditAmt + l_creditAmtQuarter);

                                        // For base ID the permit credit comes from a separate
                                        // query that passes 0 as its last argument, while other
                                        // bases sum it from the vehicle supplement rows. Either
                                        // way the amount feeds the PermitCreditAmt column and the
                                        // report-wide figure shown as TotalDueGA for base ID.
                                        if (StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
                                        {
                                            List<VehiclePermitCreditDto> l_permitCredit = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(l_SupplementDto.AccountNbr, l_SupplementDto.FltNbr, l_SupplementDto.FltExpCcYy, l_SupplementDto.FltExpMm, l_SupplementDto.SuppNbr, 0);
                                            l_creditAmountPermit = StringUtil.ConvertToDecimal(l_permitCredit.Sum(a => a.ActualCreditPermitAmount));
                                        }
                                        else
                                        {
                                            l_creditAmountPermit = l_vehicleSuppDto.Sum(a => a.ActualCreditPermitAmount);
                                        }
                                        l_decPermitCredit += l_creditAmountPermit;
                                        l_decCreditTotalPermits += l_creditAmountPermit;
                                    }

                                    // l_baseCount makes the audit base fee join only the first
                                    // vehicle's base fee, so it is counted once per entry. For
                                    // example, with two vehicles and an audit base fee of 50, the
                                    // first vehicle's fee includes the 50 and the second's does
                                    // not.
                                    int l_baseCount = 0;
                                    foreach (BaseVehFeesDto l_baseVehFeesDto in l_baseVehFeesDtos)
                                    {
                                        decimal l_createdAmt = 0;
                                        decimal l_baseFee = 0, l_countyFee = 0, l_wccFee = 0, l_totalPaymentDue = 0;
                                        if (l_baseCount == 0)
                                        {

                                            l_createdAmt += l_decAuditBaseFee;
                                        }
                                        l_baseFee += l_baseVehFeesDto.BaseM - l_baseVehFeesDto.BaseCreditM + l_createdAmt; //Base IRP Fee
                                        l_countyFee += l_baseVehFeesDto.BaseCntyRegM - l_baseVehFeesDto.BaseCntyRegCreditM; //1st year fee
                                        l_wccFee += l_baseVehFeesDto.WeightFeeM - l_baseVehFeesDto.WeightCreditM; //WCC fee

                                        l_hybridAmt += l_baseVehFeesDto.HybridFeeM - l_baseVehFeesDto.HybridCreditM; //Hybrid Fee
                                        l_electricAmt += l_baseVehFeesDto.ElectricFeeM - l_baseVehFeesDto.ElectricCreditM; //Electric Fee
                                        l_ethanolAmt += l_baseVehFeesDto.EqualHWYFeeM - l_baseVehFeesDto.EqualHWYFeeCreditM; //Ethanol Fee

                                        // The county fee is tracked again here, outside the
                                        // trailer split below, for the CountyFeeForFullFee column.
                                        l_decCountyFeeForFullFee += l_baseVehFeesDto.BaseCntyRegM - l_baseVehFeesDto.BaseCntyRegCreditM;

                                        // Per-vehicle lookups: the vehicle record supplies the
                                        // body style for the trailer test, the registrant supplies
                                        // gross weight for the quarterly test, and the vehicle
                                        // supplement supplies the credits subtracted from the
                                        // payment due.
                                        VehicleDto l_VehicleDto = _iVehicleQueryService.fetchVehicleDetails(l_baseVehFeesDto.AccountNbr, l_baseVehFeesDto.FltNbr, l_baseVehFeesDto.FltExpCcYy, l_baseVehFeesDto.FltExpMm, l_baseVehFeesDto.SupNbr, l_baseVehFeesDto.VehId);

                                        RegistrantDto l_regDetail = _registrantDao.getAllRegDetails(l_baseVehFeesDto.AccountNbr, l_baseVehFeesDto.FltNbr, l_baseVehFeesDto.FltExpCcYy, l_baseVehFeesDto.FltExpMm, l_baseVehFeesDto.SupNbr, l_baseVehFeesDto.VehId);

                                        VehicleSupplementDto l_vehicleSuppDetail = _vehicleSupplementDao.getVehicleSupplementDetails(l_baseVehFeesDto.AccountNbr, l_baseVehFeesDto.FltNbr, l_baseVehFeesDto.FltExpCcYy, l_baseVehFeesDto.FltExpMm, l_baseVehFeesDto.SupNbr, l_baseVehFeesDto.VehId);

                                        List<VehiclePermitCreditDto> vehPermitCredit = null;

                                        // Per-vehicle permit credits are fetched only for base ID.
                                        // Elsewhere the list stays null and nothing more is
                                        // subtracted.
                                        if (StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
                                        {
                                            vehPermitCredit = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(l_SupplementDto.AccountNbr, l_SupplementDto.FltNbr, l_SupplementDto.FltExpCcYy, l_SupplementDto.FltExpMm, l_SupplementDto.SuppNbr, l_baseVehFeesDto.VehId);
                                        }

                                        // Payment due is the base fee less this vehicle's consumed
                                        // county credit and permit credit. When no vehicle
                                        // supplement record exists, it is the plain base fee.
                                        if (l_vehicleSuppDetail != null)
                                        {
                                            l_totalPaymentDue = (l_baseFee - l_vehicleSuppDetail.CountyCreditConsumedAmt - l_vehicleSuppDetail.ActualCreditPermitAmount);
                                        }
                                        else
                                        {
                                            l_totalPaymentDue = l_baseFee;
                                        }

                                        if (vehPermitCredit != null && vehPermitCredit.Count > 0)
                                            l_totalPaymentDue -= StringUtil.ConvertToDecimal(vehPermitCredit.Sum(a => a.ActualCreditPermitAmount));

                                        // The quarterly split needs base ID, supplement number 0,
                                        // a nonnegative base fee and a non-audit supplement, where
                                        // the fleet is IRP or is intrastate with gross weight of
                                        // at least 62000. It then also needs QuatPaymF "Y" and
                                        // PaymentOption "Q", both compared case-sensitively.
                                        if (l_baseFee >= 0 && l_baseVehFeesDto.SupNbr == 0 && StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID") && !(StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "AUD"))
                                            && ((l_regDetail != null && l_regDetail.getGrossWgtQ() >= 62000 && StringUtil.equalsIgnoreCase(l_FleetDto.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE))
                                            || StringUtil.equalsIgnoreCase(l_FleetDto.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.IRP)))
                                        {
                                            if (l_SupplementDto.QuatPaymF == "Y" && l_SupplementDto.PaymentOption == "Q")
                                            {
                                                // The base fee becomes one quarter of the payment
                                                // due, rounded to cents away from zero, plus the
                                                // cents lost by rounding. For example, 100.01 due
                                                // gives quarters of 25.00, four of which make
                                                // 100.00, so 0.01 is left over and the base fee
                                                // becomes 25.01.
                                                decimal amountExcess = Math.Round(l_totalPaymentDue, 2, MidpointRounding.AwayFromZero);
                                                decimal bfYrFractionLeftDivisedBy = Math.Round(l_totalPaymentDue / 4, 2, MidpointRounding.AwayFromZero) * 4;
                                                decimal bfYrFractionLeft = amountExcess - bfYrFractionLeftDivisedBy;
                                                l_baseFee = Math.Round(l_totalPaymentDue / 4, 2, MidpointRounding.AwayFromZero);
                                                l_baseFee += bfYrFractionLeft;

                                                // The credits subtracted to reach the payment due
                                                // are then added back, so the shown base fee is the
                                                // quarter plus this vehicle's credits.
                                                decimal permitFees = 0.00m;
                                                if (l_vehicleSuppDetail != null)
                                                {
                                                    permitFees += (l_vehicleSuppDetail.CountyCreditConsumedAmt + l_vehicleSuppDetail.ActualCreditPermitAmount);
                                                }
                                                if (vehPermitCredit != null && vehPermitCredit.Count > 0)
                                                {
                                                    permitFees += StringUtil.ConvertToDecimal(vehPermitCredit.Sum(a => a.ActualCreditPermitAmount));
                                                }
                                                l_baseFee += permitFees;
                                            }
                                        }
                                        //Working on Audit Supplement
                                        if (l_baseFee >= 0 && StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "AUD") && StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID"))
                                        {
                                            if (l_SupplementDto.QuatPaymF == "Y" && l_SupplementDto.PaymentOption == "Q")
                                            {
                                                decimal amountExcess = Math.Round(l_totalPaymentDue, 2, MidpointRounding.AwayFromZero);
                                                decimal bfYrFractionLeftDivisedBy = Math.Round(l_totalPaymentDue / 4, 2, MidpointRounding.AwayFromZero) * 4;
                                                decimal bfYrFractionLeft = amountExcess - bfYrFractionLeftDivisedBy;
                                                l_baseFee = Math.Round(l_totalPaymentDue / 4, 2, MidpointRounding.AwayFromZero);
                                                l_baseFee += bfYrFractionLeft;
                                            }

                                        }

                                        // Trailer body styles go to the single trailer total, with
                                        // base, county and WCC fees summed together. Under base ID
                                        // this does not happen, and trailers are split like any
                                        // other vehicle.
                                        if (StringUtil.equalsIgnoreCaseOr(l_VehicleDto.BodyStyleInd, Constants.TrailerFleetBodyTypes.ToArray()) && !StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
                                        {
                                            l_decTrailerFeeTotal += l_baseFee + l_countyFee + l_wccFee;
                                        }
                                        else
                                        {
                                            l_decBaseFeeTotal += l_baseFee;
                                            l_decCountyFeeTotal += l_countyFee;
                                            l_decWccFeeTotal += l_wccFee;
                                        }
                                        l_baseCount += 1;
                                    }

                                    // With no base vehicle fee rows the loop never runs, so the
                                    // audit base fee is added directly here to keep it in the base
                                    // total.
                                    if (l_baseVehFeesDtos.Count == 0)
                                    {
                                        l_decBaseFeeTotal += l_decAuditBaseFee;
                                    }

                                    // Vehicle fee rows are split by jurisdiction, matched against
                                    // BaseJuris after trimming and upper-casing, and each row
                                    // counts IrpFeeM minus CreditM. With no rows, all jurisdiction
                                    // totals for this entry stay zero.
                                    if (l_VehicleFeeDto.Length > 0)
                                    {
                                        decimal l_foreignFees = 0;
                                        decimal usFees = 0;
                                        l_foreignFees = (from y in l_VehicleFeeDto where y.getJur().Trim().ToUpper() == utilSettings.BaseJuris.Trim().ToUpper() select y.IrpFeeM - y.CreditM).Sum();
                                        // The three credit queries differ only in credit type.
                                        // Each asks for consumed credits of this supplement and
                                        // invoice.
                                        List<McsIrVehCreditDto> l_gvwCreditDto = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(_supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT
                                            , _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)_supplementDto.SuppNbr, _supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                                        List<McsIrVehCreditDto> l_countyCreditDto = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(_supplementDto.AccountNbr, Constants.CREDIT.CNTY_CREDIT
                                            , _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)_supplementDto.SuppNbr, _supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                                        List<McsIrVehCreditDto> l_countyStateCreditDto = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(_supplementDto.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT
                                            , _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)_supplementDto.SuppNbr, _supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                                        // Each consumed credit found is kept for its column and
                                        // subtracted from the base-jurisdiction amount. For
                                        // example, base rows of 300 with credits of 20, 10 and 5
                                        // leave 265 in l_foreignFees.
                                        if (l_gvwCreditDto.Count > 0)
                                        {
                                            decimal gvwCreditM = l_gvwCreditDto.Sum(m => m.ConCrdtM);
                                            l_decGvwCredit += gvwCreditM;
                                            l_foreignFees += (gvwCreditM * -1);
                                        }
                                        if (l_countyCreditDto != null && l_countyCreditDto.Count > 0)
                                        {
                                            decimal countyCreditDto = l_countyCreditDto.Sum(m => m.ConCrdtM);
                                            l_decCountyCredit += countyCreditDto;
                                            l_foreignFees += (l_decCountyCredit * -1);
                                        }
                                        if (l_countyStateCreditDto != null && l_countyStateCreditDto.Count > 0)
                                        {
                                            decimal l_countyStateCreditDtoSum = l_countyStateCreditDto.Sum(m => m.ConCrdtM);
                                            l_decCountyStateCredit += l_countyStateCreditDtoSum;
                                            l_foreignFees += (l_countyStateCreditDtoSum * -1);
                                        }
                                        l_decBaseJurFees += l_foreignFees;
                                        // US fees first take every non-base row. When
                                        // Constants.IsCanadianJurisdiction is set, that figure is
                                        // replaced by the rows whose country code is "US", and
                                        // Canada fees take the rows coded "CA"; rows with any
                                        // other code then count in neither. Otherwise Canada fees
                                        // stay zero.
                                        usFees = (from y in l_VehicleFeeDto where y.getJur().Trim().ToUpper() != utilSettings.BaseJuris.Trim().ToUpper() select y.IrpFeeM - y.CreditM).Sum();
                                        l_decUsFees += usFees;
                                        if (Constants.IsCanadianJurisdiction)
                                        {
                                            usFees = (from y in l_VehicleFeeDto
                                                      where y.getJur().Trim().ToUpper() != utilSettings.BaseJuris.Trim().ToUpper()
                                                          && appUtil.getCountryCode(y.getJur().Trim().ToUpper()) == "US"
                                                      select y.IrpFeeM - y.CreditM).Sum();
                                            l_decUsFees = usFees;
                                            l_decCanadaFees = (from y in l_VehicleFeeDto
                                                               where y.getJur().Trim().ToUpper() != utilSettings.BaseJuris.Trim().ToUpper()
                                                                   && appUtil.getCountryCode(y.getJur().Trim().ToUpper()) == "CA"
                                                               select y.IrpFeeM - y.CreditM).Sum();
                                        }
                                        // Each entry's amounts go to exactly one of three
                                        // report-wide groups by supplement type: EOD or EOU, AUD,
                                        // or anything else. These groups later fill the
                                        // FeesInfoProd columns.
                                        if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, "EOD", "EOU"))
                                        {
                                            l_decSchemeCanadaTotal += l_decCanadaFees;
                                            l_decSchemeBaseTotal += l_foreignFees;
                                            l_decSchemeUsTotal += l_decUsFees;
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, "AUD"))
                                        {
                                            l_decAuditCanadaTotal += l_decCanadaFees;
                                            l_decAuditBaseTotal += l_foreignFees;
                                            l_decAuditUsTotal += l_decUsFees;
                                        }
                                        else
                                        {
                                            l_decOtherCanadaTotal += l_decCanadaFees;
                                            l_decOtherBaseTotal += l_foreignFees;
                                            l_decOtherUsTotal += l_decUsFees;
                                        }

                                        // This total adds the base-jurisdiction and Canada amounts
                                        // only; US amounts are not part of it.
                                        l_decTotalfees += (l_foreignFees + l_decCanadaFees);
                                        // For these bases (and demo setups other than the listed
                                        // ones), the base fee total is replaced by the base
                                        // jurisdiction fee plus the audit base fee. County and WCC
                                        // totals are also cleared, which drops any per-vehicle
                                        // figures added above.
                                        if ((Constants.IsDemo && !StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC")) || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "CT", "DC", "AB"))
                                        {
                                            l_decBaseFeeTotal = l_foreignFees + l_decAuditBaseFee;
                                            l_decCountyFeeTotal = 0;
                                            l_decWccFeeTotal = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    #region PermitSuppDto Scenarios

                                    FleetDto l_PermitFleetDto = null;

                                    // The permit lookup by invoice number, converted to int,
                                    // happens only for bases other than ID. For ID the permit
                                    // stays null, and only payment plans can qualify the entry.
                                    if (!StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
                                    {
                                        l_hdDto = _iPermitSuppQueryService.getPermitDto(StringUtil.ConvertToInt(l_summaryDto.InvoiceNbr));
                                    }

                                    // When payment plans exist, the first plan's keys locate the
                                    // fleet used for the appType filter.
                                    mcsPaymentPlanDtoList = _mcsPaymentPlanDao.getMcsPaymentPlanDto(l_summaryDto.InvoiceNbr);
                                    if (mcsPaymentPlanDtoList.Count > 0)
                                    {
                                        SupplementDto l_PlanSupplementDto = _supplementDao.getSupplement(mcsPaymentPlanDtoList[0].AccountNbr, mcsPaymentPlanDtoList[0].FlNbr, mcsPaymentPlanDtoList[0].FlExpCcyy, mcsPaymentPlanDtoList[0].FlExpMm, mcsPaymentPlanDtoList[0].SupNbr);
                                        l_PermitFleetDto = _fleetDao.fetchFleet(mcsPaymentPlanDtoList[0].AccountNbr, mcsPaymentPlanDtoList[0].FlNbr, mcsPaymentPlanDtoList[0].FlExpCcyy, mcsPaymentPlanDtoList[0].FlExpMm);
                                    }

                                    // With no payment plan there is no fleet to test, so the entry
                                    // is kept whatever appType is.
                                    if (l_PermitFleetDto != null)
                                    {
                                        if (!StringUtil.equalsIgnoreCase(appType, l_PermitFleetDto.CMVFleetType))
                                        {
                                            continue;
                                        }
                                    }

                                    if (l_hdDto != null)
                                    {
                                        // The permit's invoice is looked up by the permit's own
                                        // invoice number and account. Its original USD amount
                                        // feeds the hunter permit column, CertiAmt and the
                                        // report-wide net charge, and its CAD amount feeds the
                                        // credit-card column.
                                        l_invoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(l_hdDto.InvoiceNbr, l_hdDto.Can);
                                        l_summaryDto.AccountNbr = l_hdDto.Can;
                                        l_dtAddDate = l_summaryDto.PaymentD;
                                        // A permit with no matching invoice adds nothing.
                                        if (l_invoiceDto != null)
                                        {
                                            l_decHunterPermitFee += l_invoiceDto.OriginalInvoiceAmtUsd;
                                            l_decNetChargeTotal += l_invoiceDto.OriginalInvoiceAmtUsd;
                                            l_decCertiAmt += l_invoiceDto.OriginalInvoiceAmtUsd;
                                            l_decCreditCardAmt += l_invoiceDto.OriginalInvoiceAmtCad;
                                        }
                                    }

                                    if (mcsPaymentPlanDtoList.Count > 0)
                                    {
                                        int l_baseCount = 0;
                                        // Each plan adds its amount due to the base total, both of
                                        // its penalties to PenaltyFee, and its reinstatement fee.
                                        // Its invoice's original USD amount goes to CertiAmt and
                                        // to the report-wide plan total used in AmtPaidUs.
                                        foreach (McsPaymentPlanDto paymentPlanDto in mcsPaymentPlanDtoList)
                                        {
                                            EntInvoiceDto entDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(paymentPlanDto.InvoiceNbr, paymentPlanDto.AccountNbr);
                                            l_baseCount = l_baseCount + 1;
                                            l_decBaseFeeTotal += paymentPlanDto.AmountDue;
                                            l_decPenaltyFee += paymentPlanDto.PenaltyOneFeeM + paymentPlanDto.PenaltyTwoFeeM;
                                            l_decReInstatementFee += paymentPlanDto.ReinstantementFeeM;
                                            l_decCertiAmt += entDto.OriginalInvoiceAmtUsd;
                                            l_decPaymentPlanTotal += entDto.OriginalInvoiceAmtUsd;
                                        }
                                    }
                                    #endregion
                                }

                                // A row is written only when the entry found a supplement, a
                                // permit or a payment plan. One entry therefore yields at most one
                                // row, labeled with its office and user keys.
                                if (l_hdDto != null || mcsPaymentPlanDtoList.Count > 0 || l_SupplementDto != null)
                                {

                                    l_drSummaries = l_dt.NewRow();
                                    l_drSummaries["OFFICEIDL"] = office_IDS.Key;
                                    l_drSummaries["UserIdL"] = user.Key;
                                    // Credit columns are netted by multiplying the consumed credit
                                    // by decimal.MinusOne and adding it. For example, a base total
                                    // of 400 with 25 of county-state credit gives 375 in
                                    // GrndRefBaseIRPFeeCA.
                                    l_drSummaries["BaseIRPFeeL"] = l_decBaseJurFees + l_decAuditBaseFee;
                                    if (StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
                                    {
                                        l_drSummaries["GrndRefBaseIRPFeeCA"] = l_decBaseFeeTotal + l_decCountyStateCredit * decimal.MinusOne;
                                    }
                                    else
                                    {
                                        l_drSummaries["GrndRefBaseIRPFeeCA"] = l_decBaseFeeTotal + l_decCountyStateCredit * decimal.MinusOne;
                                    }
                                    l_drSummaries["GrndRefBaseAdminFeeCA"] = l_decCountyFeeTotal + l_decCountyCredit * decimal.MinusOne;
                                    l_drSummaries["NSFUSL"] = l_decWccFeeTotal + l_decGvwCredit * decimal.MinusOne;
                                    l_drSummaries["GrndRefHST1CA"] = l_decTrailerFeeTotal;
                                    l_drSummaries["ForeignCAFeeL"] = l_decUsFees + l_decAuditForeignFee;
                                    l_drSummaries["ForeignUSFeeL"] = l_decCanadaFees;
                                    l_drSummaries["CabFees"] = l_decCab;
                                    l_drSummaries["PlateFees"] = l_decPlateFee;
                                    l_drSummaries["CountyUseTax"] = l_decStkrFee;
                                    l_drSummaries["HunterPermitFee"] = l_decHunterPermitFee;
                                    // For the IRP appType this column shows the miscellaneous
                                    // admin amount; for any other appType it shows the ADM_FF
                                    // admin service fee.
                                    l_drSummaries["KSCMVFee"] = StringUtil.equalsIgnoreCase(appType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.IRP) ? l_decMisc : l_decAdminServiceFee;
                                    l_drSummaries["TmpAuthFees"] = l_decTmpauthFee;
                                    l_drSummaries["TearFees"] = l_decTetAmt;
                                    l_drSummaries["MTAFees"] = l_decEtaFee;
                                    l_drSummaries["BaseAdminFeeL"] = l_decAdmFeeRec;
                                    l_drSummaries["CertiAmt"] = l_decCertiAmt;
                                    l_drSummaries["CredtiCardAmt"] = l_decCreditCardAmt;
                                    // The section caption depends on the sign of CertiAmt: a
                                    // negative total marks the row as refunds, and zero or more
                                    // marks it as fees.
                                    l_drSummaries["JUR0"] = l_decCertiAmt < 0 ? "REFUND TRANSACTIONS : " : "FEES : ";
                                    l_drSummaries["RefundAmtUSL"] = l_decCntyStateCreditCon;
                                    l_drSummaries["ExtConvCredit"] = l_decCountyCreditConsumed;
                                    l_drSummaries["PermitCreditAmt"] = l_decPermitCredit;
                                    l_drSummaries["ManualAdjFees"] = l_decManualAdjFee;
                                    l_drSummaries["InspectionFee"] = l_decAADRec;
                                    l_drSummaries["LateInspectionFee"] = l_decLateInspectionFee;
                                    l_drSummaries["ReInspectionFee"] = l_decGAPerRec;
                                    l_drSummaries["LatePaymentPenaltyAmt"] = l_decLatePaymentPenalty;
                                    l_drSummaries["Cleanairfee"] = l_decCleanAirFee;
                                    l_drSummaries["Subragefee"] = l_decSubRegFee;
                                    l_drSummaries["Recordtransferfee"] = l_decRecordTransFee;
                                    l_drSummaries["TransferFees"] = l_decAdmFeeRec;
                                    l_drSummaries["AdminFee"] = l_decMisc;
                                    l_drSummaries["InstallmentFee"] = l_decInstallmentFee;
                                    l_drSummaries["PenaltyFee"] = l_decPenaltyFee;
                                    l_drSummaries["ReInstatementFee"] = l_decReInstatementFee;
                                    l_drSummaries["CountyFeeForFullFee"] = l_decCountyFeeForFullFee;
                                    l_drSummaries["EMSFee"] = l_decEMSFee;
                                    l_drSummaries["BackingPlateFee"] = l_decBackingPlateFee;
                                    l_drSummaries["SafetyInsuranceFee"] = l_decSafetyInsuranceFee;
                                    l_drSummaries["HybridFee"] = l_hybridAmt;
                                    l_drSummaries["ElectricFee"] = l_electricAmt;
                                    l_drSummaries["ACHDFee"] = l_ethanolAmt;
                                    l_dt.Rows.Add(l_drSummaries);
                                }

                            }
                        }
                    }
                }

                // totalCount is taken before the placeholder row, so an empty report returns 0
                // while still exporting one row that carries only the office id, blank when
                // officeID is "O". In that empty case a null officeID throws at Equals.
                totalCount = l_dt.Rows.Count;
                if (l_dt.Rows.Count == 0)
                {
                    l_drSummaries = l_dt.NewRow();
                    l_drSummaries["OFFICEIDL"] = (officeID.Equals("O") ? string.Empty : officeID);
                    l_dt.Rows.Add(l_drSummaries);
                }

                //Additional Data...

                l_suppFeesInfo = l_dtSuppFees.NewRow();
                // One FeesInfoProd row carries the report-wide totals. The scheme, audit and other
                // groups fill the columns in threes: Canada amounts first, base amounts next with
                // audit adding the base audit adjustments, then US amounts. The US amounts go
                // through StringUtil.amtToString as strings, while the others stay decimals.
                l_suppFeesInfo["ForeignJurFeeDue"] = l_decSchemeCanadaTotal;
                l_suppFeesInfo["ForeignJurCreditAmt"] = l_decAuditCanadaTotal + l_decJurAFCreditTotR;
                l_suppFeesInfo["TotalForeignFees"] = l_decOtherCanadaTotal;
                l_suppFeesInfo["SpecialPermitFee"] = l_decSchemeBaseTotal;
                l_suppFeesInfo["StickerPlateFee"] = l_decAuditBaseTotal + l_decJurAFTotalIndR;
                l_suppFeesInfo["TearFee"] = l_decOtherBaseTotal;
                l_suppFeesInfo["TotalSuppFeeDue"] = l_decTotalfees + l_decJurAFCreditTotR + l_decJurAFTotalIndR;
                l_suppFeesInfo["TotAdminFee"] = l_decAmtDueFrJur;
                l_suppFeesInfo["GACreditAmt"] = l_decJurFCreditTotR;
                // TotalDueGA shows the permit credit total for base ID and the permit invoice
                // charge total for every other base.
                if (StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID"))
                {
                    l_suppFeesInfo["TotalDueGA"] = l_decCreditTotalPermits;
                }
                else
                {
                    l_suppFeesInfo["TotalDueGA"] = l_decNetChargeTotal;
                }
                l_suppFeesInfo["AmtDueFrgnJurUs"] = StringUtil.amtToString(l_decSchemeUsTotal, true);
                l_suppFeesInfo["FrgnJurCrAmtUs"] = StringUtil.amtToString(l_decAuditUsTotal + l_decForJurCreditTotal, true);
                l_suppFeesInfo["TotSuppAmt"] = StringUtil.amtToString(l_decOtherUsTotal, true);
                l_suppFeesInfo["NetAmtDue"] = l_decNetAmtDue;
                // AmtPaidUs sums the invoices' CAD amounts due, the permit invoice totals and the
                // payment plan invoice totals.
                l_suppFeesInfo["AmtPaidUs"] = l_decAmtPaidUs + l_decNetChargeTotal + l_decPaymentPlanTotal;
                l_dtSuppFees.Rows.Add(l_suppFeesInfo);

                #endregion
                // The template depends on appType: IRP uses the summary ledger template, and any
                // other value uses the CMV one. Both export the filled dataset as PDF to
                // l_fileName.
                if (StringUtil.equalsIgnoreCase(appType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.IRP))
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.SummaryLedgerReport, l_dataSetSummaryDailyReport, string.Empty, string.Empty, l_fileName, true, ExportFormatType.PortableDocFormat, l_dataSetSummaryDailyReport, null);
                else
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.SummaryLedgerReportCMV, l_dataSetSummaryDailyReport, string.Empty, string.Empty, l_fileName, true, ExportFormatType.PortableDocFormat, l_dataSetSummaryDailyReport, null);
                // printerName is only stored in the elecDelDetails field after a successful
                // export; this method itself does no printing.
                elecDelDetails = printerName;
            }
            catch (System.Exception l_ex)
            {
                // Any failure is logged as fatal and rethrown as a new Exception that carries the
                // original as its inner exception. Callers then get no file name, and totalCount
                // keeps the caller's value if the failure came before it was set.
                logger.fatal("Exception in GenerateReport.GenerateSummaryDailyRecieptReport():" + l_ex);
                throw new Exception("Exception in GenerateReport.GenerateSummaryDailyRecieptReport():" + l_ex.Message, l_ex);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.GenerateSummaryDailyRecieptReport(     )");
            // Returns the name built before the report was filled, which is where the PDF was
            // exported.
            return l_fileName;
        }

    }
}
