/*
 * Builds a daily detail ledger report as a PDF and returns the file's path. Ledger entries for a
 * date range, office, optional user and ledger option come from two supplement queries, one
 * regular and one Hunter. They are grouped by office and then by last-update user. Each entry is
 * enriched with supplement, fleet, fee, credit, invoice and payment-plan data and becomes rows in
 * the "SummaryLedger" table of a dataset shaped by an XSD schema. Totals across all rows are kept
 * in method-local accumulators and written as one "FeesInfoProd" row, and a "ReportInfo" row
 * carries the header, watermark and date label. The filled dataset is exported to disk through a
 * report template chosen by app type, and printReport then receives the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Produces the report file and returns its full path. On return, totalCount holds the
        /// number of real ledger rows, which is zero when nothing matched, even though a
        /// placeholder row is then added. appType selects the file prefix, the fleet-type filter,
        /// the KSCMVFee column source and the export template. reportType selects only the label
        /// passed to printReport, and printerName is stored in the elecDelDetails member. Any
        /// failure is logged and rethrown wrapped in a plain Exception.
        /// </summary>
        public string GenerateDailyDetailLedgerReport(DateTime fromdate, DateTime toDate, string officeID, ref int totalCount, string printerName, string reportByOption, string reportType, string ledgerReportOption, string appType, Utility.Standard.Util.SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateDailyDetailLedgerReport()");

            // Both file-name prefixes are built in this one folder, which is created further down
            // if it does not exist yet.
            string reportFolderPath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.LegderDailyReport;
            string reportFilePath = string.Empty;

            // The comparison ignores case. Only the INTRASTATE fleet type gets the INTRASTATE
            // prefix; every other appType value uses the general prefix.
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(appType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE))

            {
                // The prefix is followed directly by the date with no separator, then an
                // underscore and hours, minutes, seconds and milliseconds, so two runs differ in
                // name unless they fall in the same millisecond.
                reportFilePath = reportFolderPath + "IRP_DAILY_DETAIL_LEDGER_INTRASTATE" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            }
            else
            {
                reportFilePath = reportFolderPath + "IRP_DAILY_DETAIL_LEDGER" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            }

            // Everything from naming the file to printing runs in this block, so an error at any
            // step, including a failed DAO lookup or a missing column in the schema, ends in the
            // catch below.
            try
            {
                // The final name adds the PDF suffix and the user id, with an empty string when
                // the user id is null. The timestamp uses a 24-hour clock ("HH"), so runs twelve
                // hours apart within a day get different time portions.
                reportFilePath = appUtil.getReportFileName(reportFilePath, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF, context.UserId == null? "" : context.UserId);

                // The folder must exist before the export writes the PDF; creating it here lets
                // the first run on a new machine succeed.
                if (!System.IO.Directory.Exists(reportFolderPath)) System.IO.Directory.CreateDirectory(reportFolderPath);

                System.Data.DataSet reportDataSet = new System.Data.DataSet();
                // The schema defines the tables looked up by name below. The DataSet indexer
                // returns null for a table name the schema lacks, which would then fail at NewRow.
                reportDataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));


                #region -----ReportInfo Table--------
                System.Data.DataTable dtReportInfo = reportDataSet.Tables["ReportInfo"];
                System.Data.DataRow drReportInfo = dtReportInfo.NewRow();
                // The header text and the watermark come from settings objects, so the same code
                // serves every configured installation.
                drReportInfo["Header1"] = utilSettings.CMVReportHeader;
                var waterMark = "";
                waterMark = irpSettings.WaterMarkTxt;

                drReportInfo["watermark"] = waterMark;
                // RunDate holds a label built from the ledger option and the requested date range,
                // not the time the report was run.
                drReportInfo["RunDate"] = getLedgerReportName(ledgerReportOption, fromdate, toDate);
                dtReportInfo.Rows.Add(drReportInfo);
                #endregion



                // userid stays empty unless the current function is "CSR Ledger Report" (ignoring
                // case). In that case the session user is passed to both queries, so the report is
                // limited to that user's entries.
                var userid = string.Empty;
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(context.IrpFunction, "CSR Ledger Report"))
                {
                    userid = context.UserId;
                }
                // dtSummaryLedger receives one row per ledger entry or payment plan.
                // dtFeesInfoPROD receives exactly one row of totals after the loops.
                System.Data.DataTable dtSummaryLedger = reportDataSet.Tables["SummaryLedger"];
                System.Data.DataTable dtSummaryDetailRefund = reportDataSet.Tables["SummaryRefund"];
                System.Data.DataTable dtFeesInfoPROD = reportDataSet.Tables["FeesInfoProd"];
                // row and row2 are reused for every new row; each NewRow call replaces the
                // previous reference after that row has been added.
                System.Data.DataRow row = null;
                System.Data.DataRow row2 = null;

                // These totals are declared outside all loops, so they add up over every office,
                // user and entry. They are written once to the FeesInfoProd row near the end.
                decimal ForeignFeeEodEou = 0;
                decimal ForeignFeeAudit = 0;
                decimal ForeignFeeOther = 0;
                decimal BaseFeeEodEou = 0;
                decimal BaseFeeAudit = 0;
                decimal BaseFeeOther = 0;
                decimal TotaSupplementTransactionSupFee = 0;
                decimal TotalAdminFee = 0;
                decimal TotalCntyStateCredit = 0;
                decimal TotalCountyCredit = 0;
                decimal TotalPermitCredit = 0;
                decimal AmtPdUsd = 0;
                LedgerReportAdditionalData reportAdditionalData = new LedgerReportAdditionalData();

                // Both queries take the same range, user and office, with MinValue as the third
                // date. They differ in the method called and in the last boolean flag.
                List<Utility.Standard.Dto.IRP.LedgerSummaryDtoVO> suppLedgerList = _supplementDao.getAllsupplementforLedgerReport(fromdate, toDate, System.DateTime.MinValue, userid, officeID, true, false, ledgerReportOption);
                List<Utility.Standard.Dto.IRP.LedgerSummaryDtoVO> HunterSuppLedgerList = _supplementDao.getAllHuntersupplementforLedgerReport(fromdate, toDate, System.DateTime.MinValue, userid, officeID, true, true, ledgerReportOption);
                // The Hunter entries are appended to the regular list and then go through exactly
                // the same grouping and fee logic as regular entries.
                suppLedgerList.AddRange(HunterSuppLedgerList);
                // With no entries at all, the loops are skipped and the code goes straight to
                // adding the placeholder row and the all-zero totals row.
                if (suppLedgerList.Count > 0)
                {
                    // OrderBy is a stable sort and GroupBy keeps the order in which keys first
                    // appear, so the offices are handled in ascending order.
                    suppLedgerList = suppLedgerList.OrderBy(a => a.OfficeId).ToList();
                    List<System.Linq.IGrouping<string, Utility.Standard.Dto.IRP.LedgerSummaryDtoVO>> OfficeGroupedlist = null;
                    OfficeGroupedlist = suppLedgerList.GroupBy(y => y.OfficeId).ToList();
                    List<int> otherJurSupp = new List<int>();
                    foreach (System.Linq.IGrouping<string, Utility.Standard.Dto.IRP.LedgerSummaryDtoVO> office_IDS in OfficeGroupedlist)
                    {

                        // The office's entries are filtered again from the full list, which yields
                        // the same members as the group itself. Each entry needs a non-null
                        // OfficeId, because Equals is called on it.
                        var suppLedgerQueryUser = suppLedgerList.Where(y => y.OfficeId.Equals(office_IDS.Key)).ToList();
                        // Within one office, entries are grouped by the user who last updated
                        // them, and this key is written to UserIdL on each row.
                        var suppLedgerforUserlist = suppLedgerQueryUser.GroupBy(y => y.LastUpdUserid).ToList();
                        foreach (System.Linq.IGrouping<string, Utility.Standard.Dto.IRP.LedgerSummaryDtoVO> user in suppLedgerforUserlist)
                        {
                            // As with offices, LastUpdUserid is the receiver of Equals, so it must
                            // be non-null for every entry in the office.
                            var suppLedgerResult = suppLedgerQueryUser.Where(y => y.LastUpdUserid.Equals(user.Key)).ToList();
                            foreach (Utility.Standard.Dto.IRP.LedgerSummaryDtoVO supplementLedgerDto in suppLedgerResult)
                            {
                                // These per-entry buckets are declared inside the innermost loop,
                                // so each ledger entry starts from zero. Only the method-level
                                // totals above carry values from one entry to the next.
                                decimal CabFees = 0;
                                decimal PlateFees = 0;
                                decimal CountyUseTax = 0;
                                decimal TearFees = 0;
                                decimal PemitFee = 0;
                                decimal CertiAmt = 0;
                                decimal refundamt3 = 0;
                                decimal cntyCreditAmt = 0;
                                decimal gvwCreditAmt = 0;
                                decimal TmpAuthFees = 0;
                                decimal KsCmvFee = 0;
                                decimal ManualAdjFees = 0;
                                decimal MTAFees = 0;
                                decimal InsFees = 0;
                                decimal TransFees = 0;
                                DateTime paydate = System.DateTime.MinValue;
                                decimal countyCreditConsumedAmt = 0;
                                decimal permitCreditAmt = 0;
                                decimal cntyStateCreditConAmt = 0;
                                decimal baseJurFee = 0;
                                decimal foreignJurFee = 0;
                                decimal auditBaseJurFee = 0;
                                decimal auditForeignJurFee = 0;
                                decimal baseFeeAmt = 0;
                                decimal trailerFeeAmt = 0;
                                decimal foreignCAFees = 0;
                                decimal weightFeeAmt = 0;
                                decimal cntyRegFeeAmt = 0;
                                decimal inspFee = 0;
                                decimal reInspFee = 0;
                                decimal lateInspFee = 0;
                                decimal CredtiCardAmt = 0;
                                decimal foreignCanadaFee = 0;
                                decimal LatePaymentPenaltyAmt = 0.00M;
                                decimal CleanAirFee = 0.00M;
                                decimal SubrageFee = 0.00M;
                                decimal recordtransfer = 0.00M;
                                decimal LienFee = 0.00M;
                                decimal SaleTaxFee = 0.00M;
                                decimal TitleFee = 0.00M;
                                decimal LrpFee = 0.00M;
                                decimal InstallmentFee = 0.00M;
                                decimal backingPlateFee = 0.00M;
                                decimal EMSFee = 0.00M;
                                decimal InsuranceFee = 0.00M;
                                decimal PenaltyFee = 0.00M;
                                decimal AdminFeeFF = 0.00M;
                                decimal ReInstatementFee = 0.00M;
                                decimal CA_Jur_RefundAmount = 0.00M;
                                decimal HybridFee = 0.00M;
                                decimal ElectricFee = 0.00M;
                                decimal ACHDFee = 0.00M;
                                string jurOptionStr = string.Empty;
                                Utility.Standard.Dto.IRP.SupplementDto ledgerSupplementDto = new Utility.Standard.Dto.IRP.SupplementDto();
                                // A supplement found for the invoice number sends the entry down
                                // the fee-calculation branch. A null result means no supplement
                                // exists for that invoice, and the permit and payment-plan branch
                                // further down handles it.
                                ledgerSupplementDto = _supplementDao.getSupplement(supplementLedgerDto.InvoiceNbr);
                                if (ledgerSupplementDto != null)
                                {
                                    McsRefundTransDto[] _mcsRefundTransDto = null;
                                    if (ledgerSupplementDto != null)
                                    {
                                        // The fleet is fetched by account, fleet number,
                                        // expiration year and month. Its CMV fleet type must match
                                        // appType, ignoring case, or the entry is skipped and
                                        // produces no row.
                                        var fleetMstrDto = _fleetDao.fetchFleet(ledgerSupplementDto.AccountNbr, ledgerSupplementDto.FltNbr, ledgerSupplementDto.FltExpCcYy, ledgerSupplementDto.FltExpMm);
                                        if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(appType, fleetMstrDto.CMVFleetType))
                                        {
                                            continue;
                                        }
                                        // All of these lookups use the same composite key of
                                        // account, fleet, expiration year, month and supplement
                                        // number, except the invoice lookup, which uses the
                                        // invoice number and the account.
                                        VehicleFeeDto[] vehicleFeeDtos = _vehicleFeeDao.getVehiclesFees(ledgerSupplementDto.AccountNbr, ledgerSupplementDto.FltNbr, ledgerSupplementDto.FltExpCcYy, ledgerSupplementDto.FltExpMm, ledgerSupplementDto.SuppNbr);
                                        var supplementfeelist = _suppFeeDao.getSuppFeeFor(ledgerSupplementDto.AccountNbr, ledgerSupplementDto.FltNbr, ledgerSupplementDto.FltExpCcYy, ledgerSupplementDto.FltExpMm, ledgerSupplementDto.SuppNbr);
                                        Utility.Standard.Dto.Enterprise.EntInvoiceDto entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(ledgerSupplementDto.InvoiceNbrInd, ledgerSupplementDto.AccountNbr);
                                        VehicleSupplementDto[] _supplementDetailDtoV = _vehicleSupplementDao.fetchVehicleSuppDetails(ledgerSupplementDto.AccountNbr, ledgerSupplementDto.FltNbr, ledgerSupplementDto.FltExpCcYy, ledgerSupplementDto.FltExpMm, ledgerSupplementDto.SuppNbr);
                                        List<BaseVehFeesDto> baseVehFeesDtos = _vehicleFeeDao.getBaseVehFeesDtos(ledgerSupplementDto.AccountNbr, ledgerSupplementDto.FltNbr, ledgerSupplementDto.FltExpCcYy, ledgerSupplementDto.FltExpMm, ledgerSupplementDto.SuppNbr);

                                        _mcsRefundTransDto = _mcsRefundTransDao.getRefundDetailForInquiry(supplementLedgerDto.FinTrans);
                                        // _supplementDto is an instance member, not a local, and
                                        // is set again for every entry. The audit, credit and
                                        // fee-type checks below read it, so it must be assigned
                                        // before them.
                                        _supplementDto = _supplementDao.getSupplement(supplementLedgerDto.InvoiceNbr);
                                        // The supplement's identifying fields are copied onto the
                                        // ledger entry because the row columns further down read
                                        // them from supplementLedgerDto.
                                        supplementLedgerDto.AccountNbr = ledgerSupplementDto.AccountNbr;
                                        supplementLedgerDto.FltNbr = ledgerSupplementDto.FltNbr;
                                        supplementLedgerDto.SuppNbr = ledgerSupplementDto.SuppNbr;
                                        supplementLedgerDto.SupType = ledgerSupplementDto.SuppTypeInd;
                                        supplementLedgerDto.FltExpMm = ledgerSupplementDto.FltExpMm;
                                        supplementLedgerDto.FltExpCcyy = ledgerSupplementDto.FltExpCcYy;
                                        paydate = supplementLedgerDto.PaymentD;
                                        // For "AUD" supplements, audit fee adjustments are split
                                        // by jurisdiction. The comparison with BaseJuris here is
                                        // an exact, case-sensitive equality. For example,
                                        // adjustments of 30 for the base jurisdiction and 20
                                        // elsewhere give auditBaseJurFee 30 and auditForeignJurFee
                                        // 20.
                                        if (_supplementDto.SuppTypeInd == "AUD")
                                        {
                                            var AuditList = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(_supplementDto.AccountNbr, _supplementDto.FltNbr, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.SuppNbr);
                                            foreach (McsIrAuditFeeAdjustmentDto a1 in AuditList)
                                            {
                                                if (a1.Jur == utilSettings.BaseJuris)
                                                {
                                                    auditBaseJurFee += a1.FeeDueM;
                                                }
                                                else
                                                {
                                                    auditForeignJurFee += a1.FeeDueM;
                                                }
                                            }
                                        }

                                        // Without an invoice, ManualAdjFees, CertiAmt and
                                        // CredtiCardAmt stay 0 for this row, and AmtPdUsd, the
                                        // report-wide paid amount, gets nothing from this entry.
                                        if (entInvoiceDto != null)
                                        {
                                            ManualAdjFees = entInvoiceDto.InvoiceAdjAmtUsd;
                                            CertiAmt = entInvoiceDto.InvoiceAmtDueUsd;
                                            CredtiCardAmt = entInvoiceDto.InvoiceAmtDueCad;
                                            AmtPdUsd += CertiAmt;
                                        }
                                        // Plan numbers are joined with ", " and the last one is
                                        // followed by a space. For plans 1, 2 and 3 this gives "1,
                                        // 2, 3 ", and with no plans the column stays empty.
                                        var mcsPaymentPlanList = _mcsPaymentPlanDao.getMcsPaymentPlanDto(supplementLedgerDto.InvoiceNbr);

                                        int i = 0;
                                        if (mcsPaymentPlanList.Count > 0)
                                        {
                                            foreach (McsPaymentPlanDto _mcsPaymentPlanDto in mcsPaymentPlanList)
                                            {
                                                i++;

                                                jurOptionStr = jurOptionStr + _mcsPaymentPlanDto.PlanNo.ToString() + (i == mcsPaymentPlanList.Count ? " " : ", ");
                                            }
                                        }

                                        // A fee with WaiveFlag "Y" (ignoring case) is skipped
                                        // entirely. The type switch is case-sensitive and has no
                                        // default, so codes it does not list add nothing. Several
                                        // codes share one bucket: PLT and DPL, STKR and DST, LTTR
                                        // and PC, and TRF and TRF_FF.
                                        foreach (Utility.Standard.Dto.IRP.SuppFeeDto supFeeDto in supplementfeelist)
                                        {
                                            if (StringUtil.equalsIgnoreCase(supFeeDto.WaiveFlag, "Y"))
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                switch (supFeeDto.AdmFeeType)
                                                {
                                                    case "CAB":
                                                        CabFees += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "PLT":
                                                        PlateFees += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "DPL":
                                                        PlateFees += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "STKR":
                                                        CountyUseTax += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "DST":
                                                        CountyUseTax += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "TA":
                                                        TearFees += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "SPLPMT":
                                                        PemitFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "SHP":
                                                        TmpAuthFees += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "ADM":
                                                        KsCmvFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "LTTR":
                                                        MTAFees += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "INS":
                                                        InsFees += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "PC":
                                                        MTAFees += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "TRF":
                                                    case "TRF_FF":
                                                        TransFees += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "INSP":
                                                        inspFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "RINS":
                                                        reInspFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "LINS":
                                                        lateInspFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "LPP":
                                                        LatePaymentPenaltyAmt += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "CAIR":
                                                        CleanAirFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "SUBREG":
                                                        SubrageFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "LIEN":
                                                        LienFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "SALETAX":
                                                        SaleTaxFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "LRP":
                                                        LrpFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "TTL":
                                                        TitleFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "RECTF":
                                                        recordtransfer += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "INSTALL_PLAN":
                                                        InstallmentFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "EMS":
                                                        EMSFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "INSURANCE":
                                                        InsuranceFee += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "ADM_FF":
                                                        AdminFeeFF += supFeeDto.AdmFeeM;
                                                        break;
                                                    case "PLT_BACK":
                                                        backingPlateFee += supFeeDto.AdmFeeM;
                                                        break;

                                                }
                                            }

                                        }
                                        // The report-wide admin total adds this entry's fee
                                        // buckets. For example, CAB 10, PLT 5 and TRF 2 add 17.
                                        // TmpAuthFees and KsCmvFee are both included, while LRP,
                                        // TTL and the other listed buckets are added as well.
                                        TotalAdminFee += (CabFees + PlateFees + CountyUseTax + TearFees + PemitFee + TmpAuthFees + KsCmvFee + MTAFees + InsFees + inspFee + reInspFee + lateInspFee + LatePaymentPenaltyAmt + CleanAirFee + SubrageFee + TransFees + recordtransfer + LrpFee + TitleFee + SaleTaxFee + LienFee + InstallmentFee + EMSFee + InsuranceFee + AdminFeeFF + backingPlateFee);
                                        // The audit base-jurisdiction fee is added to
                                        // trailerFeeAmt before the vehicle loop, so the trailer
                                        // column also carries it on audit supplements.
                                        trailerFeeAmt += auditBaseJurFee;

                                        // For each vehicle, BaseBri is the base fee net of credit,
                                        // BaseCre the county registration fee net of credit, and
                                        // BaseGrn the weight fee net of credit. The hybrid,
                                        // electric, ACHD and county-for-full-fee amounts build up
                                        // across all vehicles of the supplement.
                                        foreach (BaseVehFeesDto vehiclefeeList in baseVehFeesDtos)
                                        {
                                            decimal BaseBri = 0;
                                            decimal BaseCre = 0;
                                            decimal BaseGrn = 0;
                                            decimal singleBaseFee = 0;
                                            BaseBri += vehiclefeeList.BaseM - vehiclefeeList.BaseCreditM;
                                            BaseCre += vehiclefeeList.BaseCntyRegM - vehiclefeeList.BaseCntyRegCreditM;
                                            BaseGrn += vehiclefeeList.WeightFeeM - vehiclefeeList.WeightCreditM;
                                            HybridFee += vehiclefeeList.HybridFeeM - vehiclefeeList.HybridCreditM;
                                            ElectricFee += vehiclefeeList.ElectricFeeM - vehiclefeeList.ElectricCreditM;
                                            ACHDFee += vehiclefeeList.EqualHWYFeeM - vehiclefeeList.EqualHWYFeeCreditM;
                                            CA_Jur_RefundAmount += vehiclefeeList.BaseCntyRegM - vehiclefeeList.BaseCntyRegCreditM;
                                            // The vehicle details give the body style that decides
                                            // the trailer split below. The registrant gives the
                                            // gross weight used in the quarterly-payment test, and
                                            // the vehicle supplement gives the consumed county and
                                            // permit credits.
                                            var _vehicle = _iVehicleQueryService.fetchVehicleDetails(vehiclefeeList.AccountNbr, vehiclefeeList.FltNbr, vehiclefeeList.FltExpCcYy, vehiclefeeList.FltExpMm, vehiclefeeList.SupNbr, vehiclefeeList.VehId);
                                            RegistrantDto registrantDto = _registrantDao.getAllRegDetails(vehiclefeeList.AccountNbr, vehiclefeeList.FltNbr, vehiclefeeList.FltExpCcYy, vehiclefeeList.FltExpMm, vehiclefeeList.SupNbr, vehiclefeeList.VehId);
                                            var sup = _vehicleSupplementDao.getVehicleSupplementDetails(vehiclefeeList.AccountNbr, vehiclefeeList.FltNbr, vehiclefeeList.FltExpCcYy, vehiclefeeList.FltExpMm, vehiclefeeList.SupNbr, vehiclefeeList.VehId);
                                            List<VehiclePermitCreditDto> vehiclePermitCredits = null;
                                            // Per-vehicle permit credits are fetched only when the
                                            // base jurisdiction is "ID". Otherwise the list stays
                                            // null and the checks below skip it.
                                            if (StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
                                            {
                                                vehiclePermitCredits = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(ledgerSupplementDto.AccountNbr, ledgerSupplementDto.FltNbr, ledgerSupplementDto.FltExpCcYy, ledgerSupplementDto.FltExpMm, ledgerSupplementDto.SuppNbr, vehiclefeeList.VehId);
                                            }
                                            // singleBaseFee is the net base fee minus the county
                                            // and permit credits this vehicle consumed. Without
                                            // vehicle supplement details, the net base fee is used
                                            // unchanged.
                                            if (sup != null)
                                            {
                                                singleBaseFee += BaseBri - sup.CountyCreditConsumedAmt - sup.ActualCreditPermitAmount;
                                            }
                                            else
                                            {
                                                singleBaseFee += BaseBri;
                                            }
                                            if (vehiclePermitCredits != null && vehiclePermitCredits.Count > 0)
                                            {
                                                singleBaseFee -= Utility.Standard.Util.StringUtil.ConvertToDecimal(vehiclePermitCredits.Sum(a => a.ActualCreditPermitAmount));
                                            }
                                            // Quarterly splitting applies only to supplement
                                            // number 0 with a non-negative base fee, base
                                            // jurisdiction "ID", and a supplement type other than
                                            // "AUD". The fleet must also be an IRP fleet, or an
                                            // INTRASTATE fleet whose registrant weighs at least
                                            // 62000.
                                            if (BaseBri >= 0 && vehiclefeeList.SupNbr == 0 && StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID" }) && !StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "AUD") && ((registrantDto != null && registrantDto.getGrossWgtQ() >= 62000 && StringUtil.equalsIgnoreCase(fleetMstrDto.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE)) || StringUtil.equalsIgnoreCase(fleetMstrDto.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.IRP)))
                                            {
                                                // With quarterly payment, BaseBri becomes one
                                                // rounded quarter plus the rounding remainder, and
                                                // the consumed credits are added back. For example,
                                                // singleBaseFee 100.01 gives a quarter of 25.00 and
                                                // a remainder of 100.01 - 100.00 = 0.01, so BaseBri
                                                // is 25.01; with 10 of credits it becomes 35.01.
                                                if (ledgerSupplementDto.QuatPaymF == "Y"
                                                    && ledgerSupplementDto.PaymentOption == "Q")
                                                {
                                                    var tec7 = Math.Round(singleBaseFee, 2, MidpointRounding.AwayFromZero);
                                                    var tec9 = Math.Round(singleBaseFee / 4, 2, MidpointRounding.AwayFromZero) * 4;
                                                    var tec10 = tec7 - tec9;
                                                    BaseBri = Math.Round(singleBaseFee / 4, 2, MidpointRounding.AwayFromZero);

                                                    BaseBri += tec10;
                                                    decimal actualCreditPermitAmount = 0.00M;
                                                    if (sup != null)
                                                    {
                                                        actualCreditPermitAmount += sup.CountyCreditConsumedAmt + sup.ActualCreditPermitAmount;
                                                    }
                                                    if (vehiclePermitCredits != null && vehiclePermitCredits.Count > 0)
                                                    {
                                                        actualCreditPermitAmount += Utility.Standard.Util.StringUtil.ConvertToDecimal(vehiclePermitCredits.Sum(a => a.ActualCreditPermitAmount));
                                                    }
                                                    BaseBri = BaseBri + actualCreditPermitAmount;
                                                }


                                            }
                                            // "AUD" supplements under "ID" get the same
                                            // quarter-plus-remainder split when paid quarterly,
                                            // with no check on supplement number or fleet type.
                                            // Unlike the case above, no credits are added back.
                                            if (BaseBri >= 0 && StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID" }) && StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "AUD"))
                                            {
                                                if (ledgerSupplementDto.QuatPaymF == "Y"
                                                    && ledgerSupplementDto.PaymentOption == "Q")
                                                {
                                                    var tec7 = Math.Round(singleBaseFee, 2, MidpointRounding.AwayFromZero);
                                                    var tec9 = Math.Round(singleBaseFee / 4, 2, MidpointRounding.AwayFromZero) * 4;
                                                    var tec10 = tec7 - tec9;
                                                    BaseBri = Math.Round(singleBaseFee / 4, 2, MidpointRounding.AwayFromZero);

                                                    BaseBri += tec10;
                                                }


                                            }
                                            // Outside "ID", a vehicle whose body style is in the
                                            // trailer list puts all three net amounts into
                                            // trailerFeeAmt. Every other vehicle adds them to the
                                            // base, county registration and weight buckets.
                                            if (StringUtil.equalsIgnoreCaseOr(_vehicle.BodyStyleInd, Utility.Standard.Util.Constants.TrailerFleetBodyTypes.ToArray()) && !StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
                                            {
                                                trailerFeeAmt += BaseBri + BaseCre + BaseGrn;
                                            }
                                            else
                                            {
                                                baseFeeAmt += BaseBri;
                                                cntyRegFeeAmt += BaseCre;
                                                weightFeeAmt += BaseGrn;
                                            }
                                        }
                                        // Three queries fetch consumed credits of the GVW,
                                        // county-state and county types for this supplement's
                                        // invoice, using the same key and fixed trailing
                                        // arguments.
                                        var _iueCnty_creditListGvw = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(_supplementDto.AccountNbr, Utility.Standard.Util.Constants.CREDIT.GVW_CREDIT, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm,
                                                                                         _supplementDto.FltNbr, Utility.Standard.Util.Constants.paymentStatusInd.Consumed, (int)_supplementDto.SuppNbr,
                                                                                        _supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                                        var _cStateCredListGvw = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(_supplementDto.AccountNbr, Utility.Standard.Util.Constants.CREDIT.CNTY_STATE_CREDIT, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm,
                                                               _supplementDto.FltNbr, Utility.Standard.Util.Constants.paymentStatusInd.Consumed, (int)_supplementDto.SuppNbr,
                                                              _supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                                        var _cCrdtListGvw = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(_supplementDto.AccountNbr, Utility.Standard.Util.Constants.CREDIT.CNTY_CREDIT, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm,
                                                              _supplementDto.FltNbr, Utility.Standard.Util.Constants.paymentStatusInd.Consumed, (int)_supplementDto.SuppNbr,
                                                             _supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                                        // Each credit sum is subtracted both from baseJurFee and
                                        // from its own bucket. For example, GVW credits of 50 make
                                        // baseJurFee -50 and lower weightFeeAmt by 50, before any
                                        // vehicle fees are added.
                                        if (_iueCnty_creditListGvw.Count > 0)
                                        {
                                            gvwCreditAmt = _iueCnty_creditListGvw.Sum(m => m.ConCrdtM);
                                            baseJurFee += gvwCreditAmt * -1;
                                            weightFeeAmt += gvwCreditAmt * -1;
                                        }
                                        // The county-state credit lowers baseFeeAmt, and its sum
                                        // stays in refundamt3 only as an intermediate value.
                                        if (_cStateCredListGvw.Count > 0)
                                        {
                                            refundamt3 = _cStateCredListGvw.Sum(m => m.ConCrdtM);
                                            baseJurFee += refundamt3 * -1;
                                            baseFeeAmt += refundamt3 * -1;
                                        }
                                        // The county credit lowers cntyRegFeeAmt, the source of
                                        // the GrndRefBaseAdminFeeCA column.
                                        if (_cCrdtListGvw.Count > 0)
                                        {
                                            cntyCreditAmt = _cCrdtListGvw.Sum(m => m.ConCrdtM);
                                            baseJurFee += cntyCreditAmt * -1;
                                            cntyRegFeeAmt += cntyCreditAmt * -1;
                                        }

                                        //Permit Credit amount calculation
                                        if (_supplementDetailDtoV.Count() > 0)
                                        {
                                            // The consumed county-state and county credits of all
                                            // vehicle supplement rows are summed for this row and
                                            // added to the report-wide totals. The permit credit
                                            // comes from the permit-credit service with vehicle id
                                            // 0 under "ID", and otherwise from the vehicle
                                            // supplement rows.
                                            cntyStateCreditConAmt = _supplementDetailDtoV.Sum(a => a.CntyStateCreditConAmt);
                                            countyCreditConsumedAmt = _supplementDetailDtoV.Sum(a => a.CountyCreditConsumedAmt);
                                            TotalCntyStateCredit += cntyStateCreditConAmt;
                                            TotalCountyCredit += countyCreditConsumedAmt;
                                            if (StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
                                            {
                                                var vehiclePermitCredits = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(ledgerSupplementDto.AccountNbr, ledgerSupplementDto.FltNbr, ledgerSupplementDto.FltExpCcYy, ledgerSupplementDto.FltExpMm, ledgerSupplementDto.SuppNbr, 0);
                                                permitCreditAmt = Utility.Standard.Util.StringUtil.ConvertToDecimal(vehiclePermitCredits.Sum(a => a.ActualCreditPermitAmount));
                                            }
                                            else
                                            {
                                                permitCreditAmt = _supplementDetailDtoV.Sum(a => a.ActualCreditPermitAmount);
                                            }
                                            TotalPermitCredit += permitCreditAmt;

                                        }

                                        // Vehicle fees net of credit are split by comparing each
                                        // trimmed, upper-cased jurisdiction with BaseJuris.
                                        // baseJurFee is added to, on top of the negative credits
                                        // above, while foreignJurFee is replaced. For example,
                                        // credits of -50, a base fee of 300 and a foreign fee of
                                        // 120 give baseJurFee 250 and foreignJurFee 120.
                                        if (vehicleFeeDtos.Length != 0)
                                        {
                                            baseJurFee += vehicleFeeDtos.Where(y => y.getJur().Trim().ToUpper() == utilSettings.BaseJuris.Trim().ToUpper()).Select(y => y.IrpFeeM - y.CreditM).Sum();
                                            foreignJurFee = vehicleFeeDtos.Where(y => y.getJur().Trim().ToUpper() != utilSettings.BaseJuris.Trim().ToUpper()).Select(y => y.IrpFeeM - y.CreditM).Sum();
                                            // Supplement types "EOD" and "EOU" share one pair of
                                            // totals, "AUD" has its own pair, and every other type
                                            // goes into the third pair. All six feed the
                                            // FeesInfoProd row.
                                            if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, new string[] { "EOD", "EOU" }))
                                            {
                                                ForeignFeeEodEou += foreignJurFee;
                                                BaseFeeEodEou += baseJurFee;
                                            }
                                            else if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, new string[] { "AUD" }))
                                            {
                                                ForeignFeeAudit += foreignJurFee;
                                                BaseFeeAudit += baseJurFee;
                                            }
                                            else
                                            {
                                                ForeignFeeOther += foreignJurFee;
                                                BaseFeeOther += baseJurFee;
                                            }
                                            TotaSupplementTransactionSupFee += baseJurFee + foreignJurFee;
                                            // For the listed jurisdictions, or in demo mode
                                            // outside the other list, the base column shows the
                                            // whole baseJurFee, credits included, and the county
                                            // registration column is cleared. This replaces what
                                            // the vehicle loop built up.
                                            if ((Utility.Standard.Util.Constants.IsDemo && !StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "CT", "AB", "BC" })) || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "CT", "DC", "AB" }))
                                            {
                                                baseFeeAmt = baseJurFee;
                                                cntyRegFeeAmt = 0;
                                            }
                                            // For Canadian jurisdictions, the foreign fee is split
                                            // by country code into US and CA parts. This runs
                                            // after the totals above were updated, so those totals
                                            // keep the unsplit foreign figure while the row shows
                                            // the split one.
                                            if (Utility.Standard.Util.Constants.IsCanadianJurisdiction)
                                            {
                                                foreignJurFee = vehicleFeeDtos.Where(y => y.getJur().Trim().ToUpper() != utilSettings.BaseJuris.Trim().ToUpper() && appUtil.getCountryCode(y.getJur().Trim().ToUpper()) == "US").Select(y => y.IrpFeeM - y.CreditM).Sum();
                                                foreignCanadaFee = vehicleFeeDtos.Where(y => y.getJur().Trim().ToUpper() != utilSettings.BaseJuris.Trim().ToUpper() && appUtil.getCountryCode(y.getJur().Trim().ToUpper()) == "CA").Select(y => y.IrpFeeM - y.CreditM).Sum();
                                            }
                                        }
                                    }

                                    // The row's columns are filled from the buckets computed
                                    // above. A bucket that no step touched, such as foreignCAFees
                                    // or PenaltyFee, is written as 0.
                                    row = dtSummaryLedger.NewRow();
                                    row["OFFICEIDL"] = office_IDS.Key;
                                    row["UserIdL"] = user.Key;
                                    row["AccountNoL"] = supplementLedgerDto.AccountNbr;
                                    // "000" pads to three digits, so fleet 7 becomes "007".
                                    row["FleetNoL"] = supplementLedgerDto.FltNbr.ToString("000");
                                    row["SuppNoL"] = supplementLedgerDto.SuppNbr.ToString("000");
                                    row["SuppTypeL"] = supplementLedgerDto.SupType;
                                    // The month is padded to two digits and followed by a slash
                                    // and the year, so month 3 becomes "03/" followed by the year.
                                    row["FExpMYL"] = supplementLedgerDto.FltExpMm.ToString("00") + "/" + supplementLedgerDto.FltExpCcyy.ToString();
                                    row["PaymentDateL"] = StringUtil.DateToString(paydate);
                                    // The audit adjustments are added on top of the jurisdiction
                                    // fees, so on "AUD" rows both columns include them.
                                    row["BaseIRPFeeL"] = baseJurFee + auditBaseJurFee;
                                    row["ForeignCAFeeL"] = foreignJurFee + auditForeignJurFee;
                                    row["ForeignUSFeeL"] = foreignCanadaFee;
                                    row["CabFees"] = CabFees;
                                    row["PlateFees"] = PlateFees;
                                    row["CountyUseTax"] = CountyUseTax;
                                    row["TearFees"] = TearFees;
                                    row["MTAFees"] = MTAFees;
                                    row["BaseAdminFeeL"] = TransFees;
                                    row["PemitFee"] = PemitFee;
                                    row["CertiAmt"] = CertiAmt;
                                    row["CredtiCardAmt"] = CredtiCardAmt;
                                    // IRP reports show the "ADM" fee in this column, and other app
                                    // types show the "ADM_FF" fee.
                                    row["KSCMVFee"] = StringUtil.equalsIgnoreCase(appType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.IRP) ? KsCmvFee : AdminFeeFF;
                                    row["TmpAuthFees"] = TmpAuthFees;
                                    row["RefundAmtUSL"] = cntyStateCreditConAmt;
                                    row["ExtConvCredit"] = countyCreditConsumedAmt;
                                    row["PermitCreditAmt"] = permitCreditAmt;
                                    row["ManualAdjFees"] = ManualAdjFees;
                                    row["GrndRefBaseIRPFeeCA"] = baseFeeAmt + auditBaseJurFee;
                                    row["GrndRefBaseAdminFeeCA"] = cntyRegFeeAmt;
                                    row["NSFUSL"] = weightFeeAmt;
                                    row["GrndRefforeginCAFeesCA"] = foreignCAFees;
                                    row["GrndRefHST1CA"] = trailerFeeAmt;
                                    row["HunterPermitFee"] = 0;
                                    row["InspectionFee"] = LienFee;
                                    row["ReInspectionFee"] = SaleTaxFee;
                                    row["LateInspectionFee"] = lateInspFee;
                                    row["LatePaymentPenaltyAmt"] = LrpFee;
                                    row["Cleanairfee"] = CleanAirFee;
                                    row["Subragefee"] = SubrageFee;
                                    row["Recordtransferfee"] = recordtransfer;
                                    row["TransferFees"] = TransFees;
                                    row["JUR0"] = jurOptionStr;
                                    row["InstallmentFee"] = InstallmentFee;
                                    row["PenaltyFee"] = PenaltyFee;
                                    row["ReInstatementFee"] = ReInstatementFee;
                                    row["CountyFeeForFullFee"] = CA_Jur_RefundAmount;
                                    row["EMSFee"] = EMSFee;
                                    row["BackingPlateFee"] = backingPlateFee;
                                    row["SafetyInsuranceFee"] = InsuranceFee;
                                    row["HybridFee"] = HybridFee;
                                    row["ElectricFee"] = ElectricFee;
                                    row["ACHDFee"] = ACHDFee;
                                    dtSummaryLedger.Rows.Add(row);
                                }
                                else
                                {
                                    // This branch handles invoices with no supplement. A permit
                                    // lookup runs only when the base jurisdiction is not "ID";
                                    // InvoiceNbr is converted to an int for it.
                                    PermitSuppDto _permitSuppDto = null;
                                    FleetDto fleetDto = null;
                                    if (!StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
                                    {
                                        _permitSuppDto = _iPermitSuppQueryService.getPermitDto(StringUtil.ConvertToInt(supplementLedgerDto.InvoiceNbr));
                                    }

                                    // The first payment plan supplies the key used to fetch a
                                    // supplement and a fleet. Without plans, both stay null.
                                    var mcsPaymentPlanList = _mcsPaymentPlanDao.getMcsPaymentPlanDto(supplementLedgerDto.InvoiceNbr);
                                    Utility.Standard.Dto.IRP.SupplementDto supplementDto = null;
                                    if (mcsPaymentPlanList.Count > 0)
                                    {
                                        supplementDto = _supplementDao.getSupplement(mcsPaymentPlanList[0].AccountNbr, mcsPaymentPlanList[0].FlNbr, mcsPaymentPlanList[0].FlExpCcyy, mcsPaymentPlanList[0].FlExpMm, mcsPaymentPlanList[0].SupNbr);
                                        fleetDto = _fleetDao.fetchFleet(mcsPaymentPlanList[0].AccountNbr, mcsPaymentPlanList[0].FlNbr, mcsPaymentPlanList[0].FlExpCcyy, mcsPaymentPlanList[0].FlExpMm);
                                    }
                                    // The fleet-type filter applies only when a fleet was found.
                                    // With no payment plan, a permit row is written whatever
                                    // appType is.
                                    if (fleetDto != null)
                                    {
                                        if (!StringUtil.equalsIgnoreCase(appType, fleetDto.CMVFleetType))
                                        {
                                            continue;
                                        }
                                    }

                                    // None of the fee steps run in this branch, so locals such as
                                    // KsCmvFee, TmpAuthFees and CleanAirFee are still 0. The row's
                                    // amounts therefore come only from the invoice's original USD
                                    // and CAD amounts, with 0 when no invoice is found.
                                    if (_permitSuppDto != null)
                                    {
                                        paydate = supplementLedgerDto.PaymentD;

                                        EntInvoiceDto entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(_permitSuppDto.InvoiceNbr, _permitSuppDto.Can);

                                        row = dtSummaryLedger.NewRow();
                                        row["OFFICEIDL"] = office_IDS.Key;
                                        row["UserIdL"] = user.Key;
                                        row["AccountNoL"] = _permitSuppDto.Can;
                                        row["FleetNoL"] = 0;
                                        row["SuppNoL"] = _permitSuppDto.SupNo.ToString("000");
                                        row["SuppTypeL"] = _permitSuppDto.SupTypeInd;
                                        row["FExpMYL"] = _permitSuppDto.FleetExpCcyy;
                                        row["PaymentDateL"] = StringUtil.DateToString(paydate);
                                        row["BaseIRPFeeL"] = 0;
                                        row["ForeignCAFeeL"] = 0;
                                        row["ForeignUSFeeL"] = 0;
                                        row["CabFees"] = 0;
                                        row["PlateFees"] = 0;
                                        row["CountyUseTax"] = 0;
                                        row["TearFees"] = 0;
                                        row["MTAFees"] = 0;
                                        row["BaseAdminFeeL"] = 0;
                                        row["PemitFee"] = 0;
                                        row["CertiAmt"] = entInvoiceDto != null ? entInvoiceDto.OriginalInvoiceAmtUsd : 0;
                                        row["CredtiCardAmt"] = entInvoiceDto != null ? entInvoiceDto.OriginalInvoiceAmtCad : 0;
                                        row["PermitCreditAmt"] = 0;
                                        row["RefundAmtUSL"] = 0;
                                        row["ManualAdjFees"] = 0;
                                        row["GrndRefBaseIRPFeeCA"] = 0;
                                        row["NSFUSL"] = 0;
                                        row["GrndRefBaseAdminFeeCA"] = cntyRegFeeAmt;
                                        row["GrndRefBaseAdminFeeCA"] = 0;
                                        row["GrndRefforeginCAFeesCA"] = 0;
                                        row["GrndRefHST1CA"] = 0;
                                        row["GrndRefHST8CA"] = 0;
                                        // The Hunter permit column repeats the original USD
                                        // invoice amount shown in CertiAmt.
                                        row["HunterPermitFee"] = entInvoiceDto != null ? entInvoiceDto.OriginalInvoiceAmtUsd : 0;
                                        row["ExtConvCredit"] = countyCreditConsumedAmt;
                                        row["KSCMVFee"] = KsCmvFee;
                                        row["TmpAuthFees"] = TmpAuthFees;
                                        row["InspectionFee"] = 0;
                                        row["ReInspectionFee"] = 0;
                                        row["LateInspectionFee"] = 0;
                                        row["LatePaymentPenaltyAmt"] = LatePaymentPenaltyAmt;
                                        row["Cleanairfee"] = CleanAirFee;
                                        row["Subragefee"] = SubrageFee;
                                        row["Recordtransferfee"] = recordtransfer;
                                        row["TransferFees"] = TransFees;
                                        dtSummaryLedger.Rows.Add(row);
                                    }
                                    // Each payment plan becomes its own row, showing that plan's
                                    // number, due amount, the sum of its two penalty fees and its
                                    // reinstatement fee. This happens after any permit row is
                                    // added, so one entry can yield a permit row plus one row per
                                    // plan.
                                    if (mcsPaymentPlanList.Count > 0)
                                    {
                                        int i = 0;
                                        foreach (McsPaymentPlanDto _mcsPaymentPlanDto in mcsPaymentPlanList)
                                        {
                                            EntInvoiceDto entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(_mcsPaymentPlanDto.InvoiceNbr, _mcsPaymentPlanDto.AccountNbr);
                                            i++;
                                            row = dtSummaryLedger.NewRow();
                                            row["OFFICEIDL"] = office_IDS.Key;
                                            row["UserIdL"] = user.Key;
                                            row["AccountNoL"] = _mcsPaymentPlanDto.AccountNbr;
                                            row["FleetNoL"] = _mcsPaymentPlanDto.FlNbr.ToString("000");
                                            row["SuppNoL"] = _mcsPaymentPlanDto.SupNbr.ToString("000");
                                            row["SuppTypeL"] = supplementDto.SuppTypeInd;
                                            row["FExpMYL"] = _mcsPaymentPlanDto.FlExpMm.ToString("00") + "/" + _mcsPaymentPlanDto.FlExpCcyy.ToString();
                                            row["PaymentDateL"] = StringUtil.DateToString(_mcsPaymentPlanDto.PayDate);
                                            // The separator follows the same rule as the joined
                                            // list in the other branch: ", " after every plan but
                                            // the last, which gets a space.
                                            row["JUR0"] = _mcsPaymentPlanDto.PlanNo.ToString() + (i == mcsPaymentPlanList.Count ? " " : ", ");
                                            row["GrndRefBaseIRPFeeCA"] = _mcsPaymentPlanDto.AmountDue;
                                            row["PenaltyFee"] = _mcsPaymentPlanDto.PenaltyOneFeeM + _mcsPaymentPlanDto.PenaltyTwoFeeM;
                                            row["ReInstatementFee"] = _mcsPaymentPlanDto.ReinstantementFeeM;
                                            row["InstallmentFee"] = InstallmentFee;
                                            row["CertiAmt"] = entInvoiceDto.OriginalInvoiceAmtUsd;
                                            row["TransferFees"] = 0;
                                            row["ForeignCAFeeL"] = 0;
                                            row["ForeignUSFeeL"] = 0;
                                            row["NSFUSL"] = 0;
                                            row["PlateFees"] = 0;
                                            row["KSCMVFee"] = 0;
                                            row["CabFees"] = 0;
                                            row["CountyUseTax"] = 0;
                                            row["PermitCreditAmt"] = 0;
                                            row["MTAFees"] = 0;
                                            row["BaseAdminFeeL"] = 0;
                                            row["TearFees"] = 0;
                                            row["ManualAdjFees"] = 0;
                                            row["ExtConvCredit"] = 0;
                                            row["CountyFeeForFullFee"] = 0;
                                            row["EMSFee"] = 0;
                                            row["BackingPlateFee"] = 0;
                                            row["SafetyInsuranceFee"] = 0;
                                            row["HybridFee"] = 0;
                                            row["ElectricFee"] = 0;
                                            row["ACHDFee"] = 0;
                                            dtSummaryLedger.Rows.Add(row);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
                // The count is taken before the placeholder row below is added, so callers see 0
                // when nothing matched.
                totalCount = dtSummaryLedger.Rows.Count;

                // With no data rows, one row carrying only the office is added, so the exported
                // report still has a row to show. An office id of "O" is written as empty, and
                // officeID must be non-null because Equals is called on it.
                if (dtSummaryLedger.Rows.Count == 0)
                {
                    row = dtSummaryLedger.NewRow();

                    row["OFFICEIDL"] = officeID.Equals("O") ? string.Empty : officeID;
                    dtSummaryLedger.Rows.Add(row);
                }
                #region ---FeesInfoPROD Table-------

                // Exactly one totals row is written. The foreign totals for "EOD"/"EOU", "AUD" and
                // other types go into the three foreign columns, and the matching base totals go
                // into the next three.
                row2 = dtFeesInfoPROD.NewRow();
                row2["ForeignJurFeeDue"] = ForeignFeeEodEou;
                row2["ForeignJurCreditAmt"] = ForeignFeeAudit;
                row2["TotalForeignFees"] = ForeignFeeOther;


                row2["SpecialPermitFee"] = BaseFeeEodEou;
                row2["StickerPlateFee"] = BaseFeeAudit;
                row2["TearFee"] = BaseFeeOther;
                row2["TotalSuppFeeDue"] = TotaSupplementTransactionSupFee;


                row2["TotAdminFee"] = TotalAdminFee;
                // The county and county-state credit totals are combined into a single credit
                // column.
                row2["GACreditAmt"] = TotalCountyCredit + TotalCntyStateCredit;



                // AmtPdUsd holds only the invoice amounts added in the supplement branch; permit
                // and payment-plan rows add nothing to it.
                row2["AmtPaidUs"] = AmtPdUsd;

                dtFeesInfoPROD.Rows.Add(row2);



                #endregion

                #region   Export
                // IRP reports use the IRP template, and every other app type uses the CMV
                // template. Both write the same dataset to reportFilePath.
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(appType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.IRP))
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Utility.Standard.Util.Constants.Urls.CrystalRepots.DailyDetailLedgerReport, reportDataSet, string.Empty, string.Empty, reportFilePath, false, ExportFormatType.NoFormat, null, null);
                }
                else
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Utility.Standard.Util.Constants.Urls.CrystalRepots.DailyDetailLedgerReportCMV, reportDataSet, string.Empty, string.Empty, reportFilePath, false, ExportFormatType.NoFormat, null, null);
                }


                // The printer name is stored in the elecDelDetails member before printReport is
                // called.
                elecDelDetails = printerName;
                #endregion


                string displayString = string.Empty;
                // Report type "D" (ignoring case) gets the daily detail label, and any other value
                // gets the supplement fee label.
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(reportType, "D"))
                {
                    displayString = Utility.Standard.Resources.AppResources.lbldailydetailsuppfee;
                }
                else
                {
                    displayString = Utility.Standard.Resources.AppResources.lblSupplementFeeReport;
                }
                printReport(reportFilePath, displayString, context);






            }
            catch (Exception e)
            {
                // The full exception text is logged. The new exception keeps only the message in
                // its text and carries the original as its InnerException.
                logger.fatal("Exception in GenerateReport.GenerateDailyDetailLedgerReport():" + e);
                throw new Exception("Exception in GenerateReport.GenerateDailyDetailLedgerReport():" + e.Message, e);
            }
            finally
            {
            }
            // Reached only when no exception occurred, because the catch always rethrows.
            logger.debug("Exiting GenerateReport.GenerateDailyDetailLedgerReport()");

            // The path returned is the one built by getReportFileName, including its suffix and
            // user id, and the export step wrote the PDF there.
            return reportFilePath;
        }


    }
}
