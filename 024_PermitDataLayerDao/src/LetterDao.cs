/*
 * Declares letter storage keyed by an int letter id, with a multi-field search, max id queries and
 * a date-range fetch; both searches return a List.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface LetterDao
    {
        void insertLetterDto(LetterDto letterDto);
        LetterDto getLetterDto(int letterId);
        void updateLetterDto(LetterDto letterDto);
        /// <summary>
        /// Overload of getLetterDto that returns a List and also takes a record id, template id,
        /// can and creation timestamp.
        /// </summary>
        List<LetterDto> getLetterDto(int letterId, int recordId, String templateId, int can, DateTime createTS);
        int getMaxLetterId();
        int getMaxRecordId(int letterId);
        List<LetterDto> fetchLetterDtosForBatchProcess(DateTime fromDt, DateTime toDt);
    }
}
