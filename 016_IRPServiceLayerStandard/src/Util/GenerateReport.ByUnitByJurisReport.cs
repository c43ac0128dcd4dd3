/*
 * Builds one PDF fee notice for the current supplement, with fees broken down by vehicle unit and,
 * inside each unit, by jurisdiction. Account, fleet, supplement, address, invoice and vehicle
 * records are read through the class's query-service and DAO fields. They are loaded into a
 * DataSet whose tables come from an XML schema: one row each for report, account, fleet and
 * invoice info, a VehicleInfo row per printed vehicle, and a run of JurInfo rows tied to that
 * vehicle by CountGroup. Jurisdiction lines are written by setDataRowGenerateByUnitJurisReport,
 * which shares running totals with this method through ref parameters. The filled DataSet is
 * exported to disk, and the file path is recorded on the class and returned.
 */
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Vo;

using IRPServiceLayer.Standard.Service.IQuery;

using Utility.Standard.Dto.Enterprise;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns a list holding the one exported PDF path on success; on any failure it logs and
        /// throws a wrapped exception, so callers never get a partial list. All key values come
        /// from the session context, and the report uses the instance fields _accountDto,
        /// _fleetDto, _supplementDto and _entInvoiceDto, which this method overwrites as it runs.
        /// </summary>
        public List<string> generateByUnitByJurisReport(SessionContext context, ref int totalNoOfPages, string[] SuppTypeFees)
        {
            // The configured base jurisdiction, read once here from the same settings object the
            // jurisdiction filters below use.
            string csmBase = utilSettings.BaseJuris;
            string line1 = "";
            string line2 = "";
            string line3 = "";
            // Address lines and carrier fields start empty so a missing record prints blank text
            // rather than null.
            string CarrierName = "";
            string DBA = "";
            string CurSuppEffDate = "";
            string CurInvDate = "";
            string unitCarrierName = "";
            string VehUnit = "";
            string VehVin = "";
            string VehWGroup = "";
            // The fee and credit accumulators are passed by ref into
            // setDataRowGenerateByUnitJurisReport, which adds to them. This method reads and
            // resets some of them between report sections.
            decimal TotFeeCad = 0.0M;
            decimal TotFeeUs = 0.0M;
            decimal TotCreditAmt = 0.0M;
            decimal fleetTotCad = 0.0M;
            decimal fleetTotUs = 0.0M;
            decimal vehAdmFeeCad = 0.0M;
            decimal vehAdmFeeUs = 0.0M;
            // NetAmt is reset to zero at the start of each vehicle, and again after each of its
            // Canadian and U.S. sections. Each printed total therefore covers only the section
            // just written.
            decimal NetAmt = 0.0M;
            decimal maxCreatedDate = 0.0M;

            decimal SuppIrpFee = 0.0M;
            short months = 0;

            List<String> reportFiles = new List<string>();
            int numberOfBuses = 0;

            // The account number is converted to an int once and used as the account key for every
            // lookup below.
            var arAmtToCreditAcctIn = Convert.ToInt32(context.getAccountNumber());
            var arFleetNbrIn = context.getFleetNumber();
            var arExpYrNbrIn = context.getFleetExpCcYy();
            var arExpMonNbrIn = context.getFleetExpMm();
            var arSupNbrIn = context.getSupplementNbr();
            // arExpYrIn, arExpMonIn and arSupNbrIn1 hold the same context values as the three
            // variables above. The vehicle and fee queries take these copies.
            var arExpYrIn = context.getFleetExpCcYy();
            var arExpMonIn = context.getFleetExpMm();
            var arSupNbrIn1 = context.getSupplementNbr();

            Dictionary<string, string> addInfo = new Dictionary<string, string>();
            decimal perUnitAdmFeeCad = 0.0M;
            decimal perUnitCreditAmt = 0.0M;
            string payerName = "";
            string processorName = "";
            string expirationDate = "";
            int invoiceId = 0;
            // The timestamp has the form MM.dd.yyyy.HH.mm.ss and is added to the file name, so
            // repeated runs for the same supplement write to different files.
            string timeStamp = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
            var reportPath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
            // The output folder is created up front if it is absent, so the export at the end has
            // a directory to write into.
            if (!Directory.Exists(reportPath))
            {
                Directory.CreateDirectory(reportPath);
            }
            EntInvoiceDto invoiceDtoIn = null;
            MileageDto mileageDtoIn = null;

            try
            {
                _accountDto = _iAccountQueryService.getAccount(arAmtToCreditAcctIn);
                _fleetDto = _iFleetQueryService.getFleet(arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, arExpMonNbrIn);
                // The supplement is keyed by the expiry month stored on the fleet record, not the
                // month in the context. Later supplement and fee queries do the same.
                _supplementDto = _iSupplementQueryService.getSupplement(arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, _fleetDto.getFltExpMonth(), arSupNbrIn);

                CarrierName = _fleetDto.getRegistrationName();
                var ApportionmentFactor = string.Empty;

                // The address is first looked up with type code "M". Only if none is found is type
                // "P" tried, and if both miss, all three address lines stay empty.
                AddressDto addressDto = _addressDao.getAddress(arAmtToCreditAcctIn, "M", "I", arFleetNbrIn, arExpYrNbrIn);
                if (addressDto == null)
                {
                    addressDto = _addressDao.getAddress(arAmtToCreditAcctIn, "P", "I", arFleetNbrIn, arExpYrNbrIn);
                }
                if (addressDto != null)
                {
                    line1 = addressDto.Line1;
                    if (addressDto.Line2 == null || addressDto.Line2 == "")
                    {
                        line2 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + StringUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                        line3 = "";
                    }
                    else
                    {
                        line2 = addressDto.Line2.Trim();
                        line3 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + StringUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                    }
                }
                int noOfcam = 0;
                _accountDto = _iAccountQueryService.getAccount(arAmtToCreditAcctIn);
                _fleetDto = _iFleetQueryService.getFleet(arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, arExpMonNbrIn);
                if (_fleetDto != null)
                {
                    _supplementDto = _iSupplementQueryService.getSupplement(arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, _fleetDto.getFltExpMonth(), arSupNbrIn);
                    // The DBA name is upper-cased for DBA, while the account row below prints
                    // getDba() as stored.
                    DBA = _fleetDto.getDba().ToUpper();

                    var unmannedVehFeeSrv = new List<string>();
                    unmannedVehFeeSrv.Add("AXF");
                    unmannedVehFeeSrv.Add("DEV");

                    // The count fetched with the flag true becomes NoPowerVehicle on the fleet
                    // row, and the count fetched with false becomes NoBuses.
                    noOfcam = _vehicleSupplementDao.fetchVehicleSuppCountByType(arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, _fleetDto.getFltExpMonth(), _supplementDto.getSuppNbr(), true);

                    numberOfBuses = _vehicleSupplementDao.fetchVehicleSuppCountByType(arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, _fleetDto.getFltExpMonth(), _supplementDto.getSuppNbr(), false);
                    noOfcam = _vehicleSupplementDao.fetchVehicleSuppCountByType(arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, _fleetDto.getFltExpMonth(), _supplementDto.getSuppNbr(), true);

                }


                if (_fleetDto != null)
                {
                    if (_supplementDto != null)
                    {
                        // The supplement's invoice number drives the invoice lookup. If no invoice
                        // is found, CurInvDate stays empty.
                        invoiceId = _supplementDto.getInvoiceNbrInd();
                        invoiceDtoIn = _iBillingQueryService.fetchInvoiceFor(invoiceId);
                        if (invoiceDtoIn != null)
                        {
                            CurInvDate = invoiceDtoIn.getInvoiceDt().ToString("dd/MM/yyyy");
                        }
                        CurSuppEffDate = _supplementDto.getSuppEffDate().ToString("dd/MM/yyyy");
                    }
                }

                if (_fleetDto != null && _supplementDto != null)
                {
                    // Expiry year, month and day come from the fleet; effective year and month
                    // come from the supplement's effective date.
                    short iExpYear = Convert.ToInt16(_fleetDto.getFltExpYear().ToString());
                    short iExpMonth = Convert.ToInt16(_fleetDto.getFltExpMonth().ToString());
                    short iEffYear = Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("yyyy"));
                    short iEffMonth = Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("MM"));
                    short iExpDay = Convert.ToInt16(_fleetDto.getFltExpDay().ToString());
                    DateTime dtEnd = new DateTime(iExpYear, iExpMonth, iExpDay);
                    expirationDate = StringUtil.DateToString(dtEnd);
                    short iRegMonth = Convert.ToInt16((iExpYear - iEffYear) * 12);
                    // Counts registration months inclusively. With expiry one year after the
                    // effective year, expiry month 3 and effective month 6: iRegMonth = 12, and
                    // months = 3 + 12 + 1 - 6 = 10.
                    months = Convert.ToInt16((iExpMonth + (iRegMonth + 1)) - iEffMonth);

                    // The payer name is taken from the enterprise invoice only when the supplement
                    // state is P, C or R, compared case-insensitively.
                    if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppStateInd, "P", "C", "R"))
                    {
                        _entInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(_supplementDto.getInvoiceNbrInd());

                        payerName = _entInvoiceDto.getLastUpdUserId();
                    }

                    processorName = _supplementDto.getCreateUserId();
                }

                var vehicleSuppList = new List<VehicleSupplementDto>();

                // The vehicle supplement rows for this account, fleet, expiry and supplement are
                // copied into a list. The loop below walks them by index, and that index becomes
                // CountGroup.
                var vehicleSuppDetails = _iVehicleQueryService.fetchVehicleSuppDetailsByUnitNbr(arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, arExpMonIn, arSupNbrIn1);

                vehicleSuppList.AddRange(vehicleSuppDetails);

                int nyear = (_fleetDto.getFltExpYear() - Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("yyyy"))) * 12;

                // Same inclusive month count as above, built from the fleet and supplement
                // records. This value is what the fleet row prints as NumberRegMonths.
                int totalmonths = Convert.ToInt32(_fleetDto.getFltExpMonth() + (nyear + 1) - Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("MM")));

                //Load report schema
                DataSet ds = new DataSet();
                // The schema defines the named tables used below. Rows are created from those
                // tables so their columns match the report layout.
                ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable tblReportInfo = ds.Tables["ReportInfo"];
                DataRow r1 = tblReportInfo.NewRow();
                DataTable tblAcctInfo = ds.Tables["AccountInfo"];
                DataRow r2 = tblAcctInfo.NewRow();
                DataTable tblFleetInfo = ds.Tables["FleetInfo"];
                DataRow r3 = tblFleetInfo.NewRow();
                DataTable tblJurInfo = ds.Tables["JurInfo"];
                DataTable tblInvoiceInfo = ds.Tables["InvoiceInfo"];
                DataRow r7 = tblInvoiceInfo.NewRow();
                DataTable tblVehInfo = ds.Tables["VehicleInfo"];

                r1["Header1"] = "";

                string strsWaterMark = "";
                strsWaterMark = irpSettings.WaterMarkTxt;
                r1["watermark"] = strsWaterMark;
                // Both header lines switch to French when the fleet's credential language
                // preference equals the French constant, compared case-insensitively.
                r1["Header1"] = StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH) ? "AVIS CONCERNANT LES FRAIS DE l'IRP � ELRERIA" : "ELRERIA IRP FEE NOTICE";
                r1["Header2"] = StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH) ? "SERVICES AUX TRANSPORTEURS ROUTIERS" : "MOTOR CARRIER SERVICES";
                r1["Hst"] = Constants.UtilSettings.ONHstNumber;
                tblReportInfo.Rows.Add(r1);

                r2["MailingAddr1"] = line1;
                r2["MailingAddr2"] = line2;
                r2["MailingAddr3"] = line3;

                r2["AccountInfoCan"] = arAmtToCreditAcctIn.ToString();
                r2["DBAName"] = _fleetDto.getDba();
                // OwnerName carries a Y/N flag taken from the context's IsFRPFleet, not a name.
                r2["OwnerName"] = context.IsFRPFleet ? "Y" : "N";
                tblAcctInfo.Rows.Add(r2);

                // Zero-padded formats: fleet 7 prints as "007", and the RIN is padded to nine
                // digits.
                r3["FleetNo"] = _fleetDto.getFleetNbr().ToString("000");
                r3["FlRin"] = _fleetDto.FlFleetRin.ToString("000000000");
                r3["SuppNo"] = _supplementDto.getSuppNbr();

                // The fleet expiry date is rebuilt from its year, month and day parts before
                // formatting.
                var fltExpDate = new DateTime(_fleetDto.getFltExpYear(), _fleetDto.getFltExpMonth(), _fleetDto.getFltExpDay());
                r3["FleetExpDt"] = StringUtil.DateToString(fltExpDate);

                r3["SuppEffDate"] = StringUtil.DateToString(_supplementDto.getSuppEffDate());
                r3["RegName"] = _fleetDto.getRegistrationName();
                r3["SuppType"] = _supplementDto.getSuppTypeInd();
                r3["NumberRegMonths"] = totalmonths;
                r3["NoPowerVehicle"] = noOfcam;
                r3["NoBuses"] = numberOfBuses;
                // When the supplement's exchange rate is exactly zero and BaseTrlFeeM converts to
                // non-blank text, BaseTrlFeeM is printed in its place. Otherwise the stored
                // exchange rate is used.
                r3["ExchangeRate"] = _supplementDto.ExchangeRate == 0.000000M && StringUtil.isNotBlank(_supplementDto.BaseTrlFeeM.ToString()) ? _supplementDto.BaseTrlFeeM : _supplementDto.ExchangeRate;
                r3["RegYear"] = context.getFleetExpCcYy();
                r3["OfficeId"] = invoiceDtoIn.OfficeId;
                tblFleetInfo.Rows.Add(r3);

                // The invoice row takes its number, date and payer from the invoice record and its
                // processor from the supplement's creating user.
                r7["InvoiceNo"] = invoiceDtoIn.getInvoiceNo();
                r7["InvoiceDt"] = StringUtil.DateToString(invoiceDtoIn.getInvoiceDt());
                r7["Processor"] = _supplementDto.getCreateUserId();
                r7["Payer"] = invoiceDtoIn.getLastUpdUserId();
                tblInvoiceInfo.Rows.Add(r7);

                if (vehicleSuppList.Count == 0)
                {
                    // With no vehicles, a blank JurInfo row is added. The
                    // row-count check near the end still guarantees at least one row.
                    tblJurInfo.Rows.Add(tblJurInfo.NewRow());
                }

                for (int i = 0; i < vehicleSuppList.Count; i++)
                {

                    // The vehicle row is created before the skip checks; for a skipped vehicle it
                    // is simply never added. Its CountGroup matches the JurInfo rows written for
                    // the same index, so skipped indexes leave gaps in the CountGroup values.
                    DataRow r8 = tblVehInfo.NewRow();
                    r8["CountGroup"] = i.ToString();
                    NetAmt = 0.00M;
                    addInfo.Clear();

                    // Vehicles with service type AXF are never printed. DEV is left out only when
                    // the supplement type, trimmed, is RWC, and VCF is always left out.
                    if (vehicleSuppList[i].getSrvcTypeInd() == "AXF")
                    {
                        continue;
                    }
                    else
                    {
                        if (_supplementDto.getSuppTypeInd().Trim() == "RWC" && vehicleSuppList[i].getSrvcTypeInd() == "DEV")
                            continue;
                        if (vehicleSuppList[i].getSrvcTypeInd() == "VCF")
                            continue;
                        // Unit number and weight group come from the registrant record. When there
                        // is no registrant, all three vehicle fields are cleared, so nothing
                        // carries over from the previous vehicle.
                        var registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSuppList[i].getRegId());
                        if (registrantDto != null)
                        {
                            VehUnit = registrantDto.getUnitNo();
                            VehWGroup = registrantDto.getWgtGrpNo().ToString();

                            // The max-weight lookup is keyed by the vehicle's own account, fleet,
                            // expiry and supplement fields plus the registrant's weight group.
                            var maxWtDtl = _weightGroupDao.fetchMaxWeightGroup(vehicleSuppList[i].getAccountNo(), vehicleSuppList[i].getFleetNo(), registrantDto.getWgtGrpNo(), vehicleSuppList[i].getFltExpCcYy(), vehicleSuppList[i].getFltExpMm(), vehicleSuppList[i].getSupNo());

                            if (maxWtDtl != null)
                            {
                                VehVin = maxWtDtl.getMaxGrossWgtQ().ToString();
                            }
                            else
                            {
                                VehVin = "";
                            }
                        }
                        else
                        {
                            VehUnit = "";
                            VehWGroup = "";
                            VehVin = "";
                        }

                        // Both branches below assign VehVin, so the printed identification is the
                        // VIN from the vehicle details, or blank when none are found.
                        var vehDtls = _iVehicleQueryService.fetchVehicleDetails(vehicleSuppList[i].getVehId(), vehicleSuppList[i].getSeqNo());

                        if (vehDtls != null)
                        {
                            VehVin = vehDtls.getVin();
                        }
                        else
                        {
                            VehVin = "";
                        }



                        string[][] saDet = new string[8][];
                        string[][] saDetPart = new string[8][];

                        List<KeyValuePair<string, decimal[]>> recordsByVehicle = new List<KeyValuePair<string, decimal[]>>();

                        if (_fleetDto != null)
                        {
                            // The fee records for this vehicle are pairs of a jurisdiction code
                            // and an amount array. They are split below into three groups that
                            // feed separate report sections.
                            recordsByVehicle = _iVehicleQueryService.getFeeByVehId(arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, arExpMonIn, arSupNbrIn1, vehicleSuppList[i].getVehId(), _supplementDto.SuppTypeInd);

                            // Entries for the base jurisdiction, matched against the constant
                            // setting, form the first section under the Canadian title.
                            var list = recordsByVehicle.Where(a => a.Key == Constants.UtilSettings.BaseJuris).ToList();

                            // The other Canadian and U.S. jurisdictions are sorted by code, so
                            // rows print alphabetically. A code whose country is neither CA nor US
                            // lands in no group and is not printed.
                            var canadianJurisdictions = recordsByVehicle.Where(a => appUtil.getCountryCode(a.Key) == "CA" && a.Key != utilSettings.BaseJuris).OrderBy(a => a.Key).ToList();
                            var usJurisdictions = recordsByVehicle.Where(a => appUtil.getCountryCode(a.Key) == "US" && a.Key != utilSettings.BaseJuris).OrderBy(a => a.Key).ToList();

                            for (int c = 0; c < 8; c++) { saDet[c] = new string[recordsByVehicle.Count + 1]; }
                            decimal countryAdmFeeCad = 0.0M;
                            decimal countryHstFee1 = 0.00M;
                            decimal countryHstFee8 = 0.00M;
                            decimal countryrsttax = 0.00M;
                            if (_fleetDto != null)
                            {
                                // The supplement-level fee records carry the waive flags; the
                                // per-vehicle fee records below supply the amounts.
                                var suppFees = _iBillingQueryService.getSuppFeeFor(arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, _fleetDto.getFltExpMonth(), arSupNbrIn1);

                                var vehSupFee = _vehSupFeeDao.getVehicleSupplementFeeDtos(arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, _fleetDto.getFltExpMonth(), arSupNbrIn1, vehicleSuppList[i].getVehId(), null);
                                // Sorts each vehicle fee by its trimmed type into one of four
                                // sums: 01H, 08H, RST, or admin for everything else. For 01H, 08H,
                                // RST and ADM, the amount is added only if the first supplement
                                // fee of the same type is not flagged Y. Supplement fee types are
                                // matched exactly, without trimming.
                                foreach (var fee in vehSupFee)
                                {

                                    if (fee.getAdmFeeType().Trim() == "01H")
                                    {
                                        var fee1 = suppFees.Where(a => a.AdmFeeType.Equals("01H")).ToArray();
                                        if (fee1 != null && fee1.Length > 0 && fee1[0].WaiveFlag.Equals("Y"))
                                        {
                                            countryHstFee1 += 0;
                                        }
                                        else
                                        {
                                            countryHstFee1 += fee.AdmFeeM;
                                        }
                                    }
                                    else if (fee.getAdmFeeType().Trim() == "08H")
                                    {
                                        var fee1 = suppFees.Where(a => a.AdmFeeType.Equals("08H")).ToArray();
                                        if (fee1 != null && fee1.Length > 0 && fee1[0].WaiveFlag.Equals("Y"))
                                        {
                                            countryHstFee8 += 0;
                                        }
                                        else
                                        {
                                            countryHstFee8 += fee.AdmFeeM;
                                        }
                                    }
                                    else if (fee.getAdmFeeType().Trim() == "RST")
                                    {
                                        var fee1 = suppFees.Where(a => a.AdmFeeType.Equals("RST")).ToArray();
                                        if (fee1 != null && fee1.Length > 0 && fee1[0].WaiveFlag.Equals("Y"))
                                        {
                                            countryrsttax += 0;
                                        }
                                        else
                                        {
                                            countryrsttax += fee.AdmFeeM;
                                        }
                                    }
                                    else
                                    {
                                        var fee1 = suppFees.Where(a => a.AdmFeeType.Equals("ADM")).ToArray();

                                        if (fee.getAdmFeeType().Trim() == "ADM")
                                        {
                                            if (fee1 != null && fee1.Length > 0 && fee1[0].WaiveFlag.Equals("Y"))
                                            {
                                                countryAdmFeeCad += 0;
                                            }
                                            else
                                            {
                                                countryAdmFeeCad += fee.AdmFeeM;
                                            }
                                        }
                                        else
                                        {
                                            // Any fee type other than 01H, 08H, RST and ADM adds
                                            // to the admin sum whatever the waive flags say.
                                            countryAdmFeeCad += fee.AdmFeeM;
                                        }
                                    }
                                }
                            }


                            // Each vehicle's JurInfo section is a fixed sequence: blank, Canadian
                            // title, blank, base-jurisdiction lines, ADMIN, HST 1 %, HST 8 %, RST
                            // 13 %, blank, other Canadian lines, blank, Canadian total, blank,
                            // U.S. title, blank, U.S. lines, blank, U.S. total.
                            DataRow r13 = tblJurInfo.NewRow();
                            r13["Title"] = "";
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            DataRow r14 = tblJurInfo.NewRow();
                            if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                                r14["Title"] = "TERRITOIRE(S) CANADIEN(S)";
                            else
                                r14["Title"] = "CANADIAN JURISDICTION(S)";
                            r14["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r14);

                            r13 = tblJurInfo.NewRow();
                            r13["Title"] = "";
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            // The first helper call writes the base-jurisdiction lines and adds to
                            // TotFeeCad, TotCreditAmt and NetAmt. These are not reset before the
                            // other-Canadian call, so the Canadian total covers both.
                            setDataRowGenerateByUnitJurisReport(ref unitCarrierName, ref ApportionmentFactor, ref vehAdmFeeCad, SuppIrpFee, ref TotFeeCad, ref perUnitCreditAmt, ref TotCreditAmt, ref vehAdmFeeUs, ref perUnitAdmFeeCad, ref TotFeeUs, VehWGroup, ref NetAmt, arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, arExpMonIn, ref maxCreatedDate, ref mileageDtoIn, vehicleSuppList, tblJurInfo, list, i);

                            r13 = tblJurInfo.NewRow();
                            if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                                r13["JurName"] = "FRAIS D'ADMIN";
                            else
                                r13["JurName"] = "ADMIN";
                            // The four country-level sums are printed as their own lines, in the
                            // order admin, 01H, 08H, RST.
                            r13["FeesDue"] = StringUtil.amtToString(countryAdmFeeCad, true);
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            r13 = tblJurInfo.NewRow();
                            if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                                r13["JurName"] = "TVH (1 %)";
                            else
                                r13["JurName"] = "HST (1 %)";
                            r13["FeesDue"] = StringUtil.amtToString(countryHstFee1, true);
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            r13 = tblJurInfo.NewRow();
                            if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                                r13["JurName"] = "TVH (8 %)";
                            else
                                r13["JurName"] = "HST (8 %)";
                            r13["FeesDue"] = StringUtil.amtToString(countryHstFee8, true);
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            r13 = tblJurInfo.NewRow();
                            if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                                r13["JurName"] = "TVD (13 %)";
                            else
                                r13["JurName"] = "RST (13 %)";
                            r13["FeesDue"] = StringUtil.amtToString(countryrsttax, true);
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            r13 = tblJurInfo.NewRow();
                            r13["Title"] = "";
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            // Adds the other Canadian jurisdictions to the same running totals
                            // that the base-jurisdiction call started.
                            setDataRowGenerateByUnitJurisReport(ref unitCarrierName, ref ApportionmentFactor, ref vehAdmFeeCad, SuppIrpFee, ref TotFeeCad, ref perUnitCreditAmt, ref TotCreditAmt, ref vehAdmFeeUs, ref perUnitAdmFeeCad, ref TotFeeUs, VehWGroup, ref NetAmt, arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, arExpMonIn, ref maxCreatedDate, ref mileageDtoIn, vehicleSuppList, tblJurInfo, canadianJurisdictions, i);
                            r13 = tblJurInfo.NewRow();
                            r13["Title"] = "";
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            r13 = tblJurInfo.NewRow();
                            if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                                r13["Title"] = "TOTAL � FRAIS AU CANADA";
                            else
                                r13["Title"] = "TOTAL CANADIAN FEES";
                            r13["Fee"] = StringUtil.amtToString(TotFeeCad, true);

                            r13["Credit"] = StringUtil.amtToString(TotCreditAmt, true);
                            // The printed Canadian net is NetAmt plus the admin, HST 1 %, HST 8 %
                            // and RST sums, prefixed with an asterisk. For example, NetAmt 100.00
                            // with an admin sum of 10.00 and zero taxes prints *110.00.
                            r13["NetAmtDueUsRound"] = "*" + StringUtil.amtToString(NetAmt + countryAdmFeeCad + countryHstFee1 + countryHstFee8 + countryrsttax, true);

                            // The vehicle row's CAD figure takes NetAmt alone, without the four
                            // country-level sums that the printed Canadian net above includes.
                            fleetTotCad = NetAmt;
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            r13 = tblJurInfo.NewRow();
                            r13["Title"] = "";
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            r13 = tblJurInfo.NewRow();
                            if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                                r13["Title"] = "TERRITOIRE(S) AM�RICAIN(S)";
                            else
                                r13["Title"] = "U.S. JURISDICTION(S)";
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            // The totals are cleared here so the U.S. section starts from zero and
                            // does not include Canadian amounts.
                            perUnitAdmFeeCad = 0.0M;
                            TotCreditAmt = 0.0M;
                            TotFeeCad = 0.0M;
                            NetAmt = 0.0M;

                            r13 = tblJurInfo.NewRow();
                            r13["Title"] = "";
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            // The U.S. call reuses the same ref accumulators, now zeroed, so
                            // NetAmt afterwards holds only U.S. amounts.
                            setDataRowGenerateByUnitJurisReport(ref unitCarrierName, ref ApportionmentFactor, ref vehAdmFeeCad, SuppIrpFee, ref TotFeeCad, ref perUnitCreditAmt, ref TotCreditAmt, ref vehAdmFeeUs, ref perUnitAdmFeeCad, ref TotFeeUs, VehWGroup, ref NetAmt, arAmtToCreditAcctIn, arFleetNbrIn, arExpYrNbrIn, arExpMonIn, ref maxCreatedDate, ref mileageDtoIn, vehicleSuppList, tblJurInfo, usJurisdictions, i);

                            r13 = tblJurInfo.NewRow();
                            r13["Title"] = "";
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            r13 = tblJurInfo.NewRow();
                            if (StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, Constants.LanguagePreferences.FRENCH))
                                r13["Title"] = "TOTAL � FRAIS AUX �TATS-UNIS ";
                            else
                                r13["Title"] = "TOTAL U.S. FEES";
                            // The U.S. total row shows only the net amount, with no fee or credit
                            // columns and no country-level sums.
                            r13["NetAmtDueUsRound"] = "*" + StringUtil.amtToString(NetAmt, true);
                            fleetTotUs = NetAmt;
                            r13["CountGroup"] = i.ToString();
                            tblJurInfo.Rows.Add(r13);

                            // Clearing again keeps this vehicle's U.S. amounts out of the next
                            // vehicle's Canadian totals.
                            perUnitAdmFeeCad = 0.0M;
                            TotCreditAmt = 0.0M;
                            TotFeeCad = 0.0M;
                            NetAmt = 0.0M;

                            if (tblJurInfo.Rows.Count == 0) tblJurInfo.Rows.Add(tblJurInfo.NewRow());
                        }


                        // The vehicle row is added only for vehicles that passed the skip checks.
                        // Its CAD and USD figures are the section nets captured above.
                        r8["UnitNo"] = VehUnit;
                        r8["VehicleIdentification"] = VehVin;
                        r8["WeightGrp"] = VehWGroup;
                        r8["FeeDueCad"] = StringUtil.amtToString(fleetTotCad, true);
                        r8["FeeDueUsd"] = StringUtil.amtToString(fleetTotUs, true);
                        r8["CountGroup"] = i.ToString();

                        tblVehInfo.Rows.Add(r8);
                    }
                }//end of for



                // When every vehicle was skipped, JurInfo would otherwise be empty. One row with
                // ApportionFactor 0 is added so the report still has a jurisdiction row to bind.
                if (tblJurInfo.Rows.Count == 0)
                {
                    DataRow r13 = tblJurInfo.NewRow();
                    r13["ApportionFactor"] = 0;
                    tblJurInfo.Rows.Add(r13);
                }



                string strFileName = "", filepath = "";

                // The file name joins account, fleet, expiry year, the fleet's expiry month and
                // supplement number with dots, then the run timestamp.
                strFileName = "InvoiceByUnitByJuris_" + arAmtToCreditAcctIn.ToString() + "." + arFleetNbrIn.ToString()
                    + "." + arExpYrNbrIn.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + arSupNbrIn1.ToString()
                    + "." + timeStamp;
               
                // The helper applies the PDF suffix and the user id, or an empty id when there is
                // no context, to form the final file name.
                strFileName = appUtil.getReportFileName(strFileName, Constants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());

                filepath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath + strFileName;
                if (!Directory.Exists(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath))
                {
                    Directory.CreateDirectory(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath);
                }

                // The French template is chosen when the language preference equals "F"
                // case-insensitively; the headers above compare against the French constant
                // instead. The same DataSet is passed in two argument positions and exported as
                // PDF to filepath.
                appUtil.reportLoadAndExportToDisk(false,false, StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, "F") ? Constants.Urls.CrystalRepots.InvoiceVehicleUnitJurFeesFrench : Constants.Urls.CrystalRepots.InvoiceVehicleUnitJurFees, ds, string.Empty, string.Empty, filepath, false, ExportFormatType.PortableDocFormat, ds, null);

                // The path is also added to the class's taCabCardFiles and counted in
                // totReportGenerated, so the instance keeps a record across calls. The returned
                // entry is built from the same folder constant and file name as filepath.
                taCabCardFiles.Add(filepath);
                totReportGenerated++;
                reportFiles.Add(reportPath + strFileName);

            }
            catch (Exception e)
            {
                // The failure is logged as fatal, then rethrown with the method name in the
                // message and the original exception kept as the inner exception.
                logger.fatal("Exception in GenerateReport.generateByUnitByJurisReport()." + e.Message, e);
                throw new Exception("Exception at GenerateReport.generateByUnitByJurisReport() : " + e.Message, e);
            }
            finally
            {
              
            }
            // Reached only when the try block finishes, so the list holds exactly one path.
            return reportFiles;
        }

    }
}
