/*
 * Builds the IRP summary ledger PDF for one payment date or date range and returns the number of
 * matching supplements and the PDF path. The supplement DAO supplies the supplements. Only those
 * whose office is an I, B or W location are kept. They are grouped by office and then by
 * last-updating user. For each group the method reads vehicle fees, supplement fees and invoice
 * adjustments and splits each amount by sign. Positive parts go to the SummaryLedger table and
 * negative parts to the SummaryRefund table, with one CA pass and one US pass. The DataSet, whose
 * schema comes from CrystalReport.xsd, is then exported to PDF through the Crystal report.
 */
using System;
using Utility.Standard.Util;
using IRPDataLayer.Standard.Dao;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using System.Linq;
using Utility.Standard.Dto.IRP;
using System.Data;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns a two-element array: element 0 is the count of kept supplements as a string,
        /// element 1 is the written PDF path; any failure is rethrown as a wrapped Exception, so
        /// callers never receive a half-filled array.
        /// </summary>
        public string[] GenerateSummaryDailyRecieptReport(DateTime paymentDate, string officeID, DateTime fromDate, DateTime toDate, Boolean isSummary, string ledgerReportOption, string appType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateSummaryDailyRecieptReport()");
            var paths = new string[2];
            string filepath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.LegderSummaryReport;
            // The name combines the ledger report folder, a fixed prefix and the current date and
            // time to the second, so two runs in the same second start from the same base name
            // before appUtil adjusts it.
            string filename = filepath + "IRP_SUMMARY_LEDGER" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss");
            // A null UserId is passed as an empty string so the name builder always receives a
            // non-null user value along with the PDF suffix.
            filename = appUtil.getReportFileName(filename, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
            try
            {
                // The export writes into this folder, so it is created on first use.
                if (!System.IO.Directory.Exists(filepath))
                {
                    System.IO.Directory.CreateDirectory(filepath);
                }

                var ds = new DataSet();
                // The schema defines the SummaryLedger and SummaryRefund tables and their columns;
                // every column name written below must exist in this xsd or the assignment throws.
                ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                string userID = string.Empty;

                // The role check upper-cases both sides, so any casing of Clerk limits the query
                // to the clerk's own user id; other roles pass an empty userID.
                if (context.Role.ToUpper().Equals("Clerk".ToUpper()))
                {
                    userID = context.getUserId();
                }

                isSummary = true;

                // These double totals are declared outside every loop, so they run across all
                // offices and users of the report, not per group.
                double RefundAmountL = 0.00;
                double BaseIRPTotalR_L = 0.00;
                double ForeginCAFeesR_L = 0.00;
                double BaseAdminFeeR_L = 0.00;
                double HST01R_L = 0.00;
                double HST08R_L = 0.00;
                double RSTR_L = 0.00;
                double RefundAmountR_L = 0.00;
                double ForeignUSFeeOffer_L = 0;
                double NSFRoundOffer_L = 0;
                double USRoundingAdjOffer_L = 0;
                double RefundAmtUSOffer_L = 0;
                double ForeignUSFeeRef_L = 0;
                double NSFRoundRef_L = 0;
                double USRoundingAdjRef_L = 0;
                double RefundAmtUSRef_L = 0;

                fromDate = StringUtil.ConvertToDateTime(fromDate); // Currently added to avoind the nullable
                toDate = StringUtil.ConvertToDateTime(toDate); // Currently added to avoind the nullable
                var dt1 = ds.Tables["SummaryLedger"];
                var dt = ds.Tables["SummaryRefund"];
                

                // The query receives the original fromDate and toDate together with paymentDate,
                // before the dates are replaced below.
                var supplementLSDtos = _supplementDao.
                    getAllsupplementforLedgerReport(fromDate, toDate, paymentDate, userID, officeID, true, isSummary, ledgerReportOption);
                // When a payment date is given, it overwrites both range ends after the query, so
                // every FromDateL and ToDateL printed on the report shows that single day.
                if (paymentDate != DateTime.MinValue)
                {
                    fromDate = paymentDate;
                    toDate = paymentDate;
                }

                List<LedgerSummaryDtoVO> ledgerSummaryDtoVOFinal = new List<LedgerSummaryDtoVO>();
                // Location list entries are narrowed to office types I, B and W; supplements from
                // any other office are dropped from the report.
                var cdLocationDtos = _iCdLocationQueryService.getCdLocationDtoList("F");
                cdLocationDtos = cdLocationDtos.Where(a => a.OffType == "I" || a.OffType == "B" || a.OffType == "W").
                                    ToList();

                // Membership is tested by comparing the supplement's OfficeId with each location's
                // LocId as a string, and the supplement is added once for every location that
                // matches.
                foreach (LedgerSummaryDtoVO ledgerSummaryDtoVO in supplementLSDtos)
                {
                    foreach (var cdLocationDto in cdLocationDtos)
                    {
                        if (ledgerSummaryDtoVO.OfficeId == cdLocationDto.LocId.ToString())
                        { ledgerSummaryDtoVOFinal.Add(ledgerSummaryDtoVO); }
                    }
                }
                    // The count is taken after the office filter, so it reflects only supplements
                    // that will appear in the report.
                    paths[0] = ledgerSummaryDtoVOFinal.Count.ToString();

                if (ledgerSummaryDtoVOFinal.Count > 0)
                {
                    // Grouping is by office first, then by LastUpdUserid inside each office; each
                    // office and user pair produces four rows, a CA and a US row in each table.
                    var office_IDS = ledgerSummaryDtoVOFinal.GroupBy(y => y.OfficeId).ToList();
                    foreach (var office_ID in office_IDS)
                    {
                        var ledgerSummaryDtoVOByOfficeId = ledgerSummaryDtoVOFinal.Where(y => y.OfficeId.Equals(office_ID.Key)).ToList();
                        var users = ledgerSummaryDtoVOByOfficeId.GroupBy(y => y.LastUpdUserid).ToList();
                        foreach (var user in users)
                        {
                            // All decimal accumulators below are declared inside the user loop, so
                            // they start at zero for every office and user pair.
                            decimal baseIRPTotal = 0;
                            decimal baseIRPTotalR = 0;
                            decimal baseIRPTotalMN = 0;
                            decimal baseIRPTotalMP = 0;


                            decimal forgCAFeesTotal = 0;
                            decimal ForeignCAFeesMN = 0;
                            decimal ForeignCAFeesMP = 0;


                            decimal baseAdminFees01HP = 0;
                            decimal baseAdminFees08HP = 0;
                            decimal baseAdminFeesRSTP = 0;
                            decimal baseAdminFeesNSFP = 0;
                            decimal baseAdminFeesDFCP = 0;
                            decimal baseAdminFeesTLLP = 0;
                            decimal baseAdminFeesADMP = 0;
                            decimal baseAdminFeesNSAP = 0;
                            decimal baseAdminFeesNSPP = 0;
                            decimal BaseAdminFeesAdmin = 0;
                            decimal baseAdminFeesCABM = 0;
                            decimal baseAdminFeesRTGM = 0;
                            decimal baseAdminFeesVREM = 0;
                            decimal baseAdminFeesPXFM = 0;
                            decimal baseAdminFeesLVRM = 0;
                            decimal baseAdminFeesLPPM = 0;
                            decimal baseAdminFeesRPTM = 0;
                            decimal baseAdminFeesRCCM = 0;
                            decimal baseAdminFeesNSCM = 0;
                            decimal baseAdminFeesLRRM = 0;
                            decimal baseAdminFeesOTHM = 0;
                            decimal baseAdminFeesNSFMN = 0;



                            decimal invoiceCAD = 0;

                            decimal ForeignUSFees = 0;
                            decimal ForeignUSFeesMP = 0;
                            decimal NSFroundingFee = 0;


                            decimal invoiceUSD = 0;
                            List<LedgerSummaryDtoVO> ledgerSummaryDtoVOByUser = ledgerSummaryDtoVOByOfficeId.Where(y => y.LastUpdUserid.Equals(user.Key)).ToList();
                            foreach (LedgerSummaryDtoVO ledgerSummaryDtoVO in ledgerSummaryDtoVOByUser)
                            {
                                // The vehicle and supplement fee lookups are keyed by account,
                                // fleet number, fleet expiry year and month, and supplement
                                // number; the invoice is looked up by invoice number and account.
                                var vehicleFees = _vehicleFeeDao.getVehiclesFees(ledgerSummaryDtoVO.AccountNbr, ledgerSummaryDtoVO.FltNbr, ledgerSummaryDtoVO.FltExpCcyy, ledgerSummaryDtoVO.FltExpMm, ledgerSummaryDtoVO.SuppNbr);
                                var suppFees = _suppFeeDao.getSuppFeeFor(ledgerSummaryDtoVO.AccountNbr, ledgerSummaryDtoVO.FltNbr, ledgerSummaryDtoVO.FltExpCcyy, ledgerSummaryDtoVO.FltExpMm, ledgerSummaryDtoVO.SuppNbr);
                                var entInvoicesCAD = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(ledgerSummaryDtoVO.InvoiceNbr, ledgerSummaryDtoVO.AccountNbr);

                                // A missing invoice adds nothing; otherwise its CAD adjustment is
                                // added to invoiceCAD, which later counts toward the admin fee
                                // total.
                                if (entInvoicesCAD != null)
                                {
                                    invoiceCAD = invoiceCAD + entInvoicesCAD.InvoiceAdjAmtCad;
                                }

                                if (suppFees.Count > 0)
                                {
                                    // Each fee type code gets its own running sum of AdmFeeM over
                                    // the supplement's fee rows, added to the total from earlier
                                    // supplements of the same user.
                                    baseAdminFees01HP = baseAdminFees01HP + suppFees.Where(y => y.AdmFeeType == "01H").Sum(x => x.AdmFeeM);
                                    baseAdminFees08HP = baseAdminFees08HP + suppFees.Where(y => y.AdmFeeType == "08H").Sum(x => x.AdmFeeM);
                                    baseAdminFeesRSTP = baseAdminFeesRSTP + suppFees.Where(y => y.AdmFeeType == "RST").Sum(x => x.AdmFeeM);
                                    baseAdminFeesNSFP = baseAdminFeesNSFP + suppFees.Where(y => y.AdmFeeType == "NSF").Sum(x => x.AdmFeeM);
                                    baseAdminFeesDFCP = baseAdminFeesDFCP + suppFees.Where(y => y.AdmFeeType == "DFC").Sum(x => x.AdmFeeM);
                                    baseAdminFeesTLLP = baseAdminFeesTLLP + suppFees.Where(y => y.AdmFeeType == "TLL").Sum(x => x.AdmFeeM);
                                    baseAdminFeesADMP = baseAdminFeesADMP + suppFees.Where(y => y.AdmFeeType == "ADM").Sum(x => x.AdmFeeM);
                                    baseAdminFeesNSAP = suppFees.Where(y => y.AdmFeeType == "NSA").Sum(x => x.AdmFeeM);
                                    baseAdminFeesNSPP = suppFees.Where(y => y.AdmFeeType == "NSP").Sum(x => x.AdmFeeM);
                                    BaseAdminFeesAdmin = BaseAdminFeesAdmin + baseAdminFeesNSAP + baseAdminFeesNSPP;
                                    baseAdminFeesCABM = baseAdminFeesCABM + suppFees.Where(y => y.AdmFeeType == "CAB").Sum(x => x.AdmFeeM);
                                    baseAdminFeesRTGM = baseAdminFeesRTGM + suppFees.Where(y => y.AdmFeeType == "RTG").Sum(x => x.AdmFeeM);
                                    // RTN fees are pooled into the same total as RTG fees.
                                    baseAdminFeesRTGM = baseAdminFeesRTGM + suppFees.Where(y => y.AdmFeeType == "RTN").Sum(x => x.AdmFeeM);
                                    baseAdminFeesVREM = baseAdminFeesVREM + suppFees.Where(y => y.AdmFeeType == "VRE").Sum(x => x.AdmFeeM);
                                    baseAdminFeesPXFM = baseAdminFeesPXFM + suppFees.Where(y => y.AdmFeeType == "PXF").Sum(x => x.AdmFeeM);
                                    baseAdminFeesLVRM = baseAdminFeesLVRM + suppFees.Where(y => y.AdmFeeType == "LVR").Sum(x => x.AdmFeeM);
                                    baseAdminFeesLPPM = baseAdminFeesLPPM + suppFees.Where(y => y.AdmFeeType == "LPP").Sum(x => x.AdmFeeM);
                                    baseAdminFeesRPTM = baseAdminFeesRPTM + suppFees.Where(y => y.AdmFeeType == "RPT").Sum(x => x.AdmFeeM);
                                    baseAdminFeesRCCM = baseAdminFeesRCCM + suppFees.Where(y => y.AdmFeeType == "RCC").Sum(x => x.AdmFeeM);
                                    baseAdminFeesNSCM = baseAdminFeesNSCM + suppFees.Where(y => y.AdmFeeType == "NSC").Sum(x => x.AdmFeeM);
                                    baseAdminFeesLRRM = baseAdminFeesLRRM + suppFees.Where(y => y.AdmFeeType == "LRR").Sum(x => x.AdmFeeM);
                                    // Any fee type outside the twenty listed codes is summed into
                                    // the OTH bucket, so every fee row lands in exactly one
                                    // bucket.
                                    baseAdminFeesOTHM = baseAdminFeesOTHM + suppFees.Where(y => !StringUtil.equalsIgnoreCaseOr(y.AdmFeeType, "01H", "08H", "RST", "NSF", "DFC", "TLL", "ADM", "NSA", "NSP",
                                        "CAB", "RTG", "RTN", "VRE", "PXF", "LVR", "LPP", "RPT", "RCC", "NSC", "LRR")).Sum(x => x.AdmFeeM);
                                }

                                if (vehicleFees.Length != 0)
                                {
                                    // The base jurisdiction amount is the net fee, IrpFeeM minus
                                    // CreditM, over vehicle rows whose jurisdiction equals the
                                    // configured BaseJuris. Example: rows of 100 minus 30 and 0
                                    // minus 50 give 20.
                                    baseIRPTotal = vehicleFees.ToList().Where(y => y.getJur().Equals(utilSettings.BaseJuris)).Select(y => y.IrpFeeM - y.CreditM).Sum();

                                    // The sign is decided per supplement: a positive net adds to
                                    // the ledger total MP, while zero or a negative net adds to
                                    // the refund total MN.
                                    if (baseIRPTotal > 0) //Base Jurisdiction Line All vehcile IRP Fees for Base Juriisdiction, e.g. CA for CA base, ON for ON base
                                    {
                                        baseIRPTotalMP = baseIRPTotalMP + baseIRPTotal;
                                    }
                                    else
                                    {
                                        baseIRPTotalMN = baseIRPTotalMN + baseIRPTotal;
                                    }

                                    // Foreign Canadian fees are net fees for jurisdictions whose
                                    // country code is CA but which are not the base jurisdiction;
                                    // they are split by sign per supplement the same way.
                                    forgCAFeesTotal = vehicleFees.Where(y => appUtil.getCountryCode(y.getJur()).Equals("CA") && !y.getJur().Equals(utilSettings.BaseJuris)).Select(y => y.IrpFeeM - y.CreditM).Sum(); //Foreign Jurisdiction Line Sum of Jur =CA & Jur not CA/ON(etc)
                                    if (forgCAFeesTotal > 0)
                                    {
                                        ForeignCAFeesMP = ForeignCAFeesMP + forgCAFeesTotal;  // Foreign CA Fees - Jur CAN
                                    }
                                    else
                                    {
                                        ForeignCAFeesMN = ForeignCAFeesMN + forgCAFeesTotal;
                                    }
                                }
                            }

                            // The admin fee total takes the ADM, CAB, RTG with RTN, VRE, RCC, PXF,
                            // LVR, LPP, RPT, NSC, LRR and OTH buckets plus the CAD invoice
                            // adjustments. The HST, RST, NSF, DFC and TLL buckets are left out
                            // because they have their own report columns.
                            decimal baseAdminFeesTotal = baseAdminFeesADMP + baseAdminFeesCABM + baseAdminFeesRTGM +
                                        baseAdminFeesVREM + baseAdminFeesRCCM + baseAdminFeesPXFM + baseAdminFeesLVRM + baseAdminFeesLPPM +
                                        baseAdminFeesRPTM + baseAdminFeesNSCM + baseAdminFeesLRRM + baseAdminFeesOTHM + invoiceCAD;

                            // Unlike the vehicle fees, the admin total is split by sign once per
                            // user: a positive total goes to the ledger, a zero or negative total
                            // goes to the refund.
                            if (baseAdminFeesTotal > 0)
                            {
                                baseIRPTotalR = baseIRPTotalR + baseAdminFeesTotal;
                            }
                            else
                            {
                                baseAdminFeesNSFMN = baseAdminFeesNSFMN + baseAdminFeesTotal;
                            }

                            // The CA refund row carries only negative amounts. Each tax and fee
                            // bucket is copied only when it is below zero, otherwise it is zero.
                            var dr = dt.NewRow();

                            dr["OFFICEIDD"] = office_ID.Key;
                            dr["BaseIRPFeeD"] = baseIRPTotalMN;
                            dr["ForeignCAFeeD"] = ForeignCAFeesMN;
                            dr["BaseAdminFeeD"] = baseAdminFeesNSFMN;
                            dr["HST1D"] = baseAdminFees01HP < 0 ? baseAdminFees01HP : decimal.Zero;
                            dr["HST8D"] = baseAdminFees08HP < 0 ? baseAdminFees08HP : decimal.Zero;
                            dr["RSTD"] = baseAdminFeesRSTP < 0 ? baseAdminFeesRSTP : decimal.Zero;
                            dr["DenialFeeD"] = baseAdminFeesNSFP < 0 ? baseAdminFeesNSFP : decimal.Zero;
                            dr["DFCCD"] = baseAdminFeesDFCP < 0 ? baseAdminFeesDFCP : decimal.Zero;
                            dr["ETR407D"] = baseAdminFeesTLLP < 0 ? baseAdminFeesTLLP : decimal.Zero;
                            // The refund amount is the negated base refund total, so it prints as
                            // positive. Example: MN of -45 gives 45.
                            dr["RefundAmountCAD"] = -1 * baseIRPTotalMN;
                            dr["UserIdD"] = user.Key;
                            dr["JUR1"] = "CA";
                            dt.Rows.Add(dr);

                            // The running report totals are read back from the row just built, so
                            // they add exactly the clamped values that were printed.
                            BaseIRPTotalR_L = BaseIRPTotalR_L + Convert.ToDouble(dr["BaseIRPFeeD"]);
                            ForeginCAFeesR_L = ForeginCAFeesR_L + Convert.ToDouble(dr["ForeignCAFeeD"]);
                            BaseAdminFeeR_L = BaseAdminFeeR_L + Convert.ToDouble(dr["BaseAdminFeeD"]);
                            HST01R_L = HST01R_L + Convert.ToDouble(dr["HST1D"]);
                            HST08R_L = HST08R_L + Convert.ToDouble(dr["HST8D"]);
                            RSTR_L = RSTR_L + Convert.ToDouble(dr["RSTD"]);
                            RefundAmountR_L = RefundAmountR_L + Convert.ToDouble(dr["RefundAmountCAD"]);

                            // The CA ledger row mirrors the refund row with the opposite clamp:
                            // each amount below zero is printed as zero.
                            dr = dt1.NewRow();

                            dr["OFFICEIDL"] = office_ID.Key;
                            dr["BaseIRPFeeL"] = baseIRPTotalMP < 0 ? decimal.Zero : baseIRPTotalMP;
                            dr["ForeignCAFeeL"] = ForeignCAFeesMP < 0 ? decimal.Zero : ForeignCAFeesMP;
                            dr["BaseAdminFeeL"] = baseIRPTotalR < 0 ? decimal.Zero : baseIRPTotalR;
                            dr["HST1L"] = baseAdminFees01HP < 0 ? decimal.Zero : baseAdminFees01HP;
                            dr["HST8L"] = baseAdminFees08HP < 0 ? decimal.Zero : baseAdminFees08HP;
                            dr["RSTL"] = baseAdminFeesRSTP < 0 ? decimal.Zero : baseAdminFeesRSTP;
                            dr["DenialFeeL"] = baseAdminFeesNSFP < 0 ? decimal.Zero : baseAdminFeesNSFP;
                            dr["DFCCL"] = baseAdminFeesDFCP < 0 ? decimal.Zero : baseAdminFeesDFCP;
                            dr["ETR407L"] = baseAdminFeesTLLP < 0 ? decimal.Zero : baseAdminFeesTLLP;
                            dr["RefundAmountCAL"] = RefundAmountL < 0 ? 0.00 : RefundAmountL;
                            dr["UserIdL"] = user.Key;
                            dr["FromDateL"] = StringUtil.DateToString(fromDate);
                            dr["ToDateL"] = StringUtil.DateToString(toDate);
                            dr["JUR0"] = "CA";
                            // NSFAdmin holds the combined NSA and NSP fees and is written without
                            // a sign clamp.
                            dr["NSFAdmin"] = BaseAdminFeesAdmin;
                            dt1.Rows.Add(dr);

                            //Foreign juris US Fees + NSF 
                            foreach (LedgerSummaryDtoVO ledgerSummaryDtoVO in ledgerSummaryDtoVOByUser)
                            {
                                var vehicleFees = _vehicleFeeDao.getVehiclesFees(ledgerSummaryDtoVO.AccountNbr, ledgerSummaryDtoVO.FltNbr, ledgerSummaryDtoVO.FltExpCcyy, ledgerSummaryDtoVO.FltExpMm, ledgerSummaryDtoVO.SuppNbr);
                                var suppFees = _iMcsIrSuppFeeUsdDao.getMcsIrSupFeeUsdDtos(ledgerSummaryDtoVO.AccountNbr, "NSF", ledgerSummaryDtoVO.FltExpCcyy, ledgerSummaryDtoVO.FltExpMm, ledgerSummaryDtoVO.FltNbr, ledgerSummaryDtoVO.SuppNbr);
                                var entInvoices = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(ledgerSummaryDtoVO.InvoiceNbr, ledgerSummaryDtoVO.AccountNbr);
                                if (entInvoices != null)
                                {
                                    // invoiceUSD adds up every negative USD adjustment and drives
                                    // USRoundingAdjD. ForeignUSFees adds up every positive one.
                                    decimal adjUsd = entInvoices.InvoiceAdjAmtUsd;
                                    if (adjUsd < 0)
                                    {
                                        invoiceUSD = invoiceUSD + adjUsd;
                                    }
                                    else if (adjUsd != 0)
                                    {
                                        ForeignUSFees = ForeignUSFees + adjUsd;
                                    }
                                }

                                if (suppFees.Count > 0)
                                {
                                    // Only rows of type NSF are summed here, matching the NSF
                                    // filter passed to the USD fee lookup.
                                    NSFroundingFee = NSFroundingFee + suppFees.Where(y => y.AdmFeeType == "NSF").Sum(x => x.AdmFeeM);
                                }

                                if (vehicleFees.Length != 0)
                                {
                                    // Foreign US fees are net fees for jurisdictions with country
                                    // code US that are not the base jurisdiction. Unlike the CA
                                    // pass, they are summed for the whole user before their sign
                                    // is tested.
                                    ForeignUSFeesMP = ForeignUSFeesMP + vehicleFees.ToList().Where(y => appUtil.getCountryCode(y.getJur()).Equals("US") && !y.getJur().Equals(utilSettings.BaseJuris)).Select(y => y.IrpFeeM - y.CreditM).Sum();
                                }
                            }

                            var refundRow = dt.NewRow();
                            refundRow["OFFICEIDD"] = office_ID.Key;
                            // Each US amount is sent to the refund row when its user total is
                            // negative, and to the ledger row otherwise.
                            refundRow["ForeignUSFeeD"] = ForeignUSFeesMP < 0 ? ForeignUSFeesMP : decimal.Zero;
                            // Negative USD invoice adjustments are negated so the rounding
                            // adjustment prints as positive. Example: a total of -3.50 shows as
                            // 3.50.
                            refundRow["USRoundingAdjD"] = invoiceUSD < 0 ? decimal.Negate(invoiceUSD) : decimal.Zero;
                            // The US refund amount is written as a fixed zero in both US rows.
                            refundRow["RefundAmtUSD"] = 0;
                            refundRow["UserIdD"] = user.Key;
                            refundRow["NSFUSD"] = NSFroundingFee < 0 ? NSFroundingFee : decimal.Zero;
                            refundRow["JUR1"] = "US";
                            dt.Rows.Add(refundRow);

                            dr = dt1.NewRow();

                            dr["OFFICEIDL"] = office_ID.Key;
                            dr["ForeignUSFeeL"] = ForeignUSFeesMP < 0 ? decimal.Zero : ForeignUSFeesMP;
                            // This sum holds only positive adjustments; negative ones go to the
                            // refund side.
                            dr["USRoundingAdjL"] = ForeignUSFees;
                            dr["RefundAmtUSL"] = 0;
                            dr["UserIdL"] = user.Key;
                            dr["FromDateL"] = StringUtil.DateToString(fromDate);
                            dr["ToDateL"] = StringUtil.DateToString(toDate);
                            dr["JUR0"] = "US";
                            dr["NSFUSL"] = NSFroundingFee < 0 ? decimal.Zero : NSFroundingFee;


                            // The grand totals add this user's US ledger and refund values to the
                            // totals of all earlier users. Each US ledger row therefore carries
                            // the cumulative totals up to that point, and the last row holds the
                            // full report totals.
                            ForeignUSFeeOffer_L = ForeignUSFeeOffer_L + Convert.ToDouble(dr["ForeignUSFeeL"]);
                            NSFRoundOffer_L = NSFRoundOffer_L + Convert.ToDouble(dr["NSFUSL"]);
                            USRoundingAdjOffer_L = USRoundingAdjOffer_L + Convert.ToDouble(dr["USRoundingAdjL"]);
                            RefundAmtUSOffer_L = RefundAmtUSOffer_L + Convert.ToDouble(dr["RefundAmtUSL"]);
                            ForeignUSFeeRef_L = ForeignUSFeeRef_L + Convert.ToDouble(refundRow["ForeignUSFeeD"]);
                            NSFRoundRef_L = NSFRoundRef_L + Convert.ToDouble(refundRow["NSFUSD"]);
                            USRoundingAdjRef_L = USRoundingAdjRef_L + Convert.ToDouble(refundRow["USRoundingAdjD"]);
                            RefundAmtUSRef_L = RefundAmtUSRef_L + Convert.ToDouble(refundRow["RefundAmtUSD"]);

                            dr["GrndOffToForeignFeeUS"] = ForeignUSFeeOffer_L;
                            dr["GrndOffTotNSFUS"] = NSFRoundOffer_L;
                            dr["GrndOffTotUSRoundAdjUS"] = USRoundingAdjOffer_L;
                            dr["GrndOffTotRefAmtUS"] = RefundAmtUSOffer_L;
                            dr["GrndRefToForeignFeeUS"] = ForeignUSFeeRef_L;
                            dr["GrndRefTotNSFUS"] = NSFRoundRef_L;
                            dr["GrndRefTotUSRoundAdjUS"] = USRoundingAdjRef_L;
                            dr["GrndRefTotRefAmtUS"] = RefundAmtUSRef_L;

                            // The CA refund grand totals are copied onto the US ledger row as
                            // well. They already include the CA refund row added for this same
                            // user above.
                            dr["GrndRefBaseIRPFeeCA"] = BaseIRPTotalR_L;
                            dr["GrndRefforeginCAFeesCA"] = ForeginCAFeesR_L;
                            dr["GrndRefBaseAdminFeeCA"] = BaseAdminFeeR_L;
                            dr["GrndRefHST1CA"] = HST01R_L;
                            dr["GrndRefHST8CA"] = HST08R_L;
                            dr["GrndRefRSTCA"] = RSTR_L;
                            dr["GrndRefAmountCA"] = RefundAmountR_L;

                            dt1.Rows.Add(dr);
                        }
                    }

                }
                else
                {
                    // With no matching supplements, an empty refund row and a ledger row holding
                    // only the dates and office are added, so the report still renders a page.
                    var dr = dt.NewRow();
                    dr = dt.NewRow();
                    dt.Rows.Add(dr);
                    var dr1 = dt1.NewRow();
                    dr1 = dt1.NewRow();
                    dr1["FromDateL"] = StringUtil.DateToString(fromDate);
                    dr1["ToDateL"] = StringUtil.DateToString(toDate);
                    // An office ID of "O" is printed as blank; any other value is printed as
                    // given.
                    dr1["OFFICEIDL"] = (officeID.Equals("O") ? string.Empty : officeID);
                    dt1.Rows.Add(dr1);
                }

                // Export runs only after both tables are filled and writes the PDF to the file
                // name built at the start, with no header or footer, in portrait layout.
                appUtil.reportLoadAndExportToDisk(IsHeader: false, isFooter: false, sReportName: Utility.Standard.Util.Constants.Urls.CrystalRepots.SummaryLedgerReport, ds: ds, FooterText: string.Empty, HeaderText: string.Empty, filePath: filename, IsportraitView: true, exportFormatType: Utility.Standard.Vo.ExportFormatType.PortableDocFormat);
                paths[1] = filename;
            }
            catch (Exception err)
            {
                // The failure is logged as fatal and rethrown with the method name prefixed,
                // keeping the original exception as the inner exception.
                logger.fatal("Exception in GenerateReport.GenerateSummaryDailyRecieptReport():" + err);
                throw new Exception("Exception in GenerateReport.GenerateSummaryDailyRecieptReport():" + err.Message, err);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.GenerateSummaryDailyRecieptReport()");
            // This point is reached only on success, so both array elements are set.
            return paths;
        }
    }
}
