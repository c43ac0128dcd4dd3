/*
 * Declares insert, update, reads and deletes of McsCommonPayDto, with each read or delete keyed by
 * either an int session id or an int invoice number.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsCommonPayDao
    {
        void insertMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto);
        McsCommonPayDto getMcsCommonPayDto(int sessionId);
        void updateMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto);
        /// <summary>
        /// Both keys are int, so passing a session id here still compiles.
        /// </summary>
        void deleteMcsCommonPayDto(int invoiceNbr);
        void deleteMcsCommonPayDtoBySessionId(int sessionId);
        McsCommonPayDto getMcsCommonPayDtobyInvoiceNbr(int invoiceNbr);
    }
}
