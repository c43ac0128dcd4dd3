/*
 * Builds two PDF refund reports for one jurisdiction from transmittal data: a detailed report with
 * jurisdiction, vehicle and total sections, and a shorter summary with one fleet line per account.
 * Both public methods choose header records by a status code that depends on a setting, skip
 * headers whose vehicles carry no qualifying excess credit, and fill the tables of a DataSet
 * loaded from a shared XSD schema. Rows in different tables that belong to one header are tied
 * together by a shared, incrementing Key1. Only when at least one header qualified does a method
 * create the output folder and export the DataSet to disk, returning the file path; otherwise it
 * returns an empty string.
 */
using System;
using System.Data;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Transmittal.Util
{
    /// <summary>
    /// Holds the data-access objects both report methods query; apart from the logger it keeps no
    /// state between calls, so each call starts from fresh lookups.
    /// </summary>
    public class IrpRefundDetails
    {
        /// <summary>
        /// Writes the entry and exit debug lines and the fatal entry logged before an exception is
        /// rethrown.
        /// </summary>
        private AppLogger Applogger = new AppLogger(typeof(IrpRefundDetails));

        /// <summary>
        /// Set once in the constructor and only read afterwards; each report method calls several
        /// of these per transmittal header, so report cost grows with the number of headers.
        /// </summary>
        private readonly FleetDao _fleetDao;
		private readonly SupplementDao _supplementDao;
		private readonly TransmittalDao _transmittalDao;
		private readonly VehicleFeeDao _vehicleFeeDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly VehicleDao _vehicleDao;
        private readonly RegistrantDao _registrantDao;
        private readonly AccountDao _accountDao;


        /// <summary>
        /// Stores the supplied DAOs without checks; a null argument only fails later, when a report
        /// method first calls that DAO.
        /// </summary>
        public IrpRefundDetails(FleetDao fleetDao, SupplementDao supplementDao, TransmittalDao transmittalDao,VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, VehicleDao vehicleDao, RegistrantDao registrantDao, AccountDao accountDao)
		{
			_fleetDao = fleetDao;
			_supplementDao =  supplementDao;
			_transmittalDao = transmittalDao;
			_vehicleFeeDao =  vehicleFeeDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _vehicleDao = vehicleDao;
            _registrantDao = registrantDao;
            _accountDao = accountDao;
        }

        /// <summary>
        /// Returns the full path of the exported detail PDF, or an empty string when no header has
        /// a vehicle with excess credit above zero. Because tempData is passed by ref, every
        /// assignment reaches the caller at once, so after an exception the caller still sees the
        /// serialized form of the last header, mileage array or vehicle that was processed.
        /// </summary>
        public string printRefundDetailsReport(Query query, ref string tempData, string baseJurisName, string jurisdictionName)
        {
            Applogger.debug("Entering IrpRefundDetails.printRefundDetailsReport()");

            string timeString;
            string reportOutPath;
            string clsName;
            string reportIdFile;
            TransmittalHeaderDetailDto[] transmHeaderDetails = null;
            DataSet reportdataSet = null;
            string phyLine1;
            string phyLine2;
            string phyLine3;
            string phyCity;
            string phyJurisdiction;
            string phyZip;
            string mailLine1;
            string mailLine2;
            string mailLine3;
            string mailCity;
            string mailJurisdiction;
            string mailZip;
            // addRowsPersisted gates the export at the end; addRowsTagPersisted turns true after
            // the first TotalInfo row and never resets, so every later qualifying header also gets
            // a GrandInfo row.
            bool addRowsTagPersisted = false;
            bool addRowsPersisted = false;

            // Day-first timestamp down to the second; two calls for the same jurisdiction within
            // one second build the same base file name.
            timeString = System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // Folder path: transmittal root, today's date as dd-MM-yyyy, the abbreviated month
            // name of query.ToDate (culture dependent), a fixed report folder and the
            // jurisdiction, ending in a slash so the file name can be appended directly.
            reportOutPath = Constants.ReportFolderPath.IRP.TransmittalsPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/" + "IRPRefundReport" + "/" + query.Juris + "/";

            clsName = query.Juris + "_" + "RefundDetails" + "_" + timeString;
            // The jurisdiction-timestamp base name is handed to the shared helper with the PDF
            // suffix and the "Batch" tag to form the final file name.
            clsName = Constants.AppUtil.getReportFileName(clsName, Constants.CredentialFileSuffix.PDF, "Batch");
            reportIdFile = "";
            tempData = "";
            // Only the exact string "Y" selects headers with status 'C'; any other value,
            // including "y" or an empty setting, selects status 'S'.
            if (Constants.UtilSettings.IsEODAllowedInTransmittalRefundRecap == "Y")
            {
                //EOD ALLOWED
                transmHeaderDetails = _transmittalDao.getHeaderDetailsByJur(query.Juris, 'C');
            }
            else
            {
                //after EOD
                transmHeaderDetails = _transmittalDao.getHeaderDetailsByJur(query.Juris, 'S');
            }
            // Created before the try block so the finally block can dispose it; the header fetch
            // above runs outside the try, so a failure there is not logged or wrapped by the catch
            // below.
            reportdataSet = new DataSet();

            try
            {
                // With no headers the schema is never loaded, addRowsPersisted stays false and the
                // method returns an empty string without writing a file.
                if (transmHeaderDetails.Length > 0)
                {
                    // Running totals across all qualifying headers; each GrandInfo row shows their
                    // values as they stand after the current header.
                    Decimal totalirpFees = 0.00M;
                    Decimal totalCredits = 0.00M;
                    Decimal grandTotalApFees = 0.0M;
                    Decimal total_Net = 0.0M;
                    Decimal totaldueIrpFees = 0.0M;

                    // The schema defines every table fetched below; DataSet.Tables returns null
                    // for a missing name, so a schema lacking one of them fails at the first row
                    // created for it.
                    reportdataSet.ReadXmlSchema(Constants.AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                    DataTable ReportInfo = reportdataSet.Tables["ReportInfo"];
                    DataRow ReportInfoRow = ReportInfo.NewRow();
                    DataTable AccountInfo = reportdataSet.Tables["AccountInfo"];
                    DataTable FleetInfo = reportdataSet.Tables["FleetInfo"];
                    DataTable jurInfo = reportdataSet.Tables["JurInfo"];
                    DataTable InvoiceInfo = reportdataSet.Tables["InvoiceInfo"];
                    DataTable GrandInfo = reportdataSet.Tables["GrandInfo"];
                    DataTable TotalInfo = reportdataSet.Tables["TotalInfo"];
                    DataTable vehicleInfo = reportdataSet.Tables["VehicleInfo"];
                    DataTable suppInfo = reportdataSet.Tables["SuppInfo"];

                    //Header
                    ReportInfoRow["Header1"] = "Ministry of Transportation";
                    ReportInfoRow["Header2"] = "Motor Carrier Services";
                    ReportInfoRow["IsBaseJur"] = baseJurisName.Trim();
                    ReportInfoRow["JurName"] = jurisdictionName.Trim();
                    ReportInfoRow["ToDate"] = StringUtil.DateToString(query.ToDate);
                    ReportInfoRow["FromDate"] = StringUtil.DateToString(query.FromDate);

                    ReportInfo.Rows.Add(ReportInfoRow);

                    // key is incremented before the skip check, so skipped headers leave gaps in
                    // Key1 values; every row built for one header across all tables shares the
                    // same Key1.
                    int key = 0;
                    foreach (TransmittalHeaderDetailDto transmHeaderDetail in transmHeaderDetails)
                    {
                        key++;
                        // These three lookups run before the credit check, so skipped headers
                        // still cost three queries; fleet is dereferenced later for the registrant
                        // name, so a missing fleet makes the method throw.
                        FleetDto fleet = _fleetDao.fetchFleet(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth);
                        TransmittalVehicleDto[] vehicleDetailss = _transmittalDao.getVehicleDetailsForCurrentSupp(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth, transmHeaderDetail.SupNo, query.Juris);
                        SupplementDto supplement = _supplementDao.getSupplement(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth, transmHeaderDetail.SupNo);

                        //refund report has to print where credit amount are greater than zero.
                        if (!vehicleDetailss.Any(a => a.ExcessCreditM > Decimal.Zero))
                        {
                            continue;
                        }
                        // Set before any row for this header is added, which guarantees the export
                        // below will run.
                        addRowsPersisted = true;
                        //Filter grater than zero
                        vehicleDetailss = vehicleDetailss.Where(a => a.ExcessCreditM > Decimal.Zero).ToArray();

                        //formating the address
                        phyLine1 = transmHeaderDetail.PhyAddrLineOne.ToString();
                        phyCity = transmHeaderDetail.PhyAddrCity;
                        phyJurisdiction = transmHeaderDetail.PhyAddrJur;
                        phyZip = Constants.AppUtil.convertZipCode(transmHeaderDetail.PhyAddrZip, transmHeaderDetail.PhyAddrJur);
                        phyLine3 = phyCity + ", " + phyJurisdiction + " " + phyZip;
                        if (transmHeaderDetail.PhyAddrLineTwo.Trim().Length <= 0)
                        {
                            phyLine2 = phyLine3;
                            phyLine3 = "";
                        }
                        else
                        {
                            phyLine2 = transmHeaderDetail.PhyAddrLineTwo;
                        }

                        mailLine1 = transmHeaderDetail.MailAddrLineOne.ToString();
                        mailCity = transmHeaderDetail.MailAddrCity;
                        mailJurisdiction = transmHeaderDetail.MailAddrJur;
                        mailZip = Constants.AppUtil.convertZipCode(transmHeaderDetail.MailAddrZip, transmHeaderDetail.MailAddrJur);
                        mailLine3 = phyCity + ", " + phyJurisdiction + " " + phyZip;
                        if (transmHeaderDetail.MailAddrLineTwo.Trim().Length <= 0)
                        {
                            mailLine2 = mailLine3;
                            mailLine3 = "";
                        }
                        else
                        {
                            mailLine2 = transmHeaderDetail.MailAddrLineTwo;
                        }

                        Decimal total_ApFees = 0.0M;
                        Decimal VehFee = 0.0M;

                        // Overwrites the caller's tempData with the serialized header before any
                        // of its rows are built.
                        tempData = SerializationUtil.InvokeMethods(transmHeaderDetail);

                        // DBA name has semicolons replaced by spaces, so "A;B" becomes "A B";
                        // address line three here joins city, jurisdiction and converted zip with
                        // single spaces and no comma.
                        DataRow AccountinfoDataRow = AccountInfo.NewRow();
                        AccountinfoDataRow["DBAName"] = transmHeaderDetail.FlDbaName.ToString().Replace(";", " ");
                        AccountinfoDataRow["PhAddr1"] = transmHeaderDetail.PhyAddrLineOne.ToString();
                        AccountinfoDataRow["PhAddr2"] = transmHeaderDetail.PhyAddrLineTwo.Trim() != null ? transmHeaderDetail.PhyAddrLineTwo.Trim() : Constants.STRING_EMPTY;
                        AccountinfoDataRow["PhAddr3"] = transmHeaderDetail.PhyAddrCity + Constants.STRING_SPACE + transmHeaderDetail.PhyAddrJur + Constants.STRING_SPACE + Constants.AppUtil.convertZipCode(transmHeaderDetail.PhyAddrZip, transmHeaderDetail.PhyAddrJur);
                        AccountinfoDataRow["MailingAddr1"] = transmHeaderDetail.MailAddrLineOne.ToString();
                        AccountinfoDataRow["MailingAddr2"] = transmHeaderDetail.MailAddrLineTwo.Trim() != null ? transmHeaderDetail.MailAddrLineTwo.Trim() : Constants.STRING_EMPTY;
                        AccountinfoDataRow["MailingAddr3"] = transmHeaderDetail.MailAddrCity + Constants.STRING_SPACE + transmHeaderDetail.MailAddrJur + Constants.STRING_SPACE + Constants.AppUtil.convertZipCode(transmHeaderDetail.MailAddrZip, transmHeaderDetail.MailAddrJur);
                        AccountinfoDataRow["AccountInfoCan"] = transmHeaderDetail.AccountNo.ToString();
                        AccountinfoDataRow["Key1"] = key;
                        AccountInfo.Rows.Add(AccountinfoDataRow);

                        // Registration months come from the header, except for supplement type
                        // "SHP" (case-insensitive), where they are recounted from the previous
                        // supplement's effective date to the fleet expiry; e.g. expiry month 3 and
                        // a previous supplement effective in month 10 of the prior year gives 1 *
                        // 12 + (3 - 10) = 5.
                        int noOfMonths = Convert.ToInt32(transmHeaderDetail.NoOfMonth);
                        if (StringUtil.equalsIgnoreCase(transmHeaderDetail.SupType, "SHP"))
                        {
                            // The previous supplement is taken as number SuppNbr - 1 on the same
                            // account and fleet; if either supplement is missing, the header's own
                            // month count stays.
                            SupplementDto currentSupp = _supplementDao.getSupplement(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth, transmHeaderDetail.SupNo);
                            if (currentSupp != null)
                            {
                                SupplementDto prevSupp = _supplementDao.getSupplement(currentSupp.getAccountNbr(), currentSupp.getFltNbr(), currentSupp.getFltExpCcYy(), currentSupp.getFltExpMm(), (short)(currentSupp.getSuppNbr() - 1));
                                if (prevSupp != null)
                                {
                                    noOfMonths = (transmHeaderDetail.FleetExpYear - prevSupp.getSuppEffDate().Year) * 12 + (transmHeaderDetail.FleetExpMonth - prevSupp.getSuppEffDate().Month);
                                }
                            }
                        }

                        // One invoice row per header holding the paid date, converted to DateTime
                        // and reformatted.
                        DataRow InvoicerDataRow = InvoiceInfo.NewRow();
                        InvoicerDataRow["PaidDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(transmHeaderDetail.PaidDate));
                        InvoicerDataRow["Key1"] = key;
                        InvoiceInfo.Rows.Add(InvoicerDataRow);

                        // Fleet number is padded to three digits (7 becomes "007") and FleetEffDt
                        // is the two-digit expiry month, a slash and the expiry year; SuppEffDate
                        // is empty when no supplement was found.
                        DataRow FleetinfoRow = FleetInfo.NewRow();
                        FleetinfoRow["RegName"] = fleet.RegistrantName;
                        FleetinfoRow["FleetNo"] = transmHeaderDetail.FleetNo.ToString("000");
                        FleetinfoRow["FleetEffDt"] = transmHeaderDetail.FleetExpMonth.ToString("00") + "/" + transmHeaderDetail.FleetExpYear.ToString();
                        FleetinfoRow["SuppNo"] = transmHeaderDetail.SupNo.ToString();
                        FleetinfoRow["RegMTH"] = noOfMonths.ToString();
                        FleetinfoRow["SuppType"] = transmHeaderDetail.SupType.ToString();
                        FleetinfoRow["CarrierType"] = transmHeaderDetail.CarrierType.ToString();
                        FleetinfoRow["SuppEffDate"] = supplement != null ? StringUtil.DateToString(supplement.SuppEffDate) : Constants.STRING_EMPTY;
                        FleetinfoRow["Key1"] = key;
                        FleetInfo.Rows.Add(FleetinfoRow);

                        // Mileage rows are fetched by the header's own jurisdiction, while
                        // vehicles above were fetched by query.Juris.
                        TransmittalMileageDto[] prevMileageDetails1
                        = _transmittalDao.getMileageDetailsForCurrentSupp(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth, transmHeaderDetail.SupNo, transmHeaderDetail.Juris);
                        tempData = SerializationUtil.InvokeMethods(prevMileageDetails1);

                        // For each mileage row, plan "I" prints prorated YES and any other plan
                        // NO; rows of type "N" produce no output, type "A" prints ACTUAL and every
                        // other type prints ESTIMATE.
                        for (int j = 0; j < prevMileageDetails1.Length; j++)
                        {
                            string milJuris = prevMileageDetails1[j].DetailJuris.Trim();
                            string prorated = "";
                            if (prevMileageDetails1[j].DetailPlan == "I")
                            {
                                prorated = "YES";
                            }
                            else
                            {
                                prorated = "NO";
                            }

                            if (prevMileageDetails1[j].DetailMileageType.Trim().ToUpper() != "N")
                            {
                                string milMileageType = prevMileageDetails1[j].DetailMileageType.Trim().ToUpper() == "A" ? "ACTUAL" : "ESTIMATE";

                                Decimal milDiff;
                                // A blank mileage string counts as zero; any other text goes
                                // through Convert.ToDecimal, which throws on non-numeric text and
                                // aborts the whole report through the catch block.
                                if (prevMileageDetails1[j].DetailMileage.Trim() != "")
                                {
                                    milDiff = Convert.ToDecimal(prevMileageDetails1[j].DetailMileage);
                                }
                                else
                                {
                                    milDiff = 0.0M;
                                }

                                string milDif_ = prevMileageDetails1[j].DetailMileage.Trim();
                                Decimal milPercent = prevMileageDetails1[j].DetailPercent;
                                // Factor is printed with six decimals, so 0.25 becomes "0.250000".
                                string milPrcnt = milPercent.ToString("0.000000");

                                total_ApFees = total_ApFees + milDiff;
                                if (prevMileageDetails1[j].DetailJuris == query.Juris)
                                {
                                    VehFee = VehFee + milPercent;
                                }

                                DataRow jurInfoDataRow = jurInfo.NewRow();
                                jurInfoDataRow["JurName"] = milJuris;
                                jurInfoDataRow["Prorated"] = prorated;
                                jurInfoDataRow["ActEstm"] = milMileageType;
                                // Convert.ToInt32 on a decimal rounds to the nearest integer with
                                // ties to even, so 1234.5 prints as 1234 and 1235.5 as 1236.
                                jurInfoDataRow["Difference"] = StringUtil.numberToString(Convert.ToInt32(milDiff));
                                jurInfoDataRow["Factor"] = milPrcnt;
                                // Composite key of account, "F", fleet, "S", supplement and "E"
                                // with the expiry year, e.g. account 1001, fleet 2 and supplement
                                // 3 give "1001F2S3E" followed by the year.
                                jurInfoDataRow["JurCan"] = transmHeaderDetail.AccountNo + "F" + transmHeaderDetail.FleetNo + "S" + transmHeaderDetail.SupNo + "E" + transmHeaderDetail.FleetExpYear;
                                jurInfoDataRow["Key1"] = key;
                                jurInfo.Rows.Add(jurInfoDataRow);

                            }
                        }

                        // Per-header vehicle sums, reset for every header and added to the
                        // report-wide totals after the vehicle loop.
                        Decimal irpFee = 0.0M;
                        Decimal cred = 0.0M;
                        Decimal taxedIrpFees = 0.0M;
                        Decimal grandTotal1 = 0.0M;

                        // After the filter above this array always holds at least one vehicle, so
                        // every header that reaches this point gets a TotalInfo row.
                        if (vehicleDetailss.Length > 0)
                        {
                            int suppCount = 0;

                            //Payment related information..!
                            for (int x = 0; x < vehicleDetailss.Length; x++)
                            {
                                // Vehicles with service type "AXF" are only counted: they add no
                                // SuppInfo or VehicleInfo rows and nothing to the fee sums, and
                                // TotalSuppCount subtracts them, so 5 vehicles with 2 of type
                                // "AXF" print "3".
                                if (vehicleDetailss[x].SrvcType == "AXF")
                                {
                                    suppCount++;
                                }
                                else
                                {
                                    string handle;
                                    tempData = SerializationUtil.InvokeMethods(vehicleDetailss[x]);
                                    // Body style "BS" prints seats as four digits (8 becomes
                                    // "0008"); any other body style prints axles as two digits (3
                                    // becomes "03").
                                    if (vehicleDetailss[x].BodyStyleInd == "BS")
                                    {
                                        handle = vehicleDetailss[x].Seats.ToString("0000");
                                    }
                                    else
                                    {
                                        handle = vehicleDetailss[x].Axles.ToString("00");
                                        vehicleDetailss[x].CombinedAxles.ToString("00");
                                    }
                                    // Gross and old weights use "#,##0", so zero prints as "0",
                                    // while unladen weight uses "#,###", so zero prints as an
                                    // empty string; 12500 prints as "12,500" in both.
                                    string grossWgt = vehicleDetailss[x].GrossWgt.ToString("#,##0");
                                    string oldWeight = vehicleDetailss[x].OldGrossWgt.ToString("#,##0");
                                    string UnldnWeight = vehicleDetailss[x].UnladenWgt.ToString("#,###");
                                    string purchasePrice = StringUtil.amtToString(vehicleDetailss[x].PurchM, true);
                                    string factoryPrice = StringUtil.amtToString(vehicleDetailss[x].FactoryPriceM, true);
                                    string vehfullpymt = StringUtil.amtToString(vehicleDetailss[x].VehFullM, true);

                                    string appVehFee = StringUtil.amtToString(vehicleDetailss[x].IrpFeeM, true);
                                    string totAppVehFee = StringUtil.amtToString(vehicleDetailss[x].TotAppVehFee, true);
                                    string totCreditString = StringUtil.amtToString(vehicleDetailss[x].CreditM, true);
                                    string totExcess = StringUtil.amtToString(vehicleDetailss[x].ExcessCreditM, true);

                                    // Key2 is the vehicle's index in the filtered array, so
                                    // skipped "AXF" vehicles leave gaps in Key2 values, and it
                                    // matches the VehicleInfo row for the same vehicle.
                                    DataRow supinfoRow = suppInfo.NewRow();
                                    supinfoRow["Act"] = vehicleDetailss[x].SrvcType;
                                    supinfoRow["Key1"] = key;
                                    supinfoRow["Key2"] = x;
                                    suppInfo.Rows.Add(supinfoRow);

                                    DataRow vehinfoRow = vehicleInfo.NewRow();

                                    vehinfoRow["VehMake"] = vehicleDetailss[x].BodyStyleInd;
                                    vehinfoRow["ModelYear"] = vehicleDetailss[x].ModelCcYy;
                                    vehinfoRow["AxlesNo"] = handle;
                                    vehinfoRow["GrossVehWeight"] = grossWgt;
                                    vehinfoRow["oldWeight"] = oldWeight;
                                    vehinfoRow["FuelType"] = vehicleDetailss[x].FuelTypeInd;
                                    vehinfoRow["CoFl"] = vehicleDetailss[x].CalrarioFlag;
                                    vehinfoRow["PurchaseDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(vehicleDetailss[x].PurchaseDate));
                                    vehinfoRow["PurchasePrice"] = purchasePrice;
                                    vehinfoRow["FactoryPrice"] = factoryPrice;
                                    vehinfoRow["UnldnWeight"] = UnldnWeight;
                                    vehinfoRow["ApportionVehFee"] = appVehFee;
                                    vehinfoRow["NumVeh"] = "1";
                                    // The total column carries the vehicle's excess credit, while
                                    // the credit column carries its plain credit amount.
                                    vehinfoRow["TotApportionVehFee"] = totExcess;
                                    vehinfoRow["TotalCreadit"] = totCreditString;
                                    // The VIN column receives the same composite
                                    // account-fleet-supplement key as JurCan; the vehicle's actual
                                    // VIN is written to UsdotNo below.
                                    vehinfoRow["VIN"] = transmHeaderDetail.AccountNo + "F" + transmHeaderDetail.FleetNo + "S" + transmHeaderDetail.SupNo + "E" + transmHeaderDetail.FleetExpYear;

                                    // These lookups are optional: without a vehicle supplement, or
                                    // without the vehicle or registrant it points to, UsdotNo and
                                    // UnitNo stay unset in the row.
                                    VehicleSupplementDto vSupp = _vehicleSupplementDao.getVehicleSupplementDetails(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth, transmHeaderDetail.SupNo, vehicleDetailss[x].VehId);
                                    if (vSupp != null)
                                    {
                                        VehicleDto vehUsdot = _vehicleDao.fetchVehicleDetails(vSupp.VehID, vSupp.SeqNo);
                                        if (vehUsdot != null)
                                        {
                                            vehinfoRow["UsdotNo"] = vehUsdot.VIN;
                                        }

                                        RegistrantDto reg = _registrantDao.fetchRegistrantDetails(vSupp.RegId);
                                        if (reg != null)
                                        {
                                            vehinfoRow["UnitNo"] = reg.UnitNo;
                                        }
                                    }

                                    vehinfoRow["Key1"] = key;
                                    vehinfoRow["Key2"] = x;
                                    vehicleInfo.Rows.Add(vehinfoRow);

                                    // Each non-"AXF" vehicle adds its IRP fee, credit and excess
                                    // credit to the header totals.
                                    irpFee = irpFee + vehicleDetailss[x].IrpFeeM;
                                    cred = cred + vehicleDetailss[x].CreditM;
                                    taxedIrpFees = taxedIrpFees + vehicleDetailss[x].ExcessCreditM;

                                }
                            }
                            grandTotal1 = irpFee;
                            // Report-wide totals grow by this header's sums; total_Net accumulates
                            // excess credit, not fees minus credits.
                            total_Net = total_Net + taxedIrpFees;
                            grandTotalApFees = grandTotalApFees + irpFee;
                            totalCredits = totalCredits + cred;
                            totalirpFees = totalirpFees + irpFee;

                            // Queried once per header that reaches this block, using the
                            // jurisdiction display name passed in rather than the query code.
                            Decimal VehApFees = _vehicleFeeDao.fetchTotalFee(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth, transmHeaderDetail.SupNo, new string[] { jurisdictionName }, false);

                            totaldueIrpFees = totaldueIrpFees + VehApFees;
                            DataRow TotalinfoDataRow = TotalInfo.NewRow();
                            // Amounts are formatted by the shared amount helper; TotalAmtDue shows
                            // the header's summed excess credit.
                            TotalinfoDataRow["TotalSuppCount"] = (vehicleDetailss.Length - suppCount).ToString();
                            TotalinfoDataRow["TotalApportionFees"] = StringUtil.amtToString(irpFee, true);
                            TotalinfoDataRow["CreditUsed"] = StringUtil.amtToString(cred, true);
                            TotalinfoDataRow["TotalAmtDue"] = StringUtil.amtToString(taxedIrpFees, true);
                            TotalinfoDataRow["Key1"] = key;
                            TotalInfo.Rows.Add(TotalinfoDataRow);
                            addRowsTagPersisted = true;
                        }

                        // Adds a GrandInfo row with the running totals under the current key, so
                        // headers with fees 100 and 50 produce rows showing 100 and then 150; the
                        // last row holds the report-wide totals.
                        if (addRowsTagPersisted)
                        {
                            DataRow GrandinfoDataRow = GrandInfo.NewRow();
                            GrandinfoDataRow["GrandTotalApportionedFees"] = StringUtil.amtToString(grandTotalApFees, true);
                            GrandinfoDataRow["GrandTotalCredit"] = StringUtil.amtToString(totalCredits, true);
                            GrandinfoDataRow["GrandTotalNet"] = StringUtil.amtToString(total_Net, true);
                            GrandinfoDataRow["Key1"] = key;
                            GrandInfo.Rows.Add(GrandinfoDataRow);
                        }
                    }
                }

                // The folder and file are created only if some header passed the credit check;
                // otherwise reportIdFile stays empty.
                if (addRowsPersisted)
                {
                    reportIdFile = reportOutPath + clsName;

                    // CreateDirectory also creates any missing parent folders in the dated path.
                    if (!System.IO.Directory.Exists(reportOutPath))
                    {
                        System.IO.Directory.CreateDirectory(reportOutPath);
                    }

                    // Exports the filled DataSet as a PDF to reportIdFile through the detail
                    // report template.
                    Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.IRPRefundDetailsReport, reportdataSet, "", "", reportIdFile, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, reportdataSet, null);

                }

            }
            catch (Exception e)
            {
                // Logs the failure and rethrows a new exception whose message carries the method
                // name and the original message, keeping the original as the inner exception.
                Applogger.fatal("Exception in IrpRefundDetails.printRefundDetailsReport()" + e.Message, e);
                throw new Exception("Exception in IrpRefundDetails.printRefundDetailsReport()" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure, so the DataSet is disposed before the method
                // returns or the wrapped exception propagates.
                if (reportdataSet != null)
                    reportdataSet.Dispose();
            }

            Applogger.debug("Exiting IrpRefundDetails.printRefundDetailsReport()");

            // Either the full path of the written PDF or the empty string set before the try
            // block.
            return reportIdFile;
        }

        /// <summary>
        /// Returns the path of the summary PDF, or an empty string when no header qualifies; it
        /// fills only ReportInfo, AccountInfo and FleetInfo, with one fleet row per qualifying
        /// header. tempData behaves as in the detail method, holding the last serialized header or
        /// mileage array.
        /// </summary>
        public string printRefundDetailsSummary(Query query, ref string tempData, string baseJurisName, string jurisdictionName)
        {
            Applogger.debug("Entering IrpRefundDetails.printRefundDetailsSummary()");

            string timeString;
            string reportOutPath;
            string clsName;
            string reportIdFile;
            TransmittalHeaderDetailDto[] transmHeaderDetails = null;
            DataSet reportdataSet = null;
            string phyLine1;
            string phyLine2;
            string phyLine3;
            string phyCity;
            string phyJurisdiction;
            string phyZip;
            string mailLine1;
            string mailLine2;
            string mailLine3;
            string mailCity;
            string mailJurisdiction;
            string mailZip;
            bool addRowsPersisted = false;

            // Month-first timestamp, unlike the day-first timestamp in the detail report, so the
            // two file names sort differently.
            timeString = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
            // Same dated folder layout as the detail report, under a separate summary folder.
            reportOutPath = Constants.ReportFolderPath.IRP.TransmittalsPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/" + "IRPRefundSummaryReport" + "/" + query.Juris + "/";

            clsName = query.Juris + "_" + "RefundSummaryDetails" + "_" + timeString;
            clsName = Constants.AppUtil.getReportFileName(clsName, Constants.CredentialFileSuffix.PDF, "Batch");
            reportIdFile = "";
            tempData = "";
            // Same status selection as the detail report: only the exact setting "Y" selects
            // status 'C', anything else selects 'S'.
            if (Constants.UtilSettings.IsEODAllowedInTransmittalRefundRecap == "Y")
            {
                //EOD ALLOWED
                transmHeaderDetails = _transmittalDao.getHeaderDetailsByJur(query.Juris, 'C');
            }
            else
            {
                //after EOD
                transmHeaderDetails = _transmittalDao.getHeaderDetailsByJur(query.Juris, 'S');
            }
            // Created before the try so the finally block can dispose it; the header fetch above
            // is outside the try and its failures are not wrapped.
            reportdataSet = new DataSet();

            try
            {
                if (transmHeaderDetails.Length > 0)
                {
                    // Loads the same schema as the detail report but fills only the three tables
                    // fetched here.
                    reportdataSet.ReadXmlSchema(Constants.AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                    DataTable ReportInfo = reportdataSet.Tables["ReportInfo"];
                    DataRow ReportInfoRow = ReportInfo.NewRow();
                    DataTable AccountInfo = reportdataSet.Tables["AccountInfo"];
                    DataTable FleetInfo = reportdataSet.Tables["FleetInfo"];

                    //Header
                    ReportInfoRow["Header1"] = "Ministry of Transportation";
                    ReportInfoRow["Header2"] = "Motor Carrier Services";
                    ReportInfoRow["IsBaseJur"] = baseJurisName.Trim();
                    ReportInfoRow["JurName"] = jurisdictionName.Trim();
                    ReportInfoRow["ToDate"] = StringUtil.DateToString(query.ToDate);
                    ReportInfoRow["FromDate"] = StringUtil.DateToString(query.FromDate);

                    ReportInfo.Rows.Add(ReportInfoRow);

                    int key1 = 0;//for relationship mapping of account-fleet-vehicle
                    foreach (TransmittalHeaderDetailDto transmHeaderDetail in transmHeaderDetails)
                    {
                        key1++;
                        // Fleet and vehicle lookups run before the skip checks, so skipped headers
                        // still cost two queries.
                        FleetDto fleet = _fleetDao.fetchFleet(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth);
                        TransmittalVehicleDto[] vehicleDetailss = _transmittalDao.getVehicleDetailsForCurrentSupp(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth, transmHeaderDetail.SupNo, query.Juris);

                        //refund report has to print where credit amount are greater than zero.
                        if (!vehicleDetailss.Any(a => a.ExcessCreditM != Decimal.Zero))
                        {
                            continue;
                        }
                        // Minimum total excess credit applies only to "SK" (10) and "NB" (100);
                        // e.g. "NB" credits 60 and 30 sum to 90 and skip the header, while other
                        // jurisdictions have no minimum.
                        if ((query.Juris == "SK" && vehicleDetailss.Sum(a => a.ExcessCreditM) < 10) ||
                            (query.Juris == "NB" && vehicleDetailss.Sum(a => a.ExcessCreditM) < 100))
                        {
                            continue;
                        }

                        // Set once any header passes both checks, enabling the export below.
                        addRowsPersisted = true;

                        //formating the address
                        phyLine1 = transmHeaderDetail.PhyAddrLineOne.ToString();
                        // When address line two is blank after trimming, the city line moves up
                        // into line two; Trim throws if line two is null, which the catch block
                        // then wraps.
                        phyCity = transmHeaderDetail.PhyAddrCity;
                        phyJurisdiction = transmHeaderDetail.PhyAddrJur;
                        phyZip = Constants.AppUtil.convertZipCode(transmHeaderDetail.PhyAddrZip, transmHeaderDetail.PhyAddrJur);
                        phyLine3 = phyCity + ", " + phyJurisdiction + " " + phyZip;
                        if (transmHeaderDetail.PhyAddrLineTwo.Trim().Length <= 0)
                        {
                            phyLine2 = phyLine3;
                            phyLine3 = "";
                        }
                        else
                        {
                            phyLine2 = transmHeaderDetail.PhyAddrLineTwo;
                        }

                        mailLine1 = transmHeaderDetail.MailAddrLineOne.ToString();
                        mailCity = transmHeaderDetail.MailAddrCity;
                        mailJurisdiction = transmHeaderDetail.MailAddrJur;
                        mailZip = Constants.AppUtil.convertZipCode(transmHeaderDetail.MailAddrZip, transmHeaderDetail.MailAddrJur);
                        mailLine3 = phyCity + ", " + phyJurisdiction + " " + phyZip;
                        if (transmHeaderDetail.MailAddrLineTwo.Trim().Length <= 0)
                        {
                            mailLine2 = mailLine3;
                            mailLine3 = "";
                        }
                        else
                        {
                            mailLine2 = transmHeaderDetail.MailAddrLineTwo;
                        }

                        // Overwrites the caller's tempData with the serialized header.
                        tempData = SerializationUtil.InvokeMethods(transmHeaderDetail);

                        // The account number is converted to Int64 for the lookup; the result is
                        // dereferenced for AcRin below, so a missing account makes the method
                        // throw.
                        AccountDto act = _accountDao.fetchAccount(Convert.ToInt64(transmHeaderDetail.AccountNo));

                        DataRow AccountinfoDataRow = AccountInfo.NewRow();
                        // Same account row layout as the detail report: semicolons in the DBA name
                        // become spaces, and address line three joins city, jurisdiction and zip
                        // with spaces.
                        AccountinfoDataRow["DBAName"] = transmHeaderDetail.FlDbaName.ToString().Replace(";", " ");
                        AccountinfoDataRow["PhAddr1"] = transmHeaderDetail.PhyAddrLineOne.ToString();
                        AccountinfoDataRow["PhAddr2"] = transmHeaderDetail.PhyAddrLineTwo.Trim() != null ? transmHeaderDetail.PhyAddrLineTwo.Trim() : Constants.STRING_EMPTY;
                        AccountinfoDataRow["PhAddr3"] = transmHeaderDetail.PhyAddrCity + Constants.STRING_SPACE + transmHeaderDetail.PhyAddrJur + Constants.STRING_SPACE + Constants.AppUtil.convertZipCode(transmHeaderDetail.PhyAddrZip, transmHeaderDetail.PhyAddrJur);
                        AccountinfoDataRow["MailingAddr1"] = transmHeaderDetail.MailAddrLineOne.ToString();
                        AccountinfoDataRow["MailingAddr2"] = transmHeaderDetail.MailAddrLineTwo.Trim() != null ? transmHeaderDetail.MailAddrLineTwo.Trim() : Constants.STRING_EMPTY;
                        AccountinfoDataRow["MailingAddr3"] = transmHeaderDetail.MailAddrCity + Constants.STRING_SPACE + transmHeaderDetail.MailAddrJur + Constants.STRING_SPACE + Constants.AppUtil.convertZipCode(transmHeaderDetail.MailAddrZip, transmHeaderDetail.MailAddrJur);
                        AccountinfoDataRow["AccountInfoCan"] = transmHeaderDetail.AccountNo.ToString();
                        AccountinfoDataRow["Key1"] = key1;
                        AccountInfo.Rows.Add(AccountinfoDataRow);

                        // Taken from the header without the "SHP" recount done in the detail
                        // report.
                        int noOfMonths = Convert.ToInt32(transmHeaderDetail.NoOfMonth);
                        SupplementDto supplement = _supplementDao.getSupplement(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth, transmHeaderDetail.SupNo);

                        DataRow FleetinfoRow = FleetInfo.NewRow();
                        FleetinfoRow["RegName"] = fleet.RegistrantName;
                        FleetinfoRow["FleetNo"] = transmHeaderDetail.FleetNo.ToString("000");
                        FleetinfoRow["SuppNo"] = transmHeaderDetail.SupNo.ToString();
                        FleetinfoRow["OperationalDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(transmHeaderDetail.PaidDate));
                        // Expiry date as day/month/year, with the day part from
                        // getNoOfDaysForMonth for the expiry month and year and the month padded
                        // to two digits.
                        FleetinfoRow["FleetExpDt"] = Constants.AppUtil.getNoOfDaysForMonth(transmHeaderDetail.FleetExpMonth, transmHeaderDetail.FleetExpYear).ToString() + "/" + transmHeaderDetail.FleetExpMonth.ToString("00") + "/" + transmHeaderDetail.FleetExpYear.ToString();
                        FleetinfoRow["contactName"] = fleet.ContactName;
                        FleetinfoRow["FlRin"] = act.AcRin.ToString();
                        // Phone and fax are turned into strings before formatting, so the fleet
                        // record must supply both.
                        FleetinfoRow["PhoneNumber"] = Constants.AppUtil.convertPhoneNo(fleet.PhoneNumber.ToString());
                        FleetinfoRow["FaxNo"] = Constants.AppUtil.convertPhoneNo(fleet.FaxNo.ToString());
                        FleetinfoRow["SuppEffDate"] = supplement != null ? StringUtil.DateToString(supplement.SuppEffDate) : Constants.STRING_EMPTY;

                        Decimal VehApFees;
                        // Fetched by the header's own jurisdiction and used here only to refresh
                        // tempData.
                        TransmittalMileageDto[] prevMileageDetails1
                        = _transmittalDao.getMileageDetailsForCurrentSupp(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth, transmHeaderDetail.SupNo, transmHeaderDetail.Juris);

                        tempData = SerializationUtil.InvokeMethods(prevMileageDetails1);

                        // Stays 0.0 only if the vehicle array is empty, which the nonzero check
                        // above already rules out.
                        Decimal total_Due = 0.0M;

                        if (vehicleDetailss.Length > 0)
                        {
                            // Sums every vehicle's excess credit, negatives included, so -5 and 3
                            // give -2.
                            total_Due = vehicleDetailss.Sum(a => a.ExcessCreditM);
                            VehApFees = _vehicleFeeDao.fetchTotalFee(transmHeaderDetail.AccountNo, transmHeaderDetail.FleetNo, transmHeaderDetail.FleetExpYear, transmHeaderDetail.FleetExpMonth, transmHeaderDetail.SupNo, new string[] { jurisdictionName }, false);
                        }

                        // Printed as "$" plus two decimals, e.g. 12.5 becomes "$12.50" and -2
                        // becomes "$-2.00".
                        FleetinfoRow["TotalDistance"] = "$" + total_Due.ToString("0.00");
                        // Key1 ties this fleet row to the account row built for the same header.
                        FleetinfoRow["Key1"] = key1;
                        FleetInfo.Rows.Add(FleetinfoRow);

                    }
                }

                // The file is written only if some header passed both skip checks; otherwise
                // reportIdFile stays empty.
                if (addRowsPersisted)
                {
                    reportIdFile = reportOutPath + clsName;

                    if (!System.IO.Directory.Exists(reportOutPath))
                    {
                        System.IO.Directory.CreateDirectory(reportOutPath);
                    }

                    // Exports the filled DataSet as a PDF to reportIdFile through the summary
                    // report template.
                    Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.IRPRefundSummeryReport, reportdataSet, "", "", reportIdFile, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, reportdataSet, null);

                }
            }
            catch (Exception e)
            {
                // Logs and rethrows a new exception prefixed with the method name, keeping the
                // original as the inner exception.
                Applogger.fatal("Exception in IrpRefundDetails.printRefundDetailsSummary()" + e.Message, e);
                throw new Exception("Exception in IrpRefundDetails.printRefundDetailsSummary()" + e.Message, e);
            }
            finally
            {
                // Disposes the DataSet whether the export succeeded or an exception is
                // propagating.
                if (reportdataSet != null)
                    reportdataSet.Dispose();
            }

            Applogger.debug("Exiting IrpRefundDetails.printRefundDetailsSummary()");

            // Either the full path of the written summary PDF or an empty string.
            return reportIdFile;
        }

    }
}
