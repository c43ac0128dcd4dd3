using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_LETTER_CDFIELD' that has to be implemented.
    /// </summary>
    public interface LetterCdFieldDao
    {
        void insertLetterCdFieldDto(LetterCdFieldDto letterCdFieldDto);

        /// <summary>
        /// Looks up by field id; the overloads below look up by label with category, or by label
        /// alone.
        /// </summary>
        LetterCdFieldDto getLetterCdFieldDto(string fieldId);

        void updateLetterCdFieldDto(LetterCdFieldDto letterCdFieldDto);

        LetterCdFieldDto getLetterCdFieldDto(string fieldLabel, string fieldCatagory);

        /// <summary>
        /// Matches on the label only, so labels that repeat across categories can make which row
        /// comes back ambiguous.
        /// </summary>
        LetterCdFieldDto getLetterCdFieldDtoByFieldName(string fieldLabel);
        /// <summary>
        /// Returns every letter code field, with no filter applied.
        /// </summary>
        List<LetterCdFieldDto> getLetterCdFieldDtos();

    }
}
