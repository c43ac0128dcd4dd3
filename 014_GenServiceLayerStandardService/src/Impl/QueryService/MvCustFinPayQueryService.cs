/*
 * Returns the escrow DTO list that MvCustCrEscrowDao builds for an account, passing on the program
 * areas, session ids, payment list, escrow payment status and current-amount flag, and adding a
 * fixed false as the last argument. Failures are logged with the full exception text and rethrown
 * as a plain Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Interface;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvCustFinPayQueryService : IMvCustFinPayQueryService
    {
        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;
        private readonly IUtilSettings utilSettings;
        /// <summary>
        /// An instance field rather than static, so each service instance creates its own
        /// AppLogger.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(MvCustFinPayQueryService));

        public MvCustFinPayQueryService(MvCustCrEscrowDao mvCustCrEscrowDao, IUtilSettings utilSettings)
        {
            _MvCustCrEscrowDao = mvCustCrEscrowDao;
            this.utilSettings = utilSettings;
        }

        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, List<string> programArea, List<int> sessionId, List<string> paymentList, string escrowPaymentStatus, bool considerCurAmtF)
        {
            logger.debug("Entering MvCustFinPayServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList()");
            List<MvCustCrEscrowDto> mvCustCrEscrowDtos = null;
            try
            {
                // The lists are passed as the same objects, so any change the DAO makes to them is
                // visible to the caller. The last argument from this service is always false, so
                // callers cannot set it.
                mvCustCrEscrowDtos = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(can,
                    programArea, sessionId, paymentList,
                    escrowPaymentStatus, considerCurAmtF, false);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvCustFinPayServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList():" + ex);
                throw new Exception("Exception in MvCustFinPayServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList():" + ex.Message, ex);
            }
            logger.debug("Exiting MvCustFinPayServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList()");
            return mvCustCrEscrowDtos;
        }
    }
}
