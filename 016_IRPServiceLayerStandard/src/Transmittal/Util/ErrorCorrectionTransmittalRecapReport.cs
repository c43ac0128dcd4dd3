/*
 * Builds an error-correction transmittal recap PDF for one jurisdiction. Header rows fetched by
 * jurisdiction drive a loop that loads supplement, correction, fleet, mileage and vehicle data for
 * each supplement through the injected DAOs. The loop writes that data into tables of a
 * schema-defined DataSet. Every row written for one header carries the same Key1 counter, which
 * ties the account, fleet, invoice, distance and vehicle tables together. The filled DataSet is
 * exported to a dated folder and its path returned, or an empty string when no headers exist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using IRPDataLayer;

namespace IRPServiceLayer.Standard.Transmittal.Util
{
    public class ErrorCorrectionTransmittalRecapReport
    {
        private readonly FleetDao _fleetDao;
        private readonly SupplementDao _supplementDao;
        private readonly TransmittalDao _transmittalDao;
        private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao;
        private readonly CorrectionDao _correctionDao = null;
        private readonly CorrectionOriginalMileageDao _correctionOriginalMileageDao = null;
        AppLogger Applogger = new AppLogger(typeof(ErrorCorrectionTransmittalRecapReport));
        /// <summary>
        /// TransmittalsRecapReport - Parameterized Constructor
        /// </summary>
        /// <param name="transmittalDao"></param>
        public ErrorCorrectionTransmittalRecapReport(FleetDao fleetDao, SupplementDao supplementDao, TransmittalDao transmittalDao, CorrectionDao correctionDao, CorrectionOriginalMileageDao correctionOriginalMileageDao, CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao)
        {
            // Each DAO is stored as passed, without null checks. A null one only surfaces as a
            // NullReferenceException inside printTransmittalsRecapReport, where the catch block
            // wraps it.
            _supplementDao = supplementDao;
            _fleetDao = fleetDao;
            _transmittalDao = transmittalDao;
            _correctionDao = correctionDao;
            _correctionOriginalMileageDao = correctionOriginalMileageDao;
            _correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
        }

        /// <summary>
        /// These are instance-level running totals. totalFee is reset at the start of each header
        /// and sums per-vehicle fee differences. totalTotalCredit is not reset by any method here,
        /// so it keeps adding vehicle credits across every call made on the same instance.
        /// </summary>
        decimal totalFee = 0.0m;
        decimal totalTotalCredit = 0.0m;

        #region printTransmittalsRecapReport2
        /// <summary>
        /// printTransmittalsRecapReport
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public string printTransmittalsRecapReport2(Query query, ref string tempData)
        {
            throw new Exception("Not Implemented");
        }
        #endregion


        #region printTransmittalsRecapReport
        /// <summary>
        /// printTransmittalsRecapReport
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public string printTransmittalsRecapReport(Query query, ref string tempData, string baseJurisName, string jurisdictionName)
        {
            Applogger.debug("Entering ErrorCorrectionTransmittalRecapReport.printTransmittalsRecapReport()");
            String srcPath = "";
            String localPath = string.Empty;
            // tempData is cleared before any work, so a call that finds no vehicles, or fails
            // before the vehicle loop, leaves it empty. Otherwise it ends up holding the
            // serialized form of the last vehicle processed.
            tempData = "";
            try
            {

                #region Variables
                String rptPath = String.Empty;
                String tempFilePath = String.Empty;

                // The timestamp down to the second goes into the file name, so two runs for the
                // same jurisdiction within the same second target the same file.
                String dateval = System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                // The folder layout is transmittals root, today's date, abbreviated month name of
                // query.ToDate, ECTransmittalRecap, then the jurisdiction. The month name comes
                // from the current culture.
                localPath = ReportFolderPath.IRP.TransmittalsPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + query.ToDate.ToString("MMM") + "/ECTransmittalRecap/" + query.Juris + "/";
                String fileName = query.Juris + "_ErrorCorrectionTransmittalRecapReport_" + dateval + CredentialFileSuffix.PDF;

                tempData = "";

                TransmittalHeaderDetailDto[] headerDto = null;
                TransmittalMileageDto[] transmittalMDto = null;
                TransmittalVehicleDto[] transmittalVDto = null;
                Dictionary<string, string> mileageTypes = new Dictionary<string, string>();
                #endregion

                // Headers are selected by jurisdiction and the 'E' type code, the same code
                // IRPNotice passes when it totals its error-correction amount. Each header stands
                // for one supplement of one fleet.
                headerDto = _transmittalDao.getHeaderDetailsByJur(query.Juris, 'E');

                String phyLineOne = "";
                String phyLineTwo = "";
                String phyLineThree = "";
                String physCity = "";
                String PhysJur = "";
                String PhysZip = "";

                String mailLineOne = "";
                String mailLineTwo = "";
                String mailLineThree = "";
                String mailcity = "";
                String mailJur = "";
                String mailZip = "";
                int iCountForAccountArray = 0;
                // With no headers, no DataSet is built and no file is written; the method falls
                // through and returns an empty path.
                if (headerDto.Length > 0)
                {
                    DataSet firstDs = new DataSet();
                    // Every table and column name used below must exist in this XSD. A missing one
                    // makes the lookups fail, and the catch block turns that into the wrapped
                    // exception.
                    firstDs.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                    // ReportInfo gets exactly one row per report, holding the headings, the two
                    // trimmed jurisdiction names and the query's date range.
                    DataTable dtReportInfo = firstDs.Tables["ReportInfo"];
                    DataRow rowReportInfo = dtReportInfo.NewRow();
                    rowReportInfo["Header1"] = "Ministry of Transportation";
                    rowReportInfo["Header2"] = "Motor Carrier Services";
                    rowReportInfo["IsBaseJur"] = baseJurisName.Trim();
                    rowReportInfo["JurName"] = jurisdictionName.Trim();
                    rowReportInfo["ToDate"] = StringUtil.DateToString(query.ToDate);
                    rowReportInfo["FromDate"] = StringUtil.DateToString(query.FromDate);
        
                    dtReportInfo.Rows.Add(rowReportInfo);

                    DataTable accounts = firstDs.Tables["AccountInfo"];
                    DataTable fleets = firstDs.Tables["FleetInfo"];
                    DataTable vehicle = firstDs.Tables["VehicleInfo"];
                    DataTable distance = firstDs.Tables["JurInfo"];
                    DataTable invoice = firstDs.Tables["InvoiceInfo"];
                    DataTable supplement = firstDs.Tables["SuppInfo"];

                    // The counter is incremented first, so the first header gets Key1 = 1, the
                    // second Key1 = 2, and so on. Every account, fleet, invoice, distance and
                    // vehicle row added in this pass uses that value.
                    for (int i = 0; headerDto != null && i < headerDto.Length; i++)
                    {
                        iCountForAccountArray++;
                        // The header's supplement record is fetched for its UId, which is the key
                        // the correction lookup needs.
                        SupplementDto des = _supplementDao.getSupplement(headerDto[i].AccountNo, headerDto[i].FleetNo, headerDto[i].FleetExpYear, headerDto[i].FleetExpMonth, headerDto[i].SupNo);

                        // crctDto is null when this supplement has no correction record. It later
                        // decides whether distance rows show original or current mileage.
                        CorrectionDto crctDto = _correctionDao.get(des.AccountNbr, des.FltNbr, des.FltExpCcYy, des.FltExpMm, des.UId);
                        SupplementDto originalSuppDto = null;

                        if (crctDto != null)
                        {
                            originalSuppDto = _supplementDao.getSupplement(des.AccountNbr, des.FltNbr, des.FltExpCcYy, des.FltExpMm, crctDto.SuppNo);
                        }
                        // totalFee restarts at zero for each header, so after the vehicle loop it
                        // holds only this header's sum of fee differences.
                        totalFee = 0.0m;
                        transmittalMDto = _transmittalDao.getMileageDetailsForCurrentSupp(headerDto[i].AccountNo, headerDto[i].FleetNo, headerDto[i].FleetExpYear, headerDto[i].FleetExpMonth, headerDto[i].SupNo, query.Juris);
                        phyLineOne = headerDto[i].PhyAddrLineOne.ToString();
                        physCity = headerDto[i].PhyAddrCity;
                        PhysJur = headerDto[i].PhyAddrJur;
                        PhysZip = AppUtil.convertZipCode(headerDto[i].PhyAddrZip, PhysJur);
                        phyLineThree = physCity + ", " + PhysJur + " " + PhysZip;
                        // When physical line two is blank, the city, jurisdiction and zip line
                        // moves up into line two and line three is emptied, so the printed address
                        // has no gap.
                        if (headerDto[i].PhyAddrLineTwo.Trim().Length != 0)
                        {
                            phyLineTwo = headerDto[i].PhyAddrLineTwo;
                        }
                        else
                        {
                            phyLineTwo = phyLineThree;
                            phyLineThree = "";
                        }
                        //Mail Addr
                        mailLineOne = headerDto[i].MailAddrLineOne.ToString();
                        mailcity = headerDto[i].MailAddrCity;
                        mailJur = headerDto[i].MailAddrJur;
                        mailZip = AppUtil.convertZipCode(headerDto[i].MailAddrZip, mailJur);
                        // The comma is added only when a city is present. A blank city with
                        // jurisdiction XX and zip 12345 gives "XX 12345" rather than ", XX 12345".
                        if (StringUtil.isNotBlank(mailcity))
                        {
                            mailcity += ", ";
                        }
                        mailLineThree = mailcity + mailJur + " " + mailZip;
                        // The mailing address follows the same shift-up rule as the physical
                        // address.
                        if (headerDto[i].MailAddrLineTwo.Trim().Length != 0)
                        {
                            mailLineTwo = headerDto[i].MailAddrLineTwo;
                        }
                        else
                        {
                            mailLineTwo = mailLineThree;
                            mailLineThree = "";
                        }
                        String regname = "";
                        if (headerDto[i].RegistrantName == null)
                            regname = "";
                        else
                            regname = headerDto[i].RegistrantName.ToString();
                        // The fleet record supplies the registrant name written to the fleet row.
                        FleetDto fleetdto = _fleetDao.fetchFleetDto(headerDto[i].AccountNo, headerDto[i].FleetNo, headerDto[i].FleetExpYear, headerDto[i].FleetExpMonth);

                        #region populate account tables
                        DataRow dr1 = accounts.NewRow();

                        dr1["DBAName"] = headerDto[i].FlDbaName.ToString();
                        dr1["PhAddr1"] = phyLineOne;
                        dr1["PhAddr2"] = phyLineTwo;
                        dr1["PhAddr3"] = phyLineThree;
                        dr1["MailingAddr1"] = mailLineOne;
                        dr1["MailingAddr2"] = mailLineTwo;
                        dr1["MailingAddr3"] = mailLineThree;
                        dr1["AccountInfoCan"] = headerDto[i].AccountNo.ToString();
                        dr1["Key1"] = iCountForAccountArray;
                        accounts.Rows.Add(dr1);
                        #endregion
                        #region populate fleets tables
                        DataRow dr2 = fleets.NewRow();
                        dr2["RegName"] = fleetdto.RegistrantName;
                        // Fleet and supplement numbers are zero-padded to three digits, so fleet 5
                        // prints as "005". The expiry shows the two-digit month, a slash, then the
                        // year.
                        dr2["FleetNo"] = headerDto[i].FleetNo.ToString("000");
                        dr2["FleetExpDt"] = headerDto[i].FleetExpMonth.ToString("00") + "/" +
                                                        headerDto[i].FleetExpYear.ToString();
                        dr2["SuppNo"] = headerDto[i].SupNo.ToString("000");
                        dr2["RegMTH"] = headerDto[i].NoOfMonth.ToString();
                        dr2["SuppType"] = headerDto[i].SupType.ToString();
                        dr2["CarrierType"] = headerDto[i].CarrierType.ToString();
                        dr2["Key1"] = iCountForAccountArray;
                        fleets.Rows.Add(dr2);
                        #endregion

                        DataRow invoiceRow = invoice.NewRow();
                        // The paid date string is parsed to a nullable DateTime and formatted back
                        // into the report's date format. One invoice row is added per header.
                        DateTime? dtPaidDate = StringUtil.ConvertToDateTime(headerDto[i].PaidDate);
                        invoiceRow["PaidDate"] = StringUtil.DateToString(dtPaidDate);
                        invoiceRow["Key1"] = iCountForAccountArray;

                        invoice.Rows.Add(invoiceRow);

                        #region Mileage Datatable
                        // Only mileage rows whose Juris and DetailJuris both equal the queried
                        // jurisdiction become distance rows; all other rows are skipped.
                        for (int mil = 0; mil < transmittalMDto.Length; mil++)
                        {
                            if (transmittalMDto[mil].Juris == query.Juris && transmittalMDto[mil].DetailJuris == query.Juris)
                            {

                                // The mileage row's own supplement supplies the UId that, with the
                                // detail jurisdiction, keys the correction-original mileage
                                // lookup.
                                SupplementDto originalSuppDtoFromMileage = _supplementDao.getSupplement(transmittalMDto[mil].AccountNo, transmittalMDto[mil].FleetNo, transmittalMDto[mil].FleetExpYear, transmittalMDto[mil].FleetExpMonth, transmittalMDto[mil].SupNo);
                                CorrectionMileageDto originalMileageDto = _correctionOriginalMileageDao.get(transmittalMDto[mil].AccountNo, transmittalMDto[mil].FleetNo, transmittalMDto[mil].FleetExpYear, transmittalMDto[mil].FleetExpMonth, originalSuppDtoFromMileage.UId, transmittalMDto[mil].DetailJuris);
                                // When no original mileage exists, the defaults are type "NA",
                                // distance 0 and percentage 0. A mileage type code missing from
                                // FullName yields an empty string instead.
                                String distanceType = "NA";
                                long distance1 = 0;
                                decimal percent = 0;
                                if (originalMileageDto != null)
                                {
                                    distanceType = MileageTypesForTransmittal.FullName.ContainsKey(originalMileageDto.MileageType.Trim()) ? MileageTypesForTransmittal.FullName[originalMileageDto.MileageType.Trim()] : "";
                                    distance1 = originalMileageDto.MileageNumber;
                                    percent = originalMileageDto.MileagePercentage;
                                }
                                // For a Vehicle correction, the original-side values are replaced
                                // with the current detail values, so both sides of such a row
                                // match.
                                if (crctDto != null && StringUtil.equalsIgnoreCase(crctDto.getOperationType(), ErrorCorrectionModule.Vehicle))
                                {
                                    distanceType = MileageTypesForTransmittal.FullName.ContainsKey(transmittalMDto[mil].DetailMileageType.Trim()) ? MileageTypesForTransmittal.FullName[transmittalMDto[mil].DetailMileageType.Trim()] : "";
                                    // Convert.ToInt32 throws if the mileage is outside int range,
                                    // which aborts the whole report through the catch block.
                                    distance1 = Convert.ToInt32(transmittalMDto[mil].DetailMileage);
                                    percent = transmittalMDto[mil].DetailPercent;
                                }
                                DataRow drd = distance.NewRow();
                                drd["ActEstm"] = distanceType;
                                drd["Distance"] = StringUtil.numberToString(Convert.ToInt32(distance1));
                                // Percentages print with five decimals, so 0.25 becomes "0.25000".
                                drd["MlgPer"] = percent.ToString("0.00000");
                                // DistanceType, AdjuDist and AdjuPer always carry the current
                                // transmittal detail values. They form the adjusted side next to
                                // ActEstm, Distance and MlgPer.
                                drd["DistanceType"] = (MileageTypesForTransmittal.FullName.ContainsKey(transmittalMDto[mil].DetailMileageType.Trim()) ? MileageTypesForTransmittal.FullName[transmittalMDto[mil].DetailMileageType.Trim()] : "");
                                drd["AdjuDist"] = StringUtil.numberToString(Convert.ToInt32(transmittalMDto[mil].DetailMileage));
                                drd["AdjuPer"] = transmittalMDto[mil].DetailPercent.ToString("0.00000");
                                // JurCan concatenates account, fleet, supplement and expiry year
                                // without padding. For example, account 123, fleet 4 and
                                // supplement 2 give "123F4S2E" followed by the year.
                                drd["JurCan"] = headerDto[i].AccountNo.ToString() + "F" + headerDto[i].FleetNo.ToString() + "S" + headerDto[i].SupNo.ToString() + "E" + headerDto[i].FleetExpYear.ToString();
                                drd["Key1"] = iCountForAccountArray;
                                distance.Rows.Add(drd);
                            }
                        }

                        #endregion

                        // Vehicle details are read for the same supplement and jurisdiction as the
                        // mileage details.
                        transmittalVDto = _transmittalDao.getVehicleDetailsForCurrentSupp(headerDto[i].AccountNo, headerDto[i].FleetNo, headerDto[i].FleetExpYear, headerDto[i].FleetExpMonth, headerDto[i].SupNo, query.Juris);
                        int countForVehicle = 1;

                        #region Vehicle Datatable

                        for (int veh = 0; veh < transmittalVDto.Length; veh++)
                        {
                            // j is the vehicle's 1-based position within this supplement and is
                            // printed as NumVeh, so the first vehicle shows "1".
                            int j = veh;
                            j++;
                            String vehNumber = "";
                            // tempData is overwritten on every vehicle, so only the last vehicle's
                            // serialization reaches the caller.
                            tempData = SerializationUtil.InvokeMethods(transmittalVDto[veh]);

                            // For body style "BS" the two-digit count comes from seats; for every
                            // other style it comes from axles, so 3 axles print as "03".
                            if (transmittalVDto[veh].BodyStyleInd == "BS")
                            {
                                vehNumber = transmittalVDto[veh].Seats.ToString("00");
                            }
                            else
                            {
                                vehNumber = transmittalVDto[veh].Axles.ToString("00");
                            }
                            // The two weight formats differ on zero: "#,##0" prints "0" while
                            // "#,###" prints an empty string. A weight of 12500 prints as "12,500"
                            // with either.
                            String grossVehicleWeight = transmittalVDto[veh].GrossWgt.ToString("#,##0");
                            String unLoadedwgt = transmittalVDto[veh].UnladenWgt.ToString("#,###");
                            String pp = StringUtil.amtToString(transmittalVDto[veh].PurchM, true);
                            String fp = StringUtil.amtToString(transmittalVDto[veh].FactoryPriceM, true);
                            String vfee = StringUtil.amtToString(transmittalVDto[veh].VehFullM, true);
                            String irpfee = StringUtil.amtToString(transmittalVDto[veh].IrpFeeM, true);
                            String tot = StringUtil.amtToString(transmittalVDto[veh].TotAppVehFee, true);
                            String credit = StringUtil.amtToString(transmittalVDto[veh].CreditM, true);
                            String vehTy = transmittalVDto[veh].BodyStyleInd;
                            // The vehicle's own supplement provides the UId and supplement number
                            // for the original fee lookup, which is matched by vehicle id and
                            // jurisdiction.
                            SupplementDto ori = _supplementDao.getSupplement(transmittalVDto[veh].AccountNo, transmittalVDto[veh].FleetNo, transmittalVDto[veh].FleetExpYear, transmittalVDto[veh].FleetExpMonth, transmittalVDto[veh].SupNo);

                            CorrectionVehicleFeeDto originalVehicleFeeDto = _correctionOriginalVehicleFeeDao.get(ori.AccountNbr, ori.FltNbr, ori.FltExpCcYy, ori.FltExpMm, ori.UId, ori.SuppNbr, transmittalVDto[veh].VehId, transmittalVDto[veh].Juris);
                            // Net fee is IRP fee minus credit for both current and original
                            // records, with 0 on the original side when no record exists. For
                            // example, current 500.00 - 100.00 = 400.00 and original 350.00 -
                            // 50.00 = 300.00, so a difference of 100.00 is added to totalFee.
                            decimal totalApprotionedVehFee = transmittalVDto[veh].IrpFeeM - transmittalVDto[veh].CreditM;
                            decimal totalOriginalApportionVehFee = 0.0m;
                            if (originalVehicleFeeDto != null)
                            {
                                totalOriginalApportionVehFee = originalVehicleFeeDto.IrpFeeM - originalVehicleFeeDto.CreditM;
                            }

                            decimal difference = totalApprotionedVehFee - totalOriginalApportionVehFee;
                            totalFee = totalFee + difference;
                            countForVehicle++;
                            totalTotalCredit = totalTotalCredit + transmittalVDto[veh].CreditM;
                            #region Fill Datarow
                            DataRow drVeh = vehicle.NewRow();
                            drVeh["BodyType"] = transmittalVDto[veh].SrvcType;
                            drVeh["VehType"] = transmittalVDto[veh].BodyStyleInd;
                            drVeh["ModelYear"] = transmittalVDto[veh].ModelCcYy;
                            drVeh["AxlesNo"] = vehNumber;
                            drVeh["GrossVehWeight"] = grossVehicleWeight;
                            drVeh["UnldnWeight"] = unLoadedwgt;
                            drVeh["FuelType"] = transmittalVDto[veh].FuelTypeInd;
                            drVeh["CoFl"] = transmittalVDto[veh].CalrarioFlag;
                            drVeh["PurchaseDate"] = StringUtil.DateToString(
                                StringUtil.ConvertToDateTime(transmittalVDto[veh].PurchaseDate));
                            drVeh["PurchasePrice"] = pp;
                            drVeh["FactoryPrice"] = fp;
                            drVeh["NumVeh"] = j.ToString();
                            // ApportionVehFee receives the current net fee and the TotalCreadit
                            // column receives the original net fee. TotApportionVehFee shows the
                            // stored TotAppVehFee.
                            drVeh["ApportionVehFee"] = StringUtil.amtToString(totalApprotionedVehFee, true);
                            drVeh["TotalCreadit"] = StringUtil.amtToString(totalOriginalApportionVehFee, true);
                            drVeh["TotApportionVehFee"] = tot;
                            drVeh["Key1"] = iCountForAccountArray;
                            vehicle.Rows.Add(drVeh);
                            #endregion
                        }
                        #endregion
                        
                    }
                    // The export runs once, after all headers are processed, and the target folder
                    // is created if it does not yet exist.
                    srcPath = localPath + fileName;
                    if (!System.IO.Directory.Exists(localPath))
                    {
                        System.IO.Directory.CreateDirectory(localPath);
                    }

                    // The filled DataSet goes to the report export, which writes the PDF to
                    // srcPath; the DataSet is disposed afterwards.
                    AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.EcTransmittalRecap, firstDs, "", "", srcPath, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, firstDs, null);
                    firstDs?.Dispose();
                }
                else
                {
                    srcPath = "";
                }

            }
            catch (Exception ex)
            {
                // Failures are logged as fatal and rethrown wrapped, with the original as the
                // inner exception, so the caller never receives a path.
                Applogger.fatal("Exception in ErrorCorrectionTransmittalRecapReport.printTransmittalsRecapReport():" + ex.Message, ex);
                throw new Exception("Exception in ErrorCorrectionTransmittalRecapReport.printTransmittalsRecapReport():" + ex.Message, ex);
            }
            Applogger.debug("Exiting ErrorCorrectionTransmittalRecapReport.printTransmittalsRecapReport()");
            return srcPath;
        }
        #endregion

        #region printTransmittalRecapReportNew
        /// <summary>
        /// printTransmittalsRecapReport
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public string printTransmittalRecapReportNew(Query query, ref string tempData)
        {
            throw new Exception("Not Implemented");
        }
        #endregion
    }
}
