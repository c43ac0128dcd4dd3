/*
 * Declares insert, update and lookups of LetterCdFieldDto by field id, by label and category, by
 * label alone, and all rows as a List.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface LetterCdFieldDao
    {
        void insertLetterCdFieldDto(LetterCdFieldDto letterCdFieldDto);
        LetterCdFieldDto getLetterCdFieldDto(String fieldId);
        void updateLetterCdFieldDto(LetterCdFieldDto letterCdFieldDto);
        /// <summary>
        /// This overload differs from the field id form of getLetterCdFieldDto only by its second
        /// string argument.
        /// </summary>
        LetterCdFieldDto getLetterCdFieldDto(String fieldLabel, String fieldCatagory);
        LetterCdFieldDto getLetterCdFieldDtoByFieldName(String fieldLabel);
        List<LetterCdFieldDto> getLetterCdFieldDtos();
    }
}
