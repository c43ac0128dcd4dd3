/*
 * Vehicle, supplement, fee and registrant queries are served here as thin pass-throughs. Each
 * public method hands its arguments, unchanged and in the same order, to one call on one of the
 * data-access fields (_vehicleSupplementDao, _fleetVehicleDao, _vehicleDao, _vehicleFeeDao or
 * _registrantDao) and returns that call's result as is. Most methods log a debug line on entry and
 * exit through the shared logger. Any exception from the data-access call is logged at fatal level
 * and rethrown as a plain Exception whose message names the method and whose InnerException is the
 * original. The methods keep no state between calls and need no call order.
 */
#region namespace

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using Unity;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using IRPServiceLayer.Standard.Service.IQuery;

#endregion namespace

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class VehicleQueryService : IVehicleQueryService
    {
        #region Interface Methods

        #region SPs With Dto's as Input Parameters. (Optimization)

        /// <summary>
        /// Returns the VehicleSupplementDto filled in with the VehicleSupplement
        /// that matches the given AccountNo,FtlNo,FltExpMm,FltExpCcYy,SupNo,VehicleId.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="vehicleId"></param>
        /// <param name="transId"></param>
        /// <returns></returns>
        public VehicleSupplementDto getFromVehicleSupplementDetailsAXV(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth,
         short suppNo, int vehicleId, long transId)
        {
            // Holds the DAO's result. The null start value is never handed back on failure,
            // because the catch below rethrows. The caller therefore gets either exactly what the
            // DAO returned, null included, or an exception.
            VehicleSupplementDto vehicleSupplementDto = null;
            // Entry and exit debug lines bracket only the success path; a failure leaves the entry
            // line plus the fatal line and no exit line.
            logger.debug("Entering VehicleQueryService.getFromVehicleSupplementDetailsAXV()");

            try
            {
      
                // All seven keys, including transId, go to the supplement DAO positionally with
                // year before month. Some other methods in this class take month before year
                // (getJurisFees), and every one of these values is a short, so a swapped argument
                // still compiles; match each signature by name.
                vehicleSupplementDto = _vehicleSupplementDao.getFromVehicleSupplementDetailsAXV(accountNbr, fleetNo,
            fleetExpYear, fleetExpMonth, suppNo, vehicleId, transId);
                  
                 
 
            }
            catch (Exception e)
            {
                // Catching Exception catches every exception type, so callers can never catch the
                // DAO's specific exception types from this method; they receive System.Exception
                // and must inspect InnerException. For example, a DAO failure with message
                // "timeout" surfaces with message "Exception at
                // VehicleQueryService.getFromVehicleSupplementDetailsAXV() : timeout".
                logger.fatal("Exception at VehicleQueryService.getFromVehicleSupplementDetailsAXV()  : ", e);
                // Passing e as the inner exception keeps the original type and stack trace
                // reachable through InnerException.
                throw new Exception("Exception at VehicleQueryService.getFromVehicleSupplementDetailsAXV() : " + e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.getFromVehicleSupplementDetailsAXV()");
            return vehicleSupplementDto;
        }

        /// <summary>
        /// Returns the Fleet Vehicle  that matches the given AccountNo,FleetNo,FleetYear,FleetMonth,VehicleId.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="fleetYear"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public FleetVehicleDto get(int accountNbr, short fleetNbr, short fleetYear,short fleetExpMm, int vehId)
        {
            // Unlike most methods in this class, get writes no entry or exit debug line, so a
            // successful call leaves nothing in the log and only failures are recorded.
            FleetVehicleDto fleetVehDto = null;

            try
            {
                // The five keys go to the fleet-vehicle DAO's get in the same order, year
                // (fleetYear) before month (fleetExpMm); the service adds no lookup logic of its
                // own.
                fleetVehDto = _fleetVehicleDao.get(accountNbr,fleetNbr,fleetYear,fleetExpMm,vehId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.get()  : ", e);
                // Same wrapping as the other methods: fatal log with the exception, then a new
                // Exception that carries the original as InnerException.
                throw new Exception("Exception at VehicleQueryService.get() : " + e.Message, e);
            }

            return fleetVehDto;
        }

        #endregion SPs With Dto's as Input Parameters. (Optimization)

        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <returns></returns>
        public VehicleDto[] fetchNoOfVehicles(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            // The local shares the name of its element type, so inside this method VehicleDto
            // refers to this variable. This method logs neither entry nor exit.
            VehicleDto[] VehicleDto = null;

            try
            {
                // The vehicle DAO's array comes back untouched. A caller that wants a count must
                // read its Length and must check for null first if the DAO can return null, since
                // the service does not turn null into an empty array.
                VehicleDto = _vehicleDao.fetchNoOfVehicles(accountNo, fleetNo, fleetExpYear,
                                                   fleetExpMonth, suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchNoOfVehicles()  : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchNoOfVehicles() : " + e.Message, e);
            }

            return VehicleDto;
        }

        #region Search Results methods

        /// <summary>
        /// Retrieves the matching VehicleSupplements from  with the Dataset filled in with the pageSize Number
        /// of records Start from startIndex for the given account information
        /// and parameters like SearchParam,SearchValue,StartIndex,VehicleTypes
        /// The out variable totalCount holds the total number of records that matches.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="suppNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="searchParam"></param>
        /// <param name="searchValue"></param>
        /// <param name="currentindex"></param>
        /// <param name="sortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="count"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet commonSearchVehicleSupp(int accountNo, short fleetNo, short fleetExpYear, short suppNo, int weightGrpNo, string vinId,
                                                string plateNbr, string titleNbr,string unitNo,
                                                int currentindex, string sortExpression, SortDirection SortDirection,
                                                int count, ref int totalCount)
        {
            // Unlike getDsForVehicleTransactionInquiry, this search takes no fleet expiration
            // month. The vehicle filter values (weightGrpNo, vinId, plateNbr, titleNbr, unitNo)
            // are passed with no trimming or null checks.
            logger.debug("Entering VehicleQueryService.commonSearchVehicleSupp()");

            DataSet vehicleDataSet = null;

            try
            {
                // totalCount is passed by ref, so whatever the DAO writes to it lands in the
                // caller's variable at once. If the DAO writes it and then throws, the caller's
                // variable is already changed even though this method throws. currentindex,
                // sortExpression, SortDirection and count reach the DAO without range checks, so a
                // negative index or a zero count is the DAO's to handle.
                vehicleDataSet = _vehicleSupplementDao.commonSearchVehicleSupp(accountNo, fleetNo, fleetExpYear,suppNo, weightGrpNo,
                    vinId, plateNbr, titleNbr,unitNo,
                                                                  currentindex, sortExpression,
                                                                  SortDirection, count, ref totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.commonSearchVehicleSupp() : ", e);
                throw new Exception("Exception at VehicleQueryService.commonSearchVehicleSupp(): " +
                                    e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.commonSearchVehicleSupp()");
            // Returns the DAO's DataSet reference itself; the service does not copy or inspect its
            // tables.
            return vehicleDataSet;
        }

        /// <summary>
        /// Hands the supplement DAO the account, fleet, expiration and supplement keys, the vehicle
        /// filter values, FleetType, supplementType, paging and sort values and the ref totalCount,
        /// and returns the DataSet it produces.
        /// </summary>
        public DataSet getDsForVehicleTransactionInquiry(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, short SupplementNo,
                                     string VIN, string PlateNo, string UnitNo, int WgtGroupNo, string TitleNo, string FleetType,
                                                            int currentIndex, string sortingText, SortDirection sortDirection,
                                                             int Count, ref int totalCount, string supplementType)
        {
            logger.debug("Entering VehicleQueryService.getDsForVehicleTransactionInquiry()");

            DataSet vehicleDataSet = null;

            try
            {
                // The argument list matches getDsForVehicleTransactionInquiryCount value for
                // value, so a caller can feed the same values to both for a page and its count. As
                // in commonSearchVehicleSupp, totalCount is written through ref by the DAO, not by
                // this method.
                vehicleDataSet = _vehicleSupplementDao.getDsForVehicleTransactionInquiry(AccountNo, FleetNo, FleetExpYear, FleetExpMonth, SupplementNo,
                                          VIN, PlateNo, UnitNo, WgtGroupNo, TitleNo, FleetType, currentIndex, sortingText, sortDirection,
                                          Count, ref totalCount,supplementType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getDsForVehicleTransactionInquiry() : ", e);
                throw new Exception("Exception at VehicleQueryService.getDsForVehicleTransactionInquiry(): " +
                                    e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.getDsForVehicleTransactionInquiry()");
            return vehicleDataSet;
        }

        /// <summary>
        /// Returns the int produced by the supplement DAO's count query from the same arguments as
        /// getDsForVehicleTransactionInquiry, paging, sort values and the ref totalCount included.
        /// </summary>
        public int getDsForVehicleTransactionInquiryCount(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, short SupplementNo,
                                     string VIN, string PlateNo, string UnitNo, int WgtGroupNo, string TitleNo, string FleetType,
                                                            int currentIndex, string sortingText, SortDirection sortDirection,
                                                             int Count,ref int totalCount, string supplementType)
        {
            logger.debug("Entering VehicleQueryService.getDsForVehicleTransactionInquiryCount()");

            // The local named vehicleDataSet holds an int here. Its 0 start value is overwritten
            // by the DAO result, and a failure throws rather than returning 0, so a 0 result comes
            // from the DAO.
            int vehicleDataSet =0;

            try
            {
                // totalCount is also passed by ref here, so after a successful call the caller
                // holds both this method's return value and whatever the DAO left in totalCount.
                vehicleDataSet = _vehicleSupplementDao.getDsForVehicleTransactionInquiryCount(AccountNo, FleetNo, FleetExpYear, FleetExpMonth, SupplementNo,
                                         VIN, PlateNo, UnitNo, WgtGroupNo, TitleNo, FleetType, currentIndex, sortingText, sortDirection,
                                         Count, ref totalCount, supplementType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getDsForVehicleTransactionInquiryCount() : ", e);
                throw new Exception("Exception at VehicleQueryService.getDsForVehicleTransactionInquiryCount(): " +
                                    e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.getDsForVehicleTransactionInquiryCount()");
            return vehicleDataSet;
        }


        /// <summary>
        /// Retrieves the fees per jurisdiction for the given vehicle of the supplement.
        /// </summary>
        /// <param name="clientNo"></param>
        /// <param name="fltNo"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="supNo"></param>
        /// <param name="baseJuris"></param>
        /// <param name="vehID"></param>
        ///  <param name="showDeleteVehicleCredit"></param>
        /// <returns></returns>
        public List<KeyValuePair<string, decimal[]>> getJurisFees(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo,
                                                                               string baseJuris, int vehID, bool showDeleteVehicleCredit)
        {
            // Entry is logged before the empty list is created, so the log shows the call even if
            // later steps fail.
            logger.debug("Entering VehicleQueryService.getJurisFees()");

            // The empty list created here is replaced by the DAO's list and is never what the
            // caller receives: a successful call returns exactly the DAO's value, null included,
            // and a failure throws.
            List<KeyValuePair<string, decimal[]>> FeeDetailsList = new List<KeyValuePair<string, decimal[]>>();

            try
            {
                // The expiration arrives month first (fltExpMm, fltExpCcYy) and goes to the fee
                // DAO in that order, whereas getFeeByVehId takes year first. Both are short, so a
                // swap compiles silently. Each list entry pairs a string key with a decimal array
                // built by the DAO; the service neither reads nor reorders entries.
                FeeDetailsList = _vehicleFeeDao.getJurisFees(clientNo, fltNo, fltExpMm, fltExpCcYy, supNo,
                                                             baseJuris, vehID, showDeleteVehicleCredit);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getJurisFees() while fetching VehicleSupplement : ", e);
                // The wrapped message keeps the DAO error text after the fixed prefix, and the
                // original exception is available as InnerException.
                throw new Exception("Exception at VehicleQueryService.getJurisFees() while fetching VehicleSupplement : " + e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.getJurisFees()");
            return FeeDetailsList;
        }

        /// <summary>
        /// Takes no filter of any kind and returns the vehicle DAO's PrismcensusvehicleDto array as
        /// is, with the usual entry and exit debug lines.
        /// </summary>
        public PrismcensusvehicleDto[] getAllActiveVehiclesForSafetyCheck()
        {
            logger.debug("Entering VehicleQueryService.getAllActiveVehiclesForSafetyCheck()");

            PrismcensusvehicleDto[] prismcensusvVehDtoArr=null;

            try
            {
                // The service applies no paging or trimming, so the caller gets the whole array
                // the DAO builds.
                prismcensusvVehDtoArr = _vehicleDao.getAllActiveVehiclesForSafetyCheck();
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getAllActiveVehiclesForSafetyCheck() while fetching getAllActiveVehiclesForSafetyCheck : ", e);
                throw new Exception("Exception at VehicleQueryService.getAllActiveVehiclesForSafetyCheck() while fetching getAllActiveVehiclesForSafetyCheck : " + e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.getAllActiveVehiclesForSafetyCheck()");
            return prismcensusvVehDtoArr;
        }

        /// <summary>
        /// This method returns the second half fee of deleted vehicles for the specified supplement
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fltNo"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMnth"></param>
        /// <param name="suppNo"></param>
        /// <returns></returns>

        public decimal getDeletedvehCredit(int accountNo, short fltNo, short fltExpYear, short fltExpMnth, short suppNo)
        {
            logger.debug("Entering VehicleQueryService.getDeletedvehCredit()");

            // Starts at zero but is overwritten by the fee DAO's decimal. Because a failure throws
            // instead of leaving this value, a 0 result is a value the DAO returned, not a masked
            // error.
            decimal delVehSecondHalfCost = new decimal(0);

            try
            {
                // The five supplement keys pass to the fee DAO unchanged, year before month.
                delVehSecondHalfCost = _vehicleFeeDao.getDeletedvehCredit(accountNo, fltNo, fltExpYear, fltExpMnth, suppNo);

            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.getDeletedvehCredit() : ", exception);
                throw new Exception("Exception at VehicleQueryService.getDeletedvehCredit()  : " + exception.Message, exception);
            }

            logger.debug("Exiting VehicleQueryService.getDeletedvehCredit()");
            return delVehSecondHalfCost;
        }


        /// <summary>
        /// This method returns all the vehicles fee records which belongs to the given accountNo,fleetNo,fleetExpYr,fleetExpMonth,supNo
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYr"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="supNo"></param>
        public VehicleFeeDto[] getVehiclesFees(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo)
        {
            logger.debug("Entering VehicleQueryService.getVehiclesFees()");

            // Replaced by the fee DAO's array; a failure rethrows, so null reaches the caller only
            // if the DAO itself returns null.
            VehicleFeeDto[] vehsFeeList = null;

            try
            {
                // Year then month, the same order as the DAO parameters; the service does no
                // per-vehicle processing on the fees.
                vehsFeeList = _vehicleFeeDao.getVehiclesFees(accountNo, fleetNo, fleetExpYr, fleetExpMonth, supNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getVehiclesFees() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.getVehiclesFees() while fetching VehicleSupplement : " + e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.getVehiclesFees()");
            return vehsFeeList;
        }

        /// <summary>
        /// Takes the vehicle and fleet keys but no supplement number; which supplement row comes
        /// back is decided entirely by the supplement DAO. This method logs entry but no exit line,
        /// so a successful call leaves only the entry line.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbr(int accountNo, short fltNo, short fltExpYear,
                                                                          short fltExpMonth, int vehicleId)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSupplementWithMaxSupNbr()");

            VehicleSupplementDto VehSupDto = null;

            try
            {
                // The DAO's single VehicleSupplementDto, or whatever it returns when nothing
                // matches, goes back unchanged.
                VehSupDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(accountNo, fltNo, fltExpYear, fltExpMonth, vehicleId);
            }
            catch (Exception exception)
            {
                // Here the exception message is concatenated into the log text and the exception
                // is also passed, so the error text appears twice in the log entry.
                logger.fatal("Exception in VehicleQueryService.fetchVehicleSupplementWithMaxSupNbr():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.fetchVehicleSupplementWithMaxSupNbr():" + exception.Message, exception);
            }

            return VehSupDto;
        }

        /// <summary>
        /// Same keys and same flow as fetchVehicleSupplementWithMaxSupNbr, but it calls the DAO's
        /// SuppNotOpen query; like that method, it logs entry only.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(int accountNo, short fltNo, short fltExpYear,
                                                                         short fltExpMonth, int vehicleId)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen()");

            VehicleSupplementDto VehSupDto = null;

            try
            {
                // The service applies no extra filter; any difference from
                // fetchVehicleSupplementWithMaxSupNbr's result comes from the DAO query.
                VehSupDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(accountNo, fltNo, fltExpYear, fltExpMonth, vehicleId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen():" + exception.Message, exception);
            }

            return VehSupDto;
        }

        /// <summary>
        /// This method fetches the registration info based on the given criteria
        /// by calling the corresponding method in the RegistrantDao
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="unitNbr"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public RegistrantDto[] fetchActiveRegDetailsMultiple(int accountNo, short fleetNo, short fleetExpYear,
                                                             short fleetExpMm, string unitNbr, char flag)
        {
            logger.debug("Entering VehicleQueryService.fetchActiveRegDetailsMultiple()");

            // Replaced by the registrant DAO's array. The null start value is only a placeholder,
            // since a failure rethrows.
            RegistrantDto[] regDtos = null;

            try
            {
                // The DAO method is named getActiveRegDetailsMultiple rather than fetch..., so
                // trace calls by that name. unitNbr and flag are passed without validation, so a
                // null unitNbr reaches the DAO as null.
                regDtos = _registrantDao.getActiveRegDetailsMultiple(accountNo, fleetNo, fleetExpYear, fleetExpMm, unitNbr, flag);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.fetchActiveRegDetailsMultiple():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.fetchActiveRegDetailsMultiple():" + exception.Message, exception);
            }

            // This exit line starts with lowercase "exiting", unlike most methods here, so a
            // case-sensitive log search for "Exiting" misses it.
            logger.debug("exiting VehicleQueryService.fetchActiveRegDetailsMultiple()");

            return regDtos;
        }

        /// <summary>
        /// This method is used in Create Supplement screen and Update Supplement screen for fetching the vehicle result.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fltNo"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMonth"></param>
        /// <param name="supNbr"></param>
        /// <param name="vehicleInput"></param>
        /// <param name="inputType"></param>
        /// <param name="regstatus"></param>
        /// <returns></returns>
        public List<VehicleSelectionDto> fetchActiveVehciles(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNbr, 
                                         string vehicleInput, string inputType, string[] regstatus)
        {
            logger.debug("Entering VehicleQueryService.fetchActiveVehciles()");

            // The null start value is overwritten by the DAO's list; the service never builds a
            // list of its own.
            List<VehicleSelectionDto> vsDtoList = null;

            try
            {
                // The DAO method is spelled fetchActiveVehicles. regstatus is an array, so the DAO
                // receives the caller's own array instance rather than a copy. vehicleInput and
                // inputType pass through with no check.
                vsDtoList = _fleetVehicleDao.fetchActiveVehicles(accountNo, fltNo, fltExpYear, fltExpMonth, supNbr, vehicleInput, inputType, regstatus);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.fetchActiveVehciles():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.fetchActiveVehciles():" + exception.Message, exception);
            }

            logger.debug("Exiting VehicleQueryService.fetchActiveVehciles()");
            return vsDtoList;
        }


        /// <summary>
        /// This method fetches the active vehicles of the fleet for renewal.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fltNo"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMonth"></param>
        /// <param name="vehicleInput"></param>
        /// <param name="inputType"></param>
        /// <returns></returns>
        public List<VehicleSelectionDto> fetchActiveVehcilesForRenewal(int accountNo, short fltNo, short fltExpYear, short fltExpMonth,
                                                                              string vehicleInput, string inputType)
        {
            logger.debug("Entering VehicleQueryService.fetchActiveVehcilesForRenewal()");

            // Same pattern as fetchActiveVehciles, but without a supplement number among the keys.
            List<VehicleSelectionDto> vsDtoList = null;

            try
            {
                // Calls the fleet-vehicle DAO's renewal query with account, fleet, expiration and
                // the two input strings unchanged.
                vsDtoList = _fleetVehicleDao.fetchActiveVehiclesForRenewal(accountNo, fltNo, fltExpYear, fltExpMonth, vehicleInput, inputType);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.fetchActiveVehcilesForRenewal():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.fetchActiveVehcilesForRenewal():" + exception.Message, exception);
            }

            logger.debug("Exiting VehicleQueryService.fetchActiveVehcilesForRenewal()");
            return vsDtoList;
        }

        /// <summary>
        /// This method checks whether the given vehicle is registered or not.
        /// </summary>
        /// <param name="vin"></param>
        /// <returns></returns>
        public bool isVehicleRegistered(string vin)
        {
            logger.debug("Entering VehicleQueryService.isVehicleRegistered()");

            // Defaults to false, but a DAO failure throws instead of leaving false in place, so a
            // false return is a real answer from the DAO rather than a failed lookup.
            bool isRegistered = false;

            try
            {
                // The VIN goes to the DAO exactly as given; no trimming or case change is applied
                // here, so any normalisation is up to the caller or the DAO.
                isRegistered = _fleetVehicleDao.isVehicleRegistered(vin);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.isVehicleRegistered():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.isVehicleRegistered():" + exception.Message, exception);
            }

            logger.debug("Exiting VehicleQueryService.isVehicleRegistered()");
            return isRegistered;

        }

        /// <summary>
        /// This method returns all the vehicles supp records which belongs to the given accountNbr,fleetNumber,fleetExpYear,fleetExpMonth,suppNo and deletevehcile
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <returns></returns>
        public VehicleSupplementDto[] fetchDeletedVehicleSuppDetailsForRenewal(int accountNbr, short fleetNumber, short fleetExpYear,
                                                                      short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleQueryService.fetchDeletedVehicleSuppDetailsForRenewal()");

            VehicleSupplementDto[] vehSuppDto = null;

            try
            {
                // Returns the supplement DAO's array as is. The five supplement keys pass through
                // in the same order, year before month.
                vehSuppDto = _vehicleSupplementDao.fetchDeletedVehicleSuppDetailsForRenewal(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchDeletedVehicleSuppDetailsForRenewal() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchDeletedVehicleSuppDetailsForRenewal() while fetching VehicleSupplement : " + e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.fetchDeletedVehicleSuppDetailsForRenewal()");
            return vehSuppDto;
        }


        /// <summary>
        /// Returns the supplement DAO's list for this vehicle and supplement as is. Like the
        /// MaxSupNbr lookups, it logs entry but no exit line.
        /// </summary>
        public List<VehicleSupplementDto> vehicleExistsInFutureSupplement(int accountNo, short fltNo, short fltExpYear, short fltExpMonth,
                                                                                 short suppNo, int vehicleId)
        {
            // The null start value is replaced by the DAO result; callers should check the list
            // for null and for emptiness, since the service does neither.
            List<VehicleSupplementDto> resVehList = null;
            logger.debug("Entering VehicleQueryService.vehicleExistsInFutureSupplement()");

            try
            {
                resVehList = _vehicleSupplementDao.vehicleExistsInFutureSupplement(accountNo, fltNo, fltExpYear, fltExpMonth,
                                                                suppNo, vehicleId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.vehicleExistsInFutureSupplement():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.vehicleExistsInFutureSupplement():" + exception.Message, exception);
            }
            return resVehList;
        }

        /// <summary>
        /// This method fills the base fee stuffs of the given base jurisdiction.It returns the subtotalcost,basejurisfee and 2nd half of the deleted vehicle credit of that juris.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public BaseVehFeesDto getBaseVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr)
        {
            logger.debug("Entering VehicleQueryService.getBaseVehiclesFees()");

            // The new BaseVehFeesDto is always overwritten by the fee DAO's result before return,
            // so its default field values never reach the caller. A failure throws instead.
            BaseVehFeesDto baseVehFeeDto = new BaseVehFeesDto();

            try
            {
                // Keys pass through year (fltExpCcYy) then month (fltExpMm), matching the DAO
                // call.
                baseVehFeeDto = _vehicleFeeDao.getBaseVehiclesFees(
                    accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getBaseVehiclesFees() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.getBaseVehiclesFees() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.getBaseVehiclesFees()");
            return baseVehFeeDto;

        }

        #endregion Search Results methods

        /// <summary>
        /// This method returns the vehicle supplement Dto.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="vinId"></param>
        /// <returns></returns>
        public VehicleSupplementDto getVehicleSuppByVinId(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth,
                                                          short suppNo, string vinId)
        {

            // Entry is logged before any lookup, so each call leaves at least this line.
            logger.debug("Entering VehicleQueryService.getVehicleSuppByVinId()");

            VehicleSupplementDto vehSuppDto = null;

            try
            {
                // The VIN string and supplement keys go to the supplement DAO unchanged; a null or
                // blank vinId is not rejected here.
                vehSuppDto = _vehicleSupplementDao.getVehicleSuppByVinId(accountNbr, fleetNo, fleetExpYear, fleetExpMonth,
                                                                         suppNo, vinId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleSuppByVinId() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.getVehicleSuppByVinId() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleSuppByVinId()");
            return vehSuppDto;
        }

        /// <summary>
        /// This method returns the previous supplements which has same group number.
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="supNbr"></param>
        /// <param name="vehid"></param>
        /// <returns></returns>
        public VehicleSupplementDto prevVehSupDtoForWtGrpNo(int accountNo, short
                    fleetNo, short fleetExpYear, short fleetExpMonth, short supNbr, int vehid)
        {
            logger.debug("Entering VehicleQueryService.prevVehSupDtoForWtGrpNo()");

            VehicleSupplementDto vehSuppDto = null;

            try
            {
                // Only the DAO decides which earlier supplement is returned; this method forwards
                // the keys and the vehicle id and passes back the single DTO.
                vehSuppDto = _vehicleSupplementDao.prevVehSupDtoForWtGrpNo(accountNo, fleetNo, fleetExpYear, fleetExpMonth,
                                                                         supNbr, vehid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.prevVehSupDtoForWtGrpNo() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.prevVehSupDtoForWtGrpNo() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.prevVehSupDtoForWtGrpNo()");
            return vehSuppDto;
        }

        /// <summary>
        /// This method fetches the delete vehicles in this supplement based on the given values
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMonth"></param>
        /// <param name="supNbr"></param>
        /// <param name="unitNbr"></param>
        /// <param name="vin"></param>
        /// <param name="plateNbr"></param>
        /// <param name="srvcTypes"></param>
        /// <param name="pageNbr"></param>
        /// <param name="pageSize"></param>
        /// <param name="totalNbr"></param>
        /// <returns></returns>
        public List<DeleteVehicleDto> fetchDeleteVehicleDtosInThisSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth,
                       short supNbr, string unitNbr, string vin, string plateNbr, string[] srvcTypes, int pageNbr, int pageSize, ref int totalNbr)
        {
            logger.debug("Entering VehicleQueryService.fetchDeleteVehicleDtosInThisSupplement()");

            // Replaced by the fleet-vehicle DAO's list; a failure throws, so the null start value
            // is never returned.
            List<DeleteVehicleDto> delVehList = null;

            try
            {
                // The DAO method name is singular (fetchDeleteVehicleDtoInThisSupplement). pageNbr
                // and pageSize pass through without range checks, totalNbr is written through ref
                // by the DAO, and srvcTypes is the caller's own array instance.
                delVehList = _fleetVehicleDao.fetchDeleteVehicleDtoInThisSupplement(accountNbr, fltNbr, fltExpYear, fltExpMonth,
                                            supNbr, unitNbr, vin, plateNbr, srvcTypes, pageNbr,pageSize, ref totalNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleQueryService.fetchDeleteVehicleDtosInThisSupplement():" + ex.Message, ex);
                throw new Exception("Exception in VehicleQueryService.fetchDeleteVehicleDtosInThisSupplement():" + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.fetchDeleteVehicleDtosInThisSupplement()");
            return delVehList;
        }

        /// <summary>
        /// Forwards the VIN with an effective year and month, both int here, unlike the short
        /// expiration fields used elsewhere, and returns the fleet-vehicle DAO's FleetVehicleDto as
        /// is.
        /// </summary>
        public FleetVehicleDto vehicleRegisteredInAnotherAccount(int accountNo, string vinId, int vehicleEffectiveYear, int vehicleEffectiveMonth)
        {
            FleetVehicleDto fleetVehicleDto = null;

            logger.debug("Entering VehicleQueryService.vehicleRegisteredInAnotherAccount()");

            try
            {
                // The service does not compare accounts itself; any account matching happens
                // inside the DAO query, and this method only passes accountNo along.
                fleetVehicleDto = _fleetVehicleDao.vehicleRegisteredInAnotherAccount(accountNo, vinId, vehicleEffectiveYear, vehicleEffectiveMonth);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.vehicleRegisteredInAnotherAccount():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.vehicleRegisteredInAnotherAccount():" + exception.Message, exception);
            }

            logger.debug("Exiting VehicleQueryService.vehicleRegisteredInAnotherAccount()");
            return fleetVehicleDto;

        }

        /// <summary>
        /// Takes only accountNo and the VIN and returns the fleet-vehicle DAO's FleetVehicleDto
        /// unchanged, with the usual entry and exit debug lines.
        /// </summary>
        public FleetVehicleDto vehicleRegisteredInSameAccount(int accountNo, string vinId)
        {
            FleetVehicleDto fleetVehicleDto = null;

            logger.debug("Entering VehicleQueryService.vehicleRegisteredInSameAccount()");

            try
            {
                fleetVehicleDto = _fleetVehicleDao.vehicleRegisteredInSameAccount(accountNo, vinId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.vehicleRegisteredInSameAccount():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.vehicleRegisteredInSameAccount():" + exception.Message, exception);
            }

            logger.debug("Exiting VehicleQueryService.vehicleRegisteredInSameAccount()");
            return fleetVehicleDto;

        }
        /// <summary>
        /// One of two vehicleRegisteredInIrp overloads; this one has no account number. Here vinId
        /// is an int, whereas other methods take vinId as a string.
        /// </summary>
        public FleetVehicleDto vehicleRegisteredInIrp(int vinId, int fltExpYear)
        {
            FleetVehicleDto fleetVehicleDto = null;

            logger.debug("Entering VehicleQueryService.vehicleRegisteredInIrp()");

            try
            {
                // Both overloads write identical entry, exit and exception text, so the log alone
                // cannot tell which overload ran.
                fleetVehicleDto = _fleetVehicleDao.vehicleRegisteredInIrp(vinId, fltExpYear);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.vehicleRegisteredInIrp():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.vehicleRegisteredInIrp():" + exception.Message, exception);
            }

            logger.debug("Exiting VehicleQueryService.vehicleRegisteredInIrp()");
            return fleetVehicleDto;

        }

        /// <summary>
        /// The account-scoped overload: the same flow as the two-argument version, but accountNo is
        /// also passed to the DAO's three-argument vehicleRegisteredInIrp.
        /// </summary>
        public FleetVehicleDto vehicleRegisteredInIrp(int accountNo,int vinId, int fltExpYear)
        {
            FleetVehicleDto fleetVehicleDto = null;

            logger.debug("Entering VehicleQueryService.vehicleRegisteredInIrp()");

            try
            {
                fleetVehicleDto = _fleetVehicleDao.vehicleRegisteredInIrp(accountNo,vinId, fltExpYear);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in VehicleQueryService.vehicleRegisteredInIrp():" + exception.Message, exception);
                throw new Exception("Exception in VehicleQueryService.vehicleRegisteredInIrp():" + exception.Message, exception);
            }

            logger.debug("Exiting VehicleQueryService.vehicleRegisteredInIrp()");
            return fleetVehicleDto;

        }
        /// <summary>
        /// This method returns the remaining 2nd half credit cost for deleted vehicles of the current supplement
        /// </summary>
        /// <param name="accountNo">AccountNo,current supplement</param>        
        /// <returns>The remaining 2nd half credit cost for deleted vehicles</returns>
        public decimal getBaseVehiclesSecondHalfFees(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo)
        {
            logger.debug("Entering VehicleQueryService.getBaseVehiclesSecondHalfFees()");

            // Starts at zero and is overwritten by the fee DAO's decimal. A failure throws rather
            // than reporting 0, so 0 here is a value the DAO returned.
            decimal remDelCredit = new decimal(0);

            try
            {
                // The five supplement keys go to the DAO unchanged, year before month.
                remDelCredit = _vehicleFeeDao.getBaseVehiclesSecondHalfFees(accountNo, fleetNo, fleetExpYr, fleetExpMonth, supNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getBaseVehiclesSecondHalfFees() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.getBaseVehiclesSecondHalfFees() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.getBaseVehiclesSecondHalfFees()");
            return remDelCredit;

        }

        /// <summary>
        /// Takes the expiration year first (fltExpCcYy, fltExpMm), the reverse of getJurisFees, and
        /// adds a vehicle id and suppType. It returns the same list shape of string keys paired
        /// with decimal arrays.
        /// </summary>
        public List<KeyValuePair<string, decimal[]>> getFeeByVehId(int clientNo, short fltNo, short fltExpCcYy, short fltExpMm,
                                                                             short supNo, int vehId,string suppType)
        {
            logger.debug("Entering VehicleQueryService.getFeeByVehId()");

            // As in getJurisFees, this empty list is always replaced by the DAO's result, so the
            // caller never sees it.
            List<KeyValuePair<string, decimal[]>> FeeDetailsList = new List<KeyValuePair<string, decimal[]>>();

          

            try
            {
                // suppType is forwarded as given, with no check against known values and no null
                // check.
                FeeDetailsList = _vehicleFeeDao.getFeeByVehId(clientNo, fltNo, fltExpCcYy, fltExpMm, supNo,
                                                             vehId,suppType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getFeeByVehId() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.getFeeByVehId() while fetching VehicleSupplement : " + e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.getFeeByVehId()");
            return FeeDetailsList;
        }

        /// <summary>
        /// Forwards the plate number unchanged to the vehicle DAO and returns its
        /// VehiclebyplateDto, the same result type getvehiclebyTANo uses.
        /// </summary>
        public VehiclebyplateDto getVehiclebyPlate(string plateno)
        {
            logger.debug("Entering VehicleQueryService.getVehiclebyPlate()");

            VehiclebyplateDto dto = null;

          

            try
            {
                // No trimming or case handling is applied to plateno here; lookups depend on how
                // the DAO matches the string.
                dto = _vehicleDao.getVehiclebyPlate(plateno);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getVehiclebyPlate(): ", e);
                throw new Exception("Exception at VehicleQueryService.getVehiclebyPlate(): " + e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.getVehiclebyPlate()");
            return dto;
        }

        /// <summary>
        /// Forwards the VIN unchanged to the vehicle DAO. This method returns a VINInquiryDto,
        /// unlike the plate and TANo lookups, which return VehiclebyplateDto.
        /// </summary>
        public VINInquiryDto getvehiclebyVIN(string VIN)
        {
            logger.debug("Entering VehicleQueryService.getvehiclebyVIN()");

            VINInquiryDto dto = null;

          

            try
            {
                dto = _vehicleDao.getvehiclebyVIN(VIN);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getvehiclebyVIN(): ", e);
                throw new Exception("Exception at VehicleQueryService.getvehiclebyVIN(): " + e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.getvehiclebyVIN()");
            return dto;
        }
        /// <summary>
        /// Same shape as getVehiclebyPlate: one string key in and a VehiclebyplateDto out, with
        /// TANo passed through untouched.
        /// </summary>
        public VehiclebyplateDto getvehiclebyTANo(string TANo)
        {
            logger.debug("Entering VehicleQueryService.getvehiclebyTANo()");

            VehiclebyplateDto dto = null;

            

            try
            {
                dto = _vehicleDao.getvehiclebyTANo(TANo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getvehiclebyTANo(): ", e);
                throw new Exception("Exception at VehicleQueryService.getvehiclebyTANo(): " + e.Message, e);
            }

            logger.debug("Exiting VehicleQueryService.getvehiclebyTANo()");
            return dto;

        }
      
        /// <summary>
        /// This method fetches the registration info based on the given criteria
        /// by calling the corresponding method in the RegistrantDao
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="unitNbr"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public RegistrantDto fetchRegDetailsForAXVinRenewal(int accountNo, short fleetNo, short fleetExpYear,
                                                             short fleetExpMm, string unitNbr, char flag)
        {
            logger.debug("Entering VehicleQueryService.fetchRegDetailsForAXVinRenewal()");

            // Holds the single RegistrantDto from the DAO. The parameters match
            // fetchActiveRegDetailsMultiple exactly, but this method returns one record instead of
            // an array.
            RegistrantDto regDto=null;

           

            try
            {
                // The DAO method is named getRegDetailsForAXVinRenewal; trace by that name.
                regDto = _registrantDao.getRegDetailsForAXVinRenewal(accountNo, fleetNo, fleetExpYear, fleetExpMm, unitNbr, flag);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchRegDetailsForAXVinRenewal() while fetching Registrant : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchRegDetailsForAXVinRenewal() while fetching Registrant : " + exception.Message, exception);
            }

            // Like fetchActiveRegDetailsMultiple, this exit line starts with lowercase "exiting".
            logger.debug("exiting VehicleQueryService.fetchRegDetailsForAXVinRenewal()");

            return regDto;
        }
        
        /// <summary>
        /// Forwards the supplement keys plus VIN, plate and unit strings to the supplement DAO and
        /// returns its DataSet as is. Its entry and exit lines are also lowercase.
        /// </summary>
        public DataSet getOldandNewVinData(int accountno,short fleetno,short fleetexpyear,short fleetexpmm,short suppno,string vinId,string plateno,string unitno)
        {
            logger.debug("entering VehicleQueryService.getOldandNewVinData()");
            DataSet oldandnewVinDetails=null;
            try
            {
                // vinId, plateno and unitno pass through in this order with no null checks.
                oldandnewVinDetails = _vehicleSupplementDao.getOldandNewVinData(accountno, fleetno, fleetexpyear, fleetexpmm, suppno, vinId,plateno,unitno);
            }
            catch (Exception exception)
            {
                // Unlike the other catch blocks, the exception is concatenated into the fatal
                // message, which uses its ToString text, instead of being passed as a separate
                // argument.
                logger.fatal("Exception at VehicleQueryService.getOldandNewVinData() while fetching getFleetDto : " + exception);
                throw new Exception("Exception at VehicleQueryService.getOldandNewVinData() while fetching getFleetDto : "  + exception.Message, exception);

            }
            logger.debug("exiting VehicleQueryService.getOldandNewVinData()");
            return oldandnewVinDetails;
        }

               #endregion Interface Methods

        /// <summary>
        /// This method fetches the registration info based on the given criteria
        /// by calling the corresponding method in the RegistrantDao
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpCcYy"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        public RegistrantDto[] getVehicleHistory(int accountNbr, short fleetNumber, short fleetExpCcYy, short fleetExpMm, int vehId)
        {
            // Sits after the Interface Methods region end marker. #region lines only affect editor
            // folding, so this is still an ordinary public method of the class.
            logger.debug("Entering VehicleQueryService.getVehicleHistory()");

            RegistrantDto[] regDtos = null;

            try
            {
                // The registrant DAO method is getVehicleRegHistory. The keys pass through with
                // year (fleetExpCcYy) before month and the vehicle id last, and the resulting
                // array is returned without sorting or filtering.
                regDtos = _registrantDao.getVehicleRegHistory(accountNbr, fleetNumber, fleetExpCcYy, fleetExpMm, vehId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleHistory() while fetching Registrant : ", exception);
                throw new Exception("Exception at VehicleQueryService.getVehicleHistory() while fetching Registrant : " + exception.Message, exception);
            }

            logger.debug("exiting VehicleQueryService.getVehicleHistory()");

            return regDtos;
        }

    }
}
