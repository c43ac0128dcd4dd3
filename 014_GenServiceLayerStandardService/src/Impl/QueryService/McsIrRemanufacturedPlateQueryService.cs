/*
 * Lists remanufactured plate records for one vehicle, identified by account number, fleet number,
 * fleet expiry year, supplement number and vehicle id, by delegating to the injected DAO. Two
 * methods take the same five-part key: one calls the DAO's general query and the other its inquiry
 * variant, and both return the DAO's list unchanged. DAO exceptions are logged at fatal level with
 * the full exception text and rethrown as a plain Exception wrapping the cause.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsIrRemanufacturedPlateQueryService : IMcsIrRemanufacturedPlateQueryService
    {
        private readonly McsIrRemanufacturedPlateDao _McsIrRemanufacturedPlateDao;

        public McsIrRemanufacturedPlateQueryService(McsIrRemanufacturedPlateDao mcsIrRemanufacturedPlateDao)
        {
            _McsIrRemanufacturedPlateDao = mcsIrRemanufacturedPlateDao;
        }

        private static AppLogger Applogger = new AppLogger(typeof(McsIrRemanufacturedPlateQueryService));
        /// <summary>
        /// The key carries a fleet expiry year but no expiry month, unlike the credit and PRISM
        /// lookups in this layer. flNo, flExpCcyy and suppNo are Int16, so int values must be cast
        /// by the caller.
        /// </summary>
        public List<McsIrRemanufacturedPlateDto> getMcsIrRemanufactureDataBasedOnVeh(int accNo, Int16 flNo, Int16 flExpCcyy, Int16 suppNo, int vehId)
        {
            Applogger.debug("Entering McsIrRemanufacturedPlateServiceImpl.getMcsIrRemanufactureDataBasedOnVeh()");
            List<McsIrRemanufacturedPlateDto> data = new List<McsIrRemanufacturedPlateDto>();

            try
            {

                data = _McsIrRemanufacturedPlateDao.getMcsIrRemanufactureDataBasedOnVeh(accNo, flNo, flExpCcyy, suppNo, vehId);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrRemanufacturedPlateServiceImpl.getMcsIrRemanufactureDataBasedOnVeh():" + e);
                throw new Exception("Exception in McsIrRemanufacturedPlateServiceImpl.getMcsIrRemanufactureDataBasedOnVeh():" + e.Message, e);
            }
            return data;
        }

        /// <summary>
        /// Same key and error handling as the method above, and only the DAO method differs. Any
        /// difference in the rows returned therefore comes from the DAO's inquiry query.
        /// </summary>
        public List<McsIrRemanufacturedPlateDto> getMcsIrRemanufactureDataBasedOnVehForInquiry(int accNo, Int16 flNo, Int16 flExpCcyy, Int16 suppNo, int vehId)
        {
            Applogger.debug("Entering McsIrRemanufacturedPlateServiceImpl.getMcsIrRemanufactureDataBasedOnVehForInquiry()");
            List<McsIrRemanufacturedPlateDto> data = new List<McsIrRemanufacturedPlateDto>();

            try
            {

                data = _McsIrRemanufacturedPlateDao.getMcsIrRemanufactureDataBasedOnVehForInquiry(accNo, flNo, flExpCcyy, suppNo, vehId);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsIrRemanufacturedPlateServiceImpl.getMcsIrRemanufactureDataBasedOnVehForInquiry():" + e);
                throw new Exception("Exception in McsIrRemanufacturedPlateServiceImpl.getMcsIrRemanufactureDataBasedOnVehForInquiry():" + e.Message, e);
            }
            return data;
        }
    }
}
