/*
 * Part of VehicleQueryService holding one check and many read-only lookups.
 * validateForDocumentShortage scans vehicle supplements for an "O" flag and builds an AppErrors
 * result for the first one it finds. Each other method passes its arguments unchanged to one
 * data-access object (_vehicleSupplementDao, _vehicleDao, _vehSupFeeDao, _vehicleFeeDao,
 * _fleetVehicleDao or _registrantDao) and returns what it gets back. Failures are logged as fatal
 * and rethrown as a new Exception with the original kept as InnerException; the one exception is a
 * timeout in the DataSet reprint search, which is reported through a flag instead. The two reprint
 * searches also page their results: they run a count query only when the caller passes a count of
 * 0, and they read -1 as a request for all rows up to that count.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System.Data;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class VehicleQueryService : IVehicleQueryService
    {
        /// <summary>
        /// Validates the vehicle supplements for a document shortage.
        /// </summary>
        /// <param name="vehicleSuppDtos"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public AppErrors validateForDocumentShortage(List<VehicleSupplementDto> vehicleSuppDtos, SessionContext context)
        {
            logger.debug("Entering CViewServiceImpl.validateForDocumentShortage()");

            // The result starts empty and is returned as it is when no supplement is flagged. An
            // empty AppErrors therefore means the check passed, and callers learn of a shortage
            // only from its contents, never from an exception.
            AppErrors errorObject = new AppErrors();

            try
            {
                // Supplements are examined in list order, and an empty list skips the loop
                // entirely. A null list throws inside the try and leaves through the wrapping
                // catch below.
                for (int i = 0; i < vehicleSuppDtos.Count; i++)
                {

                    // A supplement counts as short when either its ChngSupEffDTF or its
                    // FedVehUseTaxF flag equals "O". The comparison ignores case, so "o" also
                    // matches.
                    if (StringUtil.equalsIgnoreCase(vehicleSuppDtos[i].ChngSupEffDTF, "O") ||
                        StringUtil.equalsIgnoreCase(vehicleSuppDtos[i].FedVehUseTaxF, "O"))
                    {
                        // The message text is looked up from settings under the IRPCRED0 key, and
                        // every branch below uses that same text. The branches differ only in
                        // which AppError constructor they call.
                        String msg = Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCRED0);
                        // Only the RWC function splits on the kind of user, because the
                        // function-code array holds just that one entry. Every other function
                        // takes the outer else and gets the titled "DOCUMENT SHORTAGE" error no
                        // matter who the user is. Adding codes to this array extends the split to
                        // those functions.
                        if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), new string[] { "RWC" }))
                        {
                            // Inside the inner else, context.IsInternal is always true, so the
                            // fifth constructor argument there is always true. In the outer else
                            // it carries the caller's real value.
                            if (!context.IsInternal)
                            {
                                // Throw External User warning
                                errorObject.addAppError(new AppError(msg, false));
                            }
                            else
                            {
                                // Throw Internal User Error
                                errorObject.addAppError(new AppError("DOCUMENT SHORTAGE", msg, true, true, context.IsInternal));
                            }
                        }
                        else
                        {
                            // Throw User Error
                            errorObject.addAppError(new AppError("DOCUMENT SHORTAGE", msg, true, true, context.IsInternal));
                        }
                        // The loop stops at the first flagged supplement, so at most one error is
                        // ever added. For example, if the second and third of three supplements
                        // carry "O", only the second produces an error and the third is never
                        // read.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure here is logged and rethrown, including a failed settings lookup or a
                // null context. The new message appends ex.Message right after the word
                // "database." with no space, and the original exception stays reachable as
                // InnerException.
                logger.fatal("Exception while fetching CViewServiceImpl.validateForDocumentShortage() from database.", ex);
                throw new Exception("Exception while fetching CViewServiceImpl.validateForDocumentShortage() from database." + ex.Message, ex);
            }
            logger.debug("Exiting CViewServiceImpl.validateForDocumentShortage()");
            return errorObject;
        }

        /**
         * @param accountNbr
         * @param flNbr
         * @param flExpYear
         * @param supNbr
         * @param plateNbr
         * @param vin
         * @param unitNbr
         * @return VehicleSupplementDto[]
         * @throws Exception
         */
        public VehicleSupplementDto[] searchVehicleSupplementDtosForCancelVehicle(int accountNbr, short flNbr, short flExpYear, short supNbr, String plateNbr, String vin, String unitNbr)
        {
            logger.debug("Entering VehicleQueryService.searchVehicleSupplementDtosForCancelVehicle()");
            VehicleSupplementDto[] vehicleSuppDtos = null;
            try
            {
                // Pure pass-through: the plate, VIN and unit number go to the supplement dao
                // exactly as given. Whatever the dao returns reaches the caller untouched,
                // including null or an empty array. No filtering or trimming happens in this
                // layer.
                vehicleSuppDtos = _vehicleSupplementDao.searchVehicleSupplementDtosForCancelVehicle(accountNbr, flNbr, flExpYear, supNbr, plateNbr, vin, unitNbr);
            }
            catch (Exception ee)
            {
                logger.fatal("Exception at VehicleQueryService.searchVehicleSupplementDtosForCancelVehicle()  : ", ee);
                // A failure is never turned into a null result. The caller always gets an
                // exception, whose message is the fixed text followed by the dao's own message.
                throw new Exception("Exception at VehicleQueryService.searchVehicleSupplementDtosForCancelVehicle() : " + ee.Message, ee);
            }
            logger.debug("Exiting VehicleQueryService.searchVehicleSupplementDtosForCancelVehicle()");
            return vehicleSuppDtos;
        }

        /**
         * Fetch the non deleted vehicle details for the given fleet
         **/
        public VehicleSupplementDto[] fetchVehicleSuppDetailsOfNonDeletedVehicles(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDetailsOfNonDeletedVehicles");
            VehicleSupplementDto[] vehicleSupplementDtos = null;
            try
            {
                // The supplement dao applies the non-deleted filter itself. This method only adds
                // logging and exception wrapping around the call.
                vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetailsOfNonDeletedVehicles(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSuppDetailsOfNonDeletedVehicles() while fetching VehicleSupplement : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSuppDetailsOfNonDeletedVehicles() while fetching VehicleSupplement : " + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppDetailsOfNonDeletedVehicles");
            return vehicleSupplementDtos;
        }

        /**
         * Fetch the vehicle count with body style.
         **/
        public int getCountOnBodyStyle(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNbr, String bodyStyle)
        {
            logger.debug("Entering VehicleQueryService.getCountOnBodyStyle");
            // The 0 default can never reach the caller after a failure, because the catch
            // rethrows. A returned 0 therefore always comes from the dao.
            int vehicleCount = 0;
            try
            {
                // bodyStyle is handed on exactly as received, with no case folding or trimming.
                // Whether a match is case-sensitive is decided by the dao.
                vehicleCount = _vehicleSupplementDao.getCountOnBodyStyle(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNbr, bodyStyle);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.getCountOnBodyStyle() while fetching VehicleSupplement : ", exception);
                throw new Exception("Exception at VehicleQueryService.getCountOnBodyStyle() while fetching VehicleSupplement : " + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.getCountOnBodyStyle");
            return vehicleCount;
        }

        /**
         * @param accountNbr,fltNbr,fltExpYear,fltExpMonth,vehId,srvcTypes,supStatNotIn
         * @return VehicleSupplementDto
         * @throws Exception
         */
        public VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, int vehId, String[] srvcTypes, string[] supStatNotIn)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSupplementWithMaxSupNbr()");
            VehicleSupplementDto vehicleDto = null;
            try
            {
                // The srvcTypes and supStatNotIn arrays are passed without any null or empty
                // check. How an empty or null array narrows the lookup is therefore up to the dao.
                vehicleDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(accountNbr, fltNbr, fltExpYear, fltExpMonth, vehId, srvcTypes, supStatNotIn);
            }
            catch (Exception e)
            {
                // This fatal log already includes e.Message, and the method writes no exit line. A
                // successful call leaves only the entry line in the debug log.
                logger.fatal("Exception in VehicleQueryService.fetchVehicleSupplementWithMaxSupNbr():" + e.Message, e);
                throw new Exception("Exception in VehicleQueryService.fetchVehicleSupplementWithMaxSupNbr():" + e.Message, e);
            }
            return vehicleDto;
        }

        /**
         * Fetch the vehicle count of the given weight group.
         **/
        public int fetchVehicleCountsForWgtGrp(int accountNbr, short fleetNo, int wgtGroupNo)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleCountsForWgtGrp()");
            int vehicleCount = 0;
            try
            {
                // This count comes from _vehicleDao rather than the supplement dao. It is keyed
                // only by account, fleet number and weight group, so no expiry year, month or
                // supplement number narrows it here.
                vehicleCount = _vehicleDao.fetchVehicleCountsForWgtGrp(accountNbr, fleetNo, wgtGroupNo);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleCountsForWgtGrp() while fetching VehicleCount : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleCountsForWgtGrp() while fetching VehicleCount : " + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleCountsForWgtGrp()");
            return vehicleCount;
        }

        /**
         *Check whether vehicle exists in the previous supplement or not.
         **/
        public VehicleSupplementDto vehicleExistsInPreviousMaxSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int VehID)
        {
            VehicleSupplementDto vehSuppDto = null;
            logger.debug("Entering VehicleQueryService.vehicleExistsInPreviousMaxSupplement()");
            try
            {
                // The result is a supplement dto rather than a bool. Callers judge whether the
                // vehicle exists from what the dao returns for the given supplement number and
                // vehicle id.
                vehSuppDto = _vehicleSupplementDao.vehicleExistsInPreviousMaxSupplement(accountNo, fltNo, fltExpYear, fltExpMonth, suppNo, VehID);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleQueryService.vehicleExistsInPreviousMaxSupplement():" + e.Message, e);
                throw new Exception("Exception in VehicleQueryService.vehicleExistsInPreviousMaxSupplement():" + e.Message, e);
            }
            return vehSuppDto;
        }

        /**
         * @param fromDate
         * @param toDate
         * @return
         * @throws Exception
         */
        public int getTotalCountForActivityReport(DateTime fromDate, DateTime toDate)
        {
            int count = 0;
            logger.debug("Entering VehicleQueryService.getTotalCountForActivityReport()");
            try
            {
                // fromDate and toDate are forwarded as given. There is no check that fromDate
                // comes first and no trimming of time-of-day, so the range rules are entirely the
                // dao's.
                count = _vehicleSupplementDao.getTotalCountForActivityReport(fromDate, toDate);
            }
            catch (Exception e)
            {
                // The exception text is joined straight after the method name with no separator.
                // Like the other lookups without an exit log, a successful call leaves only the
                // entry line.
                logger.fatal("Exception in VehicleQueryService.getTotalCountForActivityReport()" + e.Message, e);
                throw new Exception("Exception in VehicleQueryService.getTotalCountForActivityReport()" + e.Message, e);
            }
            return count;
        }

        /**
         * Fetch the vehicle details for the first supplement of the vehicles
         **/
        public List<VehicleSupplementDto> fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string[] srvcTypes)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDetails()");
            List<VehicleSupplementDto> vehicleSupplementDtos = null;
            try
            {
                // Unlike the array-returning lookups, this one returns a List. The srvcTypes array
                // goes through unchanged to limit which supplements the dao returns.
                vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, srvcTypes);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.fetchVehicleSuppDetails():", exception);
                throw new Exception("Exception in VehicleQueryService.fetchVehicleSuppDetails():" + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppDetails");
            return vehicleSupplementDtos;
        }

        /**
        * @param accountNo
        * @param fleetNo
        * @param fltExpYear
        * @param fltExpMonth
        * @param supNbr
        * @param vehicleId
        * @param adminFeeType
        * @throws Exception
        */
        public VehicleSuppFeeDto getVehicleSupplementFee(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehicleId, string adminFeeType)
        {
            logger.debug("Entering VehicleQueryService.getVehicleSupplementFee()");
            VehicleSuppFeeDto vehSuppFeeDto = null;
            try
            {
                // A single admin fee type selects one fee dto. getVehicleSupplementFeeDtos is the
                // list form, taking many fee types and returning many dtos.
                vehSuppFeeDto = _vehSupFeeDao.getVehicleSupplementFee(accountNo, fleetNo, fltExpYear, fltExpMonth, supNbr, vehicleId, adminFeeType);
            }
            catch (Exception ex)
            {
                // The exception object is concatenated into the log message instead of being
                // passed as a separate argument. C# string concatenation calls ex.ToString() for
                // it, so the logged text carries the exception type, message and stack trace
                // inline.
                logger.fatal("Exception in VehicleQueryService.getVehicleSupplementFee():" + ex);
                throw new Exception("Exception in VehicleQueryService.getVehicleSupplementFee():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleSupplementFee()");
            return vehSuppFeeDto;
        }
        /**
         * @param startDate
         * @param endDate
         * @param serviceLocation
         * @param feesType
         * @return
         * @throws Exception
         */
        public int getTotalVeh(DateTime startDate, DateTime endDate, string serviceLocation, string feesType)
        {
            logger.debug("Entering VehicleQueryService.getTotalVeh()");
            int totalVeh = 0;
            try
            {
                // The total is computed by _vehicleDao over the date range, filtered by service
                // location and fees type. This layer only returns the integer it receives.
                totalVeh = _vehicleDao.getTotalVeh(startDate, endDate, serviceLocation, feesType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getTotalVeh():" + ex);
                throw new Exception("Exception in VehicleQueryService.getTotalVeh():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getTotalVeh()");
            return totalVeh;
        }

        /**
         * @param accountNbr
         * @param fltNbr
         * @param fltExpCcYy
         * @param fltExpMm
         * @param supNbr
         * @param contryCode
         * @param flag
         * @return
         * @throws Exception
         */
        public decimal getVehiclesFeesAllOne(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string contryCode, string flag)
        {
            logger.debug("Entering VehicleQueryService.getVehiclesFeesAllOne()");
            decimal vehFee = 0;
            try
            {
                // The fee total is a decimal from _vehicleFeeDao, keyed by fleet, supplement, the
                // jurisdiction code and the flag string. A failure never yields the 0 default,
                // because the catch rethrows.
                vehFee = _vehicleFeeDao.getVehiclesFeesAllOne(accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, contryCode, flag);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getVehiclesFeesAllOne():" + ex);
                throw new Exception("Exception in VehicleQueryService.getVehiclesFeesAllOne():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehiclesFeesAllOne()");
            return vehFee;
        }

        /**
         * Search the vehicle details for the given vin,unit number and plate number
         **/
        public List<VehicleSelectionDto> searchVehicleByUnitVinPlateAndFleet(int accountNbr, short fltNbr, short fltExpYear, short flExpMonth, string vin, string unitNbr, string plateNbr)
        {
            logger.debug("Entering VehicleQueryService.searchVehicleByUnitVinPlateAndFleet()");
            List<VehicleSelectionDto> vehicleDtos = null;
            try
            {
                // All three identifiers are forwarded even when blank. How empty VIN, unit or
                // plate criteria widen the search is decided by the dao.
                vehicleDtos = _vehicleSupplementDao.searchVehicleByUnitVinPlateAndFleet(accountNbr, fltNbr, fltExpYear, flExpMonth, vin, unitNbr, plateNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.searchVehicleByUnitVinPlateAndFleet():" + exception);
                throw new Exception("Exception in VehicleQueryService.searchVehicleByUnitVinPlateAndFleet():" + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.searchVehicleByUnitVinPlateAndFleet()");
            return vehicleDtos;
        }

        /** 
         * Method to search vehicles based on the given criteria and return the results as dataset
         * @param accountNo- account number
         * @param usdotNbr- USDOT number
         * @param fleetNo- fleet number
         * @param fleetExpMonth- fleet expiration month
         * @param fleetExpYear- fleet CC-YY
         * @param vinId- VIN
         * @param plateNbr- plate number
         * @param titleNbr- title number
         * @param unitNo- unit number
         * @param vehStatus- vehicle status
         * @param currentindex- start index
         * @param sortExpression- sort field name
         * @param SortDirection- sort order
         * @param count- total count. if count=0 then supply value else do not supply value as it will create performance issue
         * @return- the details of vehicles as dataset
         */
        public DataSet commonSearchVehicleforPermit(int accountNo, int usdotNbr, short fleetNo, short fleetExpMonth, short fleetExpYear, string vinId, string plateNbr, string titleNbr, string unitNo, string vehStatus, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, int systemVIN)
        {
            logger.debug("Entering SearchVehForPermit.commonSearchVehicleforPermit()");
            DataSet commonSearchForPermit = null;
            try
            {
                // totalCount is passed by ref straight to the fleet-vehicle dao, so any value the
                // dao writes lands in the caller's variable. Unlike the reprint searches, this
                // layer does no count-of-zero check of its own; it leaves the count rule described
                // above to the dao.
                commonSearchForPermit = _fleetVehicleDao.commonSearchVehicleforPermit(accountNo, usdotNbr, fleetNo, fleetExpMonth, fleetExpYear, vinId, plateNbr, titleNbr, unitNo, vehStatus, currentindex, sortExpression, SortDirection, count, ref totalCount, systemVIN);
            }
            catch (Exception ex)
            {
                // A failure is rethrown with the original as InnerException. Because totalCount is
                // a ref parameter, a value the dao wrote before failing stays in the caller's
                // variable.
                logger.fatal("Exception at VehicleQueryService.commonSearchVehicleforPermit() while fetching FleetVehicle : ", ex);
                throw new Exception("Exception at VehicleQueryService.commonSearchVehicleforPermit() while fetching FleetVehicle : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.commonSearchVehicleforPermit()");
            return commonSearchForPermit;
        }

        /**
        * @param accountNbr
        * @param fltNbr
        * @param fltExpYear
        * @param fltExpMonth
        * @param supNbr
        * @param vehId
        * @return VehicleDto
        * @throws Exception
        */
        public VehicleDto fetchVehicleDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int vehId)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleDetails()");
            VehicleDto vehicleDto = null;
            try
            {
                // The vehicle dao is asked for one vehicle in one supplement of one fleet,
                // identified by vehId. The dto comes back unchanged, and a null from the dao comes
                // back as null.
                vehicleDto = _vehicleDao.fetchVehicleDetails(accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, vehId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.fetchVehicleDetails():" + ex);
                throw new Exception("Exception in VehicleQueryService.fetchVehicleDetails():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleDetails()");
            return vehicleDto;
        }

        /**
         * @param accountNbr
         * @param plateNbr
         * @param fleetExpYear
         * @param fleetExpMonth
         * @return
         * @throws Exception
         */
        public VehicleSupplementDto[] getVehicleSupplementForPlateNbr(int accountNbr, string plateNbr, short fleetExpYear, short fleetExpMonth)
        {
            logger.debug("Entering VehicleQueryService.getVehicleSupplementForPlateNbr()");
            VehicleSupplementDto[] vehicleSupplementDto = null;
            try
            {
                // This lookup is narrowed only by account, plate and fleet expiry year and month.
                // It can therefore return supplements from more than one fleet or supplement for
                // the same plate.
                vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementForPlateNbr(accountNbr, plateNbr, fleetExpYear, fleetExpMonth);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getVehicleSupplementForPlateNbr():" + ex);
                throw new Exception("Exception in VehicleQueryService.getVehicleSupplementForPlateNbr():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleSupplementForPlateNbr()");
            return vehicleSupplementDto;
        }
        /// <summary>
        /// List form of getVehicleSupplementFee: it takes a list of admin fee types and returns a
        /// list of fee dtos. Both lists pass through the same fee dao unchanged.
        /// </summary>
        public List<VehicleSuppFeeDto> getVehicleSupplementFeeDtos(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehicleId, List<string> adminFeeTypes)
        {
            logger.debug("Entering VehicleQueryService.getVehicleSupplementFeeDtos()");
            List<VehicleSuppFeeDto> vehSuppFeeDto = null;
            try
            {
                vehSuppFeeDto = _vehSupFeeDao.getVehicleSupplementFeeDtos(accountNo, fleetNo, fltExpYear, fltExpMonth, supNbr, vehicleId, adminFeeTypes);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getVehicleSupplementFeeDtos():" + ex);
                throw new Exception("Exception in VehicleQueryService.getVehicleSupplementFeeDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleSupplementFeeDtos()");
            return vehSuppFeeDto;
        }
        /**
         * Changes for reprint MV-1 and MV-2
         * search the vehicle details for the given fleet number . Called to fill the grid.
         **/
        public DataSet fetchRecordsForReprintMV1MV2(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba, string Vinid, string paltenbr, string titlenbr, string unitnbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime)
        {
            logger.debug("Entering VehicleQueryService.fetchRecordsForReprintMV1MV2()");
            DataSet dataSet = null;
            // isTimeOut is an out parameter and must be assigned before any return. Setting it
            // false first means every successful path reports no timeout, and only the timeout
            // catch sets it true.
            isTimeOut = false;
            try
            {
                // The count query runs only when the caller passes 0. On later page requests the
                // caller passes back the total it received the first time, which skips a second
                // count.
                if (totalCount == 0)
                {
                    totalCount = _vehicleSupplementDao.fetchvehiclesupplementforreprintMV1MV2Count(can, Fleetno, FleetExpYear, FleetExpMM, suppno, Vinid, unitnbr, paltenbr);
                }
                // A BlockSize of -1 asks for every row and is replaced by the total. For example,
                // if totalCount arrives as 0, the count returns 250 and BlockSize is -1, then 250
                // rows are requested starting at CurrentIndex. If totalCount arrives as 40,
                // BlockSize becomes 40 without any recount.
                if (BlockSize == -1) BlockSize = totalCount;
                // The data query gets the same account, fleet, supplement, VIN, unit and plate
                // filters as the count query. This keeps the paged rows consistent with the total
                // reported to the caller.
                dataSet = _vehicleSupplementDao.fetchvehiclesupplementforreprintMV1MV2(CurrentIndex, BlockSize, SortExpression, SortDirection, can, Fleetno, FleetExpYear, FleetExpMM, suppno, Vinid, unitnbr, paltenbr);
            }
            catch (DaoException ex)
            {
                // DaoException is caught before the general Exception, so a timeout is logged and
                // swallowed. The method then returns a null DataSet with isTimeOut true, and
                // callers must check the flag before using the result. If only the data query
                // timed out, totalCount keeps the freshly counted value.
                if (ex.isTimedOut())
                {
                    logger.fatal("Time out Exception at VehicleQueryService.fetchRecordsForReprintMV1MV2() from database : ", ex);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at VehicleQueryService.fetchRecordsForReprintMV1MV2() from database : ", ex);
                    // A non-timeout DaoException is wrapped and rethrown from inside this catch.
                    // In C#, an exception thrown in one catch clause is not caught by the sibling
                    // catch below, so it reaches the caller wrapped only once.
                    throw new Exception("Exception at VehicleQueryService.fetchRecordsForReprintMV1MV2() from database : " + ex.Message, ex);

                }

            }
            catch (Exception e)
            {
                // Any other failure, such as a non-DAO exception from either query, is wrapped and
                // rethrown. isTimeOut stays false in that case.
                logger.fatal("Exception at VehicleQueryService.fetchRecordsForReprintMV1MV2() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchRecordsForReprintMV1MV2() while fetching FleetVehicle : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchRecordsForReprintMV1MV2()");
            return dataSet;
        }
        /**
         * Changes for reprint MV-1 and mv-2
         * search the vehicle details for the given criteria
         **/
        public VehicleSelectionDto[] fetchRecordsForReprintMV1MV2(string SortExpression, SortDirection SortDirection, short supNo, int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMonth, string plateNbr, string Vin, string UnitNbr, int startIndex, int endIndex, ref int count, DateTime cabCardIssueDt)
        {
            logger.debug("entering VehicleQueryService.fetchRecordsForReprintMV1MV2()");
            VehicleSelectionDto[] vehicleSuppDtos = null;
            try
            {
                // Same count-once rule as the DataSet overload: a count of 0 triggers the count
                // query. Any other value is trusted as the total from an earlier call.
                if (count == 0)
                {
                    count = _vehicleSupplementDao.fetchvehiclesupplementforreprintMV1MV2Count(accountNbr, fleetNo, fleetExpCcyy, fleetExpMonth, supNo, Vin, UnitNbr, plateNbr);
                }
                // An endIndex of -1 means "to the end". For example, if count arrives as 0, the
                // count query returns 120 and endIndex is -1, then rows from startIndex through
                // 120 are requested.
                if (endIndex == -1) endIndex = count;
                // count goes by ref into the data query as well, so the dao may overwrite the
                // total again. Only this query receives cabCardIssueDt, so the count above is
                // taken without it. This overload has no timeout branch, so a timeout reaches the
                // caller as the wrapped Exception.
                vehicleSuppDtos = _vehicleSupplementDao.fetchvehiclesupplementforreprintMV1MV2(SortExpression, SortDirection, supNo, accountNbr, fleetNo, fleetExpCcyy, fleetExpMonth, plateNbr, Vin, UnitNbr, startIndex, endIndex, ref count, cabCardIssueDt);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchRecordsForReprintMV1MV2() while fetching getFleetDto : " + exception);
                throw new Exception("Exception at VehicleQueryService.fetchRecordsForReprintMV1MV2() while fetching getFleetDto : " + exception.Message, exception);
            }
            logger.debug("exiting VehicleQueryService.fetchRecordsForReprintMV1MV2()");
            return vehicleSuppDtos;
        }

        /**
         * @param accountNo
         * @param flNbr
         * @param flExpYr
         * @param flExpMnth
         * @param suppNo
         * @return
         * @throws Exception
         */
        public int getCountVehicleByAcNbrFlNbrFlExpr(int accountNo, short flNbr, short flExpYr, short flExpMnth, int suppNo)
        {
            logger.debug("Entering VehicleQueryService.getCountVehicleByAcNbrFlNbrFlExpr()");
            int count = 0;
            try
            {
                // suppNo arrives as an int here, unlike the short supplement numbers elsewhere in
                // this class. It passes straight to GetCountVehicle.
                count = _vehicleSupplementDao.GetCountVehicle(accountNo, flNbr, flExpYr, flExpMnth, suppNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getCountVehicleByAcNbrFlNbrFlExpr():" + ex);
                throw new Exception("Exception in VehicleQueryService.getCountVehicleByAcNbrFlNbrFlExpr():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getCountVehicleByAcNbrFlNbrFlExpr()");
            return count;
        }
        /**
          * @param startDate
          * @param endDate
          * @param serviceLocation
          * @param feesType
          * @return
          * @throws Exception
          */
        public decimal getTotalVehFeesNyFeesType(DateTime startDate, DateTime endDate, string serviceLocation, string feesType)
        {
            logger.debug("Entering VehicleQueryService.getTotalVehFeesNyFeesType()");
            decimal veFees = 0;
            try
            {
                // The fee total comes from _vehicleDao as a decimal for the date range, service
                // location and fees type. This layer neither rounds it nor adjusts it.
                veFees = _vehicleDao.getTotalVehFeesNyFeesType(startDate, endDate, serviceLocation, feesType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getTotalVehFeesNyFeesType():" + ex);
                throw new Exception("Exception in VehicleQueryService.getTotalVehFeesNyFeesType():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getTotalVehFeesNyFeesType()");
            return veFees;
        }

        /**
         * @param accountNbr
         * @param fleetNo
         * @param fleetExpYear
         * @param fleetExpMonth
         * @param vehicleId
         * @param seqNbr
         * @return
         * @throws Exception
         */
        public VehicleSupplementDto getVehicleSupplementDetailsWithSeqNbr(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId, int seqNbr)
        {
            logger.debug("Entering VehicleQueryService.getVehicleSupplementDetailsWithSeqNbr()");
            VehicleSupplementDto vehicleSupplementDto = null;
            try
            {
                // The supplement is picked by vehicle id and seqNbr rather than by supplement
                // number. No supplement number goes into this lookup.
                vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetailsWithSeqNbr(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, vehicleId, seqNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getVehicleSupplementDetailsWithSeqNbr():" + ex);
                throw new Exception("Exception in VehicleQueryService.getVehicleSupplementDetailsWithSeqNbr():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleSupplementDetailsWithSeqNbr()");
            return vehicleSupplementDto;
        }
        /**
         * @param titleNo
         * @param year
         * @return
         * @throws Exception
         */
        public List<RegistrantDto> getTitleNoFromRegTable(string titleNo, short year)
        {
            logger.debug("Entering VehicleQueryService.getTitleNoFromRegTable()");
            // The empty list is either replaced by the dao result or abandoned when the catch
            // rethrows, so it never reaches the caller. A null from the dao is returned as null.
            List<RegistrantDto> registrantDto = new List<RegistrantDto>();
            try
            {
                registrantDto = _registrantDao.getTitleNoFromRegTable(titleNo, year);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.getTitleNoFromRegTable():" + ex);
                throw new Exception("Exception in VehicleQueryService.getTitleNoFromRegTable():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getTitleNoFromRegTable()");
            return registrantDto;
        }
        public VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNo, string vinId)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded()");
            VehicleSupplementDto vehDto = null;
            try
            {
                // The vehicle is identified by vinId rather than a vehicle id. supNo is passed
                // along with the fleet key so the dao can find the supplement that added it.
                vehDto = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(accountNo, fltNo, fltExpYear, fltExpMonth, supNo, vinId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded():" + ex);
                throw new Exception("Exception in VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded()");
            return vehDto;
        }

        /**
         * @param accountNbr
         * @param fltNbr
         * @param fltExpCcYy
         * @param fltExpMm
         * @param supNbr
         * @param baseJur
         * @param axvInConvertedData
         */
        public void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCrdt, bool axvInConvertedData)
        {
            logger.debug("Entering VehicleQueryService.getVehiclesFees()");
            try
            {
                // The four ref decimals are the method's outputs and are written by the fee dao.
                // Because ref writes go straight to the caller's variables, any values the dao set
                // before failing remain in them even when the wrapped exception is thrown.
                _vehicleFeeDao.getVehiclesFees(accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr, baseJur, ref baseFee, ref baseCrdt, ref allFee, ref allCrdt, axvInConvertedData);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehiclesFees() while fetching VehicleSupplement : ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehiclesFees() while fetching VehicleSupplement : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehiclesFees()");
        }

        /**
         * @param account_nbr,fleet_nbr,fleet_exp_ccyy,fleet_Exp_Mm,supp_nbr
         * @return VehicleSupplementDto[]
         */
        public VehicleSupplementDto[] getVehicleSupplementFor(int account_nbr, short fleet_nbr, short fleet_exp_ccyy, short fleet_Exp_Mm, short supp_nbr)
        {
            VehicleSupplementDto[] vehicleSupplementDtos = null;
            logger.debug("Entering VehicleQueryService.getVehicleSupplementFor()");
            try
            {
                // Returns every supplement row the dao finds for one fleet, expiry and supplement
                // number. Null or an empty array passes through unchanged.
                vehicleSupplementDtos = _vehicleSupplementDao.getVehicleSupplementFor(account_nbr, fleet_nbr, fleet_exp_ccyy, fleet_Exp_Mm, supp_nbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleSupplementFor() while fetching VehicleSupplement : ", exception);
                throw new Exception("Exception at VehicleQueryService.getVehicleSupplementFor() while fetching VehicleSupplement : " + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleSupplementFor()");
            return vehicleSupplementDtos;
        }

        /**
       * fetch the vehicle supp dtos of the given vehicle for pre pass.
       * 
       * @param vehiId
       * @return
       */
        public List<VehicleSupplementDto> fetchVehSuppDtosbyVehIdForPrePass(int vehiId)
        {
            // As with the registrant lookup, the empty list is always overwritten by the dao
            // result or abandoned on rethrow. A null from the dao reaches the caller.
            List<VehicleSupplementDto> vesuplst = new List<VehicleSupplementDto>();
            logger.debug("Entering VehicleQueryService.fetchVehSuppDtosbyVehIdForPrePass()");
            try
            {
                // Only the vehicle id is passed, so the dao is not limited to one account, fleet
                // or supplement. Rows for that vehicle can span them.
                vesuplst = _vehicleSupplementDao.fetchVehSuppDtosbyVehIdForPrePass(vehiId);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehSuppDtosbyVehIdForPrePass() while inserting VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehSuppDtosbyVehIdForPrePass() while inserting VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehSuppDtosbyVehIdForPrePass()");
            return vesuplst;
        }

        /**
       * fetch the fleet vehicle dtos of the given vehicle for pre pass.
       * 
       * @param vehId
       * @return
       */
        public List<FleetVehicleDto> fetchfleetVehSuppDtosbyVehIdForPrePass(int vehId)
        {

            // The empty list here likewise never reaches the caller; either the dao result
            // replaces it or the catch rethrows.
            List<FleetVehicleDto> fltvehsuplst = new List<FleetVehicleDto>();
            logger.debug("Entering VehicleQueryService.fetchfleetVehSuppDtosbyVehIdForPrePass()");
            try
            {
                // Keyed only by vehicle id, the fleet-vehicle dao can return rows from several
                // fleets. The list comes back unchanged.
                fltvehsuplst = _fleetVehicleDao.fetchfleetVehSuppDtosbyVehIdForPrePass(vehId);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchfleetVehSuppDtosbyVehIdForPrePass() while inserting VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchfleetVehSuppDtosbyVehIdForPrePass() while inserting VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchfleetVehSuppDtosbyVehIdForPrePass()");
            return fltvehsuplst;
        }
    }
}
