/*
 * Forwards permit vehicle supplement queries to a single DAO and returns its results unchanged.
 * Each method logs entry at debug level and makes one DAO call with its own arguments. On any
 * exception it logs at fatal level and rethrows a plain Exception that wraps the original as
 * InnerException. Lookups are keyed by can, fleet expiry year, fleet number and supplement number,
 * optionally narrowed by VIN or vehicle id.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Implements IPermitVehSupQueryService without validation or caching, so results, empty or
    /// null, come straight from McsPmtVehSupDao.
    /// </summary>
    public class PermitVehSupQueryService : IPermitVehSupQueryService

    {
        /// <summary>
        /// The sole data source; every method in this class calls it exactly once.
        /// </summary>
        private readonly McsPmtVehSupDao _McsPmtVehSupDao;

        /// <summary>
        /// No null check is made here, so a null DAO surfaces only on first use, as a wrapped
        /// NullReferenceException.
        /// </summary>
        public PermitVehSupQueryService(
           McsPmtVehSupDao mcsPmtVehSupDao)
        {
            _McsPmtVehSupDao = mcsPmtVehSupDao;
        }

        #region IPermitVehSupQueryService Members
        /// <summary>
        /// Gets the McsPmtVehSupDto based on Can,fleetNbr,fleetExpCcyy and supNbr
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="suppNbr"></param>
        /// <returns>McsPmtVehSupDto</returns>
        public McsPmtVehSupDto getPermitVehSupDto(int can, short fleetExpCcyy, short fleetNbr, short suppNbr)
        {
            McsPmtVehSupDto mcsPmtVehSupDto = null;
            Applogger.debug("Entering PermitVehSupServiceImpl.getPermitVehSupDto()");
            try
            {
                // Arguments go in the DAO's order, fleetExpCcyy before fleetNbr. Both are short,
                // so swapping them would still compile but would query the wrong keys.
                mcsPmtVehSupDto = _McsPmtVehSupDao.getMcsPmtVehSupDto(can, fleetExpCcyy, fleetNbr, suppNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitVehSupServiceImpl.getPermitVehSupDto():" + ex.Message, ex);
                // Callers lose the original exception type and must read InnerException to see
                // what the DAO actually threw.
                throw new Exception("Expeption in PermitVehSupServiceImpl.getPermitVehSupDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitVehSupServiceImpl.getPermitVehSupDto()");
            return mcsPmtVehSupDto;
        }
        /// <summary>
        /// Gets the McsPmtVehSupDto List based on Can,fleetNbr,fleetExpCcyy and supNbr
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="suppNbr"></param>
        /// <returns>List<McsPmtVehSupDto></McsPmtVehSupDto></returns>
        public List<McsPmtVehSupDto> getMcsPmtVehSupDtos(int can, short fleetExpCcyy, short fleetNbr, short suppNbr)
        {
            List<McsPmtVehSupDto> mcsPmtVehSupDtos = null;
            Applogger.debug("Entering PermitVehSupServiceImpl.getMcsPmtVehSupDtos()");
            try
            {
                // Uses the same four keys as getPermitVehSupDto but returns every matching row as
                // a list instead of one DTO.
                mcsPmtVehSupDtos = _McsPmtVehSupDao.getMcsPmtVehSupDtos(can, fleetExpCcyy, fleetNbr, suppNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitVehSupServiceImpl.getMcsPmtVehSupDtos():" + ex.Message, ex);
                throw new Exception("Expeption in PermitVehSupServiceImpl.getMcsPmtVehSupDtos():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitVehSupServiceImpl.getMcsPmtVehSupDtos()");
            return mcsPmtVehSupDtos;
        }

        /// <summary>
        /// Gets the Single McsPmtVehSupDto based on Can,fleetNbr,fleetExpCcyy,supNbr and vinId
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="suppNbr"></param>
        /// <param name="vinId"></param>
        /// <returns>McsPmtVehSupDto</returns>
        public McsPmtVehSupDto getMcsPmtVehSupDtoByVin(int can, short fleetExpCcyy, short fleetNbr, short suppNbr, string vinId)
        {
            McsPmtVehSupDto mcsPmtVehSupDto = null;
            Applogger.debug("Entering PermitVehSupServiceImpl.getMcsPmtVehSupDtoByVin()");
            try
            {
                // vinId is forwarded unchanged, null or empty included, with no trimming or case
                // change.
                mcsPmtVehSupDto = _McsPmtVehSupDao.getMcsPmtVehSupDtoByVin(can, fleetExpCcyy, fleetNbr, suppNbr, vinId);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitVehSupServiceImpl.getMcsPmtVehSupDtoByVin():" + ex.Message, ex);
                throw new Exception("Expeption in PermitVehSupServiceImpl.getMcsPmtVehSupDtoByVin():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitVehSupServiceImpl.getMcsPmtVehSupDtoByVin()");
            return mcsPmtVehSupDto;
        }
        /// <summary>
        /// Gets the Single McsPmtVehSupDto based on Can,fleetNbr,fleetExpCcyy,supNbr and vehId
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="suppNbr"></param>
        /// <param name="vehId"></param>
        /// <returns>McsPmtVehSupDto</returns>
        public McsPmtVehSupDto getPermitVehSupDto(int can, short fleetExpCcyy, short fleetNbr, short suppNbr, int vehId)
        {
            McsPmtVehSupDto mcsPmtVehSupDto = null;
            Applogger.debug("Entering PermitVehSupServiceImpl.getPermitVehSupDto()");
            try
            {
                // This overload differs from the four-argument getPermitVehSupDto only by the int
                // vehId. The five-argument call selects the DAO's matching getMcsPmtVehSupDto
                // overload.
                mcsPmtVehSupDto = _McsPmtVehSupDao.getMcsPmtVehSupDto(can, fleetExpCcyy, fleetNbr, suppNbr, vehId);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitVehSupServiceImpl.getPermitVehSupDto():" + ex.Message, ex);
                throw new Exception("Expeption in PermitVehSupServiceImpl.getPermitVehSupDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitVehSupServiceImpl.getPermitVehSupDto()");
            return mcsPmtVehSupDto;
        }
        /// <summary>
        /// Takes the same keys as getMcsPmtVehSupDtoByVin under different parameter names, but
        /// returns all matching rows as a list. The empty list created first is replaced by the
        /// DAO's result.
        /// </summary>
        public List<McsPmtVehSupDto> getMcsPmtVehSupDtoListByVin(int accountNbr, short flExpCcyy, short flNbr, short supNbr, string vinId)
        {
            List<McsPmtVehSupDto> mcsPmtVehSupDto = new List<McsPmtVehSupDto>();
            Applogger.debug("Entering PermitVehSupServiceImpl.getMcsPmtVehSupDtoListByVin()");
            try
            {
                mcsPmtVehSupDto = _McsPmtVehSupDao.getMcsPmtVehSupDtoListByVin(accountNbr, flExpCcyy, flNbr, supNbr, vinId);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitVehSupServiceImpl.getMcsPmtVehSupDtoListByVin():" + ex.Message, ex);
                throw new Exception("Expeption in PermitVehSupServiceImpl.getMcsPmtVehSupDtoListByVin():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitVehSupServiceImpl.getMcsPmtVehSupDtoListByVin()");
            return mcsPmtVehSupDto;
        }
        #endregion

        #region logging
        /// <summary>
        /// Instance of Applogger Class
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(PermitVehSupQueryService));
        #endregion

    

    }
}
