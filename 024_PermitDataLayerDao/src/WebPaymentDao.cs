/*
 * Declares storage operations for web payment DTOs, addressed by payment reference number plus
 * unique id string; the count and one lookup use the unique id alone, and the list uses the
 * reference number alone.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface WebPaymentDao
    {
        void insertMcsWebPaymentDto(WebPaymentDto mcsWebPaymentDto);

        WebPaymentDto getMcsWebPaymentDto(int payRefNbr, string uniqueId);

        void updateMcsWebPaymentDto(WebPaymentDto mcsWebPaymentDto);

        void deleteMcsWebPaymentDto(int payRefNbr, string uniqueId);

        int getWebPaymentCount(string uniqueId);

        List<WebPaymentDto> getWebPaymentDtoList(int payRefNbr);

        WebPaymentDto getWebPaymentByUniqueId(string uniqueId);
    }
}
