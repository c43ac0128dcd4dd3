/*
 * Exposes vehicle read operations of the partial VehicleQueryService: most methods forward their
 * arguments to one of the fleet-vehicle, vehicle, vehicle-supplement or registrant DAOs and return
 * the result unchanged. Every method catches any exception, logs it at fatal level and rethrows a
 * new Exception whose message carries the method name and whose InnerException is the original, so
 * callers of these methods only ever see System.Exception. The autocomplete methods first resolve
 * supplement indicators from the session's account, fleet and fleet expiry through the supplement
 * query service, then pass them with the session keys to the vehicle DAO. The renewal checks and
 * the credit calculation report rule failures as AppErrors entries instead of exceptions.
 * fetchVehicleSuppDtoInWhichVehIsAdded chains up to four vehicle-supplement DAO calls when the
 * direct lookup finds nothing.
 */
using IRPDataLayer.Standard.Dao;
using System;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;
using System.Linq;
using System.Data;


namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Purpose          :   This class fetches the Vehicle data
    /// Function Name    :   Service
    /// </summary>
    public partial class VehicleQueryService : IVehicleQueryService
    {
        /// <summary>
        /// Purpose	         : This Method retrieves FleetVehicle Dto.
        /// Function Name	 : fetchFleetVehicleDetails
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMonth"></param>
        /// <returns></returns>
        public List<FleetVehicleDto> fetchFleetVehicleDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth)
        {
            // Pass-through to the fleet-vehicle DAO keyed by account, fleet number and fleet
            // expiry year and month; the entry and exit debug lines bracket the call, so an entry
            // line with no matching exit line in the log marks a call that threw.
            logger.debug("Entering VehicleQueryService.fetchFleetVehicleDetails()");

            // The DAO result replaces this list outright, so the caller receives exactly what the
            // DAO produced; this layer does no filtering or copying of its own.
            List<FleetVehicleDto> vehiclerow = new List<FleetVehicleDto>();

            try
            {
                vehiclerow = _fleetVehicleDao.fetchFleetVehicleDetails(accountNbr, fltNbr, fltExpYear, fltExpMonth);
            }
            catch (Exception ex)
            {
                // Logged at fatal before rethrowing so the original exception, with its stack
                // trace, is recorded at this layer even if an outer layer keeps only the wrapper's
                // message.
                logger.fatal("Exception at VehicleQueryService.fetchFleetVehicleDetails(): ", ex);
                // The wrapper prefixes the method name to the original message and keeps the
                // original as InnerException; a caller that needs the DAO's specific exception
                // type must inspect InnerException, because a catch on that type will not match
                // here.
                throw new Exception("Exception at VehicleQueryService.fetchFleetVehicleDetails(): " + ex.Message, ex);
            }

            logger.debug("Exiting VehicleQueryService.fetchFleetVehicleDetails()");
            return vehiclerow;
        }

        /// <summary>
        /// Purpose			: This Method gets the Owner Address Details
        /// Function Name	: getOwnerAddresses
        /// </summary>
        /// <param name="AccountNo"></param>
        /// <param name="OwnerName"></param>
        /// <param name="FleetNo"></param>
        /// <param name="FltExpM"></param>
        /// <param name="FltExpYr"></param>
        /// <param name="SuppNo"></param>
        /// <param name="VehID"></param>
        /// <param name="AddrType"></param>
        /// <returns></returns>
        public string[] getOwnerAddresses(int AccountNo, string OwnerName, short FleetNo, short FltExpM, short FltExpYr, short SuppNo, int VehID, string AddrType)
        {
            // Expiry arguments arrive month first, then year, and are forwarded to the vehicle DAO
            // in that same order; since both are short, a call site that swaps them compiles
            // without complaint.
            logger.debug("Entering VehicleQueryService.getOwnerAddress()");
            string[] vehiclerow;
            try
            {
                // How OwnerName and AddrType narrow the result is decided entirely in the DAO;
                // this layer only wraps failures.
                vehiclerow = _vehicleDao.getOwnerAddresses(AccountNo, OwnerName, FleetNo, FltExpM, FltExpYr, SuppNo, VehID, AddrType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getOwnerAddress(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getOwnerAddress(): " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getOwnerAddress()");
            return vehiclerow;
        }

        /// <summary>
        /// Purpose			:  This Method gets the Owner First and Last Name Details
        /// Function Name	: getOwnerNames
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <param name="contextKey"></param>
        /// <returns></returns>
        public string[] getOwnerNames(string prefixText, int count, string contextKey)
        {
            // prefixText, count and contextKey are handed to the vehicle DAO untouched, so
            // matching on the prefix and limiting the result to count are the DAO's work.
            logger.debug("Entering VehicleQueryService.getOwnerNames()");
            string[] vehiclerow;
            try
            {
                // A failure here surfaces to the caller as the wrapped Exception below, never as
                // an empty array.
                vehiclerow = _vehicleDao.getOwnerNames(prefixText, count, contextKey);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getOwnerNames(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getOwnerNames(): " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getOwnerNames()");
            return vehiclerow;
        }

        /// <summary>
        /// Purpose			:  This method is to get Owner Names by letters Contained in Owner Name.
        /// Function Name	: GetOwnerNamesRelated
        /// </summary>
        /// <param name="ownerName"></param>
        /// <returns></returns>
        public string[] GetOwnerNamesRelated(string ownerName)
        {
            // Single-argument counterpart of getOwnerNames; the matching rule for ownerName is
            // applied in the DAO, not here.
            logger.debug("Entering VehicleQueryService.GetOwnerNamesRelated()");
            string[] vehiclerow;
            try
            {
                vehiclerow = _vehicleDao.GetOwnerNamesRelated(ownerName);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.GetOwnerNamesRelated(): ", ex);
                throw new Exception("Exception at VehicleQueryService.GetOwnerNamesRelated(): " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.GetOwnerNamesRelated()");
            return vehiclerow;
        }

        /// <summary>
        /// Method to fetchVehicleSuppDetailsForCredentials
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <returns></returns>
        public VehicleSupplementDto[] fetchVehicleSuppDetailsForCredentials(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            // Delegates to the vehicle-supplement DAO with the full supplement key including
            // suppNo, and returns the DAO's array as it came back.
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDetailsForCredentials()");
            VehicleSupplementDto[] fleetvehsupplement = null;
            try
            {
                fleetvehsupplement = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSuppDetailsForCredentials(): ", ex);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSuppDetailsForCredentials(): " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppDetailsForCredentials()");
            return fleetvehsupplement;
        }

        /// <summary>
        /// Fetch vehicles active in the given year
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="vehEffectiveYear"></param>
        /// <param name="vehEffectiveMonth"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public List<FleetVehicleDto> fetchActiveVehiclesInYear(int accountNo, short vehEffectiveYear, short vehEffectiveMonth, int vehId)
        {
            // Unlike the fleet-keyed lookups above, this one is keyed by account, an effective
            // year and month, and a vehicle id; no fleet number is involved.
            logger.debug("Entering VehicleQueryService.fetchActiveVehiclesInYear()");

            List<FleetVehicleDto> activeVehiclesInYearDtoList = new List<FleetVehicleDto>();

            try
            {
                // Whatever selection of active vehicles applies is done by the fleet-vehicle DAO;
                // the list is returned as received.
                activeVehiclesInYearDtoList = _fleetVehicleDao.fetchActiveVehiclesInYear(accountNo, vehEffectiveYear, vehEffectiveMonth, vehId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.fetchActiveVehiclesInYear(): ", ex);
                throw new Exception("Exception at VehicleQueryService.fetchActiveVehiclesInYear(): " + ex.Message, ex);
            }

            logger.debug("Exiting VehicleQueryService.fetchActiveVehiclesInYear()");

            return activeVehiclesInYearDtoList;
        }

        /// <summary>
        /// Purpose          :   This method returns the UnitNo for AutoComplete
        /// Function Name    :   getVehicleUnitNoforAutoComplete
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <param name="irpSessionContext"></param>
        /// <returns></returns>
        public DataSet getVehicleUnitNoforAutoComplete(string prefixText, int count, SessionContext irpSessionContext)
        {
            // These autocomplete methods write no entry or exit debug lines, so only their
            // failures reach the log.
            DataSet vehicleUnitNo = null;

            try
            {
                // First looks up supplement number 0 for the session's account, fleet and fleet
                // expiry. The account number is converted with Convert.ToInt32 for this call but
                // passed to the DAO further down as the session holds it. If getSupplement returns
                // null, the property read on the next line throws a NullReferenceException, which
                // the catch wraps.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.AccountNumber), irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, 0);
                string suppTypeInd = supplementDto.SuppTypeInd;
                string suppStateInd = supplementDto.SuppStateInd;
                // The if branch is empty: when supplement 0 has type RWC or RNC and its state
                // passes StringUtil.equalsIgnoreCaseOr against the one-element list O, the
                // indicators captured above are kept. The type test uses == on strings, which is
                // an ordinal, case-sensitive comparison.
                if ((supplementDto.getSuppTypeInd() == "RWC" || supplementDto.getSuppTypeInd() == "RNC") && StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), new string[] { "O" }))
                {                    
                }
                else
                {
                    // Every other case re-reads the supplement using the session's current
                    // SupplementNbr, and its type and state indicators replace those from
                    // supplement 0. Example: supplement 0 of type RWC with state O keeps RWC and
                    // O; supplement 0 of type RWC with any other state falls through to here.
                    supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.AccountNumber), irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr);
                    suppTypeInd = supplementDto.SuppTypeInd;
                    suppStateInd = supplementDto.SuppStateInd;
                }
                
                // The chosen indicators go to the DAO together with both the current and the old
                // supplement numbers from the session; which of them the DAO uses is decided
                // there.
                vehicleUnitNo = _vehicleDao.getVehicleUnitNoforAutoComplete(prefixText, count, suppTypeInd, suppStateInd, irpSessionContext.AccountNumber, irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr, irpSessionContext.OldSupplementNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleUnitNoforAutoComplete(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehicleUnitNoforAutoComplete(): " + ex.Message, ex);
            }

            // Returns the DAO's DataSet unchanged.
            return vehicleUnitNo;
        }

        /// <summary>
        /// Purpose          :   This method returns the Vin for AutoComplete
        /// Function Name    :   getVehicleVinforAutoComplete
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <param name="irpSessionContext"></param>
        /// <returns></returns>
        public DataSet getVehicleVinforAutoComplete(string prefixText, int count, SessionContext irpSessionContext)
        {
            DataSet vehicleVin = null;
            try
            {
                // Same two-step supplement resolution as the unit-number lookup; the first call
                // reads the session through its getter methods and the second through its
                // properties.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), 0);
                string suppStateInd = supplementDto.SuppStateInd;
                string suppTypeInd = supplementDto.SuppTypeInd;
                // Same keep-or-replace rule: RWC or RNC with state O keeps supplement 0's
                // indicators, anything else switches to the session's supplement.
                if ((supplementDto.getSuppTypeInd() == "RWC" || supplementDto.getSuppTypeInd() == "RNC") && StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), new string[] { "O" }))
                {    
                }
                else
                {
                    // Re-read with the session's SupplementNbr replaces both indicators together,
                    // so type and state always come from the same supplement row.
                    supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.AccountNumber), irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr);
                    suppTypeInd = supplementDto.SuppTypeInd;
                    suppStateInd = supplementDto.SuppStateInd;
                }
                 
                // Only this final DAO call differs from the unit-number variant; a change to the
                // resolution rule has to be repeated in all three non-amend autocomplete methods
                // for them to stay consistent.
                vehicleVin = _vehicleDao.getVehicleVinforAutoComplete(prefixText, count, suppTypeInd, suppStateInd, irpSessionContext.AccountNumber, irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr, irpSessionContext.OldSupplementNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleVinforAutoComplete(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehicleVinforAutoComplete(): " + ex.Message, ex);
            }
            return vehicleVin;
        }

        /// <summary>
        /// Purpose          :   This method returns the Plate No for AutoComplete
        /// Function Name    :   getVehicleTagforAutoComplete
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <param name="irpSessionContext"></param>
        /// <returns></returns>
        public DataSet getVehicleTagforAutoComplete(string prefixText, int count, SessionContext irpSessionContext)
        {
            DataSet vehicleTag = null;

            try
            {
                // Identical resolution again, here reading the session through getter methods for
                // both supplement lookups.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), 0);
                string suppTypeInd = supplementDto.SuppTypeInd;
                string suppStateInd = supplementDto.SuppStateInd;
                if ((supplementDto.getSuppTypeInd() == "RWC" || supplementDto.getSuppTypeInd() == "RNC") && StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), new string[] { "O" }))
                {   
                }
                else
                {
                    supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                    suppTypeInd = supplementDto.SuppTypeInd;
                    suppStateInd = supplementDto.SuppStateInd;
                }

                // Like the other two non-amend lookups, passes both SupplementNbr and
                // OldSupplementNbr from the session.
                vehicleTag = _vehicleDao.getVehicleTagforAutoComplete(prefixText, count, suppTypeInd, suppStateInd, irpSessionContext.AccountNumber, irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr, irpSessionContext.OldSupplementNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleTagforAutoComplete(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehicleTagforAutoComplete(): " + ex.Message, ex);
            }
            return vehicleTag;
        }

        /// <summary>
        /// Purpose			: This method gets unitNo for autocomplete (for amend)
        /// Function Name	: getVehicleUnitNoAmendforAutoComplete
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <param name="irpSessionContext"></param>
        /// <returns></returns>
        public DataSet getVehicleUnitNoAmendforAutoComplete(string prefixText, int count, SessionContext irpSessionContext)
        {
            DataSet vehicleUnitNo = null;

            try
            {
                // The amend variants skip the supplement 0 check and read the session's current
                // SupplementNbr directly, so the RWC/RNC keep-or-replace rule does not apply to
                // them.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                string suppTypeInd = supplementDto.SuppTypeInd;
                // The session's Action is passed as the event type in the slot where the non-amend
                // lookups pass the state indicator; OldSupplementNbr is not passed.
                string eventType = irpSessionContext.Action;
                vehicleUnitNo = _vehicleDao.getVehicleUnitNoAmendforAutoComplete(prefixText, count, suppTypeInd, eventType,
                    irpSessionContext.AccountNumber, irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleUnitNoAmendforAutoComplete(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehicleUnitNoAmendforAutoComplete(): " + ex.Message, ex);
            }
            return vehicleUnitNo;
        }

        /// <summary>
        /// Purpose			: This method gets Vin for autocomplete (for amend)
        /// Function Name	: getVehicleVinAmendforAutoComplete
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <param name="irpSessionContext"></param>
        /// <returns></returns>
        public DataSet getVehicleVinAmendforAutoComplete(string prefixText, int count, SessionContext irpSessionContext)
        {
            DataSet vehicleVin = null;
            try
            {
                // Same direct read of the session's current supplement as the amend unit-number
                // lookup.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                string suppTypeInd = supplementDto.SuppTypeInd;
                // Action again becomes the event type; only the supplement type indicator is taken
                // from the supplement.
                string eventType = irpSessionContext.Action;
                vehicleVin = _vehicleDao.getVehicleVinAmendforAutoComplete(prefixText, count, suppTypeInd, eventType,
                    irpSessionContext.AccountNumber, irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleVinAmendforAutoComplete(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehicleVinAmendforAutoComplete(): " + ex.Message, ex);
            }
            return vehicleVin;
        }

        /// <summary>
        /// Purpose			: This method gets System Vin for autocomplete (for amend)
        /// Function Name	: getVehicleSystemVinAmendforAutoComplete
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <param name="irpSessionContext"></param>
        /// <returns></returns>
        public DataSet getVehicleSystemVinAmendforAutoComplete(string prefixText, int count, SessionContext irpSessionContext)
        {
            DataSet vehicleSystemVin = null;
            try
            {
                // System VIN variant: same supplement read and same event type as the other amend
                // lookups.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                string suppTypeInd = supplementDto.SuppTypeInd;
                string eventType = irpSessionContext.Action;
                vehicleSystemVin = _vehicleDao.getVehicleSystemVinAmendforAutoComplete(prefixText, count, suppTypeInd, eventType,
                    irpSessionContext.AccountNumber, irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleVinAmendforAutoComplete(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehicleVinAmendforAutoComplete(): " + ex.Message, ex);
            }
            return vehicleSystemVin;
        }

        /// <summary>
        /// Purpose			: This method gets Tag for autocomplete (for amend)
        /// Function Name	: getVehicleTagAmendforAutoComplete
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <param name="irpSessionContext"></param>
        /// <returns></returns>
        public DataSet getVehicleTagAmendforAutoComplete(string prefixText, int count, SessionContext irpSessionContext)
        {
            DataSet vehicleTag = null;

            try
            {
                // Tag variant of the amend lookups, with the same inputs as the unit-number and
                // VIN variants.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                string suppTypeInd = supplementDto.SuppTypeInd;
                string eventType = irpSessionContext.Action;
                vehicleTag = _vehicleDao.getVehicleTagAmendforAutoComplete(prefixText, count, suppTypeInd, eventType,
                    irpSessionContext.AccountNumber, irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleTagAmendforAutoComplete(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehicleTagAmendforAutoComplete(): " + ex.Message, ex);
            }
            return vehicleTag;
        }

        /// <summary>
        /// Purpose			: This Method gets titleNo for autocomplete (for AmendTitle)
        /// Function Name	: getVehicleTitleNoAmendforAutoComplete
        /// </summary>
        /// <param name="prefixText"></param>
        /// <param name="count"></param>
        /// <param name="irpSessionContext"></param>
        /// <returns></returns>
        public DataSet getVehicleTitleNoAmendforAutoComplete(string prefixText, int count, SessionContext irpSessionContext)
        {   
            DataSet vehicleUnitNo = null;

            try
            {
                // Title-number variant: only the supplement type reaches the DAO, with neither the
                // session Action nor a state indicator.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                string suppTypeInd = supplementDto.SuppTypeInd;
                vehicleUnitNo = _vehicleDao.getVehicleTitleNoAmendforAutoComplete(prefixText, count, suppTypeInd,
                    irpSessionContext.AccountNumber, irpSessionContext.FleetNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetExpMm, irpSessionContext.SupplementNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleTitleNoAmendforAutoComplete(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehicleTitleNoAmendforAutoComplete(): " + ex.Message, ex);
            }
            return vehicleUnitNo;
        }

        /// <summary>
        /// Purpose			:  This Method is used to check whether vehicle can be added in renewal or not
        /// Function Name	: checkAddVehicleForRenewal
        /// </summary>
        /// <param name="account"></param>
        /// <param name="oldFlExpYear"></param>
        /// <param name="oldFlExpMonth"></param>
        /// <param name="vin"></param>
        /// <returns></returns>        
        public AppErrors checkAddVehicleForRenewal(int account, short oldFlExpYear, short oldFlExpMonth, string vin)
        {
            // Rule failures are collected here rather than thrown; an empty AppErrors back to the
            // caller means neither check below found a problem.
            AppErrors appErrors = new AppErrors();
            try
            {
                // Looks up supplement rows for this VIN under the account and the old fleet expiry
                // year and month.
                List<VehicleSupplementDto> vehicleSupplementDtolist = _vehicleSupplementDao.fetchVehSuppDtosForCheckAddVehRenewal(account, oldFlExpYear, oldFlExpMonth, vin);
                // No rows adds IRPVEH370 and skips the second check entirely, so the two errors
                // never appear together.
                if (vehicleSupplementDtolist.Count == 0)
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH370), true));
                }
                else
                {
                    // Reassigning vehicleSupplementDtolist inside the loop does not change what is
                    // iterated: foreach took its enumerator from the original list before the
                    // first pass, so each original row is visited in turn until the break.
                    foreach (VehicleSupplementDto vehSupp in vehicleSupplementDtolist)
                    {
                        // The second query is keyed by this row's fleet number and fleet expiry
                        // year and month, plus the same VIN.
                        vehicleSupplementDtolist = _vehicleSupplementDao.fetchVehSuppDtosForCheckAddVehRenewalStarted(account, vehSupp.FleetNo, vehSupp.FltExpYr, vehSupp.FltExpM, vin);
                        if (vehicleSupplementDtolist.Count > 0)
                        {
                            // The first row whose query returns anything adds IRPVEH371; break
                            // then ends the loop, so at most one such error is added.
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH371), true));
                            // Example: with three original rows where the second row's query
                            // returns a result, one error is added and the third row is never
                            // queried.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.checkAddVehicleForRenewal(): ", ex);
                throw new Exception("Exception at VehicleQueryService.checkAddVehicleForRenewal(): " + ex.Message, ex);
            }

            return appErrors;
        }

        /// <summary>
        /// Purpose			: This Method checks the vehicles of the fleet being renewed are used in other fleets or not
        /// Function Name	: checkVehiclesUsedInOtherFleetForRenewal
        /// </summary>
        /// <param name="account"></param>
        /// <param name="flNbr"></param>
        /// <param name="FlExpYear"></param>
        /// <param name="FlExpMonth"></param>
        /// <param name="VIN"></param>
        /// <returns></returns>
        public AppErrors checkVehiclesUsedInOtherFleetForRenewal(int account, short flNbr, short FlExpYear, short FlExpMonth, string VIN = "")
        {
            // Unlike the add check, this one can report one IRPVEH372 per offending vehicle, so
            // the returned list may hold several entries.
            AppErrors appErrors = new AppErrors();
            try
            {
                // Candidates are the vehicle rows of supplement number 0 for the given fleet and
                // expiry.
                VehicleSupplementDto[] vehSupp = _vehicleSupplementDao.fetchVehicleSuppDetailsForRenewal(account, flNbr, FlExpYear, FlExpMonth, 0);
                foreach (VehicleSupplementDto vehSuppDto in vehSupp)
                {
                    // One vehicle lookup per row, using the row's own supplement number and
                    // vehicle id; a null result skips the row.
                    VehicleDto vehDto = _vehicleDao.fetchVehicleDetails(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo, vehSuppDto.VehID);
                    // A blank VIN argument, which is the default, checks every vehicle; a
                    // non-blank one narrows the check to the vehicle whose VIN passes
                    // StringUtil.equalsIgnoreCase against it. Example: calling with only the fleet
                    // key checks all vehicles of supplement 0, while passing one vehicle's VIN
                    // checks only that vehicle.
                    if (vehDto != null && ((StringUtil.isBlank(VIN)) || 
                        (StringUtil.isNotBlank(VIN) && StringUtil.equalsIgnoreCase(vehDto.VIN, VIN)) ))
                    {
                        // The other-fleet query is keyed by the account, this row's fleet and
                        // expiry, and the vehicle's VIN; any returned row counts as a conflict.
                        List<VehicleSupplementDto> fleetVehicleSupp = _vehicleSupplementDao.fetchVehSuppDtosForcheckVehiclesUsedInOtherFleetForRenewal(account, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehDto.VIN);
                        if (fleetVehicleSupp.Count > 0)
                        {
                            // The IRPVEH372 message template is filled through string.Format with
                            // the VIN as argument 0, so the template's placeholder must use index
                            // 0.
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH372), vehDto.VIN), true));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.checkVehiclesUsedInOtherFleetForRenewal(): ", ex);
                throw new Exception("Exception at VehicleQueryService.checkVehiclesUsedInOtherFleetForRenewal(): " + ex.Message, ex);
            }

            return appErrors;
        }

        /// <summary>
        /// Purpose          :   This Method is to Fetch vehicle 
        /// Function Name	 :   fetchVehicleDetailsByPhxVehId
        /// </summary>
        /// <param name="phxVehId"></param>
        /// <returns></returns>
        public VehicleDto fetchVehicleDetailsByPhxVehId(int phxVehId)
        {
            // Lookup by a single vehicle id rather than the account, fleet and supplement key used
            // elsewhere; the DAO's result is returned unchanged.
            VehicleDto vehicleDto = null;
            try
            {
                vehicleDto = _vehicleDao.fetchVehicleDetailsByPhxVehId(phxVehId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleDetailsByPhxVehId(): ", ex);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleDetailsByPhxVehId(): " + ex.Message, ex);
            }
            return vehicleDto;
        }

        /// <summary>
        /// Purpose			:  This Method checks whether at least one vehicle has been assigned a cab card or not
        /// Function Name	:  checkIfAtleastOneVehicleHasBeenAssignedCabcard
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="suppNo"></param>
        /// <returns></returns>
        public bool checkIfAtleastOneVehicleHasBeenAssignedCabcard(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo)
        {
            // Goes to the registrant DAO rather than the vehicle DAO; false comes back only when
            // that DAO returns false, since any failure throws instead.
            bool atleastOneVehicleHasBeenAssignedCabcard = false;
            try
            {
                atleastOneVehicleHasBeenAssignedCabcard = _registrantDao.checkIfAtleastOneVehicleHasBeenAssignedCabcard(accountNo, fleetNo,fleetExpYear, fleetExpMm, suppNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.checkIfAtleastOneVehicleHasBeenAssignedCabcard(): ", ex);
                throw new Exception("Exception at VehicleQueryService.checkIfAtleastOneVehicleHasBeenAssignedCabcard(): " + ex.Message, ex);
            }           
            return atleastOneVehicleHasBeenAssignedCabcard;
        }

        /// <summary>
        /// Purpose          :   This method returns the Total CountyCredit Consumed
        /// Function Name    :   getTotalCountyCreditConsume
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="supNbr"></param>
        /// <param name="vin"></param>
        /// <returns></returns>
        public decimal getTotalCountyCreditConsume(int accountNbr, int fltNbr, int fltExpYear, int supNbr, string vin)
        {
            // All keys arrive as int rather than short, and no fleet expiry month is taken; the
            // total itself is computed by the vehicle-supplement DAO.
            decimal totalCountyCredit;
            totalCountyCredit = 0;

            try
            {
                // The zero set above is replaced by the DAO's value; a failure throws rather than
                // returning zero.
                totalCountyCredit = _vehicleSupplementDao.getTotalCountyCreditConsume(accountNbr, fltNbr, fltExpYear, supNbr, vin);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getTotalCountyCreditConsume(): ", ex);
                throw new Exception("Exception at VehicleQueryService.getTotalCountyCreditConsume(): " + ex.Message, ex);
            }
            return totalCountyCredit;
        }

        /// <summary>
        /// Purpose			:	This Method fetches the vehicle details from Vehicle by vin for IFTA. 
        /// Function Name	:	fetchVehicleDetailByVinForIFTA
        /// </summary>
        /// <param name="searchText"></param>
        /// <param name="AccountNo"></param>
        /// <returns></returns>
        public List<VehicleSelectionDto> fetchVehicleDetailByVinForIFTA(string searchText, int AccountNo)
        {
            // searchText and AccountNo go straight to the vehicle DAO, which owns the VIN matching
            // rule.
            List<VehicleSelectionDto> getVehicleDetails = new List<VehicleSelectionDto>();
            try
            {
                getVehicleDetails = _vehicleDao.fetchVehicleDetailByVinForIFTA(searchText, AccountNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleDetailByVinForIFTA(): ", ex);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleDetailByVinForIFTA(): " + ex.Message, ex);
            }
            return getVehicleDetails;
        }

        /// <summary>
        /// Purpose			  :   This method fetches the vehicle supplement in which the vehicle was added.
        ///                       If none is found, the vehicle is traced back through its latest correction supplement.
        /// Function Name	  :   fetchVehicleSuppDtoInWhichVehIsAdded
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fltNo"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMonth"></param>
        /// <param name="supNo"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNo, int vehId)
        {
            // Resolution order: direct lookup; on a miss, the vehicle's row with the highest
            // supplement number; then the linked row; then the direct lookup again on that linked
            // row's key. Any step that finds nothing ends with null.
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded()");

            VehicleSupplementDto vehicleSupplementDtoFilter = null;

            try
            {
                // First attempt: direct lookup of the supplement row where this vehicle was added,
                // keyed by the caller's supplement number and vehicle id.
                vehicleSupplementDtoFilter = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(accountNo, fltNo, fltExpYear, fltExpMonth, supNo, vehId);
                // Only a miss triggers the fallback chain; a hit is returned at once.
                if (vehicleSupplementDtoFilter == null)
                {
                    // Fallback: the vehicle's row with the highest supplement number under this
                    // fleet and expiry, with VCT as the first filter list and an empty second
                    // filter list.
                    vehicleSupplementDtoFilter = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(accountNo, fltNo, fltExpYear, fltExpMonth, vehId, new string[] { "VCT" }, new string[0]);
                    // If even this finds nothing, the method returns null.
                    if (vehicleSupplementDtoFilter != null)
                    {
                        //If the filtered dto has been obtained, then we need to get the dto in which it was added using the AXE dto in between.
                        vehicleSupplementDtoFilter = _vehicleSupplementDao.getFromVehicleSupplementDetailsAXV(vehicleSupplementDtoFilter.AccountNo, vehicleSupplementDtoFilter.FleetNo, vehicleSupplementDtoFilter.FltExpYr, vehicleSupplementDtoFilter.FltExpM, vehicleSupplementDtoFilter.SuppNo, vehicleSupplementDtoFilter.VehID, vehicleSupplementDtoFilter.SrvcTransId);
                        // The link lookup uses the maximum row's full key plus its SrvcTransId; a
                        // null here is also returned as null.
                        if (vehicleSupplementDtoFilter != null)
                        {
                            // Repeats the first lookup with the linked row's own account, fleet,
                            // expiry, supplement and vehicle id, so the result describes where
                            // that linked vehicle was added.
                            vehicleSupplementDtoFilter = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(vehicleSupplementDtoFilter.AccountNo, vehicleSupplementDtoFilter.FleetNo, vehicleSupplementDtoFilter.FltExpYr, vehicleSupplementDtoFilter.FltExpM, vehicleSupplementDtoFilter.SuppNo, vehicleSupplementDtoFilter.VehID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded(): ", ex);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded(): " + ex.Message, ex);
            }

            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded()");
            return vehicleSupplementDtoFilter;
        }

        /// <summary>
        /// Purpose          :   This method fetches the vehicles for Reprint Delete Vehicle Letter
        /// Function Name    :   fetchvehiclesupplementforReprintDeleteVehicleLetter
        /// </summary>
        /// <param name="SortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="plateno"></param>
        /// <param name="vinId"></param>
        /// <param name="unitno"></param>
        /// <param name="letterIssueDt"></param>
        /// <param name="PageNo"></param>
        /// <param name="BlockSize"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public VehicleSelectionDto[] fetchvehiclesupplementforReprintDeleteVehicleLetter(string SortExpression, SortDirection SortDirection, int accountNo, short fleetNo, short fleetExpCcyy, short fleetExpMonth, short suppNo, string plateno, string vinId, string unitno, DateTime letterIssueDt, int PageNo, int BlockSize, ref int totalCount)
        {
            // Sorting, paging and search filters all pass straight to the DAO; totalCount is
            // passed by ref so the DAO can set the full match count alongside the page of rows it
            // returns.
            logger.debug("entering VehicleQueryService.fetchvehiclesupplementforReprintDeleteVehicleLetter()");

            VehicleSelectionDto[] getFleetDto = null;

            try
            {
                getFleetDto = _vehicleSupplementDao.fetchvehiclesupplementforReprintDeleteVehicleLetter(SortExpression, SortDirection, accountNo, fleetNo, fleetExpCcyy, fleetExpMonth, suppNo, plateno, vinId, unitno, letterIssueDt, PageNo, BlockSize, ref totalCount);
            }
            catch (Exception ex)
            {
                // This catch concatenates the exception into the log text instead of passing it as
                // a separate argument, but the rethrow still keeps it as InnerException.
                logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforReprintDeleteVehicleLetter() while fetching getFleetDto : " + ex);
                throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforReprintDeleteVehicleLetter() while fetching getFleetDto : " + ex.Message, ex);
            }

            logger.debug("exiting VehicleQueryService.fetchvehiclesupplementforReprintDeleteVehicleLetter()");
            return getFleetDto;
        }

        /// <summary>
        /// Purpose          :   This method get all vins for transfer with a given account, fleet,expyear,expmm and supplemental number
        /// Function Name    :   getAllVinsForTACancel
        /// </summary>
        /// <param name="accNo"></param>
        /// <param name="flNo"></param>
        /// <param name="flExpMM"></param>
        /// <param name="flExpYr"></param>
        /// <param name="supNo"></param>
        /// <returns></returns>
        public List<string> getAllVinsForTACancel(int accNo, short flNo, short flExpMM, short flExpYr, short supNo)
        {
            // Expiry parameters here are month before year, and they are forwarded to the
            // registrant DAO in that same order.
            logger.debug("entering VehicleQueryService.getAllVinsForTACancel()");

            List<string> listTransferVins = new List<string>();

            try
            {
                // The list of VINs is built by the registrant DAO; this layer returns it as
                // received.
                listTransferVins = _registrantDao.getAllVinsForTACancel(accNo, flNo, flExpMM, flExpYr, supNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getAllVinsForTACancel() while fetching getFleetDto : " + ex);
                throw new Exception("Exception at VehicleQueryService.getAllVinsForTACancel() while fetching getFleetDto : " + ex.Message, ex);
            }

            logger.debug("exiting VehicleQueryService.getAllVinsForTACancel()");
            return listTransferVins;
        }

        /// <summary>
        /// Purpose          :   This method fetches the vehicles for Gvw And Delete Vehicle Inqiry
        /// Function Name    :   getGvwDeleteVehInq
        /// </summary>
        /// <param name="accNo"></param>
        /// <param name="flNo"></param>
        /// <param name="flExpYr"></param>
        /// <param name="flExpMM"></param>
        /// <param name="supNo"></param>
        /// <param name="vin"></param>
        /// <param name="unitNo"></param>
        /// <param name="plateNo"></param>
        /// <param name="currentindex"></param>
        /// <param name="sortExpression"></param>
        /// <param name="sortDirection"></param>
        /// <param name="count"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet getGvwDeleteVehInq(int accNo, short flNo,short flExpYr, short flExpMM, short supNo,  string vin, string unitNo, string plateNo
            , int currentindex, string sortExpression, SortDirection sortDirection, int count
            , ref int totalCount)
        {
            // currentindex and count set the page window and totalCount is passed by ref for the
            // DAO to fill; the expiry order here is year then month, the opposite of
            // getAllVinsForTACancel.
            logger.debug("entering VehicleQueryService.getGvwDeleteVehInq()");
            DataSet ds= new DataSet();
            try
            {
                // The DataSet created above is replaced by the DAO's result.
                ds = _vehicleDao.getGvwDeleteVehInq(accNo, flNo,flExpYr, flExpMM, supNo, vin, unitNo, plateNo, currentindex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getGvwDeleteVehInq() while fetching getFleetDto : " + ex);
                throw new Exception("Exception at VehicleQueryService.getGvwDeleteVehInq() while fetching getFleetDto : " + ex.Message, ex);
            }

            logger.debug("exiting VehicleQueryService.getGvwDeleteVehInq()");
            return ds;
        }
        /// <summary>
        /// Purpose          :   This method calculates the County credit for Plates Credit, Temporary and Disabled registration
        /// Function Name    :   CalculateCountyAndStateCredit
        /// </summary>
        /// <param name="supplementEffDate"></param>
        /// <param name="plateExpDate"></param>
        /// <param name="plateAmount"></param>
        /// <param name="plateStateAmount"></param>
        /// <param name="creditPlateAmount"></param>
        /// <param name="creditPlateStateAmount"></param>
        /// <returns></returns>
        public AppErrors CalculateCountyAndStateCredit(string supplementEffDate, string plateExpDate, string plateAmount, string plateStateAmount, ref decimal creditPlateAmount, ref decimal creditPlateStateAmount)
        {
            // Validation outcomes come back as AppErrors while the computed credit comes back
            // through the ref parameter, so a caller must check both.
            logger.debug("entering VehicleQueryService.CalculateCountyAndStateCredit()");

            AppErrors appErrors = new AppErrors();
            try
            {
                // Both strings are converted before the blank check below, so what a blank or
                // malformed value does at this point depends on StringUtil.ConvertToDateTime; any
                // exception it raises is wrapped by the catch.
                DateTime dtSuppEff = StringUtil.ConvertToDateTime(supplementEffDate);
                DateTime dtPlateExp = StringUtil.ConvertToDateTime(plateExpDate);                
                // When the effective date, expiry date or plate amount is blank, no error is added
                // and creditPlateAmount keeps the value the caller passed in.
                if (StringUtil.isNotBlank(supplementEffDate) && StringUtil.isNotBlank(plateExpDate) && StringUtil.isNotBlank(plateAmount))
                {
                    // An expiry earlier than the effective date adds IRPVEH431 and computes no
                    // credit.
                    if (dtPlateExp < dtSuppEff)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH431));
                    }
                    else
                    {
                        // Counts calendar months inclusively and ignores the day of the month.
                        // Example: effective in month 11 of one year and expiring in month 4 of
                        // the next gives 1 * 12 + (4 - 11) + 1 = 6; effective and expiring in the
                        // same month gives 1.
                        int monthsInUse = (dtPlateExp.Year - dtSuppEff.Year) * 12 + (dtPlateExp.Month - dtSuppEff.Month) + 1;
                        // More than 12 months adds IRPVEH432. Example: effective and expiring in
                        // the same month one year apart gives 12 + 0 + 1 = 13, which is rejected.
                        if(monthsInUse > 12)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH432));
                        }
                        else
                        {
                            // This branch is reached only with an expiry on or after the effective
                            // date, which makes monthsInUse at least 1.
                            if(monthsInUse > 0)
                            {
                                // Credit is one twelfth of the plate amount per month in use,
                                // divided before multiplying. Example: an amount of 120 over 6
                                // months gives 120 / 12 * 6 = 60, written through the ref
                                // parameter.
                                creditPlateAmount = StringUtil.ConvertToDecimal(plateAmount) / 12 * monthsInUse;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other catches, logged at fatal and rethrown as a plain Exception with
                // the original as InnerException.
                logger.fatal("Exception at VehicleQueryService.CalculateCountyAndStateCredit(): " + ex);
                throw new Exception("Exception at VehicleQueryService.CalculateCountyAndStateCredit(): " + ex.Message, ex);
            }

            logger.debug("exiting VehicleQueryService.CalculateCountyAndStateCredit()");
            // An empty AppErrors means either a credit was computed or one of the inputs was
            // blank; the caller can tell which only from creditPlateAmount.
            return appErrors;
        }

    }
}
