/*
 * Service layer over the vehicle DAO. Most public methods copy their arguments into a dictionary
 * and forward the call to the DAO from odowDaoFactory. On failure they log those arguments at
 * fatal level and rethrow, keeping the original error as the inner exception. Most methods just
 * pass data through. insertVehicle and getUpdateSuucess do more: they stamp audit fields, resolve
 * the vehicle ID and a new UID from sequences, and write a row only when the vehicle is new or
 * differs from the stored one. The paged inquiry methods share a count that the caller holds by
 * ref and that is queried only while it is 0. They report DAO timeouts through an out flag or a -1
 * count instead of throwing. The static logger and the DAO field set in the constructor are the
 * only state, though a few methods ask the factory for a DAO again.
 */
using GenDataLayer;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Data;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Every catch block in this class does one of two things: it turns a DAO timeout into a flag
    /// or count, or it logs and throws. No other error is swallowed, so a normal return always
    /// carries DAO data or a timeout signal.
    /// </summary>
    public class ODVehicleServiceImpl : ODVehicleService
    {

        /// <summary>
        /// Set once in the constructor and used by most methods. getVehByAccountVehId,
        /// updateVehicle and the VIN lookup inside insertVehicle ask odowDaoFactory for a DAO again
        /// instead of using this field.
        /// </summary>
        private PermitDataLayer.Dao.ODVehicleDao odVehicleDao;


        public ODVehicleServiceImpl()
        {

            // Fetching the DAO here means an exception from the factory surfaces when the service
            // is constructed, not on the first call.
            odVehicleDao = PermitDataLayer.Dao.odowDaoFactory.getVehicleDao();
        }

        /// <summary>
        /// Returns whatever the DAO returns for the VIN and account, which may be null. paramList
        /// exists only so the arguments can be rendered into the fatal log message if the DAO
        /// throws.
        /// </summary>
        public ODVehicleDto getVehicleByVIN(String VIN, int accountNo)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehicleByVIN()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
           paramList.Add("VIN", VIN);
            paramList.Add("accountNo", accountNo);
            ODVehicleDto odVehicleDto = null;
            try
            {

                odVehicleDto = odVehicleDao.getVehicleByVIN(VIN, accountNo);
            }
            catch (Exception ex)
            {
                // The message appends the text of GetBaseException, the innermost exception. ex
                // itself is passed as the inner exception, so the full chain reaches the caller.
                logger.fatal("Exception while fetching ODVehicleServiceImpl.getVehicleByVIN() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while inserting ODVehicleServiceImpl.getVehicleByVIN() to database." + ex.GetBaseException(), ex);
            }
            return odVehicleDto;
        }
        /// <summary>
        /// Same pattern as getVehicleByVIN, keyed on the unit number and account. Any DAO error
        /// comes back as a BusinessException, never as a null result.
        /// </summary>
        public ODVehicleDto getVehicleByUnitNbr(String unitNbr, int accountNo)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehicleByUnitNbr()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("unitNbr", unitNbr);
            paramList.Add("accountNo", accountNo);
            ODVehicleDto odVehicleDto = null;
            try
            {

                odVehicleDto = odVehicleDao.getVehicleByUnitNbr(unitNbr, accountNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODVehicleServiceImpl.getVehicleByUnitNbr()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while inserting ODVehicleServiceImpl.getVehicleByUnitNbr() to database." + ex.GetBaseException(), ex);
            }
            return odVehicleDto;
        }
        public int getNoOFVehicles(int accountNumber)
        {
            logger.debug("Entering ODVehicleServiceImpl.getNoOFVehicles()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNumber", accountNumber);
            // -1 is only a placeholder. A failure throws from the catch block, so the caller
            // receives either the DAO's count or an exception, never this initial value.
            int noOfVehicle = -1;
            try
            {

                noOfVehicle = odVehicleDao.getNoOFVehicles(accountNumber);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODVehicleServiceImpl.getNoOFVehicles() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while inserting ODVehicleServiceImpl.getNoOFVehicles() to database." + ex.GetBaseException(), ex);
            }
            return noOfVehicle;
        }

        
        /// <summary>
        /// Saves a vehicle while keeping one VehID per VIN. It stamps audit fields, reuses the
        /// stored VehID when the VIN is already known, draws a new UID for that ID, and inserts
        /// only when the record is new or has changed. Callers get no indication of whether a row
        /// was written.
        /// </summary>
        public void insertVehicle(SessionContext context, ODVehicleDto odVehicleDto)
        {
            logger.debug("Entering ODVehicleServiceImpl.insertVehicle()");


            try
            {
                // The audit timestamp, the session user and the status effective date are stamped
                // before the comparison below. A null context or DTO fails here and goes to the
                // catch block.
                odVehicleDto.setLastUpdTs(System.DateTime.Now);
                odVehicleDto.setLastUpdUserId(context.getUserId());
                odVehicleDto.setVehStatusEffDt(System.DateTime.Now);
                // Looks up a stored vehicle with the same VIN, passing 0 as the account number
                // rather than an account taken from the DTO.
                ODVehicleDto existingODVehicleDto = PermitDataLayer.Dao.odowDaoFactory.getVehicleDao().getVehicleByVIN(odVehicleDto.getVIN(), 0);
                // A VIN with no stored record gets a fresh ID from the vehicle sequence. A known
                // VIN keeps its stored VehID, so a resubmitted vehicle stays under the ID it
                // already has.
                if (existingODVehicleDto == null)
                {
                    odVehicleDto.setVehID(odVehicleDao.getNewVehicleSeqId());
                }
                else
                {
                    odVehicleDto.setVehID(existingODVehicleDto.getVehID());
                }

                // The UID is drawn only after the VehID is settled, because the sequence call
                // takes that ID. A result of 0 or less falls back to 1: for example, 7 stays 7,
                // while 0 or -1 becomes 1.
                Int32 vehicleUId = odVehicleDao.getNewVehicleUIDSeqId(odVehicleDto.getVehID());
                if (vehicleUId > 0)
                {
                    odVehicleDto.setVehUID(vehicleUId);
                }
                else
                {
                    vehicleUId = 1;
                    odVehicleDto.setVehUID(vehicleUId);
                }
                // A row is written when the VIN is new, or when the stored record does not equal
                // the incoming DTO under ODVehicleDto.equals. The comparison runs after the VehID,
                // UID and timestamps have been set on the incoming DTO. An equal resubmission
                // inserts nothing and still returns normally.
                if (existingODVehicleDto != null)
                {
                    if (!existingODVehicleDto.equals(odVehicleDto))
                    {
                        odVehicleDao.insertVehicle(odVehicleDto);
                    }
                }
                else
                {
                    odVehicleDao.insertVehicle(odVehicleDto);
                }



            }
            catch (Exception ex)
            {
                // InvokeMethods renders the context and DTO into the log text, because this method
                // takes objects rather than the scalar arguments the other methods collect in
                // paramList.
                logger.fatal("Exception while fetching ODVehicleServiceImpl.insertVehicle()-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(odVehicleDto) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while inserting ODVehicleServiceImpl.insertVehicle() to database." + ex.GetBaseException(), ex);
            }
        }
        /// <summary>
        /// Single-record lookup filtered by account, client number, USDOT number and VIN together.
        /// The DAO result, including null, is passed straight back.
        /// </summary>
        public ODVehicleDto getVehicleDtoForAccCanUsdotVin(int accountNumber, int clientNumber, int usdotNumber, string VIN)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehicleDtoForAccCanUsdotVin()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNumber", accountNumber);
            paramList.Add("clientNumber", clientNumber);
            paramList.Add("usdotNumber", usdotNumber);
            paramList.Add("VIN", VIN);
            ODVehicleDto odVehicleDto = null;
            try
            {

                odVehicleDto = odVehicleDao.getVehicleDtoForAccCanUsdotVin(accountNumber, clientNumber, usdotNumber, VIN);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODVehicleServiceImpl.getVehicleDtoForAccCanUsdotVin() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while inserting ODVehicleServiceImpl.getVehicleDtoForAccCanUsdotVin() to database." + ex.GetBaseException(), ex);
            }
            return odVehicleDto;
        }
        /// <summary>
        /// Returns one page of inquiry rows and maintains the caller's total count. totalCount is
        /// read and written through ref, so a caller that keeps it across calls runs the count
        /// query only while it is 0. On a DAO timeout the method returns null with isTimeOut set,
        /// instead of throwing.
        /// </summary>
        public DataSet getDsVehicleDtosForInquiry(int pageindex, int pagesize, string sortexpression, System.Web.UI.WebControls.SortDirection direction, int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string unitNbr, string qType, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime, bool viewallrecord, List<string> availableQTypes)
        {
            logger.debug("Entering OdVehicleServiceImpl.getDsVehicleDtosForInquiry()");
            // Values are copied in at entry, so a failure log shows the incoming totalCount, not
            // one updated by the count query below.
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("pageindex", pageindex);
            paramList.Add("pagesize", pagesize);
            paramList.Add("sortexpression", sortexpression);
            paramList.Add("direction", direction);
            paramList.Add("can", can);
            paramList.Add("tin", tin);
            paramList.Add("usdot", usdot);
            paramList.Add("invoiceno", invoiceno);
            paramList.Add("accname", accname);
            paramList.Add("suppno", suppno);
            paramList.Add("dba", dba);
            paramList.Add("Vinid", Vinid);
            paramList.Add("platenbr", platenbr);
            paramList.Add("unitNbr", unitNbr);
            paramList.Add("qType", qType);
            paramList.Add("vehstatus", vehstatus);
            paramList.Add("totalCount", totalCount);
            paramList.Add("isFirstTime", isFirstTime);
            paramList.Add("viewallrecord", viewallrecord);
            paramList.Add("availableQTypes", availableQTypes);
            DataSet dataSet = null;
            // Assigned before the try so every normal return, the timeout path included, leaves
            // the out flag defined. Only the timeout catch sets it to true.
            isTimeOut = false;
            try
            {
                // For example, a first call with totalCount 0 runs the count query and stores,
                // say, 130 in the caller's variable. A later call that passes 130 back goes
                // straight to the page query.
                if (totalCount == 0)
                {
                    totalCount = odVehicleDao.getVehicleDtosCountForInquiry(can, tin, dba, vehstatus, Vinid, usdot, "", platenbr, unitNbr, accname);
                }


                // The page query receives the same filter arguments, in the same order, as the
                // count query, followed by the sort expression, direction, page size and page
                // index.
                dataSet = odVehicleDao.getDsVehicleDtosForInquiry(can, tin, dba, vehstatus, Vinid, usdot, "", platenbr, unitNbr, accname, sortexpression, direction, pagesize, pageindex);

            }

            catch (DaoException daoException)
            {
                // DaoException has to be caught before the general Exception clause. A timeout
                // from either query is absorbed here and dataSet stays null. If only the page
                // query timed out, the caller's totalCount has already been updated through ref.
                if (daoException.isTimedOut())
                {
                    logger.fatal("Time out Exception at OdVehicleServiceImpl.getDsVehicleDtosForInquiry() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + daoException.Message, daoException);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at OdVehicleServiceImpl.getDsVehicleDtosForInquiry() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + daoException.Message, daoException);
                    // A BusinessException thrown inside this catch is not handled by the Exception
                    // clause below, because catch clauses of one try do not catch each other's
                    // throws.
                    throw new BusinessException("Exception at OdVehicleServiceImpl.getDsVehicleDtosForInquiry() from database : " + daoException.Message, daoException);
                }
            }
            catch (Exception ex)
            {
                // Reached only for errors that are not DaoException, such as a failure before the
                // DAO is reached. These are always wrapped and thrown.
                logger.fatal("Exception while fetching OdVehicleServiceImplgetDsVehicleDtosForInquiry() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while fetching OdVehicleServiceImplgetDsVehicleDtosForInquiry() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting OdVehicleServiceImplgetDsVehicleDtosForInquiry()");
            return dataSet;
        }


        /// <summary>
        /// Lookup by account number, plate and VIN. Unlike the paged inquiry methods it has no
        /// timeout branch, so a DAO timeout reaches the caller as a BusinessException.
        /// </summary>
        public ODVehicleDto getVehicleDetailsByAccountNbrLicenseVINForInquiry(int accountno, string plateno, string vin)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehicleDetailsByAccountNbrLicenseVINForInquiry()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountno", accountno);
            paramList.Add("plateno", plateno);
            paramList.Add("vin", vin);
            ODVehicleDto odVehicleDto = null;
            try
            {
                odVehicleDto = odVehicleDao.getVehicleDetailsByAccountNbrLicenseVINForInquiry(accountno, plateno, vin);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODVehicleServiceImpl.getVehicleDetailsByAccountNbrLicenseVINForInquiry() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while fetching ODVehicleServiceImpl.getVehicleDetailsByAccountNbrLicenseVINForInquiry() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODVehicleServiceImpl.getVehicleDetailsByAccountNbrLicenseVINForInquiry()");
            return odVehicleDto;
        }

        /// <summary>
        /// Count-only counterpart of getDsVehicleDtosForInquiry. It calls the same DAO count with
        /// the same argument order, so its result matches what that method would store in
        /// totalCount.
        /// </summary>
        public int getVehicleDtosCountForInquiry(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string unitNbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehicleDtosCountForInquiry()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("can", can);
            paramList.Add("tin", tin);
            paramList.Add("usdot", usdot);
            paramList.Add("accname", accname);
            paramList.Add("suppno", suppno);
            paramList.Add("dba", dba);
            paramList.Add("Vinid", Vinid);
            paramList.Add("platenbr", platenbr);
            paramList.Add("unitNbr", unitNbr);
            paramList.Add("vehstatus", vehstatus);
            paramList.Add("invoiceno", invoiceno);
            paramList.Add("viewallrecordinQueue", viewallrecordinQueue);
            paramList.Add("availableQTypes", availableQTypes);

            int noOfRecords = 0;

            try
            {

                noOfRecords = odVehicleDao.getVehicleDtosCountForInquiry(can, tin, dba, vehstatus, Vinid, usdot, "", platenbr, unitNbr, accname);
            }

            catch (DaoException daoException)
            {
                if (daoException.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODVehicleServiceImpl.getVehicleDtosCountForInquiry()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + daoException.Message, daoException);
                    // A row count cannot be negative, so -1 lets the caller tell a timeout apart
                    // from zero matching rows. Callers need to check for a negative result before
                    // using the value.
                    noOfRecords = -1;
                }
                else
                {
                    logger.fatal("Exception at ODVehicleServiceImpl.getVehicleDtosCountForInquiry()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + daoException.Message, daoException);
                    throw new BusinessException("Exception at ODVehicleServiceImpl.getVehicleDtosCountForInquiry() : " + daoException.Message, daoException);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODVehicleServiceImpl.getVehicleDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while fetching ODVehicleServiceImpl.getVehicleDtosCountForInquiry() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODVehicleServiceImpl.getVehicleDtosCountForInquiry()");
            return noOfRecords;
        }

        /// <summary>
        /// Returns a window of the account's vehicles. totalRecords and startIndex are both passed
        /// by ref, so the caller gets back the total and the start position actually used.
        /// </summary>
        public DataSet fetchVehicleDetailsForInquiryTree(int accountNbr, string Vin, ref int startIndex, int count, ref int totalRecords)
        {

            logger.debug("Entering ODVehicleServiceImpl.fetchVehicleDetailsForInquiryTree()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNbr", accountNbr);
            paramList.Add("Vin", Vin);
            paramList.Add("startIndex", startIndex);
            paramList.Add("count", count);
            paramList.Add("totalRecords", totalRecords);


            DataSet dataSet = null;

            try
            {
                // The total depends only on the account, not on Vin. It is fetched only while the
                // caller's value is 0.
                if (totalRecords == 0)
                {
                    totalRecords = odVehicleDao.fetchVehicleDetailsCountForInquiryTree(accountNbr);
                }
                // With a non-empty Vin, the caller's startIndex is replaced by the index the DAO
                // returns for that VIN. For example, startIndex 0, count 25 and a VIN the DAO
                // reports at 60 fetch rows from 60, and the caller's startIndex reads 60
                // afterwards. A null or empty Vin leaves startIndex as passed. The string
                // comparisons handle null, so the order of the two checks cannot throw.
                if (Vin != "" && Vin != null)
                {
                    startIndex = odVehicleDao.fetchVehicleDetailsIndexForInquiryTree(accountNbr, Vin);
                }

                // The window is read with the possibly adjusted startIndex and the caller's count.
                dataSet = odVehicleDao.fetchVehicleDetailsForInquiryTree(accountNbr, startIndex, count);
            }
            catch (Exception ex)
            {

                logger.fatal("Exception at ODVehicleServiceImpl.fetchVehicleDetailsForInquiryTree()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception at ODVehicleServiceImpl.fetchVehicleDetailsForInquiryTree(): " + ex.Message, ex);
            }
            logger.debug("exiting ODVehicleServiceImpl.fetchVehicleDetailsForInquiryTree()");
            return dataSet;

        }

        /// <summary>
        /// Returns the DAO's array of vehicles for the account. A later overload takes an extra VIN
        /// string and passes it to the DAO as well.
        /// </summary>
        public ODVehicleDto[] getVehicleDetails(int accountno)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehicleDetails()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountno", accountno);
            ODVehicleDto[] odVehicleDtoArray = null;


            try
            {

                odVehicleDtoArray = odVehicleDao.getVehicleDetails(accountno);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODVehicleServiceImpl.getVehicleDetails()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception at ODVehicleServiceImpl.getVehicleDetails(): " + ex.Message, ex);

            }
            logger.debug("exiting ODVehicleServiceImpl.getVehicleDetails()");
            return odVehicleDtoArray;
        }

        /// <summary>
        /// Loads the single vehicle row identified by the VehId and Uid pair, the same pair that
        /// insertVehicle and getUpdateSuucess assign before writing.
        /// </summary>
        public ODVehicleDto getVehicleSingleRecord(int VehId, int Uid)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehicleSingleRecord()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("VehId", VehId);
            paramList.Add("Uid", Uid);
            ODVehicleDto odVehicleDto = null;

            try
            {
                odVehicleDto = odVehicleDao.getVehicleSingleRecord(VehId, Uid);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODVehicleServiceImpl.getVehicleSingleRecord()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception at ODVehicleServiceImpl.getVehicleSingleRecord(): " + ex.Message, ex);
            }
            logger.debug("exiting ODVehicleServiceImpl.getVehicleSingleRecord()");
            return odVehicleDto;
        }
        /// <summary>
        /// Lookup by VIN, unit number and title number, delegated entirely to the DAO. No account
        /// number is involved in this query.
        /// </summary>
        public ODVehicleDto fetchVinUnitTitledetailfromIrp(string Vin, string Unitno, string Titleno)
        {
            logger.debug("Entering ODVehicleServiceImpl.fetchVinUnitTitledetailfromIrp()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("Vin", Vin);
            paramList.Add("Unitno", Unitno);
            paramList.Add("Titleno", Titleno);
            ODVehicleDto odVehicleDto = null;

            try
            {

                odVehicleDto = odVehicleDao.fetchVinUnitTitledetailfromIrp(Vin, Unitno, Titleno);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODVehicleServiceImpl.fetchVinUnitTitledetailfromIrp()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception at ODVehicleServiceImpl.fetchVinUnitTitledetailfromIrp(): " + ex.Message, ex);
            }
            logger.debug("exiting ODVehicleServiceImpl.fetchVinUnitTitledetailfromIrp()");
            return odVehicleDto;
        }
        /// <summary>
        /// Lookup by VIN, license number and title number. The caller receives exactly what the DAO
        /// returns.
        /// </summary>
        public ODVehicleDto fetchVehicleForCopy(string vin, string licenseNo, string titleNo)
        {
            logger.debug("Entering ODVehicleServiceImpl.fetchVehicleForCopy()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("vin", vin);
            paramList.Add("licenseNo", licenseNo);
            paramList.Add("titleNo", titleNo);
            ODVehicleDto odVehicleDto = null;


            try
            {

                odVehicleDto = new ODVehicleDto();


                // This assignment decides the return value, so a null from the DAO reaches the
                // caller as null.
                odVehicleDto = odVehicleDao.fetchVehicleForCopy(vin, licenseNo, titleNo);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODVehicleServiceImpl.fetchVehicleForCopy()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception at ODVehicleServiceImpl.fetchVehicleForCopy(): " + ex.Message, ex);
            }
            logger.debug("exiting ODVehicleServiceImpl.fetchVehicleForCopy()");
            return odVehicleDto;
        }

        /// <summary>
        /// Per-account array of trailer vehicles as selected by the DAO, with the same logging and
        /// BusinessException wrapping as getVehicleDetails.
        /// </summary>
        public ODVehicleDto[] getTrailerVehicleDetails(int accountno)
        {
            logger.debug("Entering ODVehicleServiceImpl.getTrailerVehicleDetails()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountno", accountno);
            ODVehicleDto[] odVehicleDtoArray = null;


            try
            {
                odVehicleDtoArray = odVehicleDao.getTrailerVehicleDetails(accountno);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODVehicleServiceImpl.getTrailerVehicleDetails()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception at ODVehicleServiceImpl.getTrailerVehicleDetails(): " + ex.Message, ex);

            }
            logger.debug("exiting ODVehicleServiceImpl.getTrailerVehicleDetails()");
            return odVehicleDtoArray;
        }
        /// <summary>
        /// Per-account counterpart of getTrailerVehicleDetails for power units. Failures are
        /// wrapped in BusinessException the same way.
        /// </summary>
        public ODVehicleDto[] getPowerUnitVehicleDetails(int accountno)
        {
            logger.debug("Entering ODVehicleServiceImpl.getPowerUnitVehicleDetails()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountno", accountno);
            ODVehicleDto[] odVehicleDtoArray = null;
            try
            {
                odVehicleDtoArray = odVehicleDao.getPowerUnitVehicleDetails(accountno);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODVehicleServiceImpl.getPowerUnitVehicleDetails()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception at ODVehicleServiceImpl.getPowerUnitVehicleDetails(): " + ex.Message, ex);

            }
            logger.debug("exiting ODVehicleServiceImpl.getPowerUnitVehicleDetails()");
            return odVehicleDtoArray;

        }
        /// <summary>
        /// Saves an edited vehicle as a new row instead of changing the stored one. It loads the
        /// record named by vehID and uid, carries over or renews the status effective date, and
        /// inserts a copy only if the edit differs from what is stored. That copy keeps the same
        /// VehID and gets a fresh UID. The method returns true whenever no exception occurs,
        /// whether or not a row was written; on any failure it throws.
        /// </summary>
        public bool getUpdateSuucess(SessionContext context, string vehID, string uid, ODVehicleDto odVehicleDto)
        {
            logger.debug("Entering ODVehicleServiceImpl.getUpdateSuucess()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("vehID", vehID);
            paramList.Add("uid", uid);
            bool success = false;
            ODVehicleDto existingODVehicleDto = null;
            try
            {
                // Both branches run the same steps; the check on the session's IRP function only
                // chooses which copy runs. A change to one branch has to be repeated in the other
                // to keep them in step.
                if (context.getIrpFunction() == "UpdateVehSearch")
                {




                    // The audit timestamp and user are stamped before the equality check below.
                    odVehicleDto.setLastUpdTs(System.DateTime.Now);
                    odVehicleDto.setLastUpdUserId(context.getUserId());



                    if (vehID != null && uid != null)
                    {
                        existingODVehicleDto = new ODVehicleDto();
                        // vehID and uid arrive as strings and are parsed with Convert.ToInt32.
                        // Non-numeric text throws FormatException, which the catch turns into a
                        // BusinessException.
                        existingODVehicleDto = odVehicleDao.getVehicleSingleRecord(Convert.ToInt32(vehID), Convert.ToInt32(uid));




                    }

                    // The status effective date is set to now when the trimmed status indicator
                    // has changed; otherwise it is copied from the stored row. For example, stored
                    // "A " and incoming "A" are unchanged after Trim, so the old date is kept.
                    // This runs before the equals check, so the comparison sees the final date.
                    if (existingODVehicleDto.getVehStatusInd().Trim() != odVehicleDto.getVehStatusInd().Trim())
                    {
                        odVehicleDto.setVehStatusEffDt(System.DateTime.Now);
                    }
                    else
                    {
                        odVehicleDto.setVehStatusEffDt(existingODVehicleDto.getVehStatusEffDt());
                    }
                    // A row is written only when the edited DTO differs from the stored one. It
                    // goes under the original VehID with the next UID from that ID's sequence, and
                    // 0 or less falls back to 1 as in insertVehicle.
                    if (!existingODVehicleDto.equals(odVehicleDto))
                    {
                        odVehicleDto.setVehID(Convert.ToInt32(vehID));
                        Int32 vehicleUId = odVehicleDao.getNewVehicleUIDSeqId(odVehicleDto.getVehID());
                        if (vehicleUId > 0)
                        {
                            odVehicleDto.setVehUID(vehicleUId);
                        }
                        else
                        {
                            vehicleUId = 1;
                            odVehicleDto.setVehUID(vehicleUId);
                        }
                        // Inserting rather than updating keeps the stored row under its old UID
                        // alongside the new one.
                        odVehicleDao.insertVehicle(odVehicleDto);
                    }


                    success = true;
                }
                else
                {
                    odVehicleDto.setLastUpdTs(System.DateTime.Now);
                    odVehicleDto.setLastUpdUserId(context.getUserId());



                    if (vehID != null && uid != null)
                    {
                        existingODVehicleDto = new ODVehicleDto();
                        // Same load as in the first branch: both IDs are parsed as integers and
                        // one stored row is fetched.
                        existingODVehicleDto = odVehicleDao.getVehicleSingleRecord(Convert.ToInt32(vehID), Convert.ToInt32(uid));




                    }

                    // The status effective date rule is the same as in the first branch: it is
                    // renewed on a changed trimmed status and carried over otherwise.
                    if (existingODVehicleDto.getVehStatusInd().Trim() != odVehicleDto.getVehStatusInd().Trim())
                    {
                        odVehicleDto.setVehStatusEffDt(System.DateTime.Now);
                    }
                    else
                    {
                        odVehicleDto.setVehStatusEffDt(existingODVehicleDto.getVehStatusEffDt());
                    }
                    if (!existingODVehicleDto.equals(odVehicleDto))
                    {
                        odVehicleDto.setVehID(Convert.ToInt32(vehID));
                        Int32 vehicleUId = odVehicleDao.getNewVehicleUIDSeqId(odVehicleDto.getVehID());
                        if (vehicleUId > 0)
                        {
                            odVehicleDto.setVehUID(vehicleUId);
                        }
                        else
                        {
                            vehicleUId = 1;
                            odVehicleDto.setVehUID(vehicleUId);
                        }
                        odVehicleDao.insertVehicle(odVehicleDto);
                    }


                    success = true;
                }
            }
            catch (Exception ex)
            {
                success = false;
                // This log includes both rendered objects and the string IDs from paramList, so a
                // failed save can be traced to the exact record.
                logger.fatal("Exception at ODVehicleServiceImpl.getUpdateSuucess()" + "-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(odVehicleDto) + "," + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception at ODVehicleServiceImpl.getUpdateSuucess(): " + ex.Message, ex);

            }
            logger.debug("exiting ODVehicleServiceImpl.getUpdateSuucess()");
            return success;
        }

        /// <summary>
        /// Returns the DAO's list filtered by account, USDOT number, client number, regName and
        /// plate. The DAO result, including null, is passed back unchanged.
        /// </summary>
        public List<ODVehicleDto> getListOfVeh(int accountNumber, int usdotNumber, int clientNumber, string regName, string plateNo)
        {
            logger.debug("Entering ODVehicleServiceImpl.getListOfVeh()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNumber", accountNumber);
            paramList.Add("usdotNumber", usdotNumber);
            paramList.Add("clientNumber", clientNumber);
            paramList.Add("regName", regName);
            paramList.Add("plateNo", plateNo);

            List<ODVehicleDto> odVehicleDtos = null;


            try
            {

                odVehicleDtos = odVehicleDao.getListOfVeh(accountNumber, usdotNumber, clientNumber, regName, plateNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODVehicleServiceImpl.getListOfVeh()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception at ODVehicleServiceImpl.getListOfVeh(): " + ex.Message, ex);

            }
            logger.debug("exiting ODVehicleServiceImpl.getListOfVeh()");
            return odVehicleDtos;
        }


        /// <summary>
        /// Lists the vehicles of one permit identified by account, permitCd, year, seqNo and
        /// suppNo. getMaxVehWidthHeight takes the same five keys.
        /// </summary>
        public List<ODVehicleDto> getVehiclesForLoadDimension(int accountNo, string permitCd, int year, int seqNo, int suppNo)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehiclesForLoadDimension()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNo", accountNo);
            paramList.Add("permitCd", permitCd);
            paramList.Add("year", year);
            paramList.Add("seqNo", seqNo);
            paramList.Add("suppNo", suppNo);
            List<ODVehicleDto> odVehicleDtos = null;


            try
            {
                odVehicleDtos = odVehicleDao.getVehiclesForLoadDimension(accountNo, permitCd, year, seqNo, suppNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODVehicleServiceImpl.getVehiclesForLoadDimension()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception at ODVehicleServiceImpl.getVehiclesForLoadDimension(): " + ex.Message, ex);

            }
            logger.debug("exiting ODVehicleServiceImpl.getVehiclesForLoadDimension()");
            return odVehicleDtos;
        }


        /// <summary>
        /// Paged list with the same contract as getDsVehicleDtosForInquiry: a by-ref count queried
        /// only while it is 0, and a timeout reported through isTimeOut with a null result. Both
        /// DAO calls take can, tin and usdot as their filter arguments.
        /// </summary>
        public DataSet getListOfVehInDataSet(int pageindex, int pagesize, string sortexpression, System.Web.UI.WebControls.SortDirection direction, int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime)
        {
            logger.debug("Entering OdVehicleServiceImpl.getListOfVehInDataSet()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("pageindex", pageindex);
            paramList.Add("pagesize", pagesize);
            paramList.Add("sortexpression", sortexpression);
            paramList.Add("direction", direction);
            paramList.Add("can", can);
            paramList.Add("tin", tin);
            paramList.Add("usdot", usdot);
            paramList.Add("invoiceno", invoiceno);
            paramList.Add("accname", accname);
            paramList.Add("suppno", suppno);
            paramList.Add("dba", dba);
            paramList.Add("Vinid", Vinid);
            paramList.Add("platenbr", platenbr);
            paramList.Add("titlenbr", titlenbr);
            paramList.Add("vehstatus", vehstatus);
            paramList.Add("totalCount", totalCount);
            paramList.Add("isFirstTime", isFirstTime);


            DataSet dataSet = null;
            isTimeOut = false;
            try
            {

                if (totalCount == 0)
                {
                    // This is the same DAO count that getListOfVehCountInDataSet uses, so the two
                    // agree for the same can, tin and usdot.
                    totalCount = odVehicleDao.getListOfVehCountInDataSet(can, tin, usdot);

                }



                // The page query adds the sort expression, direction, page size and page index to
                // the three filter values.
                dataSet = odVehicleDao.getListOfVehInDataSet(can, tin, usdot, sortexpression, direction, pagesize, pageindex);

            }

            catch (DaoException daoException)
            {
                if (daoException.isTimedOut())
                {
                    logger.fatal("Time out Exception at OdVehicleServiceImpl.getListOfVehInDataSet() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + daoException.Message, daoException);

                    // A timeout from either DAO call lands here. dataSet stays null, and
                    // totalCount may already hold a fresh count if only the page query timed out.
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at OdVehicleServiceImpl.getListOfVehInDataSet() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + daoException.Message, daoException);
                    throw new BusinessException("Exception at OdVehicleServiceImpl.getListOfVehInDataSet() from database : " + daoException.Message, daoException);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching OdVehicleServiceImpl.getListOfVehInDataSet() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while fetching OdVehicleServiceImpl.getListOfVehInDataSet() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting OdVehicleServiceImpl.getListOfVehInDataSet()");
            return dataSet;
        }

        /// <summary>
        /// Count counterpart of getListOfVehInDataSet, using the same three DAO arguments. It
        /// returns -1 on a DAO timeout.
        /// </summary>
        public int getListOfVehCountInDataSet(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno)
        {
            logger.debug("Entering ODVehicleServiceImpl.getListOfVehCountInDataSet()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("can", can);
            paramList.Add("tin", tin);
            paramList.Add("usdot", usdot);
            paramList.Add("accname", accname);
            paramList.Add("suppno", suppno);
            paramList.Add("dba", dba);
            paramList.Add("Vinid", Vinid);
            paramList.Add("platenbr", platenbr);
            paramList.Add("titlenbr", titlenbr);
            paramList.Add("vehstatus", vehstatus);
            paramList.Add("invoiceno", invoiceno);

            int noOfRecords = 0;

            try
            {

                noOfRecords = odVehicleDao.getListOfVehCountInDataSet(can, tin, usdot);
            }

            catch (DaoException daoException)
            {
                if (daoException.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODVehicleServiceImpl.getListOfVehCountInDataSet() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + daoException.Message, daoException);
                    // -1 marks a timeout, which a real count can never produce, so callers can
                    // tell it apart from zero rows.
                    noOfRecords = -1;
                }
                else
                {
                    logger.fatal("Exception at ODVehicleServiceImpl.getListOfVehCountInDataSet() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + daoException.Message, daoException);
                    throw new BusinessException("Exception at ODVehicleServiceImpl.getListOfVehCountInDataSet() : " + daoException.Message, daoException);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODVehicleServiceImpl.getListOfVehCountInDataSet() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while fetching ODVehicleServiceImpl.getListOfVehCountInDataSet() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODVehicleServiceImpl.getListOfVehCountInDataSet()");
            return noOfRecords;
        }

        /// <summary>
        /// Returns the DAO's vehicle array for the account, forwarding VIN, year, regName,
        /// isFromVehConfig and plate unchanged.
        /// </summary>
        public ODVehicleDto[] getPUVehicleByAccNbr(int accountNbr, string vin, int year, string regName, bool isFromVehConfig, string plateNo)
        {
            logger.debug("Entering ODVehicleServiceImpl.getPUVehicleByAccNbr()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNbr", accountNbr);
            paramList.Add("vin", vin);
            paramList.Add("year", year);
            paramList.Add("regName", regName);
            paramList.Add("plateNo", plateNo);

            ODVehicleDto[] odvehicleDtos = null;
            try
            {
                odvehicleDtos = odVehicleDao.getPUVehicleByAccNbr(accountNbr, vin, year, regName, isFromVehConfig, plateNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODVehicleServiceImpl.getPUVehicleByAccNbr() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while fetching ODVehicleServiceImpl.getPUVehicleByAccNbr() from database." + ex.GetBaseException(), ex);
            }
            return odvehicleDtos;
        }

        /// <summary>
        /// Forwards account, permit number, VIN, year, permitCD, regName and plate to the DAO in
        /// that order and returns its array. Errors become a BusinessException.
        /// </summary>
        public ODVehicleDto[] getAnnualVehicleInfo(int accountNbr, int permitNo, string vin, int year, string permitCD, string regName, string plateNo)
        {
            logger.debug("Entering ODVehicleServiceImpl.getAnnualVehicleInfo()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNbr", accountNbr);
            paramList.Add("vin", vin);
            paramList.Add("year", year);
            paramList.Add("permitCD", permitCD);
            paramList.Add("permitNo", permitNo);
            paramList.Add("regName", regName);
            paramList.Add("plateNo", plateNo);



            ODVehicleDto[] odvehicleDtos = null;
            try
            {

                odvehicleDtos = odVehicleDao.getAnnualVehicleInfo(accountNbr, permitNo, vin, year, permitCD, regName, plateNo);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODVehicleServiceImpl.getAnnualVehicleInfo()-Data[" +
                StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception while fetching ODVehicleServiceImpl.getAnnualVehicleInfo() from database." + ex.GetBaseException(), ex);
            }
            return odvehicleDtos;

        }

        /// <summary>
        /// Overload of getVehicleDetails chosen by the extra string argument. It passes the VIN to
        /// the DAO along with the account number.
        /// </summary>
        public ODVehicleDto[] getVehicleDetails(int accountno, string Vin)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehicleDetails()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountno", accountno);
            paramList.Add("Vin", Vin);
            ODVehicleDto[] odVehicleDtoArray = null;


            try
            {

                odVehicleDtoArray = odVehicleDao.getVehicleDetails(accountno, Vin);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ODVehicleServiceImpl.getVehicleDetails()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new BusinessException("Exception at ODVehicleServiceImpl.getVehicleDetails(): " + ex.Message, ex);

            }
            logger.debug("exiting ODVehicleServiceImpl.getVehicleDetails()");
            return odVehicleDtoArray;
        }

        /// <summary>
        /// Returns the double the DAO computes from fieldName and the five permit keys. The 0.00
        /// initial value is only a placeholder, because a failure throws rather than returning it.
        /// </summary>
        public double getMaxVehWidthHeight(string fieldName, int accountNo, string permitCd, int year, int seqNo, int suppNo)
        {
            logger.debug("Entering ODVehicleServiceImpl.getMaxVehWidthHeight()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("fieldName", fieldName);
            paramList.Add("accountNo", accountNo);
            paramList.Add("permitCd", permitCd);
            paramList.Add("year", year);
            paramList.Add("seqNo", seqNo);
            paramList.Add("suppNo", suppNo);
            double value = 0.00;
            try
            {
                value = odVehicleDao.getMaxVehWidthHeight(fieldName, accountNo, permitCd, year, seqNo, suppNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODVehicleServiceImpl.getMaxVehWidthHeight()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);
                // From this method onward, errors are rethrown as plain Exception rather than
                // BusinessException. A caller that catches only BusinessException will not handle
                // them.
                throw new Exception("Exception in ODVehicleServiceImpl.getMaxVehWidthHeight()" + ex.Message, ex);
            }
            logger.debug("Exiting from ODVehicleServiceImpl.getMaxVehWidthHeight()");
            return value;
        }

        /// <summary>
        /// Single lookup by account, VIN, unit number and plate. It returns the DAO's result,
        /// possibly null, and rethrows failures as plain Exception.
        /// </summary>
        public ODVehicleDto getVehicleByAccVinUnitPlate(int accountNbr, string vin, string unitNbr, string plateNbr)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehicleByAccVinUnitPlate()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNbr", accountNbr);
            paramList.Add("vin", vin);
            paramList.Add("unitNbr", unitNbr);
            paramList.Add("plateNbr", plateNbr);
            ODVehicleDto odVehicleDto = null;
            try
            {
                odVehicleDto = odVehicleDao.getVehicleByAccVinUnitPlate(accountNbr, vin, unitNbr, plateNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODVehicleServiceImpl.getVehicleByAccVinUnitPlate()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);
                throw new Exception("Exception in ODVehicleServiceImpl.getVehicleByAccVinUnitPlate()" + ex.Message, ex);
            }
            logger.debug("Exiting from ODVehicleServiceImpl.getVehicleByAccVinUnitPlate()");
            return odVehicleDto;
        }

        public ODVehicleDto getVehByAccountVehId(int accountNbr, int vehId)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehByAccountVehId()");

            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNbr", accountNbr);
            paramList.Add("vehId", vehId);

            ODVehicleDto odVehicleDto = null;
            try
            {
                // Uses a DAO freshly obtained from the factory rather than the odVehicleDao field.
                odVehicleDto = odowDaoFactory.getVehicleDao().getVehByAccountVehId(accountNbr, vehId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODVehicleServiceImpl.getVehByAccountVehId()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);
                throw new Exception("Exception in ODVehicleServiceImpl.getVehByAccountVehId()" + ex.Message, ex);
            }
            logger.debug("Exiting from ODVehicleServiceImpl.getVehByAccountVehId()");
            return odVehicleDto;
        }

        /// <summary>
        /// Hands the DTO to the DAO's update as given. Unlike getUpdateSuucess, it sets no audit
        /// fields, VehID or UID first, and it writes whether or not anything changed.
        /// </summary>
        public void updateVehicle(ODVehicleDto vehicleDto)
        {
            logger.debug("Entering ODVehicleServiceImpl.updateVehicle()");
            try
            {
                odowDaoFactory.getVehicleDao().updateVehicle(vehicleDto);
            }
            catch (Exception ex)
            {
                // No argument dictionary is built here; the DTO is rendered with InvokeMethods for
                // the log instead.
                logger.fatal("Exception in ODVehicleServiceImpl.updateVehicle()-Data[" + StringUtil.InvokeMethods(vehicleDto) + "]" + ex.Message, ex);
                throw new Exception("Exception in ODVehicleServiceImpl.updateVehicle()" + ex.Message, ex);
            }
            logger.debug("Exiting from ODVehicleServiceImpl.updateVehicle()");
        }


        /// <summary>
        /// Returns the DAO's array for the account with VIN, year, regName and plate filters.
        /// Failures are rethrown as plain Exception.
        /// </summary>
        public ODVehicleDto[] getEscortVehicleByAccNbr(int accountNbr, string vin, int year, string regName, string plateNo)
        {
            logger.debug("Entering ODVehicleServiceImpl.getEscortVehicleByAccNbr()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNbr", accountNbr);
            paramList.Add("vin", vin);
            paramList.Add("year", year);
            paramList.Add("regName", regName);
            paramList.Add("plateNo", plateNo);
            ODVehicleDto[] odVehicleDtoArr = null;
            try
            {
                odVehicleDtoArr = odVehicleDao.getEscortVehicleByAccNbr(accountNbr, vin, year, regName, plateNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODVehicleServiceImpl.getEscortVehicleByAccNbr() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new Exception("Exception in ODVehicleServiceImpl.getEscortVehicleByAccNbr()" + ex.Message, ex);
            }
            return odVehicleDtoArr;
        }

        /// <summary>
        /// Array lookup by account, VIN, unit number and plate, returned exactly as the DAO gives
        /// it. Failures are rethrown as plain Exception.
        /// </summary>
        public ODVehicleDto[] getVehicleDtosfromVinUnitNoLicence(int accountNo, string vin, string unitNo, string plateNo)
        {
            logger.debug("Entering ODVehicleServiceImpl.getVehicleDtosfromVinUnitNoLicence()");
            Dictionary<String, Object> paramList = new Dictionary<String, Object>();
            paramList.Add("accountNo", accountNo);
            paramList.Add("vin", vin);
            paramList.Add("unitNo", unitNo);
            paramList.Add("plateNo", plateNo);

            ODVehicleDto[] odvehicleDtos = null;
            try
            {
                odvehicleDtos = odVehicleDao.getVehicleDtosfromVinUnitNoLicence(accountNo, vin, unitNo, plateNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODVehicleServiceImpl.getVehicleDtosfromVinUnitNoLicence() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);

                throw new Exception("Exception in ODVehicleServiceImpl.getVehicleDtosfromVinUnitNoLicence()" + ex.Message, ex);
            }
            return odvehicleDtos;
        }

        /// <summary>
        /// This field is static, so it is initialised before any method first uses it even though
        /// it is declared last. Every method here logs through this one instance.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODVehicleServiceImpl));
    }
}
