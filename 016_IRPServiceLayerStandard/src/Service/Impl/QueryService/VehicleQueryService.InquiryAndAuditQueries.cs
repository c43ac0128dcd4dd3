///Project          : PRISM                                                                                
///File Name        : VehicleQueryService.cs                                                         
///                                                                                                        
///Description      : The service class contains query methods pertaining to the Vehicle                 
///                   dao class                                                                            

using System;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Every public method follows one pattern: log entry, delegate to one data-access object, log
    /// exit. Any failure is logged as fatal and rethrown as a plain Exception with the original as
    /// InnerException. Callers that need the specific failure type, such as a DaoException, must
    /// inspect InnerException, because the outer type is always System.Exception.
    /// </summary>
    public partial class VehicleQueryService : IVehicleQueryService
    {

        /// <summary>
        /// 
        /// method name     fetchVehicleDetailsForInquiryTree
        /// purpose - fetches data to populate for trees and tree properties
        /// while viewing the order details
        ///
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="suppNo"></param>
        /// 
        /// <returns>DataSet</returns>
        ///
        /// <modified_date>
        ///  2-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public DataSet fetchVehicleDetailsForInquiryTree(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string unitNo, ref int startIndex, int count, ref int totalRecords)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleDetailsForInquiryTree()");
            DataSet ds = null;
            try
            {
                // The count query runs only when the caller passes zero. A caller paging through
                // the same result set passes back the total it already received, which skips a
                // second count query. Passing zero again forces a recount.
                if (totalRecords == 0)
                {
                    // totalRecords is a ref parameter, so this value reaches the caller even if a
                    // later step in this method throws.
                    totalRecords  = _vehicleSupplementDao.fetchVehicleDetailsCountForInquiryTree(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);                                                            
                                      
                }
                // When a unit number is given, the page is chosen to contain that unit, and any
                // startIndex the caller passed is overwritten. A null or empty unit number keeps
                // the caller's startIndex unchanged.
                if(unitNo!="" && unitNo!=null)
                {
                    // startIndex is reassigned before the rounding step below, so a failure in the
                    // following fetch still leaves the caller holding the located index.
                    startIndex = _vehicleSupplementDao.fetchVehicleDetailsIndexForInquiryTree(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, unitNo);
                    // This rounds the located position down to a block of ten and makes it
                    // one-based. For example, 37 gives 31, 40 gives 41, and 9 gives 1. The block
                    // size is fixed at ten here, whatever value is passed in count. If count is
                    // not ten, the located unit may fall outside the returned rows.
                    startIndex = ((startIndex/10) * 10)+1;
                }
                // startIndex is one-based in this method, so one is subtracted to pass a
                // zero-based offset to the data-access call. A caller passing startIndex 1 gets
                // rows from offset 0.
                ds = _vehicleSupplementDao.fetchVehicleDetailsForInquiryTree(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, startIndex-1, count);
            }
            catch (Exception e)
            {               
                logger.fatal("Exception at VehicleQueryService.fetchVehicleDetailsForInquiryTree(): ", e);
                // The message is the prefix followed by the inner message. The inner exception is
                // attached, so the stack trace of the data-access failure is preserved.
                throw new Exception("Exception at VehicleQueryService.fetchVehicleDetailsForInquiryTree(): " + e.Message, e);
            }
          
            logger.debug("exiting VehicleQueryService.fetchVehicleDetailsForInquiryTree()");
             return ds;
          

        }

        /// <summary>
        /// method name     getVehicleDsForProofOfProrate
        /// purpose - fetches data to populate in proof of prorate document
        ///
        /// <param name="Vinid"></param>
        /// 
        /// <returns>DataSet</returns>
        ///
        /// <modified_date>
        ///  7-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public DataSet getVehicleDsForProofOfProrate(string Vinid)
        {
            logger.debug("Entering VehicleQueryService.getVehicleDsForProofOfProrate()");
            DataSet ds = null;
             try
             {
                    // The identifier is passed through as given. This method applies no check for
                    // null or empty values, so any such handling belongs to the data-access call.
                    ds = _vehicleDao.getVehicleDsForProofOfProrate(Vinid);
             }
             catch (Exception e)
              {
                  logger.fatal("Exception at VehicleQueryService.getVehicleDsForProofOfProrate() while fetching Registrant : ", e);
                  throw new Exception("Exception at VehicleQueryService.getVehicleDsForProofOfProrate() while fetching Registrant : " + e.Message, e);
              }

             logger.debug("exiting VehicleQueryService.getVehicleDsForProofOfProrate()");
             return ds;         
        }

        /// <summary>
        /// method name     GetVehicleDtoForProofOfProrate
        /// purpose - fetches data to populate in proof of prorate document
        ///
        /// <param name="VehId"></param>
        /// <param name="SeqNo"></param>
        /// 
        /// <returns>VehicleDto</returns>
        ///
        /// <modified_date>
        ///  7-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public VehicleDto GetVehicleDtoForProofOfProrate(int VehId, int SeqNo)
        {
            logger.debug("Entering VehicleQueryService.GetVehicleDtoForProofOfProrate()");
            VehicleDto vehicleDto = null;
            try
            {
                // The vehicle id and sequence number are passed through unchanged. A null result
                // from the data-access call is returned to the caller as null, not turned into an
                // error.
                vehicleDto = _vehicleDao.GetVehicleDtoForProofOfProrate(VehId, SeqNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.GetVehicleDtoForProofOfProrate() while fetching Registrant : ", e);
                throw new Exception("Exception at VehicleQueryService.GetVehicleDtoForProofOfProrate() while fetching Registrant : " + e.Message, e);
            }

            logger.debug("exiting VehicleQueryService.GetVehicleDtoForProofOfProrate()");
            return vehicleDto;
        }

        /// <summary>
        /// 
        /// method name     commonSearchTACountForInquiry
        /// purpose - fetches total number of inventory records based on the search criteria
        /// when order is in inquiry mode
        ///
        /// <param name="can"></param>
        /// <param name="Fleetno"></param>
        /// <param name="FleetExpYear"></param>
        /// <param name="Vinid"></param>
        /// <param name="paltenbr"></param>
        /// <param name="unitnbr"></param>
        /// <param name="suppno"></param>
        /// 
        /// <returns>int</returns>
        ///
        /// <modified_date>
        ///  2-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public int commonSearchTACountForInquiry(int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMM, short suppno, short wgtgroupno, string dba, string Vinid, string paltenbr, string titlenbr, string unitnbr, string vehstatus, int invoiceno)
        {
            logger.debug("Entering VehicleQueryService.commonSearchTACountForInquiry()");

            // Zero is returned only when the query itself reports zero. A timed-out query returns
            // -1, and every other failure throws.
            int count =0;
            try
            {
                //Modified the call to pass the minimized parameter set to the ISPs
                count = _fleetVehicleDao.commonSearchTACountForInquiry(can, Fleetno, FleetExpYear, Vinid, paltenbr,  unitnbr, suppno);
            }
            catch (DaoException e)
            {
                // A timeout is reported as a count of -1 rather than an exception. Callers must
                // check for -1 before using the value as a total or a page count.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at VehicleQueryService.commonSearchTACountForInquiry() from database : ", e);
                    count = -1;
                }
                else
                {
                    logger.fatal("Exception at VehicleQueryService.commonSearchTACountForInquiry() from database : ", e);
                    // An exception thrown inside this catch block is not caught by the general
                    // catch below it. It goes straight to the caller, so it is not wrapped twice.
                    throw new Exception("Exception at VehicleQueryService.commonSearchTACountForInquiry() from database : " + e.Message, e);
                }
            }
            
            //for catching any unhandled exceptions
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.commonSearchTACountForInquiry() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.commonSearchTACountForInquiry() while fetching FleetVehicle : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.commonSearchTACountForInquiry()");
            return count;
        }

        /// <summary>
        /// 
        /// method name     commonSearchVehicleCountForInquiry
        /// purpose - fetches total number of inventory records based on the search criteria
        /// when order is in inquiry mode
        ///
        /// <param name="can"></param>
        /// <param name="Fleetno"></param>
        /// <param name="FleetExpYear"></param>
        /// <param name="Vinid"></param>
        /// <param name="paltenbr"></param>
        /// <param name="unitnbr"></param>
        /// 
        /// <returns>int</returns>
        ///
        /// <modified_date>
        ///  2-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public int commonSearchVehicleCountForInquiry(int can, short Fleetno, short FleetExpYear, short FleetExpMM,  string Vinid, string paltenbr, string titlenbr, string unitnbr, string vehstatus)
        {
            logger.debug("Entering VehicleQueryService.commonSearchVehicleCountForInquiry()");

            // The -1 timeout rule applies here as well. Callers must distinguish -1 from a genuine
            // zero.
            int count = 0;
            try
            {
                //Modified the call to pass the minimized parameter set to the ISPs
                count = _fleetVehicleDao.commonSearchVehicleCountForInquiry(can, Fleetno, FleetExpYear, Vinid, paltenbr, titlenbr, unitnbr, vehstatus);
            }
            catch (DaoException e)
            {
                // A database timeout becomes -1. Any other DaoException is logged and rethrown
                // wrapped.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at VehicleQueryService.commonSearchVehicleCountForInquiry() from database : ", e);
                    count = -1;
                }
                else
                {
                    logger.fatal("Exception at VehicleQueryService.commonSearchVehicleCountForInquiry() from database : ", e);
                    throw new Exception("Exception at VehicleQueryService.commonSearchVehicleCountForInquiry() from database : " + e.Message, e);
                }
            }
            
            //for catching any unhandled exceptions
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.commonSearchVehicleCountForInquiry() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.commonSearchVehicleCountForInquiry() while fetching FleetVehicle : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.commonSearchVehicleCountForInquiry()");
            return count;
        }

        /// <summary>
        /// 
        /// method name     commonSearchVehicleSuppCountForInquiry
        /// purpose - fetches total number of inventory records based on the search criteria
        /// when order is in inquiry mode
        ///
        /// <param name="can"></param>
        /// <param name="Fleetno"></param>
        /// <param name="FleetExpYear"></param>
        /// <param name="Vinid"></param>
        /// <param name="paltenbr"></param>
        /// <param name="unitnbr"></param>
        /// <param name="suppno"></param>
        /// 
        /// <returns>int</returns>
        ///
        /// <modified_date>
        ///  2-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public int commonSearchVehicleSuppCountForInquiry(int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMonth, short suppno, short wgtgroupno, string dba, string Vinid, string paltenbr, string titlenbr, string unitnbr, string vehstatus, int invoiceno)
        {
            logger.debug("Entering VehicleQueryService.commonSearchVehicleSuppCountForInquiry()");

            // The count is either the query result or -1 on timeout. Every other failure throws.
            int count = 0;
            try
            {
                //Modified the call to pass the minimized parameter set to the ISPs
                count = _vehicleSupplementDao.commonSearchVehicleSuppCountForInquiry(can, Fleetno, FleetExpYear, suppno, wgtgroupno, Vinid, paltenbr, titlenbr, unitnbr);
            }
            catch (DaoException e)
            {
                // A timeout yields -1 in the same way as the other inquiry counts, so callers can
                // share one check across these methods.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at VehicleQueryService.commonSearchVehicleSuppCountForInquiry() from database : ", e);
                    count = -1;
                }
                else
                {
                    logger.fatal("Exception at VehicleQueryService.commonSearchVehicleSuppCountForInquiry() from database : ", e);
                    throw new Exception("Exception at VehicleQueryService.commonSearchVehicleSuppCountForInquiry() from database : " + e.Message, e);
                }
            }
            
            //for catching any unhandled exceptions
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.commonSearchVehicleSuppCountForInquiry() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.commonSearchVehicleSuppCountForInquiry() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.commonSearchVehicleSuppCountForInquiry()");
            return count;
        }
        /// <summary>
        /// method Name     : fetchActiveVehicle
        /// Purpose         : to fetch active vehicle given a account no and current registration period
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <returns></returns>
        public FleetVehicleDto[] fetchActiveVehicle(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth)
        {
            FleetVehicleDto[] fleetVehicleDtos = null;
            logger.debug("Entering VehicleQueryService.fetchActiveVehicle()");
            try
            {
                // The array from the data-access call is returned as is. Whether it can be null or
                // empty when no vehicle matches is decided there, so callers should handle both.
                fleetVehicleDtos = _fleetVehicleDao.fetchActiveVehicle(accountNo, fleetNo, fleetExpYear, fleetExpMonth);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleQueryService.fetchActiveVehicle():" + e.Message, e);
                throw new Exception("Exception in VehicleQueryService.fetchActiveVehicle():" + e.Message, e);
            }
         
            logger.debug("Exiting VehicleQueryService.fetchActiveVehicle()");
            return fleetVehicleDtos;
        }
        /// <summary>
        /// method Name     : fetchActiveVehicleforCurrentRegistrationPeriodOfAccount
        /// Purpose         : to fetch active vehicle given a account no and current registration period
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="flExpYear"></param>
        /// <param name="flExpMm"></param>
        /// <returns></returns>
        public FleetVehicleDto[] fetchActiveVehicleforCurrentRegistrationPeriodOfAccount(int accountNo, short flExpYear, short flExpMm)
        {
            FleetVehicleDto[] fleetVehicleDtos = null;
            logger.debug("Entering VehicleQueryService.fetchActiveVehicleforCurrentRegistrationPeriodOfAccount()");
            try
            {
                // Only the account and the registration period's year and month select the rows.
                // No fleet number is given, so vehicles from every fleet of the account in that
                // period can be returned.
                fleetVehicleDtos = _fleetVehicleDao.fetchActiveVehicleforCurrentRegistrationPeriodOfAccount(accountNo, flExpYear, flExpMm);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleQueryService.fetchActiveVehicleforCurrentRegistrationPeriodOfAccount():" + e.Message, e);
                throw new Exception("Exception in VehicleQueryService.fetchActiveVehicleforCurrentRegistrationPeriodOfAccount():" + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchActiveVehicleforCurrentRegistrationPeriodOfAccount()");
            return fleetVehicleDtos; 
        }
        #region IVehicleQueryService Members
        public FleetVehicleDto[] fetchAccountPerCounty(short regYear, int countyCode)
        {
            logger.debug("Entering VehicleQueryService.fetchAccountPerCounty()");
            FleetVehicleDto[] fleetVehicleDtos = null;
            try
            {
                // The selection uses only the registration year and the county code. No account
                // filter is applied at this layer.
                fleetVehicleDtos = _fleetVehicleDao.fetchAccountPerCounty(regYear, countyCode);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchAccountPerCounty() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchAccountPerCounty() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchAccountPerCounty()");
           return fleetVehicleDtos;

        }


        public Dictionary<string, int> fetchAccountPerCountyCounts(int accountNbr, short fltNbr, short fltExpYr, short fltExpMonth, bool isPower)
        {
            logger.debug("Entering VehicleQueryService.fetchAccountPerCountyCounts()");
            Dictionary<string, int> accountPerCountyCounts = null;
            try
            {
                // isPower is forwarded unchanged and selects which units the data-access layer
                // counts. The dictionary maps a string key to a count, and it may be null if the
                // data-access call returns null.
                accountPerCountyCounts = _fleetVehicleDao.fetchAccountPerCountyCounts(accountNbr, fltNbr, fltExpYr, fltExpMonth, isPower);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchAccountPerCountyCounts() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchAccountPerCountyCounts() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchAccountPerCountyCounts()");
            return accountPerCountyCounts;

        }

        #endregion

        /// <summary>
        /// method name     fetchvehiclesupplementRecordsforNITI
        /// purpose - fetches all the active vehicles for the current registration period
        /// </summary>
        public UntitledVehicleDto[] fetchvehiclesupplementRecordsforNITI(DateTime fromDate, DateTime toDate, int pageindex, int pagesize)
        {
            logger.debug("Entering VehicleQueryService.fetchvehiclesupplementRecordsforNITI()");
            UntitledVehicleDto[] vehicleSuppDtos = null;
            try
            {
                // Paging is done by the data-access call. pageindex and pagesize are passed
                // through with no range check, so the conventions for zero or negative values are
                // set there.
                vehicleSuppDtos = _vehicleSupplementDao.fetchvehiclesupplementRecordsforNITI(fromDate, toDate, pageindex, pagesize);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchvehiclesupplementRecordsforNITI() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchvehiclesupplementRecordsforNITI() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchvehiclesupplementRecordsforNITI()");
            return vehicleSuppDtos;

        }

        /// <summary>
        /// method name     fetchVehicleSuppDetailsByVinInd
        /// purpose - fetches vehicle supplemnet based on VIN
        ///
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="vehId"></param>
        /// 
        /// <returns>VehicleSupplementDto[]</returns>
        ///
        /// <modified_date>
        ///  21-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public VehicleSupplementDto[] fetchVehicleSuppDetailsByVinInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, int vehId)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDetailsByVinInd()");
            VehicleSupplementDto[] vehicleSuppDtos = null;
            try
            {
                // This overload takes a numeric vehicle id. Another overload below takes a VIN
                // string, and a third takes a supplement number plus a VIN and returns a single
                // record. C# picks the overload from the argument types, so passing an int where a
                // string was meant silently calls this one.
                vehicleSuppDtos = _vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, vehId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSuppDetailsByVinInd() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSuppDetailsByVinInd() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchVehicleSuppDetailsByVinInd()");
            return vehicleSuppDtos;
        }

        #region IVehicleQueryService Members
        /// <summary>
        /// method name     getfactorypriceinformation
        ///  purpose - this API will returns the factory price information
        ///  
        /// <param name="bodystyle"></param>
        /// <param name="currentindex"></param>
        /// <param name="sortExpression"></param>
        /// <param name="SortDirection"></param>
        /// <param name="count"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        ///  <modified_date>
        ///     20-Feb-2020     Final
        ///  </modified_date>
        public DataSet getfactorypriceinformation(string bodystyle, int currentindex, string sortExpression,
           SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering VehicleQueryService.getfactorypriceinformation()");
            DataSet ds = null;
            try
            {
                // totalCount is a ref parameter filled by the data-access call. It keeps whatever
                // value was written there even when the check below throws.
                ds = _factoryPriceDao.getfactorypriceinformation(bodystyle, currentindex, sortExpression, SortDirection, count,ref totalCount);
                // A DataSet with no tables is treated as a failure, not an empty result. If the
                // data-access call returns null, reading Tables throws a NullReferenceException,
                // which is also caught and wrapped below.
                if (ds.Tables.Count == 0)
                {
                    // This exception is thrown inside the try block, so the catch below catches
                    // it. The caller therefore sees this message after the service prefix, not on
                    // its own.
                    throw new Exception("No Result found with Given inputs");
                }
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getfactorypriceinformation() while fetching FleetVehicle : ", e);
                throw new Exception("Exception at VehicleQueryService.getfactorypriceinformation() while fetching FleetVehicle : "
                            + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.getfactorypriceinformation()");
            return ds;
        }
        #endregion

        /// <summary>
        /// method name     fetchForAudit
        /// purpose - fetches Vehicle Supplement Details For Audit on given parameters
        ///
        /// <param name="accNo"></param>
        /// <param name="fltNo"></param>
        /// <param name="flExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// 
        /// <returns>VehicleSupplementDto[]</returns>
        ///
        /// <modified_date>
        ///  21-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public VehicleSupplementDto[] fetchForAudit(int accNo, short fltNo, short flExpCcYy, short fltExpMm)
        {
            logger.debug("Entering VehicleQueryService.fetchForAudit()");
            VehicleSupplementDto[] vehicleSuppDtos = null;
            try
            {
                // The expiry year parameter is named as a four-digit year, and it is passed
                // through unchanged.
                vehicleSuppDtos = _vehicleSupplementDao.fetchForAudit(accNo, fltNo, flExpCcYy, fltExpMm);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchForAudit() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchForAudit() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchForAudit()");
            return vehicleSuppDtos;
        }

        /// <summary>
        /// method name     getBilledRecords
        /// purpose - fetches billed records by Accoubt
        ///
        /// <param name="accountno"></param>
        /// <param name="fleetno"></param>
        /// <param name="fltexpyear"></param>
        /// <param name="flexpmonth"></param>
        /// <param name="suppno"></param>
        /// 
        /// <returns>VehicleSupplementDto[]</returns>
        ///
        /// <modified_date>
        ///  21-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public VehicleSupplementDto[] getBilledRecords(int accountno,short fleetno,short fltexpyear, short flexpmonth,short suppno)
        {
            logger.debug("Entering VehicleQueryService.getBilledRecords()");
            VehicleSupplementDto[] vehicleSuppDtos = null;
            try
            {
                // The supplement number limits the result to billed records of that one
                // supplement. The other four values identify the fleet and its registration
                // period.
                vehicleSuppDtos = _vehicleSupplementDao.getBilledRecords(accountno, fleetno, fltexpyear, flexpmonth, suppno);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getBilledRecords() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.getBilledRecords() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.getBilledRecords()");
            return vehicleSuppDtos;
        }
        /// <summary>
        /// method name     getDeletedRecords
        /// purpose - fetches deleted records by account
        ///
        /// <param name="accountno"></param>
        /// <param name="fleetno"></param>
        /// <param name="fltexpyear"></param>
        /// <param name="flexpmonth"></param>
        /// <param name="suppno"></param>
        /// 
        /// <returns>VehicleSupplementDto[]</returns>
        ///
        /// <modified_date>
        ///  21-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public VehicleSupplementDto[] getDeletedRecords(int accountno, short fleetno, short fltexpyear, short flexpmonth, short suppno)
        {
            logger.debug("Entering VehicleQueryService.getDeletedRecords()");
            VehicleSupplementDto[] vehicleSuppDtos = null;
            try
            {
                // This takes the same key as getBilledRecords, but it selects deleted records, so
                // the two results are disjoint only to the extent the data-access layer makes them
                // so.
                vehicleSuppDtos = _vehicleSupplementDao.getDeletedRecords(accountno, fleetno, fltexpyear, flexpmonth, suppno);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getDeletedRecords() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.getDeletedRecords() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.getDeletedRecords()");
            return vehicleSuppDtos;
        }

        #region IVehicleQueryService Members
        /// <summary>
        /// method name     searchVehicleSuppForCabCardFail
        ///  purpose - fetches total number of inventory records based on the search criteria
        /// when order is in inquiry mode
        ///
        ///  <param name="accountNo"></param>
        ///  <param name="fleetNo"></param>
        ///  <param name="fleetExpYear"></param>
        ///  <param name="fleetExpMm"></param>
        ///  <param name="suppNo"></param>
        ///  <param name="cabCard_F"></param>
        ///  <param name="currentindex"></param>
        ///  <param name="sortExpression"></param>
        ///  <param name="SortDirection"></param>
        ///  <param name="count"></param>
        ///  <param name="totalCount"></param>
        /// <returns></returns>
        /// <modified_date>Feb-20-2020</modified_date>
        public DataSet searchVehicleSuppForCabCardFail(int accountNo,short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, string cabCard_F,
                                                        int currentindex, string sortExpression,SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering VehicleQueryService.searchVehicleSuppForCabCardFail()");
            DataSet ds = null;
            try
            {
                // currentindex, sortExpression, SortDirection and count control paging and
                // ordering in the data-access call. totalCount returns the full number of matches
                // through the ref parameter, even when only one page of rows comes back.
                ds = _vehicleSupplementDao.searchVehicleSuppForCabCardFail(accountNo, fleetNo, fleetExpYear, fleetExpMm, suppNo,cabCard_F,currentindex,
                                                                            sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.searchVehicleSuppForCabCardFail() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.searchVehicleSuppForCabCardFail() while fetching VehicleSupplement : "
                    + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.searchVehicleSuppForCabCardFail()");
            return ds;
        }
        /// <summary>
        /// method name     searchVehicleSuppCountForCabCardFail
        /// purpose - fetches total number of inventory records based on the search criteria
        /// when order is in inquiry mode
        ///
        /// <param name="can"></param>
        /// <param name="Fleetno"></param>
        /// <param name="FleetExpYear"></param>
        /// <param name="FleetExpMonth"></param>
        /// <param name="Vinid"></param>
        /// <param name="paltenbr"></param>
        /// <param name="titlenbr"></param>
        /// <param name="unitnbr"></param>
        /// <param name="wgtgroupno"></param>
        /// <param name="suppno"></param>
        /// 
        /// <returns>int</returns>
        ///
        /// <modified_date>
        ///  Feb-20-2020      	Final
        /// </modified_date>
        /// </summary>
        public int searchVehicleSuppCountForCabCardFail(int can, int tin, int usdot, string accname, short Fleetno, short FleetExpYear, short FleetExpMonth, short suppno, short wgtgroupno, string dba, string Vinid, string paltenbr, string titlenbr, string unitnbr, string vehstatus, int invoiceno)
        {
            logger.debug("Entering VehicleQueryService.searchVehicleSuppCountForCabCardFail()");

            // On a timeout this returns -1, the same as the other inquiry counts.
            int count = 0;
            try
            {
                //Modified the call to pass the minimized parameter set to the ISPs
                count = _vehicleSupplementDao.searchVehicleSuppCountForCabCardFail(can, Fleetno, FleetExpYear, suppno, wgtgroupno, Vinid, paltenbr, titlenbr, unitnbr);
            }
            catch (DaoException e)
            {
                // Only a DaoException that reports a timeout is turned into -1. Other data-access
                // errors are rethrown wrapped.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at VehicleQueryService.searchVehicleSuppCountForCabCardFail() from database : ", e);
                    count = -1;
                }
                else
                {
                    logger.fatal("Exception at VehicleQueryService.searchVehicleSuppCountForCabCardFail() from database : ", e);
                    throw new Exception("Exception at VehicleQueryService.searchVehicleSuppCountForCabCardFail() from database : " + e.Message, e);
                }
            }
           
            //for catching any unhandled exceptions
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.searchVehicleSuppCountForCabCardFail() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.searchVehicleSuppCountForCabCardFail() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.searchVehicleSuppCountForCabCardFail()");
            return count;
        }
        #endregion

        /// <summary>
        /// method name     fetchFleetVehicleDetails
        /// purpose - fetches Fleet Vehicle Details
        ///
        /// <param name="accountNbr"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="fleetYear"></param>
        /// <param name="fleetExpMm"></param>
        /// <param name="VinID"></param>
        /// 
        /// <returns>FleetVehicleDto</returns>
        ///
        /// <modified_date>
        ///  21-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public FleetVehicleDto fetchFleetVehicleDetails(int accountNbr,short fleetNbr, short fleetYear, short fleetExpMm,string VinID)
        {
            logger.debug("Entering VehicleQueryService.fetchFleetVehicleDetails()");
            FleetVehicleDto fleetVehicleDto = null;
            try
            {
                // A single record is returned, keyed by the fleet, its period and the VIN. If the
                // data-access call finds nothing, the null it returns passes straight through.
                fleetVehicleDto=_fleetVehicleDao.fetchFleetVehicleDetails(accountNbr,fleetNbr,fleetYear,fleetExpMm,VinID);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchFleetVehicleDetails() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchFleetVehicleDetails() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchFleetVehicleDetails()");
            return fleetVehicleDto;
        }

        /// <summary>
        /// method name     fetchVehicleSuppDetailsByVinInd
        /// purpose - fetches Vehicle Supplement Details By Vin Ind
        ///
        /// <param name="accountNo"></param>
        /// <param name="fltNo"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="vinId"></param>
        /// 
        /// <returns>VehicleSupplementDto</returns>
        ///
        /// <modified_date>
        ///  21-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public VehicleSupplementDto fetchVehicleSuppDetailsByVinInd(int accountNo,short fltNo,short fltExpYear,short fltExpMonth,short suppNo,string vinId)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDetailsByVinInd()");
            VehicleSupplementDto vehSupplementDto = null;

            try
            {
                // This overload adds the supplement number and returns one record instead of an
                // array. Its log lines use the same method name as the array overloads, so the log
                // text alone does not show which overload ran.
                vehSupplementDto=_vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(accountNo, fltNo, fltExpYear, fltExpMonth,suppNo, vinId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleQueryService.fetchVehicleSuppDetailsByVinInd():" + e.Message, e);
                throw new Exception("Exception in VehicleQueryService.fetchVehicleSuppDetailsByVinInd():" + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSuppDetailsByVinInd()");
            return vehSupplementDto;

        }

        /// <summary>
        /// method name     GetVehicleCountBySrvcTypeInd
        ///  purpose - searches the number of vehicles based on the given search criteria
        ///
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="SrvcTypeInd"></param>
        /// <returns></returns>
        ///<modified_date>
        //  21-Feb-2020     Final
        /// </modified_date>
        public int GetVehicleCountBySrvcTypeInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string SrvcTypeInd)
        {
            logger.debug("Entering VehicleQueryService.GetVehicleCountBySrvcTypeInd()");
            int count = 0;
            try
            {
                 // Unlike the inquiry counts, this count has no timeout handling. A database
                 // timeout is thrown to the caller wrapped, instead of returning -1.
                 count= _vehicleSupplementDao.GetVehicleCountBySrvcTypeInd(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth
                     , suppNo, SrvcTypeInd);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.GetVehicleCountBySrvcTypeInd() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.GetVehicleCountBySrvcTypeInd() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.GetVehicleCountBySrvcTypeInd()");
            return count;
        }
        /// <summary>
        /// method name     GetVehicleCountBySrvcTypeIndForAllVeh
        ///  purpose - searches the number of vehicles based on the given search criteria
        ///
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="SrvcTypeInd"></param>
        /// <returns></returns>
        ///<modified_date>
        //  21-Feb-2020     Final
        /// </modified_date>
        public int GetVehicleCountBySrvcTypeIndForAllVeh(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string SrvcTypeInd)
        {
            logger.debug("Entering VehicleQueryService.GetVehicleCountBySrvcTypeIndForAllVeh()");
            int count = 0;
            try
            {
                // This has the same parameters as GetVehicleCountBySrvcTypeInd but calls the
                // all-vehicles query. Timeouts here also throw rather than returning -1.
                count = _vehicleSupplementDao.GetVehicleCountBySrvcTypeIndForAllVeh(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth
                    , suppNo, SrvcTypeInd);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.GetVehicleCountBySrvcTypeIndForAllVeh() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.GetVehicleCountBySrvcTypeIndForAllVeh() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.GetVehicleCountBySrvcTypeIndForAllVeh()");
            return count;
        }
        /// <summary>
        /// method name     getCountOfPowerUnitsForAJU
        ///  purpose - To get number of Vehicles by Account
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <modified_date>
        ///     21-Feb-2020     Final
        /// </modified_date>
        /// <returns>count</returns>
        public int getCountOfPowerUnitsForAJU(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth)
        {
            logger.debug("Entering VehicleQueryService.getCountOfPowerUnitsForAJU");
            int count = 0;
            try
            {
                // No supplement number is taken, so the count covers the whole registration period
                // of the fleet. Timeouts throw and are not mapped to -1.
                count = _vehicleSupplementDao.getCountOfPowerUnitsForAJU(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.getCountOfPowerUnitsForAJU() while fetching VehicleSupplement : ", e);
                throw new Exception("Exception at VehicleQueryService.getCountOfPowerUnitsForAJU() while fetching VehicleSupplement : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.getCountOfPowerUnitsForAJU()");
            return count;

        }
        /// <summary>
        /// method name     searchJurFee
        /// purpose - fetches all the vehicle jurisdiction fees
        ///
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="suppNo"></param>
        /// <param name="vin"></param>
        /// <returns></returns>
        /// <modified_date>
        ///  21-Feb-2020     Final
        /// </modified_date>
        public VehicleFeeDto[] searchJurFee(int accountNbr, short fleetNumber, short fleetExpYear,  short suppNo, string vin)
        {
            // No expiry month is taken, so only the year narrows the registration period for these
            // fee rows.
            logger.debug("Entering VehicleQueryService.searchJurFee()");
            VehicleFeeDto[] vehicleFeeDtos = null;
            try
            {
                vehicleFeeDtos = _vehicleFeeDao.searchJurFee(accountNbr, fleetNumber, fleetExpYear, suppNo, vin);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.searchJurFee() while fetching VehicleFee : ", e);
                throw new Exception("Exception at VehicleQueryService.searchJurFee() while fetching VehicleFee : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.searchJurFee()");
            return vehicleFeeDtos;
        }
        /// <summary>
        /// method name     searchBaseJurFee
        /// purpose - fetches all the vehicle  base jurisdiction fees
        ///
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="suppNo"></param>
        /// <param name="vin"></param>
        /// <returns></returns>
        /// <modified_date>
        ///  21-Feb-2020     Final
        /// </modified_date>
        public List<BaseVehFeesDto> searchBaseJurFee(int accountNbr, short fleetNumber, short fleetExpYear, short suppNo, string vin)
        {
            logger.debug("Entering VehicleQueryService.searchBaseJurFee()");
            // This empty list is replaced by the result of the data-access call. If that call
            // fails, the method throws instead of returning the empty list, so callers never
            // receive it on failure.
            List<BaseVehFeesDto> vehicleFeeDtos = new List<BaseVehFeesDto>();
            try
            {
                // The returned list may be null if the data-access call returns null. The initial
                // empty list does not protect against that.
                vehicleFeeDtos = _vehicleFeeDao.searchBaseJurFee(accountNbr, fleetNumber, fleetExpYear, suppNo, vin);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.searchBaseJurFee() while fetching VehicleFee : ", e);
                throw new Exception("Exception at VehicleQueryService.searchBaseJurFee() while fetching VehicleFee : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.searchBaseJurFee()");
            return vehicleFeeDtos;
        }
        /// <summary>
        /// method name     searchBaseJurFeesForJur
        /// purpose - fetches all the vehicle  base jurisdiction fees
        ///
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="suppNo"></param>
        /// <param name="vin"></param>
        /// <returns></returns>
        /// <modified_date>
        ///  21-Feb-2020     Final
        /// </modified_date>
        public List<BaseVehFeesDto> searchBaseJurFeesForJur(int accountNbr, short fleetNumber, short fleetExpYear, short suppNo, string vin)
        {
            logger.debug("Entering VehicleQueryService.searchBaseJurFeesForJur()");
            // As in searchBaseJurFee, the result of the data-access call replaces this list, and a
            // failure throws instead of returning it empty.
            List<BaseVehFeesDto> vehicleFeeDtos = new List<BaseVehFeesDto>();
            try
            {
                vehicleFeeDtos = _vehicleFeeDao.searchBaseJurFeesForJur(accountNbr, fleetNumber, fleetExpYear, suppNo, vin);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.searchBaseJurFeesForJur() while fetching VehicleFee : ", e);
                throw new Exception("Exception at VehicleQueryService.searchBaseJurFeesForJur() while fetching VehicleFee : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.searchBaseJurFeesForJur()");
            return vehicleFeeDtos;
        }

        /// <summary>
        /// method name     fetchVehicleCountsForWgtGrp
        /// purpose - fetches the number of vehicles grouped by weight group
        ///
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="wgtGroupNo"></param>
        /// 
        /// <returns>int</returns>
        ///
        /// <modified_date>
        ///  5-Mar-2020      	Final
        /// </modified_date>
        /// </summary>
        public int fetchVehicleCountsForWgtGrp(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int wgtGroupNo)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleCountsForWgtGrp()");
            int count = 0;
            try
            {
                // The weight group is an int here, while the inquiry counts take it as a short.
                // Callers converting between the two must keep values within the short range, from
                // -32768 to 32767.
                count = _vehicleDao.fetchVehicleCountsForWgtGrp(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, wgtGroupNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleCountsForWgtGrp() while fetching VehicleCount : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleCountsForWgtGrp() while fetching VehicleCount : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleCountsForWgtGrp()");
            return count;
        }

        /// <summary>
        /// method name     fetchFirstVehSuppDto
        /// purpose - fetches the first vehicle supplement record of the title/suppNo
        ///
        /// <param name="flExpYear"></param>
        /// <param name="vehId"></param>
        /// 
        /// <returns>VehicleSupplementDto</returns>
        ///
        /// <modified_date>
        ///  6-Mar-2020      	Final
        /// </modified_date>
        /// </summary>
        public VehicleSupplementDto fetchFirstVehSuppDto(short flExpYear,int vehId)
        {
            logger.debug("Entering VehicleQueryService.fetchFirstVehSuppDto()");
            VehicleSupplementDto vehSupplementDto = null;
            try
            {
                // This overload narrows the lookup by expiry year. The overload below uses the
                // vehicle id alone.
                vehSupplementDto = _vehicleSupplementDao.fetchFirstVehSuppDto(flExpYear, vehId);
            }
            catch(Exception e)
            {
                logger.fatal("Exception in VehicleQueryService.fetchFirstVehSuppDto() : " + e.Message, e);
                throw new Exception("Exception in VehicleQueryService.fetchFirstVehSuppDto() : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchFirstVehSuppDto()");
            return vehSupplementDto;
        }

        /// <summary>
        /// method name     fetchFirstVehSuppDto
        /// purpose - fetches the first vehicle supplement record of the title/suppNo
        ///
        /// <param name="vehId"></param>
        /// 
        /// <returns>VehicleSupplementDto</returns>
        ///
        /// <modified_date>
        ///  6-Mar-2020      	Final
        /// </modified_date>
        /// </summary>
        public VehicleSupplementDto fetchFirstVehSuppDto(int vehId)
        {
            // Both fetchFirstVehSuppDto overloads write the same log text, so the log alone does
            // not show which one ran.
            logger.debug("Entering VehicleQueryService.fetchFirstVehSuppDto()");
            VehicleSupplementDto vehSupplementDto = null;
            try
            {
                // Without an expiry year, which supplement record counts as first is decided
                // entirely by the data-access call.
                vehSupplementDto = _vehicleSupplementDao.fetchFirstVehSuppDto(vehId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleQueryService.fetchFirstVehSuppDto() : " + e.Message, e);
                throw new Exception("Exception in VehicleQueryService.fetchFirstVehSuppDto() : " + e.Message, e);
            }
            logger.debug("Exiting VehicleQueryService.fetchFirstVehSuppDto()");
            return vehSupplementDto;
        }
        /// <summary>
        /// method name     fetchVehicleSuppDetailsByVinInd
        /// purpose - fetches vehicle supplemnet based on VIN
        ///
        /// <param name="accountNbr"></param>
        /// <param name="fleetNumber"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="fleetExpMonth"></param>
        /// <param name="vin"></param>
        /// 
        /// <returns>VehicleSupplementDto[]</returns>
        ///
        /// <modified_date>
        ///  21-Feb-2020      	Final
        /// </modified_date>
        /// </summary>
        public VehicleSupplementDto[] fetchVehicleSuppDetailsByVinInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, string vin)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSuppDetailsByVinInd()");
            VehicleSupplementDto[] vehicleSuppDtos = null;
            try
            {
                // This is the VIN string overload. It returns every matching supplement record for
                // the period, where the overload that also takes a supplement number returns only
                // one.
                vehicleSuppDtos = _vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(accountNbr, fleetNumber, fleetExpYear, fleetExpMonth, vin);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSuppDetailsByVinInd() while fetching Vehicle details : ", e);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSuppDetailsByVinInd() while fetching Vehicle details : " + e.Message, e);
            }
            logger.debug("exiting VehicleQueryService.fetchVehicleSuppDetailsByVinInd()");
            return vehicleSuppDtos;
        }

    }



}
