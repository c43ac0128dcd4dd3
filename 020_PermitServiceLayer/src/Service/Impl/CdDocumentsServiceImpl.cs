/*
 * Fetches the documents list through the data layer's documents DAO and logs entry and exit. Any
 * exception from that call is logged as fatal, with the input, and rethrown as a
 * BusinessException.
 */
using System;
using System.Collections.Generic;

using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util.OO;
using GenUtil.Util;

using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class CdDocumentsServiceImpl : CdDocumentsService
    {
        private static AppLogger logger = new AppLogger(typeof(CdDocumentsServiceImpl));

        /// <summary>
        /// This method is used to get the CdDocumentsDtoList list based on the input
        /// </summary>
        public List<CdDocumentsDto> getCdDocumentsDtoList(String basejur)
        {
            logger.debug("Entering in CdDocumentsServiceImpl.getCdDocumentsDtoList()");
             
            // These search parameters serve only to show the input in the fatal log message.
            Dictionary<String, Object> searchParams = new Dictionary<String, Object>();
            searchParams.Add("basejur", basejur);

            List<CdDocumentsDto> CdDocumentsDtoList = new List<CdDocumentsDto>();
            try
            {
                // The query is given the configured ODOWSettings.BaseJuris value, not the basejur
                // argument.
                CdDocumentsDtoList = odowDaoFactory.getCdDocumentsDao().getCdDocumentsDtoList(ODOWSettings.BaseJuris);
            }
            catch (Exception daoex)
            {
                logger.fatal("Exception in fetching CdDocumentsServiceImpl .getCdDocumentsDtoList -Data[" + StringUtil.GiveStringOfParas(searchParams) +"]" + daoex.Message, daoex);
                // The original exception becomes the inner exception and its message is appended,
                // so callers still see the DAO error.
                throw new BusinessException("Exception while CdDocumentsServiceImpl .getCdDocumentsDtoList from database." + daoex.Message, daoex);
            }
            logger.debug("Ending CdDocumentsServiceImpl.getCdDocumentsDtoList()");
            return CdDocumentsDtoList;
        }
    }
}
