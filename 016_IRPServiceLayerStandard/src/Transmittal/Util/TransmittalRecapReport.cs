/*
 * Builds one jurisdiction's transmittal recap as a PDF from a typed DataSet and returns the path
 * it was written to. printTransmittalRecapReport loads the header rows for the jurisdiction from
 * the transmittal DAO. For each header it then fetches fleet, supplement, mileage, vehicle and fee
 * data from the injected DAOs and adds rows to the schema's tables. The rows are linked by a
 * per-header Key1 and, for vehicle rows, a per-vehicle Key2. Fee and credit sums are kept per
 * supplement and across the run for the totals and grand totals tables. The filled DataSet is
 * exported through AppUtil to a dated folder; with no header rows nothing is written and an empty
 * path is returned.
 */
using System;
using System.Data;
using System.IO;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Transmittal.Util
{
    /// <summary>
    /// Holds only its logger and the six DAOs given to its constructor; each call keeps its working
    /// state in locals, apart from the ref tempData that the caller supplies.
    /// </summary>
    public class TransmittalRecapReport
    {
        #region Variables & Services

        private AppLogger Applogger = new AppLogger(typeof(TransmittalRecapReport));
        #endregion Variables & Services

        #region Constructor

        public TransmittalRecapReport(IRPDataLayer.Standard.Dao.FleetDao fleetDao,
            IRPDataLayer.Standard.Dao.SupplementDao supplementDao,
            IRPDataLayer.Standard.Dao.TransmittalDao transmittalDao,
            IRPDataLayer.Standard.Dao.VehicleFeeDao vehicleFeeDao,
            IRPDataLayer.Standard.Dao.VehicleSupplementDao vehicleSupplementDao,
            IRPDataLayer.Standard.Dao.VehicleDao vehicleDao)
        {
            _fleetDao = fleetDao;
            _supplementDao = supplementDao;
            _transmittalDao = transmittalDao;
            _vehicleFeeDao = vehicleFeeDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _vehicleDao = vehicleDao;
        }

        private readonly IRPDataLayer.Standard.Dao.FleetDao _fleetDao;
        private readonly IRPDataLayer.Standard.Dao.SupplementDao _supplementDao;
        private readonly IRPDataLayer.Standard.Dao.TransmittalDao _transmittalDao;
        private readonly IRPDataLayer.Standard.Dao.VehicleFeeDao _vehicleFeeDao;
        private readonly IRPDataLayer.Standard.Dao.VehicleSupplementDao _vehicleSupplementDao;
        private readonly IRPDataLayer.Standard.Dao.VehicleDao _vehicleDao;

        #endregion Constructor
        /// <summary>
        /// query supplies the jurisdiction and the date range shown in the header. jurisdictionName
        /// is also the single-entry list passed to fetchTotalFee. tempData is cleared first and
        /// then overwritten with a serialized copy of the header, mileage array or vehicle being
        /// processed, so when an exception escapes, the caller's string holds the last item
        /// reached.
        /// </summary>
        public string printTransmittalRecapReport(Query query, ref string tempData, string baseJurisName, string jurisdictionName)
        {
            Applogger.debug("Entering TransmittalRecapReport.printTransmittalRecapReport()");
            string reportFileName = "";
            string fileTime = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // The folder is TransmittalsPath, then today's date as dd-MM-yyyy, then the
            // abbreviated month name of query.ToDate (culture dependent, e.g. Mar in English),
            // then /TransmittalRecap/ and the jurisdiction; the title adds a timestamp down to the
            // second.
            reportFileName = ReportFolderPath.IRP.TransmittalsPath + DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/TransmittalRecap/" + query.Juris + "/";

            string title = query.Juris + "_TransmittalRecapJurisdiction_" + fileTime;
            // AppUtil.getReportFileName builds the final name from the title, the PDF suffix
            // constant and the literal Batch.
            title = AppUtil.getReportFileName(title, CredentialFileSuffix.PDF, "Batch");
            string returnPathFileName = "";
            tempData = "";

            TransmittalHeaderDetailDto[] headerDetails = null;
            //Transmittal recap report after EOD cutover
            if (UtilSettings.IsEODAllowedInTransmittalRefundRecap == "Y")
                headerDetails = _transmittalDao.getHeaderDetailsByJur(query.Juris, 'C');
            else
                headerDetails = _transmittalDao.getHeaderDetailsByJur(query.Juris, 'S');

            DataSet dataSet = new DataSet();
            string phyAddr1 = "";
            string phyAddr2 = "";
            string phCity = "";
            string phJur = "";
            string phZip = "";
            string phyAddr3 = "";
            string mailAddr1 = "";
            string mailAddr2 = "";
            string mailCity = "";
            string mailJur = "";
            string mailZip = "";
            string mailAddr3 = "";
            // Set once a supplement with at least one vehicle has been totalled and never cleared,
            // so from then on a GrandInfo row is added after every header.
            bool flag = false;
            try
            {
                if (headerDetails.Length > 0)
                {
                    // decimal(lo, mid, hi, isNegative, scale) with all parts zero is zero carrying
                    // a scale: scale 1 gives 0.0 and scale 2 gives 0.00, and sums keep at least
                    // that many decimal places.
                    decimal grandTotalDebit = new decimal(0, 0, 0, false, 1);
                    decimal grandTotalCredit = new decimal(0, 0, 0, false, 1);
                    decimal grandTotalApportionedFees = new decimal(0, 0, 0, false, 1);
                    decimal grandTotalNet = new decimal(0, 0, 0, false, 1);
                    decimal grandTotalOtherJurFee = new decimal(0, 0, 0, false, 2);

                    // Rows are looked up by table name from this schema; a table name missing from
                    // the XSD makes the lookup return null and the first NewRow on it throw.
                    dataSet.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/" + "CrystalReport.xsd"));

                    DataTable reportInfo = dataSet.Tables["ReportInfo"];
                    DataRow dataRow = reportInfo.NewRow();
                    DataTable acctInfo = dataSet.Tables["AccountInfo"];
                    DataTable fleetInfo = dataSet.Tables["FleetInfo"];
                    DataTable jurInfo = dataSet.Tables["JurInfo"];
                    DataTable invoiceInfo = dataSet.Tables["InvoiceInfo"];
                    DataTable grandInfo = dataSet.Tables["GrandInfo"];
                    DataTable totalInfo = dataSet.Tables["TotalInfo"];
                    DataTable vehicleInfo = dataSet.Tables["VehicleInfo"];
                    DataTable suppInfo = dataSet.Tables["SuppInfo"];

                    // The single ReportInfo row holds the headings, both trimmed jurisdiction
                    // names and the date range formatted by StringUtil.DateToString.
                    dataRow["Header1"] = "Ministry of Transportation";
                    dataRow["Header2"] = "Motor Carrier Services";
                    dataRow["IsBaseJur"] = baseJurisName.Trim();
                    dataRow["JurName"] = jurisdictionName.Trim();
                    dataRow["ToDate"] = Utility.Standard.Util.StringUtil.DateToString(query.ToDate);
                    dataRow["FromDate"] = Utility.Standard.Util.StringUtil.DateToString(query.FromDate);

                    reportInfo.Rows.Add(dataRow);
                    // key is 1-based and increments once per header before any child row is added,
                    // so every row built for one header shares the same Key1.
                    int key = 0;
                    foreach (TransmittalHeaderDetailDto row in headerDetails)
                    {
                        key++;
                        // Supplies RegistrantName for this header's FleetInfo row.
                        Utility.Standard.Dto.IRP.FleetDto fleet = _fleetDao.fetchFleet(row.AccountNo, row.FleetNo, row.FleetExpYear, row.FleetExpMonth);

                        phyAddr1 = row.PhyAddrLineOne.ToString();
                        phCity = row.PhyAddrCity;
                        phJur = row.PhyAddrJur;
                        phZip = AppUtil.convertZipCode(row.PhyAddrZip, row.PhyAddrJur);
                        phyAddr3 = phCity + ", " + phJur + " " + phZip;
                        if (row.PhyAddrLineTwo.Trim().Length != 0)
                        {
                            phyAddr2 = row.PhyAddrLineTwo;
                        }
                        else
                        {
                            phyAddr2 = phyAddr3;
                            phyAddr3 = "";
                        }

                        mailAddr1 = row.MailAddrLineOne.ToString();
                        mailCity = row.MailAddrCity;
                        mailJur = row.MailAddrJur;
                        mailZip = AppUtil.convertZipCode(row.MailAddrZip, row.MailAddrJur);
                        if (StringUtil.isNotBlank(mailCity))
                        {
                            mailCity = mailCity + ", ";
                        }
                        mailAddr3 = mailCity + mailJur + " " + mailZip;
                        if (row.MailAddrLineTwo.Trim().Length != 0)
                        {
                            mailAddr2 = row.MailAddrLineTwo;
                        }
                        else
                        {
                            mailAddr2 = mailAddr3;
                            mailAddr3 = "";
                        }

                        decimal totalFleetDistance = new decimal(0, 0, 0, false, 2);
                        decimal totalDistanceFactor = new decimal(0, 0, 0, false, 1);

                        tempData = Utility.Standard.Util.SerializationUtil.InvokeMethods(row);
                        DataRow acctRow = acctInfo.NewRow();
                        // Semicolons in the DBA name become spaces; PhAddr3 and MailingAddr3 are
                        // city, jurisdiction and converted postal code joined by single spaces,
                        // taken straight from the header row.
                        acctRow["DBAName"] = row.FlDbaName.ToString().Replace(";", " ");
                        acctRow["PhAddr1"] = row.PhyAddrLineOne.ToString();
                        acctRow["PhAddr2"] = (row.PhyAddrLineTwo.Trim() != null) ? row.PhyAddrLineTwo.Trim() : "";
                        acctRow["PhAddr3"] = row.PhyAddrCity + " " + row.PhyAddrJur + " " + AppUtil.convertZipCode(row.PhyAddrZip, row.PhyAddrJur);
                        acctRow["MailingAddr1"] = row.MailAddrLineOne.ToString();

                        acctRow["MailingAddr2"] = (row.MailAddrLineTwo.Trim() != null) ? row.MailAddrLineTwo.Trim() : "";
                        acctRow["MailingAddr3"] = row.MailAddrCity + " " + row.MailAddrJur + " " + AppUtil.convertZipCode(row.MailAddrZip, row.MailAddrJur);
                        acctRow["AccountInfoCan"] = row.AccountNo.ToString();

                        acctRow["Key1"] = key;
                        acctInfo.Rows.Add(acctRow);

                        // The default term is the record's month count. For SHP supplements it is
                        // recomputed as the months from the effective date of the previous
                        // supplement up to fleet expiry. For example, expiry 2025/03
                        // with effective date 2024/07 gives 12 + (3 − 7) = 8.
                        int suppTerm = Convert.ToInt32(row.NoOfMonth);
                        if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(row.SupType, "SHP"))
                        {
                            SupplementDto shdSupDto = _supplementDao.getSupplement(row.AccountNo, row.FleetNo, row.FleetExpYear, row.FleetExpMonth, row.SupNo);
                            // If the SHP supplement, or the one numbered one below it, is not
                            // found, the term stays at NoOfMonth.
                            if (shdSupDto != null)
                            {
                                SupplementDto psSupDto = _supplementDao.getSupplement(shdSupDto.getAccountNbr(), shdSupDto.getFltNbr(), shdSupDto.getFltExpCcYy(), shdSupDto.getFltExpMm(), (short)(shdSupDto.getSuppNbr() - 1));
                                if (psSupDto != null)
                                {
                                    suppTerm = (row.FleetExpYear - psSupDto.getSuppEffDate().Year) * 12 + (row.FleetExpMonth - psSupDto.getSuppEffDate().Month);
                                }
                            }
                        }

                        DataRow invoiceRow = invoiceInfo.NewRow();
                        // PaidDate is converted to a DateTime and then formatted back to text with
                        // the shared date format.
                        invoiceRow["PaidDate"] = Utility.Standard.Util.StringUtil.DateToString(Utility.Standard.Util.StringUtil.ConvertToDateTime(row.PaidDate));
                        invoiceRow["Key1"] = key;
                        invoiceInfo.Rows.Add(invoiceRow);

                        DataRow fleetRow = fleetInfo.NewRow();
                        fleetRow["RegName"] = fleet.RegistrantName;
                        // Zero-padded: fleet 7 shows 007 and supplement 2 shows 002; FleetEffDt is
                        // the expiry month as two digits, a slash and the expiry year.
                        fleetRow["FleetNo"] = row.FleetNo.ToString("000");
                        fleetRow["FleetEffDt"] = row.FleetExpMonth.ToString("00") + "/" + row.FleetExpYear.ToString();
                        fleetRow["SuppNo"] = row.SupNo.ToString("000");
                        fleetRow["RegMTH"] = suppTerm.ToString();
                        fleetRow["SuppType"] = row.SupType.ToString();
                        fleetRow["CarrierType"] = row.CarrierType.ToString();
                        fleetRow["Key1"] = key;
                        fleetInfo.Rows.Add(fleetRow);

                        // Mileage rows are fetched for the header row's own Juris, while vehicle
                        // rows below use query.Juris.
                        TransmittalMileageDto[] tmMileage = _transmittalDao.getMileageDetailsForCurrentSupp(row.AccountNo, row.FleetNo, row.FleetExpYear, row.FleetExpMonth, row.SupNo, row.Juris);
                        tempData = Utility.Standard.Util.SerializationUtil.InvokeMethods(tmMileage);
                        for (int countMile = 0; countMile < tmMileage.Length; countMile++)
                        {
                            string jur = tmMileage[countMile].DetailJuris.Trim();

                            string prorated = "";
                            if (tmMileage[countMile].DetailPlan == "I")
                            {
                                prorated = "YES";
                            }
                            else
                            {
                                prorated = "NO";
                            }
                            // Rows of mileage type N are skipped entirely: they get no JurInfo row
                            // and add nothing to the distance or factor totals. Type A shows
                            // ACTUAL and every other type ESTIMATE.
                            if (tmMileage[countMile].DetailMileageType.Trim().ToUpper() == "N") continue;

                            string mileageType = tmMileage[countMile].DetailMileageType.Trim().ToUpper() == "A" ? "ACTUAL" : "ESTIMATE";

                            // A blank mileage counts as 0.0; any other text is parsed by
                            // Convert.ToDecimal, which throws on non-numeric text and ends the
                            // whole report through the catch below.
                            decimal mileage = tmMileage[countMile].DetailMileage.Trim() == "" ? new decimal(0, 0, 0, false, 1) : Convert.ToDecimal(tmMileage[countMile].DetailMileage);
                            string mileageActual = tmMileage[countMile].DetailMileage.Trim();
                            decimal factor = tmMileage[countMile].DetailPercent;
                            // Factor is shown with six decimals, e.g. 0.1234567 shows as 0.123457.
                            string factor6D = factor.ToString("0.000000");
                            totalFleetDistance += mileage;
                            totalDistanceFactor += factor;

                            DataRow jurRow = jurInfo.NewRow();
                            jurRow["JurName"] = jur;
                            jurRow["Prorated"] = prorated;
                            jurRow["ActEstm"] = mileageType;
                            // Convert.ToInt32 on a decimal rounds to the nearest integer with ties
                            // to even, so 1234.5 shows as 1234 and 1235.5 as 1236.
                            jurRow["Difference"] = StringUtil.numberToString(Convert.ToInt32(mileage));
                            jurRow["Factor"] = factor6D;
                            // JurCan and the VehicleInfo VIN column share one composite key:
                            // account, F, fleet, S, supplement, E and expiry year, e.g. account
                            // 1234, fleet 1 and supplement 2 give 1234F1S2E followed by the year.
                            jurRow["JurCan"] = row.AccountNo.ToString() + "F" + row.FleetNo.ToString() + "S" + row.SupNo.ToString() + "E" + row.FleetExpYear.ToString();
                            jurRow["Key1"] = key;
                            jurInfo.Rows.Add(jurRow);
                        }

                        TransmittalVehicleDto[] vehicle = _transmittalDao.getVehicleDetailsForCurrentSupp(row.AccountNo, row.FleetNo, row.FleetExpYear, row.FleetExpMonth, row.SupNo, query.Juris);
                        decimal apportionVehFeeTotal = new decimal(0, 0, 0, false, 1);
                        decimal totalCreditTotal = new decimal(0, 0, 0, false, 1);
                        decimal TotApportionVehFeeVehTotal = new decimal(0, 0, 0, false, 1);
                        // A supplement with no vehicles gets no TotalInfo row and adds nothing to
                        // the grand totals, but its account, invoice, fleet and mileage rows are
                        // still added.
                        if (vehicle.Length > 0)
                        {
                            for (int countVeh = 0; countVeh < vehicle.Length; countVeh++)
                            {
                                String sType = "";
                                tempData = Utility.Standard.Util.SerializationUtil.InvokeMethods(vehicle[countVeh]);

                                // Body style BS shows the seat count as four digits (45 gives
                                // 0045); any other style shows the axle count as two digits (3
                                // gives 03).
                                if (vehicle[countVeh].BodyStyleInd == "BS")
                                {
                                    sType = vehicle[countVeh].Seats.ToString("0000");
                                }
                                else
                                {
                                    sType = vehicle[countVeh].Axles.ToString("00");
                                    string combAxle = vehicle[countVeh].CombinedAxles.ToString("00");
                                }

                                // The #,##0 format shows at least one digit (36000 gives 36,000
                                // and 0 gives 0), while #,### gives an empty string for a zero
                                // unladen weight.
                                string wgt = vehicle[countVeh].GrossWgt.ToString("#,##0");
                                string oldWgt = vehicle[countVeh].OldGrossWgt.ToString("#,##0");
                                string pType1 = vehicle[countVeh].UnladenWgt.ToString("#,###");
                                // Of these amounts, the vehicle row shows the purchase and factory
                                // prices, IrpFeeM as ApportionVehFee, TotAppVehFee as
                                // TotApportionVehFee and CreditM as TotalCreadit.
                                string purchasePRice = StringUtil.amtToString(vehicle[countVeh].PurchM, true);
                                string factorPrice = StringUtil.amtToString(vehicle[countVeh].FactoryPriceM, true);
                                string ApportionVehFeePS = StringUtil.amtToString(vehicle[countVeh].VehFullM, true);
                                string ApportionVehFeeSP = StringUtil.amtToString(vehicle[countVeh].IrpFeeM, true);
                                string ApportionVehFeeTot = StringUtil.amtToString(vehicle[countVeh].TotAppVehFee, true);
                                String TotalCredit = StringUtil.amtToString(vehicle[countVeh].CreditM, true);
                                DataRow suppRow = suppInfo.NewRow();
                                suppRow["Act"] = vehicle[countVeh].SrvcType;
                                suppRow["Key1"] = key;
                                // Key2 is the zero-based vehicle index within the supplement; it
                                // pairs each SuppInfo row with the VehicleInfo row built next.
                                suppRow["Key2"] = countVeh;
                                suppInfo.Rows.Add(suppRow);

                                DataRow vehicleRow = vehicleInfo.NewRow();
                                // VehType receives the VIN only when both the vehicle-supplement
                                // lookup and the vehicle lookup return a record; otherwise that
                                // column is left unset.
                                VehicleSupplementDto vehSupDto = _vehicleSupplementDao.getVehicleSupplementDetails(row.AccountNo, row.FleetNo, row.FleetExpYear, row.FleetExpMonth, row.SupNo, vehicle[countVeh].VehId);
                                if (vehSupDto != null)
                                {
                                    VehicleDto vehDto = _vehicleDao.fetchVehicleDetails(vehSupDto.VehID, vehSupDto.SeqNo);
                                    if (vehDto != null)
                                    {
                                        vehicleRow["VehType"] = vehDto.VIN;
                                    }
                                }
                                vehicleRow["VehMake"] = vehicle[countVeh].BodyStyleInd;
                                vehicleRow["ModelYear"] = vehicle[countVeh].ModelCcYy;
                                vehicleRow["AxlesNo"] = sType;
                                vehicleRow["GrossVehWeight"] = wgt;
                                vehicleRow["oldWeight"] = oldWgt;
                                vehicleRow["FuelType"] = vehicle[countVeh].FuelTypeInd;
                                vehicleRow["CoFl"] = vehicle[countVeh].CalrarioFlag;
                                vehicleRow["PurchaseDate"] = StringUtil.DateToString(Utility.Standard.Util.StringUtil.ConvertToDateTime(vehicle[countVeh].PurchaseDate));
                                vehicleRow["PurchasePrice"] = purchasePRice;
                                vehicleRow["FactoryPrice"] = factorPrice;
                                vehicleRow["UnldnWeight"] = pType1;
                                vehicleRow["ApportionVehFee"] = ApportionVehFeeSP;
                                vehicleRow["NumVeh"] = "1";
                                vehicleRow["TotApportionVehFee"] = ApportionVehFeeTot;
                                vehicleRow["TotalCreadit"] = TotalCredit;
                                vehicleRow["VIN"] = row.AccountNo.ToString() + "F" + row.FleetNo.ToString() + "S" + row.SupNo.ToString() + "E" + row.FleetExpYear.ToString();
                                vehicleRow["Key1"] = key;
                                vehicleRow["Key2"] = countVeh;
                                vehicleInfo.Rows.Add(vehicleRow);

                                // Only IrpFeeM and CreditM are summed per supplement; TotAppVehFee
                                // is shown per vehicle but not totalled.
                                apportionVehFeeTotal += vehicle[countVeh].IrpFeeM;
                                totalCreditTotal += vehicle[countVeh].CreditM;


                            }

                            // Net due is fees minus credits, e.g. fees 500.00 and 300.00 with
                            // credits 100.00 give 700.00; grand debit and grand apportioned fees
                            // both receive the same fee sum.
                            TotApportionVehFeeVehTotal = apportionVehFeeTotal - totalCreditTotal;
                            grandTotalNet += TotApportionVehFeeVehTotal;
                            grandTotalApportionedFees += apportionVehFeeTotal;
                            grandTotalCredit += totalCreditTotal;
                            grandTotalDebit += apportionVehFeeTotal;

                            // Fetched only for supplements with vehicles and added to the
                            // other-jurisdiction grand total; it is shown in the supplement totals
                            // but does not change the amount due.
                            decimal feeTotal = _vehicleFeeDao.fetchTotalFee(row.AccountNo, row.FleetNo, row.FleetExpYear, row.FleetExpMonth, row.SupNo, new string[] { jurisdictionName }, false);
                            grandTotalOtherJurFee += feeTotal;


                            DataRow totalInfoRow = totalInfo.NewRow();

                            // Distance and factor totals come from the mileage loop above, so they
                            // exclude N-type rows; TotalSuppCount is the number of vehicles.
                            totalInfoRow["TotalFleetDistance"] = StringUtil.numberToString(Convert.ToInt32(totalFleetDistance));
                            totalInfoRow["FleetDistanceFactor"] = totalDistanceFactor.ToString("0.000000");
                            totalInfoRow["TotalSuppCount"] = vehicle.Length.ToString();
                            totalInfoRow["TotApportionVehFeeSupp"] = StringUtil.amtToString(apportionVehFeeTotal, true);
                            totalInfoRow["TotalCreaditSupp"] = StringUtil.amtToString(totalCreditTotal, true);
                            totalInfoRow["TotalApportionFees"] = StringUtil.amtToString(apportionVehFeeTotal, true);
                            totalInfoRow["CreditUsed"] = StringUtil.amtToString(totalCreditTotal, true);
                            totalInfoRow["OtherJurFees"] = StringUtil.amtToString(feeTotal, true);
                            totalInfoRow["TotalAmtDue"] = StringUtil.amtToString(TotApportionVehFeeVehTotal, true);
                            totalInfoRow["Key1"] = key;
                            totalInfo.Rows.Add(totalInfoRow);
                            flag = true;
                        }

                        if (flag)
                        {
                            // Each GrandInfo row carries the running totals up to and including
                            // the current header, tagged with that header's Key1, so the last row
                            // added holds the totals for the whole run.
                            DataRow grandInfoRow = grandInfo.NewRow();

                            grandInfoRow["GrandTotalApportionedFees"] = StringUtil.amtToString(grandTotalApportionedFees, true);
                            grandInfoRow["GrandTotalOtherJurFees"] = StringUtil.amtToString(grandTotalOtherJurFee, true);
                            grandInfoRow["GrandTotalDebit"] = StringUtil.amtToString(grandTotalDebit, true);
                            grandInfoRow["GrandTotalCredit"] = StringUtil.amtToString(grandTotalCredit, true);
                            grandInfoRow["GrandTotalNet"] = StringUtil.amtToString(grandTotalNet, true);
                            grandInfoRow["Key1"] = key;
                            grandInfo.Rows.Add(grandInfoRow);
                        }

                    }

                    // The folder is created only after all rows are built, so a failure earlier
                    // leaves no new folder behind.
                    returnPathFileName = reportFileName + title;
                    if (!Directory.Exists(reportFileName))
                    {
                        Directory.CreateDirectory(reportFileName);
                    }

                    // Loads the recap template named by Urls.CrystalRepots.TransmittalRecapJur
                    // with the filled DataSet and exports it as a PDF to returnPathFileName.
                    AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.TransmittalRecapJur, dataSet, "", "", returnPathFileName, false, ExportFormatType.PortableDocFormat, dataSet, null);

                }
            }
            catch (System.Exception ex)
            {
                // Any failure, whether from a DAO call, parsing or the export, is logged as fatal
                // and rethrown wrapped, so no path is returned on that path.
                Applogger.fatal("Exception in TransmittalRecapReport.printTransmittalRecapReport()" + ex.Message, ex);
                throw new System.Exception("Exception in TransmittalRecapReport.printTransmittalRecapReport()" + ex.Message, ex);
            }
            // Reached only when no exception escaped; with no header rows the method returns the
            // empty string set above.
            dataSet?.Dispose();
            Applogger.debug("Exiting TransmittalRecapReport.printTransmittalRecapReport()");
            return returnPathFileName;
        }

    }
}
