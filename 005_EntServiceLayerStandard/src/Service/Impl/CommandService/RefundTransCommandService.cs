/*
 * Updates refund transaction records in bulk and deletes single ones through McsRefundTransDao.
 * Any failure is logged and then rethrown wrapped in a new exception. On the update path, each
 * incoming DTO first has its stored record read so its transaction type carries over. Session and
 * time fields are then stamped before the DTO is written back. All methods share one static
 * logger.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using Newtonsoft.Json;
using System;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class RefundTransCommandService : IRefundTransCommandService
    {
        private readonly McsRefundTransDao _McsRefundTransDao;

        public RefundTransCommandService(McsRefundTransDao mcsRefundTransDao)
        {
            _McsRefundTransDao = mcsRefundTransDao;
        }

        /// <summary>
        /// DTOs are processed in array order, and an empty array performs no updates and returns
        /// true. Whenever this method returns, it returns true, because any failure is rethrown
        /// instead of leaving success false. Records handled before a failing one have already been
        /// passed to the DAO.
        /// </summary>
        public bool updateRefundTransDtos(McsRefundTransDto[] refundTransDtosFinal, SessionContext context)
        {
            logger.debug("Entering in  RefundTransCommandService.updateRefundTransDtos()");
            bool success = false;

            try
            {
                foreach (McsRefundTransDto refundTransDtoFinal in refundTransDtosFinal)
                {
                    // The stored TransTypeInd replaces whatever the caller sent. If this lookup
                    // yields null, the next line throws and the catch wraps that exception.
                    McsRefundTransDto refundTransDto = _McsRefundTransDao.getMcsRefundTransDto(refundTransDtoFinal.RefundTrans);
                    refundTransDtoFinal.TransTypeInd = refundTransDto.TransTypeInd;
                    refundTransDtoFinal.OfficeId = context.OfficeId;
                    refundTransDtoFinal.RefundStatusDt = DateTime.Today;
                    refundTransDtoFinal.RefundAppvUserid = context.getUserId();
                    // Any value that StringUtil.isBlank treats as blank is replaced by an empty
                    // string; other values pass through unchanged.
                    refundTransDtoFinal.WarrantNbr = StringUtil.isBlank(refundTransDtoFinal.WarrantNbr) ? string.Empty : refundTransDtoFinal.WarrantNbr;
                    refundTransDtoFinal.LastUpdTs = DateTime.Now;
                    refundTransDtoFinal.LastUpdUserid = context.getUserId();
                    refundTransDtoFinal.WorkStationId = context.WorkstationId;
                    _McsRefundTransDao.updateMcsRefundTransDto(refundTransDtoFinal);
                }
                
                success = true;
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching RefundTransCommandService().updateRefundTransDtos() from database." + exp.Message, exp);
                throw new Exception("Exception while RefundTransCommandService.updateRefundTransDtos(McsRefundTransDto[] refundTransDtosFinal) from database." + exp.Message, exp);
            }
            logger.debug("Ending RefundTransCommandService.updateRefundTransDtos()");
            return success;
        }

        public void deleteMcsRefundTransDto(int refundTransId)
        {
            logger.debug("Entering RefundTransCommandService.deleteMcsRefundTransDto()");
            try
            {
                // Delegates straight to the DAO. A failure is logged and rethrown with the
                // original kept as the inner exception.
                _McsRefundTransDao.deleteMcsRefundTransDto(refundTransId);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in RefundTransCommandService.deleteMcsRefundTransDto():" + exp);
                throw new Exception("Exception in RefundTransCommandService.deleteMcsRefundTransDto():" + exp.Message, exp);
            }
            logger.debug("Exiting RefundTransCommandService.deleteMcsRefundTransDto()");
        }

        private static AppLogger logger = new AppLogger(typeof(RefundTransCommandService));
    }
}
