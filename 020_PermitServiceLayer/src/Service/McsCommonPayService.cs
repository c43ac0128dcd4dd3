/*
 * Declares storage of McsCommonPayDto records: insert, update, delete by session id, and reads by
 * session id or by invoice number.
 */
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface McsCommonPayService
    {
        void insertMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto);

        McsCommonPayDto getMcsCommonPayDto(int sessionID);

        void deleteMcsCommonPayDto(int sessionId);

        void updateMcsCommonPay(McsCommonPayDto commonPayDto);
        McsCommonPayDto getMcsCommonPayDtobyInvoiceNbr(int invoiceNbr);
    }
}
