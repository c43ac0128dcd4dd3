/*
 * Looks up the attachments of one permit supplement, identified by six key fields, by calling the
 * attachments DAO straight from odowDaoFactory on each call. The keys are also put into a
 * dictionary whose only use is to print them in the fatal log entry when the lookup throws. Any
 * exception is then rethrown, wrapped with the original as its inner exception.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
namespace PermitServiceLayer.Service.Impl
{
    public class McsPermitAttachmentsServiceImpl : McsPermitAttachmentsService
    {
        private static AppLogger logger = new AppLogger(typeof(ODBillingServiceImpl));

        public List<McsPermitAttachmentsDto> getMcsPermitAttachmentsDtoBySuppliment(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering McsPermitAttachmentsServiceImpl.getMcsPermitAttachmentsDtoBySuppliment()");

            // Built before the call so the key values are ready for StringUtil.GiveStringOfParas
            // in the catch block; Add throws on a duplicate key, but each name here is distinct.
            Dictionary<String, Object> criterias = new Dictionary<string, object>();
            criterias.Add("accountNbr", accountNbr);
            criterias.Add("permitCcyy", permitCcyy);
            criterias.Add("permitCd", permitCd);
            criterias.Add("seqNbr", seqNbr);
            criterias.Add("supNbr", supNbr);
            criterias.Add("permitMm", permitMm);
            // The DAO's result replaces this list on success, and a failure rethrows, so the empty
            // list is never returned; what callers get when nothing matches depends on the DAO.
            List<McsPermitAttachmentsDto> mcsPermitAttachmentsDtoList = new List<McsPermitAttachmentsDto>();
            try
            {
                mcsPermitAttachmentsDtoList = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitAttachmentsDao().getMcsPermitAttachmentsDtoBySuppliment(accountNbr, permitCcyy, permitCd, seqNbr, supNbr, permitMm);
            }
            catch (Exception e)
            {
                logger.fatal("Error in  McsPermitAttachmentsServiceImpl.getMcsPermitAttachmentsDtoBySuppliment()-Data[" + StringUtil.GiveStringOfParas(criterias) + "]" + e.Message, e);
                throw new Exception("Error in  McsPermitAttachmentsServiceImpl.getMcsPermitAttachmentsDtoBySuppliment() " + e.Message, e);
            }
            logger.debug("Ending of McsPermitAttachmentsServiceImpl.getMcsPermitAttachmentsDtoBySuppliment()");
            return mcsPermitAttachmentsDtoList;
        }
    }
}
