/*
 * Builds the quarterly lien and stop-title correspondence PDFs for one fleet supplement by filling
 * the tables of a DataSet shaped by a Crystal Reports XSD schema and exporting them to disk. Each
 * letter method loads the fleet into the shared _fleetDto field, resolves the account's mailing or
 * physical address, writes AccountInfo, FleetInfo, ReportInfo and, where used, FeesInfoProd or
 * VehicleInfo rows, then exports through generateGeneralReport or directly. The quarterly lien
 * notice and the stop title order each run two passes over one DataSet, exporting once per
 * recipient and calling ds.Clear() before the second copy. The quarterly lien notice finishes by
 * calling generateStopTitleOrder, which refetches the same fleet and overwrites _fleetDto. Output
 * lands in a dated Correspondence folder under the suspension-file root, which is created on
 * demand.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Produces the carrier copy and the register-of-deeds copy of the quarterly lien notice
        /// and then the stop title order for the same supplement, passing vehicleCount through so
        /// the stop title order can add its vehicles. Returns the path of the register copy,
        /// because fileName is overwritten on the second pass. The stop title order paths are not
        /// returned. Any failure, including one from generateStopTitleOrder, is logged and rethrown
        /// wrapped, so a stop-title error arrives with two nested message prefixes.
        /// </summary>
        public string generateNoticeOfQuarterlyLienLetter(SupplementDto supDtos, SessionContext context, DateTime runDate, ref int vehicleCount, string SuspensionCd)
        {
            logger.debug("Entering GenerateReport.generateNoticeOfQuarterlyLienLetter()");
            // The XSD supplies every table looked up by name below. A table missing from the
            // schema makes ds.Tables[...] return null, and the following NewRow call then throws.
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string fileName = "";
            try
            {
                List<Utility.Standard.Dto.Enterprise.McsPaymentPlanDto> paymentPlanDtos = new List<Utility.Standard.Dto.Enterprise.McsPaymentPlanDto>();
                // _fleetDto is a class-level field shared with the other report methods, and every
                // later read in this method depends on this fetch.
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);
                //fetch fee
                VehicleFeeDto[] fees = _vehicleFeeDao.getVehiclesFees(supDtos.AccountNbr, supDtos.FltNbr,
                supDtos.FltExpCcYy, supDtos.FltExpMm, supDtos.SuppNbr);

                // All totals start at zero. totalStopTitOrdFee is not changed in this method, so
                // it adds nothing to totalDue and is printed as zero in the OtherAdminFees column.
                Decimal totalDue = 0, totalAdminFee = 0, otherAdminFees = 0, totalStopTitOrdFee = 0, amtPaid = 0, localJurisdictionFee = 0, nonLocalJurisdictionFee = 0;

                string name = "NoticeOfQuarterlyLienForCarrier_";
                string name1 = "NoticeOfQuarterlyLienForRegister_";

                string fileName1 = name;

                DataTable dtAccountInfo = ds.Tables["AccountInfo"];
                DataTable dtTearSuspension = ds.Tables["TearSuspension"];
                DataRow dRowTearSuspension = dtTearSuspension.NewRow();
                DataTable dtFleetInfo = ds.Tables["FleetInfo"];
                DataTable dtReport = ds.Tables["ReportInfo"];
                DataTable dtFees = ds.Tables["FeesInfoProd"];

                // amtPaid takes the first plan's AmountDue and falls back to 0 when the list has
                // no entries. otherAdminFees sums AmountDue over every plan whose status is not
                // "P".
                amtPaid = paymentPlanDtos.FirstOrDefault()?.AmountDue ?? 0;
                otherAdminFees = paymentPlanDtos.Where(x => x.getPayPlanStatus() != "P").Sum(y => y.AmountDue);

                //fee calculation
                foreach (VehicleFeeDto fee in fees)
                {
                    // Fee rows for the base jurisdiction add their net amount (IrpFeeM minus
                    // CreditM) to nonLocalJurisdictionFee. Rows for other jurisdictions count only
                    // on an "AJU" supplement and go to localJurisdictionFee. For example, a
                    // base-jurisdiction row with a fee of 500 and a credit of 100 adds 400.
                    if (fee.getJur() == utilSettings.BaseJuris)
                        nonLocalJurisdictionFee += fee.IrpFeeM - fee.CreditM;
                    else if (StringUtil.equalsIgnoreCase(supDtos.SuppTypeInd, "AJU"))
                        localJurisdictionFee += fee.IrpFeeM - fee.CreditM;
                }

                //Repository from which amount has to be picked up
                List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos = _cdSrvcFeeTypeDao.getCdSrvcFeeTypeDtoList();

                // First() throws InvalidOperationException when no QTRPTY row exists. The outer
                // catch then logs that error and rethrows it wrapped, so no letters are produced.
                CdSrvcFeeTypeDto cdSrvcFeeTypeDto = cdSrvcFeeTypeDtos.Where(p => p.SrvcFeeType == "QTRPTY").First();
                if (cdSrvcFeeTypeDto != null)
                {
                    // SrvcFeeAmt is treated as a percentage of the base-jurisdiction net fee. For
                    // example, 400 × 5 / 100 gives an admin fee of 20.
                    totalAdminFee = nonLocalJurisdictionFee * cdSrvcFeeTypeDto.SrvcFeeAmt / 100;
                }

                // With no plans and an admin fee of 20, totalDue is 0 + 0 + 20 = 20. This value is
                // formatted into the TotDue column for both copies.
                totalDue = otherAdminFees + totalStopTitOrdFee + totalAdminFee;
                // The folder is keyed by today's date in MM-dd-yyyy form under the Merged
                // subfolder, so every letter generated on the same day shares one Correspondence
                // directory.
                string folderPath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.SuspensionFile + "Merged/" + DateTime.Now.ToString("MM-dd-yyyy") + @"//Correspondence//";
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                // build legal address
                string legal1 = string.Empty;
                string legal2 = string.Empty;
                string legal3 = string.Empty;
                // Both addresses are fetched with type codes "P" and "M" for the current fleet and
                // registration year. The mailing address replaces the physical one whenever it
                // exists.
                AddressDto dto = _addressDao.getAddress(supDtos.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                AddressDto mailingAddrDto = _addressDao.getAddress(supDtos.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);

                //account info
                for (int i = 0; i < 2; i++)
                {
                    // Pass 0 fills the carrier letter and pass 1 fills the register-of-deeds
                    // letter. Fresh rows are created on each pass because the DataSet is cleared
                    // before the second export.
                    DataRow DRowAccountInfo = dtAccountInfo.NewRow();
                    DataRow dRowFleetInfo = dtFleetInfo.NewRow();
                    DataRow DRowFees = dtFees.NewRow();
                    DataRow dRowReport = dtReport.NewRow();
                    // Restricted CMV fleets get an empty Header1 and all other fleets get "Y". The
                    // report layout reads this flag together with the configured watermark text.
                    if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                    {
                        dRowReport["Header1"] = string.Empty;
                    }
                    else
                    {
                        dRowReport["Header1"] = "Y";
                    }
                    string waterMar = "";
                    waterMar = irpSettings.WaterMarkTxt;
                    dRowReport["watermark"] = waterMar;
                    dtReport.Rows.Add(dRowReport);

                    // Address lines are computed only on pass 0. legal1 and legal2 keep their
                    // values into pass 1, where they fill the mailing lines of the register copy.
                    if (i == 0)
                    {
                        if (mailingAddrDto != null)
                            dto = mailingAddrDto;
                        if (dto != null)
                        {
                            legal1 = dto.Line1;
                            // Without a Line2, the second line is "City  JUR  ZIP" and the third
                            // is blank. With a Line2, that line is appended to the first after a
                            // comma, so "12 Main St" and "Suite 4" become "12 Main St, Suite 4".
                            if (dto.Line2 == null || dto.Line2 == string.Empty)
                            {
                                legal2 = dto.CityDesc + "  " + dto.JUR + "  " + appUtil.convertZipCode(dto.ZIP, dto.JUR);
                                legal3 = "";
                            }
                            else
                            {
                                legal1 += ", " + dto.Line2.Trim();
                                legal2 = dto.CityDesc + "  " + dto.JUR + "  " + appUtil.convertZipCode(dto.ZIP, dto.JUR);
                            }
                        }
                        DRowAccountInfo["PhAddr1"] = legal1;
                        DRowAccountInfo["PhAddr2"] = legal2;
                        DRowAccountInfo["PhAddr3"] = legal3;
                        DRowAccountInfo["MailingAddr1"] = legal1;
                        DRowAccountInfo["MailingAddr2"] = legal2;
                        dtAccountInfo.Rows.Add(DRowAccountInfo);
                        //FleetInfo
                        dRowFleetInfo["Name1"] = _fleetDto.RegistrantName;
                        dRowFleetInfo["Can"] = _fleetDto.AccountNbr;
                        dRowFleetInfo["RegYear"] = _fleetDto.FltExpYear;
                        // The fleet number is zero-padded to three digits, so 7 prints as "007".
                        dRowFleetInfo["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                        dRowFleetInfo["PolicyExpiry"] = runDate.ToString(Constants.DateFormat);
                        dtFleetInfo.Rows.Add(dRowFleetInfo);

                        // NetAmtDue and TotAdminFee receive raw decimals, while AmtPaid and TotDue
                        // are turned into strings by StringUtil.amtToString. The schema columns
                        // must accept both kinds of value.
                        DRowFees["NetAmtDue"] = otherAdminFees;
                        DRowFees["TotAdminFee"] = totalAdminFee;
                        DRowFees["OtherAdminFees"] = totalStopTitOrdFee;
                        DRowFees["AmtPaid"] = StringUtil.amtToString(amtPaid, true);
                        DRowFees["TotDue"] = StringUtil.amtToString(totalDue, true);
                        dtFees.Rows.Add(DRowFees);

                        fileName1 = name + SuspensionCd + "_";
                        // The name is the prefix, the suspension code and an underscore, then
                        // account, fleet, expiry year, expiry month and supplement separated by
                        // dots, then a timestamp to the millisecond. For example, account 1234,
                        // fleet 2 and supplement 3 with code S1 give
                        // "NoticeOfQuarterlyLienForCarrier_S1_1234.2.<year>.<month>.3.<timestamp>".
                        fileName = fileName1 + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                        fileName = appUtil.getReportFileName(fileName, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF, context.getUserId());
                        fileName = folderPath + fileName;

                        // The carrier copy must be exported before pass 1 runs, because pass 1
                        // clears the same DataSet.
                        generateGeneralReport(fileName, context, ds, Constants.Urls.CrystalRepots.NoticeOfQuartLien);

                    }
                    else
                    {
                        // Clear() empties every table, including the ReportInfo row added at the
                        // top of this pass, which is why the header row is rebuilt immediately
                        // below.
                        ds.Clear();
                        DataRow dRowReport1 = dtReport.NewRow();
                        if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                        {
                            dRowReport1["Header1"] = string.Empty;
                        }
                        else
                        {
                            dRowReport1["Header1"] = "Y";
                        }
                        dRowReport1["watermark"] = irpSettings.WaterMarkTxt;
                        dtReport.Rows.Add(dRowReport1);
                        string countyOffice = AppResources.lblCountyOfficeAddr;
                        CdCountyTreasurerDto cdCountyTreasurerDto = new Utility.Standard.Dto.Enterprise.CdCountyTreasurerDto();
                        string countyOfficeMarshall = AppResources.lblCountyOfficeMarshallAddr;
                        if (cdCountyTreasurerDto != null)
                        {
                            // The recipient name and the physical address lines come from the
                            // county treasurer DTO. The mailing lines below still carry the
                            // carrier's address from pass 0.
                            dRowFleetInfo["Name1"] = "Register of Deeds for " + cdCountyTreasurerDto.County + " County";
                            DRowAccountInfo["PhAddr1"] = cdCountyTreasurerDto.AddrLine1;
                            DRowAccountInfo["PhAddr2"] = cdCountyTreasurerDto.City + "  " + cdCountyTreasurerDto.State + "  " + cdCountyTreasurerDto.Zip;
                            DRowAccountInfo["PhAddr3"] = string.Empty;
                        }
                        else
                        {
                            dRowFleetInfo["Name1"] = "Register of Deeds for " + dto.CountyDesc + " County";
                            DRowAccountInfo["PhAddr1"] = string.Empty;
                            DRowAccountInfo["PhAddr2"] = string.Empty;
                            DRowAccountInfo["PhAddr3"] = string.Empty;
                        }
                        DRowAccountInfo["MailingAddr1"] = legal1;
                        DRowAccountInfo["MailingAddr2"] = legal2;
                        dtAccountInfo.Rows.Add(DRowAccountInfo);
                        dRowFleetInfo["Can"] = _fleetDto.AccountNbr;
                        dRowFleetInfo["RegYear"] = _fleetDto.FltExpYear;
                        dRowFleetInfo["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                        dRowFleetInfo["PolicyExpiry"] = runDate.ToString(Constants.DateFormat);
                        dtFleetInfo.Rows.Add(dRowFleetInfo);

                        DRowFees["NetAmtDue"] = otherAdminFees;
                        DRowFees["TotAdminFee"] = totalAdminFee;
                        DRowFees["OtherAdminFees"] = totalStopTitOrdFee;
                        DRowFees["AmtPaid"] = StringUtil.amtToString(amtPaid, true);
                        DRowFees["TotDue"] = StringUtil.amtToString(totalDue, true);
                        dtFees.Rows.Add(DRowFees);

                        fileName1 = name1;
                        // The register copy uses the name1 prefix. Its timestamp is taken again
                        // here, so it differs from the carrier copy's name.
                        string fileName2 = fileName1 + SuspensionCd + "_" + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                        fileName2 = appUtil.getReportFileName(fileName2, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF, context.getUserId());
                        fileName = string.Empty;
                        fileName = folderPath + fileName2;

                        // fileName now holds the register copy's path, and this is the value the
                        // method returns.
                        generateGeneralReport(fileName, context, ds, Constants.Urls.CrystalRepots.NoticeOfQuartLien);
                    }

                }
                //stop title order
                generateStopTitleOrder(supDtos, context, runDate, ref vehicleCount, SuspensionCd, false);

            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, and its message is
                // repeated after the method prefix.
                logger.fatal("Exception in GenerateReport.generateNoticeOfQuarterlyLienLetter():" + e);
                throw new Exception("Exception in GenerateReport.generateNoticeOfQuarterlyLienLetter():" + e.Message, e);

            }
            logger.debug("Exiting GenerateReport.generateNoticeOfQuarterlyLienLetter()");

            return fileName;
        }

        /// <summary>
        /// Exports the given DataSet to a PDF at pdfFileWithPath using the named report, then
        /// prints it when the class-level elecDelType is "P". Returns the path unchanged, so
        /// callers can chain or ignore the result.
        /// </summary>
        public string generateGeneralReport(string pdfFileWithPath, SessionContext context, DataSet ds, string reportName)
        {
            logger.debug("Entering GenerateReport.generateGeneralReport()");
            try
            {

                try
                {
                    // The export writes the PDF file to disk before any print step runs. A failure
                    // here skips printing and surfaces as a wrapped exception.
                    appUtil.reportLoadAndExportToDisk(false, false, reportName, ds, string.Empty, string.Empty, pdfFileWithPath, false, ExportFormatType.PortableDocFormat, null, null);

                    string output = String.Empty;
                    // The comparison ignores case, so "p" also triggers ShowOrPrintReport. Any
                    // other value, including null, leaves the file only on disk.
                    if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                    {
                        _serviceUtil.ShowOrPrintReport(string.Empty, string.Empty, elecDelType, string.Empty, out output, context, null);
                    }

                }
                catch (Exception e)
                {
                    logger.fatal("Exception in GenerateReport.generateGeneralReport():" + e);
                    throw new Exception("Exception in GenerateReport.generateGeneralReport():" + e.Message, e);

                }
            }
            finally
            { }

            logger.debug("Exiting GenerateReport.generateGeneralReport()");

            return pdfFileWithPath;
        }

        /// <summary>
        /// Produces the stop title order: one copy for the carrier and, unless oneCopy is true, a
        /// second copy addressed to the title and registration office. Each copy lists every
        /// registered vehicle that has details on file. Returns the path of the last file written.
        /// </summary>
        public string generateStopTitleOrder(SupplementDto supDtos, SessionContext context, DateTime runDate, ref int vehicleCount, string SuspensionCd, bool oneCopy = false)
        {
            logger.debug("Entering GenerateReport.generateStopTitleOrder()");
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string fileName = "";
            try
            {
                // Refetches the fleet into the shared _fleetDto field. This replaces whatever an
                // earlier caller left there.
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);

                List<RegistrantDto> registrantDtoList = null;


                //get xml from DataSet
                DataTable dtAccountInfo = ds.Tables["AccountInfo"];
                DataTable dtTearSuspension = ds.Tables["TearSuspension"];
                DataRow dRowTearSuspension = dtTearSuspension.NewRow();
                DataTable dtFleetInfo = ds.Tables["FleetInfo"];
                DataRow dRowFleetInfo = dtFleetInfo.NewRow();
                DataTable dtFees = ds.Tables["FeesInfoProd"];
                DataRow DRowFees = dtFees.NewRow();
                DataTable dtVehicleInfo = ds.Tables["VehicleInfo"];
                DataRow DRowVehicleInfo = dtVehicleInfo.NewRow();
                DataTable dtReport = ds.Tables["ReportInfo"];
                DataRow dRowReport = dtReport.NewRow();
                // The same restricted-fleet header rule as the lien notice. The ReportInfo row's
                // values are added again after ds.Clear() for the second copy.
                if (StringUtil.equalsIgnoreCase(_fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED))
                {
                    dRowReport["Header1"] = string.Empty;
                }
                else
                {
                    dRowReport["Header1"] = "Y";
                }
                string waterMar = "";
                waterMar = irpSettings.WaterMarkTxt;
                dRowReport["watermark"] = waterMar;
                dtReport.Rows.Add(dRowReport);

                string name = "StopTitleOrderForCarrier_";
                string name1 = "StopTitleOrderForTitle&Register_";
                // oneCopy switches to a neutral file prefix and, through the loop condition below,
                // suppresses the second copy.
                if (oneCopy)
                    name = "StopTitleOrder_";

                string fileName1 = string.Empty;
                string legal1 = string.Empty;
                string legal2 = string.Empty;
                string googleLink = string.Empty;
                string state = string.Empty;
                string legal3 = string.Empty;
                string ph3 = string.Empty;

                string folderPath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.SuspensionFile + "Merged/" + DateTime.Now.ToString("MM-dd-yyyy") + @"//Correspondence//";
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                // The registrant list is loaded once and iterated on both passes. A null result
                // would make the foreach throw, which is then wrapped by the catch below.
                registrantDtoList = _registrantDao.getRegistrationDtoForTearSusp(supDtos.AccountNbr, supDtos.FltNbr);
                for (int i = 0; i < 2; i++)
                {
                    DataRow DRowAccountInfo = dtAccountInfo.NewRow();

                    if (i == 0)
                    {
                        // Here a Line2 becomes its own second line and the city line moves to the
                        // third. This differs from the lien notice, which appends Line2 to the
                        // first line, and it adds a comma after the city.
                        AddressDto dto = _addressDao.getAddress(supDtos.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                        AddressDto mailingAddrDto = _addressDao.getAddress(supDtos.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                        if (mailingAddrDto != null)
                            dto = mailingAddrDto;
                        if (dto != null)
                        {
                            legal1 = dto.Line1;
                            if (dto.Line2 == null || dto.Line2 == string.Empty)
                            {
                                legal2 = dto.CityDesc + ",  " + dto.JUR + "  " + appUtil.convertZipCode(dto.ZIP, dto.JUR);
                                legal3 = "";
                            }
                            else
                            {
                                legal2 = dto.Line2.Trim();
                                legal3 = dto.CityDesc + ",  " + dto.JUR + "  " + appUtil.convertZipCode(dto.ZIP, dto.JUR);
                            }
                        }

                        CdCountyTreasurerDto cdCountyTreasurerDto = new Utility.Standard.Dto.Enterprise.CdCountyTreasurerDto();
                        string countyOfficeMarshall = AppResources.lblCountyOfficeMarshallAddr;
                        // PhAddr1 and PhAddr2 are taken from the county treasurer DTO's address
                        // fields. PhAddr3 receives an empty string.
                        if (cdCountyTreasurerDto != null)
                        {
                            ph3 = cdCountyTreasurerDto.AddrLine1;
                            state = cdCountyTreasurerDto.City + ",  " + cdCountyTreasurerDto.State + "  " + cdCountyTreasurerDto.Zip;
                        }
                        DRowAccountInfo["PhAddr1"] = ph3;
                        DRowAccountInfo["PhAddr2"] = state;
                        DRowAccountInfo["PhAddr3"] = googleLink;
                        dtAccountInfo.Rows.Add(DRowAccountInfo);
                        dRowFleetInfo["Can"] = _fleetDto.AccountNbr;
                        dRowFleetInfo["RegYear"] = _fleetDto.FltExpYear;
                        // FleetInfo carries the account, registration year, registrant name,
                        // zero-padded fleet number, and the run date formatted with
                        // Constants.DateFormat.
                        dRowFleetInfo["Name1"] = _fleetDto.RegistrantName;
                        dRowFleetInfo["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                        dRowFleetInfo["PolicyExpiry"] = runDate.ToString(Constants.DateFormat);
                        dtFleetInfo.Rows.Add(dRowFleetInfo);


                        //Vehicle Info
                        foreach (RegistrantDto regDto in registrantDtoList)
                        {
                            // Registrants whose vehicle details are not found are skipped
                            // entirely. A missing owner address leaves only the two vehicle
                            // address columns unset.
                            VehicleDto vehicleDto = _vehicleDao.getAllVehicleDetails(regDto.VehicleID);
                            McsIrRegOwnerAddrDto addrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("O", regDto.RegID);
                            if (vehicleDto != null)
                            {
                                DataRow DRowVehInfo = dtVehicleInfo.NewRow();
                                // vehicleCount is incremented only on this first pass, once per
                                // listed vehicle, so the caller's total counts each vehicle once
                                // even though two copies are printed.
                                vehicleCount++;
                                DRowVehInfo["VIN"] = vehicleDto.VIN;
                                DRowVehInfo["ownerName"] = regDto.OwnerName;
                                DRowVehInfo["TitleNo"] = vehicleDto.TitleNo;
                                if (addrDto != null)
                                {
                                    DRowVehInfo["VehicleAdd1Line2"] = addrDto.AddrLine1;
                                    DRowVehInfo["VehicleAdd2Line2"] = addrDto.City + ",  " + addrDto.Jur + " " + addrDto.Zip;
                                }

                                dtVehicleInfo.Rows.Add(DRowVehInfo);
                            }
                        }

                        // The name follows the same account.fleet.year.month.supplement.timestamp
                        // pattern as the lien notice, but with the stop-title prefix.
                        fileName1 = name + SuspensionCd + "_";
                        fileName = fileName1 + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                        fileName = appUtil.getReportFileName(fileName, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF, context.getUserId());
                        fileName = folderPath + fileName;
                        generateGeneralReport(fileName, context, ds, Constants.Urls.CrystalRepots.StopTitleOrder);

                    }
                    else if (i > 0 && !oneCopy)
                    {
                        // ItemArray returns a copy of the row's values, so they survive Clear().
                        // Rows.Add(object[]) then builds a new ReportInfo row from that copy.
                        object[] reportValues = dRowReport.ItemArray;
                        ds.Clear();
                        dtReport.Rows.Add(reportValues);
                        // Only the text before the first '#' in the resource string is used, as
                        // the first address line of the title and registration copy.
                        string countyOffice = AppResources.lblCountyOfficelAlvonexAddr;
                        DRowAccountInfo["PhAddr1"] = countyOffice.Split('#')[0];
                        DRowAccountInfo["PhAddr2"] = "Title & Registration";
                        DRowAccountInfo["PhAddr3"] = string.Empty;
                        dtAccountInfo.Rows.Add(DRowAccountInfo);
                        dRowFleetInfo["Can"] = _fleetDto.AccountNbr;
                        dRowFleetInfo["RegYear"] = _fleetDto.FltExpYear;
                        dRowFleetInfo["Name1"] = _fleetDto.RegistrantName;
                        dRowFleetInfo["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                        dRowFleetInfo["PolicyExpiry"] = runDate.ToString(Constants.DateFormat);
                        dtFleetInfo.Rows.Add(dRowFleetInfo);

                        //Vehicle Info
                        foreach (RegistrantDto regDto in registrantDtoList)
                        {
                            // Vehicle rows are rebuilt with the same data as pass 0 because
                            // Clear() removed them. vehicleCount is not incremented again here.
                            VehicleDto vehicleDto = _vehicleDao.getAllVehicleDetails(regDto.VehicleID);
                            McsIrRegOwnerAddrDto addrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("O", regDto.RegID);
                            if (vehicleDto != null)
                            {
                                DataRow DRowVehInfo = dtVehicleInfo.NewRow();
                                DRowVehInfo["VIN"] = vehicleDto.VIN;
                                DRowVehInfo["ownerName"] = regDto.OwnerName;
                                DRowVehInfo["TitleNo"] = vehicleDto.TitleNo;
                                if (addrDto != null)
                                {
                                    DRowVehInfo["VehicleAdd1Line2"] = addrDto.AddrLine1;
                                    DRowVehInfo["VehicleAdd2Line2"] = addrDto.City + ",  " + addrDto.Jur + " " + addrDto.Zip;
                                }
                                dtVehicleInfo.Rows.Add(DRowVehInfo);
                            }
                        }

                        // The second-copy prefix contains '&', which is passed through
                        // getReportFileName along with the rest of the name.
                        fileName1 = name1 + SuspensionCd + "_";
                        string fileName2 = fileName1 + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                        fileName2 = appUtil.getReportFileName(fileName2, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF, context.getUserId());
                        fileName = string.Empty;

                        fileName = folderPath + fileName2;

                        // This export overwrites fileName, so the method returns the second copy's
                        // path whenever oneCopy is false.
                        generateGeneralReport(fileName, context, ds, Constants.Urls.CrystalRepots.StopTitleOrder);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateStopTitleOrder():" + e);
                throw new Exception("Exception in GenerateReport.generateStopTitleOrder():" + e.Message, e);

            }

            logger.debug("Exiting GenerateReport.generateStopTitleOrder()");

            // When oneCopy is true, the second pass does nothing and the carrier copy's path is
            // returned.
            return fileName;
        }

        /// <summary>
        /// Produces a single notice-of-lien letter for the register of deeds, addressed with the
        /// account's mailing address or, if none, its physical address. It exports the PDF directly
        /// without the print step and returns the file path.
        /// </summary>
        public string generateNoticeOfLienRegOfDeedsLetter(SupplementDto supDtos, SessionContext context, DateTime runDate)
        {
            logger.debug("Entering GenerateReport.generateNoticeOfLienRegOfDeedsLetter()");
            DataSet ds = new DataSet();
            ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string fileName = "";
            try
            {
                _fleetDto = _fleetDao.fetchFleet(supDtos.AccountNbr, supDtos.FltNbr, supDtos.FltExpCcYy, supDtos.FltExpMm);
                DataTable dtAccountInfo = ds.Tables["AccountInfo"];
                DataRow DRowAccountInfo = dtAccountInfo.NewRow();
                DataTable dtTearSuspension = ds.Tables["TearSuspension"];
                DataRow dRowTearSuspension = dtTearSuspension.NewRow();
                DataTable dtFleetInfo = ds.Tables["FleetInfo"];
                DataRow dRowFleetInfo = dtFleetInfo.NewRow();
                DataTable dtReport = ds.Tables["ReportInfo"];
                DataRow dRowReport = dtReport.NewRow();
                // Header1 is always "Y" here, whatever the fleet's CMV type.
                dRowReport["Header1"] = "Y";
                string waterMar = "";
                waterMar = irpSettings.WaterMarkTxt;
                dRowReport["watermark"] = waterMar;

                dtReport.Rows.Add(dRowReport);
                //build legal address
                string legal1 = string.Empty;
                string legal2 = string.Empty;
                string legal3 = string.Empty;


                // The address rule is the same as in the other methods: the mailing address wins
                // when present, and a null result leaves all three lines empty.
                AddressDto dto = _addressDao.getAddress(supDtos.AccountNbr, "P", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                AddressDto mailingAddrDto = _addressDao.getAddress(supDtos.AccountNbr, "M", "I", _fleetDto.FleetNbr, _fleetDto.FltExpYear);
                if (mailingAddrDto != null)
                    dto = mailingAddrDto;
                if (dto != null)
                {
                    legal1 = dto.Line1;
                    if (dto.Line2 == null || dto.Line2 == string.Empty)
                    {
                        legal2 = dto.CityDesc + "  " + dto.JUR + "  " + appUtil.convertZipCode(dto.ZIP, dto.JUR);
                        legal3 = "";
                    }
                    else
                    {
                        // A non-empty Line2 takes the second line and pushes "City  JUR  ZIP" to
                        // the third, with no comma after the city.
                        legal2 = dto.Line2.Trim();
                        legal3 = dto.CityDesc + "  " + dto.JUR + "  " + appUtil.convertZipCode(dto.ZIP, dto.JUR);
                    }
                }
                //build legal address completed
                DRowAccountInfo["PhAddr1"] = legal1;
                DRowAccountInfo["PhAddr2"] = legal2;
                DRowAccountInfo["PhAddr3"] = legal3;
                dtAccountInfo.Rows.Add(DRowAccountInfo);
                dRowFleetInfo["Can"] = _fleetDto.AccountNbr;
                dRowFleetInfo["RegYear"] = _fleetDto.FltExpYear;
                dRowFleetInfo["Name1"] = _fleetDto.RegistrantName;
                dRowFleetInfo["FleetNo"] = _fleetDto.FleetNbr.ToString("000");
                dtFleetInfo.Rows.Add(dRowFleetInfo);

                // Unlike the other letters, this path has no Merged segment, so these files go to
                // a separate dated Correspondence folder.
                string folderPath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.SuspensionFile + DateTime.Now.ToString("MM-dd-yyyy") + @"//Correspondence//";
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                // The prefix "NoticeOfAccountInActive_" is used and, unlike the other letters, no
                // suspension code appears in the name.
                string fileName1 = "NoticeOfAccountInActive_" + supDtos.AccountNbr.ToString() + "." + supDtos.FltNbr.ToString() + "." + supDtos.FltExpCcYy.ToString() + "." + _fleetDto.getFltExpMonth().ToString() + "." + supDtos.SuppNbr.ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                fileName1 = appUtil.getReportFileName(fileName1, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF, context.getUserId());
                fileName = folderPath + fileName1;
                // This calls the exporter directly instead of generateGeneralReport, so
                // elecDelType is never checked and nothing is sent to print.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.NoticeOfLienRegOfDeeds, ds, string.Empty, string.Empty, fileName, false, ExportFormatType.PortableDocFormat, null, null);

                // The page count is read from the file just exported, so this call must stay after
                // the export.
                int extraLetterPages = XmlFileUtility.getNoOfPagesOfPdfReport(fileName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateNoticeOfLienRegOfDeedsLetter():" + e);
                throw new Exception("Exception in GenerateReport.generateNoticeOfLienRegOfDeedsLetter():" + e.Message, e);

            }
            finally
            {

            }

            logger.debug("Exiting GenerateReport.generateNoticeOfLienRegOfDeedsLetter()");

            return fileName;
        }
    }
}
