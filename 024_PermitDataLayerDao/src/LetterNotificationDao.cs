/*
 * Declares insert, update and a max id query for letter notifications; the List lookup takes a
 * LetterNotificationDto together with a separate int can.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface LetterNotificationDao
    {
        void insertLetterNotificationDto(LetterNotificationDto letterNotificationDto);
        List<LetterNotificationDto> getLetterNotificationDtos(LetterNotificationDto letterNotificationDto, int can);
        void updateLetterNotificationDto(LetterNotificationDto letterNotificationDto);
        int getMaxNotificationId();
    }
}
