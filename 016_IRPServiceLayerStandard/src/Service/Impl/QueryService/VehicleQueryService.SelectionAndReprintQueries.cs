/*
 * Validates jurisdiction fee inquiry criteria and serves vehicle supplement, fee, selection,
 * reprint and deleted-vehicle queries by delegating to three data access fields:
 * _vehicleSupplementDao, _vehicleFeeDao and _fleetVehicleDao. The validator builds its AppErrors
 * result locally. Every other method logs entry at debug level, passes its arguments on to one
 * data access method, and either returns that method's result or lets it fill ref parameters. On
 * any exception each query method logs at fatal level and throws a new Exception wrapping the
 * original. No state is kept between calls beyond the logger and the data access fields, so no
 * call order is required.
 */
using IRPDataLayer.Standard.Dao;

using IRPServiceLayer.Standard.Service.IQuery;


using Utility.Standard.Dto.IRP;

using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using ErrorMessages = Utility.Standard.Util.Constants.ErrorMessages;


using System;
using System.Collections.Generic;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class VehicleQueryService : IVehicleQueryService
    {
        /// <summary>
        /// Returns an AppErrors that may hold several messages at once, since each supplied field
        /// is checked on its own; when no criterion is given, only the missing-criteria message is
        /// added and no range checks run.
        /// </summary>
        public AppErrors ValidateJurisdictionFeeInquiry(JurisdictionFeeInquiryVo mdlJurisdictionFeeInquiry)
        {
            // A new AppErrors is built on every call and nothing is added when all checks pass, so
            // an AppErrors with no added messages means the inquiry is acceptable.
            AppErrors error = new AppErrors();
            // At least one criterion must be given; blank or whitespace-only VIN counts as absent,
            // while the numeric fields count as absent only when null, so a supplied zero passes
            // this check and is caught by the range checks below.
            if (mdlJurisdictionFeeInquiry.AccountNo == null && mdlJurisdictionFeeInquiry.FleetNo == null &&
                mdlJurisdictionFeeInquiry.FleetExpYear == null && mdlJurisdictionFeeInquiry.SupplementNo==null && StringUtil.isEmptyTrim(mdlJurisdictionFeeInquiry.Vin))
            {
                // Example: AccountNo, FleetNo, FleetExpYear and SupplementNo all null and Vin "
                // " take this branch, so only GEN1001 is added. With Vin "1" and the rest null,
                // the else branch runs, every check below is skipped, and an AppErrors with no
                // messages comes back.
                error.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1001));    //You must enter a search criteria 
            }
            else
            {
                // The checks below are independent ifs, so several messages can be added in one
                // call, in the order account, fleet, year. SupplementNo counts as a criterion
                // above but has no range check here, and the VIN content is not checked in this
                // method.
                if(mdlJurisdictionFeeInquiry.AccountNo!=null)
                {
                    // Only zero is rejected here although the message states the range 1 to
                    // 999999999; negative or larger values are not checked in this method.
                    if (mdlJurisdictionFeeInquiry.AccountNo == 0)
                        error.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblAccountNo, "1", "999999999" }));
                }
                // Example: AccountNo 0 and FleetNo 0 give two GEN1225 messages, the first labelled
                // with lblAccountNo and bounds "1" and "999999999", the second with lblFleet and
                // bounds "1" and "999".
                if (mdlJurisdictionFeeInquiry.FleetNo != null)
                {
                    // As with the account number, only zero is rejected even though the message
                    // states 1 to 999.
                    if (mdlJurisdictionFeeInquiry.FleetNo == 0)
                        error.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblFleet, "1", "999" }));
                }
                // The message here is looked up by the literal key "GEN05" rather than through the
                // ErrorMessages constants used above.
                if (mdlJurisdictionFeeInquiry.FleetExpYear != null)
                {
                    // Accepts 1900 through 2100 inclusive, so 1900 and 2100 both pass and 1899 or
                    // 2101 fail; the message takes its bounds from MinYear and MaxYear in
                    // settings, not from these literals.
                    if (mdlJurisdictionFeeInquiry.FleetExpYear > 2100 || mdlJurisdictionFeeInquiry.FleetExpYear < 1900)
                        error.addAppError(UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblFleetExpirationYear, UtilSettings.MinYear, UtilSettings.MaxYear }));
                }
            }
            // Example: AccountNo 0, FleetNo null and FleetExpYear 2101 return an AppErrors holding
            // one GEN1225 message followed by one GEN05 message.
            return error;
        }
        /// <summary>
        /// The five keys go to the data access object in the order account, fleet, year, month,
        /// VIN. Other methods in this class take month before year, and because both are short,
        /// swapped arguments still compile.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, string vin)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSupplementWithMaxSupNbr()");
            VehicleSupplementDto vehicleSupplementDto = null;
            try
            {
                // The DTO is returned as the data access call gives it, including null, and the
                // method adds no check of its own.
                vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(accountNo, fltNo, fltExpYear, fltExpMonth, vin);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.fetchVehicleSupplementWithMaxSupNbr():" + exception.Message, exception);
                // Callers receive a plain System.Exception whose message starts with this method's
                // name; the original exception is kept only as InnerException, so code that
                // handles a specific exception type must inspect InnerException.
                throw new Exception("Exception in VehicleQueryService.fetchVehicleSupplementWithMaxSupNbr():" + exception.Message, exception);
            }
            return vehicleSupplementDto;
        }
        /// <summary>
        /// This overload narrows the lookup by fleet expiration year as well as VIN. The overload
        /// below takes only the VIN, and both write the same entry and exit log text, so log lines
        /// alone do not show which overload ran.
        /// </summary>
        public VehicleSupplementDto fetchFirstVehSuppDto(short flExpYear, string vin)
        {
            logger.debug("Entering VehicleQueryService.fetchFirstVehSuppDto()");
            VehicleSupplementDto vehSuppDto = null;

            try
            {
                // Any exception from the data access call is logged and rethrown wrapped, so a
                // null result here can only come from the call itself.
                vehSuppDto = _vehicleSupplementDao.fetchFirstVehSuppDto(flExpYear, vin);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.fetchFirstVehSuppDto() : " + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.fetchFirstVehSuppDto() : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchFirstVehSuppDto()");
            return vehSuppDto;
        }
        /// <summary>
        /// Takes the VIN alone and forwards it to the single-argument data access overload.
        /// </summary>
        public VehicleSupplementDto fetchFirstVehSuppDto(string vin)
        {
            logger.debug("Entering VehicleQueryService.fetchFirstVehSuppDto()");
            VehicleSupplementDto vehSuppDto = null;

            try
            {
                // The result is returned as given, and a null from the call reaches the caller
                // unchanged.
                vehSuppDto = _vehicleSupplementDao.fetchFirstVehSuppDto(vin);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.fetchFirstVehSuppDto() : " + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.fetchFirstVehSuppDto() : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchFirstVehSuppDto()");
            return vehSuppDto;
        }
        /// <summary>
        /// Each entry pairs an integer key with an array of decimal amounts, as returned by the
        /// data access object; null is passed through when it returns null.
        /// </summary>
        public List<KeyValuePair<int, decimal[]>> fetchUnitFeesDueByUnitNbr(int accountNbr, short fleetNo, short fleetExpMonth, short fleetExpYear, short supNo)
        {

            // Month is taken before year here, the reverse of fetchVehicleSupplementWithMaxSupNbr,
            // and the same order is kept in the data access call below.
            logger.debug("Entering VehicleQueryService.fetchUnitFeesDueByUnitNbr()");
            List<KeyValuePair<int, decimal[]>> lstVehicleFeeDto = null;
            try
            {
                // The data access method called here is named getUnitFeesDueByUnitNbr, which
                // differs from this service method's name.
                lstVehicleFeeDto = _vehicleFeeDao.getUnitFeesDueByUnitNbr(accountNbr, fleetNo, fleetExpMonth, fleetExpYear, supNo);
            }
            catch (Exception e)
            {
                // Unlike the reprint methods further down, the exception is passed to logger.fatal
                // as its own argument rather than joined into the message text.
                logger.fatal("Exception at VehicleQueryService.fetchUnitFeesDueByUnitNbr() while fetching fetchUnitFeesDue : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchUnitFeesDueByUnitNbr() while fetching fetchUnitFeesDue : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchUnitFeesDueByUnitNbr()");
            return lstVehicleFeeDto;
        }
        /// <summary>
        /// Returns an array rather than a list, and takes year before month, matching the data
        /// access call.
        /// </summary>
        public VehicleSupplementDto[] fetchVehicleSuppDetailsByUnitNbr(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {

            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDetailsByUnitNbr");
            // Inside this method the name VehicleSupplementDto refers to this local variable, so
            // any code added here that needs the type must qualify it or rename the local.
            VehicleSupplementDto[] VehicleSupplementDto = null;

            try
            {
                VehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetailsByUnitNbr(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSuppDetailsByUnitNbr() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSuppDetailsByUnitNbr() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppDetailsByUnitNbr");
            return VehicleSupplementDto;
        }


        /// <summary>
        /// pageNbr and pageSize are passed through unchanged; paging and sorting happen in the data
        /// access object.
        /// </summary>
        public List<VehicleSelectionDto> fetchVehicleSelectionDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize)
        {
            // The sort expression and direction go through as they are, so any check on valid sort
            // column names must happen in the data access layer or in the caller.
            logger.debug("Entering VehicleQueryService.fetchVehicleSelectionDtos()");
            List<VehicleSelectionDto> lstVehicleSelectionDtos = null;
            try
            {
                // Unlike the count method below, this call returns only the requested page and
                // gives back no total.
                lstVehicleSelectionDtos = _vehicleSupplementDao.fetchVehicleSelectionDtos(SortExpression, SortDirection, accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, pageNbr, pageSize);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSelectionDtos() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSelectionDtos() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchVehicleSelectionDtos()");
            return lstVehicleSelectionDtos;
        }

        /// <summary>
        /// This method fetches the count of vehicles for the AVE supplement.
        /// </summary>
        /// <returns> vehicle count </returns>
        public int FetchVehicleCountForAveSupplement(string CMVFleetType, string userID, string badgeNumber,
             string portLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate)
        {
            // Filters by CMV fleet type, user, badge number and port location, plus three dates:
            // activity, from and to.
            logger.debug("Entering VehicleQueryService.FetchVehicleCountForAveSupplement()");

            int vehicleCount = 0;
            try
            {
                // The 0 set above is always overwritten or replaced by a thrown exception, so a
                // returned 0 comes from the data access call and never marks a failure.
                vehicleCount = _vehicleSupplementDao.FetchVehicleCountForAveSupplement(CMVFleetType, userID, badgeNumber,
               portLocation, ActivityDate, FromDate, ToDate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.FetchVehicleCountForAveSupplement() while fetching Vehicle details : ", ex);
                throw new Exception("Exception at VehicleQueryService.FetchVehicleCountForAveSupplement() while fetching Vehicle details : "
                   + ex.Message, ex);
            }
            logger.debug("exiting VehicleQueryService.FetchVehicleCountForAveSupplement()");
            return vehicleCount;
        }

        /// <summary>
        /// Takes the same user, badge, port and date filters as FetchVehicleCountForAveSupplement
        /// but no CMV fleet type.
        /// </summary>
        public int FetchSuspendedVehicleCount(string userID, string badgeNumber,
            string portLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate)
        {
            logger.debug("Entering VehicleQueryService.FetchSuspendedVehicleCount()");

            int vehicleCount = 0;
            try
            {
                // A returned 0 here also comes from the data access call, because any failure is
                // rethrown.
                vehicleCount = _vehicleSupplementDao.FetchSuspendedVehicleCount(userID, badgeNumber,
               portLocation, ActivityDate, FromDate, ToDate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.FetchSuspendedVehicleCount() while fetching Vehicle details : ", ex);
                throw new Exception("Exception at VehicleQueryService.FetchSuspendedVehicleCount() while fetching Vehicle details : "
                   + ex.Message, ex);
            }
            logger.debug("exiting VehicleQueryService.FetchSuspendedVehicleCount()");
            return vehicleCount;
        }
        /// <summary>
        /// prefixText and fullVINCompare are passed through to control VIN matching in the data
        /// access object.
        /// </summary>
        public List<VehicleSelectionDto> fetchWebProcessingSubmitVehicleSelectionDtos(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int pageNbr, int pageSize, string prefixText, bool fullVINCompare)
        {
            // Takes the same sort, fleet keys and paging as fetchVehicleSelectionDtos, plus
            // prefixText and fullVINCompare.
            logger.debug("Entering VehicleQueryService.fetchWebProcessingSubmitVehicleSelectionDtos()");
            List<VehicleSelectionDto> lstVehicleSelectionDtos = null;
            try
            {
                // prefixText and fullVINCompare are the last two arguments, in the same order as
                // this method's parameters.
                lstVehicleSelectionDtos = _vehicleSupplementDao.fetchWebProcessingSubmitVehicleSelectionDtos(SortExpression, SortDirection, accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, pageNbr, pageSize,prefixText, fullVINCompare);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchWebProcessingSubmitVehicleSelectionDtos() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchWebProcessingSubmitVehicleSelectionDtos() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchWebProcessingSubmitVehicleSelectionDtos()");
            return lstVehicleSelectionDtos;
        }

        /// <summary>
        /// Returns nothing; the total comes back only through totalNbr, which keeps its incoming
        /// value if the data access call does not set it.
        /// </summary>
        public void fetchVehicleSelectionDtosCount(string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, ref int totalNbr)
        {
            // Takes the sort and fleet arguments of fetchVehicleSelectionDtos but no page number
            // or page size.
            logger.debug("Entering VehicleQueryService.fetchVehicleSelectionDtosCount()");
            try
            {
                // totalNbr is passed by ref, so the data access call writes the total straight
                // into the caller's variable.
                _vehicleSupplementDao.fetchVehicleSelectionDtosCount(SortExpression, SortDirection, accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, ref totalNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSelectionDtosCount() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSelectionDtosCount() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchVehicleSelectionDtosCount()");
        }
        /// <summary>
        /// This method fetches the page no of selected unit No/vehicleId
        /// </summary>
        /// <returns>int</returns>
        public int fetchVehicleSelectionDtosPageNo(string SortExpression, SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear,
            short fltExpMonth, short supNbr, string unitNbr, string vin, string titleNbr, int pageSize)
        {
            // unitNbr, vin and titleNbr are passed to the data access call alongside the sort,
            // fleet keys and pageSize, and the page number it returns is handed back unchanged.
            logger.debug("Entering VehicleQueryService.fetchVehicleSelectionDtosPageNo()");
            int pageNo = 0;
            try
            {
                // pageNo starts at 0 but is always either replaced by this call's result or left
                // behind by a rethrown exception.
                pageNo = _vehicleSupplementDao.fetchVehicleSelectionDtosPageNo(SortExpression, SortDirection, accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, unitNbr, vin, titleNbr, pageSize);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.fetchVehicleSelectionDtosPageNo():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.fetchVehicleSelectionDtosPageNo():" + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSelectionDtosPageNo()");
            return pageNo;
        }
        /// <summary>
        /// The total number of matching rows comes back through count, set by the data access call
        /// alongside the requested page.
        /// </summary>
        public List<VehicleSuppSearchDto> fetchvehiclesupplementforreprintTA(string SortExpression, SortDirection SortDirection, int accountNo, short fleetNo, short fleetExpYear,
                                       short suppNo, string vinId, string plateNbr, string unitNbr, int pageNbr, int pageSize, ref int count, bool isInternal = true)
        {
            // The internal flag is the only caller-controlled value that sets this method apart
            // from the prerenewal variant below.
            logger.debug("entering VehicleQueryService.fetchvehiclesupplementforreprintTA()");
            List<VehicleSuppSearchDto> getlist = null;
            try
            {
                // The month argument is fixed at -1 and the string argument after the page size at
                // empty; this overload takes no month from its caller, and isInternal defaults to
                // true when omitted.
                getlist = _vehicleSupplementDao.fetchvehiclesupplementforreprintTA(SortExpression, SortDirection, accountNo, fleetNo, fleetExpYear, (Int16)(-1)
            , suppNo, vinId, plateNbr, unitNbr, pageNbr, pageSize, "", ref count, isInternal);
            }
            catch (Exception e)
            {
                // The exception is joined into the log message as text, so no separate exception
                // object reaches logger.fatal here or in the four reprint methods that follow.
                logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() while fetching getFleetDto : " + e);
                throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() while fetching getFleetDto : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchvehiclesupplementforreprintTA()");
            return getlist;
        }
        /// <summary>
        /// Takes the same filters as fetchvehiclesupplementforreprintTA but no isInternal flag, and
        /// no month value is passed on.
        /// </summary>
        public List<VehicleSuppSearchDto> fetchvehiclesupplementforreprintprerenewalTA(string SortExpression, SortDirection SortDirection, int accountNo, short fleetNo, short fleetExpYear,
                                                       short suppNo, string vinId, string plateNbr, string unitNbr, int pageNbr, int pageSize, ref int count)
        {
            logger.debug("entering VehicleQueryService.fetchvehiclesupplementforreprintprerenewalTA()");
            List<VehicleSuppSearchDto> getlist = null;
            try
            {
                // count is passed by ref, so the total comes back through the caller's variable in
                // the same way as for the TA query above.
                getlist = _vehicleSupplementDao.fetchvehiclesupplementforreprintprerenewalTA(SortExpression, SortDirection, accountNo, fleetNo, fleetExpYear
            , suppNo, vinId, plateNbr, unitNbr, pageNbr, pageSize, ref count);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintprerenewalTA() while fetching getFleetDto : " + e);
                throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintprerenewalTA() while fetching getFleetDto : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchvehiclesupplementforreprintprerenewalTA()");
            return getlist;
        }
        /// <summary>
        /// startIndex and endIndex bound the rows returned, while count receives the total;
        /// cabCardIssueDt is passed through to filter candidates.
        /// </summary>
        public VehicleSelectionDto[] fetchvehiclesupplementforreprintCabcard(string SortExpression, SortDirection SortDirection, Int16 supNo, int accountNbr, Int16 fleetNo, Int16 fleetExpCcyy, Int16 fleetExpMonth, String plateNbr, String Vin, String UnitNbr, int startIndex, int endIndex, ref int count, DateTime cabCardIssueDt)
        {
            // The sort arguments come first here, then the supplement number before the account
            // number, unlike the TA reprint methods, which start with the account number.
            logger.debug("entering VehicleQueryService.fetchvehiclesupplementforreprintCabcard()");
            VehicleSelectionDto[] getlist = null;
            try
            {
                // cabCardIssueDt is the last argument, after the ref count.
                getlist = _vehicleSupplementDao.fetchvehiclesupplementforreprintCabcard(SortExpression, SortDirection, supNo, accountNbr, fleetNo, fleetExpCcyy, fleetExpMonth, plateNbr, Vin, UnitNbr, startIndex, endIndex, ref count, cabCardIssueDt);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintCabcard() while fetching getFleetDto : " + e);
                throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintCabcard() while fetching getFleetDto : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchvehiclesupplementforreprintCabcard()");
            return getlist;
        }

        /// <summary>
        /// Takes the same parameters as the paged cab card query except cabCardIssueDt, and uses
        /// startIndex and endIndex in the same way.
        /// </summary>
        public VehicleSelectionDto[] fetchVehicleforReprintFS6T(string SortExpression, SortDirection SortDirection, Int16 supNo, int accountNbr, Int16 fleetNo, Int16 fleetExpCcyy, Int16 fleetExpMonth, String plateNbr, String Vin, String UnitNbr, int startIndex, int endIndex, ref int count)
        {
            logger.debug("entering VehicleQueryService.fetchVehicleforReprintFS6T()");
            VehicleSelectionDto[] getlist = null;
            try
            {
                // count is filled by ref during this call; if the call throws, the caller's count
                // may hold whatever the call wrote before failing.
                getlist = _vehicleSupplementDao.fetchVehicleforReprintFS6T(SortExpression, SortDirection, supNo, accountNbr, fleetNo, fleetExpCcyy, fleetExpMonth, plateNbr, Vin, UnitNbr, startIndex, endIndex, ref count);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleforReprintFS6T() while fetching getFleetDto : " + e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleforReprintFS6T() while fetching getFleetDto : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchVehicleforReprintFS6T()");
            return getlist;
        }
        /// <summary>
        /// Takes no sort, paging or count, unlike the overload above.
        /// </summary>
        public VehicleSelectionDto[] fetchvehiclesupplementforreprintCabcard(Int16 supNo, int accountNbr, Int16 fleetNo, Int16 fleetExpCcyy, Int16 fleetExpMonth, String plateNbr, String Vin, String UnitNbr)
        {
            logger.debug("entering VehicleQueryService.fetchvehiclesupplementforreprintCabcard()");
            VehicleSelectionDto[] getlist = null;
            try
            {
                // This calls the eight-argument data access overload, which returns all matching
                // rows in one array.
                getlist = _vehicleSupplementDao.fetchvehiclesupplementforreprintCabcard(supNo, accountNbr, fleetNo, fleetExpCcyy, fleetExpMonth, plateNbr, Vin, UnitNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintCabcard() while fetching getFleetDto : " + e);
                throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintCabcard() while fetching getFleetDto : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchvehiclesupplementforreprintCabcard()");
            return getlist;
        }
        /// <summary>
        /// Takes the same eight filters, in the same order, as the unpaged cab card query above.
        /// </summary>
        public VehicleSelectionDto[] fetchVehicleforReprintVehiclePermit(Int16 supNo, int accountNbr, Int16 fleetNo, Int16 fleetExpCcyy, Int16 fleetExpMonth, String plateNbr, String Vin, String UnitNbr)
        {
            logger.debug("entering VehicleQueryService.fetchVehicleforReprintVehiclePermit()");
            VehicleSelectionDto[] getlist = null;
            try
            {
                // The result array is returned as given, including null.
                getlist = _vehicleSupplementDao.fetchVehicleforReprintVehiclePermit(supNo, accountNbr, fleetNo, fleetExpCcyy, fleetExpMonth, plateNbr, Vin, UnitNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleforReprintVehiclePermit() while fetching getFleetDto : " + e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleforReprintVehiclePermit() while fetching getFleetDto : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchVehicleforReprintVehiclePermit()");
            return getlist;
        } 
        
        /// <summary>
        /// Takes no sort or paging; the overload below adds them and returns the total through
        /// totalNbr.
        /// </summary>
        public List<DeleteVehicleDto> fetchDeleteVehicleDtosForRenewal(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, bool deleted, string unitNbr, string vin, string plateNbr)
        {
            // Unlike the supplement queries above, this and the next two methods read from
            // _fleetVehicleDao.
            logger.debug("Entering VehicleQueryService.fetchDeleteVehicleDtosForRenewal()");
            List<DeleteVehicleDto> lstDeleteVehicleDto = null;
            try
            {
                // The deleted flag is passed on without change, and both overloads log the same
                // method name.
                lstDeleteVehicleDto = _fleetVehicleDao.fetchDeleteVehicleDtosForRenewal(accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, deleted, unitNbr, vin, plateNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleQueryService.fetchDeleteVehicleDtosForRenewal():" + e.Message, e);
                throw new Exception("Exception in VehicleQueryService.fetchDeleteVehicleDtosForRenewal()" + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchDeleteVehicleDtosForRenewal()");
            return lstDeleteVehicleDto;
        }
        /// <summary>
        /// This method fetches the DeleteVehicleDtos
        /// </summary>
        /// <returns>list of DeleteVehicleDtos</returns>
        public List<DeleteVehicleDto> fetchDeleteVehicleDtosForRenewal(string SortExpression, SortDirection SortDirection, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, bool deleted, string unitNbr, string vin, string plateNbr, int pageNbr, int pageSize, ref int totalNbr)
        {
            logger.debug("Entering VehicleQueryService.fetchDeleteVehicleDtosForRenewal()");
            List<DeleteVehicleDto> lstDeleteVehicleDtos = null;
            try
            {
                // totalNbr is filled by ref in the data access call, as in
                // fetchVehicleSelectionDtosCount.
                lstDeleteVehicleDtos = _fleetVehicleDao.fetchDeleteVehicleDtosForRenewal(SortExpression, SortDirection, accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, deleted, unitNbr, vin, plateNbr, pageNbr, pageSize, ref totalNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleQueryService.fetchDeleteVehicleDtosForRenewal():" + e.Message, e);
                throw new Exception("Exception in VehicleQueryService.fetchDeleteVehicleDtosForRenewal()" + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchDeleteVehicleDtosForRenewal()");
            return lstDeleteVehicleDtos;
        }
        /// <summary>
        /// srvcTypes is passed through unchanged to limit the rows by service type.
        /// </summary>
        public List<DeleteVehicleDto> fetchDeleteVehicleDtosInThisSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string unitNbr, string vin, string plateNbr, string[] srvcTypes)
        {
            // Takes no deleted flag, unlike the renewal queries above.
            logger.debug("Entering VehicleQueryService.fetchDeleteVehicleDtosInThisSupplement()");
            List<DeleteVehicleDto> lstDeleteVehicleDto = null;
            try
            {
                // The data access method is named fetchDeleteVehicleDtoInThisSupplement, singular,
                // unlike this service method.
                lstDeleteVehicleDto = _fleetVehicleDao.fetchDeleteVehicleDtoInThisSupplement(accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, unitNbr, vin, plateNbr,srvcTypes);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleQueryService.fetchDeleteVehicleDtosInThisSupplement():" + e.Message, e);
                throw new Exception("Exception in VehicleQueryService.fetchDeleteVehicleDtosInThisSupplement():" + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchDeleteVehicleDtosInThisSupplement()");
            return lstDeleteVehicleDto;
        }

        /// <summary>
        /// This method fetches the vehicleSupplementDtos
        /// </summary>
        /// <returns>list of VehicleSupplementDto</returns>
        public List<VehicleSupplementDto> vehicleExistsInPreviousSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo,int VehID)
        {

            // VehID is passed after the supplement number to narrow the lookup to one vehicle.
            List<VehicleSupplementDto> vehicleSupplementDtos = null;
            logger.debug("Entering VehicleQueryService.vehicleExistsInPreviousSupplement()");
            try
            {
                // The list is returned as given; this method writes no exit debug log.
                vehicleSupplementDtos = _vehicleSupplementDao.vehicleExistsInPreviousSupplement(accountNo, fltNo, fltExpYear, fltExpMonth, suppNo, VehID);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.vehicleExistsInPreviousSupplement():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.vehicleExistsInPreviousSupplement():" + exception.Message, exception);
            }
            return vehicleSupplementDtos;
        }
        /// <summary>
        /// Results come back through the six ref amounts; if the data access call throws, the
        /// exception is rethrown, so callers should not read the amounts as complete after a
        /// failure.
        /// </summary>
        public void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCrdt,ref decimal usdAllFee, ref decimal usdCrdtAmt,bool axvInConvertedData)
        {

            // axvInConvertedData goes to the data access call as the last argument, after the six
            // ref amounts.
            logger.debug("Entering VehicleQueryService.getVehiclesFees()");
            try
            {
                // Each ref amount is the caller's own variable, so values written during the call
                // appear at once in the caller.
                _vehicleFeeDao.getVehiclesFees(accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, baseJur,
                     ref baseFee, ref baseCrdt, ref allFee, ref allCrdt,ref usdAllFee,ref usdCrdtAmt,axvInConvertedData);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getVehiclesFees() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.getVehiclesFees() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.getVehiclesFees()");

        }

        /// <summary>
        /// Fills the four ref amounts for base and total fees and credits; it has no converted-data
        /// flag and no USD amounts, unlike getVehiclesFees.
        /// </summary>
        public void getVehicleFeesErrorCorrection(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCrdt)
        {
            // The four ref amounts are written by the data access call straight into the caller's
            // variables.
            logger.debug("Entering VehicleQueryService.getVehicleFeesErrorCorrection()");
            try
            {
                _vehicleFeeDao.getVehicleFeesErrorCorrection(accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, baseJur,
                    ref baseFee, ref baseCrdt, ref allFee, ref allCrdt);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleFeesErrorCorrection() while fetching VehicleSupplement : ", exception);
                throw new Exception("Exception at VehicleQueryService.getVehicleFeesErrorCorrection() while fetching VehicleSupplement : "
                    + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleFeesErrorCorrection()");
        }

        /// <summary>
        /// feesType is passed through unchanged to select which fees the data access object totals.
        /// </summary>
        public BaseVehFeesDto getBaseVehiclesFeesForSecondHalf(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,
           short supNbr, int feesType)
        {
            // feesType is an int forwarded with the five fleet keys.
            logger.debug("Entering VehicleQueryService.getBaseVehiclesFeesForSecondHalf()");
            // The empty instance is replaced by the data access result whenever the call returns,
            // so a null from the call is passed through unchanged.
            BaseVehFeesDto baseVehFeeDto = new BaseVehFeesDto();
            try
            {
                // If this call throws, the empty DTO created above is discarded, because the
                // wrapped exception is thrown instead of a return.
                baseVehFeeDto = _vehicleFeeDao.getBaseVehiclesFeesForSecondHalf(accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, feesType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getBaseVehiclesFeesForSecondHalf() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.getBaseVehiclesFeesForSecondHalf() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.getBaseVehiclesFeesForSecondHalf()");
            return baseVehFeeDto;
        }
    }
}
