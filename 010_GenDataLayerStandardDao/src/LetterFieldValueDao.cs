using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_LETTER_FIELD_VALUE' that has to be implemented.
    /// </summary>
    public interface LetterFieldValueDao
    {
        void insertLetterFieldValueDto(LetterFieldValueDto letterFieldValueDto);

        /// <summary>
        /// A value is keyed by field id together with letter id.
        /// </summary>
        LetterFieldValueDto getLetterFieldValueDto(string fieldId, int letterId);

        void updateLetterFieldValueDto(LetterFieldValueDto letterFieldValueDto);

        /// <summary>
        /// Returns field values joined into view objects for one letter, ready for merging into a
        /// template.
        /// </summary>
        List<LetterFieldValueVODto> getLetterFieldValueVODto(int letterId);
    }
}
