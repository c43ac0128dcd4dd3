/*
 * Builds two PDF reports for one vehicle on a fleet supplement: a vehicle permit and an MV1 form.
 * Each method loads the shared report schema into a DataSet and gathers fleet, address,
 * vehicle-supplement, vehicle and registrant data through the DAOs and query services. It fills
 * the VehicleInfo, AccountInfo and FleetInfo tables (MV1 also fills FeesInfo) and exports the
 * DataSet to a PDF through appUtil.reportLoadAndExportToDisk. Each method returns that PDF's path.
 * The permit method also writes today's date to the registrant as the permit issue date, logging
 * the registrant before and after, before it builds any rows.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using NPOI.OpenXmlFormats.Dml;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Extensions;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.StringUtil;
using SystemDateTime = System.DateTime;

namespace IRPServiceLayer.Standard.Util {
    public partial class GenerateReport {



        /// <summary>
        /// Builds the permit from stored registrant and vehicle data, or, when isReprint is true,
        /// from the supplied LcsVehicleDto. printside picks the variant: 0, 1 and 2 set flag "B",
        /// "V" and "P", and any other value leaves flag unset. Value 1 blanks the plate and forces
        /// the unplated masking. Value 2 omits vehicle status and fleet type.
        /// </summary>
        public string generateVehiclePermitReport(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short supNo,
        int vehId, int printside, SessionContext context, LcsVehicleDto LcsVehicleDto, bool isReprint) {

            
            SessionContext ctx = context;
            logger.info("Entering GenerateReport.generateVehiclePermitReport()");
            DataSet dataSet = new DataSet();
            // Every table filled below ("AccountInfo", "VehicleInfo", "FleetInfo") comes from this
            // schema, so the schema file must define them and their columns.
            dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));


            // Fleet info
            FleetDto fleetDto = _fleetDao.fetchFleet(accountNo, fleetNo, fltExpCcYy, fltExpMm);

            // Account Info
            AccountDto accountDto = _iAccountQueryService.getAccount(accountNo);

            // Supplement info

            SupplementDto supplementDto = _supplementDao.getSupplement(accountNo, fleetNo, fleetDto.FltExpYear, fleetDto.FltExpMonth, supNo);

            // The "P" address is read later with no null check, so it must exist; the "M" address
            // may be missing and is checked before use.
            AddressDto pAddressDto = _addressDao.getAddress(accountNo, "P", "I", fleetNo, fltExpCcYy);

            AddressDto mAddressDto = _addressDao.getAddress(accountNo, "M", "I", fleetNo, fltExpCcYy);

            // Vehicle Supplement Info

            VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails
            (accountNo, fleetNo, fleetDto.FltExpYear, fleetDto.FltExpMonth, supNo, vehId);

            McsIrRegOwnerAddrDto pMcsIrRegOwnerAddrDto = new McsIrRegOwnerAddrDto();
            McsIrRegOwnerAddrDto mMcsIrRegOwnerAddrDto = new McsIrRegOwnerAddrDto();

            // Both owner addresses are keyed by the registrant id from the vehicle supplement; a
            // null result just leaves the matching vehicle address columns unset.
            pMcsIrRegOwnerAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", vehicleSupplementDto.RegId);
            mMcsIrRegOwnerAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", vehicleSupplementDto.RegId);
            // Vehicle Info
            VehicleDto vehicleDto = _vehicleDao.GetVehicleDtoForProofOfProrate(vehId,vehicleSupplementDto.getSeqNo());

            // Registration info

            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.RegId);

            // The gross weight is computed from the registrant's weight group and the base
            // jurisdiction, then kept as text for zero padding below.
            string GVW = _iVehicleSupplementCommandSevice.getGVW(accountNo, fleetNo, fltExpCcYy, fltExpMm, supNo, registrantDto.WeightGroupNo, utilSettings.BaseJuris).ToString();

            string filepath = Constants.ReportFolderPath.IRP.VehiclePermitPdfPath;
            // The name is the folder, "VEHICLE_PERMIT", an 8-digit date, "_" and a 9-digit time
            // including milliseconds, so two calls in the same millisecond produce the same base
            // name.
            string fileName = filepath.Trim() + "VEHICLE_PERMIT" + SystemDateTime.Now.ToString("yyyyMMdd") + "_" + SystemDateTime.Now.ToString("HHmmssfff");
            // The PDF suffix and the user id are added here, using an empty string when the
            // session has no user id.
            fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, (context.UserId == null ? "" : context.UserId));
            try {
                IrpTransLog irpTransLog = _irpTransLog;
                // The registrant snapshot is logged with "B" before the update and again with "A"
                // after it, so both log calls must stay around updateRegistrant.
                irpTransLog.insertTransLog(ctx, ctx.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, registrantDto.getString());


                // This runs before any row is built, so StickerIssueDate and FleetEffDt below
                // always show today and never take their blank branch here. Nothing in this method
                // undoes the update if the export later fails.
                registrantDto.PermitIssueDt = SystemDateTime.Now.Date;
                _registrantDao.updateRegistrant(registrantDto);
                irpTransLog.insertTransLog(ctx, ctx.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, registrantDto.getString());

                if (!Directory.Exists(filepath)) {
                    Directory.CreateDirectory(filepath);
                }

                DataTable dtAct = dataSet.Tables["AccountInfo"];
                DataRow rowAct = dtAct.NewRow();

                DataTable dtVeh = dataSet.Tables["VehicleInfo"];
                DataRow rowVeh = dtVeh.NewRow();

                // A reprint with a null LcsVehicleDto adds no vehicle row, but the account and
                // fleet rows are still added and the PDF is still exported.
                if (isReprint == false) {

                    if (printside == 0)
                        rowVeh["flag"] = "B";
                    else if (printside == 1)
                        rowVeh["flag"] = "V";
                    else if (printside == 2)
                        rowVeh["flag"] = "P";

                    // UnitNo starts as the VIN as well; the masking steps at the end may overwrite
                    // either field.
                    rowVeh["Vin"] = vehicleDto.VIN;
                    rowVeh["UnitNo"] = vehicleDto.VIN;
                    // Keeps only characters 3 and 4 of the four-character model year, the
                    // two-digit year, and throws if the string is shorter than 4.
                    rowVeh["ModelYear"] = vehicleDto.ModelCCYY.Substring(2, 2);
                    rowVeh["VehMake"] = vehicleDto.ModelMakeInd;
                    rowVeh["AxlesNo"] = vehicleDto.Axles;
                    rowVeh["FuelType"] = vehicleDto.FuelTypeInd;
                    // Pads to five digits: an unladen weight of 3200 prints as "03200".
                    rowVeh["UnldnWeight"] = vehicleDto.UnladenWeight.ToString("00000");
                    // Same five-digit padding as the unladen weight: a GVW of 9000 becomes
                    // "09000", while 45000 stays as it is.
                    rowVeh["GrossVehWeight"] = GVW.leftPad(5, '0');
                    if (printside == 1) {
                        rowVeh["PlateNo"] = "";
                    } else {
                        rowVeh["PlateNo"] = registrantDto.PlateNbr;
                    }

                    // TearNo copies the plate value chosen just above, so on printside 1 it is
                    // empty too until masking may replace it.
                    rowVeh["TearNo"] = rowVeh["PlateNo"];
                    rowVeh["VehicleModel"] = vehicleDto.ModelModelInd;
                    rowVeh["Colour"] = vehicleDto.Color;
                    rowVeh["BodyType"] = vehicleDto.LcsBodyType;
                    // Both RINs are padded to nine digits: 12345 becomes "000012345".
                    rowVeh["PlateOwnerRIN"] = fleetDto.FlFleetRin.ToString("000000000");
                    rowVeh["VehicleOwnerRIN"] = registrantDto.OwnerRin.ToString("000000000");

                    if (pMcsIrRegOwnerAddrDto != null) {
                        rowVeh["VehicleAdd1"] = pMcsIrRegOwnerAddrDto.AddrLine1 + (!pMcsIrRegOwnerAddrDto.AddrLine2.Trim().Equals("") ? " , " + pMcsIrRegOwnerAddrDto.AddrLine2 : "");
                        // The city is followed by " , " and the jurisdiction name, or the
                        // jurisdiction name stands alone when the city is blank: city X and name Y
                        // give "X , Y".
                        rowVeh["VehicleAdd1Line2"] = pMcsIrRegOwnerAddrDto.City + (!pMcsIrRegOwnerAddrDto.City.Trim().Equals("") ? " , " + _iCdJurQueryService.getIrpJurName(pMcsIrRegOwnerAddrDto.Jur) : _iCdJurQueryService.getIrpJurName(pMcsIrRegOwnerAddrDto.Jur));
                        rowVeh["VehicleAdd1Zip"] = pMcsIrRegOwnerAddrDto.Zip;
                    }

                    if (mMcsIrRegOwnerAddrDto != null) {
                        rowVeh["VehicleAdd2"] = mMcsIrRegOwnerAddrDto.AddrLine1 + (mMcsIrRegOwnerAddrDto.AddrLine2.Trim() != "" ? " , " + mMcsIrRegOwnerAddrDto.AddrLine2 : "");
                        rowVeh["VehicleAdd2Line2"] = @mMcsIrRegOwnerAddrDto.City + (mMcsIrRegOwnerAddrDto.City.Trim() != "" ? " , " + _iCdJurQueryService.getIrpJurName(mMcsIrRegOwnerAddrDto.Jur) : _iCdJurQueryService.getIrpJurName(mMcsIrRegOwnerAddrDto.Jur));
                        rowVeh["VehicleAdd2Zip"] = mMcsIrRegOwnerAddrDto.Zip;
                    }

                    if (printside != 2)
                        rowVeh["VehicleStatus"] = vehicleDto.LcsVehicleStatus;

                    if (printside == 1) {
                        rowVeh["Plated"] = "UNPLATED";
                    } else {
                        // A plate number that is blank after trimming counts as unplated and
                        // triggers the plate masking below.
                        rowVeh["Plated"] = registrantDto.PlateNbr.Trim().Equals("") ? "UNPLATED" : "PLATED";

                    }
                    // A cylinder count of 0 prints as blank instead of "0".
                    rowVeh["NoOfCyl"] = vehicleDto.CylindersN == 0 ? "" : vehicleDto.CylindersN.ToString();
                    // The body style decides the code: "BS", in any case, gives "BPR", and any
                    // other style gives "CPR".
                    if (printside != 1) {
                        if (vehicleDto.BodyStyleInd.equalsIgnoreCase("BS")) {
                            rowVeh["ComProrate"] = "BPR";
                        } else {
                            rowVeh["ComProrate"] = "CPR";
                        }
                    }

                    // Plate statuses "MSG", "TRM" and "UAT", in any case, mark the vehicle
                    // unattached, which masks the vehicle identity fields below.
                    if (registrantDto.LcsPlateStatus.equalsIgnoreCaseOr("MSG", "TRM", "UAT")) {
                        rowVeh["Attached"] = "UNATTACHED";
                    } else {
                        rowVeh["Attached"] = "ATTACHED";
                    }

                    // The sticker number is cut to at most seven characters: "ABC12345" becomes
                    // "ABC1234", and "AB12" stays as it is.
                    rowVeh["ValTagNo"] = registrantDto.StkrNbr.isNotBlank() ? registrantDto.StkrNbr.Substring(0, Math.Min(7, registrantDto.StkrNbr.Length)) : "";
                    // A brand that is blank or just "-" prints as "BRAND - NONE".
                    rowVeh["VehicleBrand"] = "BRAND - " + (vehicleDto.LcsVehicleBrand.Trim().Equals("") || vehicleDto.LcsVehicleBrand.Trim().Equals("-") ? "NONE" : vehicleDto.LcsVehicleBrand);
                    // Printed as two-digit year, month and day separated by spaces, with the
                    // slashes replaced.
                    rowVeh["StickerIssueDate"] = (registrantDto.PermitIssueDt == SystemDateTime.MinValue ? "" : registrantDto.PermitIssueDt.ToString("yy/MM/dd").Replace("/", " "));
                    rowVeh["TitleNo"] = registrantDto.TitleNo;
                    rowVeh["LessorName"] = registrantDto.OperatingAs;
                    // Unattached masking runs first, then unplated masking. When both apply,
                    // UnitNo ends as asterisks, not blank, because the second block overwrites it.
                    if ((string)rowVeh["Attached"] == "UNATTACHED") {
                        rowVeh["Vin"] = "****************";
                        rowVeh["VehicleOwnerRIN"] = "****************";
                        rowVeh["TearNo"] = "**********";
                        rowVeh["UnitNo"] = "";
                        rowVeh["VehicleModel"] = "";
                        rowVeh["VehMake"] = "";
                        rowVeh["ModelYear"] = "";
                    }
                    if ((string)rowVeh["Plated"] == "UNPLATED") {
                        rowVeh["UnitNo"] = "****************";
                        rowVeh["PlateOwnerRIN"] = "****************";
                        rowVeh["PlateNo"] = "**********";
                    }

                    // The row must be added only after masking; fields set after Rows.Add would
                    // still change the stored row, so the order just keeps all edits in one place.
                    dtVeh.Rows.Add(rowVeh);
                } else {

                    if (LcsVehicleDto != null) {
                        if (printside == 0)
                            rowVeh["flag"] = "B";
                        else if (printside == 1)
                            rowVeh["flag"] = "V";
                        else if (printside == 2)
                            rowVeh["flag"] = "P";

                        rowVeh["Vin"] = LcsVehicleDto.Vin;
                        rowVeh["UnitNo"] = LcsVehicleDto.Vin;
                        // A null year gives a blank; a non-null year shorter than four characters
                        // throws.
                        rowVeh["ModelYear"] = LcsVehicleDto.Year != null ? LcsVehicleDto.Year.Substring(2, 2) : "";
                        rowVeh["VehMake"] = LcsVehicleDto.Make;
                        rowVeh["AxlesNo"] = LcsVehicleDto.Axles;
                        rowVeh["FuelType"] = LcsVehicleDto.FuelType;
                        // PadLeft only adds zeros and never truncates, so "3200" becomes "03200"
                        // and longer values stay as they are.
                        rowVeh["UnldnWeight"] = LcsVehicleDto.EmptyWeight != null ? LcsVehicleDto.EmptyWeight.PadLeft(5, '0') : "";
                        rowVeh["GrossVehWeight"] = GVW.leftPad(5, '0');

                        if (printside == 1) {
                            rowVeh["PlateNo"] = "";
                        } else {
                            if (LcsVehicleDto.LcsPlateInfo != null) {
                                rowVeh["PlateNo"] = LcsVehicleDto.LcsPlateInfo.Plate;
                            } else {
                                rowVeh["PlateNo"] = "";
                            }
                        }

                        rowVeh["TearNo"] = rowVeh["PlateNo"];
                        rowVeh["VehicleModel"] = LcsVehicleDto.Model;
                        rowVeh["Colour"] = LcsVehicleDto.Colour;
                        rowVeh["BodyType"] = LcsVehicleDto.BodtType;
                        // The vehicle owner RIN string is zero-padded to nine characters: "12345"
                        // becomes "000012345".
                        rowVeh["VehicleOwnerRIN"] = LcsVehicleDto.Rin != null ? LcsVehicleDto.Rin.PadLeft(9, '0') : "";
                        // The plate owner RIN is formatted like the stored-data path; with no
                        // plate info it is blank.
                        rowVeh["PlateOwnerRIN"] = LcsVehicleDto.LcsPlateInfo != null ? LcsVehicleDto.LcsPlateInfo.Rin.ToString("000000000") : "";

                        if (LcsVehicleDto.RegInfo != null) {
                            rowVeh["VehicleAdd1"] = LcsVehicleDto.RegInfo.AddrLine1;
                            rowVeh["VehicleAdd1Line2"] = LcsVehicleDto.RegInfo.City + (!LcsVehicleDto.RegInfo.City.Trim().Equals("") ? " , " + _iCdJurQueryService.getIrpJurName(LcsVehicleDto.RegInfo.Jur) : _iCdJurQueryService.getIrpJurName(LcsVehicleDto.RegInfo.Jur));
                            rowVeh["VehicleAdd1Zip"] = LcsVehicleDto.RegInfo.PostalCode;

                        }

                        // The mailing block is filled only when the registration info has a
                        // non-blank first mailing line.
                        if (LcsVehicleDto.RegInfo != null && LcsVehicleDto.RegInfo.MailAddrLine1.isNotBlank()) {
                            rowVeh["VehicleAdd2"] = LcsVehicleDto.RegInfo.MailAddrLine1 + (LcsVehicleDto.RegInfo.MailAddrLine2 != "" ? " , " + LcsVehicleDto.RegInfo.MailAddrLine2 : "");
                            rowVeh["VehicleAdd2Line2"] = LcsVehicleDto.RegInfo.MailCity + (LcsVehicleDto.RegInfo.MailCity != "" ? " , " + _iCdJurQueryService.getIrpJurName(LcsVehicleDto.RegInfo.MailJur) : _iCdJurQueryService.getIrpJurName(LcsVehicleDto.RegInfo.MailJur));
                            rowVeh["VehicleAdd2Zip"] = LcsVehicleDto.RegInfo.MailPostalCode;
                        }

                        if (printside != 2)
                            rowVeh["VehicleStatus"] = LcsVehicleDto.Status;

                        // In the reprint path Plated can be "UNPLATED", "UNATTACHED" or "PLATED".
                        // Only "UNPLATED", reached only with printside 1, triggers the plate
                        // masking at the end.
                        if (printside == 1) {
                            rowVeh["Plated"] = "UNPLATED";
                        } else {
                            if (LcsVehicleDto.Status.equalsIgnoreCaseOr("MSG", "TRM", "UAT")) {
                                rowVeh["Plated"] = "UNATTACHED";
                            } else {
                                if (LcsVehicleDto.LcsPlateInfo != null) {
                                    rowVeh["Plated"] = LcsVehicleDto.LcsPlateInfo.Plate.Trim().Equals("") ? "UNATTACHED" : "PLATED";
                                } else {
                                    rowVeh["Plated"] = "UNATTACHED";
                                }
                            }

                        }

                        // A value that converts to 0 leaves the column blank; any other value is
                        // copied as its original string.
                        rowVeh["NoOfCyl"] = LcsVehicleDto.Cylinders.ConvertToInt() == 0 ? "" : LcsVehicleDto.Cylinders;
                        if (printside != 1) {
                            if (LcsVehicleDto.BodtType.equalsIgnoreCase("BS")) {
                                rowVeh["ComProrate"] = "BPR";
                            } else {
                                rowVeh["ComProrate"] = "CPR";
                            }
                        }

                        // Here Attached depends only on printside: 1 gives "UNPLATED", 2 gives
                        // "UNATTACHED" and anything else gives "ATTACHED". So the identity masking
                        // below applies only to printside 2.
                        if (printside == 1) {
                            rowVeh["Attached"] = "UNPLATED";
                        } else if (printside == 2) {
                            rowVeh["Attached"] = "UNATTACHED";
                        } else {
                            rowVeh["Attached"] = "ATTACHED";
                        }


                        // The validation tag is left-padded with zeros to seven characters: "1234"
                        // becomes "0001234".
                        rowVeh["ValTagNo"] = LcsVehicleDto.LcsPlateInfo != null ? LcsVehicleDto.LcsPlateInfo.ValTag.PadLeft(7, '0') : "";
                        // Unlike the stored-data path, only a null brand becomes "NONE"; blank or
                        // "-" brands print as they are.
                        rowVeh["VehicleBrand"] = "BRAND - " + (LcsVehicleDto.Brand == null ? "NONE" : LcsVehicleDto.Brand);
                        // Uses the registrant's permit issue date just set to today, even though
                        // the other vehicle fields come from LcsVehicleDto.
                        rowVeh["StickerIssueDate"] = (registrantDto.PermitIssueDt == SystemDateTime.MinValue ? "" : registrantDto.PermitIssueDt.ToString("yy/MM/dd").Replace("/", " "));
                        // The title number column carries the permit value from the plate info in
                        // a reprint.
                        rowVeh["TitleNo"] = LcsVehicleDto.LcsPlateInfo != null ? LcsVehicleDto.LcsPlateInfo.Permit : "";
                        rowVeh["LessorName"] = registrantDto.OperatingAs;
                        if ((string)rowVeh["Attached"] == "UNATTACHED") {
                            rowVeh["Vin"] = "****************";
                            rowVeh["VehicleOwnerRIN"] = "****************";
                            rowVeh["TearNo"] = "**********";
                            rowVeh["UnitNo"] = "";
                            rowVeh["VehicleModel"] = "";
                            rowVeh["VehMake"] = "";
                            rowVeh["ModelYear"] = "";
                        }

                        if ((string)rowVeh["Plated"] == "UNPLATED") {
                            rowVeh["UnitNo"] = "****************";
                            rowVeh["PlateOwnerRIN"] = "****************";
                            rowVeh["PlateNo"] = "**********";
                        }

                        dtVeh.Rows.Add(rowVeh);
                    }
                }
                rowAct["MailingAddr1"] = pAddressDto.Line1 + (pAddressDto.Line2.Trim() != "" ? " , " : "") + pAddressDto.Line2;
                rowAct["PrisamAddr1"] = pAddressDto.CityDesc + (pAddressDto.CityDesc.Trim() != "" ? " , " + _iCdJurQueryService.getIrpJurName(pAddressDto.JUR) : _iCdJurQueryService.getIrpJurName(pAddressDto.JUR));
                rowAct["ZipCode1"] = pAddressDto.ZIP;
                rowAct["OwnerName"] = registrantDto.OwnerName;

                // The second address set is filled only when an "M" address exists; otherwise
                // those columns stay unset.
                if (mAddressDto != null) {
                    rowAct["MailingAddr2"] = mAddressDto.Line1 + (mAddressDto.Line2.Trim() != "" ? " , " : "") + mAddressDto.Line2;
                    rowAct["PrisamAddr2"] = mAddressDto.CityDesc + (mAddressDto.CityDesc.Trim() != "" ? " , " + _iCdJurQueryService.getIrpJurName(mAddressDto.JUR) : _iCdJurQueryService.getIrpJurName(mAddressDto.JUR));
                    rowAct["ZipCode2"] = mAddressDto.ZIP;

                }

                rowAct["SSCNo"] = registrantDto.SSCNbr;

                dtAct.Rows.Add(rowAct);

                DataTable dt = dataSet.Tables["FleetInfo"];
                DataRow row = dt.NewRow();
                row["FleetNo"] = fleetDto.DBA;
                // Same spaced yy MM dd text as StickerIssueDate, taken from the permit issue date
                // set earlier in this call.
                row["FleetEffDt"] = (registrantDto.PermitIssueDt == SystemDateTime.MinValue ? "" : registrantDto.PermitIssueDt.ToString("yy/MM/dd").Replace("/", " "));
                // The year, month and day are each padded to at least two digits and joined with
                // "/". ConvertToDateTime then parses the string, and it is printed as six-digit
                // yyMMdd.
                string fleetExpDate = fleetDto.FltExpYear.ToString("00") + "/" + fleetDto.FltExpMonth.ToString("00") + "/" + fleetDto.FltExpDay.ToString("00");
                row["FleetExpDt"] = fleetExpDate.ConvertToDateTime().ToString("yyMMdd");
                row["RegName"] = fleetDto.RegistrantName;

                // OFFICE Id combine

                MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(registrantDto.LastUpdUserId);
                // The office id, "-", the last character of the mainframe user id, and "/ON":
                // office "12" with user "XYZ7" gives "12-7/ON". With no user or a blank id it
                // gives "12-/ON".
                string officeId = registrantDto.OfficeId + "-" + (mvUserDto != null ? (mvUserDto.MainframeUserId.isNotBlank() ? mvUserDto.MainframeUserId.Substring(mvUserDto.MainframeUserId.Length - 1) : "") : "")
                + "/ON";
                logger.info("LastUpdUserId in RegDto : " + registrantDto.LastUpdUserId + " Mainframe user id : " + (mvUserDto != null ? mvUserDto.MainframeUserId : "") + " Office Id in vehicle permit: " + officeId);

                row["OfficeId"] = officeId;
                // The fleet type class comes from the body style and is left unset for printside
                // 2.
                if (printside != 2) {
                    row["FleetType"] = appUtil.getVehicleClass(vehicleDto.BodyStyleInd);
                }
                dt.Rows.Add(row);

                // The export writes the filled DataSet to fileName as a PDF, and that same name is
                // returned to the caller.
                appUtil.reportLoadAndExportToDisk(false, false,
              Constants.Urls.CrystalRepots.VehiclePermitReport, dataSet,
              string.Empty, string.Empty,
              fileName, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, (DataSet)null, (string)null);


            } catch (Exception e) {
                // Only failures inside the try are logged and wrapped with the method name,
                // keeping the original as the inner exception. Errors in the data fetches above it
                // propagate unwrapped.
                logger.fatal("Exception in GenerateReport.generateVehiclePermitReport():" + e);
                throw new Exception("Exception in GenerateReport.generateVehiclePermitReport():" + e.Message, e);
            }
            logger.info("Exiting GenerateReport.generateVehiclePermitReport()");
            return fileName;
        }


        /// <summary>
        /// Builds the MV1 form from the vehicle's sales tax record (seller and buyer), vehicle data
        /// and the "RST" fee. All data access happens inside the try, so fetch failures are logged
        /// and wrapped too.
        /// </summary>
        public string generateMV1Report(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short supNo, int vehId, SessionContext context) {

            logger.debug("Entering GenerateReport.generateMV1Report(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short supNo, int vehId)()");
            string filepath = Constants.ReportFolderPath.IRP.MV1PdfPath;
            string fileName = filepath + "MV1" + SystemDateTime.Now.ToString("yyyyMMdd") + "_" + SystemDateTime.Now.ToString("HHmmssfff");
            fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, (context.UserId == null ? "" : context.UserId));
            // The folder is created before the try, so a failure here is not wrapped or logged by
            // this method's handler.
            if (!Directory.Exists(filepath)) {
                Directory.CreateDirectory(filepath);
            }
            decimal admFeeM;

            // The paid amount defaults to 0 and is replaced only when an "RST" vehicle supplement
            // fee record is found.
            admFeeM = 0;
            AppErrors errors = new AppErrors();
            DataSet dataSet = new DataSet();

            try {
                // Must define "VehicleInfo", "AccountInfo", "FleetInfo" and "FeesInfo", all four
                // of which are filled below.
                dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                // Fleet info
                FleetDto fleetDto = _fleetDao.fetchFleet(accountNo, fleetNo, fltExpCcYy, fltExpMm);

                // Account Info
                AccountDto accountDto = _iAccountQueryService.getAccount(accountNo);

                // Supplement info

                SupplementDto supplementDto = _supplementDao.getSupplement(accountNo, fleetNo, fleetDto.FltExpYear, fleetDto.FltExpMonth, supNo);

                AddressDto pAddressDto = _addressDao.getAddress(accountNo, "P", "I", fleetNo, fltExpCcYy);

                AddressDto mAddressDto = _addressDao.getAddress(accountNo, "M", "I", fleetNo, fltExpCcYy);

                // Vehicle Supplement Info

                VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails
                (accountNo, fleetNo, fleetDto.FltExpYear, fleetDto.FltExpMonth, supNo, vehId);

                McsIrRegOwnerAddrDto pMcsIrRegOwnerAddrDto = new McsIrRegOwnerAddrDto();
                McsIrRegOwnerAddrDto mMcsIrRegOwnerAddrDto = new McsIrRegOwnerAddrDto();

                pMcsIrRegOwnerAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", vehicleSupplementDto.RegId);
                mMcsIrRegOwnerAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", vehicleSupplementDto.RegId);

                // Vehicle Info
                VehicleDto vehicleDto = _vehicleDao.GetVehicleDtoForProofOfProrate(vehId,vehicleSupplementDto.getSeqNo());

                // Registration info

                RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.RegId);

                SuppFeeDto[] suppFeeDtos = _suppFeeDao.getSuppFeeFor(accountNo, fleetNo, fleetDto.FltExpYear, fleetDto.FltExpMonth, supNo).ToArray();

                VehicleSuppFeeDto vehicleSuppFeeDto = _vehSupFeeDao.getVehicleSupplementFee(accountNo, fleetNo, fleetDto.FltExpYear, fleetDto.FltExpMonth, supNo, vehId, "RST");

                McsIrSalesTaxDto mcsIrSalesTaxDto = _mcsIrSalesTaxDao.getMcsIrSalesTaxDto(accountNo, fltExpCcYy, fltExpMm, fleetNo, supNo, vehId);
                if (vehicleSuppFeeDto != null) {
                    admFeeM = vehicleSuppFeeDto.AdmFeeM;
                }
 
                DataTable dtVeh = dataSet.Tables["VehicleInfo"];
                DataRow rowVeh = dtVeh.NewRow();

                rowVeh["Vin"] = vehicleDto.VIN;
                // Unlike the permit, the full model year string is printed here, without cutting
                // it to two digits.
                rowVeh["ModelYear"] = vehicleDto.ModelCCYY;
                rowVeh["VehMake"] = vehicleDto.ModelMakeInd;
                rowVeh["PlateNo"] = registrantDto.PlateNbr;
                rowVeh["VehicleModel"] = vehicleDto.ModelModelInd;
                // Body type on this form is the vehicle class derived from the body style, not the
                // stored body type, which goes to VehType instead.
                rowVeh["BodyType"] = appUtil.getVehicleClass(vehicleDto.BodyStyleInd);
                // Without a sales tax record, the seller, buyer and zip columns stay unset, but
                // all rows are still added and the PDF is produced.
                if (mcsIrSalesTaxDto != null) {
                rowVeh["VehicleAdd1"] = mcsIrSalesTaxDto.SellerAddr;
                // The comma is added only when the seller jurisdiction is non-blank: city X and
                // jurisdiction Y give "X, Y", and a blank jurisdiction leaves just X.
                rowVeh["VehicleAdd2"] = mcsIrSalesTaxDto.SellerCity + (mcsIrSalesTaxDto.SellerJur.Trim().Equals(string.Empty) ? string.Empty : ", ") + mcsIrSalesTaxDto.SellerJur;
                }
                rowVeh["VehType"] = vehicleDto.LcsBodyType;

                dtVeh.Rows.Add(rowVeh);

                DataTable dtAct = dataSet.Tables["AccountInfo"];
                DataRow rowAct = dtAct.NewRow();
                // Seller details go to the AccountInfo columns, while the buyer's name goes to
                // RegName in FleetInfo below.
                if (mcsIrSalesTaxDto != null)  rowAct["OwnerName"] = mcsIrSalesTaxDto.SellerName;
                if (mcsIrSalesTaxDto != null) {
                    rowAct["PhAddr1"] = mcsIrSalesTaxDto.BuyerAddr;
                    rowAct["PhAddr2"] = mcsIrSalesTaxDto.BuyerCity + (mcsIrSalesTaxDto.BuyerJur.Trim().Equals(string.Empty) ? string.Empty : ", ") + mcsIrSalesTaxDto.BuyerJur;
                }
                // Zip codes are converted using each party's jurisdiction; the buyer's
                // jurisdiction is trimmed first and the seller's is passed as is.
                if (mcsIrSalesTaxDto != null) rowAct["ZipCode1"] = appUtil.convertZipCode(mcsIrSalesTaxDto.SellerPostcode, mcsIrSalesTaxDto.SellerJur);
                if (mcsIrSalesTaxDto != null) rowAct["ZipCode2"] = appUtil.convertZipCode(mcsIrSalesTaxDto.BuyerPostcode, mcsIrSalesTaxDto.BuyerJur.Trim());
                dtAct.Rows.Add(rowAct);

                DataTable dt = dataSet.Tables["FleetInfo"];
                DataRow row = dt.NewRow();
                if (mcsIrSalesTaxDto != null) row["RegName"] = mcsIrSalesTaxDto.BuyerName;

                // OFFICE Id combine

                MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(registrantDto.LastUpdUserId);
                // Same office id rule as the permit: office "12" with user "XYZ7" gives "12-7/ON".
                row["OfficeId"] = registrantDto.OfficeId + "-" + (mvUserDto != null ? (mvUserDto.MainframeUserId.isNotBlank() ? mvUserDto.MainframeUserId.Substring(mvUserDto.MainframeUserId.Length - 1) : "") : "")
                + "/ON";
                dt.Rows.Add(row);

                DataTable dt1 = dataSet.Tables["FeesInfo"];
                DataRow row1 = dt1.NewRow();
                // A missing taxable amount prints as "0.00"; 1234.5 prints as "1234.50".
                row1["RST13"] = (vehicleSupplementDto.TaxableM.HasValue ? vehicleSupplementDto.TaxableM.Value : 0).ToString("0.00");
                // The "RST" administration fee, or 0 when no record was found, printed with two
                // decimals.
                row1["RST13Paid"] = admFeeM.ToString("0.00");
                dt1.Rows.Add(row1);

                // The export writes the filled DataSet to fileName as a PDF, and that same name is
                // returned to the caller.
                appUtil.reportLoadAndExportToDisk(false, false,
              Constants.Urls.CrystalRepots.MV1Report, dataSet,
              string.Empty, string.Empty,
              fileName, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, (DataSet)null, (string)null);
            } catch (Exception e) {
                // The message and the log entry both name the method with its parameter list; the
                // original exception is kept as the inner exception.
                logger.fatal("Exception in GenerateReport.generateMV1Report(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short supNo, int vehId)():" + e);
                throw new Exception("Exception in GenerateReport.generateMV1Report(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short supNo, int vehId)():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateMV1Report(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short supNo, int vehId)()");

            return fileName;
        }
    }
}
