/*
 * Declares letter field values addressed by a string field id and an int letter id;
 * getLetterFieldValueVODto takes only the letter id and returns a List of VO objects.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface LetterFieldValueDao
    {
        void insertLetterFieldValueDto(LetterFieldValueDto letterFieldValueDto);
        LetterFieldValueDto getLetterFieldValueDto(String fieldId, int letterId);
        void updateLetterFieldValueDto(LetterFieldValueDto letterFieldValueDto);
        List<LetterFieldValueVODto> getLetterFieldValueVODto(int letterId);
    }
}
