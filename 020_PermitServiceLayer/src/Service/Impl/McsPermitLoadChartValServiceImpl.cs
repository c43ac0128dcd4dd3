/*
 * Returns the load-chart value records for one permit definition and load chart uid by delegating
 * to the DAO from odowDaoFactory. Entry and exit are logged at debug level. Any exception is
 * logged as fatal and rethrown wrapped, with the original kept as the inner exception.
 */
using System;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using GenUtil.Dto;
using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service.Impl {
    /**Last. Manual, do not use Tool.*/
    public class McsPermitLoadChartValServiceImpl : McsPermitLoadChartValService {
        /**Manual End*/

        private static AppLogger logger = new AppLogger(typeof(McsPermitLoadChartValServiceImpl));
        // Normal Methods
        public List<McsPermitLoadChartValDto> GetPermitLoadChartDtos(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid) {
            logger.debug("Entering McsPermitLoadChartValServiceImpl.GetPermitLoadChartDtos()");
            // The empty list is always replaced by the DAO result, so a null from the DAO is
            // returned as null. On failure nothing is returned because the exception is rethrown.
            List<McsPermitLoadChartValDto> results = new List<McsPermitLoadChartValDto>();
            try {
                results = (List<McsPermitLoadChartValDto>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartValDao().GetPermitLoadChartDtos(basejurisdiction, permitcode, permitseqnbr, loadchartuid);
            } catch (Exception ex) {
                // Concatenating ex uses its ToString, so the log gets the type and stack trace,
                // while the thrown message carries only ex.Message.
                logger.fatal("Exception in McsPermitLoadChartValServiceImpl.GetPermitLoadChartDtos():" + ex);
                throw new Exception("Exception in McsPermitLoadChartValServiceImpl.GetPermitLoadChartDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitLoadChartValServiceImpl.GetPermitLoadChartDtos()");
            return results;
        }
    }//end of class

}//end of namespace
