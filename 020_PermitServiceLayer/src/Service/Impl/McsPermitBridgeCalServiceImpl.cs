/*
 * Fetches the bridge-calculation result for one axle id from the data layer, logging entry and
 * exit at debug level. Any exception from the DAO call is logged as fatal and then rethrown as a
 * plain Exception that keeps the original as its inner exception.
 */
using System;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service.Impl {
    /**Last. Manual, do not use Tool.*/
    public class McsPermitBridgeCalServiceImpl : McsPermitBridgeCalcService {
        /**Manual End*/

        private static AppLogger logger = new AppLogger(typeof(McsPermitBridgeCalServiceImpl));
        // Normal Methods

        public McsPermitBridgeCalcDto getBridgeCalcResultDto(int axleUid) {
            // Starts as null so that a null result from the DAO is passed back to the caller
            // unchanged.
            McsPermitBridgeCalcDto mcsPermitBridgeCalcDto = null;
            logger.debug("Entering McsPermitBridgeCalServiceImpl : getBridgeCalcResultDto()");

            try {
                mcsPermitBridgeCalcDto = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitBridgeCalcDao().getBridgeCalcResultDto(axleUid);
            } catch (Exception ex) {
                logger.fatal("Entering McsPermitBridgeCalServiceImpl : getBridgeCalcResultDto()" + ex.Message, ex);
                // Wrapping gives callers one exception type while InnerException still carries the
                // original error and its stack.
                throw new Exception("Error in McsPermitBridgeCalServiceImpl:getBridgeCalcResultDto() " + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitBridgeCalServiceImpl : getBridgeCalcResultDto()");
            return mcsPermitBridgeCalcDto;
        }
    }//end of class

}//end of namespace
