/*
 * Builds one IRP fee notice as a PDF for the account, fleet and supplement held in the session
 * context. It reads the fleet, supplement, invoice, address, vehicle counts, mileage rows and
 * supplement fees, fills a DataSet shaped by an XSD schema, and exports it through an English or
 * French report template. The jurisdiction table is written in a fixed order: Canadian heading,
 * base jurisdiction, admin and tax lines, other Canadian jurisdictions and their total, then U.S.
 * jurisdictions and their total. The private helper adds one row per jurisdiction and returns
 * running sums through ref parameters, which the caller reads and clears between sections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Ionic.Zip;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Fills the report dataset for one supplement's fee notice, exports it to a PDF under the
        /// invoice report folder, and adds its page count to totalNoOfPages. SuppTypeFees, when
        /// given, replaces the stored credit amounts in the admin total. It returns the PDF path,
        /// and any failure is logged and rethrown wrapped.
        /// </summary>
        public string generateIrpJurisReport(SessionContext context, ref int totalNoOfPages, string[] SuppTypeFees, bool isDisplayPageNbr = true)
        {
            // This is set only once the PDF name is built. Every failure inside the try block is
            // rethrown, so a normal return always carries the full PDF path.
            var reportFilePath = "";
            var taxIndicator = "";
            var ownerTrlYear = "";
            var baseJur = "";
            // grandTotalFee and grandTotalCredit are bound to the helper's basecharges and
            // baseccredit parameters. The helper overwrites these with each row instead of adding
            // to them, so after a call they hold the last row's fee and credit. The section sums
            // come back through totBasecharges and totBaseccredit instead.
            var grandTotalFee = new decimal(0.00);
            var grandTotalCredit = new decimal(0.00);
            var trlAxle = "";
            var jur = utilSettings.BaseJuris;
            // Unlike the two totals above, grandTotalNetDue is summed row by row in the helper. It
            // is cleared after the Canadian total, so it gives the net figure for one section at a
            // time.
            var grandTotalNetDue = new decimal(0.00);
            var mailAddr1 = "";
            var mailAddr2 = "";
            var mailAddr3 = "";
            var flexDate = "";
            short deln10 = 0;
            decimal tax = new decimal(0.00);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // This conversion and the folder creation below run before the try block. A
            // non-numeric account number or a directory error therefore throws without the fatal
            // log and the wrapping done in the catch block.
            int accountNo = Convert.ToInt32(context.getAccountNumber());
            short fleetNo = context.getFleetNumber();
            short suppNo = context.getSupplementNbr();
            // The context's expiry year and month select the fleet. Once the fleet is loaded,
            // later lookups switch to the fleet's own expiry month.
            short fltExpYear = context.getFleetExpCcYy();
            short fltExpMonth = context.getFleetExpMm();
            string suppType = "";
            string createUserID = "";
            string srrSupplier = "";
            string invoicedOn = "";
            int invoiceNbrInd = 0;
            string suppAmt = "";
            string XmlFilePath = irpSettings.InvoiceXmlPath;
            string pdfReportpath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
            if (!System.IO.Directory.Exists(XmlFilePath))
            {
                System.IO.Directory.CreateDirectory(XmlFilePath);
            }
            if (!System.IO.Directory.Exists(pdfReportpath))
            {
                System.IO.Directory.CreateDirectory(pdfReportpath);
            }
            // The millisecond timestamp makes each run's file name distinct for the same account,
            // fleet and supplement.
            string dStr = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");

            // n briefly holds the fleet's expiry month and is later recomputed as a year gap in
            // months. NoOfPowerUnits and NrOfCabCards stay 0 when no supplement is found.
            short n = 0;
            int NoOfPowerUnits = 0;
            int NrOfCabCards = 0;
            try
            {

                _fleetDto = _fleetDao.fetchFleet(accountNo, fleetNo, fltExpYear, fltExpMonth);
                if (_fleetDto != null)
                {
                    // The supplement and every later query use the expiry month stored on the
                    // fleet, not the month from the context.
                    _supplementDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo, fltExpYear, _fleetDto.getFltExpMonth(), suppNo);
                    n = _fleetDto.getFltExpMonth();
                    // flexDate gets the fleet's DBA name in upper case.
                    flexDate = _fleetDto.getDba().ToUpper();
                }
                // The shared invoice field is cleared on every call. Otherwise an invoice loaded
                // by an earlier call on this instance could reach this notice when the
                // supplement's state does not qualify.
                _entInvoiceDto = null;
                if (_supplementDto != null)
                {
                    // The invoice is fetched only for supplement states I, P, C or R.
                    if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppStateInd, "I", "P", "C", "R"))
                    {
                        // The invoice is looked up by the supplement's invoice number indicator.
                        // suppType is then taken from the invoice's last-update user id.
                        _entInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(_supplementDto.getInvoiceNbrInd());
                        suppType = _entInvoiceDto.getLastUpdUserId();
                    }
                    createUserID = _supplementDto.getCreateUserId();
                    invoicedOn = StringUtil.DateToString(_supplementDto.getInvoiceD());
                    invoiceNbrInd = _supplementDto.getInvoiceNbrInd();
                    suppAmt = _supplementDto.getSuppEffDate().ToString("dd/MM/yyyy");
                    //PowerUnits
                    string[] vehTypes = { "TK", "TR", "TT", "WR" };
                    List<string> vehSubTypes = new List<string>();
                    // AXF and DEV are the subtypes passed to both typed counts. The two null
                    // arguments are passed as they stand.
                    vehSubTypes.Add("AXF");
                    vehSubTypes.Add("DEV");
                    // Counts supplement vehicles of types TK, TR, TT and WR that have those
                    // subtypes.
                    NoOfPowerUnits = _vehicleSupplementDao.fetchVehicleSuppCountInv(accountNo, fleetNo, fltExpYear, _fleetDto.getFltExpMonth(), suppNo, vehSubTypes, null, null, vehTypes);

                    // The bus count reuses the same AXF/DEV subtype list and swaps only the type
                    // array to BS. Its result fills the NoBuses column.
                    vehTypes = new string[] { "BS" };
                    NrOfCabCards = _vehicleSupplementDao.fetchVehicleSuppCountInv(accountNo, fleetNo, fltExpYear, _fleetDto.getFltExpMonth(), suppNo, vehSubTypes, null, null, vehTypes);
                    // This total supplement count replaces the typed power-unit count from above.
                    // It is the value shown as NoPowerVehicle.
                    NoOfPowerUnits = _vehicleSupplementDao.fetchVehicleSuppCount(accountNo, fleetNo, fltExpYear, _fleetDto.getFltExpMonth(), suppNo);
                }
                // From here on, _fleetDto and _supplementDto are read without null checks. A
                // missing fleet or supplement therefore surfaces as an exception, which the catch
                // block logs and wraps.
                ownerTrlYear = _fleetDto.getRegistrationName();

                // The mailing address is looked up by account, fleet and expiry year with the
                // codes "M" and "I".
                AddressDto addressDto = _addressDao.getAddress(accountNo, "M", "I", fleetNo, fltExpYear);
                string regWrkby = "";

                // When there is no "M" address, the "P" address is used instead.
                if (addressDto == null)
                {
                    addressDto = _addressDao.getAddress(accountNo, "P", "I", fleetNo, fltExpYear);
                }
                // One of the two address lookups must return a row. With neither, this read throws
                // and ends in the catch block.
                mailAddr1 = addressDto.Line1;
                // With no second address line, city, jurisdiction and postal code move up to line
                // 2, and line 3 is left blank.
                if (addressDto.Line2 == null || addressDto.Line2 == "")
                {
                    // City, jurisdiction and the postal code formatted for that jurisdiction are
                    // joined with two spaces between each part.
                    mailAddr2 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                    mailAddr3 = "";
                }
                else
                {
                    // Only the second line is trimmed; the first line is copied as stored.
                    mailAddr2 = addressDto.Line2.Trim();
                    mailAddr3 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                }
                // n is reset so that, without a fleet and a supplement, the month count below
                // falls back to same-year arithmetic (expiry month + 1 - effective month).
                n = 0;
                if (_fleetDto != null && _supplementDto != null)
                {
                    var fleetExpYear = Convert.ToInt16(_fleetDto.getFltExpYear().ToString());
                    var fleetExpMonth = Convert.ToInt16(_fleetDto.getFltExpMonth().ToString());
                    var fleetExpDay = Convert.ToInt16(_fleetDto.getFltExpDay().ToString());

                    // The year and month of the effective date are taken by formatting it as
                    // "yyyy" and "MM" and parsing the text back to numbers.
                    var suppEffYear = Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("yyyy"));
                    var suppEffMonth = Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("MM"));

                    // The DateTime constructor throws ArgumentOutOfRangeException if the stored
                    // expiry day does not exist in that month, for example day 31 in month 4.
                    var regExpiryDate = new DateTime(fleetExpYear, fleetExpMonth, fleetExpDay);
                    regWrkby = StringUtil.DateToString(regExpiryDate);

                    // n is the whole-year gap in months, and deln10 counts both the effective
                    // month and the expiry month. For example, an effective date of 2024-11 and an
                    // expiry of 2025-03 give n = 12 and 3 + 13 - 11 = 5 months (Nov to Mar).
                    n = Convert.ToInt16((fleetExpYear - suppEffYear) * 12);
                    deln10 = Convert.ToInt16(fleetExpMonth + (n + 1) - suppEffMonth);
                }

                // This is the same inclusive month count as above. It is the value shown as
                // NumberRegMonths.
                var remainingMonthsToBeCosidered = Convert.ToInt32(_fleetDto.getFltExpMonth() + (n + 1) - Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("MM")));

                #region Report Dataset Initialization
                // ReadXmlSchema creates the empty tables and columns from the XSD. If a table name
                // used below is missing from the schema, the Tables indexer returns null and the
                // NewRow call throws.
                DataSet DSDetails = new DataSet();
                DSDetails.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                // ReportInfo, AccountInfo, FleetInfo and InvoiceInfo each get exactly one row.
                // JurInfo gets many rows, added in print order.
                DataTable dtReport = DSDetails.Tables["ReportInfo"];
                DataRow drReport = dtReport.NewRow();

                DataTable dtAccount = DSDetails.Tables["AccountInfo"];
                DataRow drAccount = dtAccount.NewRow();

                DataTable dtFleet = DSDetails.Tables["FleetInfo"];
                DataRow drFleet = dtFleet.NewRow();

                DataTable dtJurInfo = DSDetails.Tables["JurInfo"];
                DataRow drJurInfo = null;

                DataTable dtInvoiceInfo = DSDetails.Tables["InvoiceInfo"];
                DataRow drInvoiceInfo = dtInvoiceInfo.NewRow();

                #region Report
                // The headers test the language preference against the FRENCH constant, while the
                // template choice near the end tests the literal "F". Both tests must match the
                // same stored value for the headers and the template to agree.
                drReport["Header1"] = StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH) ? "AVIS CONCERNANT LES FRAIS DE l'IRP À ELRERIA" : "ELRERIA IRP FEE NOTICE";
                drReport["Header2"] = StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH) ? "SERVICES AUX TRANSPORTEURS ROUTIERS" : "MOTOR CARRIER SERVICES";
                // The HST registration number comes from a constant, not from the fleet or the
                // invoice.
                drReport["Hst"] = Constants.UtilSettings.ONHstNumber;
                dtReport.Rows.Add(drReport);
                #endregion


                drAccount["MailingAddr1"] = mailAddr1;
                drAccount["MailingAddr2"] = mailAddr2;
                drAccount["MailingAddr3"] = mailAddr3;
                // The account number is written without padding, unlike the fleet number and RIN
                // below.
                drAccount["AccountInfoCan"] = accountNo.ToString();
                drAccount["DBAName"] = _fleetDto.getDba();
                dtAccount.Rows.Add(drAccount);

                // The fleet number is padded to 3 digits (7 becomes "007") and the RIN to 9
                // digits.
                drFleet["FleetNo"] = _fleetDto.getFleetNbr().ToString("000");
                drFleet["FlRin"] = _fleetDto.FlFleetRin.ToString("000000000");
                // The supplement number is stored as its short value with no padding.
                drFleet["SuppNo"] = _supplementDto.getSuppNbr();
                // The expiry date is rebuilt here, outside the earlier null check, and the same
                // invalid-day rule applies.
                var fltExpDt = new DateTime(_fleetDto.getFltExpYear(), _fleetDto.getFltExpMonth(), _fleetDto.getFltExpDay());
                drFleet["FleetExpDt"] = StringUtil.DateToString(fltExpDt);

                drFleet["SuppEffDate"] = StringUtil.DateToString(_supplementDto.getSuppEffDate());
                drFleet["RegName"] = _fleetDto.getRegistrationName();
                drFleet["SuppType"] = _supplementDto.getSuppTypeInd();
                drFleet["NumberRegMonths"] = remainingMonthsToBeCosidered;
                drFleet["NoPowerVehicle"] = NoOfPowerUnits;
                // A zero exchange rate falls back to BaseTrlFeeM.
                drFleet["ExchangeRate"] = _supplementDto.ExchangeRate == 0.000000m && StringUtil.isNotBlank(_supplementDto.BaseTrlFeeM.ToString()) ? _supplementDto.BaseTrlFeeM : _supplementDto.ExchangeRate;//QC948-US Rate#
                drFleet["NoBuses"] = NrOfCabCards;
                // RegYear comes from the context's expiry year, which is the year used to load the
                // fleet.
                drFleet["RegYear"] = context.getFleetExpCcYy();
                // With no invoice, OfficeId is an empty string.
                drFleet["OfficeId"] = _entInvoiceDto?.OfficeId ?? string.Empty;
                dtFleet.Rows.Add(drFleet);

                // Without an invoice, InvoiceNo and InvoiceDt are never assigned and stay DBNull
                // in the row, while Payer below becomes an empty string.
                if (_entInvoiceDto != null)
                {
                    drInvoiceInfo["InvoiceNo"] = _entInvoiceDto.getInvoiceNo();
                    drInvoiceInfo["InvoiceDt"] = StringUtil.DateToString(_entInvoiceDto.getInvoiceDt()) ?? string.Empty;
                }
                // Processor is the supplement's creating user, and Payer is the invoice's
                // last-update user.
                drInvoiceInfo["Processor"] = _supplementDto.getCreateUserId();
                drInvoiceInfo["Payer"] = _entInvoiceDto?.getLastUpdUserId() ?? string.Empty;
                
                dtInvoiceInfo.Rows.Add(drInvoiceInfo);

                #endregion
                // This is set when any listed mileage row is the base jurisdiction. It only sizes
                // the arrays in str.
                bool ischkIsBaseJurisFound = false;
                // list holds one fee pair per qualifying mileage row. A jurisdiction with two such
                // rows is added twice, and later printed twice.
                List<KeyValuePair<string, decimal[]>> list = new List<KeyValuePair<string, decimal[]>>();
                if (_fleetDto != null)
                {
                    //load jurs 
                    bool isAXConverteVeh = _supplementDao.isAXVinConvertedData(accountNo, fleetNo, fltExpYear, _fleetDto.getFltExpMonth(), suppNo);
                    // Each returned pair maps a jurisdiction code to an array: slot 0 is the fee
                    // and slot 1 the credit, as the helper reads them. baseJur is still empty on
                    // this call, because the helper assigns it only later.
                    List<KeyValuePair<string, decimal[]>> result = _vehicleFeeDao.getJurisFeesWithOutRefundAmt(accountNo, fleetNo, _fleetDto.getFltExpMonth(), fltExpYear, suppNo, baseJur, isAXConverteVeh);
                    // The mileage rows for this supplement decide which jurisdictions appear. The
                    // fee list only supplies their amounts.
                    MileageDto[] mileageDto = _mileageDao.getMileageDtoFor(accountNo, fleetNo, fltExpYear, _fleetDto.getFltExpMonth(), suppNo);
                    // Type "A" mileage rows with a zero mileage number are dropped before the
                    // jurisdictions are built.
                    mileageDto = mileageDto.Where(a => !(a.MileageType == "A" && a.MileageNumber == 0)).ToArray();
                    foreach (MileageDto mileage in mileageDto)
                    {
                        // For an AJU supplement, only mileage recorded on this same supplement is
                        // listed.
                        if (StringUtil.equalsIgnoreCase(_supplementDto.getSuppTypeInd(), "AJU"))
                        {
                            if (mileage.getSuppNumber() != _supplementDto.getSuppNbr()) continue;
                        }
                        // Type "N" mileage never produces a jurisdiction line.
                        if (mileage.getMileageType().Trim() != "N")
                        {
                            // Find returns the first pair whose code matches exactly.
                            var jurs = result.Find(a => a.Key == mileage.getJur());

                            // Find returns a default pair when no fee exists for the jurisdiction.
                            // That pair is replaced with a zero fee and zero credit, so the
                            // jurisdiction is still listed.
                            if (jurs.Key == null && jurs.Value == null)
                            {
                                jurs = new KeyValuePair<string, decimal[]>(mileage.getJur(), new decimal[2]);
                            }
                            if (StringUtil.equalsIgnoreCase(mileage.getJur(), Constants.UtilSettings.BaseJuris))
                            {
                                ischkIsBaseJurisFound = true;
                            }
                            list.Add(jurs);
                        }
                    }

                    string[][] str = new string[7][];
                    int lstCnt = list.Count;

                    // Each of the seven arrays gets one extra slot when the base jurisdiction was
                    // not among the mileage rows.
                    for (int i = 0; i < 7; i++)
                    {
                        if (ischkIsBaseJurisFound)
                        {
                            str[i] = new string[lstCnt];
                            continue;
                        }
                        str[i] = new string[lstCnt + 1];
                    }
                    // The helper adds to totMileageno, totApppercent, totBasecharges and
                    // totBaseccredit for each printed row of a section. They are read back for
                    // that section's total line.
                    long totMileageno = 0;
                    decimal baseApppercent = new decimal(0.0);
                    int baseMileageno = 0;
                    decimal totApppercent = new decimal(0.0);
                    decimal totBasecharges = new decimal(0.0);
                    decimal totBaseccredit = new decimal(0.0);
                    // hstfees, provtax and irptax collect the 01H, 08H and RST fee amounts. Each
                    // is printed as its own line after the base jurisdiction.
                    decimal hstfees = new decimal(0.00);
                    decimal provtax = new decimal(0.00);
                    decimal irptax = new decimal(0.00);
                    // The six ...TotalCredit values hold the stored amounts of the credit fee
                    // codes. The six ...SuppTypeFee values hold the caller's override amounts for
                    // the same codes.
                    decimal nscTotalCredit = new decimal(0.00);
                    decimal nspTotalCredit = new decimal(0.00);
                    decimal nsaTotalCredit = new decimal(0.00);
                    decimal dfcTotalCredit = new decimal(0.00);
                    decimal tllTotalCredit = new decimal(0.00);
                    decimal nsfTotalCredit = new decimal(0.00);
                    decimal nscSuppTypeFee = new decimal(0.00);
                    decimal nspSuppTypeFee = new decimal(0.00);
                    decimal nsaSuppTypeFee = new decimal(0.00);
                    decimal dfcSuppTypeFee = new decimal(0.00);
                    decimal tllSuppTypeFee = new decimal(0.00);
                    decimal nsfSuppTypeFee = new decimal(0.00);

                    // The rows are split into the base jurisdiction, the other Canadian
                    // jurisdictions sorted by code, and the U.S. jurisdictions sorted by code. A
                    // jurisdiction whose country code is neither CA nor US appears in no section.
                    var result1 = list.Where(a => a.Key == Constants.UtilSettings.BaseJuris).ToList();
                    // If the base jurisdiction appears in more than one mileage row, result1 holds
                    // one entry per row. getCountryCode is called for each remaining entry, and
                    // only its CA or US answer places a row in a section.
                    var result2 = list.Where(a => appUtil.getCountryCode(a.Key) == "CA" && a.Key != Constants.UtilSettings.BaseJuris).OrderBy(a => a.Key).ToList();
                    var result3 = list.Where(a => appUtil.getCountryCode(a.Key) == "US").OrderBy(a => a.Key).ToList();

                    decimal admFeeTotalM = new decimal(0.0);
                    if (_fleetDto != null)
                    {
                        // A null fee array is accepted and leaves the tax and stored credit totals
                        // at zero.
                        SuppFeeDto[] fees = _iBillingQueryService.getSuppFeeFor(accountNo, fleetNo, fltExpYear, _fleetDto.getFltExpMonth(), suppNo);
                        if (fees != null)
                        {
                            // Fee type codes are compared after trimming. 01H, 08H and RST go to
                            // their own tax lines, the six credit codes are held aside, and every
                            // other type adds straight to the admin total.
                            for (int j = 0; j < fees.Length; j++)
                            {
                                if (fees[j].getAdmFeeType().Trim() == "01H")
                                {
                                    hstfees += fees[j].getAdmFeeM();
                                }
                                else if (fees[j].getAdmFeeType().Trim() == "08H")
                                {
                                    provtax += fees[j].getAdmFeeM();
                                }
                                else if (fees[j].getAdmFeeType().Trim() == "RST")
                                {
                                    irptax += fees[j].getAdmFeeM();
                                }
                                else if (fees[j].getAdmFeeType().Trim() == "NSC")
                                {
                                    nscTotalCredit += fees[j].getAdmFeeM();
                                }
                                else if (fees[j].getAdmFeeType().Trim() == "NSP")
                                {
                                    nspTotalCredit += fees[j].getAdmFeeM();
                                }
                                else if (fees[j].getAdmFeeType().Trim() == "NSA")
                                {
                                    nsaTotalCredit += fees[j].getAdmFeeM();
                                }
                                else if (fees[j].getAdmFeeType().Trim() == "DFC")
                                {
                                    dfcTotalCredit += fees[j].getAdmFeeM();
                                }
                                else if (fees[j].getAdmFeeType().Trim() == "TLL")
                                {
                                    tllTotalCredit += fees[j].getAdmFeeM();
                                }
                                else if (fees[j].getAdmFeeType().Trim() == "NSF")
                                {
                                    nsfTotalCredit += fees[j].getAdmFeeM();
                                }
                                else
                                {
                                    // Any fee type not matched above, including codes not listed
                                    // here, adds to the admin line.
                                    admFeeTotalM += fees[j].AdmFeeM;
                                }
                            }
                        }
                        // Each entry is expected as "CODE,amount". Entries without a comma are
                        // ignored, and a later entry with the same code overwrites an earlier one.
                        // Convert.ToDecimal parses with the current culture, and a non-numeric
                        // amount throws.
                        if (SuppTypeFees != null)
                        {
                            // For example, {"NSC,25.00", "DFC,10.00"} with a stored NSC amount of
                            // 30.00 adds 35.00 to the admin total, not 30.00 or 65.00.
                            foreach (string suppTypeFee in SuppTypeFees)
                            {
                                // Split breaks on every comma and only the first two parts are
                                // read, so "NSC,1,000.00" yields the amount "1".
                                var suppTypeFeeArr = suppTypeFee.Split(',');
                                if (suppTypeFeeArr.Length > 1)
                                {
                                    if (suppTypeFeeArr[0].Trim() == "NSC")
                                    {
                                        nscSuppTypeFee = Convert.ToDecimal(suppTypeFeeArr[1]);
                                    }
                                    else if (suppTypeFeeArr[0].Trim() == "NSP")
                                    {
                                        nspSuppTypeFee = Convert.ToDecimal(suppTypeFeeArr[1]);
                                    }
                                    else if (suppTypeFeeArr[0].Trim() == "NSA")
                                    {
                                        nsaSuppTypeFee = Convert.ToDecimal(suppTypeFeeArr[1]);
                                    }
                                    else if (suppTypeFeeArr[0].Trim() == "DFC")
                                    {
                                        dfcSuppTypeFee = Convert.ToDecimal(suppTypeFeeArr[1]);
                                    }
                                    else if (suppTypeFeeArr[0].Trim() == "TLL")
                                    {
                                        tllSuppTypeFee = Convert.ToDecimal(suppTypeFeeArr[1]);
                                    }
                                    else if (suppTypeFeeArr[0].Trim() == "NSF")
                                    {
                                        nsfSuppTypeFee = Convert.ToDecimal(suppTypeFeeArr[1]);
                                    }
                                }
                            }
                            // When SuppTypeFees is supplied, its amounts alone go into the admin
                            // total. The stored NSC/NSP/NSA/DFC/TLL/NSF amounts are then left out.
                            admFeeTotalM += (nscSuppTypeFee + nspSuppTypeFee + nsaSuppTypeFee + dfcSuppTypeFee + tllSuppTypeFee + nsfSuppTypeFee);
                        }
                        else
                        {
                            // Without SuppTypeFees, the stored credit-type amounts are folded into
                            // the admin total instead.
                            admFeeTotalM += nscTotalCredit + nspTotalCredit + nsaTotalCredit + dfcTotalCredit + tllTotalCredit + nsfTotalCredit;
                        }
                    }
                    #region Base Jurisdiction details
                    // The Canadian heading is framed by two rows whose Title is an empty string.
                    drJurInfo = dtJurInfo.NewRow();
                    drJurInfo["Title"] = "";
                    dtJurInfo.Rows.Add(drJurInfo);
                    drJurInfo = dtJurInfo.NewRow();
                    if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                        drJurInfo["Title"] = "TERRITOIRE(S) CANADIEN(S)";
                    else
                        drJurInfo["Title"] = "CANADIAN JURISDICTION(S)";
                    dtJurInfo.Rows.Add(drJurInfo);
                    drJurInfo = dtJurInfo.NewRow();
                    drJurInfo["Title"] = "";
                    dtJurInfo.Rows.Add(drJurInfo);

                    #endregion
                    // The totals are passed by ref and are not cleared between the base call and
                    // the Canadian call. The Canadian total row therefore includes the base
                    // jurisdiction, so keep the base call before the Canadian one.
                    setJurisRecordForIRPJurisReport(ref taxIndicator, trlAxle, ref grandTotalFee, ref grandTotalCredit, ref grandTotalNetDue, ref baseJur, jur, ref tax, accountNo, fleetNo, suppNo, fltExpYear, dtJurInfo, result1, ref totMileageno, ref baseApppercent, ref baseMileageno, ref totApppercent, ref totBasecharges, ref totBaseccredit);

                    #region Additional Fees
                    drJurInfo = dtJurInfo.NewRow();
                    if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                        drJurInfo["JurName"] = "FRAIS D'ADMIN";
                    else
                        drJurInfo["JurName"] = "ADMIN";

                    // The admin line shows admFeeTotalM. That total already includes either the
                    // stored credit codes or the SuppTypeFees amounts.
                    drJurInfo["FeesDue"] = StringUtil.amtToString(admFeeTotalM, true);
                    dtJurInfo.Rows.Add(drJurInfo);

                    // The percentages are label text only. Each tax line prints the summed stored
                    // amount for its fee type (01H, 08H or RST), and no rate is applied here.
                    drJurInfo = dtJurInfo.NewRow();
                    if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                        drJurInfo["JurName"] = "TVH (1 %)";
                    else
                        drJurInfo["JurName"] = "HST (1 %)";

                    drJurInfo["FeesDue"] = StringUtil.amtToString(hstfees, true);
                    dtJurInfo.Rows.Add(drJurInfo);

                    drJurInfo = dtJurInfo.NewRow();
                    drJurInfo = dtJurInfo.NewRow();
                    if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                        drJurInfo["JurName"] = "TVH (8 %)";
                    else
                        drJurInfo["JurName"] = "HST (8 %)";

                    drJurInfo["FeesDue"] = StringUtil.amtToString(provtax, true);
                    dtJurInfo.Rows.Add(drJurInfo);

                    drJurInfo = dtJurInfo.NewRow();
                    if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                        drJurInfo["JurName"] = "TVD (13 %)";
                    else
                        drJurInfo["JurName"] = "RST (13 %)";

                    drJurInfo["FeesDue"] = StringUtil.amtToString(irptax, true);
                    dtJurInfo.Rows.Add(drJurInfo);

                    drJurInfo = dtJurInfo.NewRow();
                    drJurInfo["Title"] = "";
                    dtJurInfo.Rows.Add(drJurInfo);

                    #endregion

                    #region Canadian Jurisdiction details
                    
                    // result2 holds the non-base Canadian jurisdictions in code order. Their
                    // amounts are added onto the sums left by the base call.
                    setJurisRecordForIRPJurisReport(ref taxIndicator, trlAxle, ref grandTotalFee, ref grandTotalCredit, ref grandTotalNetDue, ref baseJur, jur, ref tax, accountNo, fleetNo, suppNo, fltExpYear, dtJurInfo, result2, ref totMileageno, ref baseApppercent, ref baseMileageno, ref totApppercent, ref totBasecharges, ref totBaseccredit);
                    
                    drJurInfo = dtJurInfo.NewRow();
                    drJurInfo["Title"] = "";
                    dtJurInfo.Rows.Add(drJurInfo);
                    drJurInfo = dtJurInfo.NewRow();
                    if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                        drJurInfo["Title"] = "TOTAL À FRAIS AU CANADA";
                    else
                        drJurInfo["Title"] = "TOTAL CANADIAN FEES";
                    // The Canadian total row shows the summed distance, fee and credit for the
                    // base row and the other Canadian rows.
                    drJurInfo["Distance"] = totMileageno.ToString();
                    drJurInfo["Fee"] = StringUtil.amtToString(totBasecharges, true);
                    drJurInfo["Credit"] = StringUtil.amtToString(totBaseccredit, true);
                    // The Canadian net line also carries the admin fee and all three tax amounts.
                    // The U.S. net line below carries only jurisdiction fees less credits.
                    drJurInfo["NetAmtDueUsRound"] = "*" + StringUtil.amtToString(grandTotalNetDue + admFeeTotalM + hstfees + provtax + irptax, true);
                    dtJurInfo.Rows.Add(drJurInfo);
                    // An added row with no fields set separates the Canadian total from the U.S.
                    // heading.
                    drJurInfo = dtJurInfo.NewRow();
                    dtJurInfo.Rows.Add(drJurInfo);
                    // The accumulators are cleared here so the U.S. section starts from zero.
                    // Moving this reset would mix Canadian amounts into the U.S. total.
                    totMileageno = 0;
                    totApppercent = 0;
                    totBasecharges = 0;
                    totBaseccredit = 0;
                    grandTotalNetDue = 0;
                    #endregion
                    #region Jurisdiction details
                    // The U.S. heading follows, with one title row of empty text after it.
                    drJurInfo = dtJurInfo.NewRow();
                    if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                        drJurInfo["Title"] = "TERRITOIRE(S) AMÉRICAIN(S)";
                    else
                        drJurInfo["Title"] = "U.S. JURISDICTION(S)";
                    dtJurInfo.Rows.Add(drJurInfo);
                    drJurInfo = dtJurInfo.NewRow();
                    drJurInfo["Title"] = "";
                    dtJurInfo.Rows.Add(drJurInfo);
                    // result3 holds the U.S. jurisdictions in code order. Because of the reset
                    // above, they are summed from zero.
                    setJurisRecordForIRPJurisReport(ref taxIndicator, trlAxle, ref grandTotalFee, ref grandTotalCredit, ref grandTotalNetDue, ref baseJur, jur, ref tax, accountNo, fleetNo, suppNo, fltExpYear, dtJurInfo, result3, ref totMileageno, ref baseApppercent, ref baseMileageno, ref totApppercent, ref totBasecharges, ref totBaseccredit);
                    drJurInfo = dtJurInfo.NewRow();
                    drJurInfo["Title"] = "";
                    dtJurInfo.Rows.Add(drJurInfo);
                    drJurInfo = dtJurInfo.NewRow();
                    if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                        drJurInfo["Title"] = "TOTAL À FRAIS AUX ÉTATS-UNIS";
                    else
                        drJurInfo["Title"] = "TOTAL U.S. FEES ";

                    // The U.S. total row sets only the title and the net amount; unlike the
                    // Canadian total, it leaves Distance, Fee and Credit empty. Both net amounts
                    // are prefixed with an asterisk.
                    drJurInfo["NetAmtDueUsRound"] = "*" + StringUtil.amtToString(grandTotalNetDue, true);
                    dtJurInfo.Rows.Add(drJurInfo);
                    totMileageno = 0;
                    totApppercent = 0;
                    totBasecharges = 0;
                    totBaseccredit = 0;
                    grandTotalNetDue = 0;

                    #endregion
                }
                // For account 12345, fleet 7, year 2025, fleet expiry month 3 and supplement 2,
                // the base name is "InvoiceIrpJuris_12345.7.2025.3.2." followed by the timestamp.
                // The fleet number is not padded here.
                string path = "InvoiceIrpJuris_" + accountNo.ToString() + "." + fleetNo.ToString() + "." + fltExpYear.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + suppNo.ToString() + "." + dStr;
                // getReportFileName turns that base name into the file name, using the PDF suffix
                // and the user id from the context.
                path = appUtil.getReportFileName(path, Constants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());
                // The folder constant is joined by plain concatenation, so it must end with a path
                // separator for the file to land inside it.
                reportFilePath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath + path;
                if (!System.IO.Directory.Exists(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath))
                {
                    System.IO.Directory.CreateDirectory(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath);
                }
                // The French template is chosen when the language preference is "F".
                this.appUtil.reportLoadAndExportToDisk(false, false, StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, "F") ? Constants.Urls.CrystalRepots.InvoiceIrpJurFeesFrench : Constants.Urls.CrystalRepots.InvoiceIrpJurFees, DSDetails, string.Empty, string.Empty, reportFilePath, false, ExportFormatType.NoFormat, null, null);
                // Printing happens after the export and before the page count is read. The DataSet
                // filled above was the export's data source.
                this.printReport(reportFilePath, AppResources.hdrInvoiceDetails, context);
                // A value of -1 means the page count could not be read. The running total is then
                // left as it is.
                int pdfpages1 = XmlFileUtility.getNoOfPagesOfPdfReport(reportFilePath);
                if (pdfpages1 != -1)
                {
                    totalNoOfPages = totalNoOfPages + pdfpages1;
                }
                // taCabCardFiles and totReportGenerated are fields of the class, not locals. The
                // path list and the count grow with every successful call on the instance.
                taCabCardFiles.Add(reportFilePath);
                totReportGenerated++;
            }
            catch (Exception ex)
            {
                // The failure is logged as fatal with its message, then rethrown as a plain
                // Exception whose InnerException is the original. Callers lose the specific
                // exception type but keep its details.
                logger.fatal("Exception in GenerateReport.generateIrpJurisReport()." + ex.Message, ex);

                throw new Exception("Exception at GenerateReport.generateIrpJurisReport() : " + ex.Message, ex);
            }
            finally
            {

            }
            return reportFilePath;
        }
        //QCBUG -938 Set Jur Report Record 
        private void setJurisRecordForIRPJurisReport(ref string TP, string MOYR, ref decimal basecharges, ref decimal baseccredit, ref decimal totalNetDue, ref string basejuris, string basejur, ref decimal tax, int accountNo, short fleetNo, short suppNo, short fltExpYear, System.Data.DataTable dtJurInfo, List<KeyValuePair<string, decimal[]>> result, ref long totMileageno, ref decimal baseApppercent, ref int baseMileageno, ref decimal totApppercent, ref decimal totBasecharges, ref decimal totBaseccredit)
        {
            // Adds one JurInfo row, in list order, for each entry in result that has a mileage
            // row. That row's mileage, percentage, fee, credit and net due are added to the ref
            // sums, and the caller decides when the sums are cleared.
            DataRow drJurInfo = null;
            // A null or empty result adds no rows and leaves every ref value unchanged.
            for (int i = 0; result != null && i < result.Count; i++)
            {
                // Mileage is fetched again by jurisdiction code, without the supplement number.
                // Type, distance and percentage therefore come from this lookup, not from the row
                // that put the jurisdiction in the list.
                MileageDto mileageDto = _mileageDao.fetchMileage(accountNo, fleetNo, fltExpYear, _fleetDto.getFltExpMonth(), result[i].Key);
                // A jurisdiction with no mileage row here is skipped: it adds no row and nothing
                // to the sums.
                if (mileageDto != null)
                {
                    // TP, basejuris, basecharges and baseccredit are overwritten for each row. The
                    // caller's variables therefore end with the values of the last printed row.
                    TP = mileageDto.getMileageType();
                    long noOfKms = mileageDto.getMileageNumber();
                    basejuris = result[i].Key;
                    basecharges = result[i].Value[0];
                    baseccredit = result[i].Value[1];
                    // The percentage is printed with three decimals; for example, 12.3456 prints
                    // as "12.346".
                    decimal apPercent = mileageDto.getMileagePercentage();
                    // Net due is the fee less the credit. For example, 250.00 - 40.00 = 210.00.
                    decimal netdue = result[i].Value[0] - result[i].Value[1];
                    // Convert.ToInt32 throws OverflowException if a mileage number exceeds the int
                    // range.
                    totMileageno = totMileageno + Convert.ToInt32(noOfKms);
                    totApppercent = totApppercent + mileageDto.getMileagePercentage();
                    // totalNetDue keeps accumulating across calls until the caller clears it. This
                    // is how the Canadian net covers both the base row and the other Canadian
                    // rows.
                    totalNetDue = totalNetDue + (result[i].Value[0] - result[i].Value[1]);

                    totBaseccredit = totBaseccredit + baseccredit;
                    totBasecharges = totBasecharges + basecharges;
                    drJurInfo = dtJurInfo.NewRow();
                    drJurInfo["JurName"] = basejuris;
                    drJurInfo["DistanceType"] = TP;
                    // Distance is printed as the raw number with no formatting.
                    drJurInfo["Distance"] = noOfKms.ToString();
                    drJurInfo["ApportionFactor"] = apPercent.ToString("0.000");
                    drJurInfo["Fee"] = StringUtil.amtToString(basecharges, true);
                    // The tax column is filled only on the base jurisdiction's row.
                    if (basejuris == Constants.UtilSettings.BaseJuris)
                    {
                        // Only a code equal to the base constant, with exact case, gets the tax
                        // value passed in by the caller.
                        drJurInfo["Tax"] = StringUtil.amtToString(tax, true);

                    }
                    drJurInfo["Credit"] = StringUtil.amtToString(baseccredit, true);//QCBUG#6260  IRP Invoice Report - Credit Amount
                    drJurInfo["FeesDue"] = StringUtil.amtToString(netdue, true);

                    dtJurInfo.Rows.Add(drJurInfo);

                }
            }

        }
    }
}
