/*
 * Builds a daily ledger PDF for IRP from supplement records fetched for a date range, payment
 * date, office and, for clerks, the clerk's own user id. Records are kept only when their office
 * matches a location from the location query service, then grouped by office and by last-updating
 * user. Each record makes two passes. The first turns base-jurisdiction and other Canadian fees
 * into a ledger row and, when the base fee is negative, a refund row. The second does the same for
 * US fees and stamps running office and grand totals on the ledger row. Both tables live in one
 * schema-built DataSet that is exported as a whole at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Ionic.Zip;
using IRPServiceLayer.Standard.Service;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Utility.Standard.Vo;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Unity;
using Fees;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns a two-element array: element 0 is the count of location-matched supplement
        /// records as text, and element 1 is the report file path. Any exception is logged and
        /// rethrown wrapped, so the caller gets no array on failure.
        /// </summary>
        public string[] GenerateDailyLedgerReport(DateTime paymentDate, String officeID, DateTime fromDate, DateTime toDate, Boolean isSummary, String ledgerReportOption, String appType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateDailyLedgerReport()");
            // Element 0 stays null and element 1 is never set if an exception is thrown before
            // they are assigned.
            string[] returnArray = new string[2];
            string path = ReportFolderPath.IRP.LegderDailyReport;
            // The file name is the folder, a fixed prefix, then today's date and the current time
            // to the second. For example, 14:05:09 on a given day gives "...IRP_DAILY_LEDGER"
            // followed by the date in yyyyMMdd form, "_140509". The helper then takes the PDF
            // suffix and the user id, which is an empty string when there is no context.
            string outputFilePath = path + "IRP_DAILY_LEDGER" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss");
            outputFilePath = appUtil.getReportFileName(outputFilePath, CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());
            try
            {
                // The export writes into this folder, so it must exist before the report is
                // produced.
                if (!Directory.Exists(path))  //If Directory (Folder) does not exists. Create it.
                {
                    Directory.CreateDirectory(path);
                }



                // The DataSet starts from the report XSD, which fixes the tables and column names
                // used below. A missing column name would throw when a row is indexed.
                var copyOfSchemaFile = new DataSet();
                copyOfSchemaFile.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));


                // An empty user id is passed to the query for every role except Clerk. For a
                // clerk, the clerk's own id is passed. The role compare is case-insensitive
                // because both sides are upper-cased.
                String clerkUserId = string.Empty;

                if (context.Role.ToUpper().Equals("Clerk".ToUpper()))
                {
                    clerkUserId = context.getUserId();
                }

                isSummary = true;

                // These doubles are report-wide running sums. They are never reset per office, so
                // each value stamped onto a row is the total of every row processed so far.
                double incomeOverPmtCad = 0.00;
                double incomeOverPmtCadTotal = 0.00;
                double taxAmntCad = 0.00;
                double taxAmntCadTotal = 0.00;
                double adminFeeCad = 0.00;
                double refundAmntUsdTotal = 0.00;
                double taxAmntRst = 0.00;
                double taxAmntRstTotal = 0.00;
                double taxAmnt8 = 0.00;
                double taxAmnt8Total = 0.00;
                double refundAmntCadTotal = 0.00;
                double refundAmntCad = 0.00;


                // These are report-wide running sums of the US refund-side columns. They are
                // copied onto each US ledger row.
                double HST8GrandTotal = 0;
                double AdminFeeGrandTotal = 0;
                double BaseIRPFeeGrandTotal = 0;
                double ForeignCAFeeGrandTotal = 0;



                // Both bounds are normalized before they reach the query and the printed date
                // labels.
                fromDate = StringUtil.ConvertToDateTime(fromDate);
                toDate = StringUtil.ConvertToDateTime(toDate);


                // These are the two schema tables the report reads. SummaryLedger holds the
                // positive (ledger) side and SummaryRefund holds the negative (refund) side.
                DataTable dt = copyOfSchemaFile.Tables["SummaryLedger"];
                DataTable refund = copyOfSchemaFile.Tables["SummaryRefund"];

                DataRow dr = null;
                DataRow refunddr = null;
                // The query receives the date range, the payment date, the clerk filter, the
                // office and the ledger option. The summary flag passed here is the one set above.
                List<LedgerSummaryDtoVO> LedgerSummaryDtoVO = _supplementDao.getAllsupplementforLedgerReport(fromDate, toDate, paymentDate, clerkUserId, officeID,true, isSummary, ledgerReportOption);
                List<LedgerSummaryDtoVO> duplicatedLedgerSummaryDtoVO = new List<LedgerSummaryDtoVO>();
                    // Locations come from the "F" list and are then narrowed to office types I, B
                    // and W.
                    List<CdLocationDto> cdLocationDto = _iCdLocationQueryService.getCdLocationDtoList("F");
                        cdLocationDto = cdLocationDto.Where(a => a.OffType == "I" || a.OffType == "B" || a.OffType =="W").ToList();
                // A record is added once for every location whose LocId text equals its OfficeId.
                // A record with no match is dropped, and a record matching two locations is added
                // twice.
                foreach (LedgerSummaryDtoVO a in LedgerSummaryDtoVO)
                {
                    foreach (CdLocationDto b in cdLocationDto)
                    {
                        if (a.OfficeId == b.LocId.ToString())
                        {
                            duplicatedLedgerSummaryDtoVO.Add(a);
                        }

                    }
                }
                // The count goes out even when it is zero. That zero case is handled by the else
                // branch below.
                returnArray[0] = duplicatedLedgerSummaryDtoVO.Count.ToString();
                if (duplicatedLedgerSummaryDtoVO.Count > 0)
                {
                    // Records are grouped by office. Inside each office they are regrouped by
                    // LastUpdUserid, so rows come out office by office and then user by user.
                    var Office_IDS = duplicatedLedgerSummaryDtoVO.ToList().GroupBy(y => y.OfficeId).ToList();

                    foreach (IGrouping<string, LedgerSummaryDtoVO> office_IDS in Office_IDS)
                    {
                        // These office totals restart for each office and are summed from the US
                        // rows. Each US ledger row carries the totals reached so far, so the last
                        // row of an office holds the office's full figures.
                        double officeIDTotalForeignUSFeeL = 0;
                        double officeIDTotalNSFUSL = 0;
                        double officeIDTotalUSRoundingAdjUSL = 0;
                        double officeIDTotalRefundAmtUSL = 0;

                        double officeIDTotalForeignUSFeeD = 0;
                        double officeIDTotalNSFUSD = 0;
                        double officeIDTotalUSRoundingAdjUSD = 0;
                        double officeIDTotalRefundAmtUSD = 0;

                        // These are office totals for the Canadian refund rows. They grow during
                        // the first pass and are only written out on US ledger rows in the second
                        // pass.
                        double officeIDTotalBaseIrpFeeD = 0;
                        double officeIDTotalForeignCAFeeD = 0;
                        double officeIDTotalBaseAdminFeeD = 0;
                        double officeIDTotalHST1D = 0;
                        double officeIDTotalHST8D = 0;
                        double officeIDTotalRSTD = 0;
                        double officeIDTotalRefundAmtD = 0;

                        // This holds the office's records again, filtered by key. Its order is the
                        // order in which the records arrived from the location match.
                        var Users = duplicatedLedgerSummaryDtoVO.ToList().Where(y => y.OfficeId.Equals(office_IDS.Key)).ToList();
                        // Each distinct user in the office makes one round of the two passes
                        // below.
                        var distUsers = Users.ToList().GroupBy(y => y.LastUpdUserid).ToList();

                        foreach (IGrouping<string, LedgerSummaryDtoVO> user in distUsers)
                        {
                            // This user's records drive both passes. The first pass adds all of
                            // the Canadian rows, then the second pass adds all of the US rows.
                            var loopApplicantTravelDoc = Users.ToList().Where(y => y.LastUpdUserid.Equals(user.Key)).ToList();
                            foreach (LedgerSummaryDtoVO users in loopApplicantTravelDoc)
                            {

                                // These amounts are per record and start at zero. When a record
                                // has no fee rows, every fee stays zero and its rows show zeros.
                                decimal HST1 = 0;
                                decimal HST8 = 0;
                                decimal RST = 0;
                                decimal DFC = 0;
                                decimal ERT = 0;
                                decimal NSAHST = 0;
                                decimal NSARST = 0;
                                decimal NSA = 0;
                                decimal BaseAdminFee = 0;
                                decimal totalRstetc = 0;
                                decimal PXF = 0;
                                decimal LVR = 0;
                                decimal LPP = 0;
                                decimal DenialFee = 0;
                                decimal RPT = 0;
                                decimal RCC = 0;
                                decimal NSC = 0;
                                decimal RTN = 0;
                                decimal CAB = 0;
                                decimal roundAdjustBaseCA = 0;
                                decimal RTG = 0;
                                decimal LRR = 0;
                                decimal IRP = 0;
                                decimal fpurator = 0;
                                decimal fpurate = 0;
                                decimal fpura = 0;
                                decimal totalBaseCAfeeRSTCA = 0;

                                // Vehicle fee lines for the account, fleet, expiry year and month,
                                // and supplement number feed the base and foreign Canadian fees
                                // below.
                                VehicleFeeDto[] vehicleFeeDtoArray = _vehicleFeeDao.getVehiclesFees(users.AccountNbr, users.FltNbr, users.FltExpCcyy, users.FltExpMm, users.SuppNbr);

                                // Supplement admin fees are looked up by the same five keys and
                                // split by AdmFeeType further down.
                                List<SuppFeeDto> suppFeeDtoList = _suppFeeDao.getSuppFeeFor(users.AccountNbr, users.FltNbr, users.FltExpCcyy, users.FltExpMm, users.SuppNbr);
                                    // The invoice is matched by invoice number and account. Its
                                    // Canadian adjustment amount is added into the admin fee
                                    // total. With no invoice, the adjustment stays zero.
                                    EntInvoiceDto entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(users.InvoiceNbr, users.AccountNbr);
                                decimal RoundingAdjustment = 0;
                                if (entInvoiceDto != null)
                                {
                                    RoundingAdjustment = entInvoiceDto.InvoiceAdjAmtCad;
                                }
                                // With no fee rows, every admin amount, totalRstetc and
                                // roundAdjustBaseCA keep their zero defaults.
                                if (suppFeeDtoList.Count > 0)
                                {
                                    // Each variable sums AdmFeeM over one fee type, and a type
                                    // with no rows sums to zero. The mapping is exactly as
                                    // written: DFC takes "NSF", ERT takes "DFC", NSAHST takes
                                    // "TLL" and NSARST takes "NSA".
                                    HST1 = suppFeeDtoList.Where(y => y.AdmFeeType == "01H").Sum(x => x.AdmFeeM);
                                    HST8 = suppFeeDtoList.Where(y => y.AdmFeeType == "08H").Sum(x => x.AdmFeeM);
                                    RST = suppFeeDtoList.Where(y => y.AdmFeeType == "RST").Sum(x => x.AdmFeeM);
                                    DFC = suppFeeDtoList.Where(y => y.AdmFeeType == "NSF").Sum(x => x.AdmFeeM);
                                    ERT = suppFeeDtoList.Where(y => y.AdmFeeType == "DFC").Sum(x => x.AdmFeeM);
                                    NSAHST = suppFeeDtoList.Where(y => y.AdmFeeType == "TLL").Sum(x => x.AdmFeeM);
                                    BaseAdminFee = suppFeeDtoList.Where(y => y.AdmFeeType == "ADM").Sum(x => x.AdmFeeM);
                                    NSARST = suppFeeDtoList.Where(y => y.AdmFeeType == "NSA").Sum(x => x.AdmFeeM);
                                    DenialFee = suppFeeDtoList.Where(y => y.AdmFeeType == "NSP").Sum(x => x.AdmFeeM);
                                    // NSA combines the "NSA" and "NSP" amounts and is written to
                                    // the NSFAdmin column.
                                    NSA = NSARST + DenialFee;
                                    CAB = suppFeeDtoList.Where(y => y.AdmFeeType == "CAB").Sum(x => x.AdmFeeM);
                                    RTG = suppFeeDtoList.Where(y => y.AdmFeeType == "RTG").Sum(x => x.AdmFeeM);
                                    // RTG ends up as the sum of the "RTG" and "RTN" amounts, while
                                    // the RTN variable takes the "VRE" amount.
                                    RTG = RTG + suppFeeDtoList.Where(y => y.AdmFeeType == "RTN").Sum(x => x.AdmFeeM);
                                    RTN = suppFeeDtoList.Where(y => y.AdmFeeType == "VRE").Sum(x => x.AdmFeeM);
                                    PXF = suppFeeDtoList.Where(y => y.AdmFeeType == "PXF").Sum(x => x.AdmFeeM);
                                    LVR = suppFeeDtoList.Where(y => y.AdmFeeType == "LVR").Sum(x => x.AdmFeeM);
                                    LPP = suppFeeDtoList.Where(y => y.AdmFeeType == "LPP").Sum(x => x.AdmFeeM);
                                    RPT = suppFeeDtoList.Where(y => y.AdmFeeType == "RPT").Sum(x => x.AdmFeeM);
                                    RCC = suppFeeDtoList.Where(y => y.AdmFeeType == "RCC").Sum(x => x.AdmFeeM);
                                    NSC = suppFeeDtoList.Where(y => y.AdmFeeType == "NSC").Sum(x => x.AdmFeeM);
                                    LRR = suppFeeDtoList.Where(y => y.AdmFeeType == "LRR").Sum(x => x.AdmFeeM);



                                    // The admin group sums ADM, CAB, RTG (which already includes
                                    // "RTN"), RCC, RTN (the "VRE" amount), PXF, LVR, LPP, RPT, NSC
                                    // and LRR.
                                    totalRstetc = BaseAdminFee + CAB + RTG + RCC + RTN + PXF + LVR + LPP + RPT + NSC + LRR;
                                    // Every fee type not in this list is swept into one remainder.
                                    // A new fee type therefore lands in the admin column unless it
                                    // is added to the list and to a variable above.
                                    roundAdjustBaseCA = suppFeeDtoList.Where(y => !StringUtil.equalsIgnoreCaseOr(y.AdmFeeType, "01H", "08H", "RST", "NSF", "DFC", "TLL", "ADM", "NSA", "NSP", "CAB", "RTG", "RTN", "VRE", "PXF", "LVR", "LPP", "RPT", "RCC", "NSC", "LRR")).Sum(x => x.AdmFeeM);
                                }

                                // The admin column is the remainder plus the admin group plus the
                                // invoice adjustment, floored at zero. For example, 5 + 40 + (-50)
                                // = -5 is shown as 0, while 5 + 40 + 10 = 55 is shown as 55.
                                decimal totalRoundAdjustBaseCAandRSTC = (roundAdjustBaseCA + totalRstetc + RoundingAdjustment) >= decimal.Zero ? (roundAdjustBaseCA + totalRstetc + RoundingAdjustment) : decimal.Zero;
                                // With no vehicle fee lines, IRP and fpurate stay zero, so no
                                // Canadian refund row is made for the record.
                                if (vehicleFeeDtoArray.Length != 0)
                                {
                                    // The base fee is the net of IrpFeeM minus CreditM over lines
                                    // whose jurisdiction equals the configured base jurisdiction.
                                    // For example, 300 - 350 gives -50.
                                    IRP = vehicleFeeDtoArray.ToList().Where(y => y.getJur().Equals(utilSettings.BaseJuris)).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();

                                    if (IRP > 0)
                                    {
                                        fpurator = IRP;
                                    }
                                    // The foreign Canadian fee nets the lines whose jurisdiction
                                    // maps to country code "CA" but is not the base jurisdiction.
                                    // Like fpurator, fpura only takes the value when it is
                                    // positive.
                                    fpurate = vehicleFeeDtoArray.Where(y => appUtil.getCountryCode(y.getJur()).Equals("CA")).Where(y => !y.getJur().Equals(utilSettings.BaseJuris)).Select(y => y.IrpFeeM - y.CreditM).Sum();
                                    if (fpurate > 0)
                                    {
                                        fpura = fpurate;
                                    }
                                }
                                // A Canadian refund row is written only when the net base fee is
                                // negative. A negative foreign Canadian fee alone does not produce
                                // one.
                                if (IRP < 0)
                                {

                                    // The refund total adds the base fee to the floored admin
                                    // column and the NSF, DFC and TLL amounts. For example, -50 +
                                    // 0 + 10 + 0 + 0 = -40, which becomes a RefundAmountCAD of 40.
                                    totalBaseCAfeeRSTCA = IRP + totalRoundAdjustBaseCAandRSTC + DFC + ERT + NSAHST;
                                    refunddr = refund.NewRow();
                                    refunddr["OFFICEIDD"] = office_IDS.Key;
                                    // The base fee and the HST and RST columns keep their negative
                                    // sign on the refund row. ForeignCAFeeD and RefundAmountCAD
                                    // are flipped to positive.
                                    refunddr["BaseIRPFeeD"] = IRP < decimal.Zero ? IRP : decimal.Zero;
                                    // A negative foreign Canadian net such as -25 is shown as 25
                                    // here. A positive net is shown as 0.
                                    refunddr["ForeignCAFeeD"] = fpurate < decimal.Zero ? (decimal.MinusOne * fpurate) : decimal.Zero;
                                    refunddr["BaseAdminFeeD"] = totalRoundAdjustBaseCAandRSTC < decimal.Zero ? decimal.Zero : totalRoundAdjustBaseCAandRSTC;
                                    refunddr["HST1D"] = HST1 < decimal.Zero ? HST1 : decimal.Zero;
                                    refunddr["HST8D"] = HST8 < decimal.Zero ? HST8 : decimal.Zero;
                                    refunddr["RSTD"] = RST < decimal.Zero ? RST : decimal.Zero;
                                    refunddr["DenialFeeD"] = DFC < decimal.Zero ? decimal.Zero : DFC;
                                    refunddr["DFCCD"] = ERT < decimal.Zero ? decimal.Zero : ERT;
                                    refunddr["ETR407D"] = NSAHST < decimal.Zero ? decimal.Zero : NSAHST;
                                    refunddr["RefundAmountCAD"] = totalBaseCAfeeRSTCA < decimal.Zero ? (decimal.MinusOne * totalBaseCAfeeRSTCA) : decimal.Zero;
                                    refunddr["UserIdD"] = user.Key;
                                    refunddr["JUR1"] = "CA";
                                    refunddr["AccountNoD"] = users.AccountNbr;
                                    refunddr["FleetNoD"] = users.FltNbr.ToString("000");
                                    refunddr["SuppNoD"] = users.SuppNbr;
                                    refunddr["SuppTypeD"] = users.SupType;
                                    refunddr["FExpMYD"] = users.FltExpMm.ToString() + "/" + users.FltExpCcyy.ToString();

                                    refund.Rows.Add(refunddr);
                                    // Values are read back from the row just filled, so the totals
                                    // use the same clamped and sign-flipped figures that the
                                    // report shows. These report-wide sums later appear as the
                                    // Grnd columns on US ledger rows.
                                    refundAmntCad = refundAmntCad + Convert.ToDouble(refunddr["BaseIRPFeeD"].ToString());
                                    taxAmntCad = taxAmntCad + Convert.ToDouble(refunddr["ForeignCAFeeD"].ToString());


                                    adminFeeCad = adminFeeCad + Convert.ToDouble(refunddr["BaseAdminFeeD"].ToString());
                                    taxAmnt8 = taxAmnt8 + Convert.ToDouble(refunddr["HST1D"].ToString());
                                    taxAmntRst = taxAmntRst + Convert.ToDouble(refunddr["HST8D"].ToString());
                                    taxAmntRstTotal = taxAmntRstTotal + Convert.ToDouble(refunddr["RSTD"].ToString());
                                    refundAmntCadTotal = refundAmntCadTotal + Convert.ToDouble(refunddr["RefundAmountCAD"].ToString());

                                    // The office refund totals use the same row values and are
                                    // stamped onto this office's US ledger rows in the second
                                    // pass.
                                    officeIDTotalBaseIrpFeeD = officeIDTotalBaseIrpFeeD + Convert.ToDouble(refunddr["BaseIRPFeeD"].ToString());
                                    officeIDTotalForeignCAFeeD = officeIDTotalForeignCAFeeD + Convert.ToDouble(refunddr["ForeignCAFeeD"].ToString());
                                    officeIDTotalBaseAdminFeeD = officeIDTotalBaseAdminFeeD + Convert.ToDouble(refunddr["BaseAdminFeeD"].ToString());
                                    officeIDTotalHST1D = officeIDTotalHST1D + Convert.ToDouble(refunddr["HST1D"].ToString());
                                    officeIDTotalHST8D = officeIDTotalHST8D + Convert.ToDouble(refunddr["HST8D"].ToString());
                                    officeIDTotalRSTD = officeIDTotalRSTD + Convert.ToDouble(refunddr["RSTD"].ToString());
                                    officeIDTotalRefundAmtD = officeIDTotalRefundAmtD + Convert.ToDouble(refunddr["RefundAmountCAD"].ToString());

                                }

                                // One Canadian ledger row is added for every record, whether or
                                // not a refund row was made.
                                dr = dt.NewRow();
                                dr["OFFICEIDL"] = office_IDS.Key;
                                // Negative amounts show as zero on the ledger side. Only positive
                                // base and foreign fees were copied into fpurator and fpura, so
                                // those columns are zero or positive.
                                dr["BaseIRPFeeL"] = fpurator < decimal.Zero ? decimal.Zero : fpurator;
                                dr["ForeignCAFeeL"] = fpura < decimal.Zero ? decimal.Zero : fpura;
                                dr["BaseAdminFeeL"] = totalRoundAdjustBaseCAandRSTC < decimal.Zero ? decimal.Zero : totalRoundAdjustBaseCAandRSTC;
                                dr["HST1L"] = HST1 < decimal.Zero ? decimal.Zero : HST1;
                                dr["HST8L"] = HST8 < decimal.Zero ? decimal.Zero : HST8;
                                dr["RSTL"] = RST < decimal.Zero ? decimal.Zero : RST;
                                dr["DenialFeeL"] = DFC < decimal.Zero ? decimal.Zero : DFC;
                                dr["DFCCL"] = ERT < decimal.Zero ? decimal.Zero : ERT;
                                dr["ETR407L"] = NSAHST < decimal.Zero ? decimal.Zero : NSAHST;
                                dr["RefundAmountCAL"] = incomeOverPmtCad < 0 ? 0 : incomeOverPmtCad;
                                dr["UserIdL"] = user.Key;
                                dr["FromDateL"] = StringUtil.DateToString(fromDate); ;
                                dr["ToDateL"] = StringUtil.DateToString(toDate);
                                dr["JUR0"] = "CA";
                                dr["NSFAdmin"] = NSA;
                                dr["AccountNoL"] = users.AccountNbr;
                                dr["FleetNoL"] = users.FltNbr.ToString("000");
                                dr["SuppNoL"] = users.SuppNbr;
                                dr["SuppTypeL"] = users.SupType;
                                dr["FExpMYL"] = users.FltExpMm.ToString() + "/" + users.FltExpCcyy.ToString();
                                // This stamps the report-wide base refund sum as it stands after
                                // this record, not the final figure.
                                dr["GrndRefBaseIRPFeeCA"] = refundAmntCad;
                                // The default DateTime value means no single payment date was
                                // chosen, so the range is printed as "from To to".
                                if(paymentDate==DateTime.MinValue)
                                    dr["PaymentDateL"] = StringUtil.DateToString(fromDate) + " To "+ StringUtil.DateToString(toDate);
                                else
                                dr["PaymentDateL"] = StringUtil.DateToString(paymentDate); ;
                                dt.Rows.Add(dr);
                            }

                            // The second pass fetches vehicle fees and the invoice again for the
                            // same records. It then builds one US refund row and one US ledger row
                            // per record.
                            foreach (LedgerSummaryDtoVO usersUs in loopApplicantTravelDoc)
                            {
                                // The US net, the positive-only adjustment, the signed adjustment
                                // and the NSF sum all start at zero for each record.
                                decimal totalFPUSOthan = 0;
                                decimal _usRoundingAdjustment = 0;
                                decimal _roundingAdjustment = 0;

                                decimal _nsfPerDistinctAccountType = 0;

                                // The same vehicle fee lines are fetched again, this time to net
                                // the US jurisdictions.
                                VehicleFeeDto[] _vehicleFeeDtoArray
                                    = _vehicleFeeDao.getVehiclesFees(usersUs.AccountNbr, usersUs.FltNbr, usersUs.FltExpCcyy, usersUs.FltExpMm, usersUs.SuppNbr);

                                // US-dollar supplement fees are fetched for fee type "NSF" only.
                                // The sum below filters on "NSF" again.
                                List<McsIrSupFeeUsdDto> mcsIrSupFeeUsdDtos
                                    = _iMcsIrSuppFeeUsdDao
                                        .getMcsIrSupFeeUsdDtos(usersUs.AccountNbr, "NSF", usersUs.FltExpCcyy, usersUs.FltExpMm, usersUs.FltNbr, usersUs.SuppNbr);
                                EntInvoiceDto _entInvoiceDto = _entInvoiceDao
                                                            .getEntInvoiceForCANandInvoiceNbr(usersUs.InvoiceNbr, usersUs.AccountNbr);

                                // With no invoice, both US adjustments stay zero. The ledger
                                // column shows only a positive adjustment; the refund column
                                // shows only a negative one.
                                if (_entInvoiceDto != null)
                                {
                                    _roundingAdjustment = _entInvoiceDto.InvoiceAdjAmtUsd;
                                    if (_roundingAdjustment > decimal.Zero)
                                    {
                                        _usRoundingAdjustment = _roundingAdjustment;
                                    }
                                }

                                // With no rows the NSF amount stays zero, and a negative sum
                                // appears only on the refund row.
                                if (mcsIrSupFeeUsdDtos.Count > 0)
                                {
                                    _nsfPerDistinctAccountType = mcsIrSupFeeUsdDtos.Where(y => y.AdmFeeType == "NSF").Sum(x => x.AdmFeeM);
                                }
                                // With no vehicle lines, the US net stays zero and both US fee
                                // columns show zero.
                                if (_vehicleFeeDtoArray.Length != 0)
                                {

                                    // This nets IrpFeeM minus CreditM over every line whose
                                    // jurisdiction maps to country code "US".
                                    totalFPUSOthan = _vehicleFeeDtoArray.Where(y => appUtil.getCountryCode(y.getJur()).Equals("US")).Select(y => y.IrpFeeM - y.CreditM).Sum();
                                }

                                // In this pass the names are swapped: dr holds the SummaryRefund
                                // row and refunddr holds the SummaryLedger row.
                                dr = refund.NewRow();
                                dr["OFFICEIDD"] = office_IDS.Key;
                                // A negative US net such as -80 shows as -80 in ForeignUSFeeD and
                                // as 80 in RefundAmtUSD. A positive net leaves both at zero.
                                dr["ForeignUSFeeD"] = totalFPUSOthan < decimal.Zero ? totalFPUSOthan : decimal.Zero;
                                dr["USRoundingAdjD"] = _roundingAdjustment < decimal.Zero ? _roundingAdjustment : decimal.Zero;
                                dr["RefundAmtUSD"] = totalFPUSOthan < decimal.Zero ? (decimal.MinusOne * totalFPUSOthan) : decimal.Zero;
                                dr["UserIdD"] = user.Key;
                                dr["NSFUSD"] = _nsfPerDistinctAccountType < decimal.Zero ? _nsfPerDistinctAccountType : decimal.Zero;
                                dr["JUR1"] = "US";
                                dr["AccountNoD"] = usersUs.AccountNbr;
                                dr["FleetNoD"] = usersUs.FltNbr.ToString("000");
                                dr["SuppNoD"] = usersUs.SuppNbr;
                                dr["SuppTypeD"] = usersUs.SupType;
                                dr["FExpMYD"] = usersUs.FltExpMm.ToString() + "/" + usersUs.FltExpCcyy.ToString();
                                refund.Rows.Add(dr);

                                // The US ledger row takes the positive side and carries every
                                // running total, both report-wide and per office.
                                refunddr = dt.NewRow();
                                refunddr["OFFICEIDL"] = office_IDS.Key;
                                refunddr["ForeignUSFeeL"] = totalFPUSOthan < decimal.Zero ? decimal.Zero : totalFPUSOthan;
                                // This uses the positive-only adjustment, so a negative invoice
                                // adjustment shows as 0 here.
                                refunddr["USRoundingAdjL"] = _usRoundingAdjustment;
                                
                                // RefundAmtUSL uses the same flipped value as RefundAmtUSD. A
                                // negative US net such as -80 shows as 80 on both rows.
                                refunddr["RefundAmtUSL"] = totalFPUSOthan < decimal.Zero ? (decimal.MinusOne * totalFPUSOthan) : decimal.Zero;
                                refunddr["UserIdL"] = user.Key;
                                refunddr["FromDateL"] = StringUtil.DateToString(fromDate); ;
                                refunddr["ToDateL"] = StringUtil.DateToString(toDate);
                                refunddr["JUR0"] = "US";
                                refunddr["NSFUSL"] = _nsfPerDistinctAccountType < decimal.Zero ? decimal.Zero : _nsfPerDistinctAccountType;
                                refunddr["AccountNoL"] = usersUs.AccountNbr;
                                refunddr["FleetNoL"] = usersUs.FltNbr.ToString("000");
                                refunddr["SuppNoL"] = usersUs.SuppNbr;
                                refunddr["SuppTypeL"] = usersUs.SupType;
                                refunddr["FExpMYL"] = usersUs.FltExpMm.ToString() + "/" + usersUs.FltExpCcyy.ToString();
                                // These US report-wide sums add the ledger row's values. They are
                                // never reset, so later offices include earlier offices' amounts.
                                taxAmnt8Total = taxAmnt8Total + Convert.ToDouble(refunddr["ForeignUSFeeL"].ToString());

                                taxAmntCadTotal = taxAmntCadTotal + Convert.ToDouble(refunddr["NSFUSL"].ToString());


                                incomeOverPmtCadTotal = incomeOverPmtCadTotal + Convert.ToDouble(refunddr["USRoundingAdjL"].ToString());
                                refundAmntUsdTotal = refundAmntUsdTotal + Convert.ToDouble(refunddr["RefundAmtUSL"].ToString());
                                // These four sums add the US refund row's negative and flipped
                                // values. They are read from dr, which holds the refund row in
                                // this pass.
                                HST8GrandTotal = HST8GrandTotal + Convert.ToDouble(dr["ForeignUSFeeD"].ToString());
                                AdminFeeGrandTotal = AdminFeeGrandTotal + Convert.ToDouble(dr["NSFUSD"].ToString());
                                BaseIRPFeeGrandTotal = BaseIRPFeeGrandTotal + Convert.ToDouble(dr["USRoundingAdjD"].ToString());
                                ForeignCAFeeGrandTotal = ForeignCAFeeGrandTotal + Convert.ToDouble(dr["RefundAmtUSD"].ToString());


                                // The four report-wide sums of the US ledger columns are stamped
                                // with their values after this record, so the last US ledger row
                                // holds the final figures.
                                refunddr["GrndOffToForeignFeeUS"] = taxAmnt8Total;
                                refunddr["GrndOffTotNSFUS"] = taxAmntCadTotal;
                                refunddr["GrndOffTotUSRoundAdjUS"] = incomeOverPmtCadTotal;
                                refunddr["GrndOffTotRefAmtUS"] = refundAmntUsdTotal;


                                // The Canadian report-wide refund sums are copied as well. They
                                // reflect every first-pass record processed so far, including
                                // those of earlier users and offices.
                                refunddr["GrndRefToForeignFeeUS"] = HST8GrandTotal;
                                refunddr["GrndRefTotNSFUS"] = AdminFeeGrandTotal;
                                refunddr["GrndRefTotUSRoundAdjUS"] = BaseIRPFeeGrandTotal;
                                refunddr["GrndRefTotRefAmtUS"] = ForeignCAFeeGrandTotal;
                                refunddr["GrndRefBaseIRPFeeCA"] = refundAmntCad;
                                refunddr["GrndRefforeginCAFeesCA"] = taxAmntCad;
                                refunddr["GrndRefBaseAdminFeeCA"] = adminFeeCad;
                                refunddr["GrndRefHST1CA"] = taxAmnt8;
                                refunddr["GrndRefHST8CA"] = taxAmntRst;
                                refunddr["GrndRefRSTCA"] = taxAmntRstTotal;
                                refunddr["GrndRefAmountCA"] = refundAmntCadTotal;


                                // The office US totals grow here and are written onto the same row
                                // right after. The Canadian office refund totals were filled in
                                // the first pass.
                                officeIDTotalForeignUSFeeL = officeIDTotalForeignUSFeeL + Convert.ToDouble(refunddr["ForeignUSFeeL"].ToString());
                                officeIDTotalNSFUSL = officeIDTotalNSFUSL + Convert.ToDouble(refunddr["NSFUSL"].ToString());
                                officeIDTotalUSRoundingAdjUSL = officeIDTotalUSRoundingAdjUSL + Convert.ToDouble(refunddr["USRoundingAdjL"].ToString());
                                officeIDTotalRefundAmtUSL = officeIDTotalRefundAmtUSL + Convert.ToDouble(refunddr["RefundAmtUSL"].ToString());

                                officeIDTotalForeignUSFeeD = officeIDTotalForeignUSFeeD + Convert.ToDouble(dr["ForeignUSFeeD"].ToString());
                                officeIDTotalNSFUSD = officeIDTotalNSFUSD + Convert.ToDouble(dr["NSFUSD"].ToString());
                                officeIDTotalUSRoundingAdjUSD = officeIDTotalUSRoundingAdjUSD + Convert.ToDouble(dr["USRoundingAdjD"].ToString());
                                officeIDTotalRefundAmtUSD = officeIDTotalRefundAmtUSD + Convert.ToDouble(dr["RefundAmtUSD"].ToString());


                                // Because these are cumulative within the office, the office's
                                // last US ledger row carries its complete totals.
                                refunddr["OffTotForeignUSFeeL"] = officeIDTotalForeignUSFeeL;
                                refunddr["OffTotNSFUSL"] = officeIDTotalNSFUSL;
                                refunddr["OffTotUSRoundingAdjUSL"] = officeIDTotalUSRoundingAdjUSL;
                                refunddr["OffTotUSRefundAmtL"] = officeIDTotalRefundAmtUSL;

                                refunddr["OffTotForeignUSFeeD"] = officeIDTotalForeignUSFeeD;
                                refunddr["OffTotNSFUSD"] = officeIDTotalNSFUSD;
                                refunddr["OffTotUSRoundingAdjUSD"] = officeIDTotalUSRoundingAdjUSD;
                                refunddr["OffTotUSRefundAmtD"] = officeIDTotalRefundAmtUSD;


                                // Only refund rows from users already processed in this office are
                                // included. The last user's first pass always runs before its US
                                // rows, so the office's final row covers all of them.
                                refunddr["OffTotBaseIrpFeeD"] = officeIDTotalBaseIrpFeeD;
                                refunddr["OffTotForeignCAFeeD"] = officeIDTotalForeignCAFeeD;
                                refunddr["OffTotBaseAdminFeeD"] = officeIDTotalBaseAdminFeeD;
                                refunddr["OffTotHST1D"] = officeIDTotalHST1D;
                                refunddr["OffTotHST8D"] = officeIDTotalHST8D;
                                refunddr["OffTotRSTD"] = officeIDTotalRSTD;
                                refunddr["OffTotRefundAmtD"] = officeIDTotalRefundAmtD;

                                // This row is added last, after all of its total columns have been
                                // set.
                                dt.Rows.Add(refunddr);

                            }

                        }

                    }
                }
                else
                {
                    // When no records match, one blank refund row and one ledger row with only the
                    // date label and office are added, so the report still has rows to print.
                    refunddr = refund.NewRow();
                    refund.Rows.Add(refunddr);

                    dr = dt.NewRow();
                    if (paymentDate == DateTime.MinValue)
                        dr["PaymentDateL"] = StringUtil.DateToString(fromDate) + " To " + StringUtil.DateToString(toDate);
                    else
                        dr["PaymentDateL"] = StringUtil.DateToString(paymentDate);
                    ;
                    // An office id of "O" is shown as blank. Any other value is printed as given.
                    dr["OFFICEIDL"] = officeID.Equals("O") ? string.Empty : officeID;
                    dt.Rows.Add(dr);
                }

                // The export runs only when appType equals "IRP", ignoring case. It renders the
                // whole DataSet, both tables, into the output file path.
                if (StringUtil.equalsIgnoreCase(appType, "IRP"))
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.DailyLedgerReport, copyOfSchemaFile, string.Empty, string.Empty, outputFilePath, true);
                }
                
                // The path is returned whether or not the export ran.
                returnArray[1] = outputFilePath;
            }
            catch (Exception e)
            {
                // The full exception is logged. The rethrown exception keeps only the message in
                // its text, and the original is kept as the inner exception.
                logger.fatal("Exception in GenerateReport.GenerateDailyLedgerReport():" + e);
                throw new Exception("Exception in GenerateReport.GenerateDailyLedgerReport():" + e.Message, e);

            }
            finally
            {
            }

            logger.debug("Exiting GenerateReport.GenerateDailyLedgerReport()");
            // This is reached only without an exception. Element 0 holds the match count and
            // element 1 holds the report path.
            return returnArray;
        }
    }
}
