/*
 * Runs a batch that sends fleet VINs to an external VIN decoder and writes the failures to a
 * fixed-width text report, and adds lookups and validations used when vehicles are reinstated,
 * renewed or checked against the previous registration year. Most lookup methods pass their
 * arguments to a data-access object, log any exception as fatal and rethrow it wrapped in a plain
 * Exception whose message carries the original one, with the original kept as the inner exception.
 * The validation methods gather rows from several data-access objects, compare them in memory and
 * return an AppErrors holder. Results and failures are reported through that holder or a
 * BatchResponse rather than thrown, except where a wrapped exception is rethrown.
 */
using IRPDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using System.Data;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.UIC.VINDecoder;
using Utility.Standard.Dto.UIC;
using static Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class VehicleQueryService : IVehicleQueryService
    {
        #region 6.9 VINA Checks
        /// <summary>
        /// Processing the VINA records to validate
        /// </summary>
        /// <param name="context"></param>
        /// <param name="batchResponse"></param>
        /// <param name="accountNbr"></param>
        /// <param name="flExpYear"></param>
        /// <returns>List of results. Pass/Fail</returns>
        public BatchResponse VINAChecksBatchProcess(SessionContext context, BatchResponse batchResponse, int accountNbr, short flExpYear)
        {
            // Fetches the fleet vehicles for the account and expiry year, decodes each VIN through
            // the UIC connector and collects only the VINs whose call returned errors. When at
            // least one VIN fails it writes them to a timestamped report. Progress and problems go
            // into batchResponse.Info, and exceptions are added with InsertException, so the
            // caller always gets the same batchResponse back, whether the run worked or failed.
            logger.info("Entering into VINAChecksBatchProcess");
            try
            {
                // Keyed by VIN, with the cleaned decoder error text as the value. It is both the
                // list of VINs to skip and the only data source for the report.
                var errorMessageDictionary = new Dictionary<string, string>();
                AppErrors appErrors = null;
                // With no decoder client type configured, nothing is queried. Only the info line
                // is added and TotalRecords and SuccessRecords keep whatever values the caller
                // set.
                if (StringUtil.isBlank(UtilSettings.VinDecoderClientType))
                {
                    batchResponse.Info.AppendLine("Vin Decoder service available flag is off.");                    
                }
                else
                {
                    var vehicleDtolist = _fleetVehicleDao.getVINForVINAChecks(accountNbr, flExpYear);
                    if (vehicleDtolist == null || vehicleDtolist.Count == 0)
                    {
                        batchResponse.Info.AppendLine("No records found to process.");
                    }
                    else
                    {
                        foreach (FleetVehicleDto fleetVehicleDto in vehicleDtolist)
                        {
                            // Vehicle details are keyed by the fleet row's VehId and SeqNo. The
                            // VIN comes from this row, not from the fleet row.
                            var vehicleDto = _vehicleDao.fetchVehicleDetails(fleetVehicleDto.VehId, fleetVehicleDto.SeqNo);
                            string vin = string.Empty;
                            appErrors = new AppErrors();
                            // A fleet row without a vehicle record is noted with its account,
                            // fleet, expiry and vehicle keys and skipped, so no decoder call is
                            // made for it.
                            if (vehicleDto == null)
                            {
                                batchResponse.Info.AppendLine("Records does not exist for, AccontNo.#" + fleetVehicleDto.AccountNo + ", FleetNo.#" + fleetVehicleDto.FltNbr + ", FleetExpCCYY#" + fleetVehicleDto.FltExpCcYy + ", FleetExpMM#" + fleetVehicleDto.FltExpMm + ", VehId:" + fleetVehicleDto.VehId);
                                continue;
                            }
                            vin = vehicleDto.VIN;

                            // A VIN already in the dictionary has failed once. Skipping it keeps
                            // the Add below from throwing on a duplicate key and lists each
                            // failing VIN once. VINs that decoded cleanly are never stored, so a
                            // repeated passing VIN is sent again.
                            if (errorMessageDictionary.ContainsKey(vin))
                                continue;

                            var decodeVinRequestDto = new DecodeVINRequestDto
                            {
                                VIN = vin,
                                Context = context
                            };
                            // The connector routes the call by InterfaceName and OperationName,
                            // and carries the VIN and session in ParameterDto.
                            var uICInput = new UICInput
                            {
                                ParameterDto = decodeVinRequestDto,
                                InterfaceName = "VINDecoder",
                                OperationName = "DecodeVIN",
                                UNAME = context.UserId,
                                Enitity = string.Empty
                            };
                            // Tags the call with the fleet's account, fleet number, expiry year
                            // and month, and the VIN, with -1 passed in the fifth position as
                            // written.
                            uICInput.setStringForSuppDetails(fleetVehicleDto.AccountNo,
                                fleetVehicleDto.FltNbr,
                                fleetVehicleDto.FltExpCcYy,
                                fleetVehicleDto.FltExpMm,
                                -1,
                                vin);
                            UICOutput uICOutput = null;

                            // The call is made once per vehicle, one after another. An exception
                            // here leaves the loop and reaches the outer catch, so the run stops
                            // and no report is written, even for failures already collected.
                            uICOutput = _iUICConnectorQueryService.execute(uICInput, context);

                            // A null output, or an output whose errors extract to null, counts as
                            // a pass and the VIN is not recorded.
                            if (uICOutput != null && Constants.AppUtil.extractErrors(uICOutput.AppErrors) != null)
                            {
                                // The list-item tags are removed so each message reads as plain
                                // text on one report line. For example, "<li>X</li>" becomes "X".
                                errorMessageDictionary.Add(vin, Constants.AppUtil.extractString(uICOutput.AppErrors).Replace("<li>", string.Empty).Replace("</li>", string.Empty));
                            }
                        }

                        // The report file is produced only when at least one VIN failed. Otherwise
                        // only an info line is added.
                        if (errorMessageDictionary.Count > 0)
                        {
                            // TotalRecords is the number of distinct failing VINs. SuccessRecords
                            // is counted per row actually written, so the two differ if writing
                            // stops partway.
                            batchResponse.TotalRecords = errorMessageDictionary.Count;
                            TextWriter tw = null;
                            try
                            {
                                // The configured folder is joined to the name by plain
                                // concatenation, so the setting must already end with a path
                                // separator. The timestamp goes down to seconds, so two runs in
                                // the same second target the same file name.
                                string fileName = Constants.IrpSettings.VINAChecking + "VINAChecking_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".txt";
                                // The folder is created on demand, so the first run on a new
                                // machine does not fail opening the writer.
                                if (!System.IO.Directory.Exists(Constants.IrpSettings.VINAChecking))
                                {
                                    System.IO.Directory.CreateDirectory(Constants.IrpSettings.VINAChecking);
                                }
                                // StreamWriter with a path creates the file, or overwrites it if a
                                // file of that name already exists.
                                tw = new StreamWriter(fileName);
                                // The header block is laid out for a 150-character line: the date
                                // on the right, then two centred titles.
                                tw.WriteLine(StringUtil.leftPad("Date: " + StringUtil.DateToString(DateTime.Today), 150, " "));
                                tw.WriteLine(StringUtil.center(AppResources.lblsynevel, 150, " "));
                                tw.WriteLine(StringUtil.center("VINA Checking Report", 150, " "));
                                tw.WriteLine();
                                // Column widths are 25 characters for VIN and 100 for messages.
                                // The dashed rule under the headings spans the full 150
                                // characters.
                                tw.Write(StringUtil.rightPad("VIN", 25, " "));
                                tw.Write(StringUtil.rightPad("VINA Error Messages", 100, " "));
                                tw.WriteLine();
                                tw.Write(StringUtil.rightPad("", 150, "-"));
                                tw.WriteLine();

                                foreach (KeyValuePair<string, string> item in errorMessageDictionary)
                                {
                                    tw.Write(StringUtil.rightPad(StringUtil.trimToEmpty(item.Key), 25, " "));
                                    // Padding a message to its own length adds nothing, so a
                                    // message longer than 100 characters runs past the column
                                    // instead of being cut.
                                    tw.Write(StringUtil.rightPad(item.Value, item.Value.Length, " "));
                                    tw.WriteLine();
                                    // Incremented only after a row is written, so the footer total
                                    // below matches the rows in the file.
                                    batchResponse.SuccessRecords++;
                                }
                                tw.WriteLine(string.Empty);
                                tw.Write(StringUtil.rightPad("Total Records: " + batchResponse.SuccessRecords, 100, " "));
                                tw.WriteLine();

                            }
                            catch (Exception ex)
                            {
                                batchResponse.Info.AppendLine("Error Generated while writing text file.");
                                batchResponse.InsertException(ex);
                            }
                            finally
                            {
                                // Closing in finally flushes the buffered text and releases the
                                // file even when writing threw.
                                if (tw != null)
                                {
                                    tw.Close();
                                }
                            }
                        }
                        else
                        {
                            batchResponse.Info.AppendLine("No record found to generate report.");
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure outside the file writing, including database or connector errors, is
                // captured in batchResponse instead of being thrown to the batch caller.
                batchResponse.InsertException(exception);
            }
            logger.info("Exiting from VINAChecksBatchProcess");
            return batchResponse;
        }

        #endregion

        #region Task #74381 - AT - New VendorId - Online - Vehicle Reinstatement

        /// <summary>
        /// Fetches the vehicles matching the VIN, plate number or unit number for reinstatement
        /// </summary>
        /// <param name="vin"></param>
        /// <param name="plateNo"></param>
        /// <param name="unitNo"></param>
        /// <param name="accountNbr"></param>
        /// <param name="flNbr"></param>
        /// <param name="flExpYear"></param>
        /// <param name="flExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="srvcType"></param>
        /// <returns></returns>
        public List<VehicleDto> getVehicleDtoByVinOrPlateNoForReinstatement(string vin, string plateNo, string unitNo, int accountNbr, short flNbr, short flExpYear, short flExpMonth, int suppNo, string srvcType)
        {
            // Passes all search and fleet keys to the vehicle DAO unchanged and returns its list
            // as is, including null. A DAO failure is logged and rethrown with the original
            // exception as the inner exception.
            logger.debug("Entering VehicleQueryService.getVehicleDtoByVinOrPlateNoForReinstatement()");
            List<VehicleDto> vehllst = null;
            try
            {
                vehllst = _vehicleDao.getVehicleDtoByVinOrPlateNoForReinstatement(vin, plateNo, unitNo, accountNbr, flNbr, flExpYear, flExpMonth, suppNo, srvcType);
            }
            catch (Exception dbException)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleDtoByVinOrPlateNoForReinstatement() while fetching VehicleSupplement : ", dbException);
                throw new Exception("Exception at VehicleQueryService.getVehicleDtoByVinOrPlateNoForReinstatement() while fetching VehicleSupplement : " + dbException.Message, dbException);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleDtoByVinOrPlateNoForReinstatement()");
            return vehllst;
        }
        #endregion

        #region Task #74381 - AT - New VendorId - Online - Vehicle Reinstatement
        /// <summary>
        /// Looks up the previous-year registrant for reinstatement by passing the fleet keys,
        /// identifiers and supplement number to the registrant DAO. It returns the DAO result,
        /// possibly null, and wraps any exception in the same way as the other lookups.
        /// </summary>
        public RegistrantDto GetRegDetailsForVehicleReinstatementForPreviousYear(int accountNo, short fleetNo, short fleetExpCcYy,
          short fleetExpMm, string vin, string plateNo, string unitNo, short supplementNbr)
        {
            logger.debug("Entering VehicleQueryService.GetRegDetailsForVehicleReinstatementForPreviousYear()");
            RegistrantDto registrantDto = null;

            try
            {
                registrantDto = _registrantDao.GetRegDetailsForVehicleReinstatementForPreviousYear(accountNo, fleetNo, fleetExpCcYy, fleetExpMm,
                    vin, plateNo, unitNo, supplementNbr);
            }
            catch (Exception dbException)
            {
                logger.fatal("Exception at VehicleQueryService.GetRegDetailsForVehicleReinstatementForPreviousYear() while fetching Registrant : ", dbException);
                throw new Exception("Exception at VehicleQueryService.GetRegDetailsForVehicleReinstatementForPreviousYear() while fetching Registrant : " + dbException.Message, dbException);
            }
            logger.debug("exiting VehicleQueryService.GetRegDetailsForVehicleReinstatementForPreviousYear()");
            return registrantDto;
        }

        /// <summary>
        /// Sorts VehicleFeeDto with the order of jurisdiction
        /// </summary>
        /// <param name="lstVehicleFeeDto"></param>
        /// <returns></returns>
        public List<VehicleFeeDto> sortVehicleFeeDto(List<VehicleFeeDto> lstVehicleFeeDto)
        {
            // Orders fees as follows: the base-jurisdiction entry first, then the home country's
            // jurisdictions, then the other country's, then any remaining ones. Each group keeps
            // its input order. For example, with input [X(US), B(base), Y(Canada), Z(neither)] and
            // a US setting, the result is [B, X, Y, Z].
            List<VehicleFeeDto> sortedLstVehicleFeeDto = new List<VehicleFeeDto>();
            List<VehicleFeeDto> usJurVehicleFee = new List<VehicleFeeDto>();
            List<VehicleFeeDto> caJurVehicleFee = new List<VehicleFeeDto>();
            List<VehicleFeeDto> extraJurFee = new List<VehicleFeeDto>();

            // The jurisdiction code lists come from the jurisdiction query service by country code
            // "C" and "U". They are fetched on every call.
            List<string> canadianJurisdictions = _iCdJurQueryService.getJurisByCountryCode("C");
            List<string> usJurisdictions = _iCdJurQueryService.getJurisByCountryCode("U");

            // Only the first entry matching the configured base jurisdiction is moved to the
            // front. Any further entries with the same code fall into the country groups.
            VehicleFeeDto baseJur = lstVehicleFeeDto.Where(m => m.Jur == Utility.Standard.Util.Constants.UtilSettings.BaseJuris).ToList().FirstOrDefault();            

            if (baseJur != null)
            {
                sortedLstVehicleFeeDto.Insert(0, baseJur);
                // Remove changes the caller's list, so after this call the argument no longer
                // contains the base entry.
                lstVehicleFeeDto.Remove(baseJur);
            }
            usJurVehicleFee = lstVehicleFeeDto.Where(a => usJurisdictions.Contains(a.Jur)).ToList();
            caJurVehicleFee = lstVehicleFeeDto.Where(a => canadianJurisdictions.Contains(a.Jur)).ToList();
            extraJurFee = lstVehicleFeeDto.Where(a => !canadianJurisdictions.Contains(a.Jur) && !usJurisdictions.Contains(a.Jur)).ToList();

            // The installation's country flag decides which country group follows the base entry.
            // The group of entries in neither country list always comes last.
            if (Constants.IsCanadianJurisdiction)
            {
                sortedLstVehicleFeeDto.AddRange(caJurVehicleFee);
                sortedLstVehicleFeeDto.AddRange(usJurVehicleFee);
            }
            else
            {
                sortedLstVehicleFeeDto.AddRange(usJurVehicleFee);
                sortedLstVehicleFeeDto.AddRange(caJurVehicleFee);
            }
            sortedLstVehicleFeeDto.AddRange(extraJurFee);
            return sortedLstVehicleFeeDto;
        }

        /// <summary>
        /// Check for vanity plate
        /// </summary>
        /// <param name="IsVanity"></param>
        /// <param name="vehSupDto"></param>
        /// <returns></returns>
        public AppErrors checkVanityPlate(bool IsVanity, VehicleSupplementDto vehSupDto, int currentSupNo, string VIN)
        {
            // Returns an empty AppErrors unless IsVanity is set. Otherwise it runs two plate
            // lookups, and each lookup adds at most one IRPVEH448 error built from its first
            // match. The message carries the plate, account, VIN and expiry as MM/CCYY, so month 3
            // is written as "03/" followed by the year.
            AppErrors errors = new AppErrors();
            if (IsVanity)
            {
                // The first check looks for any registration with status ACTIVE that holds the
                // supplement's existing plate number.
                List<RegistrantDto> regDtoList = _registrantDao.getActiveRegVehDTObyPlateno(vehSupDto.ExistingPlateNbr, Utility.Standard.Util.Constants.VehicleStatus.ACTIVE);
                if (regDtoList.Count > 0)
                {                    
                    string expDtMonthYear = regDtoList[0].FltExpMm.ToString().PadLeft(2, '0') + "/" + regDtoList[0].FlExpCcYy.ToString();
                    errors.addAppError(string.Format(UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPVEH448), vehSupDto.ExistingPlateNbr, regDtoList[0].AccountNo.ToString(), regDtoList[0].VIN.ToString(), expDtMonthYear));
                }

                // The second check passes the fleet keys, the current supplement number, the VIN
                // and the plate to the DAO's same-plate query. Both checks can fire, giving two
                // messages.
                List<RegistrantDto> SamePlateToOtherVehicleList = _registrantDao.getSamePlateToOtherVehicle(vehSupDto.AccountNo, vehSupDto.FleetNo, vehSupDto.FltExpYr, vehSupDto.FltExpM, currentSupNo, VIN, vehSupDto.ExistingPlateNbr);
                if (SamePlateToOtherVehicleList.Count > 0)
                {                    
                    string expDtMonthYear = SamePlateToOtherVehicleList[0].FltExpMm.ToString().PadLeft(2, '0') + "/" + SamePlateToOtherVehicleList[0].FlExpCcYy.ToString();
                    errors.addAppError(string.Format(UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPVEH448), vehSupDto.ExistingPlateNbr, SamePlateToOtherVehicleList[0].AccountNo.ToString(), SamePlateToOtherVehicleList[0].VIN.ToString(), expDtMonthYear));
                }
            }
            return errors;
        }
        /// <summary>
        /// Compare Registration plate number for added vehicle with previous year
        /// </summary>
        /// <returns></returns>
        public AppErrors compareVehicleFromPrevYear(SessionContext irpSessionContext)
        {
            // Reads the account, fleet, expiry and supplement from the session and finds vehicles
            // whose plate or registration does not carry over from the old fleet expiry. It
            // collects their unit numbers and reports them all in one IRPVEH450 error. Any
            // exception is logged and rethrown wrapped.
            int acctNo = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short FleetNo = irpSessionContext.getFleetNumber();
            short FltExpCcYy = irpSessionContext.getFleetExpCcYy();
            short FltExpMm = irpSessionContext.getFleetExpMm();
            short SupNo = irpSessionContext.getSupplementNbr();
            List<string> addedPlateList = new List<string>();
            AppErrors errBean = new AppErrors();

            logger.debug("Entering VehicleQueryService.CompareVehicleFromPrevYear()");
            try
            {
                // First pass: vehicles on the current supplement with service type "RWC".
                List<VehicleSupplementDto> lstSuppAddVeh = _vehicleSupplementDao.fetchVehicleSuppDetails(acctNo, FleetNo, FltExpCcYy, FltExpMm, SupNo, new string[] { "RWC" });
                FleetDto fltDto = _iFleetQueryService.fetchFleetDto(acctNo, FleetNo, FltExpCcYy, FltExpMm);
                if (fltDto == null)
                {
                    logger.debug("FleetDto is Null in VehicleQueryService.CompareVehicleFromPrevYear()");
                }
                if (fltDto != null)
                {
                    // Fleets of the foreign-power type skip both passes, so they never get an
                    // error. A missing fleet also yields no error, only a debug line.
                    if (!StringUtil.equalsIgnoreCase(fltDto.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet))
                    {
                        foreach (VehicleSupplementDto vehSuppDto in lstSuppAddVeh)
                        {
                            // The same vehicle is looked up under the session's old fleet expiry
                            // year and month.
                            FleetVehicleDto fltVehDto = _fleetVehicleDao.get(acctNo, FleetNo, irpSessionContext.getOldFleetExpCcYy(), irpSessionContext.getOldFleetExpMm(), vehSuppDto.getVehId());
                            if (fltVehDto != null)
                            {
                                // Trim lets a padded status value still match "A". Only vehicles
                                // active in the old year are compared.
                                if (StringUtil.equalsIgnoreCase(fltVehDto.getVehStsInd().Trim(), "A"))
                                {
                                    RegistrantDto regDtoPrev = _registrantDao.fetchRegistrantDetails(fltVehDto.getRegId());
                                    RegistrantDto regDto = _registrantDao.fetchRegistrantDetails(vehSuppDto.getRegId());
                                    if (regDtoPrev != null && regDto != null)
                                    {
                                        // A unit is flagged when the old plate was blank or
                                        // differs from the new plate, ignoring case. The unit
                                        // number is stored, not the plate.
                                        if (StringUtil.isBlank(regDtoPrev.PlateNbr) || !StringUtil.equalsIgnoreCase(regDtoPrev.PlateNbr, regDto.PlateNbr))
                                        {
                                            addedPlateList.Add(regDto.UnitNo);
                                        }
                                    }
                                }
                            }
                        }

                        // Second pass: every vehicle in the old-year fleet, looking for active
                        // ones that have no supplement in the current year.
                        List<FleetVehicleDto> fltVehDtoList = _fleetVehicleDao.fetchFleetVehicleDetails(acctNo, FleetNo,
                            irpSessionContext.getOldFleetExpCcYy(), irpSessionContext.getOldFleetExpMm());
                        foreach (FleetVehicleDto fltVehDto in fltVehDtoList)
                        {
                            if (fltVehDto != null)
                            {
                                if (StringUtil.equalsIgnoreCase(fltVehDto.getVehStsInd(), "A"))
                                {
                                    VehicleSupplementDto maxSupNo = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(acctNo, FleetNo, FltExpCcYy, FltExpMm, fltVehDto.getVehId());
                                    if (maxSupNo == null)
                                    {
                                        // For such a vehicle, its latest supplement that is not
                                        // open in the old year decides whether it counts.
                                        VehicleSupplementDto notOpenMaxSupNbr =
                                            _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(acctNo,
                                                FleetNo, irpSessionContext.getOldFleetExpCcYy(),
                                                irpSessionContext.getOldFleetExpMm(), fltVehDto.getVehId());
                                        // Only service types AVE, AXT and AFT are considered.
                                        // Others are ignored.
                                        if (notOpenMaxSupNbr != null
                                            && StringUtil.equalsIgnoreCaseOr(notOpenMaxSupNbr.getSrvcTypeInd(), "AVE",
                                            "AXT", "AFT"))
                                        {
                                            RegistrantDto regDto = _registrantDao.fetchRegistrantDetails(notOpenMaxSupNbr.RegId);
                                            if (regDto == null)
                                                continue;
                                            VehicleDto vehDto = _vehicleDao.fetchVehicleDetails(notOpenMaxSupNbr.getVehId(), notOpenMaxSupNbr.getSeqNo());
                                            // If no active registrant holds this unit number in
                                            // the current fleet year, the unit is reported. "U"
                                            // and false are passed as written.
                                            RegistrantDto activeRegistrantDto = _registrantDao.getActiveRegDetails(acctNo, FleetNo, FltExpCcYy, FltExpMm, new List<string> { regDto.getUnitNo() }, "U", false);
                                            if (activeRegistrantDto == null)
                                            {
                                                addedPlateList.Add(regDto.UnitNo);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // All flagged units go into one message as a comma-separated list. A unit caught
                // by both passes appears twice.
                if (addedPlateList.Count() > 0)
                {
                    errBean.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH450, StringUtil.getCommaSeparatedStringFromList(addedPlateList)));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in VehicleQueryService.CompareVehicleFromPrevYear()-" + e);
                throw new Exception("Exception @ VehicleQueryService.CompareVehicleFromPrevYear() @ " + e.Message, e);
            }
            return errBean;
        }

        /// <summary>
        /// Fetch VehicleSupplement bean In which a particular Vehicle is Added
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fltNo"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, int vehId)
        {
            // Delegates to the supplement DAO for the supplement record in which the vehicle was
            // added to the fleet. It returns the result unchanged and wraps any failure.
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded()");
            VehicleSupplementDto vehSuppDto = null;
            try
            {
                vehSuppDto = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(accountNo, fltNo, vehId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded():" + e);
                throw new Exception("Exception in VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded():" + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded()");
            return vehSuppDto;
        }
        #endregion

        #region Fleet Conversion
        /// <summary>
        /// Method to fetch data for VehicleAudit.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <returns></returns>
        public DataSet fetchVehicleDataForAuditDS(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth,
           int currentindex, SortDirection sortDirection, int count, string sortExpr, ref int allTablesCount)
        {
            // Passes the fleet keys together with the paging and sort arguments to the DAO.
            // Because allTablesCount is passed by ref, any value the DAO assigns, such as a row
            // total for the grid, reaches the caller.
            logger.debug("Entering VehicleQueryService.fetchVehicleDataForAuditDS()");
            DataSet ds = null;
            try
            {
                ds = _vehicleSupplementDao.fetchVehicleDataForAuditDS(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, currentindex, sortDirection, count, sortExpr, ref allTablesCount);
            }
            catch (Exception dbException)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleDataForAuditDS() while fetching VehicleId : ", dbException);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleDataForAuditDS() while fetching VehicleId : " + dbException.Message, dbException);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleDataForAuditDS()");
            return ds;
        }
        #endregion

        #region Vehicle Search By Permit Number/County Plate Number
        /// <summary>
        /// Method to Fetch VehicleSupplement Details By PermitNbr for Intrastate Permit Module
        /// </summary>
        /// <returns></returns>
        public VehicleSupplementDto fetchVehSupDetailsByPermitNbr(string permitNbr)
        {
            // Looks up a vehicle supplement by permit number through the DAO and returns the
            // result unchanged, possibly null. Failures are wrapped.
            logger.debug("Entering VehicleQueryService.fetchVehSupDetailsByPermitNbr()");
            VehicleSupplementDto vehSupDto = null;
            try
            {
                vehSupDto = _vehicleSupplementDao.getVehSupDetailsByPermitNbr(permitNbr);
            }
            catch (Exception dbException)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehSupDetailsByPermitNbr() while fetching VehicleSupplement : ", dbException);
                throw new Exception("Exception at VehicleQueryService.fetchVehSupDetailsByPermitNbr() while fetching VehicleSupplement : " + dbException.Message, dbException);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehSupDetailsByPermitNbr()");
            return vehSupDto;
        }

        /// <summary>
        /// Method to Fetch VehicleSupplement Details By County Plate Number for Intrastate Permit Module
        /// </summary>
        /// <returns></returns>
        public VehicleSupplementDto fetchVehSupDetailsByCntyPlateNbr(string cntyPlateNbr)
        {
            // Same pattern as the permit lookup, but keyed by county plate number.
            logger.debug("Entering VehicleQueryService.fetchVehSupDetailsByCntyPlateNbr()");
            VehicleSupplementDto vehSupDto = null;
            try
            {
                vehSupDto = _vehicleSupplementDao.getVehSupDetailsByCntyPlateNbr(cntyPlateNbr);
            }
            catch (Exception dbException)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehSupDetailsByCntyPlateNbr() while fetching VehicleSupplement : ", dbException);
                throw new Exception("Exception at VehicleQueryService.fetchVehSupDetailsByCntyPlateNbr() while fetching VehicleSupplement : " + dbException.Message, dbException);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehSupDetailsByCntyPlateNbr()");
            return vehSupDto;
        }
        #endregion

        #region Intrastate Permit
        /// <summary>
        /// Method to fetch data for DataList for VehicleSuppData.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public DataSet fetchVehicleDataForIntrastateRenewal(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short supNbr,
           int currentindex, SortDirection sortDirection, int count, string sortExpr, ref int allTablesCount)
        {
            // Same paging pass-through as the audit query, with a supplement number added.
            // allTablesCount is again updated by reference.
            logger.debug("Entering VehicleQueryService.fetchVehicleDataForIntrastateRenewal()");
            DataSet ds = null;
            try
            {
                ds = _vehicleSupplementDao.fetchVehicleDataForIntrastateRenewal(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth,
                    supNbr, currentindex, sortDirection, count, sortExpr, ref allTablesCount);
            }
            catch (Exception dbException)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleDataForIntrastateRenewal() while fetching VehicleId : ", dbException);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleDataForIntrastateRenewal() while fetching VehicleId : " + dbException.Message, dbException);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleDataForIntrastateRenewal()");
            return ds;
        }

        #endregion Intrastate Permit Renewal

        #region WeightTolarence
        /// <summary>
        /// WeightTolarence validation
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public AppErrors validateForTolarence(SessionContext context, ref List<int> weightGroupNo)
        {
            // For each weight group on the current supplement, builds one weight per mileage
            // jurisdiction and runs validate on it. A group with errors has its number appended to
            // weightGroupNo and its errors merged into the result. Entries already in
            // weightGroupNo are kept, and if an exception is thrown, groups added before it stay
            // in the list.
            logger.debug("Entering WeightGroupQueryService.validateForTolarence()");
            AppErrors appErrors = new AppErrors();
            try
            {
                // The weight groups are scoped by the session's account, fleet, expiry and
                // supplement number.
                WeightGroupDto[] weightGroupDetails = _weightGroupDao.getWeightGroupFor(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(),
                    context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());
                foreach (WeightGroupDto weightGroupDto in weightGroupDetails)
                {
                    // Each group's stored weights are fetched by group number. Its supplement is
                    // fetched by the group's own SupNbr, which can differ from the session's
                    // supplement.
                    WeightDto[] weightDetails = _weightGroupDao.fetchWeightForInquiry(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(),
                     context.getFleetExpCcYy(), context.getFleetExpMm(), weightGroupDto.WgtGroupNbr);
                    SupplementDto supplementDto = _supplementDao.getSupplement(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(),
                     context.getFleetExpCcYy(), context.getFleetExpMm(), weightGroupDto.SupNbr);
                    List<WeightDto> jurWiseweightList = new List<WeightDto>();

                    // The mileage rows depend only on account, fleet and expiry year, so the same
                    // rows are fetched again for every group.
                    MileageDto[] mileageDetails = _mileageDao.getMileageDetails(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(),
                        context.getFleetExpCcYy());
                    foreach (MileageDto mileageDto in mileageDetails)
                    {
                        // Mileage rows of type "N" add no jurisdiction to the list.
                        if (!StringUtil.equalsIgnoreCase(mileageDto.MileageType, "N"))
                        {
                            // When a stored weight exists for the jurisdiction, the first matching
                            // one is used.
                            if (weightDetails.Any(a => a.Juris == mileageDto.Jur))
                            {
                                jurWiseweightList.Add(weightDetails.First(a => a.Juris == mileageDto.Jur));
                            }
                            else
                            {
                                WeightDto weightDto = new WeightDto();
                                weightDto.Juris = mileageDto.Jur;
                                // When no weight is stored, the group's maximum gross weight is
                                // filled in: kilograms for jurisdictions whose country code is
                                // "CA", and WgtQ for all others. Only one of the two fields is
                                // set.
                                if (Constants.AppUtil.getCountryCode(weightDto.Juris) == "CA")
                                {
                                    weightDto.WgtKgs = weightGroupDto.MaxGrossWgtKgs;
                                }
                                else
                                {
                                    weightDto.WgtQ = weightGroupDto.MaxGrossWgtQ;
                                }
                                jurWiseweightList.Add(weightDto);
                            }
                        }
                    }

                    // A fresh comment list goes to each validate call, so entries from one group
                    // never reach the next.
                    List<CommentDtoVO> commentdtoList = new List<CommentDtoVO>();
                    AppErrors errors = validate(weightGroupDto, jurWiseweightList, supplementDto, context, Constants.UtilSettings.BaseJuris, commentdtoList);
                    // A group counts as failing only when errors extract to a non-null value. An
                    // AppErrors object with no errors is ignored.
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        weightGroupNo.Add(weightGroupDto.WgtGroupNbr);
                        appErrors.addAppErrors(errors);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown wrapped. Errors gathered for earlier groups
                // are not returned in that case.
                logger.fatal("Exception in WeightGroupQueryService.validateForTolarence():" + e);
                throw new Exception("Exception in WeightGroupQueryService.validateForTolarence():" + e.Message, e);
            }
            logger.debug("Exiting WeightGroupQueryService.validateForTolarence()");
            return appErrors;
        }
        #endregion
    }
}
