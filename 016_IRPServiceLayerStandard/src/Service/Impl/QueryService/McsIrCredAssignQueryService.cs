using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// McsIrCredAssignQueryService class handles all the requests for query service related to McsIrCredAssign.
    /// </summary>
    public class McsIrCredAssignQueryService : IMcsIrCredAssignQueryService
    {
        private AppLogger logger = new AppLogger(typeof(McsIrCredAssignQueryService));

        #region Private member variables

        private readonly McsIrCredAssignDao _mcsIrCredAssignDao;
        private readonly SupplementDao _supplementDao;


        #endregion Private member variables

        #region Parameterized constructors
        ///<summary>
        /// This is a parameterized constructors of McsIrCredAssignQueryService class.
        /// defines dependency to other classes using Type Constructor Injection
        /// </summary>
        ///<param name="mcsIrCredAssignDao"></param>
        ///<param name="supplementDao"></param>
        public McsIrCredAssignQueryService(McsIrCredAssignDao mcsIrCredAssignDao, SupplementDao supplementDao)
        {
            // Dependencies are stored as given. A null DAO fails only when a method first uses it,
            // and that failure is wrapped like any other.
            this._mcsIrCredAssignDao = mcsIrCredAssignDao;
            this._supplementDao = supplementDao;
            
        }
        #endregion Parameterized constructors

        /// <summary>
        /// Retrieves the first record for the specified account number, fleet number, expiration year, month, and supplement number.
        /// </summary>
        /// <param name="accountNo">The account number.</param>
        /// <param name="fltNo">The fleet number.</param>
        /// <param name="fltExpyr">The expiration year.</param>
        /// <param name="fltExpMn">The expiration month.</param>
        /// <param name="supNo">The supplement number.</param>
        /// <returns>The first record matching the provided parameters, or null if no such record exists.</returns>
        public McsIrCredAssignDto getFirstRecordForCredentialAssignment(int accountNo, short fltNo, short fltExpyr, short fltExpMn, short supNo)
        {
            // Whatever the data layer returns is passed back as is, including null when nothing
            // matches.
            logger.debug("Entering McsIrCredAssignQueryService.getFirstRecordForCredentialAssignment()");
            McsIrCredAssignDto mcsIrCredAssignDto = null;
            try
            {
                mcsIrCredAssignDto = this._mcsIrCredAssignDao.getFirstRecordForCredentialAssignment(accountNo, fltNo, fltExpyr, fltExpMn, supNo);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignQueryService.getFirstRecordForCredentialAssignment():" + e);
                // The original exception is kept as InnerException so its stack trace survives,
                // and its message is appended to the new one for callers that read only Message.
                throw new Exception("Exception in McsIrCredAssignQueryService.getFirstRecordForCredentialAssignment():" + e.Message, e);
            }
            return mcsIrCredAssignDto;
        }

        /// <summary>
        /// Retrieves a list of MCS IR credential assignment objects based on the provided account number, fleet number, expiration year, expiration month, supplement number, and vehicle ID.
        /// </summary>
        /// <param name="accountNo">The account number.</param>
        /// <param name="fltNo">The fleet number.</param>
        /// <param name="fltExpYr">The expiration year.</param>
        /// <param name="fltExpMn">The expiration month.</param>
        /// <param name="suppNbr">The supplement number.</param>
        /// <param name="VehId">The vehicle ID.</param>
        /// <returns>A list of MCS IR credential assignment objects.</returns>
        /// <exception cref="Exception">Thrown when an exception occurs while retrieving the MCS IR credential assignment list.</exception>
        public List<McsIrCredAssignDto> getMcsIrCredDtoList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNbr, int VehId)
        {
            logger.debug("Entering McsIrCredAssignQueryService.getMcsIrCredDtoList()");
            // This empty list is replaced by the data layer's result, so the caller gets an empty
            // list only if that layer returns one.
            List<McsIrCredAssignDto> listMcsIrCredAssign = new List<McsIrCredAssignDto>();

            try
            {
                listMcsIrCredAssign = this._mcsIrCredAssignDao.getMcsIrCredDtoList(accountNo, fltNo, fltExpYr, fltExpMn, suppNbr, VehId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignQueryService.getMcsIrCredDtoList():" + e);
                throw new Exception("Exception in McsIrCredAssignQueryService.getMcsIrCredDtoList():" + e.Message, e);
            }
            return listMcsIrCredAssign;
        }

        /// <summary>
        /// Retrieves a list of active MCS IR credential assignment objects based on the provided account number, fleet number, expiration year, expiration month, supplement number, and vehicle ID.
        /// </summary>
        /// <param name="accountNo">The account number.</param>
        /// <param name="fltNo">The fleet number.</param>
        /// <param name="fltExpYr">The expiration year.</param>
        /// <param name="fltExpMn">The expiration month.</param>
        /// <param name="suppNbr">The supplement number.</param>
        /// <param name="VehId">The vehicle ID.</param>
        /// <param name="flag">Passed on to the data layer; forced to true when the supplement's electronic delivery type is "D".</param>
        /// <returns>A list of active MCS IR credential assignment objects.</returns>
        /// <exception cref="Exception">Thrown when an exception occurs while retrieving the active MCS IR credential assignment list.</exception>
        public List<McsIrCredAssignDto> getActiveMcsIrCredDtoList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNbr, int VehId, bool flag)
        {
            logger.debug("Entering McsIrCredAssignQueryService.getActiveMcsIrCredDtoList()");
            // This lookup runs outside the try, so its exceptions reach the caller unlogged and
            // unwrapped, unlike the rest of the method.
            var eleDelType = _supplementDao.getSupplement(accountNo, fltNo, fltExpYr, fltExpMn, suppNbr);

            List<McsIrCredAssignDto> listMcsIrCredAssign = new List<McsIrCredAssignDto>();

            try
            {
            
                    bool eleDelTyp = false;
                    // If the supplement lookup returned null, reading ElecDeliveryType throws
                    // here, inside the try, and is wrapped.
                    if (eleDelType.ElecDeliveryType == "D")
                {
                    // The flag is only ever raised, never lowered, so a caller's true always
                    // reaches the data layer. The comparison is exact and case-sensitive.
                    flag = true;
                }

                listMcsIrCredAssign = this._mcsIrCredAssignDao.getActiveMcsIrCredDtoList(accountNo, fltNo, fltExpYr, fltExpMn, suppNbr, VehId, flag);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignQueryService.getActiveMcsIrCredDtoList():" + e);
                throw new Exception("Exception in McsIrCredAssignQueryService.getActiveMcsIrCredDtoList():" + e.Message, e);
            }
            return listMcsIrCredAssign;
        }

        /// <summary>
        /// Retrieves a list of MCS IR credential assignment objects with status "Assigned".
        /// </summary>
        /// <returns>A list of MCS IR credential assignment objects with status "Assigned".</returns>
        /// <exception cref="Exception">Thrown when an exception occurs while retrieving the MCS IR credential assignment list.</exception>
        public List<McsIrCredAssignDto> getMcsIrCredAssignListOfStatusAssigned()
        {
            logger.debug("Entering McsIrCredAssignQueryService.getMcsIrCredAssignListOfStatusAssigned()");
            List<McsIrCredAssignDto> listMcsIrCredAssign = new List<McsIrCredAssignDto>();
            try
            {
                // Only this method and getMcsIrCredAssignDto log an exit message. The others log
                // only entry, so a missing exit line does not by itself mean failure.
                listMcsIrCredAssign = this._mcsIrCredAssignDao.getMcsIrCredAssignListOfStatusAssigned();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignQueryService.getMcsIrCredAssignListOfStatusAssigned():" + e);
                throw new Exception("Exception in McsIrCredAssignQueryService.getMcsIrCredAssignListOfStatusAssigned():" + e.Message, e);
            }

            logger.debug("Exiting McsIrCredAssignQueryService.getMcsIrCredAssignListOfStatusAssigned()");
            return listMcsIrCredAssign;
        }

        /// <summary>
        /// Retrieves the MCS IR credential assignment object with the specified UID.
        /// </summary>
        /// <param name="uid">The UID of the MCS IR credential assignment object.</param>
        /// <returns>The MCS IR credential assignment object.</returns>
        /// <exception cref="Exception">Thrown when an exception occurs while retrieving the MCS IR credential assignment object.</exception>
        public McsIrCredAssignDto getMcsIrCredAssignDto(int uid)
        {
            logger.debug("Entering McsIrCredAssignQueryService.getMcsIrCredAssignDto()");
            McsIrCredAssignDto mcsIrCredAssignDto = null;

            try
            {
                mcsIrCredAssignDto = this._mcsIrCredAssignDao.getMcsIrCredAssignDto(uid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignQueryService.getMcsIrCredAssignDto():" + e);
                throw new Exception("Exception in McsIrCredAssignQueryService.getMcsIrCredAssignDto():" + e.Message, e);
            }

            logger.debug("Exiting McsIrCredAssignQueryService.getMcsIrCredAssignDto()");
            return mcsIrCredAssignDto;
        }

        /// <summary>
        /// Retrieves the MCS IR credential assignment records for the specified account number, fleet number, expiration year, expiration month, supplement number, and vehicle ID.
        /// </summary>
        /// <param name="accountNo">The account number.</param>
        /// <param name="fltNo">The fleet number.</param>
        /// <param name="fltExpYr">The fleet expiration year.</param>
        /// <param name="fltExpMn">The fleet expiration month.</param>
        /// <param name="suppNo">The supplement number.</param>
        /// <param name="vehId">The vehicle ID.</param>
        /// <returns>The MCS IR credential assignment records for the specified criteria.</returns>
        public List<McsIrCredAssignDto> getMcsIrCredAssignDtoList(int accountNo, short fltNo, short fltExpYr, short fltExpMn, short suppNo, int vehId)
        {
            logger.debug("Entering McsIrCredAssignQueryService.getMcsIrCredAssignDtoList()");
            List<McsIrCredAssignDto> mcsIrCredAssignDtoList = new List<McsIrCredAssignDto>();
            try
            {
                mcsIrCredAssignDtoList = this._mcsIrCredAssignDao.getMcsIrCredAssignList(accountNo, fltNo, fltExpYr, fltExpMn, suppNo, vehId);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignQueryService.getMcsIrCredAssignDtoList():" + e);
                throw new Exception("Exception in McsIrCredAssignQueryService.getMcsIrCredAssignDtoList():" + e.Message, e);
            }
            logger.debug("Exiting McsIrCredAssignQueryService.getMcsIrCredAssignDtoList()");
            return mcsIrCredAssignDtoList;
        }

        /// <summary>
        /// Overload that also passes vehId to the data layer. Apart from that it follows the
        /// five-argument version, including logging only on entry.
        /// </summary>
        public McsIrCredAssignDto getFirstRecordForCredentialAssignment(int accountNo, short fltNo, short fltExpyr, short fltExpMn, short supNo, int vehId)
        {
            logger.debug("Entering McsIrCredAssignQueryService.getFirstRecordForCredentialAssignment()");
            McsIrCredAssignDto mcsIrCredAssignDto = null;
            try
            {
                mcsIrCredAssignDto = this._mcsIrCredAssignDao.getFirstRecordForCredentialAssignment(accountNo, fltNo, fltExpyr, fltExpMn, supNo, vehId);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrCredAssignQueryService.getFirstRecordForCredentialAssignment():" + e);
                throw new Exception("Exception in McsIrCredAssignQueryService.getFirstRecordForCredentialAssignment():" + e.Message, e);
            }
            return mcsIrCredAssignDto;
        }
    }
}
