/*
 * Builds a per-unit fee invoice PDF for the fleet supplement named by the session context. It
 * loads the fleet, supplement, invoice and mailing address through the class's query services and
 * DAOs, then walks the per-unit fee records, adding one JurInfo row per printed unit and
 * accumulating totals. The rows go into a DataSet whose tables come from an XSD schema, and that
 * DataSet is exported through a report template chosen by fleet type and language. The finished
 * PDF is printed, appended to taCabCardFiles, counted in totReportGenerated, and its page count is
 * added to the caller's running total. The class fields _fleetDto, _supplementDto and
 * _entInvoiceDto are overwritten along the way and stay set after the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the full path of the PDF it writes. The caller's totalNoOfPages is only ever
        /// increased, and only when the page count can be read. When SuppTypeFees is non-null, each
        /// entry is a comma-separated string whose second field is parsed as a CAD denial fee. When
        /// it is null, denial fees come from the supplement's fee records instead. Any failure is
        /// logged and rethrown as a wrapped Exception.
        /// </summary>
        public string generateUnitJurisReport(SessionContext context, ref int totalNoOfPages, string[] SuppTypeFees, bool isDisplayPageNbr = true)
        {
            string stgXmlReportFileName = "";
            string stgPdfReportFileName = "";
            string stgUnitNo = "";
            int intGrossWtInLbs = 0;
            int intGrossWtInKgs = 0;
            decimal decHstPct = 0.0m;
            decimal decHstAmt = 0.0m;
            decimal decRstPct = 0.0m;
            decimal decQstAmt = 0.0m;
            decimal decDenialFee = 0.0m;
            decimal decDenialFeeUsd = 0.0m;
            decimal decAdjFee = 0.0m;
            decimal decTotalHstPct = 0.0m;
            decimal decTotalHstAmt = 0.0m;
            decimal decTotalRstPct = 0.0m;
            decimal decTotalFeeCad = 0.0m;
            decimal decTotalFeeUsd = 0.0m;
            decimal decTotalDueCad = 0.0m;
            decimal decTotalDueUsd = 0.0m;
            decimal decTotalTaxAmt = 0.0m;
            decimal decTotalAdminFee = 0.0m;
            string stgvinNo = "";
            string stgProcessor = "";
            string stgPayer = "";
            string stgSortCategory = "";
            int accountNo = Convert.ToInt32(context.getAccountNumber());
            short fleetNo = context.getFleetNumber();
            short suppNo = context.getSupplementNbr();
            short fleetYear = context.getFleetExpCcYy();
            // This month from the context is used only for the fleet lookup; it is replaced by the
            // fleet record's expiry month once the fleet is found.
            short fltExpMonth = context.getFleetExpMm();
            string credentialNumber = "";
            int invoiceNbr = 0;
            int numAccocInvoices = 0;
            int numAccocBsInvoices = 0;
            string fn = irpSettings.InvoiceXmlPath;
            string pdfPath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
            // Both output folders are created up front when missing; Directory.CreateDirectory
            // also creates any missing parent folders.
            if (!Directory.Exists(fn))
            {
                Directory.CreateDirectory(fn);
            }
            if (!Directory.Exists(pdfPath))
            {
                Directory.CreateDirectory(pdfPath);
            }
            // One timestamp is taken, down to milliseconds, and reused in both the XML and the PDF
            // file names, so both names from one call share the same suffix.
            string time = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            // Fixed-width padding keeps the names sortable: for example, account 123 and fleet 4
            // become "0000000123" and "00004". The year is padded to 4 digits and the supplement
            // number to 5.
            stgXmlReportFileName = fn + "Invoice2_" + accountNo.ToString("0000000000") + "." + fleetNo.ToString("00000") + "." + fleetYear.ToString("0000") + "." + suppNo.ToString("00000") + "." + time;
            // getReportFileName receives the XML suffix and the user ID, or an empty string when
            // there is no context.
            stgXmlReportFileName = appUtil.getReportFileName(stgXmlReportFileName, CredentialFileSuffix.XML, context == null ? "" : context.getUserId());
            VehicleDto vehicleDto = null;
            RegistrantDto registrantDto = null;
            VehicleSupplementDto vehicleSuppDto = null;
            try
            {
                // The fleet is keyed by account, fleet number, expiry year and month; its expiry
                // month is the one passed to every later lookup.
                _fleetDto = _iFleetQueryService.getFleet(accountNo, fleetNo, fleetYear, fltExpMonth);
                if (_fleetDto != null)
                {
                    // The supplement is looked up with the fleet record's expiry month rather than
                    // the month taken from the context.
                    _supplementDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo, fleetYear, _fleetDto.getFltExpMonth(), suppNo);
                    fltExpMonth = _fleetDto.getFltExpMonth();
                    credentialNumber = _fleetDto.getDba().ToUpper();
                }
                // This flag takes part in two later choices. It decides whether DEV service
                // records are included in the vehicle counts, and whether DEV units have their
                // offset amounts subtracted in the fee loop.
                Boolean blnIsVinConvertedOrd = _supplementDao.isAXVinConvertedData(
                              accountNo,
                             fleetNo,
                             fleetYear,
                             _fleetDto.getFltExpMonth(),
                             suppNo);
                if (_supplementDto != null)
                {
                    stgUnitNo = StringUtil.DateToString(_supplementDto.getInvoiceD());
                    invoiceNbr = _supplementDto.getInvoiceNbrInd();
                    stgSortCategory = _supplementDto.getSuppEffDate().ToString("dd/MM/yyyy");

                    // The first count is restricted to these four classification codes; the array
                    // is then reassigned to "BS" so the same query counts buses for NoBuses.
                    string[] classification = { "TK", "TR", "TT", "WR" };
                    // _entInvoiceDto is fetched for every supplement, since its OfficeId, invoice
                    // number, date and last-update user are read below for every supplement.
                    _entInvoiceDto = _entInvoiceDao.fetchInvDtls(_supplementDto.getInvoiceNbrInd(), string.Empty);
                    // The state codes P, C and R are compared case-insensitively.
                    if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppStateInd, new string[] { "P", "C", "R" }))
                    {
                        stgPayer = _entInvoiceDto.getLastUpdUserId();
                    }


                    stgProcessor = _supplementDto.getCreateUserId();
                    // This is the service-type filter for both counts: AXF is always included, and
                    // DEV is added only when the VIN data is not converted.
                    List<string> list = new List<string>();
                    list.Add("AXF");
                    if (!blnIsVinConvertedOrd)
                    {
                        list.Add("DEV");

                    }
                    numAccocInvoices = _vehicleSupplementDao.fetchVehicleSuppCountInv(accountNo, fleetNo, fleetYear, _fleetDto.getFltExpMonth(), suppNo, list, null, null, classification);
                    classification = new string[] { "BS" };
                    numAccocBsInvoices = _vehicleSupplementDao.fetchVehicleSuppCountInv(accountNo, fleetNo, fleetYear, _fleetDto.getFltExpMonth(), suppNo, list, null, null, classification); 

                    numAccocInvoices = _vehicleSupplementDao.fetchVehicleSuppCount(accountNo, fleetNo, fleetYear, _fleetDto.getFltExpMonth(), suppNo);
                }
                string mailAddress_1 = "";
                string mailAddress_2 = "";
                string mailAddress_3 = "";

                AddressDto addressDto;
                // The mailing address type "M" is tried first. The "P" address is used only when
                // no "M" address exists, and it is laid out the same way.
                addressDto = _addressDao.getAddress(accountNo, "M", "I", fleetNo, fleetYear);

                // account data
                if (addressDto != null)
                {
                    mailAddress_2 = addressDto.Line1;
                    // With no second line, the three printed lines are Line1, then "city
                    // jurisdiction  zip", then blank. With a second line, they are Line1, then the
                    // trimmed Line2, then the city line.
                    if (addressDto.Line2 == null || addressDto.Line2 == "")
                    {
                        mailAddress_3 = addressDto.CityDesc + "  " +
                             addressDto.JUR + "  " +
                             appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                        mailAddress_1 = "";
                    }
                    else
                    {
                        mailAddress_3 = addressDto.Line2.Trim();
                        mailAddress_1 = addressDto.CityDesc + "  " +
                             addressDto.JUR + "  " +
                             appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                    }
                }
                else
                {
                    addressDto = _addressDao.getAddress(accountNo, "P", "I", fleetNo, fleetYear);
                    if (addressDto != null)
                    {
                        mailAddress_2 = addressDto.Line1;
                        if (addressDto.Line2 == null || addressDto.Line2 == "")
                        {
                            mailAddress_3 = addressDto.CityDesc + "  " +
                                 addressDto.JUR + "  " +
                                 appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                            mailAddress_1 = "";
                        }
                        else
                        {
                            mailAddress_3 = addressDto.Line2.Trim();
                            mailAddress_1 = addressDto.CityDesc + "  " +
                                 addressDto.JUR + "  " +
                                 appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                        }
                    }
                }

                // The number of registration months counts both the effective month and the expiry
                // month. For example, effective year Y month 10 with expiry year Y+1 month 3 gives
                // 12 + 3 + 1 - 10 = 6.
                int innumberRegMonths = (_fleetDto.getFltExpYear() - Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("yyyy"))) * 12;
                int regMonths = Convert.ToInt32(_fleetDto.getFltExpMonth() + (innumberRegMonths + 1) - Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("MM")));

                #region report dataset
                DataSet invoiceReportDs = new DataSet();
                // The XSD defines the tables read below. NewRow creates rows that stay detached
                // until Rows.Add is called, so each row is filled before it is added.
                invoiceReportDs.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                DataTable reportInfoTable = invoiceReportDs.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfoTable.NewRow();
                DataTable accountInfoTable = invoiceReportDs.Tables["AccountInfo"];
                DataRow accountInfoRow = accountInfoTable.NewRow();
                DataTable fleetInfoTable = invoiceReportDs.Tables["FleetInfo"];
                DataRow fleetInfoRow = fleetInfoTable.NewRow();
                DataTable jurInfoTable = invoiceReportDs.Tables["JurInfo"];
                // No JurInfo row is created here; a fresh row is made for each unit inside the fee
                // loop.
                DataRow jurInfoRow = null;
                DataTable invoiceInfoTable = invoiceReportDs.Tables["InvoiceInfo"];
                DataRow invoiceInfoRow = invoiceInfoTable.NewRow();
                DataTable totalInfoTable = invoiceReportDs.Tables["TotalInfo"];
                DataRow totalInfoRow = totalInfoTable.NewRow();

                // The French headers are used only when CredLangPref matches the French constant,
                // ignoring case; any other value gets the English headers.
                reportInfoRow["Header1"] = StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, LanguagePreferences.FRENCH) ? "AVIS CONCERNANT LES FRAIS DE l'IRP � ELRERIA" : "ELRERIA IRP FEE NOTICE";
                reportInfoRow["Header2"] = StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, LanguagePreferences.FRENCH) ? "SERVICES AUX TRANSPORTEURS ROUTIERS" : "MOTOR CARRIER SERVICES";
                reportInfoRow["Hst"] = UtilSettings.ONHstNumber;
                reportInfoTable.Rows.Add(reportInfoRow);

                accountInfoRow["MailingAddr1"] = mailAddress_2;
                accountInfoRow["MailingAddr2"] = mailAddress_3;
                // MailingAddr3 holds the city line only when the address had a second line;
                // otherwise it is blank.
                accountInfoRow["MailingAddr3"] = mailAddress_1;
                accountInfoRow["DBAName"] = _fleetDto.getDba();
                accountInfoRow["AccountInfoCan"] = accountNo.ToString();
                accountInfoTable.Rows.Add(accountInfoRow);

                fleetInfoRow["FleetNo"] = _fleetDto.getFleetNbr().ToString("000");
                // The fleet RIN is zero-padded to nine digits, and the fleet number above to
                // three.
                fleetInfoRow["FlRin"] = _fleetDto.FlFleetRin.ToString("000000000");
                fleetInfoRow["SuppNo"] = _supplementDto.getSuppNbr();
                // The DateTime constructor throws if the stored year, month and day do not form a
                // valid date. That exception ends the method through the catch block below.
                DateTime fleetExpDate = new DateTime((int)_fleetDto.getFltExpYear(), (int)_fleetDto.getFltExpMonth(), (int)_fleetDto.getFltExpDay());
                fleetInfoRow["FleetExpDt"] = StringUtil.DateToString(fleetExpDate);
                fleetInfoRow["SuppEffDate"] = StringUtil.DateToString(_supplementDto.getSuppEffDate());
                fleetInfoRow["RegName"] = _fleetDto.getRegistrationName();
                fleetInfoRow["SuppType"] = _supplementDto.getSuppTypeInd();
                fleetInfoRow["NumberRegMonths"] = regMonths;
                fleetInfoRow["NoPowerVehicle"] = numAccocInvoices;
                // When ExchangeRate is 0 and BaseTrlFeeM's text form is not blank, BaseTrlFeeM is
                // printed in its place.
                fleetInfoRow["ExchangeRate"] = (_supplementDto.ExchangeRate == 0m && StringUtil.isNotBlank(_supplementDto.BaseTrlFeeM.ToString())) ? _supplementDto.BaseTrlFeeM : _supplementDto.ExchangeRate;
                fleetInfoRow["NoBuses"] = numAccocBsInvoices;
                // The registration year printed here comes from the session context, not from the
                // fleet record.
                fleetInfoRow["RegYear"] = context.getFleetExpCcYy();
                fleetInfoRow["OfficeId"] = _entInvoiceDto.OfficeId;
                fleetInfoTable.Rows.Add(fleetInfoRow);

                invoiceInfoRow["InvoiceNo"] = _entInvoiceDto.getInvoiceNo();
                invoiceInfoRow["InvoiceDt"] = StringUtil.DateToString(_entInvoiceDto.getInvoiceDt());
                invoiceInfoRow["Processor"] = _supplementDto.getCreateUserId();
                invoiceInfoRow["Payer"] = _entInvoiceDto.getLastUpdUserId();
                invoiceInfoTable.Rows.Add(invoiceInfoRow);
                #endregion report dataset

                #region fleet transaction data
                short numberRegMonths = 0;

                if ((_fleetDto != null) && (_supplementDto != null))
                {
                    short FleetYear = Convert.ToInt16(_fleetDto.getFltExpYear().ToString());
                    short FleetMonth = Convert.ToInt16(_fleetDto.getFltExpMonth().ToString());
                    short SuppYear = Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("yyyy"));
                    short SuppMonth = Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("MM"));
                    short FleetDay = Convert.ToInt16(_fleetDto.getFltExpDay().ToString());
                    DateTime dt = new DateTime((int)FleetYear, (int)FleetMonth, (int)FleetDay);

                    stgSortCategory = StringUtil.DateToString(dt);

                    innumberRegMonths = Convert.ToInt32((FleetYear - SuppYear) * 12);
                    numberRegMonths = Convert.ToInt16((FleetMonth + (innumberRegMonths + 1)) - SuppMonth);
                }
                #endregion

                #region vehicle and fee data
                if (_fleetDto != null)
                {
                    bool isAXVin = false;
                    // AXV supplements switch on a per-unit lookup of the unit's pre-change
                    // registrant, weight group and vehicle inside the loop.
                    if (StringUtil.equalsIgnoreCase(_supplementDto.getSuppTypeInd(), "AXV"))
                    {
                        isAXVin = true;
                    }

                    //vehicle fee data
                    List<KeyValuePair<int, decimal[]>> feesDueRecords = new List<KeyValuePair<int, decimal[]>>();
                    // For every supplement type except VCV, each record's key is the vehicle id
                    // and its value holds four amounts. Index 0 is the CAD amount due and index 1
                    // is subtracted from it; index 2 is the USD amount due and index 3 is
                    // subtracted from it.
                    if (!StringUtil.equalsIgnoreCase(_supplementDto.getSuppTypeInd(), "VCV"))
                    {
                        feesDueRecords = _iVehicleQueryService.fetchUnitFeesDueByUnitNbr(accountNo, fleetNo, _fleetDto.getFltExpMonth(), fleetYear, suppNo);
                    }

                    // VCV supplements instead add one entry for each VCT service record, with an
                    // all-zero four-element array, so those units print with zero fees due.
                    if (StringUtil.equalsIgnoreCase(_supplementDto.getSuppTypeInd(), "VCV"))
                    {

                        VehicleSupplementDto[] subsidiaryFees = _iVehicleQueryService.fetchVehicleSuppDetails(accountNo
                         , fleetNo
                         , fleetYear
                         , _fleetDto.getFltExpMonth()
                         , suppNo);
                        foreach (VehicleSupplementDto vehFeeDue in subsidiaryFees)
                        {

                            if (vehFeeDue.getSrvcTypeInd() == "VCT")
                            {

                                feesDueRecords.Add(new KeyValuePair<int, decimal[]>(vehFeeDue.getVehId(), new decimal[4]));
                            }
                        }
                    }
                    #endregion vehicle and fee data

                    #region creation of fee details for invoice report
                    string[][] invoiceReportInfo = new string[4][];
                    int invRptArrayRows = feesDueRecords.Count + 1;
                    for (int i = 0; i < 4; i++)
                    {
                        invoiceReportInfo[i] = new string[invRptArrayRows];
                    }

                    int unitNoindex = 1;
                    // Each pass adds one JurInfo row and adds to the running totals, unless the
                    // unit is skipped by the RWC rule below.
                    for (int feeCount = 0; (feesDueRecords != null) && (feeCount < feesDueRecords.Count); ++feeCount)
                    {
                        jurInfoRow = jurInfoTable.NewRow();
                        KeyValuePair<int, decimal[]> unitPair = feesDueRecords.ElementAt(feeCount);

                        int subFleetNo = unitPair.Key;
                        vehicleSuppDto = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fleetNo, fleetYear, _fleetDto.getFltExpMonth(), suppNo, subFleetNo);
                        // On RWC supplements, DEV units are skipped entirely: they get no row and
                        // add nothing to the totals.
                        if (_supplementDto.getSuppTypeInd().Trim() == "RWC"
                            && vehicleSuppDto.getSrvcTypeInd() == "DEV")
                        {
                            continue;
                        }

                        if (isAXVin == true)
                        {
                            VehicleSupplementDto vehdtls = _vehicleSupplementDao.getFromVehicleSupplementDetailsAXV(accountNo, fleetNo, fleetYear, _fleetDto.getFltExpMonth(), suppNo, vehicleSuppDto.getVehId(), vehicleSuppDto.getSrvcTransId());

                            RegistrantDto preAXVreg = _iVehicleQueryService.fetchRegistrantDetails(vehdtls.getRegId());
                            WeightGroupDto preAXVWg = _weightGroupDao.fetchMaxWeightGroup(vehdtls.getAccountNo(), vehdtls.getFleetNo(), preAXVreg.getWgtGrpNo(), vehdtls.getFltExpCcYy(), vehdtls.getFltExpMm(), vehdtls.getSupNo());

                            string prGWt = "";
                            if (preAXVWg != null)
                            {
                                prGWt = preAXVWg.getMaxGrossWgtQ().ToString();
                            }
                            VehicleDto axVehDto = _iVehicleQueryService.fetchVehicleDetails(vehdtls.getVehId(), vehdtls.getSeqNo());
                            invoiceReportInfo[0][unitNoindex] = preAXVreg.getUnitNo();
                            invoiceReportInfo[1][unitNoindex] = axVehDto.getVin();
                            invoiceReportInfo[2][unitNoindex] = prGWt;
                            invoiceReportInfo[3][unitNoindex] = "$0.00";
                        }

                        // The net amount is used unless the unit is a DEV unit on unconverted VIN
                        // data. For example, {500, 200, 380, 150} prints CAD 300 and USD 230,
                        // while an unconverted DEV unit keeps CAD 500 and USD 380.
                        decimal feesDueCAD = unitPair.Value[0];
                        decimal feesDueUSD = unitPair.Value[2];

                        if ((vehicleSuppDto.getSrvcTypeInd() != "DEV") || blnIsVinConvertedOrd)
                        {
                            feesDueCAD = feesDueCAD - unitPair.Value[1];
                            feesDueUSD = feesDueUSD - unitPair.Value[3];
                        }

                        registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSuppDto.getRegId());
                        stgUnitNo = registrantDto.getUnitNo();

                        // The maximum gross weight comes from the weight group named on the
                        // registrant, looked up under the vehicle supplement's own account, fleet,
                        // year, month and supplement keys.
                        WeightGroupDto transWeightGrpDto = _weightGroupDao.fetchMaxWeightGroup(vehicleSuppDto.getAccountNo(), vehicleSuppDto.getFleetNo(), registrantDto.getWgtGrpNo(), vehicleSuppDto.getFltExpCcYy(), vehicleSuppDto.getFltExpMm(), vehicleSuppDto.getSupNo());
                        // When no weight group is found, the weights print as 0. The VIN prints
                        // blank when vehicle details are missing.
                        intGrossWtInLbs = 0;
                        intGrossWtInKgs = 0;
                        stgvinNo = "";
                        // The kilogram weight is taken from the registrant, but only when a weight
                        // group was found; otherwise both weights stay 0.
                        if (transWeightGrpDto != null)
                        {
                            intGrossWtInLbs = transWeightGrpDto.getMaxGrossWgtQ();
                            intGrossWtInKgs = registrantDto.GrossWgtKgs;
                        }
                        vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSuppDto.getVehId(), vehicleSuppDto.getSeqNo());
                        if (vehicleDto != null)
                        {
                            stgvinNo = vehicleDto.getVin();
                        }
                        List<string> fees = new List<string>();
                        decimal admFee = 0.0m;
                        // The unit's admin fee is the sum of AdmFeeM over its vehicle supplement
                        // fee records, and it is 0 when there are none.
                        List<VehicleSuppFeeDto> vehSuppFee = _vehSupFeeDao.getVehicleSupplementFeeDtos(accountNo, fleetNo, fleetYear, _fleetDto.getFltExpMonth(), suppNo, subFleetNo, fees);

                        foreach (VehicleSuppFeeDto vehicleSuppFeeDto in vehSuppFee)
                        {
                            admFee += vehicleSuppFeeDto.AdmFeeM;
                        }

                        // Added to get total MCS Ir Fees From Ir_Sup_Fee_Usd table.
                        decimal totalMcsIrFee = 0.0M;
                        List<McsIrSupFeeUsdDto> lsttotalMcsIrFee = _iMcsIrSuppFeeUsdDao.getMcsIrSupFeeUsdDtos(accountNo, fleetYear, _fleetDto.getFltExpMonth(), fleetNo, suppNo);
                        foreach (McsIrSupFeeUsdDto vehicleSuppFeeDto in lsttotalMcsIrFee)
                        {
                            totalMcsIrFee += vehicleSuppFeeDto.AdmFeeM;
                        }

                        // Totals cover only the units that were printed. The CAD total due
                        // includes each unit's admin fee, while the USD total carries only the
                        // fees due.
                        decTotalHstPct += decHstPct;
                        decTotalRstPct += decRstPct;
                        decTotalTaxAmt += decQstAmt;
                        decTotalFeeCad += feesDueCAD;
                        decTotalFeeUsd += feesDueUSD;
                        decTotalHstAmt += decHstAmt;
                        decTotalAdminFee += admFee;
                        decTotalDueCad += feesDueCAD + admFee;
                        decTotalDueUsd += feesDueUSD;

                        jurInfoRow["UnitNo"] = stgUnitNo;
                        jurInfoRow["VehicleIdentification"] = stgvinNo;
                        jurInfoRow["GrossWgt"] = intGrossWtInLbs.ToString();
                        jurInfoRow["GrossWgtKg"] = intGrossWtInKgs.ToString();
                        jurInfoRow["HstP"] = StringUtil.amtToString(decHstPct, true); // HST Percentage
                        jurInfoRow["HstFee"] = StringUtil.amtToString(decHstAmt, true); //HST Amount
                        jurInfoRow["RstP"] = StringUtil.amtToString(decRstPct, true); //RST Percentage
                        jurInfoRow["Tax"] = StringUtil.amtToString(decQstAmt, true); //QST Amount
                        jurInfoRow["FeeDueCad"] = StringUtil.amtToString(feesDueCAD, true);
                        jurInfoRow["FeeDueUsd"] = StringUtil.amtToString(feesDueUSD, true);
                        jurInfoRow["AdminFees"] = StringUtil.amtToString(admFee, true);
                        // USD admin fees are always printed as zero per unit; USD denial amounts
                        // appear only in the totals row.
                        jurInfoRow["AdminFees(USD)"] = StringUtil.amtToString(decimal.Zero, true);
                        jurInfoRow["TotalFeesCad"] = StringUtil.amtToString(feesDueCAD + admFee, true);
                        jurInfoRow["TotalFeesUsd"] = StringUtil.amtToString(feesDueUSD, true);
                        jurInfoTable.Rows.Add(jurInfoRow);

                        ++unitNoindex;
                    }

                    // These fee records are used only when SuppTypeFees is null.
                    var listRegfee = _suppFeeDao.getSuppFeeFor(accountNo, fleetNo, fleetYear, _fleetDto.getFltExpMonth(), suppNo);
                    if (SuppTypeFees != null)
                    {
                        foreach (string vehAdj in SuppTypeFees)
                        {
                            // For example, "NSF,25.00" adds 25.00 to the denial total, while an
                            // entry without a comma adds nothing. A second field that does not
                            // parse as a decimal throws and aborts the report.
                            string[] vehAdjArr = vehAdj.Split(',');
                            if (vehAdjArr.Length > 1)
                            {
                                decDenialFee += Convert.ToDecimal(vehAdjArr[1]);
                            }
                        }
                    }
                    else
                    {
                        // Only the five admin fee types listed are counted as CAD denials, matched
                        // case-insensitively.
                        listRegfee = listRegfee.Where(y => StringUtil.equalsIgnoreCaseOr(y.AdmFeeType, new string[] { "NSF", "NSA", "NSP", "TLL", "DFC" })).ToList();
                        foreach (SuppFeeDto suppFeeDto in listRegfee)
                        {
                            decDenialFee += suppFeeDto.AdmFeeM;
                        }
                    }
                    // The USD denial total is the sum of AdmFeeM over every USD supplement fee
                    // record, with no filtering by type.
                    var listRegFeesUsd = _iMcsIrSuppFeeUsdDao.getMcsIrSupFeeUsdDtos(accountNo, fleetYear, _fleetDto.getFltExpMonth(), fleetNo, suppNo);
                    foreach (McsIrSupFeeUsdDto suppFeeDto in listRegFeesUsd)
                    {
                        decDenialFeeUsd += suppFeeDto.AdmFeeM;
                    }
                    // The manual CAD adjustment comes from the invoice matching the supplement's
                    // invoice number and account. It stays 0 when no such invoice exists.
                    EntInvoiceDto invoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(invoiceNbr, accountNo);
                    if (invoiceDto != null)
                    {
                        decAdjFee = invoiceDto.InvoiceAdjAmtCad;
                    }
                    #endregion creationn of fee details for invoice report
                    totalInfoRow["THstP"] = StringUtil.amtToString(decTotalHstPct, true);
                    totalInfoRow["THstFee"] = StringUtil.amtToString(decTotalHstAmt, true);
                    totalInfoRow["TRstP"] = StringUtil.amtToString(decTotalRstPct, true);
                    totalInfoRow["TTax"] = StringUtil.amtToString(decTotalTaxAmt, true);
                    // The asterisk prefix marks the fee-due totals and grand totals on the printed
                    // notice; the denial and adjustment breakdown lines carry no asterisk.
                    totalInfoRow["TFeesDueCad"] = "*" + StringUtil.amtToString(decTotalFeeCad, true);
                    totalInfoRow["TFeesDueUsd"] = "*" + StringUtil.amtToString(decTotalFeeUsd, true);
                    // The admin fee total folds in denials and the manual adjustment. For example,
                    // unit admin fees of 40, denials of 25 and an adjustment of 10 print as "*"
                    // followed by 75.
                    totalInfoRow["TotalAdminFees"] = "*" + StringUtil.amtToString((decTotalAdminFee + decDenialFee + decAdjFee), true);
                    totalInfoRow["TotalDenials(CAD)"] = StringUtil.amtToString(decDenialFee, true);
                    totalInfoRow["TotalManualAdj(CAD)"] = StringUtil.amtToString(decAdjFee, true);
                    // The CAD grand total adds denials and the adjustment to the fees due, which
                    // already include the admin fees. For example, fees of 300 plus admin of 40,
                    // with 25 in denials and 10 in adjustments, print as "*" followed by 375.
                    totalInfoRow["Total"] = "*" + StringUtil.amtToString((decTotalDueCad + decDenialFee + decAdjFee), true);
                    totalInfoRow["TotalAdminFees(USD)"] = "*" + StringUtil.amtToString(decDenialFeeUsd, true);
                    totalInfoRow["TotalDenials(USD)"] = StringUtil.amtToString(decDenialFeeUsd, true);
                    totalInfoRow["TotalManualAdj(USD)"] = StringUtil.amtToString(decimal.Zero, true);
                    // The USD grand total is the USD fees due plus the USD denials; no USD
                    // adjustment is applied.
                    totalInfoRow["Total(USD)"] = "*" + StringUtil.amtToString((decTotalDueUsd + decDenialFeeUsd), true);
                    totalInfoTable.Rows.Add(totalInfoRow);
                }

                // Unlike the XML name, these numbers are not zero-padded. The month in the name is
                // the fleet record's expiry month, and the timestamp is the same one used above.
                string pdfFileName = "InvoiceUnitJuris_" + accountNo.ToString() + "." + fleetNo.ToString() + "." + fleetYear.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + suppNo.ToString() + "." + time;
                pdfFileName = appUtil.getReportFileName(pdfFileName, CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());
                stgPdfReportFileName = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath + pdfFileName;
                if (!Directory.Exists(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath))
                {
                    Directory.CreateDirectory(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath);
                }

                // A fleet that is not intrastate gets the French template when CredLangPref is "F"
                // (ignoring case) and the English one otherwise. An intrastate fleet always gets
                // the intrastate template, whatever its language.
                if (_fleetDto != null && !StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                {
                    appUtil.reportLoadAndExportToDisk(false, false, StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, "F") ? Urls.CrystalRepots.InvoiceUnitJurFeesFrench : Urls.CrystalRepots.InvoiceUnitJurFees, invoiceReportDs, String.Empty, String.Empty, stgPdfReportFileName, false);
                }
                else
                {
                    appUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.InvoiceUnitJurFeesIntrastate, invoiceReportDs, String.Empty, String.Empty, stgPdfReportFileName, false);
                }

                // The file must already be on disk at this point, because printing and the page
                // count below both read the exported PDF.
                printReport(stgPdfReportFileName, AppResources.hdrInvoiceDetails, context);


                // A page count of -1 means the count could not be read, so nothing is added to the
                // caller's total in that case.
                Int32 numPages = XmlFileUtility.getNoOfPagesOfPdfReport(stgPdfReportFileName);
                Int32 intTotalNoOfPages = 0;
                if (numPages != -1)
                {
                    intTotalNoOfPages += numPages;
                }

                // The file is recorded and counted even when its page count could not be read.
                taCabCardFiles.Add(stgPdfReportFileName);
                totReportGenerated += 1;

                if (numPages != -1)
                {
                    totalNoOfPages = totalNoOfPages + numPages;
                }
                return stgPdfReportFileName;
            }
            catch (System.Exception e)
            {
                // The original exception is kept as the inner exception. Folders created and a PDF
                // already exported before the failure are left in place.
                logger.fatal("Exception in GenerateReport.generateUnitJurisReport()." + e.Message, e);
                throw new Exception("Exception at GenerateReport.generateUnitJurisReport() : " + e.Message, e);
            }
        }
    }
}
