/*
 * Serves read-only vehicle, vehicle-supplement, fleet-vehicle and registrant lookups by forwarding
 * each call to one data-access object held in fields of this partial class (_vehicleSupplementDao,
 * _fleetVehicleDao, _registrantDao, _vehicleDao). Most public methods follow one pattern: a debug
 * entry log, then the DAO call inside a try block. On any exception the method logs it as fatal
 * and throws a new Exception whose message names the method, with the original kept as
 * InnerException; otherwise it logs exit and returns the DAO result unchanged. The paged reprint
 * searches add a count-then-fetch sequence driven by the caller's ref totalCount, treat a
 * BlockSize of -1 as a request for all rows, and report database timeouts through an out flag
 * instead of throwing. This code keeps no paging state of its own; it travels in the caller's ref
 * count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class VehicleQueryService : IVehicleQueryService
    {
        /// <summary>
        /// Returns whatever array the supplement DAO produces for the fleet key (account, fleet
        /// number, expiry year and month) plus supplement number. An empty or null result is passed
        /// back as is, since the service adds no check of its own.
        /// </summary>
        public VehicleSupplementDto[] fetchVehicleSuppDetails(int accountNbr, short fleetNumber, short fleetExpYear,
            short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDetails");

            VehicleSupplementDto[] vehicleSupplementDto = null;
            try
            {
                vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fleetNumber,
                    fleetExpYear, fleetExpMonth, suppNo);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSuppDetails() while fetching VehicleSupplement : ", e);
                // Callers never see the DAO's own exception type here: they get a plain Exception
                // whose Message repeats the method name and the inner message, and they must read
                // InnerException to reach the original error and its stack trace.
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSuppDetails() while fetching VehicleSupplement : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppDetails");
            return vehicleSupplementDto;
        }

        /// <summary>
        /// Takes the same fleet key as fetchVehicleSuppDetails but no supplement number, so the DAO
        /// alone decides which of the fleet's supplements are returned. Failures are wrapped the
        /// same way.
        /// </summary>
        public VehicleSupplementDto[] fetchVehicleSuppDetailsWithoutSuppNo(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDetailsWithoutSuppNo()");

            VehicleSupplementDto[] vehicleSupplementDto = null;
            try
            {
                vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetailsWithoutSuppNo(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSuppDetailsWithoutSuppNo() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSuppDetailsWithoutSuppNo() while fetching VehicleSupplement : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppDetailsWithoutSuppNo");
            return vehicleSupplementDto;
        }

        /// <summary>
        /// Forwards to the DAO method fetchVehicleSuppDetailsForRenewal, whose name differs from
        /// this one, with the five key values in the same order as received.
        /// </summary>
        public VehicleSupplementDto[] fetchVehicleSuppDetailsRenewal(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDetailsRenewal");

            VehicleSupplementDto[] vehicleSupplementDto = null;
            try
            {
                vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetailsForRenewal(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSuppDetailsRenewal() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSuppDetailsRenewal() while fetching VehicleSupplement : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppDetailsRenewal()");
            return vehicleSupplementDto;
        }

        /// <summary>
        /// Despite the fetch name, returns only an existence flag. The DAO counts the rows matching
        /// the given FleetVehicleDto, and this method turns that count into a bool.
        /// </summary>
        public bool fetchFleetVehicle(FleetVehicleDto fleetVehicleDto)
        {
            logger.debug("Entering VehicleQueryService.fetchFleetVehicle()");

            bool fleetVehicleExist = false;
            try
            {
                int totalCount = _fleetVehicleDao.getNoOfRecords(fleetVehicleDto);
                // Only a strictly positive count sets the flag. For example, 3 matching rows give
                // true, while 0, or any negative value the DAO might return, leaves it false.
                if (totalCount > 0)
                    fleetVehicleExist = true;

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchFleetVehicle() while fetching fleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchFleetVehicle() while fetching fleetVehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchFleetVehicle()");
            return fleetVehicleExist;
        }

        /// <summary>
        /// Returns one page of reprint rows as a DataSet. Paging follows a two-step protocol: the
        /// caller passes totalCount as 0 on the first request so the count query runs, then hands
        /// the returned count back on later pages so that query is skipped. The result is null
        /// after a database timeout, and isTimeOut is true in that case.
        /// </summary>
        public DataSet fetchvehiclesupplementforreprintTA
            (int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            int can, int tin, int usdot, string accname,
            short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba,
            string Vinid, string paltenbr, string titlenbr,
            string unitnbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount,
            bool isFirstTime, string TaType = "", bool isInternal = true)
        {
            logger.debug("Entering VehicleQueryService.fetchvehiclesupplementforreprintTA()");

            DataSet dataSetRenewalMail = null;
            // As an out parameter, isTimeOut must be assigned on every path. Setting it before the
            // try means every normal return reports false and only the timeout branch changes it.
            isTimeOut = false;
            try
            {
                // Both branches make the same count and page calls. This one passes the flag's own
                // value, which is false here, and the other passes the literal true, so the DAO
                // receives the caller's isInternal either way.
                if (!isInternal)
                {
                    // A non-zero totalCount from the caller is trusted and not recomputed. A count
                    // left over from an earlier filter set therefore carries over unless the
                    // caller resets it to 0.
                    if (totalCount == 0)
                    {
                        totalCount = _vehicleSupplementDao.fetchvehiclesupplementforreprintTACount(can, Fleetno,
                            FleetExpYear, FleetExpMM, suppno, Vinid, paltenbr, unitnbr, TaType, isInternal);
                    }
                    // A BlockSize of -1 asks for every row in one page by taking the total count
                    // as the page size. Example: totalCount is 0 on entry, the count query returns
                    // 42, so BlockSize becomes 42 and the page fetch asks for 42 rows from
                    // CurrentIndex. A count of 0 gives a page size of 0.
                    if (BlockSize == -1)
                        BlockSize = totalCount;
                    dataSetRenewalMail = _vehicleSupplementDao.fetchvehiclesupplementforreprintTA(CurrentIndex,
                        BlockSize, SortExpression, SortDirection, can,
                        Fleetno, FleetExpYear, suppno, Vinid, paltenbr, unitnbr, TaType, isInternal);
                }
                else
                {
                    if (totalCount == 0)
                    {
                        totalCount = _vehicleSupplementDao.fetchvehiclesupplementforreprintTACount(can, Fleetno,
                            FleetExpYear, FleetExpMM, suppno, Vinid, paltenbr, unitnbr, TaType, true);
                    }
                    if (BlockSize == -1)
                        BlockSize = totalCount;
                    dataSetRenewalMail = _vehicleSupplementDao.fetchvehiclesupplementforreprintTA(CurrentIndex,
                        BlockSize, SortExpression, SortDirection, can,
                        Fleetno, FleetExpYear, suppno, Vinid, paltenbr, unitnbr, TaType, true);
                }
            }
            catch (DaoException daoException)
            {
                // A timeout is absorbed rather than thrown: it is logged, isTimeOut is set, and
                // execution falls through to the exit log and returns the still-null DataSet.
                // totalCount keeps whatever value it had reached, which is already the fresh count
                // if only the page fetch timed out.
                if (daoException.isTimedOut())
                {
                    logger.fatal("Time out Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() from database : ", daoException);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() from database : ", daoException);
                    // This Exception goes straight to the caller. The catch (Exception) clause
                    // below does not see it, because sibling catch clauses handle only exceptions
                    // raised in the try block.
                    throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() from database : " + daoException.Message, daoException);
                }
            }
            catch (Exception e)
            {
                // Catches every failure that is not a DaoException and wraps and rethrows it. Only
                // a DaoException that reports a timeout is turned into the isTimeOut flag.
                logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() while fetching FleetVehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchvehiclesupplementforreprintTA()");
            return dataSetRenewalMail;
        }

        /// <summary>
        /// Overload that returns the page as a list of VehicleSuppSearchDto instead of a DataSet,
        /// with the same count-then-fetch steps, -1 block size rule and timeout handling. Unlike
        /// the DataSet version, it also passes totalCount by ref into the page fetch, so the DAO
        /// may overwrite the count computed just before.
        /// </summary>
        public List<VehicleSuppSearchDto>
            fetchvehiclesupplementforreprintTA(int CurrentIndex, int BlockSize, string SortExpression,
            SortDirection SortDirection, int can, short Fleetno,
            short FleetExpYear, short FleetExpMm, short suppno, string Vinid, string paltenbr, string unitnbr, string TAType, out bool isTimeOut, ref int totalCount, bool isInternal)
        {
            logger.debug("Entering VehicleQueryService.fetchvehiclesupplementforreprintTA()");
            isTimeOut = false;
            // Stays null when a timeout is absorbed, so callers need to check isTimeOut, or null,
            // before iterating the result.
            List<VehicleSuppSearchDto> veh = null;
            try
            {
                if (!isInternal)
                {
                    if (totalCount == 0)
                    {
                        totalCount = _vehicleSupplementDao.fetchvehiclesupplementforreprintTACount(can, Fleetno,
                            FleetExpYear, FleetExpMm, suppno, Vinid, paltenbr, unitnbr, TAType, isInternal);
                    }
                    if (BlockSize == -1)
                    {
                        BlockSize = totalCount;
                    }
                    // The page call orders its arguments differently from the count call: the sort
                    // settings come first, and CurrentIndex and BlockSize follow the unit number.
                    // Any change to this call has to match the DAO signature position by position.
                    veh = _vehicleSupplementDao.fetchvehiclesupplementforreprintTA(SortExpression, SortDirection, can, Fleetno, FleetExpYear, FleetExpMm, suppno, Vinid, paltenbr, unitnbr, CurrentIndex, BlockSize, TAType, ref totalCount, isInternal);

                }
                else
                {
                    if (totalCount == 0)
                    {
                        totalCount = _vehicleSupplementDao.fetchvehiclesupplementforreprintTACount(can, Fleetno,
                            FleetExpYear, FleetExpMm, suppno, Vinid, paltenbr, unitnbr, TAType, true);
                    }
                    if (BlockSize == -1)
                    {
                        BlockSize = totalCount;
                    }
                    veh = _vehicleSupplementDao.fetchvehiclesupplementforreprintTA(SortExpression, SortDirection, can, Fleetno, FleetExpYear, FleetExpMm, suppno, Vinid, paltenbr, unitnbr, CurrentIndex, BlockSize, TAType, ref totalCount, true);

                }
            }
            catch (DaoException daoException)
            {
                if (daoException.isTimedOut())
                {
                    logger.fatal("Time out Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() from database : ", daoException);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() from database : ", daoException);
                    throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() from database : " + daoException.Message, daoException);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintTA() while fetching FleetVehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchvehiclesupplementforreprintTA()");
            return veh;
        }

        /// <summary>
        /// Pre-renewal reprint search with the same paging protocol and timeout handling as
        /// fetchvehiclesupplementforreprintTA, but without the internal/external split. Its count
        /// and page calls take the fleet key without an expiry month.
        /// </summary>
        public DataSet fetchvehiclesupplementforreprintprerenewalTA
            (int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            int can, int tin, int usdot, string accname,
            short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba,
            string Vinid, string paltenbr, string titlenbr,
            string unitnbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount,
            bool isFirstTime)
        {
            logger.debug("Entering VehicleQueryService.fetchvehiclesupplementforreprintprerenewalTA()");
            DataSet dataSetRenewalMail = null;
            isTimeOut = false;

            try
            {
                if (totalCount == 0)
                {
                    totalCount = _vehicleSupplementDao.fetchvehiclesupplementforreprintprerenewalTACount(can, Fleetno,
                        FleetExpYear, suppno, Vinid, paltenbr, unitnbr);
                }
                // As in the other reprint searches, -1 becomes the total count. A request for all
                // rows after a zero count therefore asks the DAO for a zero-row page.
                if (BlockSize == -1)
                    BlockSize = totalCount;
                dataSetRenewalMail = _vehicleSupplementDao.fetchvehiclesupplementforreprintprerenewalTA(CurrentIndex,
                    BlockSize, SortExpression, SortDirection, can,
                    Fleetno, FleetExpYear, suppno, Vinid, paltenbr, unitnbr);
            }
            catch (DaoException daoException)
            {
                // A timeout here also ends with a null DataSet and isTimeOut set to true, rather
                // than an exception.
                if (daoException.isTimedOut())
                {
                    logger.fatal("Time out Exception at VehicleQueryService.fetchvehiclesupplementforreprintprerenewalTA() from database : ", daoException);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintprerenewalTA() from database : ", daoException);
                    throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintprerenewalTA() from database : " + daoException.Message, daoException);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintprerenewalTA() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintprerenewalTA() while fetching FleetVehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchvehiclesupplementforreprintprerenewalTA()");
            return dataSetRenewalMail;
        }

        /// <summary>
        /// Cab card reprint search with the same count-then-fetch paging as the other reprint
        /// searches. Both of its DAO calls take the expiry month and pass the unit number before
        /// the plate number, the reverse of the TA searches.
        /// </summary>
        public DataSet fetchvehiclesupplementforreprintCabcard
            (int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            int can, int tin, int usdot, string accname,
            short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba,
            string Vinid, string paltenbr, string titlenbr,
            string unitnbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount,
            bool isFirstTime)
        {
            logger.debug("Entering VehicleQueryService.fetchvehiclesupplementforreprintCabcard()");
            DataSet dataSetRenewalMail = null;
            isTimeOut = false;


            try
            {
                // The count query runs only when the caller marks a first page by passing
                // totalCount as 0, so later pages reuse the count the caller hands back.
                if (totalCount == 0)
                {
                    totalCount = _vehicleSupplementDao.fetchvehiclesupplementforreprintCabcardCount(can, Fleetno,
                        FleetExpYear, FleetExpMM, suppno, Vinid, unitnbr, paltenbr);
                }
                if (BlockSize == -1)
                    BlockSize = totalCount;
                dataSetRenewalMail = _vehicleSupplementDao.fetchvehiclesupplementforreprintCabcard(CurrentIndex,
                    BlockSize, SortExpression, SortDirection, can,
                    Fleetno, FleetExpYear, FleetExpMM, suppno, Vinid, unitnbr, paltenbr);
            }
            catch (DaoException daoException)
            {
                if (daoException.isTimedOut())
                {
                    logger.fatal("Time out Exception at VehicleQueryService.fetchvehiclesupplementforreprintCabcard() from database : ", daoException);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintCabcard() from database : ", daoException);
                    throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintCabcard() from database : " + daoException.Message, daoException);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementforreprintCabcard() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementforreprintCabcard() while fetching FleetVehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchvehiclesupplementforreprintCabcard()");
            return dataSetRenewalMail;
        }

        /// <summary>
        /// Vehicle permit reprint search, built the same way as the cab card search, including the
        /// unit-before-plate argument order. Only the DAO methods it calls differ.
        /// </summary>
        public DataSet fetchVehicleforReprintVehiclePermit
            (int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            int can, int tin, int usdot, string accname,
            short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba,
            string Vinid, string paltenbr, string titlenbr,
            string unitnbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleforReprintVehiclePermit()");
            DataSet dataSetRenewalMail = null;
            isTimeOut = false;


            try
            {
                if (totalCount == 0)
                {
                    totalCount = _vehicleSupplementDao.fetchVehicleforReprintVehiclePermitCount(can, Fleetno,
                        FleetExpYear, FleetExpMM, suppno, Vinid, unitnbr, paltenbr);
                }
                if (BlockSize == -1)
                    BlockSize = totalCount;
                // The page fetch gets the BlockSize as adjusted above, so a -1 from the caller
                // never reaches the DAO unless totalCount itself was -1.
                dataSetRenewalMail = _vehicleSupplementDao.fetchVehicleforReprintVehiclePermit(CurrentIndex,
                    BlockSize, SortExpression, SortDirection, can,
                    Fleetno, FleetExpYear, FleetExpMM, suppno, Vinid, unitnbr, paltenbr);
            }
            catch (DaoException daoException)
            {
                // Timeouts are reported through isTimeOut and a null return. Every other
                // DaoException is wrapped and rethrown.
                if (daoException.isTimedOut())
                {
                    logger.fatal("Time out Exception at VehicleQueryService.fetchVehicleforReprintVehiclePermit() from database : ", daoException);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at VehicleQueryService.fetchVehicleforReprintVehiclePermit() from database : ", daoException);
                    throw new Exception("Exception at VehicleQueryService.fetchVehicleforReprintVehiclePermit() from database : " + daoException.Message, daoException);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleforReprintVehiclePermit() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleforReprintVehiclePermit() while fetching FleetVehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleforReprintVehiclePermit()");
            return dataSetRenewalMail;
        }

        /// <summary>
        /// Single pass-through to the fleet-vehicle DAO, with totalCount passed by ref so the DAO,
        /// not this method, decides whether to compute the count or reuse it. There is no timeout
        /// flag: any failure, a timeout included, is wrapped and thrown.
        /// </summary>
        public DataSet commonSearchVehicleUsdotInq(int accountNo, int usdotNbr, short fleetNo, short fleetExpYear, short fleetExpMnth, string vinId, string plateNbr,
                                     string titleNbr, string unitNo, string vehStatus, string fuelType, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string fleetType)
        {
            logger.debug("Entering VehicleQueryService.commonSearchVehicleUsdotInq()");

            DataSet dataSet = null;
            try
            {
                dataSet = _fleetVehicleDao.commonSearchVehicleUsdotInq(accountNo, usdotNbr, fleetNo, fleetExpYear, fleetExpMnth, vinId, plateNbr, titleNbr, unitNo, vehStatus, fuelType, currentindex, sortExpression, SortDirection, count, ref totalCount, fleetType);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.commonSearchVehicleUsdotInq() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.commonSearchVehicleUsdotInq() while fetching FleetVehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.commonSearchVehicleUsdotInq()");
            return dataSet;
        }
        /// <summary>
        /// Same pass-through shape as commonSearchVehicleUsdotInq, but without an expiry month. It
        /// adds an MCSIP filter and a checkCurrentMonthYear flag, both forwarded unchanged to the
        /// DAO.
        /// </summary>
        public DataSet commonSearchVehicle(int accountNo, int usdotNbr, short fleetNo, short fleetExpYear, string vinId, string plateNbr,
                                     string titleNbr, string unitNo, string vehStatus, string fuelType, string MCSIP, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string fleetType, bool checkCurrentMonthYear)
        {
            logger.debug("Entering VehicleQueryService.commonSearchVehicle()");

            DataSet dataSet = null;
            try
            {
                dataSet = _fleetVehicleDao.commonSearchVehicle(accountNo, usdotNbr, fleetNo, fleetExpYear, vinId, plateNbr, titleNbr, unitNo, vehStatus, fuelType, MCSIP, currentindex, sortExpression, SortDirection, count, ref totalCount, fleetType, checkCurrentMonthYear);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.commonSearchVehicle() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.commonSearchVehicle() while fetching FleetVehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.commonSearchVehicle()");
            return dataSet;
        }
        /// <summary>
        /// Forwards the account, the registration status string and the date supplied by the
        /// caller. The date is not read from the clock here, so the caller chooses which date
        /// counts as current.
        /// </summary>
        public DataSet fetchAllvehiclesByAccount(int accountNo, string RegStauts, DateTime CurrentDate)
        {
            logger.debug("Entering VehicleQueryService.fetchAllvehiclesByAccount()");
            DataSet dataSet = null;



            try
            {
                dataSet = _fleetVehicleDao.fetchAllvehiclesByAccount(accountNo, RegStauts, CurrentDate);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchAllvehiclesByAccount() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchAllvehiclesByAccount() while fetching FleetVehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchAllvehiclesByAccount()");
            return dataSet;
        }

        /// <summary>
        /// Paged TA search on the fleet-vehicle DAO. The Ta string and the ref totalCount pass
        /// through unchanged, and, as with the other common searches, errors are wrapped and thrown
        /// rather than reported through a flag.
        /// </summary>
        public DataSet commonSearchTA(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMM, string vinId, string plateNbr,
                                      string unitNo, short suppno, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string Ta)
        {
            logger.debug("Entering VehicleQueryService.commonSearchTA()");

            DataSet dataSet = null;
            try
            {
                dataSet = _fleetVehicleDao.commonSearchTA(accountNo, fleetNo, fleetExpYear, fleetExpMM, vinId,
                    plateNbr, unitNo, suppno, currentindex, sortExpression,
                    SortDirection, count, ref totalCount, Ta);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.commonSearchTA() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.commonSearchTA() while fetching FleetVehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.commonSearchTA()");
            return dataSet;
        }

        /// <summary>
        /// Looks up registrants by plate and title number and returns the DAO's array as is, so an
        /// empty or null result reaches the caller unchanged.
        /// </summary>
        public RegistrantDto[] CommonSearchVehicleReg(string plateNbr, string titleNbr)
        {
            logger.debug("Entering VehicleQueryService.CommonSearchVehicleReg()");

            RegistrantDto[] registrantDto = null;
            try
            {
                registrantDto = _registrantDao.CommonSearchVehicleReg(plateNbr, titleNbr);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.CommonSearchVehicleReg() while fetching Registrant : ", e);
                throw new Exception("Exception at VehicleQueryService.CommonSearchVehicleReg() while fetching Registrant : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.CommonSearchVehicleReg()");
            return registrantDto;
        }

        /// <summary>
        /// Reads the vehicle identified by the id and sequence number pair. The method only reads;
        /// it returns the DAO's VehicleDto unchanged, or null if the DAO returns null.
        /// </summary>
        public VehicleDto fetchVehicleDetails(int copyFromVehId, int copyFromSeqNbr)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleDetails()");

            VehicleDto vehicleDto = null;
            try
            {
                vehicleDto = _vehicleDao.fetchVehicleDetails(copyFromVehId, copyFromSeqNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleDetails() while fetching Vehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleDetails() while fetching Vehicle : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleDetails()");
            return vehicleDto;
        }

        /// <summary>
        /// Single-key registrant lookup; the service adds only logging and exception wrapping
        /// around the DAO call.
        /// </summary>
        public RegistrantDto fetchRegistrantDetails(int regId)
        {
            logger.debug("Entering VehicleQueryService.fetchRegistrantDetails()");

            RegistrantDto registrantDto = null;
            try
            {
                registrantDto = _registrantDao.fetchRegistrantDetails(regId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchRegistrantDetails() while fetching Registrant : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchRegistrantDetails() while fetching Registrant : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchRegistrantDetails()");
            return registrantDto;
        }

        /// <summary>
        /// Passes the fleet key and vehicle id along with the registrant id so the DAO can narrow
        /// the lookup. This method does no filtering of its own.
        /// </summary>
        public RegistrantDto fetchPrevRegistrantDetails(int regId, int accountNbr, short fltNbr, short fltExpYear,
                                                        short fltExpMonth, int vehId)
        {
            logger.debug("Entering VehicleQueryService.fetchPrevRegistrantDetails()");

            RegistrantDto registrantDto = null;
            try
            {
                registrantDto = _registrantDao.fetchPrevRegistrantDetails(regId, accountNbr, fltNbr, fltExpYear,
                    fltExpMonth, vehId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchPrevRegistrantDetails() while fetching Registrant : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchPrevRegistrantDetails() while fetching Registrant : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.fetchPrevRegistrantDetails()");
            return registrantDto;
        }

        /// <summary>
        /// Returns the DAO's RegistrantDto for the vehicle id rather than a bool, so the returned
        /// object carries the outcome of the check.
        /// </summary>
        public RegistrantDto registrationCheck(int vehicleId)
        {
            logger.debug("Entering VehicleQueryService.registrationCheck()");

            RegistrantDto registrantDto = null;
            try
            {
                registrantDto = _registrantDao.registrationCheck(vehicleId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.registrationCheck() while fetching Registrant : ", e);
                throw new Exception("Exception at VehicleQueryService.registrationCheck() while fetching Registrant : " + e.Message, e);

            }
            logger.debug("Exiting VehicleQueryService.registrationCheck()");
            return registrantDto;
        }

        /// <summary>
        /// Returns the supplement DAO's vehicle count for one supplement key. The initial 0 is only
        /// a placeholder, since an exception always leaves the method by throwing.
        /// </summary>
        public int getVehiclesCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleQueryService.getVehiclesCount()");
            int count = 0;
            try
            {
                count = _vehicleSupplementDao.fetchVehicleSuppCount(accountNo, fleetNo, fleetExpYear, fleetExpMonth,
                    suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getVehiclesCount() while fetching UnitNo : ", e);
                throw new Exception("Exception at VehicleQueryService.getVehiclesCount() while fetching UnitNo : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.getVehiclesCount");
            return count;
        }

        /// <summary>
        /// Counterpart of getVehiclesCount that calls the DAO's ExceptDEV count for the same
        /// five-part supplement key, with the same wrapping on failure.
        /// </summary>
        public int getVehiclesCountExceptDEV(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth,
            short suppNo)
        {
            logger.debug("Entering VehicleQueryService.getVehiclesCountExceptDEV()");
            int count = 0;
            try
            {
                count = _vehicleSupplementDao.fetchVehicleSuppCountExceptDEV(accountNo, fleetNo, fleetExpYear,
                    fleetExpMonth,
                    suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getVehiclesCountExceptDEV() while fetching UnitNo : ", e);
                throw new Exception("Exception at VehicleQueryService.getVehiclesCountExceptDEV() while fetching UnitNo : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.getVehiclesCountExceptDEV()");
            return count;
        }

        /// <summary>
        /// Overload that narrows the count by a list of service type indicators and by plate and
        /// sticker flags, all forwarded to the DAO's matching overload. The list is a reference
        /// type, so the DAO works on the caller's own instance.
        /// </summary>
        public int getVehiclesCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo,
                                   List<string> SrvcTypeInd, string plateFlag, string stickerFlag)
        {
            logger.debug("Entering VehicleQueryService.getVehiclesCount()");
            int count = 0;
            try
            {
                count = _vehicleSupplementDao.fetchVehicleSuppCount(accountNo, fleetNo, fleetExpYear, fleetExpMonth,
                    suppNo, SrvcTypeInd, plateFlag, stickerFlag);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getVehiclesCount() while fetching UnitNo : ", e);
                throw new Exception("Exception at VehicleQueryService.getVehiclesCount() while fetching UnitNo : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.getVehiclesCount()");
            return count;
        }

        /// <summary>
        /// Unlike the other lookups, the DAO call has no try/catch around it. A failure therefore
        /// reaches the caller with its original type, without the fatal log and without the exit
        /// debug message.
        /// </summary>
        public RegistrantDto getRegistrantWithMaxSupNbr(int accountNo, short fleetNo, short fleetExpYear,
                                                        short fleetExpMonth, int vehID)
        {
            logger.debug("Entering VehicleQueryService.getRegistrantWithMaxSupNbr()");
            RegistrantDto registrantDto = null;
            registrantDto = _registrantDao.getRegistrantWithMaxSupNbr(accountNo, fleetNo, fleetExpYear, fleetExpMonth,
                vehID);
            logger.debug("Exiting VehicleQueryService.getRegistrantWithMaxSupNbr()");
            return registrantDto;
        }

        /// <summary>
        /// Returns the DAO's existence flag for one supplement key directly, with no count-to-bool
        /// step like the one in fetchFleetVehicle.
        /// </summary>
        public bool vehSuppExists(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleQueryService.vehSuppExists()");

            bool recordExists = false;
            try
            {
                recordExists = _vehicleSupplementDao.vehSuppExists(accountNo, fleetNo, fleetExpYear, fleetExpMonth,
                    suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.vehSuppExists() while fetching Vehicle Supplement : ", e);
                throw new Exception("Exception at VehicleQueryService.vehSuppExists() while fetching Vehicle Supplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.vehSuppExists()");
            return recordExists;
        }

        /// <summary>
        /// Compares two registrations field by field and stops at the first difference, so true
        /// needs all seven checks to pass. The order is USDOT number, TIN, trimmed unit number,
        /// trimmed title number, PurchaseMUsd, factory price, and purchase date through CompareTo.
        /// Both DTOs must be non-null, and so must their unit and title values, because Trim is
        /// called on them directly. The string checks are case-sensitive after trimming.
        /// </summary>
        private bool isRegistrationEqual(RegistrantDto registrantDto, RegistrantDto registrationExist)
        {
            logger.debug("Entered in -- VehicleQueryService.isRegistrationEqual()");

            bool isEqual = true;
            // Example: USDOT numbers and TINs match, and unit numbers "U1 " and "U1" are equal
            // after trimming. Titles "T9" and "T8" differ, so isEqual becomes false and the
            // purchase, price and date checks never run.
            if (!(registrantDto.getUsdotNo() == registrationExist.getUsdotNo()))
            {
                isEqual = false;
            }
            else if (!(registrantDto.getTin() == registrationExist.getTin()))
            {
                isEqual = false;
            }
            else if (!registrantDto.getUnitNo().Trim().Equals(registrationExist.getUnitNo().Trim()))
            {
                isEqual = false;
            }
            else if (!registrantDto.getTitleNo().Trim().Equals(registrationExist.getTitleNo().Trim()))
            {
                isEqual = false;
            }
            else if (registrantDto.PurchaseMUsd != registrationExist.PurchaseMUsd)
            {
                isEqual = false;
            }
            else if (registrantDto.getFactoryPrice() != registrationExist.getFactoryPrice())
            {
                isEqual = false;
            }
            else if (registrantDto.getPurDt().CompareTo(registrationExist.getPurDt()) != 0)
            {
                isEqual = false;
            }
            else
            {
                // This branch only restates the starting value. The method returns true only when
                // none of the mismatch branches above ran.
                isEqual = true;
            }
            logger.debug("Exiting in VehicleQueryService.isRegistrationEqual()");
            return isEqual;
        }
    }
}
