/*
 * Declares insert, update and lookup operations for LetterDto records, including a filtered list,
 * a batch fetch over a date range, a template lookup and two maximum-id queries.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Microsoft.Extensions.Configuration;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_LETTER' that has to be implemented.
    /// </summary>
    public interface LetterDao
    {
        void insertLetterDto(LetterDto letterDto);

        LetterDto getLetterDto(int letterId);

        void updateLetterDto(LetterDto letterDto);

        List<LetterDto> getLetterDto(int letterId, int recordId, string templateId, int can, DateTime createTS);

        int getMaxLetterId();

        /// <summary>
        /// Unlike getMaxLetterId, this takes a letterId argument.
        /// </summary>
        int getMaxRecordId(int letterId);
        List<LetterDto> fetchLetterDtosForBatchProcess(DateTime fromDt, DateTime toDt);
        LetterDto fetchLetterDto(string templateId);
    }
}
