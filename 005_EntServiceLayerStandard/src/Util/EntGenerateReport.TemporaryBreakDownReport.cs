/*
 * Builds a temporary breakdown permit PDF and returns its path. generateTemporaryBreakDownReport
 * looks up the permit, the vehicle registered under the disabled vehicle id, and the registrant
 * and permit owner addresses, along with the permit's supplement vehicle rows. It fills one
 * "Permit" row, plus one "Jurisdiction" row for each qualifying mileage entry, in a DataSet shaped
 * by an XSD schema. It then passes that DataSet to the report exporter, which writes the file. It
 * uses shared members of the partial class: logger, appUtil, the query services and DAOs, and the
 * electronic delivery settings. Two private helpers turn duration codes and permit type codes into
 * display text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Utility.Standard.Dto.IRP;
using Unity;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using GenServiceLayer.Standard.Service.IQuery;
using System.Linq;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using EntUICOutbound.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// permitNbr, permitCode, permitYear, can and suppNo select the permit, and can,
        /// disabledVehId and fltExpYear select the registered vehicle. Any failure during lookup,
        /// table filling or export is logged and rethrown as a plain Exception with the original as
        /// its inner exception.
        /// </summary>
        public string generateTemporaryBreakDownReport(int can, string permitNbr, int permitYear, string permitCode, int suppNo, int disabledVehId, int fltExpYear, AppErrors errors, SessionContext context)
        {
            logger.debug("Entering EntGenerateReport.generateTemporaryBreakDownReport()");
            string directory = Constants.ReportFolderPath.Enterprise.TemporaryBreakDownReportpdfFilePath;
            // The file name joins permit number, account and a date and 24-hour time stamp with
            // milliseconds. For example, permit P1 for account 5 becomes "P1_5_20240101_031502123"
            // before the suffix and user id are added.
            string tempFileName = string.Format("{0}{1}_{2}_{3}_{4}", directory, permitNbr, can, DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HHmmssfff"));
            // getReportFileName receives the stamped base name, the PDF suffix and the user id,
            // and a null context passes an empty user id.
            tempFileName = appUtil.getReportFileName(tempFileName, Constants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());

            bool success = false;

            try
            {
                // The folder is created before any data work, so the export step can write into
                // it.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                DataSet wgtDs = new DataSet();
                // The schema defines the "Permit" and "Jurisdiction" tables that are filled below
                // by name, so a column or table renamed there must also be renamed here.
                wgtDs.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                PermitDto pmt = _PermitQueryService.getPermitDto(permitNbr, permitCode, permitYear, can, suppNo);

                // get registered vehicle info for selected vin                      
                VehicleInfo vehInfo = _iSearchVehForPermitQuery.vehicleRegisteredInIrp(can, disabledVehId, fltExpYear);
                string regAddress = string.Empty;
                string regAddress1 = string.Empty;

                //  Get ELNENOR owner information
                McsIrRegOwnerAddrDto physicalAddress = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("P", vehInfo.RegistrantDto.RegID);
                McsIrRegOwnerAddrDto mailingAddress = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("M", vehInfo.RegistrantDto.RegID);

                // The numeric permit fields are cast to short for the DAO, and only the first
                // returned row feeds the RV vehicle columns.
                List<McsPmtVehSupDto> mcsPmtVehSup = _McsPmtVehSupDao.getMcsPmtVehSupDtoListByVin(pmt.Can, (short)pmt.FleetExpCcyy, (short)pmt.FleetNbr, (short)pmt.SupNo, string.Empty);

                // For example, AddrLine1 "1 Main", AddrLine2 "Unit 2", City "Town", a zip and Jur
                // "ON" give "1 Main, Unit 2" and "Town , <converted zip>, ON, <country code>". If
                // City is empty, the second line begins with " , ".
                if (physicalAddress != null)
                {
                    if (!StringUtil.isEmpty(physicalAddress.AddrLine1)) regAddress += physicalAddress.AddrLine1;
                    if (!StringUtil.isEmpty(physicalAddress.AddrLine2)) regAddress += ", " + physicalAddress.AddrLine2;
                    if (!StringUtil.isEmpty(physicalAddress.City)) regAddress1 += physicalAddress.City;
                    if (!StringUtil.isEmpty(physicalAddress.Zip)) regAddress1 += " , " + appUtil.convertZipCode(physicalAddress.Zip, physicalAddress.Jur);
                    if (!StringUtil.isEmpty(physicalAddress.Jur)) regAddress1 += ", " + physicalAddress.Jur;
                    if (!StringUtil.isEmpty(physicalAddress.Jur)) regAddress1 += ", " + appUtil.getCountryCode(physicalAddress.Jur);
                }

                string OwnerAdrs = "";
                string OwnerAdrs1 = "";
                McsPmtOwnerAddrDto owner = new McsPmtOwnerAddrDto();
                // The owner lookup uses the suppNo argument rather than pmt.SupNo, together with
                // the code 'P'. A null result leaves both owner lines empty.
                owner = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(can, Convert.ToInt16(pmt.FleetExpCcyy), Convert.ToInt16(suppNo), Convert.ToChar("P"));
                if (owner != null)
                {
                    if (!StringUtil.isEmpty(owner.AddrLine1)) OwnerAdrs += owner.AddrLine1;
                    // As with the registered address above, the two owner address lines are
                    // joined with a comma separator.
                    if (!StringUtil.isEmpty(owner.AddrLine2)) OwnerAdrs += ", " + owner.AddrLine2;
                    if (!StringUtil.isEmpty(owner.City)) OwnerAdrs1 += owner.City;
                    if (!StringUtil.isEmpty(owner.Zip)) OwnerAdrs1 += " , " + appUtil.convertZipCode(owner.Zip, owner.Jur);
                    if (!StringUtil.isEmpty(owner.Jur)) OwnerAdrs1 += ", " + owner.Jur;
                    if (!StringUtil.isEmpty(owner.Jur)) OwnerAdrs1 += ", " + appUtil.getCountryCode(owner.Jur);
                }

                string isuuedDate = StringUtil.DateToString(pmt.PermitIssueTs);
                // The report gets exactly one Permit row, which is added once all its columns are
                // set.
                DataTable dtWgt = wgtDs.Tables["Permit"];
                DataRow drWgt = dtWgt.NewRow();

                DataTable dtJuris = wgtDs.Tables["Jurisdiction"];
                DataRow drJuris = dtJuris.NewRow();

                drWgt["AccountNo"] = can;
                drWgt["OwnerNameRV"] = pmt.Owner;
                drWgt["PhyAddrline1"] = OwnerAdrs;
                drWgt["PhyAddrline2"] = OwnerAdrs1;
                // Each nested conditional yields an empty string when the supplement list is empty
                // or its first entry is null, so a permit with no supplement vehicles still
                // renders.
                drWgt["YearRV"] = mcsPmtVehSup.Count >= 1 ? mcsPmtVehSup[0] != null ? mcsPmtVehSup[0].ModelCcyy : string.Empty : string.Empty;
                drWgt["MakeRV"] = mcsPmtVehSup.Count >= 1 ? mcsPmtVehSup[0] != null ? mcsPmtVehSup[0].Make : string.Empty : string.Empty;
                drWgt["VINRV"] = mcsPmtVehSup.Count >= 1 ? mcsPmtVehSup[0] != null ? mcsPmtVehSup[0].VinId : string.Empty : string.Empty;
                drWgt["PlateRV"] = mcsPmtVehSup.Count >= 1 ? mcsPmtVehSup[0] != null ? mcsPmtVehSup[0].PlateNbr : string.Empty : string.Empty;

                drWgt["LesseeRV"] = pmt.Lessor;
                drWgt["PermitOfficeId"] = pmt.OfficeId;
                drWgt["PermitIssueDate"] = isuuedDate;
                drWgt["PermitExpDate"] = StringUtil.DateToString(pmt.PermitExpDate);
                drWgt["PermitNo"] = pmt.PermitNbr;
                // The DV columns come from vehInfo. The ToString calls throw if VIN or PlateNbr is
                // null, and that exception ends the report through the catch block.
                drWgt["OwnerNameDV"] = vehInfo.RegistrantDto.OwnerName;
                drWgt["PhyAddrlineDV1"] = regAddress;
                drWgt["PhyAddrlineDV2"] = regAddress1;
                drWgt["YearDV"] = vehInfo.VehicleDto.ModelCCYY.ToString();
                drWgt["MakeDV"] = vehInfo.VehicleDto.ModelMakeInd.ToString();
                drWgt["VINDV"] = vehInfo.VehicleDto.VIN.ToString();
                drWgt["PlateDV"] = vehInfo.RegistrantDto.PlateNbr.ToString();
                dtWgt.Rows.Add(drWgt);

                int recordCnt = 0;
                MileageDto[] mileageDtos = vehInfo.MileageDtos;
                // The sorted array sets the order of the Jurisdiction rows in the report.
                mileageDtos = sortMileageDto(vehInfo.MileageDtos);
                string axlesGrossWeight = "";

                // A mileage entry's jurisdiction must appear in the list returned for country code
                // "C", or that entry produces no row.
                List<string> listJurByCountry = _cdJurQueryService.getJurisByCountryCode("C");

                // The null check in the loop condition lets a vehicle with no mileage records
                // produce a report with no jurisdiction rows.
                for (int i = 0; mileageDtos != null && i < mileageDtos.Length; i++)
                {
                    // Trim lets padded mileage types match "N", and entries of that type are
                    // skipped.
                    if (mileageDtos[i].getMileageType().Trim() != "N")
                    {
                        if (listJurByCountry.Contains(mileageDtos[i].getJur()))
                        {
                            drJuris = dtJuris.NewRow();
                            WeightDto weightOfJur = new WeightDto();
                            // The first WeightDto whose jurisdiction equals the mileage
                            // jurisdiction is used. Without a match, the freshly built WeightDto
                            // stays, and its WgtKgs decides whether the fallback below applies.
                            if (vehInfo.WeightDto != null)
                            {
                                List<WeightDto> wgtdtos = vehInfo.WeightDto.Where(y => y.getJuris().Equals(mileageDtos[i].getJur())).ToList();
                                if (wgtdtos.Count > 0)
                                {
                                    weightOfJur = wgtdtos[0];
                                }
                            }

                            if (weightOfJur != null && weightOfJur.WgtKgs != 0)
                            {
                                // Convert.ToInt32 rounds, and the format pads to six digits. For
                                // example, 36287.4 becomes 36287, which is written as "036287".
                                axlesGrossWeight = Convert.ToInt32(weightOfJur.WgtKgs).ToString("000000");
                            }
                            else
                            {
                                // When no jurisdiction weight is available, the weight group's
                                // maximum gross weight is used, or "000000" if there is no weight
                                // group.
                                axlesGrossWeight = vehInfo.WeightGroupDto == null ? Convert.ToString("000000") : vehInfo.WeightGroupDto.MaxGrossWgtKgs.ToString("000000");
                            }

                            // "QC" replaces the weight with the combined axle count. For example,
                            // 5 axles gives "000005  axles", and no unit is appended below.
                            if (mileageDtos[i].getJur() == "QC")
                            {
                                axlesGrossWeight = vehInfo.VehicleDto.getCombinedAxles().ToString("000000") + "  axles";
                            }

                            drJuris["JurName"] = mileageDtos[i].getJur();
                            // The unit label depends on the country code. "CA" gives "  kg" and
                            // any other code gives "  lb", while QC rows get no unit.
                            string canadaOrUsa = appUtil.getCountryCode(mileageDtos[i].getJur());
                            if(canadaOrUsa.Equals("CA"))
                            {
                                drJuris["RGW_Axels"] = axlesGrossWeight + (mileageDtos[i].getJur().Equals("QC") ? "" : "  kg").ToString();
                            }
                            else
                            {
                                drJuris["RGW_Axels"] = axlesGrossWeight + (mileageDtos[i].getJur().Equals("QC") ? "" : "  lb").ToString();
                            }                           
                            recordCnt = recordCnt + 1;

                            dtJuris.Rows.Add(drJuris);
                        }
                    }
                }

                String reportName = Constants.Urls.CrystalRepots.TemporaryBreakdownPermit;

                // bug 20978 - Tenant changes - START //
                IsPrintRequired = ElectronicDeliveryType == "P" ? true : false; 
                // ElectronicDeliveryType "P" turns on printing. The DataSet is exported as a PDF
                // to tempFileName, and ElectronicDeliveryDetails are passed to the exporter.
                success = Constants.AppUtil.reportLoadAndExportToDisk(false, false, reportName, wgtDs, string.Empty, string.Empty, tempFileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);
                // bug 20978 - Tenant changes - END //
            }
            catch (Exception ex)
            {
                // The message logged at fatal level includes the whole exception, while the
                // rethrown one carries only its message, so the stack trace stays on the inner
                // exception.
                logger.fatal("Exception in EntGenerateReport.generateTemporaryBreakDownReport():" + ex);
                throw new Exception("Exception in EntGenerateReport.generateTemporaryBreakDownReport():" + ex.Message, ex);
            }
            logger.debug("Exiting EntGenerateReport.generateTemporaryBreakDownReport()");
            // The path is returned after the export call returns without throwing, whatever value
            // it set in success.
            return tempFileName;
        }

        /// <summary>
        /// The match is exact and case-sensitive. For example, "D" gives "DAYS", while "d", null or
        /// an unknown code gives an empty string.
        /// </summary>
        private string GetFullDuratioName(string durationType)
        {
            string duration = string.Empty;
            switch (durationType)
            {
                case "D":
                    duration = "DAYS";
                    break;
                case "H":
                    duration = "HOURS";
                    break;
                case "Y":
                    duration = "YEAR";
                    break;
                case "N":
                    duration = "NO DURATION";
                    break;
            }
            return duration;
        }
        /// <summary>
        /// The first matching code wins, with each comparison done through
        /// StringUtil.equalsIgnoreCase. An unlisted code is returned unchanged, so "XYZ" comes back
        /// as "XYZ".
        /// </summary>
        private string GetPermitFullName(string permitType)
        {
            string permitCode = string.Empty;
            if (StringUtil.equalsIgnoreCase(permitType, "CVT"))
                permitCode = "Combination Vehicle Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "CFT"))
                permitCode = "Fuel Permit & Combination Vehicles Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "OTA"))
                permitCode = "Off Load Travel Authorization Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "SFT"))
                permitCode = "Fuel Permit & Single Vehicle Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "SVT"))
                permitCode = "Single Vehicle Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "UWT"))
                permitCode = "Unladen Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30"))
                permitCode = "TWIP30 Weight Increase Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "WIP"))
                permitCode = "Weight Increase Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "DLT"))
                permitCode = "Dealer Laden Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "FTP"))
                permitCode = "Fuel Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "WTP"))
                permitCode = "Wrecker Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "TTP"))
                permitCode = "Transporter Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "HMP"))
                permitCode = "Hazardous Materials Endorsement";
            else if (StringUtil.equalsIgnoreCase(permitType, "HAP"))
                permitCode = "Hazardous Waste Annual Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "HSP"))
                permitCode = "Hazardous Waste Single Permit";
            else
                permitCode = permitType;

            return permitCode;
        }

    }
}
