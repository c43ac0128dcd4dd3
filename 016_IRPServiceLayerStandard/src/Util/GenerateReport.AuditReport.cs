/*
 * Builds an audit report PDF for the fleet supplement named by the session context and returns the
 * PDF's path. generateAuditReport loads fleet, account, client and supplement data and picks a
 * mailing address. It then makes three passes over detail lists from the audit billing service
 * (actions 0, 1 and 2), keeping many running totals. It fills rows of a DataSet whose schema comes
 * from an XSD file, exports the DataSet to a timestamped PDF, passes the PDF to printReport and
 * writes the page count back through the ref parameter. Per-jurisdiction manual fee adjustments
 * are taken from one list shared by all passes, so each entry is applied at most once, and entries
 * no pass uses get rows of their own at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Resources;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
		/// <summary>
		/// The incoming totalNoOfPages is written into the report header's TotalDue field before
		/// export. After export it is reset to 0 and then set to the PDF's page count, or left at 0
		/// when the page counter returns -1. Failures inside the inner try are logged and rethrown
		/// wrapped. The fleet lookup and FRP check run before that try, so their exceptions pass
		/// out unwrapped and unlogged.
		/// </summary>
		public string generateAuditReport(SessionContext irpSessionContext,ref int totalNoOfPages)
        {
            // Account number, fleet number and fleet expiry month and year from the session
            // together address the fleet and supplement in nearly every lookup below.
            int accountNbr = irpSessionContext.getAccountNumber();
            short fleetNbr = irpSessionContext.getFleetNumber();
            short fleetExpMm = irpSessionContext.getFleetExpMm();
            short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
            short suppNbr = irpSessionContext.getSupplementNbr();
            short oldSuppNbr = irpSessionContext.getOldSupplementNbr();
            int corUid = irpSessionContext.getCorUid();
            // Becomes "0" when the zero-supplement-only setting is "Y"; otherwise it is whatever
            // getSupplementNbrRange returns. It is shown in the FleetInfo SuppNo column.
            string suppNoRange = "";
            string pdfFilePath = "";
            SupplementDto supp = null;
            AccountDto accountDto = null;
            EntClientDto entClientDto = null;
            EntInvoiceDto invDto = null;
            // _fleetDto is assigned without a local declaration, so it is a member of the class
            // and still holds this fleet after the method returns.
            _fleetDto = _iFleetQueryService.getFleet(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm);
            // This local FRP flag drives Account_Status and the zero-mileage skip in the action-1
            // pass. The action-0 and action-2 passes test irpSessionContext.IsFRPFleet instead.
            var isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(_fleetDto);
            String zipCode = "";
            try
            {
                var ISupplementQueryService = _iSupplementQueryService;
                var IAccountQueryService = _iAccountQueryService;
            // The folder path is joined to the file name by plain concatenation at the end, so it
            // needs its own trailing path separator.
            var irpPDFPath = Constants.ReportFolderPath.IRP.AuditReportpdfFilePath;
            // Month, day, four-digit year, hour, minute and second, separated by dots and starting
            // with a dot, so the file name reads "Audit Report" followed directly by this stamp
            // and ".pdf".
            string timestamp = System.DateTime.Now.ToString(".MM.dd.yyyy.HH.mm.ss");
            string addressLine1 = "";
            string addressLine2 = "";
            string city = "";
            EntClientAddressDto ca = null, ca1 = null, ca2 = null;


            // Stays 0 when no audit-percent record exists. Both factor loops require a value above
            // 0, so every factor is then 0.
            int totalPercentAssessed = 0;
            // Starts empty. Its tables come only from the XSD schema read later, before any row is
            // created.
            DataSet ds = new DataSet();

                String pdfFileName = "Audit Report" + timestamp + ".pdf";
                accountDto = IAccountQueryService.getAccount(accountNbr);
                entClientDto = _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can);
                supp = ISupplementQueryService.getSupplement(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm, suppNbr);
                // Running totals shared by all passes. Original-side totals grow in the action-0
                // and action-1 passes, and audited-side totals in the action-1 and action-2
                // passes. Only some of them reach TotalInfo, and not under matching column names.
                decimal T_Miles = 0;
                decimal T_BaseMilePer = 0;
                decimal T_Miles_Audit = 0;
                decimal T_AuditMilePer = 0;
                decimal T_PerChange = 0;
                decimal T_AuditFees = 0;
                decimal T_FeeDue = 0;
                decimal T_TotalFees = 0;
                decimal T_PurMiles = 0;
                decimal T_NonPurMiles = 0;
                decimal T_OverMiles = 0;
                decimal T_Miles_Audit_1fr = 0;
                decimal T_Miles_Intra_Audit = 0;
                decimal T_Miles_Inter_Audit = 0;
                decimal T_Miles_Exempt_Audit = 0;
                decimal T_Miles_Intra = 0;
                decimal T_Miles_Inter = 0;
                decimal T_Miles_Exempt = 0;
                decimal T_NonAppMiles = 0;
                decimal T_AppMiles_Audit = 0;
                decimal T_ManAdj = 0;
                decimal T_Factor = 0;
                decimal T_FleetDistance = 0;
                decimal T_DistPer = 0;
                decimal T_ApportionFees = 0;
                decimal T_ActualMiles = 0;
                decimal T_AuditDistPer = 0;
                decimal T_FeesAudit = 0;
                decimal T_FeesPaid = 0;
                decimal T_FeesDue = 0;
                decimal T_NetAmount = 0;
                // Starts at 0 and is only added to once, so the addition at the FleetInfo step
                // just assigns the chosen rate.
                decimal exchangeRate = 0;
                // Gains the invoice-level CAD adjustment if an invoice is found. It is shown as
                // TotalManualAdj(CAD) and is also added once into T_PaidFees_Audit after all
                // passes.
                var overallManualAdj = (decimal).00;
                // Sums fee due only for rows whose jurisdiction maps to country code "CA", plus
                // overallManualAdj at the end. It is written to TotalDenials(CAD).
                decimal T_PaidFees_Audit = 0;
                try
                {
                    DateTime pFrom = DateTime.MinValue;
                    DateTime pTo = DateTime.MinValue;
                    string invoiceNbr = string.Empty;
                    // Built from the fleet's expiry year, month and day. Invalid parts make the
                    // DateTime constructor throw, and the catch below wraps that exception.
                    DateTime fleetYearStart = new DateTime(_fleetDto.FltExpYear, _fleetDto.FltExpMonth, _fleetDto.FltExpDay);

                    // Fills pFrom and pTo by reference. They end up in InvoiceInfo as Key1 and
                    // PaidDate.
                    _iMileageQueryService.setMileagePeriod(fleetYearStart, ref pFrom, ref pTo);
                    if (entClientDto.address != null)
                    {
                        // The mailing address ("M") is preferred when its first line is not blank;
                        // otherwise the "P" address is used, which is null when the address list
                        // has no "P" entry. When the address list is null, ca stays null and line
                        // 113 throws.
                        ca1 = entClientDto.address.Find(a => a.addrType.Equals("M"));
                        ca2 = entClientDto.address.Where(a => a.addrType.Equals("P")).FirstOrDefault();
                    }
                    if (ca1 != null && !StringUtil.isEmptyTrim(ca1.addrlineOne))
                    {
                        ca = ca1;
                    }
                    else
                    {
                        ca = ca2;
                    }
                    // A null ca, which happens when neither address qualifies, throws here, and
                    // the catch wraps the exception.
                    addressLine1 = ca.addrlineOne;
                    addressLine2 = ca.addrlineTwo;
                    // City, one space, jurisdiction, two spaces, then the converted zip. For
                    // example, city "Springfield", juris "XX" and converted zip "Z" give
                    // "Springfield XX  Z".
                    city = ca.city + " " + ca.juris + "  " + appUtil.convertZipCode(ca.zip, ca.juris);
                    // The raw zip, not the converted one, is kept for the address barcode.
                    zipCode = ca.zip;

                    var pdfpath = Constants.ReportFolderPath.IRP.AuditReportpdfFilePath;
                    // Joins account, fleet number and supplement number with dots, then adds a
                    // dash-separated timestamp. For example, account 1234, fleet 1 and supplement
                    // 2 give "AuditReport__AddressBarcode1234.1.2.<stamp>.jpg".
                    var imageFileName = "AuditReport__AddressBarcode" + accountNbr.ToString() + "." + supp.FltNbr.ToString() + "." + supp.SuppNbr.ToString() + "." + System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg";

                    /*
                     * Percentage assessed
                     */
                    var percentAssessed = _mcsIrClientAuditPercentDao.getMcsIrClientAuditPercentDto(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm, suppNbr);
                    // Without a percent record the percentage stays 0, and FleetInfo BN shows "0
                    // %".
                    if (percentAssessed != null)
                    {
                        totalPercentAssessed = percentAssessed.PercentAssessed;
                    }

                    // This list is changed as the passes run: each match by jurisdiction removes
                    // one entry. For example, with adjustments for X and Y, a detail row for X
                    // uses up X. If no detail row has jurisdiction Y, Y is still in the list after
                    // the action-2 pass and gets its own row.
                    List<McsIrAuditFeeAdjustmentDto> mcsIrAuditFeeAdjustmentDtos = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm, suppNbr);



                    // The fleet's vehicle fees for this supplement's UId. Both factor loops filter
                    // them by jurisdiction.
                    List<CorrectionVehicleFeeDto> originalVehicleFeeDtos = _correctionVehicleFeeDao.getCorrectionVehicleFeeDtos(accountNbr, fleetNbr, supp.UId);
                    // invDto is only read here, and a null result just leaves overallManualAdj at
                    // 0.
                    invDto = _iBillingQueryService.fetchInvoiceFor(supp.InvoiceNbrInd);
                    if (invDto != null)
                    {
                        overallManualAdj += Convert.ToDecimal(invDto.InvoiceAdjAmtCad);
                    }
                    int errorCorrectionAction = 0;

                    // Action 0 returns a flat list of pairs: an even index holds a MileageDto and
                    // the next index a CorrectionVehicleFeeDto. This pass only adds to totals and
                    // writes no JurInfo rows.
                    ArrayList detailList = _iAuditBillingQueryService.collectDetailFromCorAndOriMlgForErrorCorrection(irpSessionContext, errorCorrectionAction, "");
                    if (detailList.Count > 0)
                    {
                        // Only shrinks the list's capacity; contents and order are unchanged.
                        detailList.TrimToSize();
                        // Steps by two. The list must hold complete pairs, because an odd count
                        // makes detailList[i + 1] throw.
                        for (int i = 0; detailList != null && i < detailList.Count; i = i + 2)
                        {
                            MileageDto originalMileageDto = (MileageDto)detailList[i];
                            CorrectionVehicleFeeDto correctionVehicleFeeDto = (CorrectionVehicleFeeDto)detailList[i + 1];
                            // Zero-mileage rows are skipped only for FRP fleets, using the
                            // session's flag.
                            if (originalMileageDto.MileageNumber == 0 && irpSessionContext.IsFRPFleet == true)
                            {
                                continue;
                            }

                            var originalMiles = originalMileageDto.getMileageNumber();
                            var originalMilesPer = originalMileageDto.getMileagePercentage();
                            var originalManFeesAdj = (decimal)0;
                            var originalFeesDue = (decimal)0;
                            if (originalMileageDto != null)
                            {
                                String jur = originalMileageDto.getJur();
                                String originalMilesType = originalMileageDto.getMileageType();
                                if (correctionVehicleFeeDto != null)
                                {
                                    // Net fee is IrpFeeM minus CreditM, for example 150.00 - 20.00
                                    // = 130.00. With no fee record it stays 0.
                                    originalManFeesAdj = correctionVehicleFeeDto.IrpFeeM - correctionVehicleFeeDto.CreditM;
                                }
                                originalFeesDue = originalManFeesAdj;
                                T_Miles += originalMiles;
                                // One row can add to several totals. Type "A" counts as intra and
                                // over; "E" and "E1" as inter and over; "E2" as exempt and
                                // non-apportioned. Any row with SuppNumber above 0 is also
                                // non-apportioned.
                                if (StringUtil.equalsIgnoreCase(originalMilesType, "A"))
                                {
                                    T_Miles_Intra += originalMiles;
                                }
                                if (StringUtil.equalsIgnoreCaseOr(originalMilesType, "E", "E1"))
                                {
                                    T_Miles_Inter += originalMiles;
                                }
                                if (StringUtil.equalsIgnoreCaseOr(originalMilesType, "A", "E1", "E"))
                                {
                                    T_OverMiles += originalMiles;
                                }
                                if (StringUtil.equalsIgnoreCase(originalMilesType, "E2"))
                                {
                                    T_Miles_Exempt += originalMiles;
                                }
                                if (originalMileageDto.SuppNumber > 0 || StringUtil.equalsIgnoreCaseOr(originalMilesType, "E2"))
                                {
                                    T_NonAppMiles += originalMiles;
                                }
                                var originalTFM = Math.Round(Convert.ToDecimal(T_Miles), 0);

                                var totalManFeeAdj = (decimal)0;
                                // For each vehicle fee in the same jurisdiction, looks up the
                                // original vehicle fee. Its net fee times the percent over 100 is
                                // rounded to 2 places away from zero. For example, 125.55 at 10%
                                // gives 12.555, which becomes 12.56. Nothing is added when the
                                // percent is 0.
                                foreach (CorrectionVehicleFeeDto correctionVehicleFee in originalVehicleFeeDtos)
                                {
                                    if (StringUtil.equalsIgnoreCase(correctionVehicleFee.Jur, jur) && totalPercentAssessed > 0)
                                    {
                                        CorrectionVehicleFeeDto correctionOriginalVehicleFeeDto = _correctionOriginalVehicleFeeDao.get(correctionVehicleFee.CarrierAcNbr, correctionVehicleFee.FltNbr, correctionVehicleFee.FltExpCcYy, correctionVehicleFee.FltExpMm, correctionVehicleFee.getCorUid(), correctionVehicleFee.SupNbr, correctionVehicleFee.VehId, correctionVehicleFee.Jur);
                                        if (correctionOriginalVehicleFeeDto != null)
                                        {
                                            totalManFeeAdj += Math.Round((correctionOriginalVehicleFeeDto.IrpFeeM - correctionOriginalVehicleFeeDto.CreditM) * totalPercentAssessed / 100, 2, MidpointRounding.AwayFromZero);
                                        }
                                    }
                                }
                                decimal adjustmentValue = 0;
                                // Takes the first adjustment for this jurisdiction
                                // (case-insensitive) and removes it. The break right after Remove
                                // keeps the loop index valid. A second entry for the same
                                // jurisdiction stays for a later row or for the leftover step.
                                for (int feecounter = 0; feecounter < mcsIrAuditFeeAdjustmentDtos.Count; feecounter++)
                                {
                                    if (StringUtil.equalsIgnoreCase(mcsIrAuditFeeAdjustmentDtos[feecounter].Jur, jur))
                                    {
                                        adjustmentValue = mcsIrAuditFeeAdjustmentDtos[feecounter].FeeDueM;
                                        mcsIrAuditFeeAdjustmentDtos.Remove(mcsIrAuditFeeAdjustmentDtos[feecounter]);
                                        break;
                                    }
                                }
                                // The fee due for this row is its net fee plus the manual
                                // adjustment, for example 130.00 + 5.00 = 135.00.
                                originalFeesDue += adjustmentValue;
                                T_BaseMilePer += originalMilesPer;
                                T_TotalFees += originalManFeesAdj;
                                T_FeeDue += originalFeesDue;
                                T_ManAdj += adjustmentValue;
                                T_Factor += totalManFeeAdj;
                                // Unlike the type checks above, this comparison is exact and
                                // case-sensitive.
                                if (originalMileageDto.MileageType == "N")
                                {                    
                                    T_PurMiles += originalMiles;
                                }
                            }
                        }
                    }
                    int noOfVehicles;
                    int noOfTractors;
                    int noOfTrucks;
                    int noOfBus;
                    int noOfTrail;
                    // When the setting is "Y", counts come from correction vehicle supplements for
                    // supplement 0 under this supplement's UId. Otherwise they come from the
                    // fleet's vehicle supplements with -1 as the supplement argument. In both
                    // cases tractors include body styles "TR" and "TT".
                    if (StringUtil.equalsIgnoreCase(irpSettings.AuditZeroSupplementOnly, "Y"))
                    {
                        var tractors = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(supp.getAccountNbr(), supp.getFltNbr(),
                            supp.getFltExpCcYy(), supp.getFltExpMm(), 0,  supp.getUId(), "TR", "TT");

                        var Trucks = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(supp.getAccountNbr(), supp.getFltNbr(),
                            supp.getFltExpCcYy(), supp.getFltExpMm(), 0, supp.getUId(), "TK");

                        var busses = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(supp.getAccountNbr(), supp.getFltNbr(),
                            supp.getFltExpCcYy(), supp.getFltExpMm(), 0, supp.getUId(), "BS");

                        var trail = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(supp.getAccountNbr(), supp.getFltNbr(),
                            supp.getFltExpCcYy(), supp.getFltExpMm(), 0, supp.getUId(),"WR");

                        // Each count is the length of the returned list, so each fetch must return
                        // a non-null list.
                        noOfTractors = tractors.Count;
                        noOfTrucks = Trucks.Count;
                        noOfBus = busses.Count;
                        noOfTrail = trail.Count;
                        suppNoRange = "0";
                    }
                    else
                    {
                        noOfTractors = _vehicleSupplementDao.getCountOnBodyStyle(supp.getAccountNbr(), supp.getFltNbr(),supp.getFltExpCcYy(), supp.getFltExpMm(),-1, "TR");
                        noOfTractors = noOfTractors + _vehicleSupplementDao.getCountOnBodyStyle(supp.getAccountNbr(), supp.getFltNbr(), supp.getFltExpCcYy(), supp.getFltExpMm(), -1, "TT");
                        noOfTrucks = _vehicleSupplementDao.getCountOnBodyStyle(supp.getAccountNbr(), supp.getFltNbr(), supp.getFltExpCcYy(), supp.getFltExpMm(), -1, "TK");
                        noOfBus = _vehicleSupplementDao.getCountOnBodyStyle(supp.getAccountNbr(), supp.getFltNbr(), supp.getFltExpCcYy(), supp.getFltExpMm(), -1, "BS");
                        noOfTrail = _vehicleSupplementDao.getCountOnBodyStyle(supp.getAccountNbr(), supp.getFltNbr(), supp.getFltExpCcYy(), supp.getFltExpMm(), -1, "WR");
                        // The range text for the supplement is shown in place of a single number
                        // in FleetInfo SuppNo.
                        suppNoRange = getSupplementNbrRange(supp.getAccountNbr(), supp.getFltNbr(), supp.getFltExpCcYy(), supp.getFltExpMm(), supp.getSuppNbr());
                    }
                    // Trailers are counted in NumVeh but get no count column of their own in
                    // VehicleInfo.
                    noOfVehicles = noOfTractors + noOfTrucks + noOfBus + noOfTrail;

                    // corDto may be null. Then no DRAFT header is set and the BussPhone column
                    // gets an empty string.
                    CorrectionDto corDto = _correctionDao.get(supp.getAccountNbr(), supp.getFltNbr(), supp.getFltExpCcYy(), supp.getFltExpMm(), supp.getUId());
                    DataTable tableReport = null;
                    // The tables and columns used below come only from this schema. A table name
                    // the schema lacks gives a null table, and the next NewRow call throws.
                    ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                    DataRow errCorReportRow;
                    tableReport = ds.Tables["ReportInfo"];
                    // NewRow only builds a row with the table's columns. Each row joins its table
                    // later through Rows.Add.
                    errCorReportRow = tableReport.NewRow();
                    DataTable tableAccinfo = ds.Tables["AccountInfo"];
                    DataRow AccinfoRow = tableAccinfo.NewRow();
                    DataTable tableFleetinfo = ds.Tables["FleetInfo"];
                    DataRow FleetinfoRow = tableFleetinfo.NewRow();
                    DataTable tableVehicleinfo = ds.Tables["VehicleInfo"];
                    DataRow VehicleinfoRow = tableVehicleinfo.NewRow();
                    DataTable tableInvInfo = ds.Tables["InvoiceInfo"];
                    DataRow InvInfoRow = tableInvInfo.NewRow();
                    DataTable tableJurInfo = ds.Tables["JurInfo"];

                    DataRow JurInfoRow = null;
                    DataTable tableTotalInfo = ds.Tables["TotalInfo"];
                    DataRow TotalInfoRow = tableTotalInfo.NewRow();
                    // JurInfo rows are collected here and added to the table only after the
                    // leftover adjustments. Their order is: action-1 rows, then action-2 rows,
                    // then leftover adjustment rows.
                    List<DataRow> jurDataRows = new List<DataRow>();

                    errCorReportRow["Header1"] = "";
                    // The report period runs from the fleet's effective date to its expiry date,
                    // both in Constants.DateFormat.
                    errCorReportRow["FromDate"] = _fleetDto.getFltEffDate().ToString(Constants.DateFormat);
                    errCorReportRow["ToDate"] = new DateTime(_fleetDto.getFltExpYear(), _fleetDto.getFltExpMonth(), _fleetDto.getFltExpDay()).ToString(Constants.DateFormat);
                    errCorReportRow["Key1"] = Constants.IsCanadianJurisdiction == true ? "Y" : "N";
                    // Receives the caller's page count as passed in, before this report's pages
                    // are known.
                    errCorReportRow["TotalDue"] = totalNoOfPages;
                    errCorReportRow["watermark"] = irpSettings.WaterMarkTxt;
                    // DRAFT appears only when a correction record exists and its approval flag is
                    // exactly "N".
                    if (corDto != null && corDto.AuditApprovalF == "N")
                    {
                        errCorReportRow["Header3"] = "DRAFT";
                    }
                    tableReport.Rows.Add(errCorReportRow);
                    // Set after the row is already in the table. Assigning to an attached DataRow
                    // still updates it. The barcode uses the chosen address's jurisdiction and the
                    // raw zip.
                    errCorReportRow["AddressBarcodeImage"] = appUtil.generateAddressBarcode(ca.juris, zipCode, pdfpath, imageFileName);

                    string soName = entClientDto.regType.Equals("I") ? " ," : ";";

                    FleetinfoRow["Can"] = _fleetDto.AccountNbr.ToString();
                    FleetinfoRow["Name1"] = _fleetDto.RegistrantName;
                    // Pads the fleet number to three digits, for example 7 becomes "007".
                    FleetinfoRow["FleetNo"] = _fleetDto.getFleetNbr().ToString("000");
                    FleetinfoRow["SuppNo"] = suppNoRange;
                    // Two-digit month with a leading zero, a slash, then a four-digit year; for
                    // example, month 7 starts the text with "07/".
                    FleetinfoRow["FleetExpDt"] = _fleetDto.getFltExpMonth().ToString().PadLeft(2, '0') + "/" + _fleetDto.getFltExpYear().ToString("0000");
                    // Whole-number percent followed by " %", for example 15 gives "15 %".
                    FleetinfoRow["BN"] = totalPercentAssessed.ToString() + " %";
                    FleetinfoRow["Key1"] = string.Empty;
                    FleetinfoRow["CarrierType"] = _iFleetSupplementQueryService.isFRPFleet(_fleetDto) ? "FRP" : "";
                    // Uses BaseTrlFeeM when the supplement's ExchangeRate compares equal to zero
                    // and BaseTrlFeeM's text is not blank; otherwise it uses ExchangeRate. For
                    // example, ExchangeRate 0 and BaseTrlFeeM 1.3500 give 1.3500.
                    exchangeRate = exchangeRate + (StringUtil.isNotBlank(supp.BaseTrlFeeM.ToString()) && supp.ExchangeRate.CompareTo(new decimal(.000000)) == 0 ? supp.BaseTrlFeeM : supp.ExchangeRate);
                    FleetinfoRow["ExchangeRate"] = exchangeRate.ToString();
                    var correctionFleetDto = _correctionFleetDao.getCorrFlDetails(supp.getAccountNbr(), supp.getFltNbr(), supp.getFltExpCcYy(), supp.getFltExpMm(), supp.UId); ;
                    // The tier text is derived from the correction fleet record's FlCvor value.
                    FleetinfoRow["TEAR"] = getTierValue(correctionFleetDto.FlCvor);
                    FleetinfoRow["FlYear"] = _fleetDto.FltExpYear;
                    tableFleetinfo.Rows.Add(FleetinfoRow);

                    AccinfoRow["PhAddr1"] = addressLine1;
                    AccinfoRow["PhAddr2"] = addressLine2;
                    AccinfoRow["PhAddr3"] = city;
                    // The TIN is parsed as an Int32, formatted with a dash before the last five
                    // digits, then padded to 10 characters. For example, 12345678 becomes
                    // "123-45678" and then "0123-45678". A non-numeric TIN throws FormatException.
                    AccinfoRow["TIN"] = string.Format("{0:####-#####}", Convert.ToInt32(_fleetDto.TinNbr)).PadLeft(10, '0');
                    AccinfoRow["Key1"] = string.Empty;
                    // The BussPhone column carries the correction case number.
                    AccinfoRow["BussPhone"] = corDto != null ? corDto.getCaseNbr() : "";
                    AccinfoRow["Account_Status"] = isFRPFleet ? "Y" : "N";
                    tableAccinfo.Rows.Add(AccinfoRow);

                    VehicleinfoRow["NumVeh"] = noOfVehicles.ToString();
                    VehicleinfoRow["TracktorCount"] = noOfTractors.ToString();
                    VehicleinfoRow["TruckCount"] = noOfTrucks.ToString();
                    VehicleinfoRow["BusCount"] = noOfBus.ToString();
                    VehicleinfoRow["Key1"] = string.Empty;
                    tableVehicleinfo.Rows.Add(VehicleinfoRow);

                    // InvoiceDt is the supplement's invoice date. PaidDate and Key1 hold the end
                    // and start of the mileage period from setMileagePeriod.
                    InvInfoRow["InvoiceDt"] = supp.InvoiceD.ToString(Constants.DateFormat);
                    InvInfoRow["PaidDate"] = StringUtil.DateToString(pTo);
                    InvInfoRow["Key1"] = StringUtil.DateToString(pFrom);
                    tableInvInfo.Rows.Add(InvInfoRow);

                    errorCorrectionAction = 1;
                    // Action 1 returns groups of five: original mileage, correction mileage, list
                    // of corrected fees, authorized fee, and a fifth item this loop never reads.
                    // The count must be a multiple of five or a cast index runs past the end.
                    detailList = _iAuditBillingQueryService.collectDetailFromCorAndOriMlgForErrorCorrection(irpSessionContext, errorCorrectionAction, "");
                    for (int i = 0; detailList != null && i < detailList.Count; i = i + 5)
                    {
                        MileageDto originalMileageDto = (MileageDto)detailList[i];
                        CorrectionMileageDto correctionMileageDto = (CorrectionMileageDto)detailList[i + 1];
                        List<CorrectionVehicleFeeDto> originalCorrectedFee = (List<CorrectionVehicleFeeDto>)detailList[i + 2];
                        VehicleFeeDto authorizedFeeDto = (VehicleFeeDto)detailList[i + 3];

                        // Fetches the original correction mileage for the session's correction UId
                        // and this row's jurisdiction. Its type fills JurName2 and stays empty
                        // when no record is found.
                        CorrectionMileageDto originAlMileageDto = _correctionOriginalMileageDao.get(accountNbr, fleetNbr, irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getCorUid(), correctionMileageDto.getJur());
                        // For FRP fleets a row is skipped only when both original and corrected
                        // mileage are zero.
                        if ((originalMileageDto.MileageNumber == 0 && correctionMileageDto.MileageNumber == 0) && isFRPFleet)
                        {
                            continue;
                        }
                        var oriMilType = string.Empty;
                        if (originAlMileageDto != null)
                            oriMilType = originAlMileageDto.getMileageType();

                        var jur = originalMileageDto.getJur();
                        var mileageType = correctionMileageDto.getMileageType();
                        var originalMiles = (decimal)originalMileageDto.getMileageNumber();
                        var correctedMiles = (decimal)correctionMileageDto.getMileageNumber();
                        var orginalMilesPer = originalMileageDto.getMileagePercentage();
                        var correctedMilesPer = correctionMileageDto.getMileagePercentage();
                        // Canada membership decides whether the fee due adds to T_PaidFees_Audit
                        // and how IsBaseJur is set.
                        var deuCANJuris = StringUtil.equalsIgnoreCase(appUtil.getCountryCode(jur), "CA");
                        var orginalFO = (decimal)0;
                        var orginalMO = (decimal)0;
                        var deu = (decimal)0;

                        if (authorizedFeeDto != null)
                        {
                            // orginalFO is the authorized net fee. orginalMO becomes the corrected
                            // fees' net sum plus orginalFO only when corrected fees exist, so deu
                            // is the corrected net sum. For example, authorized 200, corrected
                            // nets 50 and -10 give MO 240 and deu 40. With no corrected fees, MO
                            // is 0 and deu is -200.
                            orginalFO = authorizedFeeDto.IrpFeeM - authorizedFeeDto.CreditM;
                        }
                        if (originalCorrectedFee != null && originalCorrectedFee.Count > 0)
                        {
                            orginalMO = originalCorrectedFee.Sum(a => (a.IrpFeeM - a.CreditM));
                            orginalMO = orginalMO + orginalFO;
                        }
                        deu = orginalMO - orginalFO;

                        var factor = (decimal)0;
                        // The same percent-based factor as in the action-0 pass, rounded per
                        // vehicle before summing.
                        foreach (CorrectionVehicleFeeDto correctionVehicleFee in originalVehicleFeeDtos)
                        {
                            if (StringUtil.equalsIgnoreCase(correctionVehicleFee.Jur, jur) && totalPercentAssessed > 0)
                            {
                                CorrectionVehicleFeeDto correctionOriginalVehicleFeeDto = _correctionOriginalVehicleFeeDao.get(correctionVehicleFee.CarrierAcNbr, correctionVehicleFee.FltNbr, correctionVehicleFee.FltExpCcYy, correctionVehicleFee.FltExpMm, correctionVehicleFee.getCorUid(), correctionVehicleFee.SupNbr, correctionVehicleFee.VehId, correctionVehicleFee.Jur);
                                if (correctionOriginalVehicleFeeDto != null)
                                {
                                    factor = factor + Math.Round((correctionOriginalVehicleFeeDto.IrpFeeM - correctionOriginalVehicleFeeDto.CreditM) * totalPercentAssessed / 100, 2, MidpointRounding.AwayFromZero);
                                }
                            }
                        }

                        var manualAdjustment = (decimal)0;
                        // Uses up the first adjustment for this jurisdiction, so an entry the
                        // action-0 pass already removed is not applied again here.
                        for (int feecounter = 0; feecounter < mcsIrAuditFeeAdjustmentDtos.Count; feecounter++)
                        {
                            if (StringUtil.equalsIgnoreCase(mcsIrAuditFeeAdjustmentDtos[feecounter].Jur, jur))
                            {
                                manualAdjustment = mcsIrAuditFeeAdjustmentDtos[feecounter].FeeDueM;
                                mcsIrAuditFeeAdjustmentDtos.Remove(mcsIrAuditFeeAdjustmentDtos[feecounter]);
                                break;
                            }
                        }
                        deu = deu + manualAdjustment;
                        if (deuCANJuris)
                        {
                            T_PaidFees_Audit += deu;
                        }
                        // The original-side totals follow the same type rules as the action-0
                        // pass, so rows from both passes add to the same totals.
                        T_Miles += originalMiles;
                        if (StringUtil.equalsIgnoreCase(originalMileageDto.MileageType, "A"))
                        {
                            T_Miles_Intra += originalMiles;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(originalMileageDto.MileageType, "E", "E1"))
                        {
                            T_Miles_Inter += originalMiles;
                        }
                        if (StringUtil.equalsIgnoreCase(originalMileageDto.MileageType, "E2"))
                        {
                            T_Miles_Exempt += originalMiles;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(originalMileageDto.getMileageType(), "A", "E1", "E"))
                        {
                            T_OverMiles += originalMiles;
                        }
                        if (originalMileageDto.SuppNumber > 0 || StringUtil.equalsIgnoreCaseOr(originalMileageDto.getMileageType(), "E2"))
                        {
                            T_NonAppMiles += originalMiles;
                        }
                        var T_FO = Math.Round(Convert.ToDecimal(T_Miles), 0);
                        T_BaseMilePer += orginalMilesPer;
                        // Audited totals use the same type rules on the corrected mileage.
                        // T_AppMiles_Audit takes the same cases as T_NonAppMiles: SuppNumber above
                        // 0 or type "E2".
                        T_Miles_Audit += correctedMiles;
                        if (StringUtil.equalsIgnoreCase(correctionMileageDto.MileageType, "A"))
                        {
                            T_Miles_Intra_Audit += correctedMiles;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(correctionMileageDto.MileageType, "E", "E1"))
                        {
                            T_Miles_Inter_Audit += correctedMiles;
                        }
                        if (StringUtil.equalsIgnoreCase(correctionMileageDto.MileageType, "E2"))
                        {
                            T_Miles_Exempt_Audit += correctedMiles;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(correctionMileageDto.getMileageType(), "A", "E1", "E"))
                        {
                            T_Miles_Audit_1fr += correctedMiles;
                        }
                        if (correctionMileageDto.SuppNumber > 0 || StringUtil.equalsIgnoreCaseOr(correctionMileageDto.getMileageType(), "E2"))
                        {
                            T_AppMiles_Audit += correctedMiles;
                        }
                        var T_AuditFO = Math.Round(Convert.ToDecimal(T_Miles_Audit), 0);
                        T_AuditMilePer += correctedMilesPer;
                        T_TotalFees += orginalFO;
                        T_AuditFees += orginalMO;
                        T_FeeDue += deu;
                        T_ManAdj += manualAdjustment;
                        T_Factor += factor;
                        // The percentage change is corrected minus original, for example 12.34567
                        // - 10.00000 = 2.34567, and it fills EcFeesChange.
                        var T_FeeDueDiff = correctedMilesPer - orginalMilesPer;
                        if (originalMileageDto.MileageType == "N")
                        {
                            T_PurMiles += originalMiles;
                        }
                        if (correctionMileageDto.MileageType == "N")
                        {
                            T_NonPurMiles += correctedMiles;
                        }
                        JurInfoRow = tableJurInfo.NewRow();
                        JurInfoRow["JurName"] = jur.Trim();
                        JurInfoRow["DistanceType"] = mileageType.Trim();
                        JurInfoRow["JurName2"] = oriMilType.Trim();
                        // The (int) cast truncates toward zero, so 1234.9 miles shows as 1234.
                        JurInfoRow["Distance"] = StringUtil.numberToString((int)originalMiles);
                        JurInfoRow["DistPer"] = orginalMilesPer.ToString("0.00000");
                        JurInfoRow["AuditDist"] = StringUtil.numberToString((int)correctedMiles);
                        JurInfoRow["AuditDistPer"] = correctedMilesPer.ToString("0.00000").Trim();
                        JurInfoRow["EcFeesChange"] = T_FeeDueDiff.ToString("0.00000").Trim();
                        JurInfoRow["TotalFees"] = StringUtil.amtToString(orginalFO, true);
                        JurInfoRow["AuditFees"] = StringUtil.amtToString(orginalMO, true);
                        JurInfoRow["AdjuPer"] = StringUtil.amtToString(manualAdjustment, true);
                        JurInfoRow["Factor"] = StringUtil.amtToString(factor, true);
                        JurInfoRow["FeeDueUsd"] = StringUtil.amtToString(deu, true);
                        JurInfoRow["Key1"] = string.Empty;
                        JurInfoRow["Key2"] = string.Empty;
                        // In Canadian-jurisdiction mode, Canadian rows are marked "A" and all
                        // others "B". Otherwise every row is marked "A".
                        JurInfoRow["IsBaseJur"] = Constants.IsCanadianJurisdiction ==true ? deuCANJuris == true ? "A" : "B" : "A";
                        jurDataRows.Add(JurInfoRow);
                        // These totals feed the TotalInfo fee columns. T_FeesPaid collects manual
                        // adjustments and T_FeesDue collects factors, despite their names.
                        T_FleetDistance += originalMiles;
                        T_DistPer += orginalMilesPer;
                        T_ApportionFees += orginalFO;
                        T_ActualMiles += correctedMiles;
                        T_AuditDistPer += correctedMilesPer;
                        T_FeesAudit += orginalMO;
                        T_FeesPaid += manualAdjustment;
                        T_FeesDue += factor;
                        T_NetAmount += deu;
                    }

                    errorCorrectionAction = 2;
                    // Clearing before reassigning only empties the old list object. The new call
                    // returns the action-2 list.
                    detailList.Clear();
                    // Action 2 returns pairs of correction mileage and corrected vehicle fee.
                    // These rows are written with zero original distance and fees.
                    detailList = _iAuditBillingQueryService.collectDetailFromCorAndOriMlgForErrorCorrection(irpSessionContext, errorCorrectionAction, "");
                    var addCount = 0;
                    for (int i = 0; detailList != null && i < detailList.Count; i = i + 2)
                    {
                        CorrectionMileageDto correctedMileageDto = (CorrectionMileageDto)detailList[i];
                        CorrectionVehicleFeeDto correctedVehicleFee = (CorrectionVehicleFeeDto)detailList[i + 1];

                        if (correctedMileageDto.MileageNumber == 0 && irpSessionContext.IsFRPFleet == true)
                        {
                            continue;
                        }
                        var jur = correctedMileageDto.getJur();
                        var mileageType = correctedMileageDto.getMileageType();
                        var correctedMiles = (decimal)correctedMileageDto.getMileageNumber();
                        var correctedMilesPer = correctedMileageDto.getMileagePercentage();
                        // The original side is treated as zero here, so the change equals the
                        // corrected percentage.
                        var milesPerChange = correctedMilesPer;
                        var deuCANJuris = StringUtil.equalsIgnoreCase(appUtil.getCountryCode(jur), "CA");
                        var orginalFO = (decimal)0;
                        var orginalMO = (decimal)0;
                        var deu = (decimal)0;
                        if (correctedVehicleFee != null)
                        {
                            orginalFO = correctedVehicleFee.IrpFeeM - correctedVehicleFee.CreditM;
                        }
                        // There is no authorized-versus-corrected split in this pass: the
                        // corrected net fee is the audited fee, and factor stays 0.
                        orginalMO = orginalFO;

                        var factor = (decimal)0;


                        var manualAdjustment = (decimal)0;
                        for (int feecounter = 0; feecounter < mcsIrAuditFeeAdjustmentDtos.Count; feecounter++)
                        {
                            if (StringUtil.equalsIgnoreCase(mcsIrAuditFeeAdjustmentDtos[feecounter].Jur, jur))
                            {
                                manualAdjustment = mcsIrAuditFeeAdjustmentDtos[feecounter].FeeDueM;
                                mcsIrAuditFeeAdjustmentDtos.Remove(mcsIrAuditFeeAdjustmentDtos[feecounter]);
                                break;
                            }
                        }
                        deu = orginalMO;
                        deu = deu + manualAdjustment;
                        if (deuCANJuris)
                        {
                            T_PaidFees_Audit += deu;
                        }
                        T_Miles_Audit += correctedMiles;
                        if (StringUtil.equalsIgnoreCase(correctedMileageDto.MileageType, "A"))
                        {
                            T_Miles_Intra_Audit += correctedMiles;
                        }
                        if (StringUtil.equalsIgnoreCase(correctedMileageDto.MileageType, "E") || StringUtil.equalsIgnoreCase(correctedMileageDto.MileageType, "E1"))
                        {
                            T_Miles_Inter_Audit += correctedMiles;
                        }
                        if (StringUtil.equalsIgnoreCase(correctedMileageDto.MileageType, "E2"))
                        {
                            T_Miles_Exempt_Audit += correctedMiles;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(correctedMileageDto.getMileageType(), "A", "E1", "E"))
                        {
                            T_Miles_Audit_1fr += correctedMiles;
                        }
                        if (correctedMileageDto.SuppNumber > 0 || StringUtil.equalsIgnoreCaseOr(correctedMileageDto.getMileageType(), "E2"))
                        {
                            T_AppMiles_Audit += correctedMiles;
                        }
                        var T_AuditFO = Math.Round(Convert.ToDecimal(T_Miles_Audit), 0);
                        T_AuditMilePer += correctedMilesPer;
                        T_AuditFees += orginalMO;
                        T_FeeDue += deu;
                        T_ManAdj += manualAdjustment;
                        T_Factor += factor;
                        if (correctedMileageDto.MileageType == "N")
                        {
                            T_NonPurMiles += correctedMiles;
                        }
                        JurInfoRow = tableJurInfo.NewRow();
                        JurInfoRow["JurName"] = jur.Trim();
                        JurInfoRow["DistanceType"] = mileageType.Trim();
                        JurInfoRow["Distance"] = "0";
                        JurInfoRow["DistPer"] = "0.00000";
                        // Unlike the action-1 pass, AuditDist here is the decimal's own text
                        // rather than truncated numberToString output.
                        JurInfoRow["AuditDist"] = correctedMiles.ToString().Trim();
                        JurInfoRow["AuditDistPer"] = correctedMilesPer.ToString("0.00000").Trim();
                        JurInfoRow["EcFeesChange"] = milesPerChange.ToString("0.00000").Trim();
                        JurInfoRow["TotalFees"] = StringUtil.amtToString(0m, true);
                        JurInfoRow["AuditFees"] = StringUtil.amtToString(orginalMO, true);
                        JurInfoRow["AdjuPer"] = StringUtil.amtToString(manualAdjustment, true);
                        JurInfoRow["Factor"] = StringUtil.amtToString(factor, true);
                        // FeesDue is set as a raw decimal in this pass and in the leftover rows,
                        // but not in action-1 rows.
                        JurInfoRow["FeesDue"] = deu;
                        JurInfoRow["FeeDueUsd"] = StringUtil.amtToString(deu, true);
                        JurInfoRow["Key1"] = string.Empty;
                        JurInfoRow["Key2"] = string.Empty;
                        JurInfoRow["IsBaseJur"] = Constants.IsCanadianJurisdiction ==true ? deuCANJuris == true ? "A" : "B" : "A";
                        jurDataRows.Add(JurInfoRow);
                        T_ActualMiles += correctedMiles;
                        T_AuditDistPer += correctedMilesPer;
                        T_FeesAudit += orginalFO;
                        T_FeesPaid += manualAdjustment;
                        T_FeesDue += factor;
                        T_NetAmount += deu;
                        addCount++;
                    }
                    bool isCAJuris;
                    // Adjustments left in the list after all passes each get their own JurInfo
                    // row, with blank or zero distance fields. Their amount counts as both manual
                    // adjustment and fee due.
                    for (var mailCounter = 0; mailCounter < mcsIrAuditFeeAdjustmentDtos.Count; mailCounter++)
                    {
                        var mori_fee = mcsIrAuditFeeAdjustmentDtos[mailCounter].FeeDueM;
                        var feesDue_base = mori_fee;
                        isCAJuris = StringUtil.equalsIgnoreCase(appUtil.getCountryCode(mcsIrAuditFeeAdjustmentDtos[mailCounter].Jur), "CA");
                        if (isCAJuris)
                        {
                            T_PaidFees_Audit += feesDue_base;
                        }
                        T_ManAdj += mori_fee;
                        T_FeeDue += feesDue_base;
                        JurInfoRow = tableJurInfo.NewRow();
                        JurInfoRow["JurName"] = mcsIrAuditFeeAdjustmentDtos[mailCounter].Jur;
                        JurInfoRow["DistanceType"] = "";
                        JurInfoRow["Distance"] = "";
                        JurInfoRow["DistPer"] = (decimal)0;
                        JurInfoRow["AuditDist"] = "";
                        JurInfoRow["AuditDistPer"] = "";
                        JurInfoRow["EcFeesChange"] = (decimal)0;
                        JurInfoRow["TotalFees"] = "";
                        JurInfoRow["AuditFees"] = "";
                        JurInfoRow["AdjuPer"] = StringUtil.amtToString(mori_fee, true);
                        JurInfoRow["Factor"] = "";
                        JurInfoRow["FeesDue"] = feesDue_base;
                        JurInfoRow["FeeDueUsd"] = StringUtil.amtToString(feesDue_base, true);
                        JurInfoRow["Key1"] = string.Empty;
                        JurInfoRow["Key2"] = string.Empty;
                        JurInfoRow["IsBaseJur"] = Constants.IsCanadianJurisdiction ==true ? isCAJuris == true ? "A" : "B" : "A";
                        jurDataRows.Add(JurInfoRow);
                        T_FeesPaid += mori_fee;
                        T_NetAmount += feesDue_base;
                    }
                    // All JurInfo rows are added here at once, in the order they were collected.
                    foreach (DataRow row in jurDataRows)
                    {
                        tableJurInfo.Rows.Add(row);
                    }
                    // The invoice-level adjustment is added once after all per-row amounts,
                    // whatever the jurisdiction.
                    T_PaidFees_Audit += overallManualAdj;

                    // Several schema column names carry other totals. For example, TOverDist holds
                    // T_NonAppMiles, Total1stYrMiles holds inter miles, Total2ndYrMiles holds
                    // intra miles, and TRstP holds audited exempt miles.
                    TotalInfoRow["TUsedDistance"] = StringUtil.numberToString((int)T_OverMiles);
                    TotalInfoRow["TUsedAuditDist"] = StringUtil.numberToString((int)T_Miles_Audit_1fr);
                    TotalInfoRow["NonAppDist"] = StringUtil.numberToString((int)T_PurMiles);
                    TotalInfoRow["NonAppAuditDist"] = StringUtil.numberToString((int)T_NonPurMiles);
                    TotalInfoRow["TOverDist"] = StringUtil.numberToString((int)T_NonAppMiles);
                    TotalInfoRow["TOverAuditDist"] = StringUtil.numberToString((int)T_AppMiles_Audit);
                    TotalInfoRow["TOverPerChange"] = T_PerChange.ToString("0.00000").Trim();
                    TotalInfoRow["TotalFleetDistance"] = StringUtil.numberToString((int)T_FleetDistance);
                    TotalInfoRow["Total"] = T_DistPer.ToString("0.00000");
                    // Fee totals go through amtToString, distance totals through an (int) cast and
                    // numberToString, and percentage totals keep five decimals.
                    TotalInfoRow["TotalApportionFees"] = StringUtil.amtToString(T_ApportionFees, true);
                    TotalInfoRow["TotalActualMiles"] = StringUtil.numberToString((int)T_ActualMiles);
                    TotalInfoRow["TOverAuditDistPer"] = T_AuditDistPer.ToString("0.00000");
                    TotalInfoRow["TOverFeesAudit"] = StringUtil.amtToString(T_FeesAudit, true);
                    TotalInfoRow["TOverFeesPaid"] = StringUtil.amtToString(T_FeesPaid, true);
                    TotalInfoRow["TOverFeesDue"] = StringUtil.amtToString(T_FeesDue, true);
                    TotalInfoRow["TotalNetAmount"] = StringUtil.amtToString(T_NetAmount, true);
                    TotalInfoRow["Total1stYrMiles"] = StringUtil.numberToString((int)T_Miles_Inter);
                    TotalInfoRow["Total2ndYrMiles"] = StringUtil.numberToString((int)T_Miles_Intra);
                    TotalInfoRow["FleetDistanceFactor"] = StringUtil.numberToString((int)T_Miles_Inter_Audit);
                    TotalInfoRow["FTotalAuditAmount"] = StringUtil.numberToString((int)T_Miles_Intra_Audit);
                    TotalInfoRow["TOverDistPer"] = StringUtil.numberToString((int)T_Miles_Exempt);
                    TotalInfoRow["TRstP"] = StringUtil.numberToString((int)T_Miles_Exempt_Audit);
                    TotalInfoRow["TotalManualAdj(CAD)"] = StringUtil.amtToString(overallManualAdj, true);
                    TotalInfoRow["TotalDenials(CAD)"] = StringUtil.amtToString(T_PaidFees_Audit, true);
                    TotalInfoRow["Key1"] = string.Empty;
                    tableTotalInfo.Rows.Add(TotalInfoRow);

                    pdfFilePath = irpPDFPath + pdfFileName;

                    // Creates the output folder on first use. CreateDirectory also builds any
                    // missing parent folders.
                    if (!Directory.Exists(irpPDFPath))
                    {
                        Directory.CreateDirectory(irpPDFPath);
                    }

                    // Renders the AuditInvJur template from the filled DataSet and writes it to
                    // pdfFilePath as a PDF. Every table must be filled before this call.
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditInvJur, ds, null, null, pdfFilePath,true, Utility.Standard.Vo.ExportFormatType.PortableDocFormat);
                    // The new PDF is passed to printReport with the fee-notice label resource and
                    // the session.
                    printReport(pdfFilePath, AppResources.lblFeeNotice, irpSessionContext);
                    var noOfPages = XmlFileUtility.getNoOfPagesOfPdfReport(pdfFilePath);
                    totalNoOfPages = 0;
                    // A page count of -1 from the PDF reader leaves the caller's total at 0.
                    if (noOfPages != -1)
                    {
                        totalNoOfPages = totalNoOfPages + noOfPages;
                    }
                }
                catch (Exception e)
                {
                    // Logs the message, then rethrows with the method name prefixed and the
                    // original exception kept as the inner exception.
                    logger.fatal("Exception in GenerateReport.generateAuditReport() from database." + e.Message, e);
                    throw new Exception("Exception at GenerateReport.generateAuditReport() : " + e.Message, e);
                }
            }
			finally
            {
            }
            // On success this is the folder path plus the timestamped file name.
            return pdfFilePath;
        }
    }
}
