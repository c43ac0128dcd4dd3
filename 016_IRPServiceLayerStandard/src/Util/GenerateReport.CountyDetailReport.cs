/*
 * Builds the daily county detail ledger report as a file on disk and then sends it to print. It
 * loads a dataset schema and fills one header row, then queries the ledger summary records for the
 * date range. Each record becomes one ledger row, grouped and ordered by preferred location, with
 * fees split into base, county, foreign and administrative parts. Running totals gathered across
 * all records fill a single summary row at the end. The method then exports the dataset to the
 * generated file name and prints it, returning that name. Any failure is logged and rethrown
 * wrapped with the original as inner exception.
 */
using System;
using System.Collections.Generic;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using System.Data;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using System.Linq;
using System.IO;
using Utility.Standard.Dto.Errorcorrection;
using IRPDataLayer.ErrorCorrection.Dao;
using Utility.Standard.Vo;
namespace IRPServiceLayer.Standard.Util {
    public partial class GenerateReport {
        /// <summary>
        /// Generate a daily county detail report.
        /// </summary>
        /// <param name="fromdate">From date</param>
        /// <param name="toDate">To date</param>
        /// <param name="officeID">Office ID</param>
        /// <param name="totalCount">Total count</param>
        /// <param name="printerName">Printer name</param>
        /// <param name="reportByOption">report By Option</param>
        /// <param name="ledgerReportOption">ledger Report Option</param>
        /// <returns>county report file name</returns>
        public string generateCountyDetailReport(DateTime fromdate,
                                                           DateTime toDate, string officeID,
                                                           ref int totalCount, string printerName, string reportByOption, string ledgerReportOption, SessionContext context) {
            logger.debug("Entering GenerateReport.generateCountyDetailReport()");

            string fileDirectory = Utility.Standard.Util.Constants.ReportFolderPath.IRP.LegderDailyReport;
            // The HHmmssfff stamp uses a 24-hour clock, so two runs exactly twelve hours apart on
            // the same day produce different base names.
            string cctReport = fileDirectory + "IRP_DAILY_COUNTY_DETAIL_LEDGER" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            try {
             
                officeID = string.Empty;
                // The final path comes from appUtil.getReportFileName using the timestamped base
                // name, the PDF suffix and the session user id. A null user id is passed as an
                // empty string.
                cctReport = appUtil.getReportFileName(cctReport, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF, ((BaseSessionContext)context).UserId == null ? "" : ((BaseSessionContext)context).UserId);
                // The directory is created before anything is exported, so a first run on a new
                // machine does not fail at export time.
                if (!Directory.Exists(fileDirectory)) {
                    Directory.CreateDirectory(fileDirectory);
                }
                DataSet dstCountyDetReport = new DataSet();
                // The schema defines the ReportInfo, SummaryLedger and FeesInfoProd tables used
                // below. The dataset holds no rows until this method adds them.
                dstCountyDetReport.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable dtblReportInfo = dstCountyDetReport.Tables["ReportInfo"];
                DataRow dr = dtblReportInfo.NewRow();
                dr["Header1"] = utilSettings.CMVReportHeader;
                string WaterMarkDescription = "";
                WaterMarkDescription = irpSettings.WaterMarkTxt;
                dr["watermark"] = WaterMarkDescription;
                // The RunDate column is filled by getLedgerReportName from the ledger option and
                // the date range, not from the current date.
                dr["RunDate"] = getLedgerReportName(ledgerReportOption, fromdate, toDate);

                dtblReportInfo.Rows.Add(dr);
                string loginID = string.Empty;
                // loginID is set only for the "CSR Ledger Report" function, matched ignoring case.
                // Every other function passes an empty login to both supplement queries.
                if (StringUtil.equalsIgnoreCase(context.IrpFunction, "CSR Ledger Report")) {
                    loginID = ((BaseSessionContext)context).UserId;
                }

                DataTable dtblLedgerInfo = dstCountyDetReport.Tables["SummaryLedger"];
                DataTable dtblLedgerRefund = dstCountyDetReport.Tables["SummaryRefund"];
                DataTable dtblAdminFee = dstCountyDetReport.Tables["FeesInfoProd"];

                DataRow ledgerRow = null;
                DataRow ledgerRefRow = null;

                // These accumulators are report-wide totals. They collect values across every
                // processed record and are written once to the single FeesInfoProd row after the
                // loop.
                decimal elecFeeTotal = 0;
                decimal elecDelFeeTotalAUD = 0;
                decimal elecDelFeeTotal = 0;

                decimal iRPFeesCAALLFees = 0;
                decimal totalSuppFeeDueAUD = 0;
                decimal totalSuppFeeDue = 0;

                decimal GrandSuppFeeAmount = 0;
                decimal totalGVWCreditAmt = 0;
                decimal totalCntyCreditAmt = 0;

                decimal GrandAmt = 0;
                decimal outBoundTotal = 0;
                decimal trailerPlateFeesTotalTotal = 0;

                // Counties whose FipsJurCd is 2 are left out. The rest are used further down to
                // turn a preferred-location code into a county name for the row label.
                List<CdCountyDto> AllCdCntyCd = _iCdCountyQueryService.getAllCountyDetails().Where(a => a.FipsJurCd != 2).OrderBy(a => a.VendorAccount).ToList();
                // Outbound supplements come from a separate query with both flags true. For each
                // one, the permit is found by the invoice number converted to int, and that
                // permit's invoice amount due is added to outBoundTotal, which feeds TotalDueGA.
                // Records with no permit or no invoice add nothing.
                List<LedgerSummaryDtoVO> outboundSuppData = _supplementDao.getAllHuntersupplementforLedgerReport(fromdate, toDate,DateTime.MinValue, loginID, officeID, true, true, ledgerReportOption);
                foreach (LedgerSummaryDtoVO itemOut in outboundSuppData) {
                    PermitSuppDto prms = _iPermitSuppQueryService.getPermitDto(StringUtil.ConvertToInt(itemOut.InvoiceNbr));

                    if (prms != null) {
                        var entinvc = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(prms.InvoiceNbr, prms.Can);
                        if (entinvc != null) {
                            outBoundTotal += entinvc.InvoiceAmtDueUsd;
                        }

                    }
                }
                LedgerReportAdditionalData ledReportAdd = new LedgerReportAdditionalData();
                List<LedgerSummaryDtoVO> LedgerSummaryData = _supplementDao.getAllsupplementforLedgerReport(fromdate, toDate, DateTime.MinValue, loginID, officeID, true, false, ledgerReportOption);
                // totalCount, returned through ref, counts every summary record. That includes
                // records whose supplement lookup later returns null and which produce no ledger
                // row.
                totalCount = LedgerSummaryData.Count;
                if (LedgerSummaryData.Count > 0) {
                    LedgerSummaryData = LedgerSummaryData.OrderBy(a => a.preferedLocation).ToList();
                    List<IGrouping<string, LedgerSummaryDtoVO>> countyFilter = LedgerSummaryData.GroupBy(y => (y.preferedLocation)).ToList();
                    List<int> tmpDt = new List<int>();
                    foreach (var prferloc in countyFilter) {
                        List<LedgerSummaryDtoVO> LedgerSummaryDataPrf = LedgerSummaryData.Where(y => y.preferedLocation.Equals(prferloc.Key)).ToList();
                        foreach (var itemFeeSupp in LedgerSummaryDataPrf) {
                            // All per-record amounts are reset here, so nothing carries over from
                            // one record's row to the next.
                            decimal cabCardFeeTotal = 0;
                            decimal plates = 0;
                            decimal stickerPlateFees = 0;
                            decimal amtPaidLED = 0;
                            decimal tearFeeSub = 0;
                            decimal gaCreditAmtLEDTotal = 0;
                            decimal AdminFeeTotal = 0;
                            decimal adjTotal = 0;
                            DateTime paymentD = DateTime.MinValue;
                            decimal cntyCreditAmt = 0;
                            decimal gvwCreditAmt = 0;
                            decimal ForeignJurFeeDue = 0;
                            decimal IrpFeeCounLateFee = 0m;
                            decimal IrpFeeTrlCounLateFee = 0m;
                            decimal refAmt = 0;
                            decimal countyAmtLED = 0;
                            string legName = string.Empty;

                            SupplementDto supplementDto = new SupplementDto();
                            // The supplement fetched by invoice number decides whether the record
                            // produces a row. When it is null the record is skipped entirely.
                            supplementDto = _supplementDao.getSupplement(itemFeeSupp.InvoiceNbr);

                            if (supplementDto!=null)
                            {
                                McsRefundTransDto[] refundDtos = null;
                                if(supplementDto!=null)
                                {
                                    VehicleFeeDto[] _vehFeeDto = _vehicleFeeDao.getVehiclesFees(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                                    List<SuppFeeDto> _resSuppFeeDtos = _suppFeeDao.getSuppFeeFor(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                                    // The invoice is looked up by the supplement's InvoiceNbrInd
                                    // and account number. It supplies the manual adjustment and
                                    // the amount due used further down.
                                    EntInvoiceDto entinvc=  _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(supplementDto.InvoiceNbrInd, supplementDto.AccountNbr);
                                    VehicleSupplementDto[] _vehiclesuppDetDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                                    List<BaseVehFeesDto> _vehFeeDtoBaseFees = _vehicleFeeDao.getBaseVehFeesDtos(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                                    FleetDto fleetDto = _fleetDao.fetchFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                                    refundDtos = _mcsRefundTransDao.getRefundDetailForInquiry(itemFeeSupp.FinTrans);

                                    // The same supplement is fetched again into the _supplementDto
                                    // instance field. The audit, credit and supplement-type
                                    // branches below read this field, so the method changes state
                                    // shared with the rest of the class.
                                    _supplementDto = _supplementDao.getSupplement(itemFeeSupp.InvoiceNbr);
                                    // The record's keys and type are overwritten from the
                                    // supplement, so the row columns show the supplement's values
                                    // rather than the query's.
                                    itemFeeSupp.AccountNbr = supplementDto.AccountNbr;
                                    itemFeeSupp.FltNbr = supplementDto.FltNbr;
                                    itemFeeSupp.SuppNbr = supplementDto.SuppNbr;
                                    itemFeeSupp.SupType = supplementDto.SuppTypeInd;
                                    itemFeeSupp.FltExpMm = supplementDto.FltExpMm;
                                    itemFeeSupp.FltExpCcyy = supplementDto.FltExpCcYy;
                                    paymentD = itemFeeSupp.PaymentD;
                                    // The registrant name is cut to 30 characters. A 35-character
                                    // name keeps its first 30, and a shorter name is kept whole.
                                    legName = fleetDto.RegistrantName.Length <= 30 ? fleetDto.RegistrantName : fleetDto.RegistrantName.Substring(0, 30);
                                    // In audit supplements, adjustment rows for the base
                                    // jurisdiction add a late fee that is added once to the row's
                                    // IRP amount below. Rows for other jurisdictions are
                                    // shown with the foreign fees instead.
                                    if (_supplementDto.SuppTypeInd == "AUD")
                                    {
                                        List<McsIrAuditFeeAdjustmentDto> mcData = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(_supplementDto.AccountNbr, _supplementDto.FltNbr, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.SuppNbr);

                                        foreach (McsIrAuditFeeAdjustmentDto item in mcData)
                                        {
                                            if (item.Jur == utilSettings.BaseJuris)
                                            {
                                                IrpFeeCounLateFee += item.FeeDueM;
                                            }
                                            else
                                            {
                                                IrpFeeTrlCounLateFee += item.FeeDueM;
                                            }
                                        }
                                    }

                                    // Without an invoice, adjTotal and amtPaidLED stay 0, and
                                    // GrandAmt, reported as AmtPaidUs, gets nothing for this
                                    // record.
                                    if (entinvc != null)
                                    {
                                        adjTotal = entinvc.InvoiceAdjAmtUsd;
                                        amtPaidLED = entinvc.InvoiceAmtDueUsd;
                                        GrandAmt += amtPaidLED;
                                    }

                                    foreach (SuppFeeDto suppFeeDtosLoc in _resSuppFeeDtos)
                                    {
                                        // Waived fees, flagged "Y" in any case, are left out of
                                        // every fee bucket. Fee types other than the five listed
                                        // are ignored.
                                        if (StringUtil.equalsIgnoreCase(suppFeeDtosLoc.WaiveFlag, "Y"))
                                        {
                                            continue;
                                        }
                                        switch (suppFeeDtosLoc.AdmFeeType)
                                        {
                                            case "CAB":
                                                cabCardFeeTotal += suppFeeDtosLoc.AdmFeeM;
                                                break;

                                            case "PLT":
                                                plates += suppFeeDtosLoc.AdmFeeM;
                                                break;

                                            case "STKR":
                                                stickerPlateFees += suppFeeDtosLoc.AdmFeeM;
                                                break;

                                            case "SHP":
                                                tearFeeSub += suppFeeDtosLoc.AdmFeeM;
                                                break;

                                            case "ADM":
                                                AdminFeeTotal += suppFeeDtosLoc.AdmFeeM;
                                                break;
                                        }
                                    }

                                    //Summary
                                    gaCreditAmtLEDTotal = cabCardFeeTotal + plates + stickerPlateFees + tearFeeSub + AdminFeeTotal;
                                    // Example: CAB 10, PLT 25, and a waived ADM 5 give 35 for this
                                    // record's fee sum. That sum is also added to
                                    // GrandSuppFeeAmount, reported as TotAdminFee.
                                    GrandSuppFeeAmount += gaCreditAmtLEDTotal;

                                    // Two consumed-credit lists are fetched for this supplement,
                                    // one for the county/state credit type and one for the county
                                    // credit type. They are matched by ConVehId against each base
                                    // vehicle fee below.
                                    List<McsIrVehCreditDto> _counltStateCreditlistdto = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(_supplementDto.AccountNbr, Utility.Standard.Util.Constants.CREDIT.CNTY_STATE_CREDIT, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.FltNbr, Utility.Standard.Util.Constants.paymentStatusInd.Consumed, (int)_supplementDto.SuppNbr, _supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                                    List<McsIrVehCreditDto> _countyCreditlistdto = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(_supplementDto.AccountNbr, Utility.Standard.Util.Constants.CREDIT.CNTY_CREDIT, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.FltNbr, Utility.Standard.Util.Constants.paymentStatusInd.Consumed, (int)_supplementDto.SuppNbr, _supplementDto.InvoiceNbrInd, -1, -1, 0, 0);

                                    foreach (BaseVehFeesDto itemFee in _vehFeeDtoBaseFees)
                                    {
                                        decimal IRPFee = 0;
                                        decimal CntyIRPFee = 0;
                                        // Per vehicle: base fee minus base credit, minus any
                                        // consumed county/state credits.
                                        // Example: 300 - 50 - 20 = 230.
                                        IRPFee += itemFee.BaseM - itemFee.BaseCreditM;
                                        if (_counltStateCreditlistdto.Any(a => a.ConVehId == itemFee.VehId))
                                            {
                                            IRPFee -= _counltStateCreditlistdto.Where(m => m.ConVehId == itemFee.VehId).Sum(m => m.ConCrdtM);
                                            }
                                        // The county part follows the same pattern with its own
                                        // fields. Example: 40 - 0 minus a consumed county credit
                                        // of 10 gives 30.
                                        CntyIRPFee += itemFee.BaseCntyRegM - itemFee.BaseCntyRegCreditM;
                                        if (_countyCreditlistdto.Any(a => a.ConVehId == itemFee.VehId))
                                            {
                                            CntyIRPFee -= _countyCreditlistdto.Where(m => m.ConVehId == itemFee.VehId).Sum(m => m.ConCrdtM);
                                            }

                                        // Vehicle details are fetched once per base fee entry. A
                                        // body style that matches any trailer fleet type adds that
                                        // vehicle's combined amounts to
                                        // trailerPlateFeesTotalTotal.
                                        VehicleDto _vehdata = _iVehicleQueryService.fetchVehicleDetails(itemFee.AccountNbr, itemFee.FltNbr, itemFee.FltExpCcYy, itemFee.FltExpMm, itemFee.SupNbr, itemFee.VehId);
                                        if (StringUtil.equalsIgnoreCaseOr(_vehdata.BodyStyleInd, Utility.Standard.Util.Constants.TrailerFleetBodyTypes.ToArray()))
                                        {
                                            trailerPlateFeesTotalTotal += IRPFee + CntyIRPFee;
                                        }
                                        refAmt += IRPFee;
                                        countyAmtLED += CntyIRPFee;
                                    }
                                    // The base-jurisdiction audit late fee is added once per
                                    // record, after all vehicles have been summed.
                                    refAmt += IrpFeeCounLateFee;

                                    if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, "EOD", "EOU"))
                                    {
                                        iRPFeesCAALLFees += refAmt + countyAmtLED;
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, "AUD"))
                                    {
                                        totalSuppFeeDueAUD += refAmt + countyAmtLED;
                                    }
                                    else
                                    {
                                        totalSuppFeeDue += refAmt + countyAmtLED;
                                    }

                                    if (_vehiclesuppDetDtos.Count() > 0)
                                    {
                                        // Consumed county/state and county credits from the
                                        // vehicle supplement details are summed. They are added to
                                        // the report-wide credit totals, reported together as
                                        // GACreditAmt, and subtracted from this record's IRP and
                                        // county amounts.
                                        gvwCreditAmt = _vehiclesuppDetDtos.Sum(a => a.CntyStateCreditConAmt);
                                        cntyCreditAmt = _vehiclesuppDetDtos.Sum(a => a.CountyCreditConsumedAmt);
                                        totalGVWCreditAmt += gvwCreditAmt;
                                        totalCntyCreditAmt += cntyCreditAmt;
                                        refAmt -= gvwCreditAmt;
                                        countyAmtLED -= cntyCreditAmt;
                                    }

                                    if (_vehFeeDto.Length > 0)
                                    {
                                        // Foreign fees are IrpFeeM minus CreditM for every fee row
                                        // whose jurisdiction, trimmed and uppercased, differs from
                                        // BaseJuris. Example: a base row of 200 plus a foreign row
                                        // of 80 with credit 10 gives 70.
                                        ForeignJurFeeDue = _vehFeeDto.Where(y => !y.getJur().Trim().ToUpper().Equals(utilSettings.BaseJuris.Trim().ToUpper())).Sum(y => (y.IrpFeeM - y.CreditM));
                                        if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, "EOD", "EOU"))
                                        {
                                            elecFeeTotal += ForeignJurFeeDue;
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, "AUD"))
                                        {
                                            elecDelFeeTotalAUD += ForeignJurFeeDue;
                                        }
                                        else
                                        {
                                            elecDelFeeTotal += ForeignJurFeeDue;
                                        }
                                    }
                                }

                                String preferedCom = string.Empty;
                                // The location key is converted to int and matched against
                                // FipsCntyCd to find the county name. When there is no match the
                                // label becomes the key followed by " - " and an empty name.
                                preferedCom = AllCdCntyCd.Any(a => a.FipsCntyCd.Equals(StringUtil.ConvertToInt(prferloc.Key))) ? AllCdCntyCd.FirstOrDefault(a => a.FipsCntyCd.Equals(StringUtil.ConvertToInt(prferloc.Key))).CntyName : string.Empty;
                                ledgerRow = dtblLedgerInfo.NewRow();
                                ledgerRow["OFFICEIDL"] = prferloc.Key + " - " + preferedCom;

                                ledgerRow["AccountNoL"] = itemFeeSupp.AccountNbr;
                                ledgerRow["FleetNoL"] = itemFeeSupp.FltNbr.ToString("000");
                                ledgerRow["SuppNoL"] = itemFeeSupp.SuppNbr.ToString("000");
                                ledgerRow["SuppTypeL"] = itemFeeSupp.SupType;

                                ledgerRow["FExpMYL"] = itemFeeSupp.FltExpMm.ToString("00") + "/" + itemFeeSupp.FltExpCcyy.ToString();

                                ledgerRow["PaymentDateL"] = StringUtil.DateToString(paymentD);

                                ledgerRow["GrndRefBaseIRPFeeCA"] = refAmt;
                                ledgerRow["GrndRefBaseAdminFeeCA"] = countyAmtLED;

                                ledgerRow["LegalNameL"] = legName;
                                // Audit late fees for other jurisdictions are reported together
                                // with the foreign fees.
                                decimal TotalForni = ForeignJurFeeDue + IrpFeeTrlCounLateFee;
                                ledgerRow["ForeignCAFeeL"] = TotalForni;

                                ledgerRow["CabFees"] = cabCardFeeTotal;
                                ledgerRow["PlateFees"] = plates;
                                ledgerRow["CountyUseTax"] = stickerPlateFees;
                                // Example: foreign 100 + late 10 + IRP 230 + county 30 + fees 35 =
                                // 405.
                                decimal Total = TotalForni + refAmt + countyAmtLED + gaCreditAmtLEDTotal;
                                ledgerRow["CertiAmt"] = Total;

                                ledgerRow["KSCMVFee"] = AdminFeeTotal;
                                ledgerRow["TmpAuthFees"] = tearFeeSub;

                                ledgerRow["ManualAdjFees"] = adjTotal;
                                ledgerRow["GrndRefforeginCAFeesCA"] = gaCreditAmtLEDTotal;

                                dtblLedgerInfo.Rows.Add(ledgerRow);
                            }
                        }
                    }
                }
                // With no summary records a single placeholder row is added, so the report still
                // has a ledger row to show. officeID was cleared earlier, so its label is empty.
                if (LedgerSummaryData.Count == 0)
                {
                    ledgerRow = dtblLedgerInfo.NewRow();
                    ledgerRow["OFFICEIDL"] = (officeID.Equals("O") ? string.Empty : officeID);
                    dtblLedgerInfo.Rows.Add(ledgerRow);
                }

                // The one summary row takes each running total as is. TotalSuppFeeDue adds the
                // three base/county buckets and the three foreign-fee buckets.
                ledgerRefRow = dtblAdminFee.NewRow();
                ledgerRefRow["ForeignJurFeeDue"] = elecFeeTotal;
                ledgerRefRow["ForeignJurCreditAmt"] = elecDelFeeTotalAUD;
                ledgerRefRow["TotalForeignFees"] = elecDelFeeTotal;
                ledgerRefRow["SpecialPermitFee"] = iRPFeesCAALLFees;
                ledgerRefRow["StickerPlateFee"] = totalSuppFeeDueAUD;
                ledgerRefRow["TearFee"] = totalSuppFeeDue;
                ledgerRefRow["TotalSuppFeeDue"] = totalSuppFeeDue + totalSuppFeeDueAUD + iRPFeesCAALLFees + elecFeeTotal + elecDelFeeTotalAUD + elecDelFeeTotal;
                ledgerRefRow["TotAdminFee"] = GrandSuppFeeAmount;
                ledgerRefRow["GACreditAmt"] = totalCntyCreditAmt + totalGVWCreditAmt;
                ledgerRefRow["AmtPaidUs"] = GrandAmt;
                ledgerRefRow["TotalDueGA"] = outBoundTotal;
                ledgerRefRow["TrailerPlateFees"] = trailerPlateFeesTotalTotal;
                dtblAdminFee.Rows.Add(ledgerRefRow);

                // The filled dataset is rendered through the DailyCountyDetail report definition
                // and exported to the cctReport path before printing is attempted.
                appUtil.reportLoadAndExportToDisk(false, false, Utility.Standard.Util.Constants.Urls.CrystalRepots.DailyCountyDetail, dstCountyDetReport, string.Empty, string.Empty, cctReport, false, ExportFormatType.NoFormat, null, null);
                // The printer name is stored in the elecDelDetails field just before printReport
                // runs.
                elecDelDetails = printerName;
                string reportName = Utility.Standard.Resources.AppResources.lblCountyDetailReport;
                printReport(cctReport, reportName, context);
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception. Because the catch always
                // rethrows, the exit log and the return run only on success.
                logger.fatal("Exception in GenerateReport.generateCountyDetailReport():" + e);
                throw new Exception("Exception in GenerateReport.generateCountyDetailReport():" + e.Message, e);
            }
            finally
            {
            }

            logger.debug("Exiting GenerateReport.generateCountyDetailReport()");
            return cctReport;
        }

    }
}
