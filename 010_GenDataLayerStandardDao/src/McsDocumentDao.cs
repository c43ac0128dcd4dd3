using Utility.Standard.Dto.Enterprise;
using System.Data.SqlClient;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_DOCUMENT' that has to be implemented.
    /// </summary>
    public interface McsDocumentDao
    {
        void insertMcsDocumentDto(McsDocumentDto mcsDocumentDto);

        McsDocumentDto getMcsDocumentDto(int docNbr);

        void updateMcsDocumentDto(McsDocumentDto mcsDocumentDto);

        void deleteMcsDocumentDto(int docNbr);

        /// <summary>
        /// Next document number, taken before insert so rel rows can point to it.
        /// </summary>
        int getmcsDocumentNbrSeq();
        /// <summary>
        /// queueId is a long, wider than the int document number.
        /// </summary>
        McsDocumentDto getMcsDocumentDtoByQueueId(long queueId);
    }
}
