/*
 * Declares insert and update for LetterNotificationDto records and two id queries. It also
 * declares a single lookup by account, fleet, expiry and supplement keys plus email template id,
 * and two list searches.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_LETTER_NOTIFICATION' that has to be implemented.
    /// </summary>
    public interface LetterNotificationDao
    {
        void insertLetterNotificationDto(LetterNotificationDto letterNotificationDto);

        void updateLetterNotificationDto(LetterNotificationDto letterNotificationDto);

        int getMaxNotificationId();
        int getNextNotificationId();
        LetterNotificationDto getLetterNotificationDto(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr, string emailTemplateId);
        List<LetterNotificationDto> getLetterNotificationDtos(string[] statusesNotIn);
        /// <summary>
        /// Overloads the string-array search; this one takes a filled LetterNotificationDto and a
        /// separate can value.
        /// </summary>
        List<LetterNotificationDto> getLetterNotificationDtos(LetterNotificationDto searchValues, int can);

    }
}
