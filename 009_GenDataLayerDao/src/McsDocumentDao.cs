using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// McsDocumentDaoSql interface.
    /// </summary>	
    public interface McsDocumentDao
    {
        //inserts McsDocumentDto
        void insertMcsDocumentDto(McsDocumentDto mcsDocumentDto);

        // gets McsDocumentDto
        McsDocumentDto getMcsDocumentDto(int docNbr);

        // updates McsDocumentDto
        void updateMcsDocumentDto(McsDocumentDto mcsDocumentDto);

        // deletes McsDocumentDto
        void deleteMcsDocumentDto(int docNbr);

        // gets MAX(mcsDocumentDto)
        int getmcsDocumentNbrSeq();

        /// <summary>
        /// This method gets the Document Dto for the queue ID passed.
        /// </summary>
        /// <param name="queueId">Queue Id</param>
        /// <returns>Document Dto</returns>
        McsDocumentDto getMcsDocumentDtoByQueueId(long queueId);
    }
}
